using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using _BackInfoPilot;
using _GpsHelperComun;
using Microsoft.Win32;
using Xunit;

// Main-window jobs of the work, the job maps and the guide: the window behind the licence check
// (tests/Helpers/MainWindow.cs), its handlers called as their keys and the refresh timer call them.
public class MainWindowWorkTests : IDisposable
{
	readonly string dir = Path.Combine(Path.GetTempPath(), "work-" + Guid.NewGuid().ToString("N"));
	MainWindow w;

	public MainWindowWorkTests()
	{
		Directory.CreateDirectory(dir);
		GuidanceFlags.MappingRunning = GuidanceFlags.WorkRunning = GuidanceFlags.df = false;
		AppFlags.JobOpen = AppFlags.StartRequested = AppFlags.SavePending = false;
		_MapJobJr.MapJobJr.LimitCapacityReached = false;
		_SeedCom.SeedCom.MachineInfo.IsSeeding = false;
		_SwicherRs232Com.SwicherRs232Com.Status.Master = _MasterFlowRs232Com.MasterFlowRs232Com.Status.Master = false;
	}

	public void Dispose()
	{
		if (w != null) w.Dispose();
		try { Directory.Delete(dir, true); } catch (IOException) { }
		foreach (string f in Directory.GetFiles(Path.GetDirectoryName(dir), Path.GetFileName(dir) + "str*")) File.Delete(f);
	}

	// A started terminal with a GPS fix, its job folder in `dir`; `settings` as in MainWindow.
	MainWindow Open(Action settings = null)
	{
		w = new MainWindow(() =>
		{
			BackInfoPilot.ValoresFabrica();
			AppFlags.JobFolder = dir;
			if (settings != null) settings();
		});
		Fix();
		return w;
	}

	static void Fix()
	{
		GpsHelperComun.Status.ThereIsComm = GpsHelperComun.Status.SignAvailable = true;
	}

	static string Hidden(int id)
	{
		return (string)typeof(MainForm).Assembly.GetType("StringTable").GetMethod("Get", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { id });
	}

	// A file of job Map0 as MainForm.GuideFiles names it: folder + separator + job + suffix, both hidden
	// strings (a name beside the folder while they are placeholders).
	string JobFile(int suffix)
	{
		return dir + Hidden(-868258962) + "Map0" + Hidden(suffix);
	}

	void Ticks(int n)
	{
		for (int i = 0; i < n; i++) w.Call("OnRefreshTimerTick", w.Form, EventArgs.Empty);
		Fix();
	}

	// Ticks (as the refresh timer) until `done`, at most `ms`.
	void TickUntil(Func<bool> done, int ms = 8000)
	{
		var watch = System.Diagnostics.Stopwatch.StartNew();
		while (!done() && watch.ElapsedMilliseconds < ms)
		{
			Ticks(1);
			Application.DoEvents();
			System.Threading.Thread.Sleep(20);
		}
	}

	// A key held down `ms` ago (the press as mainGlView.ProcessMouseDown makes it).
	static void Hold(_OpenGLControl.OpenGLControl key, int ms)
	{
		key.Capture = true;
		key.PressedTickCount = Environment.TickCount - ms;
	}

	static void Answer<T>(Action<T> answer, Action show) where T : Form
	{
		KeypadTests.WhileModal(answer, show);
	}

	static void Button(Form form, string name)
	{
		KeypadTests.Click(form.Controls.Find(name, true)[0]);
	}

	[Fact]
	public void InfoKeysCycleWhatTheyShow()
	{
		Open(() => BackInfoPilot.ModesWorkSystem.MonitorSeed = true);
		var speed = w.Get<_KeyMultiInfoGl.KeyMultiInfoGl>("keyInfoPanelE");
		var seed = w.Get<_KeyMultiInfoGl.KeyMultiInfoGl>("keyInfoPanelG");
		var area = w.Get<_KeyMultiInfoGl.KeyMultiInfoGl>("hectaresPanel");
		var ld = w.Get<_KeyMultiInfoGl.KeyMultiInfoGl>("densityDisplayPanel");
		int areaBefore = area.ItemIndex, ldBefore = ld.ItemIndex;
		w.Click("OnSpeedModeClick");
		w.Click("OnMonitorSeedClick");
		w.Click("OnRotateClick");
		w.Click("CycleLdItem");
		Assert.Equal(2, speed.ItemIndex);
		Assert.Equal(1, seed.ItemIndex);
		Assert.Equal((areaBefore + 1) % area.ItemCount, area.ItemIndex);
		Assert.Equal((ldBefore + 1) % ld.ItemCount, ld.ItemIndex);
	}

