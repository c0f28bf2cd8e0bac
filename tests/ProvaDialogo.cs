/*
 * Runs the dialog program as a live Windows Forms program through Module1 and the Supporto
 * helpers. Controls are reached by their numeric ids, and the program advances one step at a time
 * through timer ticks and clicks. The first test covers the whole start-up and unload of the
 * module. The others open the main dialog and check the Module1 statics it sets: search
 * parameters, current image, signature and database flags. Checks that must run while a modal
 * window is showing are put in a 50 ms Forms timer, because DoModal and PerformClick do not return
 * until that window closes.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CrtImplementationDetails;
using Xunit;

/// <summary>The dialog program in use, through its own joining: templates, message map, timer ticks.</summary>
public unsafe class ProvaDialogo
{
	/// <summary>
	/// These are the parameter controls: the tests expect every one enabled while the search is
	/// stopped and disabled while it runs.
	/// </summary>
	private static readonly int[] Parametri = { 1017, 1016, 1015, 1009, 1010, 1011, 1012, 1005, 1006, 1004, 1003, 1007, 1008 };

	[Fact]
	public void AvvioEChiusuraAttraversoLeListeDiUscita()
	{
		LanguageSupport languageSupport;
		Module1.ConstructLanguageSupport(&languageSupport);
		// After the struct is constructed, this call runs the module set-up, which must leave all
		// four progress states Finished.
		Module1.LanguageSupportInitialize(&languageSupport);
		Assert.Equal(Progress.State.Finished, Module1.vtablesState);
		Assert.Equal(Progress.State.Finished, Module1.perProcessState);
		Assert.Equal(Progress.State.Finished, Module1.nativeState);
		Assert.Equal(Progress.State.Finished, Module1.perAppDomainState);
		Assert.True(Module1.currentWinApp == (CWinApp*)Module1.theApp);
		// Calling the unload handler directly runs the app-domain teardown. It clears the current
		// app, returns per-app-domain state to NotInProgress and zero, and frees the lock handle.
		Module1.DomainUnload(null, EventArgs.Empty);
		Assert.True(Module1.currentWinApp == null);
		Assert.Equal(Progress.State.NotInProgress, Module1.perAppDomainState);
		Assert.Equal(0, Module1.perAppDomainInitialized);
		Assert.True(Module1.lockHandle == null);
		Module1.DestructLanguageSupport(&languageSupport);
	}

	[Fact]
	public void IlDialogoPrincipaleSiApreFermoEChiudendoloFinisceConAnnulla()
	{
		CGrainbowDlg dlg;
		Module1.ConstructGrainbowDlg(&dlg, null);
		CGrainbowDlg* t = &dlg;
		bool visto = false;
		// The tick fires inside the modal loop of DoModal, and Stop comes first so that it fires
		// only once.
		Timer controllo = new Timer { Interval = 50 };
		controllo.Tick += delegate
		{
			controllo.Stop();
			Assert.True(Supporto.Controllo(t, 1002).Visible);
			Assert.False(Supporto.Controllo(t, 1001).Visible);
			Assert.All(Parametri, id => Assert.True(Supporto.Controllo(t, id).Enabled));
			// Timer id 1 drives the program's ticks: every 100 ms at rest and every 250 ms while
			// the search runs, as the start test shows.
			Timer tick = Supporto.Finestra(t).Timers[1u];
			Assert.True(tick.Enabled);
			Assert.Equal(100, tick.Interval);
			visto = true;
			// Closing the window ends DoModal, which then returns 2, the Win32 IDCANCEL.
			Supporto.Finestra(t).Close();
		};
		controllo.Start();
		Assert.Equal(2, Module1.DialogDoModal((CDialog*)t));
		// Without this check, assertions inside a tick that never fired would pass silently.
		Assert.True(visto);
		Module1.DestroyGrainbowDlg(t);
	}

	[Fact]
	public void IParametriSiLegganoDaFermoEIlTestoNonNumericoLasciaIlValore()
	{
		Supporto.NuovaCartella();
		CGrainbowDlg* dlg = Supporto.ApriDialogo();
		((RadioButton)Supporto.Controllo(dlg, 1009)).Checked = true;
		Supporto.Controllo(dlg, 1015).Text = "2.5";
		Supporto.Controllo(dlg, 1016).Text = "7";
		Supporto.Controllo(dlg, 1017).Text = "12.5";
		Supporto.Tick(dlg);
		Assert.Equal(0, Module1.filtro_della_ricerca);
		Assert.Equal(2.5, Module1.precisione_cromatica_della_ricerca);
		Assert.Equal(7u, Module1.immagini_elaborate_per_secondo);
		Assert.Equal(12.5, Module1.raggio_della_area);
		// The second round of values is all rejected: a negative precision, a fractional count of
		// images per second and a non-numeric radius. The first round's values therefore stay.
		Supporto.Controllo(dlg, 1015).Text = "-1";
		Supporto.Controllo(dlg, 1016).Text = "2.5";
		Supporto.Controllo(dlg, 1017).Text = "dieci";
		Supporto.Tick(dlg);
		Assert.Equal(2.5, Module1.precisione_cromatica_della_ricerca);
		Assert.Equal(7u, Module1.immagini_elaborate_per_secondo);
		Assert.Equal(12.5, Module1.raggio_della_area);
		Supporto.ChiudiDialogo(dlg);
	}

	[Fact]
	public void LAnteprimaMostraLImmagineFiltrataConLAreaInNegativo()
	{
		Supporto.NuovaCartella();
		Bitmap uniforme = new Bitmap(60, 40);
		using (Graphics g = Graphics.FromImage(uniforme))
		{
			g.Clear(Color.FromArgb(200, 100, 50));
		}
		Supporto.Salva(uniforme, "immagine_corrente.bmp");
		CGrainbowDlg* dlg = Supporto.ApriDialogo();
		Supporto.Tick(dlg);
		// Grey: (200 + 100 + 50) / 3 = 116; inside the area 255 - 116.
		Assert.Equal(Color.FromArgb(139, 139, 139), Supporto.Schermo(dlg, 1013));
		// The reading at 0.1, 0.1 falls outside the area, so it shows the plain grey of 116 rather
		// than its negative.
		Assert.Equal(Color.FromArgb(116, 116, 116), Supporto.Schermo(dlg, 1013, 0.1f, 0.1f));
		Supporto.ChiudiDialogo(dlg);
	}

	[Fact]
	public void AvviaCalcolaLaSegnaturaBloccaIParametriEFermaLiRestituisce()
	{
		Supporto.NuovaCartella();
		Supporto.Salva(Supporto.Trama(128, 96, 1), "immagine_corrente.bmp");
		CGrainbowDlg* dlg = Supporto.ApriDialogo();
		Supporto.Tick(dlg);
		// Clicking 1002 starts the search. The 200 samples match twenty per unit of radius at
		// radius 10, as in the rules tests.
		Supporto.Clic(dlg, 1002);
		Assert.Equal(200u, Module1.lunghezza_segnatura_current_image);
		// A mean strictly between 1 and 254 shows that the signature is neither all black nor all
		// white.
		Assert.InRange(Module1.media_segnatura_current_image, 1.0, 254.0);
		Assert.Equal(0u, Module1.modifica_parametri_ricerca);
		Assert.True(Supporto.Controllo(dlg, 1001).Visible);
		Assert.False(Supporto.Controllo(dlg, 1002).Visible);
		Assert.All(Parametri, id => Assert.False(Supporto.Controllo(dlg, id).Enabled));
		Assert.Equal(250, Supporto.Finestra(dlg).Timers[1u].Interval);
		Supporto.Tick(dlg);
		Supporto.Tick(dlg);
		// Two more ticks bring the search to the end of the database, which this flag marks with
		// 1.
		Assert.Equal(1u, Module1.fine_del_database);
		// Clicking 1001 stops the search. It unlocks the parameters, clears the end flag, swaps
		// the buttons back and restores the 100 ms tick.
		Supporto.Clic(dlg, 1001);
		Assert.Equal(1u, Module1.modifica_parametri_ricerca);
		Assert.Equal(0u, Module1.fine_del_database);
		Assert.True(Supporto.Controllo(dlg, 1002).Visible);
		Assert.False(Supporto.Controllo(dlg, 1001).Visible);
		Assert.All(Parametri, id => Assert.True(Supporto.Controllo(dlg, id).Enabled));
		Assert.Equal(100, Supporto.Finestra(dlg).Timers[1u].Interval);
		Supporto.ChiudiDialogo(dlg);
	}

	[Fact]
	public void LaCameraFornisceLImmagineCorrenteQuandoIlFileManca()
	{
		Supporto.NuovaCartella();
		string stubs = AppDomain.CurrentDomain.BaseDirectory;
		// Walks up from the test's base directory until it finds a folder that holds
		// stubs/cattura. That stubs folder is then put first on the Unix-style, colon-separated
		// PATH so the program can find the capture command there.
		while (!File.Exists(Path.Combine(stubs, "stubs", "cattura")))
		{
			stubs = Path.GetDirectoryName(stubs.TrimEnd('/'));
		}
		Environment.SetEnvironmentVariable("PATH", Path.Combine(stubs, "stubs") + ":" + Environment.GetEnvironmentVariable("PATH"));
		CGrainbowDlg* dlg = Supporto.ApriDialogo();
		Supporto.Tick(dlg);
		// With no image file, the first tick only records that the current image is missing.
		Assert.Equal(1u, Module1.immagine_corrente_inesistente);
		// Polls for up to 50 ticks, about 5 s, until the capture has delivered a 96 by 72 current
		// image.
		for (int i = 0; i < 50 && Module1.matrice_rgb_24bpp_current_image == null; i++)
		{
			Supporto.Tick(dlg);
			Supporto.Attendi(100);
		}
		Assert.Equal(72u, Module1.righe_current_image);
		Assert.Equal(96u, Module1.colonne_current_image);
		Supporto.ChiudiDialogo(dlg);
	}

	[Fact]
	public void LaVoceDelMenuDiSistemaApreInformazioniEOkLaChiude()
	{
		Supporto.NuovaCartella();
		CGrainbowDlg* dlg = Supporto.ApriDialogo();
		// The system menu item is reached through the window's ContextMenuStrip, and its text
		// includes the & accelerator mark.
		ToolStripItem voce = Supporto.Finestra(dlg).ContextMenuStrip.Items.Cast<ToolStripItem>().Single(v => v.Text == "&Informazioni...");
		string titolo = null;
		Timer controllo = new Timer { Interval = 50 };
		controllo.Tick += delegate
		{
			controllo.Stop();
			// The newest open DialogWindow is the about box, and clicking its AcceptButton closes
			// it.
			Form informazioni = Application.OpenForms.OfType<Module1.DialogWindow>().Last();
			titolo = informazioni.Text;
			((Button)informazioni.AcceptButton).PerformClick();
		};
		controllo.Start();
		voce.PerformClick();
		Assert.Equal("Informazioni", titolo);
		// Afterwards only the main dialog is still open.
		Assert.Single(Application.OpenForms.OfType<Module1.DialogWindow>());
		Supporto.ChiudiDialogo(dlg);
	}
}
