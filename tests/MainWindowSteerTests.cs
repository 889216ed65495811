using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using _BackInfoPilot;
using _GpsHelperComun;
using _GuruCom;
using Microsoft.Win32;
using Xunit;

// Main window jobs of the GPS receiver and the steering controller: the window behind the licence check (tests/Helpers/MainWindow.cs), its ports on
// the device stand-ins, its handlers called as their controls and its refresh timer call them.
public class MainWindowSteerTests : IDisposable
{
	// the settings the jobs save (pilot, CAN steering, SMS steering), as the start names them, and
	// the CAN adapter's port
	static readonly string[] Keys = { "str-868259438", "str-868259446", "str-868259359", _FlexCan.FlexCanAdapter.SettingsKey };
	readonly Dictionary<string, Dictionary<string, object>> saved = new Dictionary<string, Dictionary<string, object>>();
	readonly List<string> files = new List<string>();

	public MainWindowSteerTests()
	{
		foreach (string k in Keys)
			using (RegistryKey key = Registry.Users.OpenSubKey(k))
				saved[k] = key == null ? null : key.GetValueNames().ToDictionary(n => n, n => key.GetValue(n));
	}

	static readonly string Dir = Path.GetDirectoryName(typeof(MainForm).Assembly.Location);

	void Install(string name, string text)
	{
		string path = Path.Combine(Dir, name);
		if (File.Exists(path)) return;
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		File.WriteAllText(path, text);
		files.Add(path);
	}

	// The next test starts from the settings and state this one found.
	public void Dispose()
	{
		foreach (string k in Keys)
		{
			Registry.Users.DeleteSubKeyTree(k, false);
			if (saved[k] != null)
				using (RegistryKey key = Registry.Users.CreateSubKey(k))
					foreach (var v in saved[k]) key.SetValue(v.Key, v.Value);
		}
		foreach (string f in files) File.Delete(f);
		GuruCom.Status.ThereIsCommPilot = GuruCom.Status.ThereIsCommPilotAux = GuruCom.Status.Enganched = false;
		PilotState.EngageMode = GuideMode.Disenganched;
		SteerAlerts.DisengageAlert = false;
		AppFlags.JobOpen = false;
		ReportBuffer.Enabled = false;
		ReportBuffer.Messages.Clear();
	}

	// The refresh timer's ticks, the aux thread's polling of the CAN link and the render thread's
	// frames, until `done` holds.
	static void Tick(MainWindow w, Func<bool> done, int ms = 8000)
	{
		var watch = System.Diagnostics.Stopwatch.StartNew();
		while (!done() && watch.ElapsedMilliseconds < ms)
		{
			w.Call("OnRefreshTimerTick", w.Form, EventArgs.Empty);
			if (w.Get<int>("ReportOpenCount") <= 0 && RuntimeFlags.PilotActive && BackInfoPilot.Pilot.EnableCode1)
				w.Get<GuruCom>("guruCom").UpdateEvent();
			DisplayUpdater.hz();
			Application.DoEvents();
			Thread.Sleep(10);
		}
	}

	// A terminal with the CAN steering controller of the given type on the stand-in.
	static Action Pilot(DeviceStandIn steering, BackInfoPilot.Pilot.TypePilot type, DeviceStandIn gps = null)
	{
		return () =>
		{
			using (RegistryKey key = Registry.Users.CreateSubKey(_FlexCan.FlexCanAdapter.SettingsKey))
				key.SetValue("PortName", steering.PortName);
			BackInfoPilot.ModesWorkSystem.Pilot = true;
			BackInfoPilot.Pilot.TypePilot1 = type;
			if (gps != null) BackInfoPilot.PortAntenaNumber = gps.PortName;
		};
	}

	static DeviceStandIn Gps()
	{
		return DeviceStandIn.Start("gps", "-25.46", "-49.31", "90", "12");
	}

	// The steering link is up once the watchdog has seen the controller's status traffic.
	static void Linked(MainWindow w)
	{
		Tick(w, () => GuruCom.Status.ThereIsCommPilot);
		Assert.True(GuruCom.Status.ThereIsCommPilot);
	}

	// A job open on its AB line, the controller linked and the GPS fixed.
	static void OnTheJobsLine(MainWindow w)
	{
		AppFlags.JobOpen = true;
		_LinePatron.LinePatron.LoadPatronFromTwoPoint(false, new TypesPoint.CPointF(0, 0), new TypesPoint.CPointF(0, 100));
		Linked(w);
		Tick(w, () => GpsHelperComun.Status.SignAvailable);
	}

	// Answers the modal dialog of type T that `show` opens; gives it back once it has closed.
	static T Modal<T>(Action show, Action<T> answer = null) where T : Form
	{
		T seen = null;
		KeypadTests.WhileModal<T>(f => { seen = f; if (answer != null) answer(f); }, show);
		Assert.NotNull(seen);
		return seen;
	}

