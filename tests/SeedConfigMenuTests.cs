using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using _BackInfoPilot;
using _BackInfoSeed;
using _BackInfoSeedToSyncro;
using _Max10SeedConfMain;
using Xunit;
using static KeypadTests;

// The seed/machine settings menu (Max10SeedConfMain) created and updated as the main window does
// (OnConfigureSeedClick), its keys touched, and the dialogs it opens answered while they wait.
public class SeedConfigMenuTests
{
	// Saves the ports the menu's dialogs use (it reloads them on every update), then opens it.
	internal static Max10SeedConfMain Menu(string modulePort = "none", string antennaPort = "none", bool licensePilot = false)
	{
		BackInfoPilot.GetInfoFromRegistry(MainWindow.PilotKey, ToResetValueBackInfoPilotNew: true);
		BackInfoPilot.PortModuleNumber = modulePort;
		BackInfoPilot.PortAntenaNumber = antennaPort;
		BackInfoPilot.SaveToRegistry(MainWindow.PilotKey);
		// a first load of the seed settings tells the user it takes the factory values: done here
		BackInfoSeed.GetInfoFromRegistry(false);
		// Max10SeedConfMainUpdate runs before Show, and licensePilot reaches only this call. The
		// menu is returned open, and every test closes it with Shut in its finally block.
		var menu = new Max10SeedConfMain();
		menu.Max10SeedConfMainUpdate("V5", licensePilot, true, false);
		menu.Show();
		return menu;
	}

	/// <summary>
	/// Pairs a form type with the action that answers one open instance of it. Answer uses steps in
	/// array order.
	/// </summary>
	internal sealed class Step
	{
		public Type Type;
		public Action<Form> Answer;
	}

	internal static Step On<T>(Action<T> answer) where T : Form
	{
		// The cast cannot fail, because Answer passes only forms for which Type.IsInstanceOfType
		// is true.
		return new Step { Type = typeof(T), Answer = f => answer((T)f) };
	}

	// Touches the key (field or control name) of `owner`; each dialog that opens is answered by
	// the next step of its type.
	internal static void Touch(Form owner, string key, params Step[] steps)
	{
		// Designer keys are fields, public or not, so the field is looked up first. When no field
		// matches, the whole control tree is searched by Name, and First throws, so a misspelt key
		// fails the test instead of passing silently.
		FieldInfo field = owner.GetType().GetField(key, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
		Control control = field != null ? (Control)field.GetValue(owner) : All(owner).First(c => c.Name == key);
		Answer(() => Click(control), steps);
	}

	internal static void Answer(Action act, params Step[] steps)
	{
		// next is the index of the step being waited for. It is also the count of steps answered,
		// which is compared with steps.Length once act returns.
		int next = 0;
		// An answered form stays in OpenForms until it has closed. Without this set a later tick
		// could answer it again, or take it for a step of the same type.
		var answered = new HashSet<Form>();
		var unexpected = new List<string>();
		var timer = new Timer { Interval = 100 };
		timer.Tick += (s, e) =>
		{
			// Once every step is used, ticks only look for message boxes that have not yet been
			// seen.
			if (next == steps.Length)
			{
				// a message nobody expects (an error) is closed and makes the test fail, not hang
				Form message = Application.OpenForms.OfType<CMensajesFP.CMensajeOK>().FirstOrDefault(f => f.Visible && !answered.Contains(f));
				if (message == null) return;
				answered.Add(message);
				// The text is recorded before the box is closed, so Assert.Empty below shows which
				// message appeared.
				unexpected.Add(message.Text);
				Click(message.Controls.OfType<Button>().Last());
				return;
			}
			Step step = steps[next];
			// Only visible forms are matched, and IsInstanceOfType also accepts subclasses of the
			// step's type.
			Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && step.Type.IsInstanceOfType(f) && !answered.Contains(f));
			if (form == null) return;
			answered.Add(form);
			// next advances before the answer runs. Ticks that fire while the answer is still
			// inside another modal loop therefore look for the next step, not this one.
			next++;
			step.Answer(form);
		};
		timer.Start();
		// act returns only when the modal loops it opened have ended. The finally stops the timer
		// even if act throws, so no tick can act during a later test.
		try { act(); }
		finally { timer.Dispose(); }
		// A count below steps.Length means an expected dialog never opened before the key's
		// handler returned.
		Assert.Equal(steps.Length, next);
		Assert.Empty(unexpected);
	}

