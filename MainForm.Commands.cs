/*
 * Holds the main form's command handlers and the routines behind them: working out runtime mode
 * flags from stored settings, opening and closing every communication port, and creating, saving
 * and closing jobs. ApplyModeSettings turns BackInfoPilot settings into RuntimeFlags, AppFlags and
 * GuidanceFlags values, and ApplyPortState then opens or closes each port according to those
 * flags. Long operations raise the static busyCount, usually followed by a 200 ms sleep, and lower
 * it when they finish. OnNewJobClick shows the required order: close ports, save and close the
 * job, reconfigure, reapply the mode and configuration, reopen the job, then reopen the ports.
 * ValidateWorkStart gates most actions and shows a message for each check that fails.
 */
using System;
using System.Threading;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using _GetStringIdiomaLight;
using _BackInfoPilot;
using _BackInfoShpApp;
using _CargarNum;
using _OtherConfPilot;

using _MapJobJr;
using _GuruCom;
using _SeedCom;
using _NmeaUbloxComSms;
using _BackInfoSeed;
using _SyncArrayToModule;
using _VirtualAntenna;
using _GpsHelperComun;
using _MachineGl;
using _BackInfoCanSteer;
using _LinePatron;
using _CurvesMat;
using _FlagGl;
using _SimuGPSsms;
using _MapCsv;
using _ShpAppJr;
using _SwicherRs232Com;
using _KeyMultiInfoSimpleGl;

public sealed partial class MainForm : System.Windows.Forms.Form
{
    /// <summary>
    /// Every derived flag is first set to a default and then overridden step by step, so later
    /// steps see earlier results. PilotEnabled is read by the heading choice and by
    /// RenderProofDataIn. SimulatorActive is read by Sim.Enable, by ReadInfoGpsMode and by the
    /// heading choice. Reordering these blocks changes the outcome.
    /// </summary>
    private void ApplyModeSettings()
    {
        SeedCom.EnableModulo = false;
        GuidanceFlags.EnableModulePilot = false;
        GuidanceFlags.EnableModuleSeed = true;
        this.miniMap.Visible = (false);
        AppFlags.StatusDataCan = false;
        MachineGl.SectionsToUse = false;
        AppFlags.SectionControlEnabled = false;
        MapJobJr.Setup.SectionsToUse = false;
        MapJobJr.ProcessSects.ModeAuto = false;
        RuntimeFlags.RenderingPilot = false;
        RuntimeFlags.RenderingSeed = false;
        RuntimeFlags.RenderingApp = false;
        // Together with the next test, this leaves PilotEnabled equal to ModesWorkSystem.Pilot.
        RuntimeFlags.PilotEnabled = true;
        RuntimeFlags.PilotActive = false;
        if (!BackInfoPilot.ModesWorkSystem.Pilot)
        {
            RuntimeFlags.PilotEnabled = false;
        }
        RuntimeFlags.SimulatorActive = false;
        int antennaType = Convert.ToInt32(BackInfoPilot.TypeAntena);
        // Antenna types above 4 select simulator mode. The number appended to the file name is the
        // type minus 4; for example, TypeAntena 6 loads the table prefix followed by "2".
        if (antennaType > 4)
        {
            bool reloadFile = false;
            // The comparison uses the raw type, before the 4 is subtracted, and this method does
            // not update lastTypeAntena.
            if (this.lastTypeAntena != antennaType)
            {
                reloadFile = true;
            }
            // Copies the simulator options into the simulator object and into the two check boxes
            // before the file is loaded.
            NmeaUbloxComSms.Sim.AutoRef = BackInfoPilot.SimulatorAutoRef;
            this.autoSteerCheckBox.Checked = BackInfoPilot.SimulatorContinue;
            this.manualSteerCheckBox.Checked = BackInfoPilot.SimulatorAutoRef;
            antennaType -= 4;
            // The file is under DirApp; ApplyConfiguration, which also sets this, runs after.
            NmeaUbloxComSms.Setup.PathWorks = AppFlags.DirApp;
            // The second argument asks for a reload only when the antenna type has changed.
            if (NmeaUbloxComSms.Sim.LoadFileForSimulator(StringTable.Get(-868269620) + Convert.ToString(antennaType), reloadFile))
            {
                RuntimeFlags.SimulatorActive = true;
                this.ReadSetPointGpsMessages();
            }
            else
            {
                // If the simulator file fails to load, the user is told, and the simulator stays
                // off because SimulatorActive remains false.
                this.MessageBox.MessageShow(StringTable.Get(-868259232), StringTable.Get(-868259234), GetStringIdiomaLight.GetString(490), GetStringIdiomaLight.GetString(15) + StringTable.Get(-868259395) + GetStringIdiomaLight.GetString(169));
                RuntimeFlags.SimulatorActive = false;
            }
        }
        else
        {
            // Outside simulator mode, the reader of any simulator file opened earlier is disposed.
            // The field itself is not set to null.
            RuntimeFlags.SimulatorActive = false;
            this.headerLabelGl.Text = string.Empty;
            if (NmeaUbloxComSms.Sim.StreamReaderVar != null)
            {
                NmeaUbloxComSms.Sim.StreamReaderVar.Dispose();
            }
        }
        // Sim.Enable ends up true when the simulator file loaded or when CAN steer demo mode
        // equals 1. The demo mode enables it even when no file was loaded.
        NmeaUbloxComSms.Sim.Enable = false;
        if (RuntimeFlags.SimulatorActive)
        {
            NmeaUbloxComSms.Sim.Enable = true;
        }
        RuntimeFlags.UseSimulatorCanSteer = false;
        if (BackInfoCanSteer.DemoMode == 1)
        {
            RuntimeFlags.UseSimulatorCanSteer = true;
            NmeaUbloxComSms.Sim.Enable = true;
        }
        // The GPS read mode comes from settings, unless either simulator is in use, in which case
        // it is forced to UseSimulator.
        AppFlags.ReadInfoGpsMode = BackInfoPilot.ModeReadInfoGps1;
        if ((RuntimeFlags.UseSimulatorCanSteer) || (RuntimeFlags.SimulatorActive))
        {
            AppFlags.ReadInfoGpsMode = BackInfoPilot.ModeReadInfoGps.UseSimulator;
        }
        // This runs after the simulator override. In simulator mode the first condition is
        // therefore false, and PilotActive is raised only by the Pilot work mode.
        if (AppFlags.ReadInfoGpsMode == BackInfoPilot.ModeReadInfoGps.OnlyPilot || BackInfoPilot.ModesWorkSystem.Pilot)
        {
            RuntimeFlags.PilotActive = true;
        }
        // Section control and automatic sections are switched on only when the section mode is
        // OnlyPilot. Otherwise they keep the false defaults set above.
        if (BackInfoPilot.ModeWorkSections1 == BackInfoPilot.ModeWorkSections.OnlyPilot)
        {
            GuidanceFlags.EnableModulePilot = true;
            AppFlags.SectionControlEnabled = true;
            MapJobJr.Setup.SectionsToUse = true;
            MachineGl.SectionsToUse = true;
            MapJobJr.ProcessSects.ModeAuto = true;
        }
        // When PlayStopAutoEnable is off, both module enables are cleared. This includes the Seed
        // default set at the start and any Pilot enable from the section block.
        if (!BackInfoPilot.PlayStopAutoEnable)
        {
            GuidanceFlags.EnableModulePilot = false;
            GuidanceFlags.EnableModuleSeed = false;
        }
        // Only Gps and CanSteer are handled. For any other heading source, AppFlags.HeadingMode
        // keeps whatever value it had before.
        switch (BackInfoPilot.SourceHeading1)
        {
            case BackInfoPilot.SourceHeading.Gps:
                AppFlags.HeadingMode = BackInfoPilot.SourceHeading.Gps;
                break;

            case BackInfoPilot.SourceHeading.CanSteer:
                AppFlags.HeadingMode = BackInfoPilot.SourceHeading.CanSteer;
                // A CanSteer heading falls back to GPS when the pilot is disabled or either
                // simulator is active.
                if ((!RuntimeFlags.PilotEnabled) || (RuntimeFlags.UseSimulatorCanSteer) || (RuntimeFlags.SimulatorActive))
                {
                    AppFlags.HeadingMode = BackInfoPilot.SourceHeading.Gps;
                }
                break;
        }
        AppFlags.RenderProofDataIn = false;
        if ((RuntimeFlags.PilotEnabled) && (BackInfoPilot.Menu.ShowBarLightErrorModulePilot))
        {
            AppFlags.RenderProofDataIn = true;
        }
        cameraPitchBase = BackInfoPilot.Rendering.CameraVertAngleConst;
    }

