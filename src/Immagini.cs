using System;
using System.Globalization;
using System.Runtime.InteropServices;
using ATL;
using Gdiplus;

internal partial class Module1
{
	internal static uint immagine_corrente_inesistente;

	internal static uint immagine_corrente_caricata;

	internal static uint fine_del_database;

	internal static uint corrispondenza_strutturale;

	internal static uint corrispondenza_puntuale;

	internal static uint modifica_parametri_ricerca;

	internal static uint progressivo_immagine_database;

	internal static uint immagini_elaborate_per_secondo = 4u;

	internal static double precisione_cromatica_della_ricerca = 10.0;

	internal static double raggio_della_area = 10.0;

	// The radio index: 0 red, 1 green, 2 blue, 3 grey.
	internal static int filtro_della_ricerca = 3;

	// Images packed 3 bytes a pixel, no row padding; 8bpp planes with one spare row.
	internal static unsafe byte* matrice_rgb_24bpp_current_image;

	internal static uint righe_current_image;

	internal static uint colonne_current_image;

	internal static unsafe byte* matrice_grayscale_24bpp_current_image;

	internal static unsafe byte* matrice_grayscale_8bpp_current_image;

	internal static unsafe byte* matrice_rgb_24bpp_database_image;

	internal static uint righe_database_image;

	internal static uint colonne_database_image;

	internal static unsafe byte* matrice_grayscale_24bpp_database_image;

	internal static unsafe byte* matrice_grayscale_8bpp_database_image;

	internal static unsafe byte* matrice_grayscale_8bpp_rototraslata;

	internal static unsafe double* segnatura_current_image;

	internal static uint lunghezza_segnatura_current_image;

	internal static double media_segnatura_current_image;

	// Degrees, as Esistenza_Rotazione_Segnatura_Congruente gives it for the last structural match.
	internal static double angolo_congruente;

	private static unsafe void* Riallocazione(void* vecchia, uint byte_richiesti)
	{
		if (vecchia != null)
		{
			Marshal.FreeHGlobal((IntPtr)vecchia);
		}
		return Marshal.AllocHGlobal((IntPtr)byte_richiesti).ToPointer();
	}

	/// <summary>An 8 bpp plane of rows × columns with one spare row of zeros, replacing the old one.</summary>
	private static unsafe byte* Allocazione_Piano_8bpp(byte* vecchio, uint righe, uint colonne)
	{
		byte* piano = (byte*)Riallocazione(vecchio, righe * colonne + colonne);
		for (uint i = righe * colonne; i < righe * colonne + colonne; i++)
		{
			piano[i] = 0;
		}
		return piano;
	}

	/// <summary>Loads an image file as packed 24 bpp (B, G, R); 1 on success, else 0 and nothing changes.</summary>
	internal unsafe static uint Caricamento_Immagine_24bpp(string percorso, ref byte* matrice_rgb_24bpp, ref uint righe, ref uint colonne)
	{
		GpBitmap* bitmap;
		fixed (char* nome = percorso)
		{
			if (GdipCreateBitmapFromFile(nome, &bitmap) != Status.Ok)
			{
				return 0u;
			}
		}
		uint larghezza;
		uint altezza;
		GdipGetImageWidth((GpImage*)bitmap, &larghezza);
		GdipGetImageHeight((GpImage*)bitmap, &altezza);
		Rect area = new Rect { Width = (int)larghezza, Height = (int)altezza };
		BitmapData dati;
		uint esito = 0u;
		// ImageLockModeRead, PixelFormat24bppRGB.
		if (GdipBitmapLockBits(bitmap, &area, 1u, 0x21808, &dati) == Status.Ok)
		{
			byte* matrice = (byte*)Riallocazione(matrice_rgb_24bpp, altezza * larghezza * 3);
			for (uint riga = 0u; riga < altezza; riga++)
			{
				Buffer.MemoryCopy((byte*)dati.Scan0 + riga * dati.Stride, matrice + riga * larghezza * 3, larghezza * 3, larghezza * 3);
			}
			GdipBitmapUnlockBits(bitmap, &dati);
			matrice_rgb_24bpp = matrice;
			righe = altezza;
			colonne = larghezza;
			esito = 1u;
		}
		GdipDisposeImage((GpImage*)bitmap);
		return esito;
	}