	[Fact]
	public void ManualSpeedOnAndSteps()
	{
		Open(() => BackInfoPilot.SpeedManualEnableFuntion = true);
		BackInfoPilot.SpeedManualValue = 0f;
		Hold(w.Get<_KeyMultiInfoGl.KeyMultiInfoGl>("keyInfoPanelE"), 3000);
		TickUntil(() => BackInfoPilot.SpeedManualMode, 3000);
		Assert.True(BackInfoPilot.SpeedManualMode);
		Assert.True(w.Get<_KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl>("simpleInfoAo").Visible);
		w.Click("OnSpeedUpClick");
		w.Click("OnSpeedUpClick");
		w.Click("OnSpeedDownClick");
		Assert.Equal(0.5f, BackInfoPilot.SpeedManualValue);
	}

	[Fact]
	public void HoldingTheAreaKeyResetsTheHourlyRate()
	{
		Open();
		var area = w.Get<_KeyMultiInfoGl.KeyMultiInfoGl>("hectaresPanel");
		area.ItemIndex = 1;
		var info = w.Get<_SeriInfoPilot.SeriInfo>("infoStore");
		info.MainInfoCompu.LoteMap.Hectareas = 4.5f;
		// an hour of work before the reset
		AreaRate.HectaresPerHour = 3f;
		AreaRate.ElapsedMs = 3600000;
		_MapJobJr.MapJobJr.Hectareas = 45000f;
		Hold(area, 3000);
		TickUntil(() => AreaRate.HectaresPerHour == 0f, 3000);
		Assert.Equal(0f, AreaRate.HectaresPerHour);
		Assert.Equal(4.5f, AreaRate.StartHectares);
		// 0.1 ha in the 36 s worked since: 10 ha/h, on item 1
		GuidanceFlags.MappingRunning = true;
		_MapJobJr.MapJobJr.Hectareas = 46000f;
		AreaRate.LastTick = Environment.TickCount - 36000;
		w.Call("UpdateAreaMeasure");
		w.Call("RefreshPanels", true);
		Assert.InRange(AreaRate.HectaresPerHour, 9.9f, 10f);
		Assert.Equal(AreaRate.HectaresPerHour.ToString("### ##0.0"), area.Text);
	}

	// The configuration files shipped next to the program (data): the refresh timer's slow
	// block saves and closes the window once either is missing four runs in a row.
	[Fact]
	public void ShippedConfigurationFilesKeepTheWindowOpen()
	{
		Open(() => BackInfoPilot.ModesWorkSystem.Pilot = true);
		bool closing = false;
		Answer<CMensajesFP.CMensajeOK>(f => { closing = true; KeypadTests.Press(f, "OK"); }, () => Ticks(5 * w.Get<int>("colorPhase")));
		Assert.False(closing);
		Assert.False(w.Form.IsDisposed);
	}

