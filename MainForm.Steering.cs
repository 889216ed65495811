/*
 * Handles the steering, guidance and rendering side of the main form. Button handlers engage
 * steering, open the configuration and message-report dialogs, and start or stop mapping.
 * EvaluateStateMachine starts and stops work playback from seeding, speed and pilot-engage
 * triggers. Two background loops run alongside: RenderLoop draws the scene under renderLock and
 * idles while busyCount is positive, and RunAuxThreadLoop sends pilot and fast GPS frames and
 * idles while ReportOpenCount is positive, so dialog handlers raise these counters while their
 * modal windows are open. The remaining methods build guidance lines and patterns, encode them
 * into a .ln0 file beside the job, send a heading configuration, and decode a received position
 * frame into an AB line.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using AgcCommands = _GuruCom.GuruCom.AgcCommands;


/// <summary>Represents the main form of the application.</summary>

public sealed partial class MainForm : System.Windows.Forms.Form {
    private void OnAutoGuideCommandTick(object sender, System.EventArgs e) {
        // Sends an autoguide command frame only while work can start. Disengaged modes send 19,
        // and the engaged modes send 20.
        if (this.ValidateWorkStart(false, false, false, true, !AppFlags.VirtualAntennaEnabled, true, !RuntimeFlags.PilotEnabled, false)) {
            // Any other engage mode falls through the switch and sends nothing on this tick; the
            // trailing 255, 255 and uint.MaxValue fields are identical in both frames, so only the
            // second argument differs.
            switch (PilotState.EngageMode) {
                case GuideMode.DisenganchedByTimeout:
                case GuideMode.Disenganched:
                    this.guruCom.flexCAN.WriteFrame(AgcCommands.PGN_AUTOGUIDE_COMMAND, (byte)19, (byte)255, (byte)255, uint.MaxValue);
                    break;
                case GuideMode.Enganched:
                case GuideMode.EnganchedFast:
                    this.guruCom.flexCAN.WriteFrame(AgcCommands.PGN_AUTOGUIDE_COMMAND, (byte)20, (byte)255, (byte)255, uint.MaxValue);
                    break;
            }
        }
    }
    
    /// <summary>
    /// Toggles both side panels together, keyed on panelLeft alone: if panelLeft is visible, both
    /// are hidden and the background becomes Turn_180_G.png; otherwise both are shown with
    /// Turn_180_Y.png. panelRight's own visibility is never read, so if the two ever disagree,
    /// panelLeft decides.
    /// </summary>
    private void OnToggleViewClick(object sender, System.EventArgs e) {
        if (((_OpenGLControl.OpenGLControl)(this.panelLeft)).Visible) {
            ((_OpenGLControl.OpenGLControl)(this.panelLeft)).Visible = false;
            ((_OpenGLControl.OpenGLControl)(this.panelRight)).Visible = false;
            ((_OpenGLControl.OpenGLControl)(this.panelBackground)).BkgndImgName = "Turn_180_G.png";
        }
        else {
            ((_OpenGLControl.OpenGLControl)(this.panelLeft)).Visible = true;
            ((_OpenGLControl.OpenGLControl)(this.panelRight)).Visible = true;
            ((_OpenGLControl.OpenGLControl)(this.panelBackground)).BkgndImgName = "Turn_180_Y.png";
        }
    }
    
    private void OnEnableSteerClick(object sender, System.EventArgs e) {
        // This check passes true for every argument except the seventh, while the autoguide tick
        // passes mostly false; when it fails nothing changes. On success PilotCheckRequest is
        // raised and the view is left as in the hide branch of OnToggleViewClick.
        if (this.ValidateWorkStart(true, true, true, true, true, true, false, true)) {
            RunFlags.PilotCheckRequest = true;
            ((_OpenGLControl.OpenGLControl)(this.panelLeft)).Visible = false;
            ((_OpenGLControl.OpenGLControl)(this.panelRight)).Visible = false;
            ((_OpenGLControl.OpenGLControl)(this.panelBackground)).BkgndImgName = "Turn_180_G.png";
        }
    }
    
    /// <summary>
    /// While GuidanceFlags.MappingRunning is set, configuration is refused and a message is shown
    /// instead. Otherwise busyCount pauses the render thread for the whole dialog, and ports are
    /// closed before the dialog and reopened after it.
    /// </summary>
    private void OnConfigureClick(object sender, System.EventArgs e) {
        if (GuidanceFlags.MappingRunning) {
            // Both numbers go straight to ShowMessageById; nothing else happens on this branch, so
            // ports and the render thread are left untouched.
            this.ShowMessageById(16, 59);
        }
        else {
            busyCount = (busyCount + 1);
            // RenderLoop tests busyCount only at the top of each pass, so this 200 ms pause lets a
            // frame that had already passed that test finish before ports are closed and the
            // dialog opens.
            System.Threading.Thread.Sleep(200);
            this.ApplyPortState(false, false, false);
            // Only the CANSteer and SMSSteer pilot types open a dialog; for any other type the
            // method goes straight on to reload settings and reopen ports.
            switch (_BackInfoPilot.BackInfoPilot.Pilot.TypePilot1) {
                case _BackInfoPilot.BackInfoPilot.Pilot.TypePilot.CANSteer:
                    this.pilotCanSteerConf.PilotConfCanSteerUpdate(StringTable.Get(-868259446), _BackInfoPilot.BackInfoPilot.Idioma);
                    this.pilotCanSteerConf.ShowDialog();
                    if (RuntimeFlags.PilotEnabled) {
                        // The configured antenna height is divided by 1000 into the GPS setup, so
                        // 2500 becomes 2.5; this copy is made only for CANSteer and only while the
                        // pilot is enabled.
                        _GpsHelperComun.GpsHelperComun.Setup.AntennaHight = (_BackInfoCanSteer.BackInfoCanSteer.AntennaHeight / 1000F);
                    }
                    break;
                case _BackInfoPilot.BackInfoPilot.Pilot.TypePilot.SMSSteer:
                    this.canSteerSmsConf.ConfCanSteerSmsUpdate(StringTable.Get(-868259359), _BackInfoPilot.BackInfoPilot.Idioma);
                    this.canSteerSmsConf.ShowDialog();
                    break;
            }
            // ResuDemoMode is read from the CANSteer dialog whichever branch ran, and is acted on
            // below only after the ports are reopened.
            RunFlags.ey = this.pilotCanSteerConf.ResuDemoMode;
            // Both pilot settings are reloaded from the registry after either dialog, so both
            // in-memory copies are refreshed regardless of which type was shown.
            _BackInfoCanSteer.BackInfoCanSteer.GetInfoFromRegistry(StringTable.Get(-868259446), true);
            _BackInfoSteerSms.BackInfoSteerSms.GetInfoFromRegistry(StringTable.Get(-868259359), true);
            RunFlags.PilotCheckRequest = true;
            this.ApplyPortState(true, true, true);
            // The demo-mode command is sent only after ApplyPortState has reopened the ports, and
            // ey is cleared first so the command is issued once.
            if (RunFlags.ey) {
                RunFlags.ey = false;
                this.ApplyDemoModeCommand();
            }
            ((_OpenGLControl.OpenGLControl)(this.panelLeft)).Visible = false;
            ((_OpenGLControl.OpenGLControl)(this.panelRight)).Visible = false;
            ((_OpenGLControl.OpenGLControl)(this.panelBackground)).BkgndImgName = "Turn_180_G.png";
            // settleTicks restarts from 0 and both pilot communication flags are set to true
            // before busyCount is released, so the render loop resumes only once this state is in
            // place.
            DisplayUpdater.RefreshAll();
            this.settleTicks = 0;
            _GuruCom.GuruCom.Status.ThereIsCommPilot = _GuruCom.GuruCom.Status.ThereIsCommPilotAux = true;
            busyCount = (busyCount - 1);
        }
    }
    
    private void OnReportClick(object sender, System.EventArgs e) {
        // ReportOpenCount pauses RunAuxThreadLoop and busyCount pauses RenderLoop while the report
        // dialog is open; both are lowered again after the dialog is closed.
        this.ReportOpenCount = (this.ReportOpenCount + 1);
        busyCount = (busyCount + 1);
        System.Threading.Thread.Sleep(200);
        _ReportInfoMax7.ReportInfoMax7 report = new _ReportInfoMax7.ReportInfoMax7();
        report.ListReport.Items.Clear();
        // Each stored message value becomes one list line: the value is cast to a byte, then to
        // AGC_MESSAGE_STEERING_MESSAGE_E, and its enum name is split on underscores.
        for (int index = 0; (index < ReportBuffer.Messages.Count); index = (index + 1)) {
            string text = string.Empty;
            AgcCommands.AGC_MESSAGE_STEERING_MESSAGE_E message = ((AgcCommands.AGC_MESSAGE_STEERING_MESSAGE_E)((byte)(ReportBuffer.Messages[index])));
            string[] parts = message.ToString().Split('_');
            text = string.Empty;
            for (int part = 0; (part < parts.Length); part = (part + 1)) {
                // Pieces 0 to 3 are dropped and every later piece is appended with a leading
                // space, so a name such as A_B_C_D_E_F yields " E F". A value with no named member
                // prints as its number, gives a single piece and leaves text empty.
                if ((part > 3)) {
                    text = (text + (" " + parts[part]));
                }
            }
            // The line is the footer label text, then "-- DEC: " and the raw value, then "-- DEC:
            // " again and the kept name pieces.
            text = string.Concat(new string[] {((_OpenGLControl.OpenGLControl)(this.footerLabelGl)).Text, "-- DEC: ", ReportBuffer.Messages[index].ToString(), "-- DEC: ", text});
            report.ListReport.Items.Add(text);
        }
        report.ShowDialog();
        // Stored messages are cleared only when the dialog reports ResuRemoveItems; otherwise they
        // stay and appear again on the next open.
        if (report.ResuRemoveItems) {
            ReportBuffer.Messages.Clear();
        }
        report.Close();
        this.ReportOpenCount = (this.ReportOpenCount - 1);
        busyCount = (busyCount - 1);
    }
    
    /// <summary>
    /// Feeds the GPS pipeline with a fixed GGA sentence and a simulator-built RMC sentence, raising
    /// each New flag right after its string is set.
    /// </summary>
    private void SendGpsFrames() {
        _GpsHelperComun.GpsHelperComun.Status.ThereIsComm = true;
        _NmeaUbloxComSms.NmeaUbloxComSms.Rs232.FrameGGAString = "$GPGGA,011110.00,2722.40241156,N,02900.15655998,W,2,20,1.29,3.5394,M,-67.1853,M,0.0,0000*63";
        _NmeaUbloxComSms.NmeaUbloxComSms.Rs232.FrameGGANew = true;
        // ReadInfoGpsMode picks the GGA handling: PinV runs ProcessGgaFrame, Rmc only calls
        // RegisterCommTick, and any other mode does neither. UpdateGpsStatus runs in every case.
        switch (AppFlags.ReadInfoGpsMode) {
            case _BackInfoPilot.BackInfoPilot.ModeReadInfoGps.PinV:
                this.ProcessGgaFrame();
                break;
            case _BackInfoPilot.BackInfoPilot.ModeReadInfoGps.Rmc:
                this.RegisterCommTick();
                break;
        }
        this.UpdateGpsStatus();
        // The RMC sentence is built from the steering simulator's demo speed and wheel angle, then
        // UpdateCurrentPoint runs after it is marked new.
        _NmeaUbloxComSms.NmeaUbloxComSms.Rs232.FrameRMCString = _SimuGPSsms.SimuGPSsms.GetRMCfromSimulator(_GuruCom.GuruCom.AGS.SimulatorSteer.Demo_Speed_kph, _GuruCom.GuruCom.AGS.SimulatorSteer.Demo_WheelAngle_deg);
        _NmeaUbloxComSms.NmeaUbloxComSms.Rs232.FrameRMCNew = true;
        this.UpdateCurrentPoint();
    }
    
    private void SendPeriodicFrames() {
        // ReadSimulatorFrames runs once every errorCode calls: with errorCode 4 it runs on the
        // 4th, 8th and so on. With errorCode 0 or below it runs on every call, since the counter
        // is already at least 1.
        this.frameCounter = (this.frameCounter + 1);
        if ((this.frameCounter >= this.errorCode)) {
            this.frameCounter = 0;
            this.ReadSimulatorFrames();
        }
        // Unlike SendGpsFrames, the GGA frame is always processed here, and only after
        // UpdateGpsStatus rather than before it.
        _NmeaUbloxComSms.NmeaUbloxComSms.Rs232.FrameGGANew = true;
        this.UpdateGpsStatus();
        this.ProcessGgaFrame();
        _NmeaUbloxComSms.NmeaUbloxComSms.Rs232.FrameRMCNew = true;
        this.UpdateCurrentPoint();
    }
    
    private void StartPlayback() {
        // Both lastTickTime and currentMode take the same current tick count; StopPlayback touches
        // neither.
        this.lastTickTime = System.Environment.TickCount;
        this.currentMode = System.Environment.TickCount;
        GuidanceFlags.WorkRunning = true;
        _MapJobJr.MapJobJr.PlayMapeo = true;
        AppFlags.RefreshColorsPending = true;
    }
    
    /// <summary>
    /// AppFlags.SavePending is raised only when playback was actually running, so stopping twice
    /// signals once.
    /// </summary>
    private void StopPlayback() {
        if (GuidanceFlags.WorkRunning) {
            GuidanceFlags.WorkRunning = false;
            AppFlags.SavePending = true;
        }
        // PlayMapeo is cleared and a colour refresh requested even when work was not running.
        _MapJobJr.MapJobJr.PlayMapeo = false;
        AppFlags.RefreshColorsPending = true;
    }
    
    /// <summary>
    /// Unlike StopPlayback, this also clears MappingRunning and raises SavePending unconditionally;
    /// the play/stop button calls it whenever mapping is running.
    /// </summary>
    private void ResetPlayback() {
        this.lastTickTime = System.Environment.TickCount;
        GuidanceFlags.WorkRunning = false;
        GuidanceFlags.MappingRunning = false;
        _MapJobJr.MapJobJr.PlayMapeo = false;
        AppFlags.SavePending = true;
        AppFlags.RefreshColorsPending = true;
    }
    
    /// <summary>
    /// In manual speed mode only the colour refresh happens. Otherwise MappingRunning is recomputed
    /// from ValidateWorkStart, a job is created if needed, and work playback follows mapping unless
    /// GuidanceFlags.df hands it to EvaluateStateMachine.
    /// </summary>
    private void UpdateAutoSteerState() {
        if ((_BackInfoPilot.BackInfoPilot.SpeedManualMode == false)) {
            this.lastTickTime = System.Environment.TickCount;
            GuidanceFlags.MappingRunning = this.ValidateWorkStart(false, false, true, true, true, true, (RuntimeFlags.PilotEnabled == false), true);
            // Mapping cannot run without an open job. The user is asked: yes creates a job named
            // by NextFileName and resets currentMode, hasGpsFix and pendingChange, while no sets
            // MappingRunning back to false.
            if ((GuidanceFlags.MappingRunning && (AppFlags.JobOpen == false))) {
                if (this.ConfirmYesNoById(_BackInfoPilot.BackInfoPilot.Idioma, 16, 24)) {
                    this.CreateNewJob(this.NextFileName());
                    this.currentMode = System.Environment.TickCount;
                    this.hasGpsFix = false;
                    this.pendingChange = false;
                }
                else {
                    GuidanceFlags.MappingRunning = false;
                }
            }
            // While df is false, WorkRunning and PlayMapeo copy MappingRunning at once. When it is
            // true they are left alone here; EvaluateStateMachine sets df whenever a seed, speed
            // or engage trigger is configured.
            if ((GuidanceFlags.df == false)) {
                GuidanceFlags.WorkRunning = GuidanceFlags.MappingRunning;
                _MapJobJr.MapJobJr.PlayMapeo = GuidanceFlags.MappingRunning;
            }
            // refreshTimer is enabled whether or not mapping actually started.
            this.refreshTimer.Enabled = true;
        }
        AppFlags.RefreshColorsPending = true;
    }
    
    private void OnPlayStopClick(object sender, System.EventArgs e) {
        // The button toggles on MappingRunning: a running session is fully reset. Otherwise the
        // start path runs and GpsWork.Reset follows, even when mapping did not start.
        if (GuidanceFlags.MappingRunning) {
            this.ResetPlayback();
        }
        else {
            this.UpdateAutoSteerState();
            GpsWork.Reset();
        }
    }
    
    /// <summary>
    /// Chooses the play/stop key's item and colour from the mode flags; a colour is written only
    /// together with ItemIndex 1, and index 0 leaves the previous colour untouched.
    /// </summary>
    private void UpdateKeyIndicators() {
        // In manual speed mode the key tracks MappingRunning alone, with no colour change.
        if (_BackInfoPilot.BackInfoPilot.SpeedManualMode) {
            if (GuidanceFlags.MappingRunning) {
                ((_KeyMultiInfoGl.KeyMultiInfoGl)(this.keyModeSwitch)).ItemIndex = 1;
            }
            else {
                ((_KeyMultiInfoGl.KeyMultiInfoGl)(this.keyModeSwitch)).ItemIndex = 0;
            }
        }
        else {
            if (AppFlags.JobOpen) {
                // With df set and mapping running, the key shows index 1 in green while
                // WorkRunning is true and in red while it is false; for example mapping on and
                // work off gives index 1 red.
                if (GuidanceFlags.df) {
                    if (GuidanceFlags.MappingRunning) {
                        if (GuidanceFlags.WorkRunning) {
                            ((_KeyMultiInfoGl.KeyMultiInfoGl)(this.keyModeSwitch)).ItemIndex = 1;
                            ((_KeyMultiInfoGl.KeyMultiInfoGl)(this.keyModeSwitch)).NormalImgColor1 = _RenderingEngine.VertGradientColor.Green1;
                        }
                        else {
                            ((_KeyMultiInfoGl.KeyMultiInfoGl)(this.keyModeSwitch)).ItemIndex = 1;
                            ((_KeyMultiInfoGl.KeyMultiInfoGl)(this.keyModeSwitch)).NormalImgColor1 = _RenderingEngine.VertGradientColor.Red1;
                        }
                    }
                    else {
                        ((_KeyMultiInfoGl.KeyMultiInfoGl)(this.keyModeSwitch)).ItemIndex = 0;
                    }
                }
                else {
                    // Without df only WorkRunning matters, and the red state never appears.
                    if (GuidanceFlags.WorkRunning) {
                        ((_KeyMultiInfoGl.KeyMultiInfoGl)(this.keyModeSwitch)).ItemIndex = 1;
                        ((_KeyMultiInfoGl.KeyMultiInfoGl)(this.keyModeSwitch)).NormalImgColor1 = _RenderingEngine.VertGradientColor.Green1;
                    }
                    else {
                        ((_KeyMultiInfoGl.KeyMultiInfoGl)(this.keyModeSwitch)).ItemIndex = 0;
                    }
                }
            }
            else {
                ((_KeyMultiInfoGl.KeyMultiInfoGl)(this.keyModeSwitch)).ItemIndex = 0;
            }
        }
    }
    
    /// <summary>
    /// Applies the automatic start/stop rules. GuidanceFlags.df ends true when any trigger source
    /// is configured: the seed module, the speed trigger (de), or a pilot engage or disengage
    /// trigger with guidance active. Each source sets one of a pair of opposite booleans, and only
    /// a configured source can set either of its pair, so an unconfigured source neither starts nor
    /// stops work.
    /// </summary>
    private void EvaluateStateMachine() {
        // df and de are cleared on every call and rebuilt from the current configuration, so a
        // trigger that is switched off stops counting on the next evaluation.
        GuidanceFlags.df = false;
        bool seeding = false;
        bool notSeeding = false;
        if (GuidanceFlags.EnableModuleSeed) {
            GuidanceFlags.df = true;
            if (_SeedCom.SeedCom.MachineInfo.IsSeeding) {
                seeding = true;
            }
            else {
                notSeeding = true;
            }
        }
        bool moving = false;
        bool stopped = false;
        GuidanceFlags.de = false;
        // The speed trigger is on for Eic always, and for Eac only while RuntimeFlags.im is set;
        // any other SpeedToZero value leaves it off.
        switch (_BackInfoPilot.BackInfoPilot.ModesPlayStop.SpeedToZero) {
            case _BackInfoPilot.BackInfoPilot.ModesPlayStopSpeedZero.Eac:
                if (RuntimeFlags.im) {
                    GuidanceFlags.de = true;
                }
                break;
            case _BackInfoPilot.BackInfoPilot.ModesPlayStopSpeedZero.Eic:
                GuidanceFlags.de = true;
                break;
        }
        if (GuidanceFlags.de) {
            GuidanceFlags.df = true;
            // moving and stopped come from Speed.IsUpperTo0_5Km, and one of them becomes true only
            // when the speed trigger is on.
            if (_GpsHelperComun.GpsHelperComun.Speed.IsUpperTo0_5Km) {
                moving = true;
            }
            else {
                stopped = true;
            }
        }
        bool workFlag = false;
        // GpsWork.gj is read on every call but is used only inside the df branch, as a stop
        // condition.
        if (GpsWork.gj) {
            workFlag = true;
        }
        bool hooked = false;
        bool unhooked = false;
        // Engage triggers count only while the pilot is enabled and guidance is active. hooked
        // needs an engaged or fast-engaged mode; unhooked needs a disengaged or timed-out mode.
        if (RuntimeFlags.PilotEnabled) {
            if ((_BackInfoPilot.BackInfoPilot.ModesPlayStop.WithHookPilot && AppFlags.GuideActive)) {
                GuidanceFlags.df = true;
                if (((PilotState.EngageMode == GuideMode.Enganched) 
                            || (PilotState.EngageMode == GuideMode.EnganchedFast))) {
                    hooked = true;
                }
            }
            if ((_BackInfoPilot.BackInfoPilot.ModesPlayStop.WithDisHookPilot && AppFlags.GuideActive)) {
                GuidanceFlags.df = true;
                if (((PilotState.EngageMode == GuideMode.Disenganched) 
                            || (PilotState.EngageMode == GuideMode.DisenganchedByTimeout))) {
                    unhooked = true;
                }
            }
        }
        // With no trigger source configured, the method changes nothing and leaves work to the
        // play/stop button.
        if (GuidanceFlags.df) {
            if (GuidanceFlags.WorkRunning) {
                bool stop = false;
                // While work runs, it stops if the seed module reports not seeding, the speed
                // trigger reports stopped, or gj is set.
                if (((notSeeding || stopped) 
                            || workFlag)) {
                    stop = true;
                }
                // A disengage stops work only when neither movement nor seeding holds it; for
                // example, with the speed trigger on and the vehicle moving, disengaging leaves
                // work running.
                if (((moving == false) && (seeding == false))) {
                    if (unhooked) {
                        stop = true;
                    }
                }
                if (stop) {
                    this.StopPlayback();
                }
            }
            else {
                // For example, with only the Eic speed trigger configured and the pilot module
                // off, a call above the speed threshold sets moving and starts work, and a later
                // call below it sets stopped and stops it.
                bool start = false;
                // With the speed trigger on, work also starts when moving while seeding, or when
                // moving while engaged if the pilot module is off or seeding is reported.
                if (GuidanceFlags.de) {
                    if (moving) {
                        if (seeding) {
                            start = true;
                        }
                    }
                    if ((moving && hooked)) {
                        if (((GuidanceFlags.EnableModulePilot == false) || seeding)) {
                            start = true;
                        }
                    }
                    // Without GuidanceFlags.EnableModulePilot, movement alone starts mapping unless
                    // the engage trigger is in use.
                    if (((GuidanceFlags.EnableModulePilot == false) 
                                && ((_BackInfoPilot.BackInfoPilot.ModesPlayStop.WithHookPilot == false) || (AppFlags.GuideActive == false)))) {
                        if (moving) {
                            start = true;
                        }
                    }
                }
                else {
                    // Without the speed trigger, seeding alone starts work, as does an engaged
                    // pilot with guidance active.
                    if ((seeding || (AppFlags.GuideActive && hooked))) {
                        start = true;
                    }
                }
                // StartPlayback is reached only while WorkRunning is false, and StopPlayback only
                // while it is true, so this method never calls either twice in a row.
                if (start) {
                    this.StartPlayback();
                }
            }
        }
    }
    
    /// <summary>
    /// Body of the render thread. It runs until closingJob is set, drawing one frame per pass under
    /// renderLock while busyCount is zero or below and otherwise sleeping RenderSleep2 without
    /// taking the lock. OpenGL resources are released on this same thread once the loop ends.
    /// </summary>
    private void RenderLoop() {
        // When multi-core is enabled the thread is pinned, with RenderCoresNumber passed as the
        // affinity value.
        if ((_BackInfoPilot.BackInfoPilot.MyThreads.MultiCoreEnable == true)) {
            // CeSetThreadAffinity
            _Utility.UtilityJr.CeSetThreadAffinity(_Utility.UtilityJr.GetCurrentThread(), ((uint)(_BackInfoPilot.BackInfoPilot.MyThreads.RenderCoresNumber)));
        }
        // The machine model is loaded once, before the first frame.
        _MachineGl.MachineGl.LoadMachine();
        while ((MainForm.closingJob == false)) {
            if ((MainForm.busyCount <= 0)) {
                // renderLock is held for the whole frame, from background colour to Render, so
                // other code that takes the lock cannot interleave with drawing.
                System.Threading.Monitor.Enter(MainForm.renderLock);
                if ((_BackInfoPilot.BackInfoPilot.ModeLightingMap == _BackInfoPilot.ModeLighting.Day)) {
                    _OpenGL.OpenGl.colorFondo = System.Drawing.Color.FromArgb(_BackInfoPilot.BackInfoPilot.ConvertStringColorToInt(_BackInfoPilot.BackInfoPilot.ColorBackgroundDay));
                }
                else {
                    _OpenGL.OpenGl.colorFondo = System.Drawing.Color.FromArgb(_BackInfoPilot.BackInfoPilot.ConvertStringColorToInt(_BackInfoPilot.BackInfoPilot.ColorBackgroundNight));
                }
                _OpenGL.OpenGl.PrepareRender();
                float yaw = (MainForm.cameraYawBase + MainForm.cameraYawOffset);
                // Pitch is clamped to -85..85: a base of 80 with an offset of 10 gives 85, not 90.
                // Yaw is not limited.
                float pitch = System.Math.Max(System.Math.Min((MainForm.cameraPitchBase + MainForm.cameraPitchOffset), 85F), -85F);
                _OpenGL.OpenGl.MoveCamara(FlagIndex.AntennaPoint.X, FlagIndex.AntennaPoint.Y, this.cameraHeight, FlagIndex.Course, yaw, pitch);
                _RenderingEngine.RenderingEngine.RenderCropsField(FlagIndex.AntennaPoint.X, FlagIndex.AntennaPoint.Y);
                // Which heading feeds UpdateSpeeds depends on AppFlags.VirtualAntennaEnabled: when
                // it is set the virtual antenna azimuth in radians is used, otherwise
                // FlagIndex.Course.
                if (AppFlags.VirtualAntennaEnabled) {
                    _MapJobJr.MapJobJr.UpdateSpeeds(_GpsHelperComun.GpsHelperComun.Speed.Value, _VirtualAntenna.VirtualAntenna.SpeedAngular, _VirtualAntenna.VirtualAntenna.ResuAzimutRad);
                }
                else {
                    _MapJobJr.MapJobJr.UpdateSpeeds(_GpsHelperComun.GpsHelperComun.Speed.Value, _VirtualAntenna.VirtualAntenna.SpeedAngular, FlagIndex.Course);
                }
                if (AppFlags.SectionControlEnabled) {
                    _MapJobJr.MapJobJr.ProcessSects.UpdateSectionsPaint(AppFlags.SectionsState);
                }
                else {
                    // With sections off, 255 is passed in place of the AppFlags.SectionsState value.
                    _MapJobJr.MapJobJr.ProcessSects.UpdateSectionsPaint(255);
                }
                // RestartRequested is only cleared here; nothing else in this loop reads it.
                if (FlagState.RestartRequested) {
                    FlagState.RestartRequested = false;
                }
                // This first pass over the guide type updates guide geometry, and Recta and ABs do
                // identical work. The active line is reloaded into PatronGuieLine only when the
                // pass or segment changed, and the change flag is cleared first so each change
                // loads once.
                switch (_BackInfoPilot.BackInfoPilot.TypeOfGuie) {
                    case TypesPoint.TypeCuves.Recta:
                        _LinePatron.LinePatron.UpdateThreeParalell(false);
                        if (_LinePatron.LinePatron.Status.IsChangePass) {
                            _LinePatron.LinePatron.Status.IsChangePass = false;
                            _PatronGuieLine.PatronGuieLine.LoadNewRect(_LinePatron.LinePatron.GetPointAFromCurrent(), _LinePatron.LinePatron.GetPointBFromCurrent(), _LinePatron.LinePatron.Status.PatronInfo.SlopeAbGrades, _LinePatron.LinePatron.Status.PatronInfo.SlopeAbRad);
                        }
                        break;
                    case TypesPoint.TypeCuves.Curva:
                        // Curves are tracked only when a curve exists and the GPS signal is
                        // available; otherwise the guide point and segment stay as they were.
                        if ((_CurvesMat.CurvesMat.Status.ThereIsCurve && _GpsHelperComun.GpsHelperComun.Status.SignAvailable)) {
                            _CurvesMat.CurvesMat.PointCurrent = FlagIndex.OptionsGuide;
                            if (_CurvesMat.CurvesMat.Status.ChangeSegment) {
                                _CurvesMat.CurvesMat.Status.ChangeSegment = false;
                                _PatronGuieLine.PatronGuieLine.LoadNewRect(_CurvesMat.CurvesMat.ThreePassWork.PointA, _CurvesMat.CurvesMat.ThreePassWork.PointB, _CurvesMat.CurvesMat.ThreePassWork.TrajectoryG, _CurvesMat.CurvesMat.ThreePassWork.TrajectoryR);
                            }
                        }
                        break;
                    case TypesPoint.TypeCuves.ABs:
                        _LinePatron.LinePatron.UpdateThreeParalell(false);
                        if (_LinePatron.LinePatron.Status.IsChangePass) {
                            _LinePatron.LinePatron.Status.IsChangePass = false;
                            _PatronGuieLine.PatronGuieLine.LoadNewRect(_LinePatron.LinePatron.GetPointAFromCurrent(), _LinePatron.LinePatron.GetPointBFromCurrent(), _LinePatron.LinePatron.Status.PatronInfo.SlopeAbGrades, _LinePatron.LinePatron.Status.PatronInfo.SlopeAbRad);
                        }
                        break;
                }
                // Drawing order is mapped polygons, guide lines, flag, skybox, then the machine.
                _MapJobJr.MapJobJr.DrawAllPolygones();
                switch (_BackInfoPilot.BackInfoPilot.TypeOfGuie) {
                    case TypesPoint.TypeCuves.Recta:
                        _LinePatron.LinePatron.DrawCurveInProcess();
                        _LinePatron.LinePatron.DrawThreeParalell();
                        _LinePatron.LinePatron.DrawGuieHead();
                        break;
                    case TypesPoint.TypeCuves.Curva:
                        _CurvesMat.CurvesMat.DrawCurveInProcess();
                        // Curves use DrawAllParallel while the speed test is false and
                        // DrawCurveParallel while it is true.
                        if ((_GpsHelperComun.GpsHelperComun.Speed.IsUpperTo0_5Km == false)) {
                            _CurvesMat.CurvesMat.DrawAllParallel();
                        }
                        else {
                            _CurvesMat.CurvesMat.DrawCurveParallel();
                        }
                        _LinePatron.LinePatron.DrawCurveInProcess();
                        _LinePatron.LinePatron.DrawGuieHead();
                        break;
                    case TypesPoint.TypeCuves.ABs:
                        _LinePatron.LinePatron.DrawCurveInProcess();
                        _LinePatron.LinePatron.DrawThreeParalell();
                        _LinePatron.LinePatron.DrawGuieHead();
                        break;
                }
                _FlagGl.FlagGl.DrawFlag(FlagIndex.Course);
                _RenderingEngine.RenderingEngine.RenderSkyBox(FlagIndex.AntennaPoint.X, FlagIndex.AntennaPoint.Y);
                _MachineGl.MachineGl.DrawMachine(FlagIndex.OptionsGuide.X, FlagIndex.OptionsGuide.Y, FlagIndex.jj, FlagIndex.Course);
                // After both MatrixMode/LoadIdentity pairs, Translatef and Scalef map x from 0 to
                // about 1026 onto -1..1 and y from 0 to about 793 onto 1..-1, so the origin sits
                // at the top-left and y grows downward.
                OpenGLES.gl.Disable(2929U);
                OpenGLES.gl.MatrixMode(5889U);
                OpenGLES.gl.LoadIdentity();
                OpenGLES.gl.MatrixMode(5888U);
                OpenGLES.gl.LoadIdentity();
                OpenGLES.gl.Translatef(-1F, 1F, 0F);
                OpenGLES.gl.Scalef(0.0019493178F, -0.002522068F, 1F);
                // The minimap follows the guide point and course. The four GL labels are shown
                // only while miniMap.ToReferenceToGps is true, and labelGlD shows the zoom with
                // one to four decimals.
                miniMap.GpsX = FlagIndex.OptionsGuide.X;
                miniMap.GpsY = FlagIndex.OptionsGuide.Y;
                miniMap.Angle = FlagIndex.Course;
                ((_OpenGLControl.OpenGLControl)(this.labelGlA)).Visible = miniMap.ToReferenceToGps;
                ((_OpenGLControl.OpenGLControl)(this.labelGlB)).Visible = miniMap.ToReferenceToGps;
                ((_OpenGLControl.OpenGLControl)(this.labelGlC)).Visible = miniMap.ToReferenceToGps;
                ((_OpenGLControl.OpenGLControl)(this.labelGlD)).Visible = miniMap.ToReferenceToGps;
                ((_OpenGLControl.OpenGLControl)(this.labelGlD)).Text = _ShpAppJr.ShpAppJr.ZoomGrf.ToString("0.0###");
                // Render, CloseModelView and DisplayUpdater.hz all run before the lock is
                // released; the thread then sleeps RenderSleep1 outside the lock.
                this.mainGlView.Render();
                _OpenGL.OpenGl.CloseModelView();
                DisplayUpdater.hz();
                System.Threading.Monitor.Exit(MainForm.renderLock);
                System.Threading.Thread.Sleep(_BackInfoPilot.BackInfoPilot.MyThreads.RenderSleep1);
            }
            else {
                System.Threading.Thread.Sleep(_BackInfoPilot.BackInfoPilot.MyThreads.RenderSleep2);
            }
        }
        _OpenGL.OpenGl.Release();
    }
    
    /// <summary>
    /// Rebuilds the steering unit's guide from the job's curve file. The job is reloaded, its float
    /// pattern points are copied into double points and fitted with cubic coefficients, and the
    /// result is encoded against the LLAref latitude and longitude.
    /// </summary>
    private void ExportPatternBezier() {
        _CurvesMat.CurvesMat.ProccessFile.LoadListsFromFileCur(_BackInfoPilot.BackInfoPilot.FileToJob);
        TypesPoint.CPointF[] patternPoints = _CurvesMat.CurvesMat.Curves.Job.Pattern.ToArray();
        TypesPoint.CPointD[] points = new TypesPoint.CPointD[patternPoints.Length];
        for (int index = 0; (index < patternPoints.Length); index = (index + 1)) {
            points[index].X = patternPoints[index].X;
            points[index].Y = patternPoints[index].Y;
        }
        System.Collections.Generic.List<_PilotHelper.PilotHelper.CubicCoeficients> coefficients = _CurvesCreate.CurvesCreate.ToCubicCoeficients(points);
        byte[] data = _PilotHelper.PilotHelper.PatronGuide.GetBezier3erCansteer(_GpsHelperComun.GpsHelperComun.Setup.LLAref.Latitude, _GpsHelperComun.GpsHelperComun.Setup.LLAref.Longitude, coefficients.ToArray());
        // Output goes to JobFolder\FileToJob.ln0, the same path SaveCanSteerLine and
        // SaveBezierPattern write, so whichever runs last decides the file's content.
        _FileFuntions.FileFuntions.SaveBytesToFile(data, (AppFlags.JobFolder + ("\\" + (_BackInfoPilot.BackInfoPilot.FileToJob + ".ln0"))));
    }
    
    /// <summary>
    /// Writes the Org pattern to the file named FileToJob in JobFolder, and only then runs
    /// LoadListsFromFileParalell for that same FileToJob.
    /// </summary>
    private void ImportOriginalPattern() {
        string path = (AppFlags.JobFolder + ("\\" + _BackInfoPilot.BackInfoPilot.FileToJob));
        TypesPoint.CPointF[] pattern = _CurvesMat.CurvesMat.Curves.Org.Pattern.ToArray();
        _CurvesCreate.CurvesCreate.SetPatternCurve(pattern, path);
        _CurvesMat.CurvesMat.ProccessFile.LoadListsFromFileParalell(_BackInfoPilot.BackInfoPilot.FileToJob);
    }
    
    private void SaveCanSteerLine(TypesPoint.CPointF pointA, TypesPoint.CPointF pointB) {
        // A straight line is encoded from its two end points and LLAref, then saved as the .ln0
        // file beside the job.
        byte[] data = _PilotHelper.PilotHelper.PatronGuide.GetFullLineCanSteer(_GpsHelperComun.GpsHelperComun.Setup.LLAref.Latitude, _GpsHelperComun.GpsHelperComun.Setup.LLAref.Longitude, pointA, pointB);
        _FileFuntions.FileFuntions.SaveBytesToFile(data, (AppFlags.JobFolder + ("\\" + (_BackInfoPilot.BackInfoPilot.FileToJob + ".ln0"))));
    }
    
    private void CreateAbLine() {
        // Both end points start from Points.Aux, the averaged map heading and ExtendRectaAB; A
        // uses the Inv variant and B the plain one. The line is loaded as the guidance pattern
        // before being saved for the steering unit.
        TypesPoint.CPointF pointA = _GeometryGuaja.GeometryGua.GetNewPointOrgAngleInvLong(_GpsHelperComun.GpsHelperComun.Points.Aux, _GpsHelperComun.GpsHelperComun.Heading.ValueMapDegreeAv, _BackInfoPilot.BackInfoPilot.ExtendRectaAB);
        TypesPoint.CPointF pointB = _GeometryGuaja.GeometryGua.GetNewPointOrgAngleLong(_GpsHelperComun.GpsHelperComun.Points.Aux, _GpsHelperComun.GpsHelperComun.Heading.ValueMapDegreeAv, _BackInfoPilot.BackInfoPilot.ExtendRectaAB);
        _LinePatron.LinePatron.LoadPatronFromTwoPoint(false, pointA, pointB);
        this.SaveCanSteerLine(pointA, pointB);
    }
    
    private void SaveBezierPattern() {
        // With fewer than three pattern points, any existing .ln0 file is left as it is.
        if ((_CurvesMat.CurvesMat.Curves.Job.Pattern.Count < 3)) {
            return;
        }
        // Unlike ExportPatternBezier, the in-memory Job pattern is used directly with the
        // WithoutSmooth fitting, and no file is reloaded first.
        System.Collections.Generic.List<_PilotHelper.PilotHelper.CubicCoeficients> coefficients = _CurvesCreate.CurvesCreate.ToCubicCoeficientsWithoutSmooth(_CurvesMat.CurvesMat.Curves.Job.Pattern);
        byte[] data = _PilotHelper.PilotHelper.PatronGuide.GetBezier3erCansteer(_GpsHelperComun.GpsHelperComun.Setup.LLAref.Latitude, _GpsHelperComun.GpsHelperComun.Setup.LLAref.Longitude, coefficients.ToArray());
        _FileFuntions.FileFuntions.SaveBytesToFile(data, (AppFlags.JobFolder + ("\\" + (_BackInfoPilot.BackInfoPilot.FileToJob + ".ln0"))));
    }
    
    private void ApplyEmptyConfig(int first, int second) {
    }

    /// <summary>
    /// Body of the auxiliary thread: it loops until Closing is set, and each pass either services
    /// the pilot link or sleeps AuxSleep2.
    /// </summary>
    private void RunAuxThreadLoop() {
        if (_BackInfoPilot.BackInfoPilot.MyThreads.MultiCoreEnable) {
            // CeSetThreadAffinity
            _Utility.UtilityJr.CeSetThreadAffinity(_Utility.UtilityJr.GetCurrentThread(), ((uint)(_BackInfoPilot.BackInfoPilot.MyThreads.AuxCoresNumber)));
        }
        while ((this.Closing == false)) {
            // While a report dialog is open the thread sends nothing; the same holds when the
            // pilot is inactive or EnableCode1 is off.
            if ((this.ReportOpenCount <= 0)) {
                if (((RuntimeFlags.PilotActive && _BackInfoPilot.BackInfoPilot.Pilot.EnableCode1))) {
                    // UpdateEvent runs on every active pass; the two counters below space out the
                    // frame sends.
                    this.guruCom.UpdateEvent();
                    this.auxCounter = (this.auxCounter + 1);
                    // auxCounter uses >=, so the fast frames go out every auxLimit passes: with
                    // auxLimit 5 that is passes 5, 10, 15. They also need a GPS signal and
                    // EnableCode2.
                    if ((this.auxCounter >= this.auxLimit)) {
                        this.auxCounter = 0;
                        if ((_GpsHelperComun.GpsHelperComun.Status.SignAvailable && _BackInfoPilot.BackInfoPilot.Pilot.EnableCode2)) {
                            // Both fast frames are sent while holding fastPacketLock, which the
                            // finally block releases even if a send throws.
                            System.Threading.Monitor.Enter(MainForm.fastPacketLock);
                            try {
                                this.guruCom.SendGpsPositionFast_GPF(ref this.nmeaCom.N2K_GPS_POSITION_FAST_T1);
                                this.guruCom.SendGpsCourseSpeedGroudFast_GCSGF(ref this.nmeaCom.N2K_GPS_COURSE_SPEED_GROUND_FAST_T1);
                            }
                            finally {
                                System.Threading.Monitor.Exit(MainForm.fastPacketLock);
                            }
                        }
                    }
                    this.fastCounter = (this.fastCounter + 1);
                    // fastCounter uses >, so the position-data update fires every fastLimit + 1
                    // passes: with fastLimit 5 that is passes 6, 12, 18. It also requires the
                    // pilot enabled, a GPS signal and EnableCode3.
                    if ((this.fastCounter > this.fastLimit)) {
                        this.fastCounter = 0;
                        if (((RuntimeFlags.PilotEnabled && _GpsHelperComun.GpsHelperComun.Status.SignAvailable) 
                                    && _BackInfoPilot.BackInfoPilot.Pilot.EnableCode3)) {
                            _Nmea2KSoport.Nmea2KSoport.N2K_GPS_POSITION_DATA_T positionData = this.nmeaCom.N2K_GPS_POSITION_DATA_T1;
                            _GuruCom.GuruCom.FastPacket.UpdateGpd(ref positionData);
                            this.guruCom.UpdateNeme2KGpdSend();
                        }
                    }
                    // AuxSleep1 sets the pace of active passes, so both send intervals scale with
                    // it.
                    System.Threading.Thread.Sleep(_BackInfoPilot.BackInfoPilot.MyThreads.AuxSleep1);
                }
                else {
                    System.Threading.Thread.Sleep(_BackInfoPilot.BackInfoPilot.MyThreads.AuxSleep2);
                }
            }
            else {
                System.Threading.Thread.Sleep(_BackInfoPilot.BackInfoPilot.MyThreads.AuxSleep2);
            }
        }
    }
    
    private void UpdateBarPanel() {
        // Copies each top-panel bar value by index and redraws that bar; BarsPanelTop must hold at
        // least as many entries as ListBars.
        for (int index = 0; (index < this.seedPanelTop.ListBars.Count); index = (index + 1)) {
            this.seedPanelTop.ListBars[index].Bar = _SeedCom.SeedCom.BarsPanelTop[index];
            this.seedPanelTop.UpdateBar(index);
        }
    }
    
    private void RefreshPlaceholder() {
    }
    
    /// <summary>Configura el sistema para poder recibir el ángulo de la brújula.</summary>
    public void SendHeadingConfig() {
        // Builds an 8-byte configuration frame: bytes 0-3 hold a fixed 32-bit value, bytes 4-5 the
        // mask 65535, and bytes 6-7 the period, each in BitConverter's platform byte order.
        byte[] frame = new byte[8];
        ushort mask = ((ushort)(65535));
        ushort period = ((ushort)(1000));
        // Period is 1000 by default and for Compass, and 250 for MultiAny.
        switch (AppFlags.HeadingMode) {
            case _BackInfoPilot.BackInfoPilot.SourceHeading.Compass:
                period = ((ushort)(1000));
                break;
            case _BackInfoPilot.BackInfoPilot.SourceHeading.MultiAny:
                period = ((ushort)(250));
                break;
        }
        System.BitConverter.GetBytes(16774886U).CopyTo(frame, 0);
        System.BitConverter.GetBytes(mask).CopyTo(frame, 4);
        System.BitConverter.GetBytes(period).CopyTo(frame, 6);
        this.guruCom.flexCAN.WriteFrame(_GuruCom.GuruCom.PCFG.PGN_PCFG, _GuruCom.GuruCom.PCFG.SIZE_PCFG, frame);
    }
    
    /// <summary>
    /// Decodes a reference origin and a position from buffer, shows them and the derived line on
    /// labels, and saves that line as the guidance pattern. buffer must hold at least 98 bytes,
    /// since the last field read starts at offset 94.
    /// </summary>
    public void ParseGpsFrame(byte[] buffer) {
        double latitude;
        double longitude;
        double altitude;
        System.UInt32 latitudeWord;
        System.UInt32 longitudeWord;
        System.UInt32 altitudeWord;
        System.UInt32 originLatitudeRaw;
        System.UInt32 originLongitudeRaw;
        System.UInt32 originAltitudeRaw;
        System.UInt32 latitudeSign;
        System.UInt32 latitudeFractionRaw;
        double latitudeFraction;
        System.UInt32 longitudeSign;
        System.UInt32 longitudeFractionRaw;
        double longitudeFraction;
        System.UInt32 altitudeSign;
        System.UInt32 altitudeFractionRaw;
        double altitudeFraction;
        double canonicalX;
        double canonicalY;
        double canonicalZ;
        TypesPoint.CPointF pointA;
        pointA = new TypesPoint.CPointF();
        TypesPoint.CPointF pointB;
        pointB = new TypesPoint.CPointF();
        _GnssUtils.GnssUtils.LLApointD origin;
        origin = new _GnssUtils.GnssUtils.LLApointD();
        // Origin fields are offset-encoded unsigned values: latitude is raw / 10^7 - 90, so
        // 900000000 gives 0; longitude subtracts 180 instead, and altitude is raw / 1000 -
        // 2000000.
        originLatitudeRaw = System.BitConverter.ToUInt32(buffer, 7);
        origin.Latitude = (((originLatitudeRaw / 10000000D) - 90));
        originLongitudeRaw = System.BitConverter.ToUInt32(buffer, 11);
        origin.Longitude = (((originLongitudeRaw / 10000000D) - 180));
        originAltitudeRaw = System.BitConverter.ToUInt32(buffer, 15);
        origin.Altitude = ((originAltitudeRaw / 1000D) - 2000000);
        // Each position coordinate uses two words. The first keeps a sign in its low two bits and
        // the integer part in the upper 30; the second is a fraction divided by 4211081216. For
        // example, word 138 gives sign 2 and integer 34, so +34 plus the fraction, while word 136
        // gives sign 0 and -34.
        latitudeWord = System.BitConverter.ToUInt32(buffer, 74);
        latitudeSign = (3U & latitudeWord);
        latitudeWord = (latitudeWord >> 2);
        latitude = ((double)(latitudeWord));
        latitudeFractionRaw = System.BitConverter.ToUInt32(buffer, 78);
        latitudeFraction = (latitudeFractionRaw / 4211081216D);
        latitude = (latitude + latitudeFraction);
        if ((latitudeSign == 0U)) {
            latitude = (latitude * -1D);
        }
        ((System.Windows.Forms.Control)(this.gpsLabelD)).Text = ("Lt: " + latitude.ToString("0.00000000D"));
        // Longitude at offsets 82 and 86, and altitude at 90 and 94, follow the same layout as
        // latitude.
        longitudeWord = System.BitConverter.ToUInt32(buffer, 82);
        longitudeSign = (3U & longitudeWord);
        longitudeWord = (longitudeWord >> 2);
        longitude = ((double)(longitudeWord));
        longitudeFractionRaw = System.BitConverter.ToUInt32(buffer, 86);
        longitudeFraction = (longitudeFractionRaw / 4211081216D);
        longitude = (longitude + longitudeFraction);
        if ((longitudeSign == 0U)) {
            longitude = (longitude * -1D);
        }
        ((System.Windows.Forms.Control)(this.gpsLabelE)).Text = ("Lg: " + longitude.ToString("0.00000000D"));
        altitudeWord = System.BitConverter.ToUInt32(buffer, 90);
        altitudeSign = (3U & altitudeWord);
        altitudeWord = (altitudeWord >> 2);
        altitude = ((double)(altitudeWord));
        altitudeFractionRaw = System.BitConverter.ToUInt32(buffer, 94);
        altitudeFraction = (altitudeFractionRaw / 4211081216D);
        altitude = (altitude + altitudeFraction);
        if ((altitudeSign == 0U)) {
            altitude = (altitude * -1D);
        }
        ((System.Windows.Forms.Control)(this.gpsLabelF)).Text = ("Alt: " + altitude.ToString("0.00000000D"));
        canonicalX = 0D;
        canonicalY = 0D;
        canonicalZ = 0D;
        // CanonicalDespl takes the origin, LLAref and the decoded position and fills canonicalX, Y
        // and Z, which start at 0.
        _CanonicLine.CanonicLine.CanonicalDespl(origin, _GpsHelperComun.GpsHelperComun.Setup.LLAref, latitude, longitude, altitude, ref canonicalX, ref canonicalY, ref canonicalZ);
        ((System.Windows.Forms.Control)(this.gpsLabelA)).Text = ("X: " + canonicalX.ToString("0.00000000D"));
        ((System.Windows.Forms.Control)(this.gpsLabelB)).Text = ("Y: " + canonicalY.ToString("0.00000000D"));
        ((System.Windows.Forms.Control)(this.gpsLabelC)).Text = ("Z: " + canonicalZ.ToString("0.00000000D"));
        // CanonicalTo2Points turns that result and ExtendRectaAB into end points A and B, which
        // are shown alongside both the origin and LLAref values.
        _CanonicLine.CanonicLine.CanonicalTo2Points(canonicalX, canonicalY, canonicalZ, ((double)(_BackInfoPilot.BackInfoPilot.ExtendRectaAB)), ref pointA, ref pointB);
        ((System.Windows.Forms.Control)(this.infoLabelC)).Text = ("Xa: " + pointA.X.ToString("0.00000000D"));
        ((System.Windows.Forms.Control)(this.infoLabelD)).Text = ("Ya: " + pointA.Y.ToString("0.00000000D"));
        ((System.Windows.Forms.Control)(this.infoLabelA)).Text = ("Xb: " + pointB.X.ToString("0.00000000D"));
        ((System.Windows.Forms.Control)(this.infoLabelB)).Text = ("Yb: " + pointB.Y.ToString("0.00000000D"));
        ((System.Windows.Forms.Control)(this.infoLabelG)).Text = ("Lt: " + origin.Latitude.ToString("0.00000000D"));
        ((System.Windows.Forms.Control)(this.infoLabelH)).Text = ("Lg: " + origin.Longitude.ToString("0.00000000D"));
        ((System.Windows.Forms.Control)(this.infoLabelE)).Text = ("Rlt: " + _GpsHelperComun.GpsHelperComun.Setup.LLAref.Latitude.ToString("0.00000000D"));
        ((System.Windows.Forms.Control)(this.infoLabelF)).Text = ("Rlg: " + _GpsHelperComun.GpsHelperComun.Setup.LLAref.Longitude.ToString("0.00000000D"));
        // The line is loaded as the guidance pattern and saved, with false passed to both calls as
        // in CreateAbLine.
        _LinePatron.LinePatron.LoadPatronFromTwoPoint(false, pointA, pointB);
        _LinePatron.LinePatron.SavePatronToFile(false);
    }
    
    /// <summary>Clean up any resources being used.</summary>
    protected override void Dispose(bool disposing) {
        // The component container is disposed only on an explicit dispose and only when it exists;
        // the base class is disposed in either case.
        if ((disposing && (this.componentContainer != null))) {
            this.componentContainer.Dispose();
        }
        base.Dispose(disposing);
    }
}
