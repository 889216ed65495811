using System;
using System.Linq;
using System.Windows.Forms;
using _BackInfoPilot;
using _BackInfoSeedToSyncro;
using _Max10SeedConfMain;
using Xunit;
using static KeypadTests;
using static SeedConfigMenuTests;

// The password-protected seed menus and the sections menu. Behind the password
// the menus are created directly.
public class SeedServiceMenusTests
{
	[Fact]
	public void ServiceMenusStayClosedWithoutThePassword()
	{
		var menu = Menu();
		try
		{
			// Each key is answered with the entry 123 and its message is acknowledged, so neither
			// key may open a menu.
			foreach (string key in new[] { "TeclaConfIbTd_Seed", "TeclaAuto_" })
				Touch(menu, key, On<_CargarNum.CargarNum>(f => Press(f, "1", "2", "3", "OK")), On<CMensajesFP.CMensajeOK>(f => Press(f, "OK")));
			// One assert covers both forms: it fails if either of them is visible.
			Assert.False(Field<Form>(menu, "m_Max10SeedConfFabr").Visible || Field<Form>(menu, "m_Max10SeedConfReventa").Visible);
		}
		finally { Shut(menu); }
	}

	[Fact]
	public void FactoryMenuTilesSwitchSensorsAndInfoReadsTheModule()
	{
		using (var module = DeviceStandIn.Start("seedmodule", "count=8"))
		{
			BackInfoPilot.GetInfoFromRegistry(MainWindow.PilotKey, ToResetValueBackInfoPilotNew: true);
			BackInfoPilot.PortModuleNumber = module.PortName;
			BackInfoPilot.SaveToRegistry(MainWindow.PilotKey);
			// This snapshot is taken before any tile is touched, so the later XOR isolates the
			// bits the clicks changed.
			var before = new BackInfoSeedToSyncro();
			before.GetInfoFromRegistry();
			var fabr = new _Max10SeedConfFabr.Max10SeedConfFabr();
			fabr.Max10SeedConfFabrUpdate();
			fabr.Show();
			try
			{
				// tile 3 switched, tile 40's connection switched
				Touch(fabr, "Sensors", On<_Max10SeedConfFabr.SeedConfSensors>(f =>
				{
					var tiles = f.Controls.OfType<_BarSeedConfConect.BarSeedConfConect>().ToList();
					// Index 2 is the third tile, bit 2 of lSetEnable0, hence the XOR with 4.
					Click(tiles[2]);
					Click(f.Controls.OfType<CheckBox>().Single());
					// Once the checkbox has switched the tiles to connection mode, index 39 is bit
					// 7 of the second word (39 - 32 = 7), hence 0x80.
					Click(tiles[39]);
					Press(f, "Exit");
				}));
				var after = new BackInfoSeedToSyncro();
				after.GetInfoFromRegistry();
				Assert.Equal(before.lSetEnable0 ^ 4u, after.lSetEnable0);
				Assert.Equal(before.lSetConection1 ^ 0x80u, after.lSetConection1);

				Touch(fabr, "Info", On<_SeedConfInfoSensor.InfoSensor>(f =>
				{
					Click(Field<Control>(f, "ButtonMore"));
					Pump(() => module.Received.Any(l => l.StartsWith("$PNS5P,1,")), 3000);
					Click(Field<Control>(f, "ButtonConfSave"));
				}));
				Assert.Contains(module.Received, l => l.StartsWith("$PNS5P,1,4JL"));
			}
			finally { Shut(fabr); }
		}
	}

	// Behind the password (the test answers the keypad as an accepted entry would, as no password
	// is known): a sensor switched in the factory menu stays switched through the seed menu's exit.
	[Fact]
	public void FactoryMenuEditSurvivesTheSeedMenusExit()
	{
		var menu = Menu();
		try
		{
			var before = new BackInfoSeedToSyncro();
			before.GetInfoFromRegistry();
			// The keypad is answered by setting Resu and closing it, as an accepted entry would
			// be.
			Touch(menu, "TeclaConfIbTd_Seed",
				On<_CargarNum.CargarNum>(f => { f.Resu = true; f.Close(); }),
				On<_Max10SeedConfFabr.Max10SeedConfFabr>(fabr =>
				{
					Touch(fabr, "Sensors", On<_Max10SeedConfFabr.SeedConfSensors>(f =>
					{
						Click(f.Controls.OfType<_BarSeedConfConect.BarSeedConfConect>().ElementAt(2));
						Press(f, "Exit");
					}));
					Touch(fabr, "Exit");
				}));
			// The registry is read only after the seed menu's exit, so a rewrite of older values
			// on exit would fail the assert.
			Touch(menu, "TeclaConfIbTdLight19");
			var after = new BackInfoSeedToSyncro();
			after.GetInfoFromRegistry();
			Assert.Equal(before.lSetEnable0 ^ 4u, after.lSetEnable0);
		}
		finally { Shut(menu); }
	}

