/*
 * Calls Module1's image routines directly on stack or unmanaged buffers and checks the results
 * against values worked out by hand. It then checks the start-up rules: native start-up
 * permission, the lock's reference count and the app-domain exit list. Tests that change shared
 * Module1 statics, such as precision, filter, radius or the current image, set them back
 * afterwards so the other tests see the usual values.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Xunit;

/// <summary>The rules under the search and the start-up: image functions, the area, start-up permission, lock, exit list.</summary>
public unsafe class ProvaRegole
{
	[Fact]
	public void LaSegnaturaHaRaggioPerVentiCampioniInterpolatiBilinearmente()
	{
		// Pixel value = 10 × row + column, so a bilinear sample is exact at any point.
		byte* immagine = stackalloc byte[30 * 30];
		for (int i = 0; i < 30 * 30; i++)
		{
			immagine[i] = (byte)(i / 30 * 10 + i % 30);
		}
		double* segnatura = stackalloc double[60];
		uint lunghezza;
		// At radius 2.5 the signature has 50 samples, twenty per unit of radius.
		Module1.Elaborazione_Segnatura_Circolare(immagine, 30u, 30u, 14.5, 14.5, 2.5, segnatura, &lunghezza);
		Assert.Equal(50u, lunghezza);
		// Sample 0 straight above the centre: (12, 14.5).
		Assert.Equal(134.5, segnatura[0], 9);
		double valore;
		Module1.Elaborazione_Segnatura_Puntuale(immagine, 30u, 30u, 4.25, 7.5, &valore);
		// The first coordinate is the row: 10 × 4.25 + 7.5 = 50.
		Assert.Equal(50.0, valore, 9);
		// Radius 0.04 would give 0.8 samples, which truncates to none.
		Module1.Elaborazione_Segnatura_Circolare(immagine, 30u, 30u, 14.5, 14.5, 0.04, segnatura, &lunghezza);
		Assert.Equal(0u, lunghezza);
	}

	[Fact]
	public void LaRotazioneCongruenteDaLoSpostamentoInGradiEConTolleranzaTroncata()
	{
		double* corrente = stackalloc double[8];
		double* candidata = stackalloc double[8];
		for (uint i = 0; i < 8; i++)
		{
			corrente[i] = i * 20.0;
		}
		for (uint i = 0; i < 8; i++)
		{
			// The candidate is the current signature moved two of eight places, with each value
			// 1.5 higher. Two eighths of a turn is the expected 90 degrees.
			candidata[i] = corrente[(i + 2) % 8] + 1.5;
		}
		double angolo = -1.0;
		Module1.precisione_cromatica_della_ricerca = 2.0;
		Assert.Equal(1, Module1.Esistenza_Rotazione_Segnatura_Congruente(corrente, candidata, 8u, &angolo));
		Assert.Equal(90.0, angolo, 6);
		// 1.9 acts as 1, below the 1.5 difference: no shift passes and the angle stays.
		Module1.precisione_cromatica_della_ricerca = 1.9;
		angolo = -1.0;
		Assert.Equal(0, Module1.Esistenza_Rotazione_Segnatura_Congruente(corrente, candidata, 8u, &angolo));
		Assert.Equal(-1.0, angolo);
		// A length of zero finds no rotation.
		Assert.Equal(0, Module1.Esistenza_Rotazione_Segnatura_Congruente(corrente, candidata, 0u, &angolo));
		Module1.precisione_cromatica_della_ricerca = 10.0;
	}

	[Fact]
	public void LaRototraslazioneRuotaAttornoAlCentroETraslaConNeroFuori()
	{
		byte* sorgente = stackalloc byte[5 * 5 + 5];
		byte* destinazione = stackalloc byte[5 * 5];
		for (int i = 0; i < 30; i++)
		{
			sorgente[i] = 0;
		}
		// This pixel sits at row 1, column 2, just above the centre (2, 2).
		sorgente[1 * 5 + 2] = 200;
		// A quarter turn about (2, 2) takes the pixel above the centre to its left or right.
		Module1.Rototraslazione_Matrice_Grayscale_8bpp(sorgente, destinazione, 5u, 5u, 0.0, 0.0, 2.0, 2.0, Math.PI / 2);
		Assert.Equal(200, destinazione[2 * 5 + 1]);
		Assert.Equal(0, destinazione[1 * 5 + 2]);
		// A shift of one row down; row 0 then maps outside the source and is black.
		sorgente[0] = 9;
		// The first shift argument moves rows, so destination row r reads source row r − 1.
		Module1.Rototraslazione_Matrice_Grayscale_8bpp(sorgente, destinazione, 5u, 5u, 1.0, 0.0, 2.0, 2.0, 0.0);
		Assert.Equal(200, destinazione[2 * 5 + 2]);
		Assert.Equal(9, destinazione[1 * 5 + 0]);
		Assert.Equal(0, destinazione[0]);
		// No turn and no shift copies the image, the last row and column too, reading nothing past
		// the source, which here ends where a page that cannot be read begins.
		byte* ultima = FineDiPaginaLeggibile() - 5 * 5;
		for (int i = 0; i < 25; i++)
		{
			ultima[i] = (byte)(i * 7);
		}
		Module1.Rototraslazione_Matrice_Grayscale_8bpp(ultima, destinazione, 5u, 5u, 0.0, 0.0, 2.0, 2.0, 0.0);
		Assert.Equal(Copia(ultima, 25), Copia(destinazione, 25));
	}

	[DllImport("libc")]
	private static extern IntPtr mmap(IntPtr indirizzo, IntPtr lunghezza, int protezione, int opzioni, int descrittore, IntPtr scostamento);

	[DllImport("libc")]
	private static extern int mprotect(IntPtr indirizzo, IntPtr lunghezza, int protezione);

	/// <summary>The end of a readable page followed by one that cannot be read (PROT_NONE).</summary>
	private static byte* FineDiPaginaLeggibile()
	{
		int pagina = Environment.SystemPageSize;
		// PROT_READ | PROT_WRITE, MAP_PRIVATE | MAP_ANONYMOUS.
		IntPtr memoria = mmap(IntPtr.Zero, (IntPtr)(2 * pagina), 3, 0x22, -1, IntPtr.Zero);
		// The second page is made PROT_NONE, so any read past the first page faults and stops the
		// test process.
		Assert.Equal(0, mprotect(memoria + pagina, (IntPtr)pagina, 0));
		return (byte*)memoria + pagina;
	}

	private static byte[] Copia(byte* immagine, int lunghezza)
	{
		byte[] copia = new byte[lunghezza];
		Marshal.Copy((IntPtr)immagine, copia, 0, lunghezza);
		return copia;
	}

	[Fact]
	public void IlCerchioNegativoSaltaIBordiEDueVolteRipristina()
	{
		byte* immagine = stackalloc byte[20 * 20 * 3];
		byte[] originale = new byte[20 * 20 * 3];
		for (int i = 0; i < originale.Length; i++)
		{
			immagine[i] = originale[i] = (byte)(i % 251);
		}
		// Crossing the top border: nothing is drawn.
		Module1.Incastonatura_Cerchio_Negativo(immagine, 20u, 20u, 3.0, 10.0, 4.0);
		Assert.Equal(originale, Copia(immagine, originale.Length));
		Module1.Incastonatura_Cerchio_Negativo(immagine, 20u, 20u, 10.0, 10.0, 4.0);
		int centro = (10 * 20 + 10) * 3;
		// Column 16 lies 6 pixels from the centre, outside radius 4.
		int fuori = (10 * 20 + 16) * 3;
		Assert.Equal(255 - originale[centro], immagine[centro]);
		Assert.Equal(originale[fuori], immagine[fuori]);
		// Inverting twice restores every byte, because 255 − (255 − v) = v.
		Module1.Incastonatura_Cerchio_Negativo(immagine, 20u, 20u, 10.0, 10.0, 4.0);
		Assert.Equal(originale, Copia(immagine, originale.Length));
	}

	[Fact]
	public void IlFiltroPrendeIPianiComeMemorizzatiEIlGrigioNeFaLaMedia()
	{
		// One pixel stored B, G, R = 10, 20, 201.
		byte* pixel = stackalloc byte[] { 10, 20, 201 };
		byte* grigio24 = null;
		byte* grigio8 = null;
		// Filters 0, 1 and 2 take stored bytes 2, 1 and 0 in turn. Filter 3 takes the mean (10 +
		// 20 + 201) / 3 = 77. The byte after the single 8-bit pixel must read 0.
		int[] attesi = { 201, 20, 10, 77 };
		for (int filtro = 0; filtro < 4; filtro++)
		{
			Module1.filtro_della_ricerca = filtro;
			Module1.Filtrazione_Conversione_Grayscale(pixel, 1u, 1u, ref grigio24, ref grigio8);
			Assert.Equal(new[] { attesi[filtro], attesi[filtro], attesi[filtro], attesi[filtro], 0 }, new[] { (int)grigio24[0], grigio24[1], grigio24[2], grigio8[0], grigio8[1] });
		}
		Module1.filtro_della_ricerca = 3;
	}

	[Fact]
	public void LAreaValeSoloSeCerchioEUnPixelADestraESottoStannoNellImmagine()
	{
		Module1.filtro_della_ricerca = 3;
		Module1.raggio_della_area = 10.0;
		// With radius 10, a 23-pixel side holds the circle plus one pixel to its right and below,
		// giving all 200 samples. A 22-pixel side falls one pixel short and gives none.
		foreach (uint lato in new[] { 22u, 23u })
		{
			byte* immagine = (byte*)Marshal.AllocHGlobal((int)(lato * lato * 3));
			Module1.matrice_rgb_24bpp_current_image = immagine;
			Module1.righe_current_image = lato;
			Module1.colonne_current_image = lato;
			Module1.Filtrazione_Conversione_Grayscale_8bpp_Segnature_Current_Image();
			Assert.Equal(lato == 23u ? 200u : 0u, Module1.lunghezza_segnatura_current_image);
		}
		// The pointer is reset so that later code sees no current image.
		Module1.matrice_rgb_24bpp_current_image = null;
	}

	[Fact]
	public void IlNumeroDiventaDieciCifreSenzaTerminatore()
	{
		sbyte* testo = stackalloc sbyte[11];
		// This sentinel must survive, which shows that exactly ten characters are written,
		// zero-padded, with no terminator.
		testo[10] = 77;
		Module1.Conversione_Numero_Stringa(1234u, testo);
		Assert.Equal("0000001234", new string(testo, 0, 10));
		Assert.Equal(77, testo[10]);
		Module1.Conversione_Numero_Stringa(uint.MaxValue, testo);
		// uint.MaxValue has ten digits, so the result fills the field with no padding.
		Assert.Equal("4294967295", new string(testo, 0, 10));
	}

	/// <summary>
	/// Start-up is refused only when the vcclrit reason is unset (uint.MaxValue) and the dllmain
	/// reason is 0 or 1.
	/// </summary>
	[Theory]
	[InlineData(uint.MaxValue, uint.MaxValue, true)]
	[InlineData(0u, 5u, true)]
	[InlineData(0u, uint.MaxValue, false)]
	[InlineData(1u, uint.MaxValue, false)]
	[InlineData(2u, uint.MaxValue, true)]
	public void LAvvioNativoEPermessoSecondoIMotiviRegistrati(uint dllmain, uint vcclrit, bool permesso)
	{
		Module1.__native_dllmain_reason = dllmain;
		Module1.__native_vcclrit_reason = vcclrit;
		Assert.Equal(permesso, Module1.IsNativeStartupPermitted());
		// Both reasons are reset to uint.MaxValue, which the stub uses to mean no recorded reason.
		Module1.__native_dllmain_reason = uint.MaxValue;
		Module1.__native_vcclrit_reason = uint.MaxValue;
	}

	[Fact]
	public void IlLucchettoVieneRilasciatoAllUltimoRiferimento()
	{
		// With no references the lock does not exist, so EnterLock fails.
		Assert.False(Module1.EnterLock());
		Module1.AddLockReference();
		Module1.AddLockReference();
		// Two additions and one release leave one reference, so the lock is still there.
		Module1.ReleaseLockReference();
		Assert.True(Module1.EnterLock());
		Assert.True(Module1.ExitLock());
		// The last release frees the handle, after which ExitLock fails.
		Module1.ReleaseLockReference();
		Assert.True(Module1.lockHandle == null);
		Assert.False(Module1.ExitLock());
	}

	private static readonly List<int> chiamate = new List<int>();

	private static void Prima()
	{
		chiamate.Add(1);
	}

	private static void Seconda()
	{
		chiamate.Add(2);
	}

	[Fact]
	public void LaListaDiUscitaChiamaDallUltimaEPoiSiLibera()
	{
		chiamate.Clear();
		// This call sets up an empty app-domain exit list and returns 1.
		Assert.Equal(1, Module1._initatexit_app_domain());
		Module1._atexit_m_appdomain((void*)(delegate*<void>)&Prima);
		Module1._atexit_m_appdomain((void*)(delegate*<void>)&Seconda);
		// The callback runs the entries last first, frees the list and drops the lock reference,
		// which frees the handle.
		Module1._app_exit_callback();
		Assert.Equal(new[] { 2, 1 }, chiamate);
		Assert.True(Module1.__onexitbegin_app_domain == null);
		Assert.True(Module1.lockHandle == null);
		// Once begin is null, the callback returns at once and calls nothing.
		Module1._app_exit_callback();
		Assert.Equal(2, chiamate.Count);
	}
}
