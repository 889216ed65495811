using System;
using _BackInfoPilot;

namespace _Max10SeedConfFabr
{
	/// <summary>
	/// The factory seed menu, opened by Max10SeedConfMain behind the service password. It joins the factory
	/// tools of the seed module, all on the module port: the sensor address (SeedConfAddress), the module
	/// parameters (SeedConfModulo), the sensor enable/connection tiles (SeedConfSensors, built on BarSeedConfConect) and
	/// the sensor information viewer (InfoSensor).
	/// </summary>
	public class Max10SeedConfFabr : ServiceMenu
	{
		public Max10SeedConfFabr()
		{
			AddKey("Address", Address_Click);
			AddKey("Module", Module_Click);
			AddKey("Sensors", Sensors_Click);
			AddKey("Info", Info_Click);
			AddKey("Exit", Exit_Click);
		}

		/// <summary>Called by Max10SeedConfMain before each showing; Max10SeedConfMain has just saved the settings.</summary>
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
	}
}
