using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Helpers: a fresh working folder with images, and the main dialog opened modelessly.</summary>
internal static unsafe class Supporto
{
	internal static string NuovaCartella()
	{
		string cartella = Path.Combine(Path.GetTempPath(), "prova-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Path.Combine(cartella, "database"));
		Environment.CurrentDirectory = cartella;
		Module1.immagine_corrente_inesistente = 0u;
		Module1.immagine_corrente_caricata = 0u;
		Module1.matrice_rgb_24bpp_current_image = null;
		Module1.matrice_rgb_24bpp_database_image = null;
		return cartella;
	}

	/// <summary>A textured picture: 8-pixel blocks of colours from a fixed seed.</summary>
	internal static Bitmap Trama(int larghezza, int altezza, int seme)
	{
		Random casuale = new Random(seme);
		Color[,] blocchi = new Color[altezza / 8 + 1, larghezza / 8 + 1];
		for (int r = 0; r < blocchi.GetLength(0); r++)
		{
			for (int c = 0; c < blocchi.GetLength(1); c++)
			{
				blocchi[r, c] = Color.FromArgb(casuale.Next(256), casuale.Next(256), casuale.Next(256));
			}
		}
		Bitmap immagine = new Bitmap(larghezza, altezza, PixelFormat.Format24bppRgb);
		for (int y = 0; y < altezza; y++)
		{
			for (int x = 0; x < larghezza; x++)
			{
				immagine.SetPixel(x, y, blocchi[y / 8, x / 8]);
			}
		}
		return immagine;
	}

	internal static void Salva(Bitmap immagine, string nome)
	{
		immagine.Save(nome, ImageFormat.Bmp);
		immagine.Dispose();
	}

	/// <summary>The main dialog, opened modelessly through its own template and OnInitDialog.</summary>
	internal static CGrainbowDlg* ApriDialogo()
	{
		CGrainbowDlg* dlg = (CGrainbowDlg*)Marshal.AllocHGlobal(sizeof(CGrainbowDlg));
		Module1.ConstructGrainbowDlg(dlg, null);
		Assert.Equal(1, Module1.DialogCreate((CDialog*)dlg, 102u, null));
		Attendi(200);
		return dlg;
	}

	/// <summary>Pumps the window messages for about the given time.</summary>
	internal static void Attendi(int millisecondi)
	{
		for (int i = 0; i < millisecondi / 10; i++)
		{
			Application.DoEvents();
			System.Threading.Thread.Sleep(10);
		}
	}

	internal static void Clic(CGrainbowDlg* dlg, int id)
	{
		((Button)Controllo(dlg, id)).PerformClick();
	}

	internal static void ChiudiDialogo(CGrainbowDlg* dlg)
	{
		Module1.DestroyGrainbowDlg(dlg);
		Marshal.FreeHGlobal((IntPtr)dlg);
	}

	internal static Control Controllo(CGrainbowDlg* dlg, int id)
	{
		return Control.FromHandle((IntPtr)(long)*(void**)((byte*)Module1.GetDlgItem((CWnd*)dlg, id) + 32));
	}

	internal static Module1.DialogWindow Finestra(CGrainbowDlg* dlg)
	{
		return (Module1.DialogWindow)Control.FromHandle((IntPtr)(long)*(void**)((byte*)dlg + 32));
	}

	/// <summary>One timer tick, dispatched through the dialog's message map as the timer does.</summary>
	internal static void Tick(CGrainbowDlg* dlg)
	{
		Assert.True(Module1.WndDispatch((CWnd*)dlg, 0x113u, 1u, 0));
	}

	/// <summary>The pixel colour drawn at the centre of a pane.</summary>
	internal static Color Schermo(CGrainbowDlg* dlg, int id, float x = 0.5f, float y = 0.5f)
	{
		Control pannello = Controllo(dlg, id);
		Point punto = pannello.PointToScreen(new Point((int)(pannello.ClientSize.Width * x), (int)(pannello.ClientSize.Height * y)));
		using (Bitmap schermo = new Bitmap(1, 1))
		{
			using (Graphics g = Graphics.FromImage(schermo))
			{
				g.CopyFromScreen(punto, Point.Empty, new Size(1, 1));
			}
			return schermo.GetPixel(0, 0);
		}
	}
}