	internal static IEnumerable<Control> All(Control parent)
	{
		// Depth-first, with each control listed before its children, so keys inside tab pages and
		// panels are found.
		return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
	}

	internal static T Field<T>(object owner, string name)
	{
		// GetField returns null for an unknown name, which makes this throw, so a wrong name fails
		// the test.
		return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
	}

	static BackInfoSeedToSyncro Stored()
	{
		// A fresh instance loaded from the registry shows what was saved, not what the menu's own
		// instance holds.
		var stored = new BackInfoSeedToSyncro();
		stored.GetInfoFromRegistry();
		return stored;
	}

	[Fact]
	public void WorkingWidthGoesToTheSteeringControllerInMillimetres()
	{
		using (var steering = DeviceStandIn.Start("steering"))
		{
			using (RegistryKey key = Registry.Users.CreateSubKey(_FlexCan.FlexCanAdapter.SettingsKey))
				key.SetValue("PortName", steering.PortName);
			BackInfoPilot.GetInfoFromRegistry(MainWindow.PilotKey, ToResetValueBackInfoPilotNew: true);
			BackInfoPilot.ModesWorkSystem.Pilot = true;
			BackInfoPilot.Pilot.TypePilot1 = BackInfoPilot.Pilot.TypePilot.PilotLightBar;
			_GuruCom.GuruCom.EnableModule = true;	// as the main window sets it with the pilot on (MainForm.Configuration)
			BackInfoPilot.SaveToRegistry(MainWindow.PilotKey);
			var menu = Menu();
			try
			{
				var watch = Stopwatch.StartNew();
				// the pilot parameter dialog closes by itself once the controller gives the width back
				Touch(menu, "TeclaConfIbTdLight1", On<_CargarNum.CargarNum>(f => Press(f, "6", ".", "5", "OK")));
				Assert.True(watch.ElapsedMilliseconds < 4000);
				// 6.5 typed on the keypad is kept as 6.5 in the pilot settings. The controller
				// settings hold it as 6500, that is, times 1000.
				Assert.Equal(6.5f, BackInfoPilot.AnchoLabor);
				_BackInfoCanSteer.BackInfoCanSteer.GetInfoFromRegistry("CANSTEER", false);
				Assert.Equal(6500, _BackInfoCanSteer.BackInfoCanSteer.LaborWidth);
				Assert.Contains(steering.Received, l => l.EndsWith("8F0FFFF6419FFFFFF"));
			}
			finally { Shut(menu); }
		}
	}