	[Fact]
	public void GpsKeysShowTheReceiversFix()
	{
		using (var gps = Gps())
		using (var w = new MainWindow(() => BackInfoPilot.PortAntenaNumber = gps.PortName))
		{
			var sats = w.Get<_KeyMultiInfoGl.KeyMultiInfoGl>("gpsInfoPanel");
			var speed = w.Get<_KeyMultiInfoGl.KeyMultiInfoGl>("keyInfoPanelE");
			var clock = w.Get<_LabelGl.LabelGl>("footerLabelGl");
			Tick(w, () => sats.Text == "12" && speed.Text.Trim() == "12.0" && clock.Text.Length == 8);
			Assert.Equal("12", sats.Text);
			Assert.Equal("F", sats.ContentSmallTxt0);
			Assert.Equal("0.8", w.Get<_KeyMultiInfoGl.KeyMultiInfoGl>("dopInfoPanel").Text);
			Assert.Equal("12.0", speed.Text.Trim());
			Assert.Matches("^[0-2][0-9]:[0-5][0-9]:[0-5][0-9]$", clock.Text);
		}
	}

	[Fact]
	public void ReceiverGetsItsCommands()
	{
		using (var gps = Gps())
		using (var w = new MainWindow(() => BackInfoPilot.PortAntenaNumber = gps.PortName))
		{
			GpsInitState.Configured = false;
			// the automatic one, once the receiver is heard
			Tick(w, () => gps.Received.Contains("PSAM,0"), 20000);
			w.Click("OnSendCommandClick");
			Tick(w, () => gps.Received.Length > 1, 2000);
			Assert.Equal(new[] { "PSAM,0", "str-868269720" }, gps.Received);
		}
	}

	// The steering link as the running program keeps it: on the factory settings its aux thread
	// polls the controller, and the refresh timer's watchdog sees the controller's traffic.
	[Fact]
	public void AuxThreadPollsTheControllerOnFactorySettings()
	{
		using (var steering = DeviceStandIn.Start("steering"))
		using (var w = new MainWindow(Pilot(steering, BackInfoPilot.Pilot.TypePilot.CANSteer)))
		{
			var aux = new Thread((ThreadStart)Delegate.CreateDelegate(typeof(ThreadStart), w.Form, "RunAuxThreadLoop"));
			w.Set("BackgroundThread", aux);
			aux.Start();
			try
			{
				KeypadTests.Pump(() => { w.Call("OnRefreshTimerTick", w.Form, EventArgs.Empty); return GuruCom.Status.ThereIsCommPilot; }, 8000);
				Assert.True(GuruCom.Status.ThereIsCommPilot);
			}
			finally
			{
				w.Set("Closing", true);
				aux.Join();
			}
		}
	}

	[Fact]
	public void AutosteerConfigurationIsKeptAndItsDemoModeSent()
	{
		using (var steering = DeviceStandIn.Start("steering"))
		using (var w = new MainWindow(Pilot(steering, BackInfoPilot.Pilot.TypePilot.CANSteer)))
		{
			Modal<_PilotConfCanSteer.PilotConfCanSteer>(() => w.Click("OnConfigureClick"), f => KeypadTests.Press(f, "DEMO OFF", "OK"));
			Assert.Equal(1, _BackInfoCanSteer.BackInfoCanSteer.DemoMode);
			// the demo command reached the controller, which drives its demo
			Tick(w, () => GuruCom.AGS.SimulatorSteer.Demo_Speed_kph == 8f);
			Assert.Equal(8f, GuruCom.AGS.SimulatorSteer.Demo_Speed_kph);
			// and the next start finds the setting
			_BackInfoCanSteer.BackInfoCanSteer.GetInfoFromRegistry("str-868259446", false);
			Assert.Equal(1, _BackInfoCanSteer.BackInfoCanSteer.DemoMode);
		}
	}

	[Fact]
	public void EnableSteeringChecksThePilotAndSendsItsConfiguration()
	{
		using (var steering = DeviceStandIn.Start("steering"))
		using (var w = new MainWindow(Pilot(steering, BackInfoPilot.Pilot.TypePilot.CANSteer)))
		{
			Linked(w);
			var sync = Modal<_PilotSyncroInfo.PilotSyncroInfo>(() =>
			{
				w.Click("OnEnableSteerClick");
				Tick(w, () => false, 5000);
			});
			// every configuration frame was read back from the controller
			Assert.True(sync.ResuOk);
			Assert.False(RunFlags.PilotCheckRequest);
		}
	}