    private void OnRotateClick(object sender, System.EventArgs e)
    {
        this.hectaresPanel.RotateItem();
        this.RefreshPanels(true);
    }

    /// <summary>
    /// With the seed monitor mode on, the panel toggles between items 0 and 1. Without that mode,
    /// it is always forced back to item 0.
    /// </summary>
    private void OnMonitorSeedClick(object sender, System.EventArgs e)
    {
        if (BackInfoPilot.ModesWorkSystem.MonitorSeed)
        {
            if (this.keyInfoPanelG.ItemIndex == 0)
            {
                this.keyInfoPanelG.ItemIndex = 1;
            }
            else
            {
                this.keyInfoPanelG.ItemIndex = 0;
            }
        }
        else
        {
            this.keyInfoPanelG.ItemIndex = 0;
        }
        this.RefreshPanels(true);
    }

    /// <summary>
    /// Clears the in-memory map lists, guide lines, flags and curves. Nothing is written to disk
    /// here, so callers save first when needed.
    /// </summary>
    private void ClearAllWorkData()
    {
        MapJobJr.ClearAllLists();
        LinePatron.ClearAllList();
        FlagGl.ClearListBanderas();
        CurvesMat.ClearSystem();
    }

    /// <summary>
    /// Tries index 0, 1, 2 and so on, and returns the first name whose .map file is missing from
    /// JobFolder. For example, if the files for indexes 0 and 1 exist, the name built from index 2
    /// is returned. The loop ends only through the break; searching is never cleared.
    /// </summary>
    private string NextFileName()
    {
        string result = "";
        bool searching = true;
        int index = 0;
        while (searching)
        {
            result = "Map" + index.ToString(StringTable.Get(-868269807));
            if (!File.Exists(AppFlags.JobFolder + "\\" + result + ".map"))
            {
                break;
            }
            index++;
        }
        return result;
    }

    /// <summary>
    /// Flips the stored reference-to-GPS setting and copies the new value into the job map, so the
    /// two always match afterwards.
    /// </summary>
    private void OnToggleReferenceClick(object sender, System.EventArgs e)
    {
        BackInfoPilot.ShpJobToReferenceToGps = (!BackInfoPilot.ShpJobToReferenceToGps);
        MapJobJr.ToReferenceToGps = BackInfoPilot.ShpJobToReferenceToGps;
    }