	[Fact]
	public void SettingsKeysEditAndExitSavesThem()
	{
		var menu = Menu();
		try
		{
			var syncro = Field<BackInfoSeedToSyncro>(menu, "backInfoSeedToSyncro");
			// Keys 4 and 5 take 75 and 12, which come back below as SetPoint and SpeedMax after
			// the reload.
			Touch(menu, "TeclaConfIbTdLight4", On<_CargarNum.CargarNum>(f => Press(f, "7", "5", "OK")));
			Touch(menu, "TeclaConfIbTdLight5", On<_CargarNum.CargarNum>(f => Press(f, "1", "2", "OK")));
			// a decimal tolerance is taken as the nearest whole number instead of throwing
			Touch(menu, "Tecla_Tolerancia", On<_CargarNum.CargarNum>(f => Press(f, "1", "2", ".", "7", "OK")));
			int language = BackInfoPilot.Idioma;
			bool playStop = BackInfoPilot.PlayStopAutoEnable;
			// These three keys each step a setting. The language advances modulo 4 (3 becomes 0),
			// play-stop flips, and the sensibility mode advances modulo 3.
			Touch(menu, "TeclaConfIbTdLight2");
			Touch(menu, "TeclaConfIbTdLight_Idioma");
			Touch(menu, "TeclaConfIbTdLight_Sensibility");
			Assert.True(Max10SeedConfMain.Resu.SeedSyncro && Max10SeedConfMain.Resu.SeedCheckInfo);
			// The page shown when exiting is saved, which is checked below as ConfMainPage 1.
			Field<TabControl>(menu, "TabControl1").SelectedIndex = 1;
			Touch(menu, "TeclaConfIbTdLight19");
			Assert.True(menu.IsDisposed || !menu.Visible);

			// Reloading from the registry proves the exit key saved the values, rather than only
			// holding them in memory.
			BackInfoSeed.GetInfoFromRegistry(true);
			BackInfoPilot.GetInfoFromRegistry(MainWindow.PilotKey, ToResetValueBackInfoPilotNew: true);
			Assert.Equal(75f, BackInfoSeed.Seed.SetPoint);
			Assert.Equal(12f, BackInfoSeed.Seed.SpeedMax);
			Assert.Equal(13, BackInfoSeed.Seed.Tolerance);
			Assert.Equal((language + 1) % 4, BackInfoPilot.Idioma);
			Assert.Equal(!playStop, BackInfoPilot.PlayStopAutoEnable);
			Assert.Equal(1, BackInfoPilot.Menu.ConfMainPage);
			Assert.Equal((syncro.cSensibilityMode + 1) % 3, Stored().cSensibilityMode);
		}
		finally { Shut(menu); }
	}

	[Fact]
	public void SeedPickerClosesWithoutChangingTheSeedOrThePilotSettings()
	{
		var menu = Menu(modulePort: "seedport");
		try
		{
			// The seed type is saved first, so the reload after the picker shows whether the
			// picker wrote a different one.
			BackInfoSeed.Seed.TypeSeed = 3;
			BackInfoSeed.SaveToRegistry();
			BackInfoPilot.AnchoLabor = 6.5f;
			// the seed keys carry the seed numbers in hidden strings (their Tags): only the end key is touched
			Touch(menu, "TeclaConfIbTdLight18", On<SeleccionSemilla>(f => Click(Field<Control>(f, "teclaFin"))));
			BackInfoSeed.GetInfoFromRegistry(true);
			Assert.Equal(3, BackInfoSeed.Seed.TypeSeed);
			Assert.True(Field<Control>(menu, "TabControl1").Visible);
			// the picker reads the pilot settings where the program keeps them
			Assert.Equal(6.5f, BackInfoPilot.AnchoLabor);
			Assert.Equal("seedport", BackInfoPilot.PortModuleNumber);
		}
		finally { Shut(menu); }
	}

	[Fact]
	public void LicenceGatedKeysRefuseWithoutTheLicence()
	{
		var menu = Menu(licensePilot: false);
		try
		{
			var type = BackInfoPilot.Pilot.TypePilot1;
			Max10SeedConfMain.Resu.CreateLicense = true;
			// Invoked directly, with the key as sender and null event arguments.
			var handler = typeof(Max10SeedConfMain).GetMethod("TecPonerActivo", BindingFlags.Instance | BindingFlags.NonPublic);
			// the pilot type key works on MouseDown: a message, then the offer of a licence, refused
			Answer(() => handler.Invoke(menu, new object[] { Field<Control>(menu, "TeclaConfIbTdLightDat_RevVelocidad"), null }),
				On<CMensajesFP.CMensajeOK>(f => Press(f, "OK")), On<CMensajesFP.CMensajeOK>(f => Press(f, "No")));
			// CreateLicense was set true just above, so false shows the refusal cleared it. The
			// pilot type stays as read before the key.
			Assert.False(Max10SeedConfMain.Resu.CreateLicense);
			Assert.Equal(type, BackInfoPilot.Pilot.TypePilot1);

			// work modes: the pilot item is locked; touching it offers the licence, refused
			BackInfoPilot.ModesWorkSystem.Pilot = false;
			Touch(menu, "TeclaConfIbTd_Ab_tj",
				On<_SetItemsFromList.SetItemsFromList>(f => Click(f.Controls.OfType<Button>().First(b => 0.Equals(b.Tag)))),
				On<CMensajesFP.CMensajeOK>(f => Press(f, "No")));
			Assert.False(Max10SeedConfMain.Resu.CreateLicense);
			Assert.False(BackInfoPilot.ModesWorkSystem.Pilot);
			Assert.True(menu.Visible);
		}
		finally { Shut(menu); }
	}