	/// <summary>
	/// Applies the chosen filter: the planes as stored (blue, green, red), the chosen plane three times
	/// (or the three planes for grey) into grey 24 bpp, and its first byte a pixel into grey 8 bpp.
	/// </summary>
	internal unsafe static void Filtrazione_Conversione_Grayscale(byte* matrice_rgb_24bpp, uint righe, uint colonne, ref byte* matrice_grayscale_24bpp, ref byte* matrice_grayscale_8bpp)
	{
		uint num = righe * colonne;
		byte* piani = (byte*)Marshal.AllocHGlobal((IntPtr)(num * 3)).ToPointer();
		byte* blu = piani;
		byte* verde = piani + num;
		byte* rosso = piani + 2 * num;
		Estrazione_Matrici_Red_Green_Blue_8bpp(matrice_rgb_24bpp, blu, verde, rosso, righe, colonne);
		matrice_grayscale_24bpp = (byte*)Riallocazione(matrice_grayscale_24bpp, num * 3);
		switch (filtro_della_ricerca)
		{
		case 0:
			Conversione_Matrici_RGB_8bpp_Grayscale_24bpp(rosso, rosso, rosso, matrice_grayscale_24bpp, righe, colonne);
			break;
		case 1:
			Conversione_Matrici_RGB_8bpp_Grayscale_24bpp(verde, verde, verde, matrice_grayscale_24bpp, righe, colonne);
			break;
		case 2:
			Conversione_Matrici_RGB_8bpp_Grayscale_24bpp(blu, blu, blu, matrice_grayscale_24bpp, righe, colonne);
			break;
		default:
			Conversione_Matrici_RGB_8bpp_Grayscale_24bpp(rosso, verde, blu, matrice_grayscale_24bpp, righe, colonne);
			break;
		}
		Marshal.FreeHGlobal((IntPtr)piani);
		byte* grigio = Allocazione_Piano_8bpp(matrice_grayscale_8bpp, righe, colonne);
		for (uint i = 0u; i < num; i++)
		{
			grigio[i] = matrice_grayscale_24bpp[i * 3];
		}
		matrice_grayscale_8bpp = grigio;
	}

	/// <summary>Whether the circle plus one pixel right and below lies inside the image.</summary>
	internal static bool Area_Utilizzabile(uint righe, uint colonne, double riga_del_centro, double colonna_del_centro, double raggio)
	{
		return riga_del_centro - raggio >= 0.0 && riga_del_centro + raggio + 1.0 <= righe - 1.0 && colonna_del_centro - raggio >= 0.0 && colonna_del_centro + raggio + 1.0 <= colonne - 1.0;
	}

	internal unsafe static double Media_Segnatura(double* segnatura, uint lunghezza)
	{
		double somma = 0.0;
		for (uint i = 0u; i < lunghezza; i++)
		{
			somma += segnatura[i];
		}
		return lunghezza == 0 ? 0.0 : somma / lunghezza;
	}

	/// <summary>Filters the current image and takes the signature of its area (centre, radius); empty
	/// when the area does not fit.</summary>
	internal unsafe static void Filtrazione_Conversione_Grayscale_8bpp_Segnature_Current_Image()
	{
		lunghezza_segnatura_current_image = 0u;
		if (matrice_rgb_24bpp_current_image == null)
		{
			return;
		}
		Filtrazione_Conversione_Grayscale(matrice_rgb_24bpp_current_image, righe_current_image, colonne_current_image, ref matrice_grayscale_24bpp_current_image, ref matrice_grayscale_8bpp_current_image);
		double riga_del_centro = righe_current_image / 2;
		double colonna_del_centro = colonne_current_image / 2;
		if (Area_Utilizzabile(righe_current_image, colonne_current_image, riga_del_centro, colonna_del_centro, raggio_della_area))
		{
			segnatura_current_image = (double*)Riallocazione(segnatura_current_image, (uint)(raggio_della_area * 20.0) * sizeof(double));
			uint lunghezza;
			Elaborazione_Segnatura_Circolare(matrice_grayscale_8bpp_current_image, righe_current_image, colonne_current_image, riga_del_centro, colonna_del_centro, raggio_della_area, segnatura_current_image, &lunghezza);
			lunghezza_segnatura_current_image = lunghezza;
		}
	}

	internal unsafe static void Istogramma_Media_Delle_Segnature_Area_Current_Image()
	{
		media_segnatura_current_image = Media_Segnatura(segnatura_current_image, lunghezza_segnatura_current_image);
	}

	internal unsafe static void Filtrazione_Conversione_Grayscale_8bpp_Database_Image()
	{
		if (matrice_rgb_24bpp_database_image != null)
		{
			Filtrazione_Conversione_Grayscale(matrice_rgb_24bpp_database_image, righe_database_image, colonne_database_image, ref matrice_grayscale_24bpp_database_image, ref matrice_grayscale_8bpp_database_image);
		}
	}