    /// <summary>
    /// Saves the open job's lists and info file, then all settings to the registry, and then asks a
    /// yes/no question. Only on a yes does it shut down: ports closed, both background threads
    /// signalled and joined, job saved and closed, form closed. The joins block the UI thread until
    /// both threads end, so the job files are written only after they have stopped.
    /// </summary>
    private void OnAutoSaveTick(object sender, System.EventArgs e)
    {
        MainForm.busyCount += 1;
        Thread.Sleep(200);
        if (AppFlags.JobOpen)
        {
            MapJobJr.SaveListsToFileV1(true);
            this.infoStore.Save(BackInfoPilot.FileToJob);
        }
        BackInfoPilot.SaveToRegistry(StringTable.Get(-868259438));
        BackInfoSeed.SaveToRegistry();
        this.backInfoSeedToSyncro.SaveToRegistry();
        BackInfoShpApp.SaveToRegistry();
        if (this.ConfirmYesNoById(BackInfoPilot.Idioma, 58, 8))
        {
            this.ApplyPortState(false, false, false);
            MainForm.closingJob = true;
            MainForm.backgroundThread.Join();
            this.Closing = true;
            this.BackgroundThread.Join();
            this.SaveAndCloseJob();
            base.Close();
        }
        MainForm.busyCount -= 1;
    }

    private void OnSaveFlagClick(object sender, System.EventArgs e)
    {
        // Comm, signal and open job are always required here. The antenna check applies only when
        // the virtual antenna is enabled.
        if (this.ValidateWorkStart(false, false, false, true, !AppFlags.VirtualAntennaEnabled, true, true, true))
        {
            FlagGl.SumarBandera(FlagIndex.OptionsGuide);
            FlagGl.SaveToFile1(BackInfoPilot.FileToJob);
        }
    }

    private void OnNoOpClick(System.Object sender, System.EventArgs e)
    {
    }

    private void OnCameraOpenClick(object sender, System.EventArgs e)
    {
        // Any exception from launching the camera program is caught and reported with a message. A
        // missing cam.exe is reported without launching anything.
        try
        {
            if (File.Exists(AppFlags.DirApp + "\\" + "cam.exe"))
            {
                this.cameraBar.CamaraOpen(AppFlags.DirApp + "\\" + "cam.exe");
                this.cameraOpen = true;
                this.cameraPanel.Visible = (true);
            }
            else
            {
                this.ShowMessageById(59, 54);
            }
        }
        catch
        {
            this.ShowMessageById(69, 70);
        }
    }

    private void OnZoomOutClick(System.Object sender, System.EventArgs e)
    {
        // Dividing by ZoomMulti lowers Zoom, and ZoomMax acts as the floor. For example, Zoom 100
        // with ZoomMulti 2 gives 50, which is raised to 60 if ZoomMax is 60. The camera height and
        // the map zoom then take the result.
        BackInfoPilot.Zoom /= BackInfoPilot.ZoomMulti;
        if (BackInfoPilot.Zoom < BackInfoPilot.ZoomMax)
        {
            BackInfoPilot.Zoom = BackInfoPilot.ZoomMax;
        }
        this.cameraHeight = (float)BackInfoPilot.Zoom;
        MapJobJr.ZoomGeneral = this.cameraHeight;
    }

    private void OnZoomInClick(System.Object sender, System.EventArgs e)
    {
        // Multiplying raises Zoom, and ZoomMin acts as the ceiling, the mirror of the zoom-out
        // handler.
        BackInfoPilot.Zoom *= BackInfoPilot.ZoomMulti;
        if (BackInfoPilot.Zoom > BackInfoPilot.ZoomMin)
        {
            BackInfoPilot.Zoom = BackInfoPilot.ZoomMin;
        }
        this.cameraHeight = (float)BackInfoPilot.Zoom;
        MapJobJr.ZoomGeneral = this.cameraHeight;
    }

    private void OnNewJobClick(object sender, System.EventArgs e)
    {
        // This returns before busyCount is raised, so the count stays balanced when the action is
        // refused.
        if (GuidanceFlags.MappingRunning)
        {
            this.ShowMessageById(16, 59);
            return;
        }
        MainForm.busyCount += 1;
        Thread.Sleep(200);
        this.ApplyPortState(false, false, false);
        // SaveAndCloseJob clears JobOpen. The value is kept here so that, if a job was open, it
        // is reopened from FileToJob after the reconfiguration.
        bool iTrabajo = AppFlags.JobOpen;
        this.SaveAndCloseJob();
        BackInfoPilot.SaveToRegistry(StringTable.Get(-868259438));
        this.backInfoSeedToSyncro.SaveToRegistry();
        // The dialog gets the same key string that SaveToRegistry and GetInfoFromRegistry use. The
        // settings are read back with that key after it closes, before the mode and configuration
        // are reapplied.
        OtherConfPilot frmOtherConfPilot = new OtherConfPilot(StringTable.Get(-868259438));
        frmOtherConfPilot.ShowDialog();
        frmOtherConfPilot.Close();
        BackInfoPilot.GetInfoFromRegistry(StringTable.Get(-868259438), true);
        this.backInfoSeedToSyncro.SaveToRegistry();
        this.ApplyModeSettings();
        this.ApplyConfiguration();
        AppFlags.JobOpen = iTrabajo;
        if (AppFlags.JobOpen)
        {
            this.OpenJob(BackInfoPilot.FileToJob, true, false);
        }
        else
        {
            this.ClearAllWorkData();
        }
        // Ports are reopened only after the job has been reopened or cleared, so the refresh timer
        // and the port readers start on the new state.
        this.ApplyPortState(true, true, true);
        MainForm.busyCount -= 1;
    }