	[Fact]
	public void ModuleSyncSendsTheSettingsImageThenVerifiesTheSensors()
	{
		using (var module = DeviceStandIn.Start("seedmodule", "count=8"))
		{
			var menu = Menu(module.PortName);
			try
			{
				BackInfoSeed.Feedback.EnableCheck = false;
				BackInfoSeed.Feedback.SpecialFlag = false;
				// the EE image, then the verify run, which closes by itself when all sensors are ready
				Touch(menu, "TeclaConfIbTdLightMotorSP0_Calibration");
				byte[] image = menu.GetArrayOfStruct();
				// The third field of each $PNSEE line, less its last two characters, is joined in
				// order. The result must equal the image in hex; for example, bytes 0A FF give
				// "0A-FF", which becomes "0AFF".
				Assert.Equal(178, Field<BackInfoSeedToSyncro>(menu, "backInfoSeedToSyncro").cToleranceFeedBack);
				string sent = string.Concat(module.Received.Where(l => l.StartsWith("$PNSEE,"))
					.Select(l => l.Split(',')[2]).Select(h => h.Substring(0, h.Length - 2)));
				Assert.Equal(BitConverter.ToString(image).Replace("-", ""), sent);
				Assert.Contains("PM1D", module.Received);
				Assert.StartsWith("PGCountSensors", module.Received.Last());
			}
			finally { Shut(menu); }
		}
	}

	[Fact]
	public void CheckStatesAndResetPowerRunOnTheModulePort()
	{
		using (var module = DeviceStandIn.Start("seedmodule", "count=8"))
		{
			var menu = Menu(module.PortName);
			try
			{
				var syncro = Field<BackInfoSeedToSyncro>(menu, "backInfoSeedToSyncro");
				// The commanded feedback level comes from the module settings
				Touch(menu, "TeclaConfIbTdLightDat_Tolerancia", On<_SeedCheckStates.SeedCheckStates>(f =>
				{
					Click(Field<Control>(f, "buttonMoreInfo"));
					Click(Field<Control>(f, "buttonExit"));
				}));
				// {0:000} pads the level to three digits, so 5 is sent as "005".
				Assert.Contains(module.Received, l => l.StartsWith(string.Format("$PNROV,{0:000},", syncro.cGlobalVoltajeRealimentado)));

				// The protections chosen come back into the work-mode bits and are saved
				Touch(menu, "TeclaConfIbTdLight_Calibration", On<_ResetPower.ResetPower>(f =>
				{
					Click(Field<Control>(f, "teclaConfTextMin2"));
					Pump(() => module.Received.Any(l => l.StartsWith("$PNSRP,SET")), 3000);
					Click(Field<Control>(f, "OK_but"));
				}));
				// The stored work mode differs from the one held before only in bit 1. For
				// example, 5 becomes 7.
				Assert.Equal(syncro.ModesJob ^ 2, Stored().ModesJob);
				Assert.True(Max10SeedConfMain.Resu.SeedSyncro);
			}
			finally { Shut(menu); }
		}
	}