	/// <summary>
	/// Searches the database image in hand: at every centre where the area fits, a signature whose mean
	/// is within the tolerance and that matches a rotation of the current one is a structural match; the
	/// candidate is then brought to the image centre q in the current orientation, and a point match at
	/// q against the current centre ends the search.
	/// </summary>
	internal unsafe static void Ricerca_Area_Database_Image()
	{
		uint righe = righe_database_image;
		uint colonne = colonne_database_image;
		double riga_q = righe / 2;
		double colonna_q = colonne / 2;
		double* candidata = (double*)Marshal.AllocHGlobal((IntPtr)((uint)(raggio_della_area * 20.0) * sizeof(double))).ToPointer();
		matrice_grayscale_8bpp_rototraslata = Allocazione_Piano_8bpp(matrice_grayscale_8bpp_rototraslata, righe, colonne);
		for (uint riga = 0u; riga < righe && corrispondenza_puntuale == 0; riga++)
		{
			for (uint colonna = 0u; colonna < colonne; colonna++)
			{
				if (!Area_Utilizzabile(righe, colonne, riga, colonna, raggio_della_area))
				{
					continue;
				}
				uint lunghezza;
				Elaborazione_Segnatura_Circolare(matrice_grayscale_8bpp_database_image, righe, colonne, riga, colonna, raggio_della_area, candidata, &lunghezza);
				double angolo;
				if (Math.Abs(Media_Segnatura(candidata, lunghezza) - media_segnatura_current_image) > precisione_cromatica_della_ricerca || Esistenza_Rotazione_Segnatura_Congruente(segnatura_current_image, candidata, lunghezza_segnatura_current_image, &angolo) == 0)
				{
					continue;
				}
				corrispondenza_strutturale = 1u;
				angolo_congruente = angolo;
				Rototraslazione_Matrice_Grayscale_8bpp(matrice_grayscale_8bpp_database_image, matrice_grayscale_8bpp_rototraslata, righe, colonne, riga_q - riga, colonna_q - colonna, riga_q, colonna_q, angolo * 3.1415926535 / 180.0);
				double valore_database;
				double valore_current;
				Elaborazione_Segnatura_Puntuale(matrice_grayscale_8bpp_rototraslata, righe, colonne, riga_q, colonna_q, &valore_database);
				Elaborazione_Segnatura_Puntuale(matrice_grayscale_8bpp_current_image, righe_current_image, colonne_current_image, righe_current_image / 2, colonne_current_image / 2, &valore_current);
				if (Math.Abs(valore_database - valore_current) <= precisione_cromatica_della_ricerca)
				{
					corrispondenza_puntuale = 1u;
					break;
				}
			}
		}
		Marshal.FreeHGlobal((IntPtr)candidata);
	}

	/// <summary>Draws a grey 24 bpp image into a pane, stretched to its client size.</summary>
	internal unsafe static void Visualizzazione(CWnd* t, int pannello, byte* matrice_grayscale_24bpp, uint righe, uint colonne)
	{
		int passo = (int)((colonne * 3 + 3) & ~3u);
		byte* memoria = (byte*)GdipAlloc((uint)passo * righe);
		for (uint riga = 0u; riga < righe; riga++)
		{
			Buffer.MemoryCopy(matrice_grayscale_24bpp + riga * colonne * 3, memoria + riga * passo, passo, colonne * 3);
		}
		GpBitmap* bitmap;
		if (GdipCreateBitmapFromScan0((int)colonne, (int)righe, passo, 0x21808, memoria, &bitmap) == Status.Ok)
		{
			HWND__* hwnd = *(HWND__**)((byte*)GetDlgItem(t, pannello) + 32);
			GpGraphics* graphics;
			if (GdipCreateFromHWND(hwnd, &graphics) == Status.Ok)
			{
				tagRECT rect;
				GetClientRect(hwnd, &rect);
				GdipDrawImageRectI(graphics, (GpImage*)bitmap, 0, 0, rect.right, rect.bottom);
				GdipDeleteGraphics(graphics);
			}
			GdipDisposeImage((GpImage*)bitmap);
		}
		FreeGdiplusMemory(memoria);
	}

	/// <summary>Shows the filtered current image in pane 1013 with its area as a negative circle.</summary>
	internal unsafe static void Visualizzazione_Current_Image(CWnd* t)
	{
		if (matrice_rgb_24bpp_current_image == null)
		{
			return;
		}
		Filtrazione_Conversione_Grayscale(matrice_rgb_24bpp_current_image, righe_current_image, colonne_current_image, ref matrice_grayscale_24bpp_current_image, ref matrice_grayscale_8bpp_current_image);
		Incastonatura_Cerchio_Negativo(matrice_grayscale_24bpp_current_image, righe_current_image, colonne_current_image, righe_current_image / 2, colonne_current_image / 2, raggio_della_area);
		Visualizzazione(t, 1013, matrice_grayscale_24bpp_current_image, righe_current_image, colonne_current_image);
	}