	[Fact]
	public void WorkStartsAndStopsFromTheKeyTheTriggersAndTheModules()
	{
		using (var sw = DeviceStandIn.Start("switch", "master=1"))
		using (var mf = DeviceStandIn.Start("masterflow", "master=1"))
		{
			Open(() =>
			{
				BackInfoPilot.PlayStopAutoEnable = BackInfoPilot.PlayStopExternEnable = true;
				// no seed module: the test says when it seeds
				BackInfoPilot.ModesWorkSystem.MonitorSeed = false;
				BackInfoPilot.ModuleSwichera1 = ModuleSwichera.UseType1;
				BackInfoPilot.PortModuleSwicheraNumber = sw.PortName;
				BackInfoPilot.PortModuleMFRNumber = mf.PortName;
			});
			w.Call("CreateNewJob", "Map0");
			// the switch box's master switch is on: work starts
			TickUntil(() => GuidanceFlags.MappingRunning);
			Assert.True(GuidanceFlags.MappingRunning && GuidanceFlags.WorkRunning);
			// the key stops it
			w.Click("OnPlayStopClick");
			Assert.False(GuidanceFlags.MappingRunning);
			Assert.True(AppFlags.SavePending);
			// the key arms it; the seed monitor's trigger pauses and resumes recording
			w.Click("OnPlayStopClick");
			Ticks(1);
			Assert.True(GuidanceFlags.MappingRunning);
			Assert.False(GuidanceFlags.WorkRunning);
			_SeedCom.SeedCom.MachineInfo.IsSeeding = true;
			TickUntil(() => GuidanceFlags.WorkRunning, 3000);
			Assert.True(GuidanceFlags.WorkRunning);
			// the seed panel's stop and play
			var panel = w.Get<_PanelSeedTopGl.PanelSeedTopGl>("seedPanelTop");
			Raise(panel, "OnStopTrigger");
			Assert.False(GuidanceFlags.MappingRunning);
			Raise(panel, "OnPlayTrigger");
			Ticks(1);
			Assert.True(GuidanceFlags.MappingRunning);
			w.Click("OnPlayStopClick");
			// the master/flow module's master switch (on) starts it
			w.Call("ApplyPortState", false, false, false);
			BackInfoPilot.ModuleMFRMode1 = ModuleMFRMode.Master;
			w.Call("ApplyConfiguration");
			w.Call("ApplyPortState", true, true, true);
			TickUntil(() => GuidanceFlags.MappingRunning);
			Assert.True(GuidanceFlags.MappingRunning);
		}
	}

	// A tap at (x, y) on the form, as WinForms delivers it: MouseDown, Click, MouseUp.
	void Tap(int x, int y)
	{
		var e = new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
		w.Call("OnMapMouseDown", w.Form, e);
		w.Call("HandleClickEvent", w.Form, e);
		w.Call("HandleMouseUpCamera", w.Form, e);
	}

	static void Raise(object control, string method)
	{
		control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
	}

	[Fact]
	public void JobManagementMakesOpensAndKeepsJobs()
	{
		Open();
		Func<Action<_GestionMapPilot.GestionMapPilot>, bool> manage = choose =>
		{
			Answer<_GestionMapPilot.GestionMapPilot>(f => { choose(f); Button(f, "btnOk"); }, () => w.Call("OpenMapManagementDialog", w.Form, EventArgs.Empty));
			return AppFlags.JobOpen;
		};
		Assert.True(manage(f => Button(f, "btnJobNew")));
		Assert.Equal("Map0", BackInfoPilot.FileToJob);
		Assert.True(File.Exists(Path.Combine(dir, "Map0.map")));
		// a new job, then the first one opened again, with a range
		Assert.True(manage(f => Button(f, "btnJobNew")));
		Assert.Equal("Map1", BackInfoPilot.FileToJob);
		// the job key shows it from the next refresh
		Ticks(1);
		Assert.Equal("Map1", w.Get<_KeyMultiInfoGl.KeyMultiInfoGl>("keyInfoPanelC").Text);
		Assert.True(manage(f =>
		{
			((ListBox)f.Controls.Find("lstJobs", true)[0]).SelectedItem = "Map0";
			Button(f, "btnJobOpen");
			f.Controls.Find("txtRange", true)[0].Text = "R1";
			Button(f, "btnRange");
		}));
		Assert.Equal("Map0", BackInfoPilot.FileToJob);
		Assert.Equal("R1", w.Get<_SeriInfoPilot.SeriInfo>("infoStore").MainInfoCompu.NameRange);
		// kept
		Assert.True(manage(f => Button(f, "btnJobKeep")));
		Assert.Equal("Map0", BackInfoPilot.FileToJob);
	}

	[Fact]
	public void HoldingTheJobKeyCopiesTheJobToTheUsbDrive()
	{
		string usb = Path.Combine(dir, "usb");
		Directory.CreateDirectory(usb);
		Open(() => BackInfoPilot.DriveUSB = usb);
		w.Call("CreateNewJob", "Map0");
		// the files the copy takes: job name + a hidden-string pattern
		string name = "Map0" + Hidden(-868256245), sep = Hidden(-868258962);
		File.WriteAllText(Path.Combine(dir, name), "job");
		var key = w.Get<_KeyMultiInfoGl.KeyMultiInfoGl>("keyInfoPanelC");
		string copy = usb + sep + "Map0" + sep + name;
		// a short press is a click, not a copy
		bool asked = false;
		Hold(key, 500);
		Answer<CMensajesFP.CMensajeOK>(f => { asked = true; KeypadTests.Press(f, "No"); }, () => Ticks(40));
		Assert.False(asked);
		Assert.True(key.Capture);
		Hold(key, 3000);
		Answer<CMensajesFP.CMensajeOK>(f => KeypadTests.Press(f, "Si"), () => TickUntil(() => File.Exists(copy), 5000));
		Assert.Equal("job", File.ReadAllText(copy));
	}

