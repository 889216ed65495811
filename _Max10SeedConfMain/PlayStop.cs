using System;
using System.Drawing;
using System.Windows.Forms;
using _BackInfoPilot;
using _TeclaConfIbTdLight;

namespace _Max10SeedConfMain
{
	/// <summary>
	/// The play/stop settings of the seed menu, as MainForm's play/stop logic reads them
	/// (MainForm.Steering and .13): when the speed trigger counts (ModesPlayStop.SpeedToZero: Eac or Eic),
	/// whether engaging or disengaging the pilot plays or stops (WithHookPilot, WithDisHookPilot)
	/// and whether the external switch is used (PlayStopExternEnable). Each key toggles or cycles
	/// its value; the exit key saves the settings under the key the caller names (Max10SeedConfMain reloads
	/// them from it after the dialog).
	/// </summary>
	public class PlayStop : Form
	{
		private readonly string regKey;
		private readonly TeclaConfIbTdLight teclaSpeed;
		private readonly TeclaConfIbTdLight teclaHook;
		private readonly TeclaConfIbTdLight teclaDisHook;
		private readonly TeclaConfIbTdLight teclaExtern;

		public PlayStop(string regKey)
		{
			this.regKey = regKey;
			BackColor = Color.Navy;
			ControlBox = false;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterScreen;
			ClientSize = new Size(968, 122);
			teclaSpeed = AddKey("Speed 0", 3, Speed_Click);
			teclaHook = AddKey("Hook", 196, Hook_Click);
			teclaDisHook = AddKey("Unhook", 389, DisHook_Click);
			teclaExtern = AddKey("Extern", 582, Extern_Click);
			AddKey("Exit", 775, Exit_Click);
			UpdateTeclas();
		}

		private TeclaConfIbTdLight AddKey(string title, int x, EventHandler click)
		{
			TeclaConfIbTdLight key = new TeclaConfIbTdLight();
			key.BackColor = Color.FromArgb(255, 255, 192);
			key.Title0Text = title;
			key.Title1Enabled = false;
			key.DatoY = 55;
			key.SetBounds(x, 3, 190, 116);
			key.Click += click;
			Controls.Add(key);
			return key;
		}

		private static string YesNo(bool value)
		{
			return value ? "Y" : "N";
		}

		private void UpdateTeclas()
		{
			teclaSpeed.Dato = BackInfoPilot.ModesPlayStop.SpeedToZero.ToString();
			teclaHook.Dato = YesNo(BackInfoPilot.ModesPlayStop.WithHookPilot);
			teclaDisHook.Dato = YesNo(BackInfoPilot.ModesPlayStop.WithDisHookPilot);
			teclaExtern.Dato = YesNo(BackInfoPilot.PlayStopExternEnable);
		}

		private void Speed_Click(object sender, EventArgs e)
		{
			BackInfoPilot.ModesPlayStop.SpeedToZero = BackInfoPilot.ModesPlayStop.SpeedToZero == BackInfoPilot.ModesPlayStopSpeedZero.Eac
				? BackInfoPilot.ModesPlayStopSpeedZero.Eic : BackInfoPilot.ModesPlayStopSpeedZero.Eac;
			UpdateTeclas();
		}

		private void Hook_Click(object sender, EventArgs e)
		{
			BackInfoPilot.ModesPlayStop.WithHookPilot = !BackInfoPilot.ModesPlayStop.WithHookPilot;
			UpdateTeclas();
		}

		private void DisHook_Click(object sender, EventArgs e)
		{
			BackInfoPilot.ModesPlayStop.WithDisHookPilot = !BackInfoPilot.ModesPlayStop.WithDisHookPilot;
			UpdateTeclas();
		}

		private void Extern_Click(object sender, EventArgs e)
		{
			BackInfoPilot.PlayStopExternEnable = !BackInfoPilot.PlayStopExternEnable;
			UpdateTeclas();
		}

		private void Exit_Click(object sender, EventArgs e)
		{
			BackInfoPilot.SaveToRegistry(regKey);
			Close();
		}
	}
}