	[Fact]
	public void EngageKeyEngagesAndDisengagesAndShowsTheState()
	{
		using (var steering = DeviceStandIn.Start("steering"))
		using (var gps = Gps())
		using (var w = new MainWindow(Pilot(steering, BackInfoPilot.Pilot.TypePilot.CANSteer, gps)))
		{
			OnTheJobsLine(w);
			var key = w.Get<_KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl>("simpleInfoAd");
			// point B of the guide line, then the engage key
			w.Get<GuruCom>("guruCom").flexCAN.WriteFrame(GuruCom.AgcCommands.PGN_AUTOGUIDE_COMMAND, 1, 255, 255, uint.MaxValue);
			w.Click("OnAutoGuideCommandTick");
			Tick(w, () => key.NormalImgColor0.Equals(_RenderingEngine.VertGradientColor.Green1));
			Assert.Equal(GuideMode.Enganched, PilotState.EngageMode);
			Assert.Equal(_RenderingEngine.VertGradientColor.Green1, key.NormalImgColor0);
			// pressed again it disengages: the key blinks red
			w.Click("OnAutoGuideCommandTick");
			Tick(w, () => key.NormalImgColor0.Equals(_RenderingEngine.VertGradientColor.Red2));
			Assert.Equal(GuideMode.Disenganched, PilotState.EngageMode);
			Assert.Equal(_RenderingEngine.VertGradientColor.Red2, key.NormalImgColor0);
		}
	}

	[Fact]
	public void SmsPagesAreWrittenToTheController()
	{
		using (var steering = DeviceStandIn.Start("steering"))
		using (var w = new MainWindow(Pilot(steering, BackInfoPilot.Pilot.TypePilot.SMSSteer)))
		{
			Linked(w);
			_BackInfoSteerSms.BackInfoSteerSms.ToolConfig1.Width_ui16 = 1234;
			RunFlags.PilotCheckRequest = true;
			var sync = Modal<_PilotSyncroInfoSms.PilotSyncroInfoSms>(() => Tick(w, () => false, 5000));
			Assert.True(sync.ResuOk);
			// page 10 read back from the controller carries the width
			Assert.Equal(1234, BitConverter.ToUInt16(_ConfCanSteerSms.ConfCanSteerSms.ReadPage(10, "str-868259359"), 2));
		}
	}

	[Fact]
	public void NudgeGoesToThePilotAndItsDriftComesBack()
	{
		using (var steering = DeviceStandIn.Start("steering"))
		using (var gps = Gps())
		using (var w = new MainWindow(Pilot(steering, BackInfoPilot.Pilot.TypePilot.CANSteer, gps)))
		{
			OnTheJobsLine(w);
			BackInfoPilot.Pilot.AjusteLineaGuia = 0.10f;
			w.Click("IncreaseGuideAdjust");
			Assert.Equal(0.15f, BackInfoPilot.Pilot.AjusteLineaGuia, 3);
			Modal<_CargarNum.CargarNum>(() => w.Click("EditGuideLineAdjust"), f => KeypadTests.Press(f, "0", ".", "3", "OK"));
			w.Click("SendGuideOffsetPositive");
			// The drift line the controller reports is the offset sent
			w.Click("SetDriftLine");
			Assert.Equal("0.300", w.Get<Label>("driftEastLabel").Text);
			Assert.Equal("0.000", w.Get<Label>("driftNorthLabel").Text);
			// the adjustment is kept for the next start
			BackInfoPilot.GetInfoFromRegistry("str-868259438", false);
			Assert.Equal(0.3f, BackInfoPilot.Pilot.AjusteLineaGuia, 3);
		}
	}

	// Without the pilot: the key moves the AB line under the machine by its distance to it.
	[Fact]
	public void LineShiftWithoutPilot()
	{
		using (var gps = Gps())
		using (var w = new MainWindow(() => { BackInfoPilot.PortAntenaNumber = gps.PortName; BackInfoPilot.ModesWorkSystem.Pilot = false; }))
		{
			AppFlags.JobOpen = true;
			BackInfoPilot.TypeOfGuie = TypesPoint.TypeCuves.AB;
			_LinePatron.LinePatron.LoadPatronFromTwoPoint(false, new TypesPoint.CPointF(0, 0), new TypesPoint.CPointF(0, 100));
			Tick(w, () => GpsHelperComun.Status.SignAvailable);
			// the machine 2.5 m right of the line, as the GPS block measured it
			_PatronGuieLine.PatronGuieLine.DistanciaBar = 2.5;
			w.Click("SendGuideDisable");
			Assert.Equal(2.5f, WorkSession.SessionState.DriftEast, 3);
			Assert.Equal(0f, WorkSession.SessionState.DriftNorth, 3);
			Assert.Equal(2.5f, _LinePatron.LinePatron.GetPointAFromCurrent().X, 3);
			Assert.Equal(0, w.Get<int>("busyCount"));
		}
	}