	// The machine's point moved to (x, y), as the GPS block (UpdateCurrentPoint) takes it when the
	// position comes from the pilot (no NMEA frame to wait for).
	void At(float x, float y)
	{
		AppFlags.ReadInfoGpsMode = BackInfoPilot.ModeReadInfoGps.OnlyPilot;
		GpsHelperComun.Points.End = new TypesPoint.CPointF(x, y);
		w.Call("UpdateCurrentPoint");
	}

	[Fact]
	public void GuidePointsMakeTheLineTheCurveAndTheHeadingLine()
	{
		using (var steering = DeviceStandIn.Start("steering"))
		{
			using (RegistryKey key = Registry.Users.CreateSubKey(_FlexCan.FlexCanAdapter.SettingsKey))
				key.SetValue("PortName", steering.PortName);
			Open(() =>
			{
				BackInfoPilot.ModesWorkSystem.Pilot = true;
				BackInfoPilot.ModesWorkSystem.MonitorSeed = false;
				BackInfoPilot.Pilot.PatronGuie.TypeProcess1 = BackInfoPilot.Pilot.PatronGuie.TypeProcess.SendAb;
				BackInfoPilot.TypeOfGuie = TypesPoint.TypeCuves.Curvas;
			});
			w.Call("CreateNewJob", "Map0");
			_GuruCom.GuruCom.Status.ThereIsCommPilot = true;
			// the line file the pilot is sent: named by hidden strings (separator, suffix)
			string ln0 = Path.Combine(dir, "Map0.ln0"), sent = JobFile(-868257983);
			System.Diagnostics.Process.Start("ln", "-s " + ln0 + " " + sent).WaitForExit();
			// AB line with the pilot: A, then B; the line's records go to the controller
			At(0f, 0f);
			w.Click("ApplyGuieTypeAction");
			Assert.True(_LinePatron.LinePatron.Status.IsProcessLine);
			At(0f, 100f);
			byte[] data = null;
			bool error = true;
			Answer<_PilotSendTpFromBuff.PilotSendTpFromBuff>(f =>
			{
				data = (byte[])typeof(_PilotSendTpFromBuff.PilotSendTpFromBuff).GetField("data", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);
				f.FormClosed += (s, e) => error = f.ResuError;
			}, () => w.Click("ApplyGuieTypeAction"));
			Assert.True(_LinePatron.LinePatron.Status.IsLineABLoad());
			Assert.True(AppFlags.GuideActive);
			Assert.Equal(File.ReadAllBytes(ln0), data);
			Assert.True(data.Length >= 69);
			Assert.False(error);
			// curve: A, the path, B; the pattern is saved with the job and its parallels made
			BackInfoPilot.TypeOfGuie = TypesPoint.TypeCuves.Mat;
			RuntimeFlags.PilotEnabled = false;
			At(10f, 0f);
			w.Click("ApplyGuieTypeAction");
			Assert.True(_CurvesMat.CurvesMat.Status.IsProcessCurve);
			for (int i = 1; i <= 20; i++) At(10f + i * i * 0.2f, i * 5f);
			w.Click("ApplyGuieTypeAction");
			Assert.True(File.Exists(Path.Combine(dir, "Map0.cur")));
			Assert.True(_CurvesMat.CurvesMat.Status.ThereIsCurve);
			// heading line with the pilot steering
			RuntimeFlags.PilotEnabled = true;
			BackInfoPilot.Pilot.PatronGuie.TypeProcess1 = BackInfoPilot.Pilot.PatronGuie.TypeProcess.AutoSteering;
			BackInfoPilot.TypeOfGuie = TypesPoint.TypeCuves.Refuerzo;
			w.Click("ApplyGuieTypeAction");
			Assert.Equal(TypesPoint.TypeCuves.HeadingLine, BackInfoPilot.TypeOfGuie);
			Assert.Equal(6, _MapJobJr.MapJobJr.MainFileHeader.TypeGuie);
		}
	}