    /// <summary>
    /// Calls with changeBusy must be paired: a close with changeBusy raises busyCount and sleeps,
    /// and the matching open lowers it. Using only one of them leaves the count off by one.
    /// </summary>
    private void ApplyRunState(bool open, bool changeBusy)
    {
        if (open)
        {
            this.ApplyPortState(true, true, true);
            if (changeBusy)
            {
                MainForm.busyCount -= 1;
            }
        }
        else
        {
            if (changeBusy)
            {
                MainForm.busyCount += 1;
                Thread.Sleep(200);
            }
            this.ApplyPortState(false, false, false);
        }
    }

    private void ApplyAllState(bool F_Tf)
    {
        this.ApplyPortState(F_Tf, F_Tf, F_Tf);
    }

    /// <summary>
    /// P_tf controls the refresh timer. It is stopped at the start when false and started at the
    /// end when true, so the timer never runs while ports are changing. Antena controls the GPS
    /// port. Seed controls the seed, section bar, pilot, flow, switcher and tool monitor ports.
    /// Each port failure is caught and reported, and the remaining ports are still processed. For
    /// example, (false, false, false) stops the timer, closes every port and sets
    /// VariWaitPortClose.
    /// </summary>
    private void ApplyPortState(bool P_tf, bool Antena, bool Seed)
    {
        if (!P_tf)
        {
            this.refreshTimer.Enabled = false;
        }
        if (Antena)
        {
            try
            {
                if (!this.nmeaCom.serialPort1.IsOpen)
                {
                    this.nmeaCom.serialPort1.Open();
                    // Clears any bytes buffered before the port was opened.
                    this.nmeaCom.serialPort1.DiscardInBuffer();
                }
            }
            catch
            {
                this.ShowMessageById(36, 37);
            }
        }
        else
        {
            try
            {
                if (this.nmeaCom.serialPort1.IsOpen)
                {
                    this.nmeaCom.serialPort1.DiscardInBuffer();
                    this.nmeaCom.serialPort1.Close();
                }
            }
            catch
            {
                this.ShowMessageById(36, 150);
            }
        }
        // The seed port is opened only in seed monitor mode. In every other case it is closed.
        if ((BackInfoPilot.ModesWorkSystem.MonitorSeed) && (Seed))
        {
            try
            {
                this.seedCom.PortOpen();
            }
            catch
            {
                this.ShowMessageById(536, 37);
            }
        }
        else
        {
            try
            {
                this.seedCom.PortClose();
            }
            catch
            {
                this.ShowMessageById(149, 37);
            }
        }
        this.ApplySectionBarPort(Seed);
        // ReportOpenCount is set to 0 after the pilot port opens and to 1 before it is closed.
        if ((RuntimeFlags.PilotActive) && (Seed))
        {
            try
            {
                this.guruCom.OpenPort(1u, 128, StringTable.Get(-868269704));
                this.ReportOpenCount = 0;
            }
            catch
            {
                this.ShowMessageById(149, 37);
            }
        }
        else
        {
            try
            {
                this.ReportOpenCount = 1;
                this.guruCom.ClosePort(1u);
            }
            catch
            {
                this.ShowMessageById(149, 37);
            }
        }
        if ((this.masterFlowCom.EnableModulo) && (Seed))
        {
            try
            {
                this.masterFlowCom.serialPort1.Open();
            }
            catch
            {
                this.ShowMessageById(409, 37);
            }
        }
        else
        {
            try
            {
                this.masterFlowCom.serialPort1.Close();
            }
            catch
            {
                this.ShowMessageById(409, 37);
            }
        }
        if ((SwicherRs232Com.EnableModulo) && (Seed))
        {
            try
            {
                this.swicherCom.serialPort1.Open();
            }
            catch
            {
                this.ShowMessageById(408, 37);
            }
        }
        else
        {
            try
            {
                this.swicherCom.serialPort1.Close();
            }
            catch
            {
                this.ShowMessageById(408, 37);
            }
        }
        // When the tool monitor module is disabled, its port is neither opened nor closed.
        if (this.toolMonitor.EnableModule)
        {
            if (Seed)
            {
                try
                {
                    this.toolMonitor.serialPort1.Open();
                }
                catch
                {
                    this.ShowMessageById(408, 37);
                }
            }
            else
            {
                try
                {
                    this.toolMonitor.serialPort1.Close();
                }
                catch
                {
                    this.ShowMessageById(408, 37);
                }
            }
        }
        if (P_tf)
        {
            this.refreshTimer.Enabled = true;
        }
        // VariWaitPortClose stays true only when all three arguments are false, that is, after a
        // full close.
        AppFlags.VariWaitPortClose = true;
        if (P_tf || Antena || Seed)
        {
            AppFlags.VariWaitPortClose = false;
        }
    }

    private void OnSendCommandClick(System.Object sender, System.EventArgs e)
    {
        // Sends the table command string through the GPS port object.
        this.nmeaCom.SendCommandAsciiAbbre(StringTable.Get(-868269720));
    }

    private void OnCameraShowClick(System.Object sender, System.EventArgs e)
    {
        this.cameraBar.CamaraShow();
    }