	private static unsafe string Testo_Parametro(CWnd* t, int offset)
	{
		return new string(GetStringChars((CSimpleStringT*)((byte*)t + offset)));
	}

	/// <summary>
	/// One tick. The first one loads immagine_corrente.bmp when a file is expected. While stopped, the
	/// parameters are read from the dialog and the current image is shown. While searching, the first
	/// tick shows the frozen current image, and each later one searches the next database image until
	/// a point match or the end of the database.
	/// </summary>
	internal unsafe static void Scansione_Elaborazione_Visualizzazione(CWnd* t)
	{
		if (immagine_corrente_caricata == 0 && immagine_corrente_inesistente == 0)
		{
			if (Caricamento_Immagine_24bpp("immagine_corrente.bmp", ref matrice_rgb_24bpp_current_image, ref righe_current_image, ref colonne_current_image) == 0)
			{
				immagine_corrente_inesistente = 1u;
			}
		}
		if (modifica_parametri_ricerca != 0)
		{
			WndUpdateData(t, 1);
			filtro_della_ricerca = *(int*)((byte*)t + 120);
			if (double.TryParse(Testo_Parametro(t, 128), NumberStyles.Float, CultureInfo.InvariantCulture, out double precisione) && precisione >= 0.0)
			{
				precisione_cromatica_della_ricerca = precisione;
			}
			if (uint.TryParse(Testo_Parametro(t, 124), NumberStyles.Integer, CultureInfo.InvariantCulture, out uint immagini) && immagini >= 1)
			{
				immagini_elaborate_per_secondo = immagini;
			}
			if (double.TryParse(Testo_Parametro(t, 132), NumberStyles.Float, CultureInfo.InvariantCulture, out double raggio) && raggio > 0.0)
			{
				raggio_della_area = raggio;
			}
			Visualizzazione_Current_Image(t);
			return;
		}
		if (fine_del_database != 0 || corrispondenza_puntuale != 0)
		{
			return;
		}
		progressivo_immagine_database++;
		if (progressivo_immagine_database == uint.MaxValue)
		{
			Visualizzazione_Current_Image(t);
			return;
		}
		sbyte* nome = stackalloc sbyte[24];
		for (int i = 0; i < 9; i++)
		{
			nome[i] = (sbyte)"database/"[i];
		}
		Conversione_Numero_Stringa(progressivo_immagine_database, nome + 9);
		for (int i = 0; i < 5; i++)
		{
			nome[19 + i] = (sbyte)".bmp\0"[i];
		}
		if (Caricamento_Immagine_24bpp(new string(nome), ref matrice_rgb_24bpp_database_image, ref righe_database_image, ref colonne_database_image) == 0)
		{
			fine_del_database = 1u;
			return;
		}
		Filtrazione_Conversione_Grayscale_8bpp_Database_Image();
		Ricerca_Area_Database_Image();
		if (corrispondenza_puntuale != 0)
		{
			Conversione_Matrici_RGB_8bpp_Grayscale_24bpp(matrice_grayscale_8bpp_rototraslata, matrice_grayscale_8bpp_rototraslata, matrice_grayscale_8bpp_rototraslata, matrice_grayscale_24bpp_database_image, righe_database_image, colonne_database_image);
			Incastonatura_Cerchio_Negativo(matrice_grayscale_24bpp_database_image, righe_database_image, colonne_database_image, righe_database_image / 2, colonne_database_image / 2, raggio_della_area);
		}
		Visualizzazione(t, 1014, matrice_grayscale_24bpp_database_image, righe_database_image, colonne_database_image);
	}

	/// <summary>While stopped, runs the camera (cattura cattura.bmp) and takes its last frame as the
	/// current image; during a search the current image stays frozen. Then one tick.</summary>
	internal unsafe static void Scansione_Cattura_Elaborazione_Visualizzazione(CWnd* t)
	{
		if (modifica_parametri_ricerca != 0)
		{
			char* riga_di_comando = stackalloc char[32];
			string comando = "cattura cattura.bmp";
			for (int i = 0; i < comando.Length; i++)
			{
				riga_di_comando[i] = comando[i];
			}
			riga_di_comando[comando.Length] = '\0';
			_STARTUPINFOW informazioni_di_avvio = default(_STARTUPINFOW);
			*(uint*)&informazioni_di_avvio = (uint)sizeof(_STARTUPINFOW);
			_PROCESS_INFORMATION informazioni_del_processo;
			CreateProcessW(null, riga_di_comando, null, null, 0, 0u, null, null, &informazioni_di_avvio, &informazioni_del_processo);
			Caricamento_Immagine_24bpp("cattura.bmp", ref matrice_rgb_24bpp_current_image, ref righe_current_image, ref colonne_current_image);
		}
		Scansione_Elaborazione_Visualizzazione(t);
	}
}