	[Fact]
	public void VersionAndHarnessScanAskTheModule()
	{
		using (var module = DeviceStandIn.Start("seedmodule", "count=8", "version=4.02"))
		{
			var menu = Menu(module.PortName);
			try
			{
				string shown = null;
				Touch(menu, "TeclaConfIbTdLightDat_Semilla", On<_GetVersionModuleGeneral.GetVersionModuleGeneral>(f =>
				{
					// Waits up to 4 s for the dialog to report the module's answer before reading
					// its first label.
					Pump(() => f.ResuOK, 4000);
					shown = f.Controls.OfType<Label>().First().Text;
					Click(f.Controls.Cast<Control>().First(c => c.Name == "Exit"));
				}));
				Assert.Equal("4.02", shown);

				// the scan closes by itself once every bar has reported
				Touch(menu, "TeclaConfIbTdLight34");
				Assert.Equal("$PNSRQ,0,04E", module.Received.Last());
			}
			finally { Shut(menu); }
		}
	}

	[Fact]
	public void AntennaInfoListsTheOffsetsAndTurnsTheSentencesBackOn()
	{
		using (var gps = DeviceStandIn.Start("gps", "-25.46", "-49.31", "90", "12", "4", "5"))
		{
			var menu = Menu(antennaPort: gps.PortName);
			try
			{
				string[] rows = null;
				Touch(menu, "TeclaConfIbTdLightDat_FeedBackMax", On<_SelectItemFromList.SelectItemFromList>(f =>
				{
					// Only buttons whose Tag is an int are rows, so other buttons are left out.
					// rows[1] is the second row.
					rows = All(f).OfType<Button>().Where(b => b.Tag is int).Select(b => b.Text).ToArray();
					Press(f, "ESC");
				}));
				// The tangent of 5 degrees, about 0.08749, is formatted as "0.087", using the
				// current culture's decimal separator.
				Assert.Equal("2 m => " + Math.Tan(5 * Math.PI / 180).ToString("0.000"), rows[1]);
				Assert.Contains(gps.Received, l => l.StartsWith("$EIGPQ,GGA,1,0.1"));
			}
			finally { Shut(menu); }
		}
	}

	[Fact]
	public void BackupCopiesAndRestoresTheSettingsSets()
	{
		// A unique temporary folder serves as the USB drive and is deleted in the finally block.
		string usb = Path.Combine(Path.GetTempPath(), "usb-" + Guid.NewGuid().ToString("N"));
		BackInfoPilot.GetInfoFromRegistry(MainWindow.PilotKey, ToResetValueBackInfoPilotNew: true);
		BackInfoPilot.DriveUSB = usb;
		BackInfoPilot.AnchoLabor = 8f;
		BackInfoPilot.SaveToRegistry(MainWindow.PilotKey);
		var menu = Menu();
		try
		{
			Touch(menu, "TeclaConfIbTdLight10", On<_BackupRegistry.BackupRegistry>(f => Press(f, "Copy", "X")));
			Assert.True(File.Exists(Path.Combine(usb, "Maxiseed 10  V5.5.0", MainWindow.PilotKey + ".reg")));
			// The width is changed to 3 and SyncroPilot is cleared, so the restore can be seen
			// bringing back 8 and setting SyncroPilot again.
			BackInfoPilot.AnchoLabor = 3f;
			BackInfoPilot.SaveToRegistry(MainWindow.PilotKey);
			Max10SeedConfMain.Resu.SyncroPilot = false;
			Touch(menu, "TeclaConfIbTdLight10", On<_BackupRegistry.BackupRegistry>(f => Press(f, "Restore", "X")));
			Assert.Equal(8f, BackInfoPilot.AnchoLabor);
			// The key shows the restored width with two decimals.
			Assert.Equal("8.00", Field<_TeclaConfIbTdLight.TeclaConfIbTdLight>(menu, "TeclaConfIbTdLight1").Dato);
			Assert.True(Max10SeedConfMain.Resu.SyncroPilot);
		}
		finally { Shut(menu); Directory.Delete(usb, true); }
	}