    private void OnCameraToggleClick(System.Object sender, System.EventArgs e)
    {
        // When the camera is not visible, a message is shown instead of a hide.
        if (this.cameraBar.IsCamaraVisible())
        {
            this.cameraBar.CamaraHide();
            return;
        }
        this.ShowMessageById(69, 73);
    }

    private void OnCameraCloseClick(object sender, System.EventArgs e)
    {
        this.cameraBar.CamaraClose();
        this.cameraPanel.Visible = (false);
    }

    private void OnReloadClick(object sender, System.EventArgs e)
    {
        this.SaveAndCloseJob();
    }

    private void OnLoadListsClick(System.Object sender, System.EventArgs e)
    {
        // isAutoMode takes whatever the list load returns.
        this.isAutoMode = MapJobJr.LoadListsFromFileV1(BackInfoPilot.FileToJob);
    }

    /// <summary>
    /// Settings are always saved. Job files are written only when a job is open, and JobOpen is
    /// cleared before the map is closed. Work lists and the session are reset in every case, and
    /// the application map is marked for reload.
    /// </summary>
    private void SaveAndCloseJob()
    {
        MainForm.busyCount += 1;
        Thread.Sleep(200);
        // Work and mapping are stopped before any saving, so later saves run with both flags
        // already cleared.
        GuidanceFlags.WorkRunning = false;
        GuidanceFlags.MappingRunning = false;
        BackInfoPilot.SaveToRegistry(StringTable.Get(-868259438));
        BackInfoSeed.SaveToRegistry();
        this.backInfoSeedToSyncro.SaveToRegistry();
        if (AppFlags.JobOpen)
        {
            AppFlags.JobOpen = false;
            GpsHelperComun.Status.ReferenceActive = (false);
            MapJobJr.CloseMap();
            this.infoStore.Save(BackInfoPilot.FileToJob);
            LinePatron.SavePatronToFile(true);
            LinePatron.SaveHeadToFile();
            // The parallel curve file and the Bezier pattern are saved only when a curve exists.
            if (CurvesMat.Status.ThereIsCurve)
            {
                CurvesMat.ProccessFile.SaveListsParalellToFile(false, BackInfoPilot.FileToJob);
                this.SaveBezierPattern();
            }
        }
        this.ClearAllWorkData();
        // These reset steps run whether or not a job was open.
        WorkSession.SessionState.Init();
        AppFlags.VariReloadFileApp = true;
        MainForm.busyCount -= 1;
    }

    /// <summary>
    /// The empty override skips the default background erase that the base Form would otherwise
    /// perform.
    /// </summary>
    protected override void OnPaintBackground(PaintEventArgs e)
    {
    }

    private void OnMaximizeClick(object sender, System.EventArgs e)
    {
        base.WindowState = System.Windows.Forms.FormWindowState.Maximized;
        this.cameraBar.Show();
    }

    private void OnMapMouseDown(System.Object sender, System.Windows.Forms.MouseEventArgs e)
    {
        // The GL view gets the press first. If it reports the press as handled, nothing else
        // happens.
        if (this.mainGlView.ProcessMouseDown(e, true))
        {
            return;
        }
        if (e.Button != System.Windows.Forms.MouseButtons.None)
        {
            // Only when mouseKey is on item 0 is the press position recorded and the camera yaw
            // and pitch offsets reset to zero.
            if (this.mouseKey.ItemIndex == 0)
            {
                mouseDownX = e.X;
                mouseDownY = e.Y;
                cameraYawOffset = (cameraPitchOffset = 0f);
            }
        }
    }

    /// <summary>
    /// Creates a fresh job named NameMap. The GPS reference point is set before the map is created,
    /// because CreateNewWork receives that point. JobOpen is raised only after every job file has
    /// been created.
    /// </summary>
    private void CreateNewJob(string NameMap)
    {
        MainForm.busyCount += 1;
        Thread.Sleep(200);
        // The hectare count is reset before the new map is created, so the new job starts from
        // zero.
        MapJobJr.Hectareas = 0f;
        BackInfoPilot.FileToJob = NameMap;
        GpsHelperComun.Setup.SetPointReference();
        VirtualAntenna.ResetVirtualAntenna();
        MapJobJr.CreateNewWork(BackInfoPilot.FileToJob, GpsHelperComun.Setup.GetPointRefCPoint());
        LinePatron.CreateNewWork(BackInfoPilot.FileToJob);
        FlagGl.CreateNewWork(BackInfoPilot.FileToJob);
        MapCsv.CreateNewWork(BackInfoPilot.FileToJob);
        // The CSV file's first two lines are a fixed version line and a column legend, written
        // when the file is created.
        MapCsv.AddLine("Mapeador1 - Prot2 - 0.1");
        MapCsv.AddLine("ActualSectionApp#1 | ActualSectionPilot#2 | MaxCantSactionInMap#14 | setPointModule#20 | SinLeido#21 | AutoManual#22 | Reserva#23 | Dispositivo#24 | NivelBat#25 | Act#37 | Pot#38 | DataError#39");
        // The map and computer info records are reset and saved under the new job name, so the
        // job's info file exists from the start.
        this.infoStore.ResetInfoMap();
        this.infoStore.ResetInfoCompu();
        this.infoStore.Save(BackInfoPilot.FileToJob);
        AppFlags.JobOpen = true;
        SimuGPSsms.ResetPosition();
        GpsWork.RestInitTimerMapInfo();
        AppFlags.ShowAutoSections = false;
        MainForm.busyCount -= 1;
    }

