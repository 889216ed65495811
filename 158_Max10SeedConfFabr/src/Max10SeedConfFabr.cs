using System;
using System.Drawing;
using System.Windows.Forms;
using _BackInfoPilot;
using _TeclaConfIbTdLight;

namespace _Max10SeedConfFabr
{
	/// <summary>
	/// The factory seed menu, opened by 001 behind the service password. It joins the factory
	/// tools of the seed module, all on the module port: the sensor address (015), the module
	/// parameters (029), the sensor enable/connection tiles (SeedConfSensors, built on 006) and
	/// the sensor information viewer (003).
	/// </summary>
	public class Max10SeedConfFabr : Form
	{
		public Max10SeedConfFabr()
		{
			BackColor = Color.Navy;
			ControlBox = false;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterScreen;
			ClientSize = new Size(968, 122);
			AddKey("Address", 3, Address_Click);
			AddKey("Module", 196, Module_Click);
			AddKey("Sensors", 389, Sensors_Click);
			AddKey("Info", 582, Info_Click);
			AddKey("Exit", 775, Exit_Click);
		}

		private void AddKey(string title, int x, EventHandler click)
		{
			TeclaConfIbTdLight key = new TeclaConfIbTdLight();
			key.Name = title;
			key.BackColor = Color.FromArgb(255, 255, 192);
			key.Title0Text = title;
			key.Title1Enabled = false;
			key.SetBounds(x, 3, 190, 116);
			key.Click += click;
			Controls.Add(key);
		}

		/// <summary>Called by 001 before each showing; 001 has just saved the settings.</summary>
		public void Max10SeedConfFabrUpdate()
		{
			BackInfoPilot.GetInfoFromRegistry(StringTable.Get(-868259438), ToResetValueBackInfoPilotNew: true);
		}

		private void Address_Click(object sender, EventArgs e)
		{
			_SeedConfAddress.SeedConfAddress dialog = new _SeedConfAddress.SeedConfAddress(BackInfoPilot.PortModuleNumber, BackInfoPilot.PortModuleSpeed);
			dialog.ShowDialog();
			dialog.Close();
		}

		private void Module_Click(object sender, EventArgs e)
		{
			_SeedConfModulo.SeedConfModulo dialog = new _SeedConfModulo.SeedConfModulo(BackInfoPilot.PortModuleNumber, BackInfoPilot.PortModuleSpeed, BackInfoPilot.Idioma);
			dialog.ShowDialog();
			dialog.Close();
		}

		private void Sensors_Click(object sender, EventArgs e)
		{
			SeedConfSensors dialog = new SeedConfSensors();
			dialog.ShowDialog();
			dialog.Close();
		}

		private void Info_Click(object sender, EventArgs e)
		{
			_SeedConfInfoSensor.InfoSensor dialog = new _SeedConfInfoSensor.InfoSensor(BackInfoPilot.PortModuleNumber, BackInfoPilot.PortModuleSpeed, BackInfoPilot.Idioma);
			dialog.ShowDialog();
			dialog.Close();
		}

		private void Exit_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
