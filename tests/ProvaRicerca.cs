/*
 * Two tests drive the search through its dialog: each builds a fresh folder holding a current
 * image and numbered database images, opens the dialog and starts the search, then dispatches
 * timer ticks by hand. After each tick they read the module's globals to check progress, the match
 * flags and the angle.
 */
using System.Drawing;
using Xunit;

/// <summary>The search: database images one a tick, a rotated copy of the area found and aligned.</summary>
public unsafe class ProvaRicerca
{
	/// <summary>
	/// Ticks once before clicking control 1002 and once after, so each test's own ticks start from
	/// the same point.
	/// </summary>
	private static CGrainbowDlg* AvviaRicerca()
	{
		CGrainbowDlg* dlg = Supporto.ApriDialogo();
		Supporto.Tick(dlg);
		Supporto.Clic(dlg, 1002);
		Supporto.Tick(dlg);
		return dlg;
	}

	[Fact]
	public void LaCopiaRuotataDellAreaVieneTrovataEAllineata()
	{
		Supporto.NuovaCartella();
		Supporto.Salva(Supporto.Trama(128, 96, 1), "immagine_corrente.bmp");
		Supporto.Salva(Supporto.Trama(100, 80, 2), "database/0000000000.bmp");
		// Seed 1 repeats the current image's texture; rotated by 90 degrees it becomes 96 by 128.
		Bitmap ruotata = Supporto.Trama(128, 96, 1);
		ruotata.RotateFlip(RotateFlipType.Rotate90FlipNone);
		Supporto.Salva(ruotata, "database/0000000001.bmp");
		CGrainbowDlg* dlg = AvviaRicerca();
		Supporto.Tick(dlg);
		Assert.Equal(0u, Module1.corrispondenza_strutturale);
		Supporto.Tick(dlg);
		Assert.Equal(1u, Module1.progressivo_immagine_database);
		Assert.Equal(1u, Module1.corrispondenza_strutturale);
		Assert.Equal(1u, Module1.corrispondenza_puntuale);
		Assert.Equal(90.0, Module1.angolo_congruente, 6);
		// The aligned image holds the area at the centre in the current orientation: no shift left.
		double* allineata = stackalloc double[200];
		uint lunghezza;
		// Centre 64, 48 is half of 128 by 96; the buffer holds 200 values.
		Module1.Elaborazione_Segnatura_Circolare(Module1.matrice_grayscale_8bpp_rototraslata, 128u, 96u, 64.0, 48.0, 10.0, allineata, &lunghezza);
		double angolo = -1.0;
		Assert.Equal(1, Module1.Esistenza_Rotazione_Segnatura_Congruente(Module1.segnatura_current_image, allineata, 200u, &angolo));
		Assert.Equal(0.0, angolo);
		Supporto.Tick(dlg);
		Assert.Equal(1u, Module1.progressivo_immagine_database);
		Supporto.ChiudiDialogo(dlg);
	}

	[Fact]
	public void SenzaCopiaLaRicercaFinisceDopoLUltimaImmagine()
	{
		Supporto.NuovaCartella();
		Supporto.Salva(Supporto.Trama(128, 96, 1), "immagine_corrente.bmp");
		Supporto.Salva(Supporto.Trama(100, 80, 2), "database/0000000000.bmp");
		CGrainbowDlg* dlg = AvviaRicerca();
		Supporto.Tick(dlg);
		Assert.Equal(0u, Module1.fine_del_database);
		Supporto.Tick(dlg);
		Assert.Equal(1u, Module1.fine_del_database);
		Assert.Equal(0u, Module1.corrispondenza_puntuale);
		// One more tick after the end leaves the progressive number at 1.
		Supporto.Tick(dlg);
		Assert.Equal(1u, Module1.progressivo_immagine_database);
		Supporto.ChiudiDialogo(dlg);
	}
}