    private void ShowSyncDialog()
    {
        MainForm.busyCount += 1;
        this.infoStore.CopyLoteMapToInfoCompu();
        // The seed port is closed while the modal sync dialog runs; the dialog is given a port
        // number and speed. The port is reopened afterwards only if it was open before.
        bool isOpen = this.seedCom.serialPort1.IsOpen;
        if (isOpen)
        {
            this.seedCom.serialPort1.Close();
        }
        SyncArrayToModule frmSyncArrayToModule = new SyncArrayToModule(BackInfoPilot.PortModuleNumber, BackInfoPilot.PortModuleSpeed, BackInfoPilot.Idioma, StringTable.Get(-868269941), StringTable.Get(-868269840), this.infoStore.GetArrayCompuModule());
        frmSyncArrayToModule.ShowDialog();
        frmSyncArrayToModule.Close();
        if (isOpen)
        {
            this.seedCom.serialPort1.Open();
        }
        MainForm.busyCount -= 1;
    }

    /// <summary>
    /// Each skip flag turns off one check. The capacity check always runs and stands on its own;
    /// the rest form a chain in which only the first failure is reported. At most two messages
    /// appear, and any failure returns false. For example, the mini map handler passes (false,
    /// false, true, true, true, false, true, true), which checks only comm, signal and work width.
    /// </summary>
    private bool ValidateWorkStart(bool skipComm, bool skipSignal, bool skipJob, bool skipSeedPort, bool skipAntenna, bool skipWorkWidth, bool skipPilotComm, bool skipGuide)
    {
        bool result = true;
        if (MapJobJr.LimitCapacityReached)
        {
            this.MessageBox.MessageShow(StringTable.Get(-868259232), StringTable.Get(-868259234), GetStringIdiomaLight.GetString(490), GetStringIdiomaLight.GetString(20) + StringTable.Get(-868259395) + GetStringIdiomaLight.GetString(132));
            result = false;
        }
        if ((!GpsHelperComun.Status.ThereIsComm) && (!skipComm))
        {
            this.MessageBox.MessageShow(StringTable.Get(-868259232), StringTable.Get(-868259234), GetStringIdiomaLight.GetString(490), GetStringIdiomaLight.GetString(20) + StringTable.Get(-868259395) + GetStringIdiomaLight.GetString(21));
            result = false;
        }
        else if ((!GpsHelperComun.Status.SignAvailable) && (!skipSignal))
        {
            this.MessageBox.MessageShow(StringTable.Get(-868259232), StringTable.Get(-868259234), GetStringIdiomaLight.GetString(490), GetStringIdiomaLight.GetString(20) + StringTable.Get(-868259395) + GetStringIdiomaLight.GetString(22));
            result = false;
        }
        else if ((!AppFlags.JobOpen) && (!skipJob))
        {
            this.MessageBox.MessageShow(StringTable.Get(-868259232), StringTable.Get(-868259234), GetStringIdiomaLight.GetString(490), GetStringIdiomaLight.GetString(16) + StringTable.Get(-868259395) + GetStringIdiomaLight.GetString(63));
            result = false;
        }
        else if ((SeedCom.Status.Rs232Fail) && (!skipSeedPort))
        {
            this.MessageBox.MessageShow(StringTable.Get(-868259232), StringTable.Get(-868259234), GetStringIdiomaLight.GetString(490), GetStringIdiomaLight.GetString(217) + StringTable.Get(-868259395) + GetStringIdiomaLight.GetString(218));
            result = false;
        }
        else if ((!VirtualAntenna.Status.IsValid) && (!skipAntenna))
        {
            this.MessageBox.MessageShow(StringTable.Get(-868259232), StringTable.Get(-868259234), GetStringIdiomaLight.GetString(490), GetStringIdiomaLight.GetString(16) + StringTable.Get(-868259395) + GetStringIdiomaLight.GetString(223));
            result = false;
        }
        else if ((!AppFlags.ReadyWorkWidth) && (!skipWorkWidth))
        {
            this.MessageBox.MessageShow(StringTable.Get(-868259232), StringTable.Get(-868259234), GetStringIdiomaLight.GetString(490), GetStringIdiomaLight.GetString(16) + StringTable.Get(-868259395) + GetStringIdiomaLight.GetString(228));
            result = false;
        }
        else if ((!GuruCom.Status.ThereIsCommPilot) && (!skipPilotComm))
        {
            this.MessageBox.MessageShow(StringTable.Get(-868259232), StringTable.Get(-868259234), GetStringIdiomaLight.GetString(490), GetStringIdiomaLight.GetString(407) + StringTable.Get(-868259395) + GetStringIdiomaLight.GetString(218));
            result = false;
        }
        else if (!skipGuide)
        {
            // The guide check needs an AB line for ABCurve, and a curve for AlphaCurve or
            // ParallelApo. Any other guide type passes.
            switch (BackInfoPilot.TypeOfGuie)
            {
                case TypesPoint.TypeCuves.ABCurve:
                    if (!LinePatron.Status.IsLineABLoad())
                    {
                        this.MessageBox.MessageShow(StringTable.Get(-868259232), StringTable.Get(-868259234), GetStringIdiomaLight.GetString(490), GetStringIdiomaLight.GetString(198) + StringTable.Get(-868259395) + GetStringIdiomaLight.GetString(199));
                        result = false;
                        break;
                    }
                    break;

                case TypesPoint.TypeCuves.AlphaCurve:
                case TypesPoint.TypeCuves.ParallelApo:
                    if (!CurvesMat.Status.ThereIsCurve)
                    {
                        this.MessageBox.MessageShow(StringTable.Get(-868259232), StringTable.Get(-868259234), GetStringIdiomaLight.GetString(490), GetStringIdiomaLight.GetString(198) + StringTable.Get(-868259395) + GetStringIdiomaLight.GetString(199));
                        result = false;
                    }
                    break;
            }
        }
        return result;
    }

