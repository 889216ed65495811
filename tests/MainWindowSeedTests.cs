// Main-window jobs of the seed side, through the
// window's own handlers as their controls call them, behind the licence check (tests/Helpers/MainWindow.cs).
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Linq;
using System.Windows.Forms;
using _BackInfoPilot;
using _BackInfoSeed;
using _SeedCom;
using Xunit;

public class MainWindowSeedTests
{
	// The seed side alone, whatever the menus' tests left in the shared settings key.
	static MainWindow Window(Action settings = null)
	{
		return new MainWindow(() =>
		{
			BackInfoPilot.ModesWorkSystem.Pilot = false;
			BackInfoPilot.ModesWorkSystem.MonitorSeed = true;
			BackInfoPilot.ModesWorkSystem.ControlSeed = BackInfoPilot.ModesWorkSystem.SectionSeed = false;
			if (settings != null) settings();
		});
	}

	static void Ticks(MainWindow w, int n)
	{
		for (int i = 0; i < n; i++) w.Call("OnRefreshTimerTick", w.Form, EventArgs.Empty);
	}

	// The menu's edits and module requests reach the main window after it closes.
	[Fact]
	public void SeedConfigurationIsApplied()
	{
		using (var w = Window())
		{
			bool playStop = BackInfoPilot.PlayStopAutoEnable;
			KeypadTests.WhileModal<_Max10SeedConfMain.Max10SeedConfMain>(menu =>
			{
				SeedConfigMenuTests.Touch(menu, "TeclaConfIbTdLight_Idioma");
				SeedConfigMenuTests.Touch(menu, "TeclaConfIbTdLight4", SeedConfigMenuTests.On<_CargarNum.CargarNum>(f => KeypadTests.Press(f, "2", "0", "OK")));
				SeedConfigMenuTests.Touch(menu, "TeclaConfIbTdLight19");
			}, () => w.Click("OnConfigureSeedClick"));
			Assert.Equal(!playStop, BackInfoPilot.PlayStopAutoEnable);
			Assert.Equal(20f, SeedCom.Setup.SetPoint);
			Assert.True(SeedFlags.SyncModulePending);
			Assert.True(SeedScanState.ScanPending && SensorCheckFlags.VerifyPending);
			SeedFlags.SyncModulePending = SeedScanState.ScanPending = SensorCheckFlags.VerifyPending = FeedbackTimers.CheckPending = false;
		}
	}

	[Fact]
	public void SetPointGoesToTheSeedModule()
	{
		using (var seed = DeviceStandIn.Start("seedmodule"))
		using (var w = Window(() => BackInfoSeed.Port.PortNumber = seed.PortName))
		{
			KeypadTests.WhileModal<_CargarNum.CargarNum>(f => KeypadTests.Press(f, "1", "2", ".", "5", "OK"), () => w.Click("OnSetPointClick"));
			Assert.Equal(12.5f, BackInfoSeed.Seed.SetPoint);
			KeypadTests.Pump(() => { Ticks(w, 1); return SeedCom.MachineInfo.SetPointApplied == 12.5f; }, 5000);
			Assert.Contains(seed.Received, l => l.Split(',')[2] == "125");
			Assert.Equal(12.5f, SeedCom.MachineInfo.SetPointApplied);
		}
	}

	// A toggle of the other configuration is kept after the window reloads its settings. Its
	// key shows on the factory settings until the dialog's own toggle hides it.
	[Fact]
	public void OtherConfigurationToggleIsSaved()
	{
		using (var w = Window())
		{
			Assert.True(w.Get<Button>("okButton").Visible);
			KeypadTests.WhileModal<_OtherConfPilot.OtherConfPilot>(f =>
			{
				KeypadTests.Click(f.Controls["EnableKeyOtherConf"]);
				KeypadTests.Press(f, "OK");
			}, () => w.Click("OnNewJobClick"));
			Assert.False(BackInfoPilot.EnableKeyOtherConf);
			Assert.False(w.Get<Button>("okButton").Visible);
			BackInfoPilot.GetInfoFromRegistry(MainWindow.PilotKey, true);
			Assert.False(BackInfoPilot.EnableKeyOtherConf);
		}
	}