	[Fact]
	public void ResellerMenuHandsBackWhatTheModuleDialogAsks()
	{
		using (var module = DeviceStandIn.Start("seedmodule", "count=8"))
		{
			BackInfoPilot.GetInfoFromRegistry(MainWindow.PilotKey, ToResetValueBackInfoPilotNew: true);
			BackInfoPilot.PortModuleNumber = module.PortName;
			BackInfoPilot.SaveToRegistry(MainWindow.PilotKey);
			var reventa = new _Max10SeedConfReventa.Max10SeedConfReventa();
			// SeedSyncro is set to true first, so the next assert shows that the update clears it.
			_Max10SeedConfReventa.Max10SeedConfReventa.Resu.SeedSyncro = true;
			reventa.Max10SeedConfReventaUpdate();
			reventa.Show();
			try
			{
				Assert.False(_Max10SeedConfReventa.Max10SeedConfReventa.Resu.SeedSyncro);
				Touch(reventa, "Colors", On<_SeedSelectRangeColor.SeedSelectRangeColor>(f => Click(Field<Control>(f, "Sele1"))));
				// the module dialog reads the version first (closing by itself), then the sensibility is cycled
				Touch(reventa, "Module", On<_SeedConfModulo.SeedConfModulo>(f =>
				{
					Click(Field<Control>(f, "teclaSensibilityMode"));
					Click(Field<Control>(f, "teclaAtras"));
				}));
				Assert.True(_Max10SeedConfReventa.Max10SeedConfReventa.Resu.SeedSyncro && _Max10SeedConfReventa.Max10SeedConfReventa.Resu.SeedCheckInfo
					&& _Max10SeedConfReventa.Max10SeedConfReventa.Resu.SeedFeedback);
			}
			finally { Shut(reventa); }
		}
	}

	[Fact]
	public void SectionsMenuKeepsTheInversion()
	{
		var sections = new _Max10SectConfMain.Max10SectConfMain();
		// Storing 0 first means a stored 2 can only come from the dialog.
		_Max10SectConfMain.Max10SectConfMain.Inversion.Sections = 0;
		_Max10SectConfMain.Max10SectConfMain.Inversion.SaveToRegistry(MainWindow.PilotKey);
		sections.Show();
		try
		{
			Touch(sections, "Invert", On<_SelectInvertionSect.SelectModeWorkSect>(f =>
			{
				Click(Field<Control>(f, "btnSector2"));
				// OnMouseDown is protected, so it is invoked through reflection to make picSalida
				// close the dialog.
				typeof(Control).GetMethod("OnMouseDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
					.Invoke(Field<Control>(f, "picSalida"), new object[] { new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
			}));
			// The static is cleared before the registry read, so the value 2 comes from storage
			// and not from memory.
			_Max10SectConfMain.Max10SectConfMain.Inversion.Sections = 0;
			_Max10SectConfMain.Max10SectConfMain.Inversion.GetInfoFromRegistry(MainWindow.PilotKey);
			Assert.Equal(2, _Max10SectConfMain.Max10SectConfMain.Inversion.Sections);
			// the next opening starts from the stored choice
			byte shown = 0;
			Touch(sections, "Invert", On<_SelectInvertionSect.SelectModeWorkSect>(f =>
			{
				// The choice is read while the dialog is still open, before picSalida closes it.
				shown = f.ResuInvertSections;
				typeof(Control).GetMethod("OnMouseDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
					.Invoke(Field<Control>(f, "picSalida"), new object[] { new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
			}));
			Assert.Equal(2, shown);
		}
		finally { Shut(sections); }
	}
}