    private void OnSetPointClick(System.Object sender, System.EventArgs e)
    {
        MainForm.busyCount += 1;
        // The dialog is pre-filled with the current set point.
        CargarNum frmCargarNum = new CargarNum(GetStringIdiomaLight.GetString(542), BackInfoSeed.Seed.SetPoint.ToString(StringTable.Get(-868258244)));
        frmCargarNum.ShowDialog();
        if (frmCargarNum.Resu)
        {
            try
            {
                BackInfoSeed.Seed.SetPoint = Convert.ToSingle(frmCargarNum.ResuValue);
                SeedCom.Setup.SetPoint = BackInfoSeed.Seed.SetPoint;
            }
            catch
            {
                this.ShowMessageById(6, 7);
            }
            // FlagToRest is set whenever the dialog is accepted, even if the conversion failed.
            SeedFlags.FlagToRest = true;
        }
        frmCargarNum.Close();
        MainForm.busyCount -= 1;
        this.RefreshPanels(true);
    }

    private void OnDosisManualClick(System.Object sender, System.EventArgs e)
    {
        // In manual speed mode, the comm, signal and open-job checks are skipped; otherwise only
        // those three are checked.
        if (this.ValidateWorkStart(BackInfoPilot.SpeedManualMode, BackInfoPilot.SpeedManualMode, BackInfoPilot.SpeedManualMode, true, true, true, true, true))
        {
            CargarNum frmCargarNum = new CargarNum(StringTable.Get(-868269831), this.infoStore.MainInfoCompu.LoteMap.DosisManual.ToString());
            MainForm.busyCount += 1;
            frmCargarNum.ShowDialog();
            if (frmCargarNum.Resu)
            {
                try
                {
                    // The set-point mode switches to NoAutomatic before the value is converted. A
                    // failed conversion still leaves the mode changed.
                    BackInfoPilot.VariModeConsigna = ModeConsigna.NoAutomatic;
                    this.infoStore.MainInfoCompu.LoteMap.DosisManual = Convert.ToSingle(frmCargarNum.ResuValue);
                    // The info file is saved only outside manual speed mode.
                    if (!BackInfoPilot.SpeedManualMode)
                    {
                        this.infoStore.Save(BackInfoPilot.FileToJob);
                    }
                }
                catch
                {
                    this.ShowMessageById(6, 7);
                }
            }
            frmCargarNum.Close();
            MainForm.busyCount -= 1;
        }
    }

    private void OnSpeedModeClick(System.Object sender, System.EventArgs e)
    {
        // With the manual speed function enabled and manual mode on, the panel toggles between
        // items 1 and 2. Otherwise it toggles between 0 and 2, and any item other than 0 goes to
        // 0. For example, item 1 with manual mode off goes to 0.
        if ((BackInfoPilot.SpeedManualEnableFuntion) && (BackInfoPilot.SpeedManualMode))
        {
            if (this.keyInfoPanelE.ItemIndex == 1)
            {
                this.keyInfoPanelE.ItemIndex = 2;
            }
            else
            {
                this.keyInfoPanelE.ItemIndex = 1;
            }
        }
        else if (this.keyInfoPanelE.ItemIndex == 0)
        {
            this.keyInfoPanelE.ItemIndex = 2;
        }
        else
        {
            this.keyInfoPanelE.ItemIndex = 0;
        }
        this.RefreshPanels(true);
    }

    private void OnSpeedManualToggle(System.Object sender, System.EventArgs e)
    {
        // The toggle is ignored while the panel shows item 2.
        if (this.keyInfoPanelE.ItemIndex != 2)
        {
            // With the function enabled, each click flips manual mode after showing a message. The
            // two extra info panels and the panel item follow the new mode. Without the function,
            // manual mode is always forced off.
            if (BackInfoPilot.SpeedManualEnableFuntion)
            {
                if (BackInfoPilot.SpeedManualMode)
                {
                    this.ShowMessageById(58, 221);
                    BackInfoPilot.SpeedManualMode = false;
                    this.simpleInfoAn.Visible = (false);
                    this.simpleInfoAo.Visible = (false);
                    this.keyInfoPanelE.ItemIndex = 0;
                }
                else
                {
                    this.ShowMessageById(58, 222);
                    BackInfoPilot.SpeedManualMode = true;
                    this.simpleInfoAn.Visible = (true);
                    this.simpleInfoAo.Visible = (true);
                    this.keyInfoPanelE.ItemIndex = 1;
                }
            }
            else
            {
                BackInfoPilot.SpeedManualMode = false;
                this.simpleInfoAn.Visible = (false);
                this.simpleInfoAo.Visible = (false);
                this.keyInfoPanelE.ItemIndex = 0;
            }
        }
    }

    private void OnSpeedUpClick(System.Object sender, System.EventArgs e)
    {
        // Each click adds 0.5 to the manual speed, with no upper limit.
        BackInfoPilot.SpeedManualValue += 0.5f;
        this.RefreshPanels(true);
    }