	[Fact]
	public void ToolOffsetAndPlayStopScreensKeepTheirSettings()
	{
		var menu = Menu();
		try
		{
			Touch(menu, "TeclaConfIbTd_Monitor", On<PantallaTool>(f =>
			{
				// The nested Answer handles the keypad that this dialog's own button opens.
				// Controls are chosen by position, so a change in their order changes which one is
				// clicked.
				Answer(() => Click(f.Controls[1]), On<_CargarNum.CargarNum>(k => Press(k, "3", "OK")));
				Click(f.Controls[f.Controls.Count - 1]);
			}));
			Assert.Equal(3, BackInfoPilot.SectionsCount);
			// 12 m is beyond the antenna offset the main window takes: refused, 1.5 kept
			Touch(menu, "TeclaActivity_", On<OffsetAntenna>(f =>
			{
				Answer(() => Click(f.Controls[0]), On<_CargarNum.CargarNum>(k => Press(k, "1", "2", "OK")));
				// The first entry, 12, is refused; the second, 1.5, is kept and checked after the
				// dialog closes.
				Answer(() => Click(f.Controls[0]), On<_CargarNum.CargarNum>(k => Press(k, "1", ".", "5", "OK")));
				Click(f.Controls[1]);
			}));
			Assert.Equal(1.5f, BackInfoPilot.OffsetAntenaY);
			bool hook = BackInfoPilot.ModesPlayStop.WithHookPilot;
			// saved by the dialog and read back by the menu
			Touch(menu, "TeclaConfIbTd_SpeedModeSeed", On<PlayStop>(f => { Click(f.Controls[1]); Click(f.Controls[4]); }));
			Assert.Equal(!hook, BackInfoPilot.ModesPlayStop.WithHookPilot);

			var picture = Field<PictureBox>(menu, "pictureBox1");
			Touch(menu, "TeclaConfIbTdLight3");
			// The same picture box is shown by key 3 and hidden by touching the picture box
			// itself.
			Assert.True(picture.Visible);
			Touch(menu, "pictureBox1");
			Assert.False(picture.Visible);
		}
		finally { Shut(menu); }
	}

	[Fact]
	public void HelpKeyStartsTheGpsCarProgramAndCloses()
	{
		string sd = Path.Combine(Path.GetTempPath(), "sd-" + Guid.NewGuid().ToString("N"));
		string dir = Path.Combine(sd, "Tecla-GPScar");
		Directory.CreateDirectory(dir);
		// Compiles the stub source into the executable the help key starts. WaitForExit makes sure
		// the file exists before the key is touched.
		Process.Start(new ProcessStartInfo("mcs", "-nologo -out:\"" + Path.Combine(dir, "GPS_Car.exe") + "\" \"" + FindStub() + "\"") { UseShellExecute = false }).WaitForExit();
		BackInfoPilot.GetInfoFromRegistry(MainWindow.PilotKey, ToResetValueBackInfoPilotNew: true);
		BackInfoPilot.DriveSD = sd;
		BackInfoPilot.SaveToRegistry(MainWindow.PilotKey);
		var menu = Menu();
		try
		{
			Touch(menu, "TeclaConfIbTd_PonerActivo", On<CMensajesFP.CMensajeOK>(f => Press(f, "Si")));
			// The stub writes its log once it runs, so the log's presence shows the program was
			// started.
			Pump(() => File.Exists(Path.Combine(dir, "GPS_Car.log")), 5000);
			Assert.True(File.Exists(Path.Combine(dir, "GPS_Car.log")));
			Assert.False(menu.Visible);
			BackInfoPilot.GetInfoFromRegistry(MainWindow.PilotKey, ToResetValueBackInfoPilotNew: true);
			Assert.True(BackInfoPilot.ToRunGpsCar);
		}
		finally
		{
			Shut(menu);
			// Cleared and saved even when an assertion fails, so later tests do not start with the
			// run flag set.
			BackInfoPilot.ToRunGpsCar = false;
			BackInfoPilot.SaveToRegistry(MainWindow.PilotKey);
			Directory.Delete(sd, true);
		}
	}

	static string FindStub([System.Runtime.CompilerServices.CallerFilePath] string here = "")
	{
		// CallerFilePath is filled in at compile time with this source file's path, so the stub is
		// found relative to the test sources and not to the working directory.
		return Path.Combine(Path.GetDirectoryName(here), "..", "stubs", "wince", "gpscar", "GPS_Car.cs");
	}
}