	[Fact]
	public void SteeringMessagesAreShownLoggedAndReported()
	{
		using (var steering = DeviceStandIn.Start("steering"))
		using (var w = new MainWindow(() => { Pilot(steering, BackInfoPilot.Pilot.TypePilot.CANSteer)(); BackInfoPilot.Pilot.EnableNumberInMsn = true; }))
		{
			Linked(w);
			var guru = w.Get<GuruCom>("guruCom");
			// engage without a guide line: the controller answers steering message 1
			guru.flexCAN.WriteFrame(GuruCom.AgcCommands.PGN_AUTOGUIDE_COMMAND, 19, 255, 255, uint.MaxValue);
			Tick(w, () => HeaderMessage.Showing, 3000);
			// the shipped table (data/Pro) has a line, with no text, for every number
			Assert.Equal("1: ", w.Get<_LabelGl.LabelGl>("headerLabelGl").Text);
			Assert.Empty(ReportBuffer.Messages);   // the log is off
			w.Get<CheckBox>("modeCheckBox").Checked = true;
			w.Click("OnMessageFilterChanged");
			guru.flexCAN.WriteFrame(GuruCom.AgcCommands.PGN_AUTOGUIDE_COMMAND, 19, 255, 255, uint.MaxValue);
			Tick(w, () => ReportBuffer.Messages.Count > 0, 3000);
			Assert.Equal(new[] { 1 }, ReportBuffer.Messages);
			// The seed buffer (page 1) brings the controller's set point, hundredths of km/h
			Tick(w, () => SteerStatus.Data.SpeedSetPoint == 800, 3000);
			Assert.Equal(800, SteerStatus.Data.SpeedSetPoint);
			// the mode panel's report lists it too
			int reported = -1;
			Modal<_ReportInfo.ReportInfo>(() => w.Click("ShowMessageReport"), f => { reported = f.ListReport.Items.Count; KeypadTests.Press(f, "OK"); });
			Assert.Equal(1, reported);
			// a tap on the message strip shows the other list
			var strip = w.Get<_ZalratixMsnListGl.ZalratixMsnListGl>("msnListGl");
			KeypadTests.Click(strip);
			Assert.Equal(0, strip.ListMsnIndex);
			Assert.Equal(strip.ListMsn[0].BackColor, strip.BackColor);
			Assert.Equal(strip.ListMsn[0].MsnTxtCurrent, strip.Text);
			// the report lists it; DEL clears the log
			int listed = -1;
			Modal<_ReportInfoMax7.ReportInfoMax7>(() => w.Click("OnReportClick"), f => { listed = f.ListReport.Items.Count; KeypadTests.Press(f, "DEL"); });
			Assert.Equal(1, listed);
			Assert.Empty(ReportBuffer.Messages);
		}
	}

	[Fact]
	public void ReplayOfARecordedGpsFile()
	{
		Install("Data/NmeaSimulative/str-8682696201.nus", string.Concat(Enumerable.Repeat(Nmea("GPGGA,120000.00,2527.60000,S,04918.60000,W,4,12,0.8,100.0,M,0.0,M,,")
			+ Nmea("GPRMC,120000.00,A,2527.60000,S,04918.60000,W,10.000,90.0,141226,,,A"), 50)));
		_NmeaUbloxComSms.NmeaUbloxComSms.Setup.PathWorks = null;   // as on a fresh start
		using (var w = new MainWindow(() => BackInfoPilot.TypeAntena = 5))
		{
			Assert.True(RuntimeFlags.SimulatorActive);
			Tick(w, () => GpsHelperComun.Speed.Value > 18f, 4000);
			Assert.Equal(18.52f, GpsHelperComun.Speed.Value, 2);
		}
	}

	[Fact]
	public void CanSteeringDemoFeedsThePosition()
	{
		using (var steering = DeviceStandIn.Start("steering", "demo=1", "speed=6"))
		using (var w = new MainWindow(() => { Pilot(steering, BackInfoPilot.Pilot.TypePilot.CANSteer)(); _BackInfoCanSteer.BackInfoCanSteer.DemoMode = 1; }))
		{
			Assert.True(RuntimeFlags.UseSimulatorCanSteer);
			Tick(w, () => Math.Abs(GpsHelperComun.Speed.Value - 6f) < 0.1f, 5000);
			Assert.Equal(6f, GpsHelperComun.Speed.Value, 1);
		}
	}

	static string Nmea(string body)
	{
		return "$" + body + "*" + _FuncionesRS232.CFuncionesRS232.ChecksumNMEAGenerar("$" + body + "*00") + "\r\n";
	}
}