	// With a manual set point the dose keys show; holding one edits its preset, releasing the
	// other selects its dose.
	[Fact]
	public void DosePresets()
	{
		using (var w = Window(() => { BackInfoPilot.ModesWorkSystem.ControlSeed = false; BackInfoPilot.VariModeConsigna = ModeConsigna.Manual; }))
		{
			var key1 = w.Get<_KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl>("dosisKey1");
			var key2 = w.Get<_KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl>("dosisKey2");
			Assert.True(w.Get<Control>("pilotView").Visible);
			KeypadTests.WhileModal<_CargarNum.CargarNum>(f => KeypadTests.Press(f, "1", "5", "0", "OK"), () => w.Call("OnDosisKeyClick", key1, EventArgs.Empty));
			Assert.Equal(150f, BackInfoPilot.VariDosisManual1);
			Assert.True(key1.KeyActive);
			BackInfoPilot.VariDosisManual2 = 80f;
			key2.TextKey = "80.00";
			w.Call("SelectManualDosisKey", key2, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
			Assert.Equal(80f, w.Get<_SeriInfoPilot.SeriInfo>("infoStore").MainInfoCompu.LoteMap.DosisManual);
			Assert.True(key2.KeyActive && !key1.KeyActive);
		}
	}

	// The camera key starts cam.exe from the program folder; the close key ends it.
	[Fact]
	public void RearCamera()
	{
		string dir = Path.Combine(Path.GetTempPath(), "cam-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		string src = Path.Combine(Here(), "..", "stubs", "wince", "cam", "Cam.cs");
		Process.Start(new ProcessStartInfo("mcs", "-nologo -out:" + dir + "/cam.exe " + src) { UseShellExecute = false }).WaitForExit();
		using (var w = Window())
		{
			AppFlags.DirApp = dir;
			w.Click("OnCameraOpenClick");
			var bar = w.Get<CWinceSpecial.CTalkBar>("cameraBar");
			KeypadTests.Pump(() => File.Exists(dir + "/cam.log") && File.ReadAllText(dir + "/cam.log").EndsWith("\n"), 10000);
			Assert.StartsWith("started ", File.ReadAllText(dir + "/cam.log"));
			Assert.True(bar.IsCamaraVisible() && w.Get<Control>("cameraPanel").Visible);
			KeypadTests.Click(w.Get<Button>("cancelButton"));
			Assert.False(bar.IsCamaraVisible() || w.Get<Control>("cameraPanel").Visible);
		}
		Directory.Delete(dir, true);
	}

	static string Here([System.Runtime.CompilerServices.CallerFilePath] string file = "")
	{
		return Path.GetDirectoryName(file);
	}

	static void Mouse(Control c, string on, int x, int y)
	{
		typeof(Control).GetMethod(on, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
	}

	// A debug panel follows the finger; the busy count is reset; the code keys set the pilot's codes.
	[Fact]
	public void DebugPanels()
	{
		using (var w = Window())
		{
			var panel = w.Get<Control>("centerPanel");
			Point at = panel.Location;
			Mouse(panel, "OnMouseDown", 10, 10);
			Mouse(panel, "OnMouseMove", 30, 15);
			Assert.Equal(new Point(at.X + 20, at.Y + 5), panel.Location);
			w.Set("busyCount", 3);
			KeypadTests.Click(w.Get<Control>("modeButtonC"));
			Assert.Equal(0, w.Get<int>("busyCount"));
			var code = w.Get<CheckBox>("enableCode2Check");
			bool was = BackInfoPilot.Pilot.EnableCode2;
			Assert.True(code.Checked == was, "init " + code.Checked + was);
			KeypadTests.Click(code);
			Assert.True(code.Checked != was, "click " + code.Checked + was);
			Assert.Equal(!was, BackInfoPilot.Pilot.EnableCode2);
		}
	}

	// The reset prompt waits, painting, until one of its keys is touched.
	[Fact]
	public void ResetCounterPrompt()
	{
		using (var w = Window())
		{
			var box = w.Form.MessageBox;
			var timer = new Timer { Interval = 100 };
			timer.Tick += (s, e) => { if (box.Visible) { timer.Stop(); Mouse(box, "OnMouseDown", 20, box.Height - 20); KeypadTests.Click(box); } };
			timer.Start();
			w.Call("ShowResumeConfirm", w.Form, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
			timer.Dispose();
			Assert.False(box.Visible);
		}
	}

	// The seed module's densities fill the top bars, a sensor in fault shows, the siren sounds.
	[Fact]
	public void SeedMonitorBarsAndSiren()
	{
		var stored = new _BackInfoSeedToSyncro.BackInfoSeedToSyncro();
		stored.GetInfoFromRegistry();
		var sensors = stored;
		sensors.lSetEnable0 = sensors.lSetConection0 = 0xFF;
		sensors.SaveToRegistry();
		try
		{
			using (var seed = DeviceStandIn.Start("seedmodule", "count=8", "fail=2"))
			using (var w = Window(() => { BackInfoSeed.Port.PortNumber = seed.PortName; BackInfoSeed.Seed.EnableSirena = true; }))
			{
				var bars = w.Get<_PanelSeedTopGl.PanelSeedTopGl>("seedPanelTop").ListBars;
				KeypadTests.Pump(() =>
				{
					_GpsHelperComun.GpsHelperComun.Speed.Value = 8f;
					Ticks(w, 1);
					return bars[1].Bar.Seed.Fail && w.Get<_Sound.Sound>("soundStart").PlayCount > 0;
				}, 15000);
				Assert.Equal(BackInfoSeed.Seed.SetPoint, bars[0].Bar.Density.Value);
				Assert.True(bars[1].Bar.Seed.Fail && !bars[0].Bar.Seed.Fail);
				Assert.True(SeedCom.MachineInfo.IsSeeding && SeedCom.MachineInfo.FailSeed);
				Assert.True(w.Get<_Sound.Sound>("soundStart").PlayCount > 0);
			}
		}
		finally { stored.SaveToRegistry(); _GpsHelperComun.GpsHelperComun.Speed.Value = 0f; }
	}

	// The module requests the menu leaves run from the refresh timer, each after a drawn frame:
	// the settings go to the module, the harness is scanned, the sensors verified, feedback checked.
	[Fact]
	public void ModuleDialogsRunFromTheRefreshTimer()
	{
		using (var seed = DeviceStandIn.Start("seedmodule", "count=8"))
		using (var w = Window(() =>
		{
			BackInfoSeed.Port.PortNumber = BackInfoPilot.PortModuleNumber = seed.PortName;
			BackInfoSeed.Feedback.EnableCheck = true;
		}))
		{
			SeedFlags.SyncModulePending = SeedScanState.ScanPending = SensorCheckFlags.VerifyPending = FeedbackTimers.CheckPending = true;
			KeypadTests.Pump(() =>
			{
				DisplayUpdater.hz();   // the render thread's frame
				Ticks(w, 1);
				return !(SeedFlags.SyncModulePending || SeedScanState.ScanPending || SensorCheckFlags.VerifyPending || FeedbackTimers.CheckPending);
			}, 30000);
			Assert.False(SeedFlags.SyncModulePending || SeedScanState.ScanPending || SensorCheckFlags.VerifyPending || FeedbackTimers.CheckPending);
			Assert.True(SeedScanState.HarnessWithSensors && SeedScanState.BusVerified && !SeedScanState.ScanFailed);
			// in that order: settings block, scan request, verify, feedback check
			var first = new[] { "$PNSEE", "$PNSRQ", "PGCountSensors", "$PNSJB" }.Select(h => Array.FindIndex(seed.Received, l => l.StartsWith(h))).ToArray();
			Assert.True(first[0] >= 0 && first.Zip(first.Skip(1), (x, y) => x < y).All(b => b), string.Join(",", first));
		}
	}

	// A scan that finds no module says so and holds the sensor and feedback checks back.
	[Fact]
	public void FailedScanHoldsTheChecksBack()
	{
		using (var w = Window(() => { BackInfoSeed.Port.PortNumber = "/nonexistent/port"; BackInfoSeed.Feedback.EnableCheck = true; }))
		{
			SeedScanState.ScanPending = SensorCheckFlags.VerifyPending = FeedbackTimers.CheckPending = true;
			bool told = false;
			try
			{
				KeypadTests.WhileModal<CMensajesFP.CMensajeOK>(m => { told = true; KeypadTests.Press(m, "OK"); },
					() => KeypadTests.Pump(() => { DisplayUpdater.hz(); Ticks(w, 1); return !SeedScanState.ScanPending; }, 10000));
				for (int i = 0; i < 20; i++) { DisplayUpdater.hz(); Ticks(w, 1); }
				Assert.True(told && SeedScanState.ScanFailed);
				Assert.True(SensorCheckFlags.VerifyPending && FeedbackTimers.CheckPending);
			}
			finally { SeedScanState.ScanFailed = SensorCheckFlags.VerifyPending = FeedbackTimers.CheckPending = false; }
		}
	}

	// The section bar sends the work state to the section module, the
	// plus key held as the regulator's up key; its options key opens the sections menu.
	[Fact]
	public void SectionBar()
	{
		using (var module = DeviceStandIn.Start("sectionmodule", "width=3"))
		using (var w = Window(() =>
		{
			BackInfoPilot.PortModuleNumber = module.PortName;
			BackInfoPilot.ModesWorkSystem.SectionSeed = true;
			BackInfoPilot.SectionsCount = 3;
		}))
		{
			var bar = w.Get<_ControlCorteSections.ControlCorteSections>("sectionBar");
			Assert.True(bar.Visible);
			// one seed-job run (3 s of ticks) a send, the key held for the first
			Mouse(w.Get<Control>("simpleInfoAm"), "OnMouseDown", 5, 5);
			Ticks(w, 30);
			Mouse(w.Get<Control>("simpleInfoAm"), "OnMouseUp", 5, 5);
			KeypadTests.Pump(() => module.Received.Length > 0, 3000);
			Assert.True(bar.UEnableModulo);
			Assert.StartsWith("$PLCTES,10,2,", module.Received.Last());
			Ticks(w, 30);
			KeypadTests.Pump(() => module.Received.Length > 1, 3000);
			Assert.StartsWith("$PLCTES,10,0,", module.Received.Last());
			// the module's answers keep the link up (a bar left without answers says so)
			KeypadTests.Pump(() => !bar.StatusRs232.Fail, 3000);
			Assert.False(bar.StatusRs232.Fail);
			bool shown = false;
			KeypadTests.WhileModal<_Max10SectConfMain.Max10SectConfMain>(f => { shown = true; KeypadTests.Click(f.Controls["Exit"]); }, () => KeypadTests.Click(bar.pictureBoxOptions));
			Assert.True(shown);
		}
	}
}
