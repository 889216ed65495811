/*
 * Shows the module settings held in a BackInfoSeedToSyncro instance on two touch pages and lets an
 * operator edit them. The constructor loads the stored values from the registry. It then runs a
 * modal version read on the given serial port to learn the module clock, and calls MostrarValores
 * to fill the tiles. Most tiles open a number editor when clicked and turn the entered display
 * number back into the stored byte or count, writing it to backInfo and raising resync flags; a
 * conversion failure shows a message instead. The back button saves backInfo to the registry and
 * closes the dialog.
 */
namespace _SeedConfModulo
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using _BackInfoSeedToSyncro;
	using _FuncionesRS232;
	using _GetVersionModuloForm;
	using _MicroSoport;
	using _TeclaConfIbTd;
	using _TeclaFPSimple;

	/// <summary>
	/// Two-page touch dialog that edits the values held in BackInfoSeedToSyncro. Stored bytes and
	/// counts are converted to display units and back, and the public flags report which kinds of
	/// resync the edits need.
	/// </summary>
	public class SeedConfModulo : Form
	{
		/// <summary>
		/// Used both for the error message after a failed conversion and for the yes/no question
		/// before restoring defaults.
		/// </summary>
		private CMensajesFP.Mensaje mensaje = new CMensajesFP.Mensaje();

		/// <summary>
		/// The caller reads ResuFeedback, ResuSyncro and ResuCheckInfo after the dialog closes.
		/// Handlers only ever set them to true, and nothing in this class clears them.
		/// </summary>
		public bool ResuFeedback;

		/// <summary>
		/// Every handler that changes backInfo raises ResuSyncro once its change succeeds,
		/// including the mode toggles and the defaults restore.
		/// </summary>
		public bool ResuSyncro;

		/// <summary>
		/// ResuCheckInfo is raised by the fail time, pulse width, sensitivity mode and defaults
		/// handlers. ResuFeedback is raised by the voltage, tolerance, the three sensitivity
		/// handlers and the defaults handler.
		/// </summary>
		public bool ResuCheckInfo;

		/// <summary>
		/// Holds every edited value. The constructor fills it from the registry and each handler
		/// writes into it, but it reaches the registry only through SaveToRegistry in Salir_Click
		/// or ValoresFabrica_Click.
		/// </summary>
		private BackInfoSeedToSyncro backInfo = new BackInfoSeedToSyncro();

		/// <summary>
		/// Passed to every message box and copied into each tile's Idioma on every MostrarValores
		/// call.
		/// </summary>
		private int idioma;

		/// <summary>
		/// Its Clock picks the scale factor for both sensor timers, both when displaying and when
		/// converting an entry back.
		/// </summary>
		private _MicroSoport.Version version = new _MicroSoport.Version();

		/// <summary>
		/// Set to true only when the constructor's version read reports success.
		/// </summary>
		private bool versionOk = false;

		/// <summary>
		/// This is static, so the page shown survives between openings of the dialog.
		/// CambiarPanel_Click leaves it at 0 for page 1 or 2 for page 2, and the constructor treats
		/// any non-zero value as page 2.
		/// </summary>
		private static int panelIndex;
		private IContainer components;
		private TeclaConfIbTd teclaGlobalTimeForFail;

		private TeclaConfIbTd teclaCountSensorForTest;

		/// <summary>
		/// Despite the back arrow, this button runs Salir_Click, which saves and closes rather than
		/// turning the page.
		/// </summary>
		private TeclaFPSimple teclaAtras;  // Atras
		private TeclaConfIbTd teclaVoltajeRealimentado;

		private TeclaConfIbTd teclaWidthPulse;
		/// <summary>
		/// panel1 holds twelve value tiles and panel2 holds six. Both sit at 0,0 with the same
		/// size, so only the one brought to front is visible.
		/// </summary>
		private Panel panel1;  //Panel1
		/// <summary>
		/// This single button moves between pages in both directions through CambiarPanel_Click.
		/// </summary>
		private TeclaFPSimple teclaAdelante;  // Adelante
		private Panel panel2;  // Panel2
		private TeclaConfIbTd teclaModesJob;  // ModeJob
		private TeclaConfIbTd teclaAddressForSpeed; // AddressForSpeed
		private TeclaConfIbTd teclaTimerInterSensor;
		private TeclaConfIbTd teclaUmbralComparador;

		private TeclaConfIbTd teclaIntentosReadConect; // Conex
		private TeclaConfIbTd teclaIntentosReadWork;  // Work
		private TeclaConfIbTd teclaTimerSweepingSensor;
		private TeclaConfIbTd teclaPowerUmbral;
		private TeclaConfIbTd teclaPowerCountTestMax;

		/// <summary>
		/// Shows no value. Its click restores defaults instead of opening the editor.
		/// </summary>
		private TeclaConfIbTd teclaValoresFabrica;

		private TeclaConfIbTd teclaToleranceFeedBack; // Ajuste Tolerancia Sincro

		private TeclaConfIbTd teclaSensibilityMode;

		private TeclaConfIbTd teclaSensibilityLow;

		private TeclaConfIbTd teclaSensibilityHight;

		/// <summary>
		/// PortModuleNumber and PortModuleSpeed are used only for the version read. Idioma is also
		/// stored for messages and tiles.
		/// </summary>
		public SeedConfModulo(string PortModuleNumber, int PortModuleSpeed, int Idioma)
		{

			InitializeComponent();

			// Centre on the primary screen. This runs after InitializeComponent because that is
			// where ClientSize sets Width and Height.
			this.Location = new Point((Screen.PrimaryScreen.Bounds.Width - this.Width) / 2, (Screen.PrimaryScreen.Bounds.Height - this.Height) / 2);
			this.idioma = Idioma;
			if (SeedConfModulo.panelIndex == 0)
			{	// Mostrar Panel 1
				this.panel1.BringToFront();
			}
			else
			{	// Mostrar Panel 2
				this.panel2.BringToFront();
			}

			// Recuperar registro
			this.backInfo.GetInfoFromRegistry();

            // Obtener version
            GetVersionModuloForm EncForm = new GetVersionModuloForm (PortModuleNumber, PortModuleSpeed, Idioma, false);
			// ShowDialog blocks here until the version form closes, so the constructor waits for
			// the read to finish before displaying anything.
			EncForm.ShowDialog(); 
			// The version must be read before MostrarValores, because both timer fields are scaled
			// by version.Clock. If the read fails, version keeps its default instance.
			if (EncForm.ResuOK)
			{   // Leer version OK
				this.version = EncForm.ResuVersion;
				this.versionOk = true;
			}			
			// ResuOK and ResuVersion are taken before this Close call.
			EncForm.Close();

			// Visualizar Valores de Parametros de Registro
			this.MostrarValores();
		}

		/// <summary>
		/// Rebuilds every tile's text from backInfo and version. Handlers call it after an edit, so
		/// the display shows the value as stored after conversion and truncation.
		/// </summary>
		private void MostrarValores()
		{
			// Campo: Address For Speed
			this.teclaAddressForSpeed.Dato = this.backInfo.cAddressForSpeed.ToString(LookupCache.av(2077172634));

			// Campo: Counter Sensor Working
			this.teclaCountSensorForTest.Dato = this.backInfo.cCountSensorForTest.ToString(LookupCache.av(2077172634));

			// Campo: Global de Tiempo de Fallo del Sensor
			float cGlobalTimeForFail = this.backInfo.cGlobalTimeForFail;
			// Each count is 0.05 units. Example: a count of 20 shows 1.0.
			cGlobalTimeForFail *= 0.05f;
			this.teclaGlobalTimeForFail.Dato = cGlobalTimeForFail.ToString(LookupCache.av(2077172610));

			// Campo: Reporte: Voltaje de Realimentación Analógico
			cGlobalTimeForFail = this.backInfo.cGlobalVoltajeRealimentado;
			// The byte maps 0..255 onto 0..5 V. Example: 51 shows 1.0 and 255 shows 5.0.
			cGlobalTimeForFail *= 5f;
			cGlobalTimeForFail /= 255f;
			this.teclaVoltajeRealimentado.Dato = cGlobalTimeForFail.ToString(LookupCache.av(2077172610));

			// Campos: Width Pulso de encendido del laser
			cGlobalTimeForFail = this.backInfo.cGlobalWidthPulse;
			// Each count is 0.064 units. Example: a count of 250 shows 16.
			cGlobalTimeForFail *= ((float)0.064);
			this.teclaWidthPulse.Dato = cGlobalTimeForFail.ToString(LookupCache.av(2077172610));

			// Campo: Sensitite Sensor
			this.teclaCountSensorForTest.Dato = this.backInfo.cCountSensorForTest.ToString(LookupCache.av(2077172634));

			// Campo: Umbral del Conparadorc
			this.teclaUmbralComparador.Dato = this.backInfo.cUmbralComparador.ToString(LookupCache.av(2077172634));

			// Campo: Timer Interespor de Sensor
			float f = 0;
			// A timer count is scaled by the module clock. Example: a count of 100 shows 1638.94
			// on cClock29_491, 409.6 on cClock8 and 1310.72 on cClock12. If the clock matches none
			// of these, f stays 0 and both timers show 0.
			if ((this.version.Clock == TClock.cClock29_491) || (this.version.Clock == TClock.cClock29_491Sim))
			{
				f = this.backInfo.iTimerInterSensor * 16.3894f;
			}
			if (this.version.Clock == TClock.cClock8)
			{
				f = this.backInfo.iTimerInterSensor * 4.096f;
			}
			if (this.version.Clock == TClock.cClock12)
			{
				f = this.backInfo.iTimerInterSensor * 13.1072f;
			}
			this.teclaTimerInterSensor.Dato = f.ToString(LookupCache.av(2077172610));

			// Campo: Timer Barridor de Sensor
			if ((this.version.Clock == TClock.cClock29_491) || (this.version.Clock == TClock.cClock29_491Sim))
			{
				f = this.backInfo.iTimerSweepingSensor * 16.3894f;
			}
			if (this.version.Clock == TClock.cClock8)
			{
				f = this.backInfo.iTimerSweepingSensor * 4.096f;
			}
			if (this.version.Clock == TClock.cClock12)
			{
				f = this.backInfo.iTimerSweepingSensor * 13.1072f;
			}
			this.teclaTimerSweepingSensor.Dato = f.ToString(LookupCache.av(2077172610));

			// Campo: Umbral Numero Lecturas de Trabajo
			this.teclaIntentosReadWork.Dato = this.backInfo.cOwIntentosReadWork.ToString(LookupCache.av(2077172634));

			// Campo: Umbral Numero Lecturas de Conexion
			this.teclaIntentosReadConect.Dato = this.backInfo.cOwIntentosReadConect.ToString(LookupCache.av(2077172634));

			// Campo: Valor en Tipo particular
			this.teclaPowerUmbral.Dato = this.backInfo.cPowerUmbral.ToString(LookupCache.av(2077172634));

			// Campo: Valor en Tipo particular
			this.teclaPowerCountTestMax.Dato = this.backInfo.cPowerCountTestMax.ToString(LookupCache.av(2077172634));

			// Campo: Modo Sincro
			if (CFuncionesRS232.IsBitSet((int)this.backInfo.ModesJob, 0))
			{
				this.teclaModesJob.Dato = LookupCache.av(2077172660);
			}
			else
			{
				this.teclaModesJob.Dato = LookupCache.av(2077172671);
			}

			// Campo: Tolerancia del feedBack en Sincro
			cGlobalTimeForFail = this.backInfo.cToleranceFeedBack;
			cGlobalTimeForFail *= 5f;
			cGlobalTimeForFail /= 255f;
			this.teclaToleranceFeedBack.Dato = cGlobalTimeForFail.ToString(LookupCache.av(2077172610));
			// A value outside 0..2 matches no case, and the tile keeps its previous text.
			switch (this.backInfo.cSensibilityMode)
			{
				case 0:
					this.teclaSensibilityMode.Dato = LookupCache.av(2077172646);
					break;

				case 1:
					this.teclaSensibilityMode.Dato = LookupCache.av(2077172651);
					break;

				case 2:
					this.teclaSensibilityMode.Dato = LookupCache.av(2077172575);
					break;
			}
			// Both sensitivity values use the default ToString with no format string.
			this.teclaSensibilityLow.Dato = this.backInfo.cSensibilityLow.ToString();
			this.teclaSensibilityHight.Dato = this.backInfo.cSensibilityHight.ToString();




			// Habilitar idiomas
			foreach (Control c in this.panel1.Controls)
			{	// Todos los campos
				if (c is TeclaConfIbTd)
				{
					((TeclaConfIbTd)c).Idioma = this.idioma;
				}
			}

			foreach (Control c in this.panel2.Controls)
			{	// Todos los campos
				if (c is TeclaConfIbTd)
				{
					((TeclaConfIbTd)c).Idioma = this.idioma;
				}
			}


		}

		private void CambiarPanel_Click(object sender, EventArgs e)
		{
			SeedConfModulo.panelIndex++;

			// Starting from 0, the increment gives 1, which is not above 1, so the else branch
			// shows page 2.
			if (SeedConfModulo.panelIndex > 1)
			{	// Mostrar panel 1
				SeedConfModulo.panelIndex = 0;
				this.panel1.BringToFront();
				// The form title is the only page indicator the dialog shows.
				this.Text = "1/2";
			}
			else
			{	// Mostrar panel 2
				// This second increment leaves the index at 2 rather than 1. Example: 0 goes to 1,
				// then to 2 and page 2 is shown; the next click goes to 3, which is above 1, so it
				// resets to 0.
				SeedConfModulo.panelIndex++;
				this.panel2.BringToFront();
				this.Text = "2/2";
			}
		}

		private void CountSensorForTest_Click(object sender, EventArgs e)
		{
			// The handler continues only when EditNumber returns true, and then parses whatever
			// text the tile's Dato holds.
			if (this.teclaCountSensorForTest.EditNumber(LookupCache.av(2077172490), this.teclaCountSensorForTest.Dato))
			{
				try
				{
					// Convert.ToByte throws on text that is not a number or lies outside 0..255,
					// for example "300". The catch then shows the error message and leaves the
					// stored value unchanged.
					this.backInfo.cCountSensorForTest = Convert.ToByte(this.teclaCountSensorForTest.Dato);
					// A throwing conversion jumps to the catch, so the flag is raised only when a
					// value is actually stored.
					this.ResuSyncro = true;
				}
				catch 
				{
					this.mensaje.MostrarOK(this.idioma, 0x4B, 7);
				}
			}
		}

		private void GlobalTimeForFail_Click(object sender, EventArgs e)
		{
			if (this.teclaGlobalTimeForFail.EditNumber(LookupCache.av(2077172490), this.teclaGlobalTimeForFail.Dato))
			{
				try
				{
					float f = Convert.ToSingle(this.teclaGlobalTimeForFail.Dato);
					// The checked cast throws OverflowException when the count leaves the byte
					// range. Example: 20 gives 400 counts, so the message is shown and the old
					// value is kept.
					this.backInfo.cGlobalTimeForFail = checked((byte)(f / 0.05f));
					this.ResuSyncro = true;
					this.ResuCheckInfo = true;
				}
				catch 
				{
					this.mensaje.MostrarOK(this.idioma, 0x4B, 7);
				}
			}
		}

		private void VoltajeRealimentado_Click(object sender, EventArgs e)
		{
			if (this.teclaVoltajeRealimentado.EditNumber(LookupCache.av(2077172490), this.teclaVoltajeRealimentado.Dato))
			{
				try
				{
					float f = Convert.ToSingle(this.teclaVoltajeRealimentado.Dato);
					// This is the inverse of the display scaling, and the cast truncates. Example:
					// 2.5 gives 127.5, which is stored as 127 and shown again as about 2.49.
					this.backInfo.cGlobalVoltajeRealimentado = (byte)(f * 255f / 5f);
					this.ResuSyncro = true;
					this.ResuFeedback = true;
				}
				catch 
				{
					this.mensaje.MostrarOK(this.idioma, 0x4B, 7);
				}
			}
		}

		private void WidthPulse_Click(object sender, EventArgs e)
		{
			if (this.teclaWidthPulse.EditNumber(LookupCache.av(2077172490), this.teclaWidthPulse.Dato))
			{
				try
				{
					// Example: an entry of 10 stores (byte)(10 / 0.064) = 156, which displays as
					// 9.984 on the next refresh.
					float f = Convert.ToSingle(this.teclaWidthPulse.Dato);
					// The clamp keeps the stored byte in range: 16 / 0.064 = 250, which fits in a
					// byte.
					if (f > 16)
					{	// Cota
						f = 16;
					}
					this.backInfo.cGlobalWidthPulse = (byte)((float)(f / ((float)0.064)));
					this.ResuSyncro = true;
					this.ResuCheckInfo = true;
				}
				catch 
				{
					this.mensaje.MostrarOK(this.idioma, 0x4B, 7);
				}
			}
		}

		/// <summary>
		/// The stored values are saved first, so the caller reading the flags after Close finds the
		/// registry already updated.
		/// </summary>
		private void Salir_Click(object sender, EventArgs e)
		{
			// Individual edits only change backInfo in memory. They reach the registry here, or
			// through ValoresFabrica_Click.
			this.backInfo.SaveToRegistry();
			this.Close();
		}

		private void ModesJob_Click(object sender, EventArgs e)
		{	// Cambiar
			// Only bit 0 of ModesJob is toggled here. It selects which of the two sync-mode texts
			// is shown.
			if (CFuncionesRS232.IsBitSet((int)this.backInfo.ModesJob, 0))
			{
				// ModesJob is passed by ref, so the bit helpers change backInfo's field directly.
				CFuncionesRS232.BitClear(ref this.backInfo.ModesJob, 0);
			}
			else
			{
				CFuncionesRS232.BitSet(ref this.backInfo.ModesJob, 0);
			}
			
			// This toggle has no editor, so the display is refreshed here to show the new mode
			// text.
			this.MostrarValores();

			//  Syncro
			this.ResuSyncro = true;		
		}

		private void AddressForSpeed_Click(object sender, EventArgs e)
		{
			if (this.teclaAddressForSpeed.EditNumber(LookupCache.av(2077172490), this.teclaAddressForSpeed.Dato))
			{
				try
				{
					// Accepts any whole number from 0 to 255. Text such as "256" or "-1" throws
					// and is reported.
					this.backInfo.cAddressForSpeed = Convert.ToByte(this.teclaAddressForSpeed.Dato);
					this.ResuSyncro = true;
				}
				catch 
				{
					this.mensaje.MostrarOK(this.idioma, 0x4B, 7);
				}
			}		
		}

		private void UmbralComparador_Click(object sender, EventArgs e)
		{
			if (this.teclaUmbralComparador.EditNumber(LookupCache.av(2077172490), this.teclaUmbralComparador.Dato))
			{
				try
				{
					this.backInfo.cUmbralComparador = Convert.ToByte(this.teclaUmbralComparador.Dato);
					this.ResuSyncro = true;
				}
				catch 
				{
					this.mensaje.MostrarOK(this.idioma, 0x4B, 7);
				}
			}
		}

		private void TimerInterSensor_Click(object sender, EventArgs e)
		{
			if (this.teclaTimerInterSensor.EditNumber(LookupCache.av(2077172490), this.teclaTimerInterSensor.Dato))
			{
				try
				{
					float f = Convert.ToSingle(this.teclaTimerInterSensor.Dato);
					// If the clock matches none of these branches, the stored count is left
					// unchanged, but ResuSyncro is still set.
					if ((this.version.Clock == TClock.cClock29_491) || (this.version.Clock == TClock.cClock29_491Sim))
					{
						// Example on the 29.491 clock: an entry of 1000 stores (ushort)(1000 /
						// 16.3894) = 61, which displays as about 999.75.
						this.backInfo.iTimerInterSensor = (ushort)(f / 16.3894f);
					}
					if (this.version.Clock == TClock.cClock8)
					{
						this.backInfo.iTimerInterSensor = (ushort)(f / 4.096f);
					}
					if (this.version.Clock == TClock.cClock12)
					{
						this.backInfo.iTimerInterSensor = (ushort)(f / 13.1072);
					}
					this.ResuSyncro = true;
				}
				catch 
				{
					this.mensaje.MostrarOK(this.idioma, 0x4B, 7);
				}
				// Redisplay even after a failed parse, so the tile shows the stored count
				// converted back. Example: entering 100 on cClock8 stores (ushort)(100 / 4.096) =
				// 24, which then shows as 98.304.
				this.MostrarValores();
			}		
		}

		private void TimerSweepingSensor_Click(object sender, EventArgs e)
		{
			if (this.teclaTimerSweepingSensor.EditNumber(LookupCache.av(2077172490), this.teclaTimerSweepingSensor.Dato))
			{
				try
				{
					// The scaling and truncation follow the same pattern as
					// TimerInterSensor_Click, using iTimerSweepingSensor.
					float f = Convert.ToSingle(this.teclaTimerSweepingSensor.Dato);
					if ((this.version.Clock == TClock.cClock29_491) || (this.version.Clock == TClock.cClock29_491Sim))
					{
						this.backInfo.iTimerSweepingSensor = (ushort)(f / 16.3894f);
					}
					if (this.version.Clock == TClock.cClock8)
					{
						this.backInfo.iTimerSweepingSensor = (ushort)(f / 4.096f);
					}
					if (this.version.Clock == TClock.cClock12)
					{
						this.backInfo.iTimerSweepingSensor = (ushort)(f / 13.1072f);
					}
					this.ResuSyncro = true;
				}
				catch 
				{
					this.mensaje.MostrarOK(this.idioma, 0x4B, 7);
				}
				// This refreshes every tile, not just this one, because MostrarValores always
				// rebuilds the whole display.
				this.MostrarValores();
			}		
		}

		private void IntentosReadWork_Click(object sender, EventArgs e)
		{
			if (this.teclaIntentosReadWork.EditNumber(LookupCache.av(2077172490), this.teclaIntentosReadWork.Dato))
			{
				try
				{
					// The work and connection read counts are separate bytes, edited by separate
					// tiles with the same conversion.
					this.backInfo.cOwIntentosReadWork = Convert.ToByte(this.teclaIntentosReadWork.Dato);
					this.ResuSyncro = true;
				}
				catch 
				{
					this.mensaje.MostrarOK(this.idioma, 0x4B, 7);
				}
			}		
		}

		private void IntentosReadConect_Click(object sender, EventArgs e)
		{
			if (this.teclaIntentosReadConect.EditNumber(LookupCache.av(2077172490), this.teclaIntentosReadConect.Dato))
			{
				try
				{
					this.backInfo.cOwIntentosReadConect = Convert.ToByte(this.teclaIntentosReadConect.Dato);
					this.ResuSyncro = true;
				}
				catch 
				{
					this.mensaje.MostrarOK(this.idioma, 0x4B, 7);
				}
			}		
		}

		private void PowerUmbral_Click(object sender, EventArgs e)
		{
			if (this.teclaPowerUmbral.EditNumber(LookupCache.av(2077172490), this.teclaPowerUmbral.Dato))
			{
				try
				{
					// Like the other byte tiles, the value is stored as entered with no scaling.
					this.backInfo.cPowerUmbral = Convert.ToByte(this.teclaPowerUmbral.Dato);
					this.ResuSyncro = true;
				}
				catch 
				{
					this.mensaje.MostrarOK(this.idioma, 0x4B, 7);
				}
			}		
		}

		private void PowerCountTestMax_Click(object sender, EventArgs e)
		{
			if (this.teclaPowerCountTestMax.EditNumber(LookupCache.av(2077172490), this.teclaPowerCountTestMax.Dato))
			{
				try
				{
					// This tile only writes backInfo. The tile keeps showing the entered text
					// until some other handler calls MostrarValores.
					this.backInfo.cPowerCountTestMax = Convert.ToByte(this.teclaPowerCountTestMax.Dato);
					this.ResuSyncro = true;
				}
				catch 
				{
					this.mensaje.MostrarOK(this.idioma, 0x4B, 7);
				}
			}		
		}

		private void ValoresFabrica_Click(object sender, EventArgs e)
		{
			// Restoring defaults needs a yes/no confirmation. Unlike the other edits, it is saved
			// to the registry at once.
			if (this.mensaje.MostrarSiNo(this.idioma, 0x32, 0x33))
			{
				// The order matters: defaults are loaded, then saved, then redisplayed, so the
				// tiles show exactly what was written.
				this.backInfo.ValoresFabrica();
				this.backInfo.SaveToRegistry();
				this.MostrarValores();
				this.ResuSyncro = true;
				this.ResuCheckInfo = true;
				// Defaults may change every group of values, so all three resync flags are raised.
				this.ResuFeedback = true;
			}
		}

		private void ToleranceFeedBack_Click(object sender, EventArgs e)
		{
			if (this.teclaToleranceFeedBack.EditNumber(LookupCache.av(2077172490), this.teclaToleranceFeedBack.Dato))
			{
				try
				{
					float f = Convert.ToSingle(this.teclaToleranceFeedBack.Dato);
					// Example: 1.0 gives 51, which redisplays as 1.0. Entries that do not land on
					// a multiple of 5/255 are truncated downward.
					this.backInfo.cToleranceFeedBack = (byte)(f * 255f / 5f);
					this.MostrarValores();
					this.ResuSyncro = true;
					this.ResuFeedback = true;
				}
				catch 
				{
					this.mensaje.MostrarOK(this.idioma, 0x4B, 7);
				}
			}
		}

		private void SensibilityMode_Click(object sender, EventArgs e)
		{	
			// Cycle through 0, 1, 2 and wrap back to 0. These match the three cases in
			// MostrarValores.
			this.backInfo.cSensibilityMode++;
			if (this.backInfo.cSensibilityMode > 2)
			{
				this.backInfo.cSensibilityMode = 0;
			}
	
			this.MostrarValores();
			this.ResuSyncro = true;
			this.ResuCheckInfo = true;
			this.ResuFeedback = true;
		}

		private void SensibilityLow_Click(object sender, EventArgs e)
		{
			if (this.teclaSensibilityLow.EditNumber(LookupCache.av(2077172490), this.teclaSensibilityLow.Dato))
			{
				try
				{
					// Low and high sensitivity are each parsed as a byte. The values are not
					// compared with each other.
					this.backInfo.cSensibilityLow = Convert.ToByte(this.teclaSensibilityLow.Dato);
					this.MostrarValores();
					this.ResuSyncro = true;
					this.ResuFeedback = true;
				}
				catch 
				{
					this.mensaje.MostrarOK(this.idioma, 0x4B, 7);
				}
			}
		}

		private void SensibilityHight_Click(object sender, EventArgs e)
		{
			if (this.teclaSensibilityHight.EditNumber(LookupCache.av(2077172490), this.teclaSensibilityHight.Dato))
			{
				try
				{
					this.backInfo.cSensibilityHight = Convert.ToByte(this.teclaSensibilityHight.Dato);
					this.MostrarValores();
					this.ResuSyncro = true;
					this.ResuFeedback = true;
				}
				catch 
				{
					this.mensaje.MostrarOK(this.idioma, 0x4B, 7);
				}
			}
		}
	
		/// <summary>
		/// Releases the components container when it exists, then lets Form dispose the child
		/// controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds both pages and the two buttons. The Dato texts set here are placeholders that
		/// MostrarValores replaces. The buttons sit at y 376, below the 370-pixel panels, so they
		/// stay visible whichever page is in front.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(SeedConfModulo));

			this.panel1 = new System.Windows.Forms.Panel();

			this.teclaPowerCountTestMax = new _TeclaConfIbTd.TeclaConfIbTd();
			this.teclaPowerUmbral = new _TeclaConfIbTd.TeclaConfIbTd();
			this.teclaIntentosReadConect = new _TeclaConfIbTd.TeclaConfIbTd();
			this.teclaIntentosReadWork = new _TeclaConfIbTd.TeclaConfIbTd();
			this.teclaTimerSweepingSensor = new _TeclaConfIbTd.TeclaConfIbTd();
			this.teclaTimerInterSensor = new _TeclaConfIbTd.TeclaConfIbTd();
			this.teclaUmbralComparador = new _TeclaConfIbTd.TeclaConfIbTd();
			this.teclaAddressForSpeed = new _TeclaConfIbTd.TeclaConfIbTd();
			this.teclaVoltajeRealimentado = new _TeclaConfIbTd.TeclaConfIbTd();
			this.teclaWidthPulse = new _TeclaConfIbTd.TeclaConfIbTd();
			this.teclaGlobalTimeForFail = new _TeclaConfIbTd.TeclaConfIbTd();
			this.teclaCountSensorForTest = new _TeclaConfIbTd.TeclaConfIbTd();

			this.panel2 = new System.Windows.Forms.Panel();
			this.teclaSensibilityHight = new _TeclaConfIbTd.TeclaConfIbTd();
			this.teclaSensibilityLow = new _TeclaConfIbTd.TeclaConfIbTd();
			this.teclaSensibilityMode = new _TeclaConfIbTd.TeclaConfIbTd();
			this.teclaToleranceFeedBack = new _TeclaConfIbTd.TeclaConfIbTd();
			this.teclaValoresFabrica = new _TeclaConfIbTd.TeclaConfIbTd();
			this.teclaModesJob = new _TeclaConfIbTd.TeclaConfIbTd();

			this.teclaAdelante = new _TeclaFPSimple.TeclaFPSimple();
			this.teclaAtras = new _TeclaFPSimple.TeclaFPSimple();

			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();

			//
			// panel1
			//
			this.panel1.BackColor = System.Drawing.Color.Navy;
			this.panel1.Controls.Add(this.teclaPowerCountTestMax);
			this.panel1.Controls.Add(this.teclaPowerUmbral);
			this.panel1.Controls.Add(this.teclaIntentosReadConect);
			this.panel1.Controls.Add(this.teclaIntentosReadWork);
			this.panel1.Controls.Add(this.teclaTimerSweepingSensor);
			this.panel1.Controls.Add(this.teclaTimerInterSensor);
			this.panel1.Controls.Add(this.teclaUmbralComparador);
			this.panel1.Controls.Add(this.teclaAddressForSpeed);
			this.panel1.Controls.Add(this.teclaVoltajeRealimentado);
			this.panel1.Controls.Add(this.teclaWidthPulse);
			this.panel1.Controls.Add(this.teclaGlobalTimeForFail);
			this.panel1.Controls.Add(this.teclaCountSensorForTest);

			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(798, 370);
			//
			// teclaConfIbTd10
			//
			this.teclaPowerCountTestMax.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			this.teclaPowerCountTestMax.Dato = "Max";
			this.teclaPowerCountTestMax.DatoColor = System.Drawing.Color.Black;
			this.teclaPowerCountTestMax.DatoFont = new Font(LookupCache.av(2077172446), 28f, System.Drawing.FontStyle.Bold);
			this.teclaPowerCountTestMax.DatoY = 0x37;
			this.teclaPowerCountTestMax.Idioma = -1;
			this.teclaPowerCountTestMax.ImageBack0 = (System.Drawing.Image)resources.GetObject(LookupCache.av(2077172424));
			this.teclaPowerCountTestMax.Location = new System.Drawing.Point(0x256, 0xf9);
			this.teclaPowerCountTestMax.MargenDatoUnit = 10;
			this.teclaPowerCountTestMax.Name = "teclaConfIbTd10";
			this.teclaPowerCountTestMax.Size = new System.Drawing.Size(190, 0x74);
			this.teclaPowerCountTestMax.TabIndex = 122;
			this.teclaPowerCountTestMax.Title0Color = System.Drawing.Color.White;
			this.teclaPowerCountTestMax.Title0Font = new Font(LookupCache.av(2077172446), 12f, FontStyle.Bold);
			this.teclaPowerCountTestMax.Title0Num = 0x12a;
			this.teclaPowerCountTestMax.Title0Text = LookupCache.av(2077172385);
			this.teclaPowerCountTestMax.Title0Y = 5;
			this.teclaPowerCountTestMax.Title1Color = System.Drawing.Color.White;
			this.teclaPowerCountTestMax.Title1Enabled = true;
			this.teclaPowerCountTestMax.Title1Font = new Font(LookupCache.av(2077172446), 12f, System.Drawing.FontStyle.Bold);
			this.teclaPowerCountTestMax.Title1Num = 300;
			this.teclaPowerCountTestMax.Title1Text = LookupCache.av(2077172317);
			this.teclaPowerCountTestMax.Title1Y = 0x19;
			this.teclaPowerCountTestMax.UnitColor = System.Drawing.Color.Black;
			this.teclaPowerCountTestMax.UnitFont = new Font(LookupCache.av(2077172446), 14f, System.Drawing.FontStyle.Bold);
			this.teclaPowerCountTestMax.UnitNum = -1;
			this.teclaPowerCountTestMax.UnitText = "";
			this.teclaPowerCountTestMax.UnitY = 0x48;
			this.teclaPowerCountTestMax.Click += new System.EventHandler(this.PowerCountTestMax_Click);
			//
			// teclaConfIbTd9
			//
			this.teclaPowerUmbral.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			this.teclaPowerUmbral.Dato = "Max";
			this.teclaPowerUmbral.DatoColor = System.Drawing.Color.Black;
			this.teclaPowerUmbral.DatoFont = new Font(LookupCache.av(2077172446), 28f, System.Drawing.FontStyle.Bold);
			this.teclaPowerUmbral.DatoY = 0x37;
			this.teclaPowerUmbral.Idioma = -1;
			this.teclaPowerUmbral.ImageBack0 = (System.Drawing.Image)resources.GetObject(LookupCache.av(2077172297));
			this.teclaPowerUmbral.Location = new System.Drawing.Point(0x192, 0xf9);
			this.teclaPowerUmbral.MargenDatoUnit = 10;
			this.teclaPowerUmbral.Name = "teclaConfIbTd9";
			this.teclaPowerUmbral.Size = new System.Drawing.Size(190, 0x74);
			this.teclaPowerUmbral.TabIndex = 0x79;
			this.teclaPowerUmbral.Title0Color = System.Drawing.Color.White;
			this.teclaPowerUmbral.Title0Font = new Font(LookupCache.av(2077172446), 12f, FontStyle.Bold);
			this.teclaPowerUmbral.Title0Num = 0x12a;
			this.teclaPowerUmbral.Title0Text = LookupCache.av(2077172385);
			this.teclaPowerUmbral.Title0Y = 5;
			this.teclaPowerUmbral.Title1Color = System.Drawing.Color.White;
			this.teclaPowerUmbral.Title1Enabled = true;
			this.teclaPowerUmbral.Title1Font = new Font(LookupCache.av(2077172446), 12f, System.Drawing.FontStyle.Bold);
			this.teclaPowerUmbral.Title1Num = 0x12b;
			this.teclaPowerUmbral.Title1Text = LookupCache.av(2077172274);
			this.teclaPowerUmbral.Title1Y = 0x19;
			this.teclaPowerUmbral.UnitColor = System.Drawing.Color.Black;
			this.teclaPowerUmbral.UnitFont = new Font(LookupCache.av(2077172446), 14f, System.Drawing.FontStyle.Bold);
			this.teclaPowerUmbral.UnitNum = -1;
			this.teclaPowerUmbral.UnitText = "";
			this.teclaPowerUmbral.UnitY = 0x48;
			this.teclaPowerUmbral.Click += new System.EventHandler(this.PowerUmbral_Click);
			//
			// teclaConfIbTd3
			//
			this.teclaIntentosReadConect.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			this.teclaIntentosReadConect.Dato = "Max";
			this.teclaIntentosReadConect.DatoColor = System.Drawing.Color.Black;
			this.teclaIntentosReadConect.DatoFont = new Font(LookupCache.av(2077172446), 28f, System.Drawing.FontStyle.Bold);
			this.teclaIntentosReadConect.DatoY = 0x37;
			this.teclaIntentosReadConect.Idioma = -1;
			this.teclaIntentosReadConect.ImageBack0 = (System.Drawing.Image)resources.GetObject(LookupCache.av(2077172257));
			this.teclaIntentosReadConect.Location = new System.Drawing.Point(0xce, 0xf9);
			this.teclaIntentosReadConect.MargenDatoUnit = 10;
			this.teclaIntentosReadConect.Name = "teclaConfIbTd3";
			this.teclaIntentosReadConect.Size = new System.Drawing.Size(190, 0x74);
			this.teclaIntentosReadConect.TabIndex = 120;
			this.teclaIntentosReadConect.Title0Color = System.Drawing.Color.White;
			this.teclaIntentosReadConect.Title0Font = new Font(LookupCache.av(2077172446), 12f, FontStyle.Bold);
			this.teclaIntentosReadConect.Title0Num = 0x128;
			this.teclaIntentosReadConect.Title0Text = LookupCache.av(2077172100);
			this.teclaIntentosReadConect.Title0Y = 5;
			this.teclaIntentosReadConect.Title1Color = System.Drawing.Color.White;
			this.teclaIntentosReadConect.Title1Enabled = true;
			this.teclaIntentosReadConect.Title1Font = new Font(LookupCache.av(2077172446), 12f, System.Drawing.FontStyle.Bold);
			this.teclaIntentosReadConect.Title1Num = 0x129;
			this.teclaIntentosReadConect.Title1Text = LookupCache.av(2077172157);
			this.teclaIntentosReadConect.Title1Y = 0x19;
			this.teclaIntentosReadConect.UnitColor = System.Drawing.Color.Black;
			this.teclaIntentosReadConect.UnitFont = new Font(LookupCache.av(2077172446), 14f, System.Drawing.FontStyle.Bold);
			this.teclaIntentosReadConect.UnitNum = -1;
			this.teclaIntentosReadConect.UnitText = "";
			this.teclaIntentosReadConect.UnitY = 0x48;
			this.teclaIntentosReadConect.Click += new System.EventHandler(this.IntentosReadConect_Click);
			//
			// teclaConfIbTd5
			//
			this.teclaIntentosReadWork.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			this.teclaIntentosReadWork.Dato = LookupCache.av(2077172136);
			this.teclaIntentosReadWork.DatoColor = System.Drawing.Color.Black;
			this.teclaIntentosReadWork.DatoFont = new Font(LookupCache.av(2077172446), 28f, System.Drawing.FontStyle.Bold);
			this.teclaIntentosReadWork.DatoY = 0x37;
			this.teclaIntentosReadWork.Idioma = -1;
			this.teclaIntentosReadWork.ImageBack0 = (System.Drawing.Image)resources.GetObject(LookupCache.av(2077172048));
			this.teclaIntentosReadWork.Location = new System.Drawing.Point(10, 0xf9);
			this.teclaIntentosReadWork.MargenDatoUnit = 10;
			this.teclaIntentosReadWork.Name = "teclaConfIbTd5";
			this.teclaIntentosReadWork.Size = new System.Drawing.Size(190, 0x74);
			this.teclaIntentosReadWork.TabIndex = 0x77;
			this.teclaIntentosReadWork.Title0Color = System.Drawing.Color.White;
			this.teclaIntentosReadWork.Title0Font = new Font(LookupCache.av(2077172446), 12f, FontStyle.Bold);
			this.teclaIntentosReadWork.Title0Num = 0x128;
			this.teclaIntentosReadWork.Title0Text = LookupCache.av(2077172100);
			this.teclaIntentosReadWork.Title0Y = 5;
			this.teclaIntentosReadWork.Title1Color = System.Drawing.Color.White;
			this.teclaIntentosReadWork.Title1Enabled = true;
			this.teclaIntentosReadWork.Title1Font = new Font(LookupCache.av(2077172446), 12f, System.Drawing.FontStyle.Bold);
			this.teclaIntentosReadWork.Title1Num = 220;
			this.teclaIntentosReadWork.Title1Text = LookupCache.av(2077171979);
			this.teclaIntentosReadWork.Title1Y = 0x19;
			this.teclaIntentosReadWork.UnitColor = System.Drawing.Color.Black;
			this.teclaIntentosReadWork.UnitFont = new Font(LookupCache.av(2077172446), 14f, System.Drawing.FontStyle.Bold);
			this.teclaIntentosReadWork.UnitNum = -1;
			this.teclaIntentosReadWork.UnitText = "";
			this.teclaIntentosReadWork.UnitY = 0x48;
			this.teclaIntentosReadWork.Click += new System.EventHandler(this.IntentosReadWork_Click);
			//
			// teclaConfIbTd6
			//
			this.teclaTimerSweepingSensor.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			this.teclaTimerSweepingSensor.Dato = LookupCache.av(2077172004);
			this.teclaTimerSweepingSensor.DatoColor = System.Drawing.Color.Black;
			this.teclaTimerSweepingSensor.DatoFont = new Font(LookupCache.av(2077172446), 28f, System.Drawing.FontStyle.Bold);
			this.teclaTimerSweepingSensor.DatoY = 0x37;
			this.teclaTimerSweepingSensor.ForeColor = System.Drawing.Color.Red;
			this.teclaTimerSweepingSensor.Idioma = -1;
			this.teclaTimerSweepingSensor.ImageBack0 = (System.Drawing.Image)resources.GetObject(LookupCache.av(2077172012));
			this.teclaTimerSweepingSensor.Location = new System.Drawing.Point(0x256, 0x7f);
			this.teclaTimerSweepingSensor.MargenDatoUnit = 10;
			this.teclaTimerSweepingSensor.Name = "teclaConfIbTd6";
			this.teclaTimerSweepingSensor.Size = new System.Drawing.Size(190, 0x74);
			this.teclaTimerSweepingSensor.TabIndex = 0x76;
			this.teclaTimerSweepingSensor.Title0Color = System.Drawing.Color.White;
			this.teclaTimerSweepingSensor.Title0Font = new Font(LookupCache.av(2077172446), 12f, FontStyle.Bold);
			this.teclaTimerSweepingSensor.Title0Num = 0x125;
			this.teclaTimerSweepingSensor.Title0Text = LookupCache.av(2077171841);
			this.teclaTimerSweepingSensor.Title0Y = 5;
			this.teclaTimerSweepingSensor.Title1Color = System.Drawing.Color.White;
			this.teclaTimerSweepingSensor.Title1Enabled = true;
			this.teclaTimerSweepingSensor.Title1Font = new Font(LookupCache.av(2077172446), 12f, System.Drawing.FontStyle.Bold);
			this.teclaTimerSweepingSensor.Title1Num = 0x127;
			this.teclaTimerSweepingSensor.Title1Text = LookupCache.av(2077171900);
			this.teclaTimerSweepingSensor.Title1Y = 0x19;
			this.teclaTimerSweepingSensor.UnitColor = System.Drawing.Color.Black;
			this.teclaTimerSweepingSensor.UnitFont = new Font(LookupCache.av(2077172446), 14f, System.Drawing.FontStyle.Bold);
			this.teclaTimerSweepingSensor.UnitNum = -1;
			this.teclaTimerSweepingSensor.UnitText = LookupCache.av(2077171885);
			this.teclaTimerSweepingSensor.UnitY = 0x48;
			this.teclaTimerSweepingSensor.Click += new System.EventHandler(this.TimerSweepingSensor_Click);
			//
			// teclaConfIbTd7
			//
			this.teclaTimerInterSensor.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			this.teclaTimerInterSensor.Dato = LookupCache.av(2077172004);
			this.teclaTimerInterSensor.DatoColor = System.Drawing.Color.Black;
			this.teclaTimerInterSensor.DatoFont = new Font(LookupCache.av(2077172446), 28f, System.Drawing.FontStyle.Bold);
			this.teclaTimerInterSensor.DatoY = 0x37;
			this.teclaTimerInterSensor.ForeColor = System.Drawing.Color.Red;
			this.teclaTimerInterSensor.Idioma = -1;
			this.teclaTimerInterSensor.ImageBack0 = (System.Drawing.Image)resources.GetObject(LookupCache.av(2077171796));
			this.teclaTimerInterSensor.Location = new System.Drawing.Point(0x192, 0x7f);
			this.teclaTimerInterSensor.MargenDatoUnit = 10;
			this.teclaTimerInterSensor.Name = "teclaConfIbTd7";
			this.teclaTimerInterSensor.Size = new System.Drawing.Size(190, 0x74);
			this.teclaTimerInterSensor.TabIndex = 0x75;
			this.teclaTimerInterSensor.Title0Color = System.Drawing.Color.White;
			this.teclaTimerInterSensor.Title0Font = new Font(LookupCache.av(2077172446), 12f, FontStyle.Bold);
			this.teclaTimerInterSensor.Title0Num = 0x125;
			this.teclaTimerInterSensor.Title0Text = LookupCache.av(2077171715);
			this.teclaTimerInterSensor.Title0Y = 5;
			this.teclaTimerInterSensor.Title1Color = System.Drawing.Color.White;
			this.teclaTimerInterSensor.Title1Enabled = true;
			this.teclaTimerInterSensor.Title1Font = new Font(LookupCache.av(2077172446), 12f, System.Drawing.FontStyle.Bold);
			this.teclaTimerInterSensor.Title1Num = 0x126;
			this.teclaTimerInterSensor.Title1Text = LookupCache.av(2077171774);
			this.teclaTimerInterSensor.Title1Y = 0x19;
			this.teclaTimerInterSensor.UnitColor = System.Drawing.Color.Black;
			this.teclaTimerInterSensor.UnitFont = new Font(LookupCache.av(2077172446), 14f, System.Drawing.FontStyle.Bold);
			this.teclaTimerInterSensor.UnitNum = -1;
			this.teclaTimerInterSensor.UnitText = LookupCache.av(2077171885);
			this.teclaTimerInterSensor.UnitY = 0x48;
			this.teclaTimerInterSensor.Click += new System.EventHandler(this.TimerInterSensor_Click);
			//
			// teclaConfIbTd8
			//
			this.teclaUmbralComparador.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			this.teclaUmbralComparador.Dato = LookupCache.av(2077172004);
			this.teclaUmbralComparador.DatoColor = System.Drawing.Color.Black;
			this.teclaUmbralComparador.DatoFont = new Font(LookupCache.av(2077172446), 28f, System.Drawing.FontStyle.Bold);
			this.teclaUmbralComparador.DatoY = 0x37;
			this.teclaUmbralComparador.ForeColor = System.Drawing.Color.Red;
			this.teclaUmbralComparador.Idioma = -1;
			this.teclaUmbralComparador.ImageBack0 = (System.Drawing.Image)resources.GetObject(LookupCache.av(2077171755));
			this.teclaUmbralComparador.Location = new System.Drawing.Point(0xce, 0x7f);
			this.teclaUmbralComparador.MargenDatoUnit = 10;
			this.teclaUmbralComparador.Name = "teclaConfIbTd8";
			this.teclaUmbralComparador.Size = new System.Drawing.Size(190, 0x74);
			this.teclaUmbralComparador.TabIndex = 0x74;
			this.teclaUmbralComparador.Title0Color = System.Drawing.Color.White;
			this.teclaUmbralComparador.Title0Font = new Font(LookupCache.av(2077172446), 12f, FontStyle.Bold);
			this.teclaUmbralComparador.Title0Num = 0x123;
			this.teclaUmbralComparador.Title0Text = LookupCache.av(2077172274);
			this.teclaUmbralComparador.Title0Y = 5;
			this.teclaUmbralComparador.Title1Color = System.Drawing.Color.White;
			this.teclaUmbralComparador.Title1Enabled = true;
			this.teclaUmbralComparador.Title1Font = new Font(LookupCache.av(2077172446), 12f, System.Drawing.FontStyle.Bold);
			this.teclaUmbralComparador.Title1Num = 0x124;
			this.teclaUmbralComparador.Title1Text = LookupCache.av(2077173638);
			this.teclaUmbralComparador.Title1Y = 0x19;
			this.teclaUmbralComparador.UnitColor = System.Drawing.Color.Black;
			this.teclaUmbralComparador.UnitFont = new Font(LookupCache.av(2077172446), 14f, System.Drawing.FontStyle.Bold);
			this.teclaUmbralComparador.UnitNum = -1;
			this.teclaUmbralComparador.UnitText = "";
			this.teclaUmbralComparador.UnitY = 0x48;
			this.teclaUmbralComparador.Click += new System.EventHandler(this.UmbralComparador_Click);
			//
			// teclaConfIbTd4
			//
			this.teclaAddressForSpeed.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			this.teclaAddressForSpeed.Dato = LookupCache.av(2077172004);
			this.teclaAddressForSpeed.DatoColor = System.Drawing.Color.Black;
			this.teclaAddressForSpeed.DatoFont = new Font(LookupCache.av(2077172446), 28f, System.Drawing.FontStyle.Bold);
			this.teclaAddressForSpeed.DatoY = 0x37;
			this.teclaAddressForSpeed.ForeColor = System.Drawing.Color.Red;
			this.teclaAddressForSpeed.Idioma = -1;
			this.teclaAddressForSpeed.ImageBack0 = (System.Drawing.Image)resources.GetObject(LookupCache.av(2077173681));
			this.teclaAddressForSpeed.Location = new System.Drawing.Point(10, 5);
			this.teclaAddressForSpeed.MargenDatoUnit = 10;
			this.teclaAddressForSpeed.Name = "teclaConfIbTd4";
			this.teclaAddressForSpeed.Size = new System.Drawing.Size(190, 0x74);
			this.teclaAddressForSpeed.TabIndex = 0x73;
			this.teclaAddressForSpeed.Title0Color = System.Drawing.Color.White;
			this.teclaAddressForSpeed.Title0Font = new Font(LookupCache.av(2077172446), 12f, FontStyle.Bold);
			this.teclaAddressForSpeed.Title0Num = 290;
			this.teclaAddressForSpeed.Title0Text = LookupCache.av(2077173602);
			this.teclaAddressForSpeed.Title0Y = 5;
			this.teclaAddressForSpeed.Title1Color = System.Drawing.Color.White;
			this.teclaAddressForSpeed.Title1Enabled = true;
			this.teclaAddressForSpeed.Title1Font = new Font(LookupCache.av(2077172446), 12f, System.Drawing.FontStyle.Bold);
			this.teclaAddressForSpeed.Title1Num = 0xca;
			this.teclaAddressForSpeed.Title1Text = LookupCache.av(2077173531);
			this.teclaAddressForSpeed.Title1Y = 0x19;
			this.teclaAddressForSpeed.UnitColor = System.Drawing.Color.Black;
			this.teclaAddressForSpeed.UnitFont = new Font(LookupCache.av(2077172446), 14f, System.Drawing.FontStyle.Bold);
			this.teclaAddressForSpeed.UnitNum = -1;
			this.teclaAddressForSpeed.UnitText = "";
			this.teclaAddressForSpeed.UnitY = 0x48;
			this.teclaAddressForSpeed.Click += new System.EventHandler(this.AddressForSpeed_Click);
			//
			// teclaConfIbTd1
			//
			this.teclaVoltajeRealimentado.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			this.teclaVoltajeRealimentado.Dato = LookupCache.av(2077173515);
			this.teclaVoltajeRealimentado.DatoColor = System.Drawing.Color.Black;
			this.teclaVoltajeRealimentado.DatoFont = new Font(LookupCache.av(2077172446), 28f, System.Drawing.FontStyle.Bold);
			this.teclaVoltajeRealimentado.DatoY = 0x37;
			this.teclaVoltajeRealimentado.Idioma = -1;
			this.teclaVoltajeRealimentado.ImageBack0 = (System.Drawing.Image)resources.GetObject(LookupCache.av(2077173565));
			this.teclaVoltajeRealimentado.Location = new System.Drawing.Point(0x256, 5);
			this.teclaVoltajeRealimentado.MargenDatoUnit = 10;
			this.teclaVoltajeRealimentado.Name = "teclaConfIbTd1";
			this.teclaVoltajeRealimentado.Size = new System.Drawing.Size(190, 0x74);
			this.teclaVoltajeRealimentado.TabIndex = 0x71;
			this.teclaVoltajeRealimentado.Title0Color = System.Drawing.Color.White;
			this.teclaVoltajeRealimentado.Title0Font = new Font(LookupCache.av(2077172446), 12f, FontStyle.Bold);
			this.teclaVoltajeRealimentado.Title0Num = 0xa4;
			this.teclaVoltajeRealimentado.Title0Text = LookupCache.av(2077173382);
			this.teclaVoltajeRealimentado.Title0Y = 5;
			this.teclaVoltajeRealimentado.Title1Color = System.Drawing.Color.White;
			this.teclaVoltajeRealimentado.Title1Enabled = true;
			this.teclaVoltajeRealimentado.Title1Font = new Font(LookupCache.av(2077172446), 12f, System.Drawing.FontStyle.Bold);
			this.teclaVoltajeRealimentado.Title1Num = 0xa5;
			this.teclaVoltajeRealimentado.Title1Text = LookupCache.av(2077173428);
			this.teclaVoltajeRealimentado.Title1Y = 0x19;
			this.teclaVoltajeRealimentado.UnitColor = System.Drawing.Color.Black;
			this.teclaVoltajeRealimentado.UnitFont = new Font(LookupCache.av(2077172446), 14f, System.Drawing.FontStyle.Bold);
			this.teclaVoltajeRealimentado.UnitNum = -1;
			this.teclaVoltajeRealimentado.UnitText = LookupCache.av(2077173409);
			this.teclaVoltajeRealimentado.UnitY = 0x48;
			this.teclaVoltajeRealimentado.Click += new System.EventHandler(this.VoltajeRealimentado_Click);
			//
			// teclaConfIbTd2
			//
			this.teclaWidthPulse.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			this.teclaWidthPulse.Dato = LookupCache.av(2077173515);
			this.teclaWidthPulse.DatoColor = System.Drawing.Color.Black;
			this.teclaWidthPulse.DatoFont = new Font(LookupCache.av(2077172446), 28f, System.Drawing.FontStyle.Bold);
			this.teclaWidthPulse.DatoY = 0x37;
			this.teclaWidthPulse.Idioma = -1;
			this.teclaWidthPulse.ImageBack0 = (System.Drawing.Image)resources.GetObject(LookupCache.av(2077173333));
			this.teclaWidthPulse.Location = new System.Drawing.Point(10, 0x7f);
			this.teclaWidthPulse.MargenDatoUnit = 10;
			this.teclaWidthPulse.Name = "teclaConfIbTd2";
			this.teclaWidthPulse.Size = new System.Drawing.Size(190, 0x74);
			this.teclaWidthPulse.TabIndex = 0x72;
			this.teclaWidthPulse.Title0Color = System.Drawing.Color.White;
			this.teclaWidthPulse.Title0Font = new Font(LookupCache.av(2077172446), 12f, FontStyle.Bold);
			this.teclaWidthPulse.Title0Num = 0xa6;
			this.teclaWidthPulse.Title0Text = LookupCache.av(2077173298);
			this.teclaWidthPulse.Title0Y = 5;
			this.teclaWidthPulse.Title1Color = System.Drawing.Color.White;
			this.teclaWidthPulse.Title1Enabled = true;
			this.teclaWidthPulse.Title1Font = new Font(LookupCache.av(2077172446), 12f, System.Drawing.FontStyle.Bold);
			this.teclaWidthPulse.Title1Num = 0xa7;
			this.teclaWidthPulse.Title1Text = LookupCache.av(2077173295);
			this.teclaWidthPulse.Title1Y = 0x19;
			this.teclaWidthPulse.UnitColor = System.Drawing.Color.Black;
			this.teclaWidthPulse.UnitFont = new Font(LookupCache.av(2077172446), 14f, System.Drawing.FontStyle.Bold);
			this.teclaWidthPulse.UnitNum = -1;
			this.teclaWidthPulse.UnitText = LookupCache.av(2077171885);
			this.teclaWidthPulse.UnitY = 0x48;
			this.teclaWidthPulse.Click += new System.EventHandler(this.WidthPulse_Click);
			//
			// teclaConfIbTd0
			//
			this.teclaGlobalTimeForFail.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			this.teclaGlobalTimeForFail.Dato = LookupCache.av(2077173212);
			this.teclaGlobalTimeForFail.DatoColor = System.Drawing.Color.Black;
			this.teclaGlobalTimeForFail.DatoFont = new Font(LookupCache.av(2077172446), 28f, System.Drawing.FontStyle.Bold);
			this.teclaGlobalTimeForFail.DatoY = 0x37;
			this.teclaGlobalTimeForFail.Idioma = -1;
			this.teclaGlobalTimeForFail.ImageBack0 = (System.Drawing.Image)resources.GetObject(LookupCache.av(2077173190));
			this.teclaGlobalTimeForFail.Location = new System.Drawing.Point(0x192, 5);
			this.teclaGlobalTimeForFail.MargenDatoUnit = 10;
			this.teclaGlobalTimeForFail.Name = "teclaConfIbTd0";
			this.teclaGlobalTimeForFail.Size = new System.Drawing.Size(190, 0x74);
			this.teclaGlobalTimeForFail.TabIndex = 0x6f;
			this.teclaGlobalTimeForFail.Title0Color = System.Drawing.Color.White;
			this.teclaGlobalTimeForFail.Title0Font = new Font(LookupCache.av(2077172446), 12f, FontStyle.Bold);
			this.teclaGlobalTimeForFail.Title0Num = 162;
			this.teclaGlobalTimeForFail.Title0Text = LookupCache.av(2077173159);
			this.teclaGlobalTimeForFail.Title0Y = 5;
			this.teclaGlobalTimeForFail.Title1Color = System.Drawing.Color.White;
			this.teclaGlobalTimeForFail.Title1Enabled = true;
			this.teclaGlobalTimeForFail.Title1Font = new Font(LookupCache.av(2077172446), 12f, System.Drawing.FontStyle.Bold);
			this.teclaGlobalTimeForFail.Title1Num = 163;
			this.teclaGlobalTimeForFail.Title1Text = LookupCache.av(2077173073);
			this.teclaGlobalTimeForFail.Title1Y = 0x19;
			this.teclaGlobalTimeForFail.UnitColor = System.Drawing.Color.Black;
			this.teclaGlobalTimeForFail.UnitFont = new Font(LookupCache.av(2077172446), 14f, System.Drawing.FontStyle.Bold);
			this.teclaGlobalTimeForFail.UnitNum = -1;
			this.teclaGlobalTimeForFail.UnitText = LookupCache.av(2077173069);
			this.teclaGlobalTimeForFail.UnitY = 0x48;
			this.teclaGlobalTimeForFail.Click += new System.EventHandler(this.GlobalTimeForFail_Click);
			//
			// teclaConfIbTd11
			//
			this.teclaCountSensorForTest.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			this.teclaCountSensorForTest.Dato = LookupCache.av(2077172004);
			this.teclaCountSensorForTest.DatoColor = System.Drawing.Color.Black;
			this.teclaCountSensorForTest.DatoFont = new Font(LookupCache.av(2077172446), 28f, System.Drawing.FontStyle.Bold);
			this.teclaCountSensorForTest.DatoY = 0x37;
			this.teclaCountSensorForTest.ForeColor = System.Drawing.Color.Red;
			this.teclaCountSensorForTest.Idioma = -1;
			this.teclaCountSensorForTest.ImageBack0 = (System.Drawing.Image)resources.GetObject(LookupCache.av(2077173111));
			this.teclaCountSensorForTest.Location = new System.Drawing.Point(0xce, 5);
			this.teclaCountSensorForTest.MargenDatoUnit = 10;
			this.teclaCountSensorForTest.Name = "teclaConfIbTd11";
			this.teclaCountSensorForTest.Size = new System.Drawing.Size(190, 0x74);
			this.teclaCountSensorForTest.TabIndex = 110;
			this.teclaCountSensorForTest.Title0Color = System.Drawing.Color.White;
			this.teclaCountSensorForTest.Title0Font = new Font(LookupCache.av(2077172446), 12f, FontStyle.Bold);
			this.teclaCountSensorForTest.Title0Num = 160;
			this.teclaCountSensorForTest.Title0Text = LookupCache.av(2077172948);
			this.teclaCountSensorForTest.Title0Y = 5;
			this.teclaCountSensorForTest.Title1Color = System.Drawing.Color.White;
			this.teclaCountSensorForTest.Title1Enabled = true;
			this.teclaCountSensorForTest.Title1Font = new Font(LookupCache.av(2077172446), 12f, System.Drawing.FontStyle.Bold);
			this.teclaCountSensorForTest.Title1Num = 0xa1;
			this.teclaCountSensorForTest.Title1Text = LookupCache.av(2077172931);
			this.teclaCountSensorForTest.Title1Y = 0x19;
			this.teclaCountSensorForTest.UnitColor = System.Drawing.Color.Black;
			this.teclaCountSensorForTest.UnitFont = new Font(LookupCache.av(2077172446), 14f, System.Drawing.FontStyle.Bold);
			this.teclaCountSensorForTest.UnitNum = -1;
			this.teclaCountSensorForTest.UnitText = LookupCache.av(2077172979);
			this.teclaCountSensorForTest.UnitY = 0x48;
			this.teclaCountSensorForTest.Click += new System.EventHandler(this.CountSensorForTest_Click);

			//
			// panel2
			//
			this.panel2.BackColor = System.Drawing.Color.Navy;
			this.panel2.Controls.Add(this.teclaSensibilityHight);
			this.panel2.Controls.Add(this.teclaSensibilityLow);
			this.panel2.Controls.Add(this.teclaSensibilityMode);
			this.panel2.Controls.Add(this.teclaToleranceFeedBack);
			this.panel2.Controls.Add(this.teclaValoresFabrica);
			this.panel2.Controls.Add(this.teclaModesJob);
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(798, 370);
			//
			// teclaConfIbTd19
			//
			this.teclaSensibilityHight.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			this.teclaSensibilityHight.Dato = "2047";
			this.teclaSensibilityHight.DatoColor = System.Drawing.Color.Black;
			this.teclaSensibilityHight.DatoFont = new Font(LookupCache.av(2077172446), 24f, System.Drawing.FontStyle.Bold);
			this.teclaSensibilityHight.DatoY = 0x37;
			this.teclaSensibilityHight.ForeColor = System.Drawing.Color.Red;
			this.teclaSensibilityHight.Idioma = -1;
			this.teclaSensibilityHight.ImageBack0 = (System.Drawing.Image)resources.GetObject(LookupCache.av(2077172895));
			this.teclaSensibilityHight.Location = new System.Drawing.Point(0xce, 0x7f);
			this.teclaSensibilityHight.MargenDatoUnit = 10;
			this.teclaSensibilityHight.Name = "teclaConfIbTd19";
			this.teclaSensibilityHight.Size = new System.Drawing.Size(190, 0x74);
			this.teclaSensibilityHight.TabIndex = 120;
			this.teclaSensibilityHight.Title0Color = System.Drawing.Color.White;
			this.teclaSensibilityHight.Title0Font = new Font(LookupCache.av(2077172446), 12f, FontStyle.Bold);
			this.teclaSensibilityHight.Title0Num = 0x13f;
			this.teclaSensibilityHight.Title0Text = LookupCache.av(2077172810);
			this.teclaSensibilityHight.Title0Y = 5;
			this.teclaSensibilityHight.Title1Color = System.Drawing.Color.White;
			this.teclaSensibilityHight.Title1Enabled = true;
			this.teclaSensibilityHight.Title1Font = new Font(LookupCache.av(2077172446), 12f, System.Drawing.FontStyle.Bold);
			this.teclaSensibilityHight.Title1Num = 0x141;
			this.teclaSensibilityHight.Title1Text = LookupCache.av(2077172839);
			this.teclaSensibilityHight.Title1Y = 0x19;
			this.teclaSensibilityHight.UnitColor = System.Drawing.Color.Black;
			this.teclaSensibilityHight.UnitFont = new Font(LookupCache.av(2077172446), 14f, System.Drawing.FontStyle.Bold);
			this.teclaSensibilityHight.UnitNum = -1;
			this.teclaSensibilityHight.UnitText = LookupCache.av(2077172758);
			this.teclaSensibilityHight.UnitY = 0x41;
			this.teclaSensibilityHight.Click += new System.EventHandler(this.SensibilityHight_Click);
			//
			// teclaConfIbTd18
			//
			this.teclaSensibilityLow.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			this.teclaSensibilityLow.Dato = "2047";
			this.teclaSensibilityLow.DatoColor = System.Drawing.Color.Black;
			this.teclaSensibilityLow.DatoFont = new Font(LookupCache.av(2077172446), 24f, System.Drawing.FontStyle.Bold);
			this.teclaSensibilityLow.DatoY = 0x37;
			this.teclaSensibilityLow.ForeColor = System.Drawing.Color.Red;
			this.teclaSensibilityLow.Idioma = -1;
			this.teclaSensibilityLow.ImageBack0 = (System.Drawing.Image)resources.GetObject(LookupCache.av(2077172766));
			this.teclaSensibilityLow.Location = new System.Drawing.Point(10, 0x7f);
			this.teclaSensibilityLow.MargenDatoUnit = 10;
			this.teclaSensibilityLow.Name = "teclaConfIbTd18";
			this.teclaSensibilityLow.Size = new System.Drawing.Size(190, 0x74);
			this.teclaSensibilityLow.TabIndex = 0x77;
			this.teclaSensibilityLow.Title0Color = System.Drawing.Color.White;
			this.teclaSensibilityLow.Title0Font = new Font(LookupCache.av(2077172446), 12f, FontStyle.Bold);
			this.teclaSensibilityLow.Title0Num = 0x13f;
			this.teclaSensibilityLow.Title0Text = LookupCache.av(2077172810);
			this.teclaSensibilityLow.Title0Y = 5;
			this.teclaSensibilityLow.Title1Color = System.Drawing.Color.White;
			this.teclaSensibilityLow.Title1Enabled = true;
			this.teclaSensibilityLow.Title1Font = new Font(LookupCache.av(2077172446), 12f, System.Drawing.FontStyle.Bold);
			this.teclaSensibilityLow.Title1Num = 320;
			this.teclaSensibilityLow.Title1Text = LookupCache.av(2077174729);
			this.teclaSensibilityLow.Title1Y = 0x19;
			this.teclaSensibilityLow.UnitColor = System.Drawing.Color.Black;
			this.teclaSensibilityLow.UnitFont = new Font(LookupCache.av(2077172446), 14f, System.Drawing.FontStyle.Bold);
			this.teclaSensibilityLow.UnitNum = -1;
			this.teclaSensibilityLow.UnitText = LookupCache.av(2077172758);
			this.teclaSensibilityLow.UnitY = 0x41;
			this.teclaSensibilityLow.Click += new System.EventHandler(this.SensibilityLow_Click);
			//
			// teclaConfIbTd17
			//
			this.teclaSensibilityMode.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			this.teclaSensibilityMode.Dato = LookupCache.av(2077172651);
			this.teclaSensibilityMode.DatoColor = System.Drawing.Color.Black;
			this.teclaSensibilityMode.DatoFont = new Font(LookupCache.av(2077172446), 24f, System.Drawing.FontStyle.Bold);
			this.teclaSensibilityMode.DatoY = 0x37;
			this.teclaSensibilityMode.ForeColor = System.Drawing.Color.Red;
			this.teclaSensibilityMode.Idioma = -1;
			this.teclaSensibilityMode.ImageBack0 = (System.Drawing.Image)resources.GetObject(LookupCache.av(2077174776));
			this.teclaSensibilityMode.Location = new System.Drawing.Point(0x256, 5);
			this.teclaSensibilityMode.MargenDatoUnit = 10;
			this.teclaSensibilityMode.Name = "teclaConfIbTd17";
			this.teclaSensibilityMode.Size = new System.Drawing.Size(190, 0x74);
			this.teclaSensibilityMode.TabIndex = 0x76;
			this.teclaSensibilityMode.Title0Color = System.Drawing.Color.White;
			this.teclaSensibilityMode.Title0Font = new Font(LookupCache.av(2077172446), 12f, FontStyle.Bold);
			this.teclaSensibilityMode.Title0Num = 0x13f;
			this.teclaSensibilityMode.Title0Text = LookupCache.av(2077172810);
			this.teclaSensibilityMode.Title0Y = 5;
			this.teclaSensibilityMode.Title1Color = System.Drawing.Color.White;
			this.teclaSensibilityMode.Title1Enabled = true;
			this.teclaSensibilityMode.Title1Font = new Font(LookupCache.av(2077172446), 12f, System.Drawing.FontStyle.Bold);
			this.teclaSensibilityMode.Title1Num = 0x48;
			this.teclaSensibilityMode.Title1Text = LookupCache.av(2077174613);
			this.teclaSensibilityMode.Title1Y = 0x19;
			this.teclaSensibilityMode.UnitColor = System.Drawing.Color.Black;
			this.teclaSensibilityMode.UnitFont = new Font(LookupCache.av(2077172446), 14f, System.Drawing.FontStyle.Bold);
			this.teclaSensibilityMode.UnitNum = -1;
			this.teclaSensibilityMode.UnitText = "";
			this.teclaSensibilityMode.UnitY = 0x48;
			this.teclaSensibilityMode.Click += new System.EventHandler(this.SensibilityMode_Click);
			//
			// teclaConfIbTd16
			//
			this.teclaToleranceFeedBack.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			this.teclaToleranceFeedBack.Dato = LookupCache.av(2077172004);
			this.teclaToleranceFeedBack.DatoColor = System.Drawing.Color.Black;
			this.teclaToleranceFeedBack.DatoFont = new Font(LookupCache.av(2077172446), 28f, System.Drawing.FontStyle.Bold);
			this.teclaToleranceFeedBack.DatoY = 0x37;
			this.teclaToleranceFeedBack.ForeColor = System.Drawing.Color.Red;
			this.teclaToleranceFeedBack.Idioma = -1;
			this.teclaToleranceFeedBack.ImageBack0 = (System.Drawing.Image)resources.GetObject(LookupCache.av(2077174622));
			this.teclaToleranceFeedBack.Location = new System.Drawing.Point(0x192, 5);
			this.teclaToleranceFeedBack.MargenDatoUnit = 10;
			this.teclaToleranceFeedBack.Name = "teclaConfIbTd16";
			this.teclaToleranceFeedBack.Size = new System.Drawing.Size(190, 0x74);
			this.teclaToleranceFeedBack.TabIndex = 0x75;
			this.teclaToleranceFeedBack.Title0Color = System.Drawing.Color.White;
			this.teclaToleranceFeedBack.Title0Font = new Font(LookupCache.av(2077172446), 12f, FontStyle.Bold);
			this.teclaToleranceFeedBack.Title0Num = 0xa5;
			this.teclaToleranceFeedBack.Title0Text = LookupCache.av(2077174583);
			this.teclaToleranceFeedBack.Title0Y = 5;
			this.teclaToleranceFeedBack.Title1Color = System.Drawing.Color.White;
			this.teclaToleranceFeedBack.Title1Enabled = true;
			this.teclaToleranceFeedBack.Title1Font = new Font(LookupCache.av(2077172446), 12f, System.Drawing.FontStyle.Bold);
			this.teclaToleranceFeedBack.Title1Num = 0x92;
			this.teclaToleranceFeedBack.Title1Text = LookupCache.av(2077174562);
			this.teclaToleranceFeedBack.Title1Y = 0x19;
			this.teclaToleranceFeedBack.UnitColor = System.Drawing.Color.Black;
			this.teclaToleranceFeedBack.UnitFont = new Font(LookupCache.av(2077172446), 14f, System.Drawing.FontStyle.Bold);
			this.teclaToleranceFeedBack.UnitNum = -1;
			this.teclaToleranceFeedBack.UnitText = LookupCache.av(2077173409);
			this.teclaToleranceFeedBack.UnitY = 0x48;
			this.teclaToleranceFeedBack.Click += new System.EventHandler(this.ToleranceFeedBack_Click);
			//
			// teclaConfIbTd15
			//
			this.teclaValoresFabrica.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			this.teclaValoresFabrica.Dato = "";
			this.teclaValoresFabrica.DatoColor = System.Drawing.Color.Black;
			this.teclaValoresFabrica.DatoFont = new Font(LookupCache.av(2077172446), 28f, System.Drawing.FontStyle.Bold);
			this.teclaValoresFabrica.DatoY = 0x37;
			this.teclaValoresFabrica.Idioma = -1;
			this.teclaValoresFabrica.ImageBack0 = (System.Drawing.Image)resources.GetObject(LookupCache.av(2077174493));
			this.teclaValoresFabrica.Location = new System.Drawing.Point(0xce, 5);
			this.teclaValoresFabrica.MargenDatoUnit = 2;
			this.teclaValoresFabrica.Name = "teclaConfIbTd15";
			this.teclaValoresFabrica.Size = new System.Drawing.Size(190, 0x74);
			this.teclaValoresFabrica.TabIndex = 0x74;
			this.teclaValoresFabrica.Title0Color = System.Drawing.Color.White;
			this.teclaValoresFabrica.Title0Font = new Font(LookupCache.av(2077172446), 12f, FontStyle.Bold);
			this.teclaValoresFabrica.Title0Num = 0x6b;
			this.teclaValoresFabrica.Title0Text = LookupCache.av(2077174414);
			this.teclaValoresFabrica.Title0Y = 5;
			this.teclaValoresFabrica.Title1Color = System.Drawing.Color.White;
			this.teclaValoresFabrica.Title1Enabled = true;
			this.teclaValoresFabrica.Title1Font = new Font(LookupCache.av(2077172446), 12f, System.Drawing.FontStyle.Bold);
			this.teclaValoresFabrica.Title1Num = 0x6c;
			this.teclaValoresFabrica.Title1Text = LookupCache.av(2077174457);
			this.teclaValoresFabrica.Title1Y = 0x19;
			this.teclaValoresFabrica.UnitColor = System.Drawing.Color.Black;
			this.teclaValoresFabrica.UnitFont = new Font(LookupCache.av(2077172446), 14f, System.Drawing.FontStyle.Bold);
			this.teclaValoresFabrica.UnitNum = -1;
			this.teclaValoresFabrica.UnitText = "";
			this.teclaValoresFabrica.UnitY = 0x48;
			this.teclaValoresFabrica.Click += new System.EventHandler(this.ValoresFabrica_Click);
			//
			// teclaConfIbTd20
			//
			this.teclaModesJob.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			this.teclaModesJob.Dato = LookupCache.av(2077172660);
			this.teclaModesJob.DatoColor = System.Drawing.Color.Black;
			this.teclaModesJob.DatoFont = new Font(LookupCache.av(2077172446), 28f, System.Drawing.FontStyle.Bold);
			this.teclaModesJob.DatoY = 0x37;
			this.teclaModesJob.Idioma = -1;
			this.teclaModesJob.ImageBack0 = (System.Drawing.Image)resources.GetObject(LookupCache.av(2077174447));
			this.teclaModesJob.Location = new System.Drawing.Point(10, 5);
			this.teclaModesJob.MargenDatoUnit = 10;
			this.teclaModesJob.Name = "teclaConfIbTd20";
			this.teclaModesJob.Size = new System.Drawing.Size(190, 0x74);
			this.teclaModesJob.TabIndex = 0x73;
			this.teclaModesJob.Title0Color = System.Drawing.Color.White;
			this.teclaModesJob.Title0Font = new Font(LookupCache.av(2077172446), 12f, FontStyle.Bold);
			this.teclaModesJob.Title0Num = 0x12a;
			this.teclaModesJob.Title0Text = LookupCache.av(2077172385);
			this.teclaModesJob.Title0Y = 5;
			this.teclaModesJob.Title1Color = System.Drawing.Color.White;
			this.teclaModesJob.Title1Enabled = true;
			this.teclaModesJob.Title1Font = new Font(LookupCache.av(2077172446), 12f, System.Drawing.FontStyle.Bold);
			this.teclaModesJob.Title1Num = 0xee;
			this.teclaModesJob.Title1Text = LookupCache.av(2077174280);
			this.teclaModesJob.Title1Y = 0x19;
			this.teclaModesJob.UnitColor = System.Drawing.Color.Black;
			this.teclaModesJob.UnitFont = new Font(LookupCache.av(2077172446), 14f, System.Drawing.FontStyle.Bold);
			this.teclaModesJob.UnitNum = -1;
			this.teclaModesJob.UnitText = "";
			this.teclaModesJob.UnitY = 0x48;
			this.teclaModesJob.Click += new System.EventHandler(this.ModesJob_Click);

			// 
			// teclaFPSimple3
			//
			this.teclaAdelante.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			this.teclaAdelante.ImageBack0 = (System.Drawing.Image)resources.GetObject(LookupCache.av(2077174304));
			this.teclaAdelante.ImageBack1 = (System.Drawing.Image)resources.GetObject(LookupCache.av(2077174221));
			this.teclaAdelante.Location = new System.Drawing.Point(721, 0x178);
			this.teclaAdelante.Name = "teclaFPSimple3";
			this.teclaAdelante.Size = new System.Drawing.Size(70, 70);
			this.teclaAdelante.TabIndex = 0x74;
			this.teclaAdelante.Click += new System.EventHandler(this.CambiarPanel_Click);

			//
			// teclaFPSimple1
			//
			this.teclaAtras.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			this.teclaAtras.ImageBack0 = (System.Drawing.Image)resources.GetObject(LookupCache.av(2077174150));
			this.teclaAtras.ImageBack1 = (System.Drawing.Image)resources.GetObject(LookupCache.av(2077174178));
			this.teclaAtras.Location = new System.Drawing.Point(8, 0x178);
			this.teclaAtras.Name = "teclaFPSimple1";
			this.teclaAtras.Size = new System.Drawing.Size(70, 70);
			this.teclaAtras.TabIndex = 0x70;
			this.teclaAtras.Click += new System.EventHandler(this.Salir_Click);

			//
			// SeedConfModulo
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.Navy;
			this.ClientSize = new System.Drawing.Size(0x31e, 0x1c7);
			this.ControlBox = false;
			this.Controls.Add(this.teclaAdelante);
			this.Controls.Add(this.teclaAtras);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Name = LookupCache.av(2077174113);
			this.Text = "1/2";
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}

}