	// An AB line for the job, without the pilot.
	void Line()
	{
		BackInfoPilot.TypeOfGuie = TypesPoint.TypeCuves.Curvas;
		At(0f, 0f);
		w.Click("ApplyGuieTypeAction");
		At(0f, 100f);
		w.Click("ApplyGuieTypeAction");
	}

	[Fact]
	public void GuideTypeChosenLoadsItsJobFiles()
	{
		Open(() => BackInfoPilot.ModesWorkSystem.MonitorSeed = false);
		w.Call("CreateNewJob", "Map0");
		Line();
		var guide = w.Get<_KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl>("keyInfoGl");
		// holding the guide key saves the line and offers the types
		Hold(guide, 2000);
		TickUntil(() => w.Get<_KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl>("simpleInfoZ").Visible, 3000);
		Assert.True(File.Exists(Path.Combine(dir, "Map0.pme")));
		w.Click("SetGuieModeCurve");
		Assert.Equal(TypesPoint.TypeCuves.Mat, BackInfoPilot.TypeOfGuie);
		Assert.Equal(2, guide.ItemIndex);
		Assert.False(w.Get<_KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl>("simpleInfoZ").Visible);
		// back to the line: it is read from the job's files (the guide file named by a hidden id)
		_LinePatron.LinePatron.ClearAllList();
		File.WriteAllText(JobFile(-868257938), "");
		w.Click("SetGuieModeLine");
		Assert.Equal(TypesPoint.TypeCuves.Curvas, BackInfoPilot.TypeOfGuie);
		Assert.Equal(1, guide.ItemIndex);
		Assert.True(_LinePatron.LinePatron.Status.IsLineABLoad());
		Assert.True(AppFlags.GuideActive);
	}

	[Fact]
	public void CancelDropsThePointATaken()
	{
		Open(() => BackInfoPilot.ModesWorkSystem.MonitorSeed = false);
		w.Call("CreateNewJob", "Map0");
		BackInfoPilot.TypeOfGuie = TypesPoint.TypeCuves.Curvas;
		w.Click("ApplyGuieTypeAction");
		var cancel = w.Get<_OpenGLControl.OpenGLControl>("glControl2");
		Assert.True(cancel.Visible && AppFlags.GuideLoadActive);
		w.Click("CancelAllLoads");
		Assert.False(_LinePatron.LinePatron.Status.IsProcessLine);
		Assert.False(cancel.Visible || AppFlags.GuideLoadActive);
		BackInfoPilot.TypeOfGuie = TypesPoint.TypeCuves.Mat;
		w.Click("ApplyGuieTypeAction");
		w.Click("CancelAllLoads");
		Assert.False(_CurvesMat.CurvesMat.Status.IsProcessCurve);
	}

	[Fact]
	public void HeadlandCapturedOnASideWithItsSummary()
	{
		Open(() => BackInfoPilot.ModesWorkSystem.MonitorSeed = false);
		w.Call("CreateNewJob", "Map0");
		var key = w.Get<_KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl>("simpleInfoI");
		// first press: the sides are offered; a side starts the capture
		w.Click("ProcessHeadWithSummary");
		Assert.Equal(1, key.ItemIndex);
		Assert.True(w.Get<_KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl>("simpleInfoK").Visible);
		At(0f, 0f);
		w.Click("SelectReferenceCurveOne");
		Assert.Equal(TypesPoint.TypeReferToGenerateCurve.Derecho, CurveSettings.ReferSide);
		Assert.True(_LinePatron.LinePatron.Status.IsProcessHead);
		// cancel, then again to the end, round a field
		w.Click("CancelHeadLoad");
		Assert.False(_LinePatron.LinePatron.Status.IsProcessHead);
		Assert.Equal(0, key.ItemIndex);
		w.Click("ProcessHeadWithSummary");
		At(0f, 0f);
		w.Click("SelectReferenceCurveZero");
		for (int i = 1; i <= 40; i++) At(i <= 10 ? 0f : i <= 20 ? (i - 10) * 10f : i <= 30 ? 100f : 100f - (i - 30) * 10f, i <= 10 ? i * 10f : i <= 30 ? 100f - (i <= 20 ? 0 : (i - 20) * 10f) : 0f);
		string[] summary = null;
		Answer<InfoDialog>(f => { summary = f.Controls.OfType<Label>().Select(l => l.Text).ToArray(); KeypadTests.Press(f, "OK"); }, () => w.Click("ProcessHeadWithSummary"));
		Assert.Equal(3, summary.Length);
		Assert.NotEmpty(_MapJobJr.MapJobJr.ListPointsHead);
		Assert.Equal(_LinePatron.LinePatron.ListPointsHead, _MapJobJr.MapJobJr.ListPointsHead);
		Assert.Equal(0, key.ItemIndex);
	}