    private void OnSpeedDownClick(System.Object sender, System.EventArgs e)
    {
        // A value below 0.5 is left unchanged, so a value that starts at zero or above never drops
        // below zero. For example, 0.7 becomes 0.2, and 0.3 stays 0.3.
        if (BackInfoPilot.SpeedManualValue >= 0.5f)
        {
            BackInfoPilot.SpeedManualValue -= 0.5f;
            this.RefreshPanels(true);
        }
    }

    private void OnMiniMapShowClick(System.Object sender, System.EventArgs e)
    {
        if (this.ValidateWorkStart(false, false, true, true, true, false, true, true))
        {
            this.miniMap.Visible = (true);
            this.miniMap.BringToFront();
        }
    }

    private void OnMiniMapHideClick(System.Object sender, System.EventArgs e)
    {
        this.miniMap.Visible = (false);
    }

    private void OnReferenceViewClick(System.Object sender, System.EventArgs e)
    {
        // The reference view cannot be changed while work is running.
        if (GuidanceFlags.WorkRunning)
        {
            this.ShowMessageById(225, 227);
            return;
        }
        // Turning the reference off needs no validation. Turning it on requires comm, signal, an
        // open job and the work width. Either way, the application map is reloaded with the new
        // setting.
        if (this.miniMap.ToReferenceToGps)
        {
            this.miniMap.ToReferenceToGps = false;
            ShpAppJr.LoadListsFromFile(BackInfoPilot.MapAppFile, false, GpsHelperComun.Setup.GetPointRefCPoint());
        }
        else if (this.ValidateWorkStart(false, false, false, true, true, false, true, true))
        {
            this.miniMap.ToReferenceToGps = true;
            ShpAppJr.LoadListsFromFile(BackInfoPilot.MapAppFile, true, GpsHelperComun.Setup.GetPointRefCPoint());
        }
        // The reload flag is raised even when validation failed and nothing changed.
        AppFlags.VariReloadFileApp = true;
    }

    private void OnMapZoomInClick(System.Object sender, System.EventArgs e)
    {
        // Zooms by a factor of 1.3, only while the application map is referenced to GPS. For
        // example, 10 becomes 13, and zooming out turns 13 back into 10.
        if (ShpAppJr.ToReferenceToGps)
        {
            BackInfoPilot.MapAppZoomGrf *= 1.3f;
            ShpAppJr.ZoomGrf = BackInfoPilot.MapAppZoomGrf;
        }
    }

    private void OnMapZoomOutClick(System.Object sender, System.EventArgs e)
    {
        if (ShpAppJr.ToReferenceToGps)
        {
            BackInfoPilot.MapAppZoomGrf /= 1.3f;
            ShpAppJr.ZoomGrf = BackInfoPilot.MapAppZoomGrf;
        }
    }

    private void OnDosisKeyClick(System.Object sender, System.EventArgs e)
    {
        MainForm.busyCount += 1;
        string s = "";
        s = StringTable.Get(-868269831);
        // Both keys are deactivated first. Only the key whose dialog succeeds is reactivated, so a
        // cancelled or failed entry leaves both keys inactive.
        this.dosisKey1.KeyActive = false;
        this.dosisKey2.KeyActive = false;
        // The sender's Tag selects the key: 1 or 2. Any other tag changes nothing apart from the
        // deactivation and the save below.
        switch (Convert.ToInt32(((KeyMultiInfoSimpleGl)sender).Tag))
        {
            case 1:
                {
                    CargarNum frmCargarNum = new CargarNum(s, Convert.ToString(BackInfoPilot.VariDosisManual1));
                    frmCargarNum.ShowDialog();
                    if (frmCargarNum.Resu)
                    {
                        try
                        {
                            BackInfoPilot.VariDosisManual1 = Convert.ToSingle(frmCargarNum.ResuValue);
                            this.dosisKey1.TextKey = BackInfoPilot.VariDosisManual1.ToString(StringTable.Get(-868258986));
                            this.infoStore.MainInfoCompu.LoteMap.DosisManual = BackInfoPilot.VariDosisManual1;
                            BackInfoPilot.VariDosisManualKeySelected = 1;
                            this.dosisKey1.KeyActive = true;
                        }
                        catch
                        {
                            this.ShowMessageById(6, 7);
                        }
                    }
                    frmCargarNum.Close();
                    break;
                }

            case 2:
                {
                    CargarNum frmCargarNum = new CargarNum(s, Convert.ToString(BackInfoPilot.VariDosisManual2));
                    frmCargarNum.ShowDialog();
                    if (frmCargarNum.Resu)
                    {
                        try
                        {
                            BackInfoPilot.VariDosisManual2 = Convert.ToSingle(frmCargarNum.ResuValue);
                            this.infoStore.MainInfoCompu.LoteMap.DosisManual = BackInfoPilot.VariDosisManual2;
                            this.dosisKey2.TextKey = BackInfoPilot.VariDosisManual2.ToString(StringTable.Get(-868258986));
                            BackInfoPilot.VariDosisManualKeySelected = 2;
                            this.dosisKey2.KeyActive = true;
                        }
                        catch
                        {
                            this.ShowMessageById(6, 7);
                        }
                    }
                    frmCargarNum.Close();
                    break;
                }
        }
        // Settings are saved to the registry in every case, including after a cancelled dialog.
        BackInfoPilot.SaveToRegistry(StringTable.Get(-868259438));
        MainForm.busyCount -= 1;
    }
}