	[Fact]
	public void FlagDroppedAtTheMachineIsSavedWithTheJob()
	{
		Open(() => BackInfoPilot.ModesWorkSystem.MonitorSeed = false);
		w.Call("CreateNewJob", "Map0");
		At(5f, 7f);
		w.Click("OnSaveFlagClick");
		// at the working point (the virtual antenna's, when it is on)
		TypesPoint.CPointF p = FlagIndex.OptionsGuide;
		Assert.Equal(new[] { p.X, p.Y }, _FlagGl.FlagGl.ListBanderas.Select(f => new[] { f.X, f.Y }).Single());
		using (var r = new BinaryReader(File.OpenRead(Path.Combine(dir, "Map0.flg"))))
			Assert.Equal(new object[] { 1, p.X, p.Y }, new object[] { r.ReadInt32(), r.ReadSingle(), r.ReadSingle() });
		// a new job starts without flags
		w.Call("CreateNewJob", "Map1");
		Assert.Empty(_FlagGl.FlagGl.ListBanderas);
	}

	[Fact]
	public void PrescriptionMinimapShowsTheDoseUnderTheMachine()
	{
		Open(() => BackInfoPilot.ModesWorkSystem.MonitorSeed = false);
		w.Call("CreateNewJob", "Map0");
		GpsHelperComun.Setup.LLAref.Longitude = -60.5;
		GpsHelperComun.Setup.LLAref.Latitude = -33.2;
		// a prescription map: west zone dose 100, east zone 200
		var zones = new System.Collections.Generic.List<NetTopologySuite.Features.Feature>();
		for (int i = 0; i < 2; i++)
		{
			double x = -60.5 + i * 0.001;
			var zone = new NetTopologySuite.Geometries.GeometryFactory().ToGeometry(new NetTopologySuite.Geometries.Envelope(x, x + 0.001, -33.2, -33.199));
			zones.Add(new NetTopologySuite.Features.Feature(zone, new NetTopologySuite.Features.AttributesTable { { "DOSIS", 100.0 * (i + 1) } }));
		}
		NetTopologySuite.IO.Esri.Shapefile.WriteAllFeatures(zones, Path.Combine(dir, "Lote.shp"));
		_ShpAppJr.ShpAppJr.PathWorks = dir;
		_ShpAppJr.ShpAppJr.DosisCol = 0;
		BackInfoPilot.MapAppFile = "Lote";
		var map = w.Get<_MiniMapGl.MiniMapGl>("miniMap");
		w.Click("OnMiniMapShowClick");
		Assert.True(map.Visible);
		w.Click("OnReferenceViewClick");
		Assert.True(map.ToReferenceToGps && _ShpAppJr.ShpAppJr.ToReferenceToGps);
		// the machine in the east zone (the render loop places it): in set-point mode its dose rules
		map.GpsX = 140f;
		map.GpsY = 50f;
		BackInfoPilot.VariModeConsigna = _BackInfoPilot.ModeConsigna.Manual;
		w.Call("ToggleConsignaMode", w.Form, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
		Assert.Equal(_BackInfoPilot.ModeConsigna.Auto, BackInfoPilot.VariModeConsigna);
		Ticks(3);
		Assert.Equal(200f, AppFlags.CurrentDosis);
		float zoom = _ShpAppJr.ShpAppJr.ZoomGrf;
		w.Click("OnMapZoomInClick");
		Assert.Equal(zoom * 1.3f, _ShpAppJr.ShpAppJr.ZoomGrf, 3);
		w.Click("OnMapZoomOutClick");
		Assert.Equal(zoom, _ShpAppJr.ShpAppJr.ZoomGrf, 3);
		w.Click("OnReferenceViewClick");
		Assert.False(map.ToReferenceToGps);
		w.Click("OnMiniMapHideClick");
		Assert.False(map.Visible);
	}

	[Fact]
	public void ThreeDViewZoomCameraDragResetAndLighting()
	{
		Open();
		BackInfoPilot.Zoom = 100;
		// taps on the zoom keys (c_Pp5 at 947, 268, c_Pp1 at 877, 268), which lie on their frame
		Tap(980, 290);
		Assert.Equal(Math.Min(100 * BackInfoPilot.ZoomMulti, BackInfoPilot.ZoomMin), BackInfoPilot.Zoom, 3);
		Assert.Equal((float)BackInfoPilot.Zoom, _MapJobJr.MapJobJr.ZoomGeneral);
		Tap(910, 290);
		Assert.Equal(100.0, BackInfoPilot.Zoom, 3);
		float pitch = BackInfoPilot.Rendering.CameraVertAngleConst;
		// a drag on the map (where no key is) turns the camera; reset puts it back
		w.Call("OnMapMouseDown", w.Form, new MouseEventArgs(MouseButtons.Left, 1, 400, 560, 0));
		w.Call("HandleMouseUpCamera", w.Form, new MouseEventArgs(MouseButtons.Left, 1, 430, 550, 0));
		Assert.Equal(30f, w.Get<float>("cameraYawBase"));
		Assert.Equal(pitch - 10f, w.Get<float>("cameraPitchBase"));
		Assert.True(w.Get<_KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl>("simpleInfoG").Visible);
		w.Click("ResetCameraAngle");
		Assert.Equal(0f, w.Get<float>("cameraYawBase"));
		Assert.Equal(pitch, w.Get<float>("cameraPitchBase"));
		// the other camera: flat
		w.Click("ToggleCameraView");
		Assert.Equal(0f, w.Get<float>("cameraPitchBase"));
		w.Click("ToggleCameraView");
		// day / night, kept by the periodic refresh
		BackInfoPilot.ModeLightingMap = _BackInfoPilot.ModeLighting.Day;
		w.Call("RefreshPanels", true);
		w.Click("ToggleLightingMode");
		w.Call("RefreshPanels", true);
		Assert.Equal(_BackInfoPilot.ModeLighting.Night, BackInfoPilot.ModeLightingMap);
		w.Click("ToggleLightingMode");
		Assert.Equal(_BackInfoPilot.ModeLighting.Day, BackInfoPilot.ModeLightingMap);
	}

	[Fact]
	public void SaveEverythingAndExit()
	{
		Open(() => BackInfoPilot.ModesWorkSystem.MonitorSeed = false);
		w.Call("CreateNewJob", "Map0");
		w.Get<_SeriInfoPilot.SeriInfo>("infoStore").MainInfoCompu.LoteMap.Hectareas = 2.5f;
		BackInfoPilot.Zoom = 123;
		// the window's two threads, as they run until told to stop
		w.Set("backgroundThread", Loop(() => (bool)typeof(MainForm).GetField("closingJob", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null)));
		w.Set("BackgroundThread", Loop(() => w.Get<bool>("Closing")));
		// "No": saved, still running
		Answer<CMensajesFP.CMensajeOK>(f => KeypadTests.Press(f, "No"), () => w.Click("OnAutoSaveTick"));
		Assert.False(w.Form.IsDisposed);
		Answer<CMensajesFP.CMensajeOK>(f => KeypadTests.Press(f, "Si"), () => w.Click("OnAutoSaveTick"));
		Assert.True(w.Form.IsDisposed);
		Assert.False(AppFlags.JobOpen);
		BackInfoPilot.Zoom = 1;
		BackInfoPilot.GetInfoFromRegistry(Hidden(-868259438), true);
		Assert.Equal(123.0, BackInfoPilot.Zoom, 3);
		var info = new _SeriInfoPilot.SeriInfo(AppFlags.DirAppCsv);
		info.Load("Map0");
		Assert.Equal(2.5f, info.MainInfoCompu.LoteMap.Hectareas);
		typeof(MainForm).GetField("closingJob", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
		w = null;
	}

	static System.Threading.Thread Loop(Func<bool> stop)
	{
		var t = new System.Threading.Thread(() => { while (!stop()) System.Threading.Thread.Sleep(10); });
		t.Start();
		return t;
	}
}
