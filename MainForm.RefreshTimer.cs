/*
 * Drives the main form's periodic work from one timer tick. Each tick increments several
 * independent counters, and when a counter reaches its limit it resets to zero and runs its own
 * group of work, so the groups run at different multiples of the tick. The groups read and update
 * shared static state in the GPS, seed, pilot, curve and map helpers. They refresh labels and
 * panels, play alerts, send frames, save the job and write CSV lines. Requests raised as flags
 * (save, load, validation, dialogs, redraws) are cleared before they are acted on. Modal dialogs
 * that talk to serial devices close the ports first and reopen them afterwards, and slower work is
 * bracketed by busyCount.
 */
using _BackInfoCanSteer;
using _BackInfoPilot;
using _BackInfoSeed;
using _CurvesJr;
using _CurvesMat;
using _FeedBackCheck;
using _FuncionesRS232;
using _GetStringIdiomaLight;
using _GpsHelperComun;
using _GuruCom;
using _MapCsv;
using _MapJobJr;
using _MasterFlowRs232Com;
using _NmeaUbloxComSms;
using _PatronGuieLine;
using _RenderingEngine;
using _SeedCom;
using _SeedScanIntegrity;
using _ShpAppJr;
using _SwicherRs232Com;
using _SyncDeviceToModuloEE;
using _VerifyAllSensor;
using _VirtualAntenna;
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using TypesPoint;
using AgcCommands = _GuruCom.GuruCom.AgcCommands;

public sealed partial class MainForm : Form {
    /// <summary>
    /// Runs on every tick of refreshTimer. The dividers below keep separate counters, so on a tick
    /// where several limits are reached, all of their blocks run in top-to-bottom order within the
    /// same call.
    /// </summary>
    private void OnRefreshTimerTick(object sender, EventArgs e) {
        // Each divider follows the same pattern: the counter is pre-incremented and compared with
        // its limit. With a limit of 5 the counter goes 1, 2, 3, 4 without action, reaches 5 on
        // the fifth tick, runs the block and resets to 0. A limit of 1 or less runs the block on
        // every tick.
        if (++pollIndex >= lastCommand) {
            pollIndex = 0;
            // The state machine is evaluated only while mapping runs.
            if (GuidanceFlags.MappingRunning) {
                EvaluateStateMachine();
            }

            // Both speed flags are plain thresholds recomputed on each pass. A speed of exactly
            // 0.35 leaves IsLowerTo0_35Km false, and exactly 2 leaves IsUpperTo2Km false.
            if (GpsHelperComun.Speed.Value < 0.35f) {
                GpsHelperComun.Speed.IsLowerTo0_35Km = true;
            }
            else {
                GpsHelperComun.Speed.IsLowerTo0_35Km = false;
            }

            if (GpsHelperComun.Speed.Value > 2f) {
                GpsHelperComun.Speed.IsUpperTo2Km = true;
            }
            else {
                GpsHelperComun.Speed.IsUpperTo2Km = false;
            }

            // Reverse detection uses two thresholds: above SpeedToActive it turns on, below
            // SpeedToNoActive it turns off, and in between it keeps its last value. With limits 3
            // and 1, a speed falling from 4 to 2 stays active until it drops under 1.
            if (GpsHelperComun.Speed.Value > BackInfoPilot.MarchaR.SpeedToActive) {
                GpsWork.ReverseDetectActive = true;
            }
            else if (GpsHelperComun.Speed.Value < BackInfoPilot.MarchaR.SpeedToNoActive) {
                GpsWork.ReverseDetectActive = false;
            }

            if (controlPanelInfoA.Visible) {
                // Simulator speed and wheel angle are shown with one decimal in slots 0 and 1.
                controlPanelInfoA.UpdateDato(GuruCom.AGS.SimulatorSteer.Demo_Speed_kph.ToString("#0.0"), 0);
                controlPanelInfoA.UpdateDato(GuruCom.AGS.SimulatorSteer.Demo_WheelAngle_deg.ToString("#0.0"), 1);
            }

            if (controlPanelInfoB.Visible) {
                // The AGS values are scaled integers, so dividing by 100 restores two implied
                // decimals. For example, an Inclination_i16 of 1234 becomes 12.34 and shows as
                // 12.3 with the one-decimal format.
                controlPanelInfoB.UpdateDato((GuruCom.AGS.AntennaStatus1Var.Inclination_i16 / 100f).ToString("#0.0"), 0);
                controlPanelInfoB.UpdateDato((GuruCom.AGS.AntennaStatus1Var.Offset_i16 / 100f).ToString("#0.0"), 1);
                controlPanelInfoB.UpdateDato((GuruCom.AGS.AntennaStatus1Var.Displacement_i16 / 100f).ToString("#0.0"), 2);
                controlPanelInfoB.UpdateDato((GuruCom.AGS.GyroStatus1Var.AngularVelocity_i16 / 100f).ToString("#0.0"), 3);
                controlPanelInfoB.UpdateDato((GuruCom.AGS.GyroStatus1Var.LimitAngularVelocity_i16 / 100f).ToString("#0.0"), 4);
                controlPanelInfoB.UpdateDato((GuruCom.AGS.GyroStatus1Var.AngularVelocitySetPoint_i16 / 100f).ToString("#0.0"), 5);
                controlPanelInfoB.UpdateDato((GuruCom.AGS.GyroStatus2Var.AngularVelocityError_i16 / 100f).ToString("#0.0"), 6);
                controlPanelInfoB.UpdateDato((GuruCom.AGS.PilotStatus1Var.HeadingSetPoint_ui16 / 100f).ToString("#0.0"), 7);
                controlPanelInfoB.UpdateDato((GuruCom.AGS.PilotStatus1Var.CurrentHeading_ui16 / 100f).ToString("#0.0"), 8);
                controlPanelInfoB.UpdateDato((GuruCom.AGS.PilotStatus1Var.HeadingError_i16 / 100f).ToString("#0.0"), 9);
                controlPanelInfoB.UpdateDato((GuruCom.AGS.PilotStatus2Var.MotorSetPointRPM_i16 / 100f).ToString("#0.0"), 10);
                // Distance error uses a divisor of 1000 and three decimals, so a raw value of 1500
                // shows as 1.500.
                controlPanelInfoB.UpdateDato((GuruCom.AGS.PilotStatus2Var.DistanceError_i16 / 1000f).ToString("#0.000"), 11);
            }

            if (AlertFlags.PlayTickSound) {
                // The request is consumed here, so one request plays the sound once however many
                // times it was raised in between.
                soundTick.Play();
                AlertFlags.PlayTickSound = false;
            }

            if (SeedCom.Rs232.FrameNew) {
                // The new-frame flag is cleared before processing, so a frame flagged while
                // ProcessMsn runs stays flagged for a later pass.
                SeedCom.Rs232.FrameNew = false;
                SeedCom.ProcessMsn();
            }

            if (AppFlags.VirtualAntennaEnabled) {
                // With an invalid virtual antenna status, the angular speed is forced to 0 rather
                // than left at its last value.
                if (VirtualAntenna.Status.IsValid) {
                    VirtualAntenna.UpdateSpeedAngular();
                }
                else {
                    VirtualAntenna.SpeedAngular = 0f;
                }
            }

            RefreshPanels(false);
            // The flag is cleared first. The current offset is applied as drift and the guide file
            // header is rewritten before the job info is saved, so the save comes after both
            // updates.
            if (WorkSession.SessionState.DriftReceived) {
                WorkSession.SessionState.DriftReceived = false;
                ApplyDriftFromCurrentOffset();
                WriteGuideFileHeader();
                infoStore.Save(BackInfoPilot.FileToJob);
            }

            SeedWorker.Process(MessageBox);
            // While engagement blinks, the indicator alternates between green and black on each
            // pass of this block.
            if (PilotState.BlinkEngaged) {
                PilotState.BlinkOn = !PilotState.BlinkOn;
                if (PilotState.BlinkOn) {
                    simpleInfoAd.NormalImgColor0 = VertGradientColor.Green1;
                }
                else {
                    simpleInfoAd.NormalImgColor0 = SolidColor.Black;
                }
            }


            // A disengage alert flips the same BlinkOn flag, alternating red and black.
            if (SteerAlerts.DisengageAlert) {
                PilotState.BlinkOn = !PilotState.BlinkOn;
                if (PilotState.BlinkOn) {
                    simpleInfoAd.NormalImgColor0 = VertGradientColor.Red2;
                }
                else {
                    simpleInfoAd.NormalImgColor0 = SolidColor.Black;
                }
            }

            // In manual mode the dose comes from the lot's manual value. Otherwise RenderingEngine
            // writes the dose at the minimap centre into CurrentDosis by reference.
            if (BackInfoPilot.VariModeConsigna == ModeConsigna.Manual) {
                AppFlags.CurrentDosis = infoStore.MainInfoCompu.LoteMap.DosisManual;
            }
            else {
                RenderingEngine.GetMiniMapCenterDosis(ref AppFlags.CurrentDosis);
            }

            // While ToReferenceToGps is set, the view's visibility is toggled on every pass so it
            // blinks; otherwise it is kept hidden.
            if (ShpAppJr.ToReferenceToGps) {
                glViewA.Visible = !glViewA.Visible;
            }
            else {
                glViewA.Visible = false;
            }
        }

        // Second divider: job loading, curve pass search, section labels, the engage command,
        // diagnostic labels and panel timers. isTimeSynced is flipped on every pass of this block.
        if (++crcErrorCount >= frameErrorCount) {
            crcErrorCount = 0;
            isTimeSynced = !isTimeSynced;

            // A pending job load runs once. If LoadWithoutReset is set, LoadJobFiles(false) runs
            // and that flag is cleared; otherwise LoadJobFiles(true) runs. In both cases the guide
            // type selection is synced afterwards.
            if (RunFlags.LoadJobPending) {
                RunFlags.LoadJobPending = false;
                ++busyCount;
                if (RunFlags.LoadWithoutReset) {
                    LoadJobFiles(false);
                    RunFlags.LoadWithoutReset = false;
                }
                else {
                    LoadJobFiles(true);
                }

                SyncGuieTypeSelection();
                --busyCount;
            }

            // This runs only in curve mode and only when a curve exists, and the thread pauses 100
            // ms first. Below the 2 speed flag, the pass nearest the antenna is searched and three
            // passes are loaded. Above it, only a change of pass among those already loaded is
            // checked.
            if (BackInfoPilot.TypeOfGuie == TypesPoint.TypeCuves.Curve && CurvesMat.Status.ThereIsCurve) {
                ++busyCount;
                Thread.Sleep(100);
                if (!GpsHelperComun.Speed.IsUpperTo2Km) {
                    CurvesMat.SearchSegmentToGuie.GetPassProximity(FlagIndex.AntennaPoint);
                    CurvesMat.SearchSegmentToGuie.LoadThreePassToWork();
                }
                else {
                    CurvesMat.ThreePassWork.CheckChangeOfPass();
                }
                --busyCount;
            }

            if (sectionPanel.Visible) {
                // Label priority is pattern first, then the right pass index, and the left index
                // in every other case.
                if (CurvesMat.SearchSegmentToGuie.StatusSearch.PatternActive) {
                    sectionLabelA.Text = "P";
                    sectionLabelB.Text = "PATTERN";
                }
                else if (CurvesMat.SearchSegmentToGuie.StatusSearch.RightActive) {
                    sectionLabelA.Text = "R";
                    sectionLabelB.Text = "PASO: " + CurvesMat.SearchSegmentToGuie.StatusSearch.RightIndex;
                }
                else {
                    sectionLabelA.Text = "L";
                    sectionLabelB.Text = "PASO: " + CurvesMat.SearchSegmentToGuie.StatusSearch.LeftIndex;
                }
            }

            if (EngageCommand.Pending) {
                // Count rises before the check, so the engage frame is sent on counts 1 to 5, five
                // frames over five passes. The sixth pass clears Pending without sending, and
                // Count is not reset here.
                EngageCommand.Count++;
                if (EngageCommand.Count < 6) {
                    guruCom.flexCAN.WriteFrame(AgcCommands.PGN_AUTOGUIDE_COMMAND, 0x13, 255, 255, 0xFFFFFFFF);
                }
                else {
                    EngageCommand.Pending = false;
                }
            }

            if (BackInfoPilot.EnableKeyOtherConf) {
                // The Tag holds "1" or "0" to remember the last colour, so the logo alternates red
                // and yellow. A null Tag falls through to yellow and "1".
                if ((string)logoPictureBox.Tag == "1") {
                    logoPictureBox.BackColor = Color.Red;
                    logoPictureBox.Tag = "0";
                }
                else {
                    logoPictureBox.BackColor = Color.Yellow;
                    logoPictureBox.Tag = "1";
                }
            }

            if (!isAlarmActive) {
                // The alarm becomes active when retryCounter reaches 4, on the fourth pass in
                // which it was inactive. Nothing in this method clears it again.
                if (++retryCounter > 3) {
                    isAlarmActive = true;
                }
            }

            if (!isCursorVisible) {
                // talkBarMode counts down one per pass. Once it would go below zero, it is clamped
                // to 0 and the cursor is made visible.
                if (--talkBarMode < 0) {
                    talkBarMode = 0;
                    isCursorVisible = true;
                }
            }

            if (BackInfoPilot.EnableInfoFabricante) {
                // These diagnostic labels are shown only with manufacturer info enabled: course,
                // antenna coordinates, polygon and point counts, zoom, and the GPS serial error
                // counters.
                titleLabel.Text = "COG: " + FlagIndex.Course.ToString("#0.0");
                statusLabel.Text = "LAT: " + FlagIndex.AntennaPoint.Y.ToString("#0.0");
                versionLabel.Text = "LON: " + FlagIndex.AntennaPoint.X.ToString("#0.0");
                topInfoLabel.Text = "PolAct:" + MapJobJr.DiscrPolygonActives + "/" + MapJobJr.DiscrPolygonAll;
                speedLabel.Text = "TotalPtr.:" + MapJobJr.CountPointMap();
                rollLabel.Text = "Escala=" + BackInfoPilot.Zoom.ToString("#0.0");
                latitudeLabel.Text = "CheckError= " + NmeaUbloxComSms.Rs232.CountErroresChecksum;
                pitchLabel.Text = "ErrRs232= " + NmeaUbloxComSms.Rs232.CountErroresRs232;
            }

            // Each panel receives the current tick count, read separately for each line.
            keyInfoPanelJ.TimerCurrent = Environment.TickCount;
            keyInfoPanelC.TimerCurrent = Environment.TickCount;
            keyInfoPanelE.TimerCurrent = Environment.TickCount;
            hectaresPanel.TimerCurrent = Environment.TickCount;
            densityDisplayPanel.TimerCurrent = Environment.TickCount;
            keyInfoGl.TimerCurrent = Environment.TickCount;
            dosisKey1.TimerCurrent = Environment.TickCount;
            dosisKey2.TimerCurrent = Environment.TickCount;
            // The test label shows the virtual antenna's angular speed when that antenna is
            // enabled, otherwise the map-derived value, with three decimals.
            if (BackInfoPilot.EnablePanelCorteVirtualInfoTest) {
                if (AppFlags.VirtualAntennaEnabled) {
                    sideInfoLabel.Text = VirtualAntenna.SpeedAngular.ToString("#0.000");
                }
                else {
                    sideInfoLabel.Text = MapJobJr.SpeedAngularFromMap.ToString("#0.000");
                }
            }
        }

        // Third divider: curve distance, GPS frame handling, seed dialogs, siren timing, status
        // texts, saves, simulator restarts and CSV logging.
        if (++sendIndex >= receiveIndex) {
            sendIndex = 0;
            if (controlPanelInfoC.Visible && CurvesMat.Status.IsProcessCurve) {
                controlPanelInfoC.UpdateDato(CurvesMat.Status.DistanceCurve.ToString("#0.00"), 2);
            }

            // Only the two listed modes do anything; any other mode skips both calls.
            switch (AppFlags.ReadInfoGpsMode) {
                case BackInfoPilot.ModeReadInfoGps.GPRMC:
                    ProcessGgaFrame();
                    break;

                case BackInfoPilot.ModeReadInfoGps.GNRMC:
                    RegisterCommTick();
                    break;
            }

            this.UpdateGpsStatus();
            if (SeedCom.MachineInfo.IsSeeding) {
                // While seeding, the siren counter rises each pass. Once it exceeds
                // AlarmSonoraTimerEnable it is pinned at that limit plus 2, so it stays above the
                // limit without growing. With a limit of 10, the eleventh pass sets it to 12 and
                // activates the siren, and every later pass sets it back to 12.
                if (++SirenState.Counter > BackInfoSeed.Seed.AlarmSonoraTimerEnable) {
                    SirenState.Counter = BackInfoSeed.Seed.AlarmSonoraTimerEnable + 2;
                    SirenState.Active = true;
                }
            }
            else {
                // Stopping seeding clears both the counter and the siren, so the delay starts over
                // the next time seeding begins.
                SirenState.Counter = 0;
                SirenState.Active = false;
            }

            if (BackInfoPilot.ModesWorkSystem.MonitorSeed) {
                // portsClosed records whether ports were closed for a dialog, so they are closed at most
                // once and reopened once after all dialogs in this pass.
                bool portsClosed = false;
                // Each dialog runs only if its own pending flag and its DisplayUpdater permission
                // are both set. The flag is cleared before the dialog opens, so each request shows
                // the dialog once.
                if (SeedFlags.SyncModulePending && DisplayUpdater.CanSync) {
                    ++busyCount;
                    DisplayUpdater.BeginDialog();
                    // The tolerance is read before the sync dialog and written back after it, so
                    // it ends with the value it had before the sync.
                    byte cToleranceFeedBack = backInfoSeedToSyncro.cToleranceFeedBack;
                    SeedFlags.SyncModulePending = false;
                    if (!portsClosed) {
                        portsClosed = true;
                        this.ApplyPortState(false, false, false);
                    }

                    // The sync dialog receives the module port, speed, language and the serialized
                    // sync info. ResuOk is read before Close, and a false result shows message
                    // 149/197.
                    _SyncDeviceToModuloEE.SyncDeviceToModuleEE syncDeviceToModuleEE = new _SyncDeviceToModuloEE.SyncDeviceToModuleEE(BackInfoPilot.PortModuleNumber, BackInfoPilot.PortModuleSpeed, BackInfoPilot.Idioma, SerializeSyncroInfo());
                    syncDeviceToModuleEE.ShowDialog();
                    bool resuOk = syncDeviceToModuleEE.ResuOk;
                    syncDeviceToModuleEE.Close();
                    if (!resuOk) {
                        this.ShowMessageById(149, 197);
                    }
                    backInfoSeedToSyncro.cToleranceFeedBack = cToleranceFeedBack;
                    --busyCount;
                }

                if (SeedScanState.ScanPending && DisplayUpdater.CanScan) {
                    ++busyCount;
                    DisplayUpdater.BeginDialog();
                    SeedScanState.ScanPending = false;
                    if (!portsClosed) {
                        portsClosed = true;
                        this.ApplyPortState(false, false, false);
                    }

                    _SeedScanIntegrity.SeedScanIntegrity seedScanIntegrity = new _SeedScanIntegrity.SeedScanIntegrity(BackInfoSeed.Port.PortNumber, BackInfoSeed.Port.BaudRate);
                    seedScanIntegrity.ShowDialog();
                    // The three scan results are stored. If any one is false, ScanFailed is set
                    // and a message is shown. That flag then blocks the sensor check and the
                    // feedback check below, in this pass and later ones, until a scan passes all
                    // three.
                    SeedScanState.HarnessWithSensors = seedScanIntegrity.ResuArnesConSensores;
                    SeedScanState.BusVerified = seedScanIntegrity.ResuVerificadoBus;
                    SeedScanState.NodeCommunication = seedScanIntegrity.ResuComunicacionNodo;
                    SeedScanState.ScanFailed = false;
                    if (!seedScanIntegrity.ResuArnesConSensores || !seedScanIntegrity.ResuComunicacionNodo || !seedScanIntegrity.ResuVerificadoBus) {
                        SeedScanState.ScanFailed = true;
                        messageHelper.MostrarOK(BackInfoPilot.Idioma, 147, 148);
                    }
                    seedScanIntegrity.Close();
                    --busyCount;
                }

                if (SensorCheckFlags.VerifyPending && !SeedScanState.ScanFailed && DisplayUpdater.CanVerify) {
                    ++busyCount;
                    DisplayUpdater.BeginDialog();
                    SensorCheckFlags.VerifyPending = false;
                    if (!portsClosed) {
                        portsClosed = true;
                        this.ApplyPortState(false, false, false);
                    }

                    // Both enable masks are passed to the sensor check dialog as an int array.
                    _VerifyAllSensor.VerifyAllSensor verifyAllSensor = new _VerifyAllSensor.VerifyAllSensor(BackInfoSeed.Port.PortNumber, BackInfoSeed.Port.BaudRate, BackInfoPilot.Idioma, new int[]
                    {
                        (int)backInfoSeedToSyncro.lSetEnable0,
                        (int)backInfoSeedToSyncro.lSetEnable1
                    });
                    verifyAllSensor.ShowDialog();
                    verifyAllSensor.Close();
                    --busyCount;
                }

                // The feedback check needs the feature enabled and a pending check. Its seconds
                // counters and wait flag are cleared first, so the seeding and no-seed timing in
                // the sixth divider starts over after the check.
                if (BackInfoSeed.Feedback.EnableCheck && FeedbackTimers.CheckPending && !SeedScanState.ScanFailed && DisplayUpdater.CanFeedback) {
                    ++busyCount;
                    DisplayUpdater.BeginDialog();
                    FeedbackTimers.CheckPending = false;
                    FeedbackTimers.NoSeedSeconds = 0;
                    FeedbackTimers.SeedingSeconds = 0;
                    FeedbackTimers.WaitNoSeed = false;
                    if (!portsClosed) {
                        portsClosed = true;
                        this.ApplyPortState(false, false, false);
                    }

                    _FeedBackCheck.FeedBackCheck feedBackCheck = new _FeedBackCheck.FeedBackCheck(BackInfoSeed.Port.PortNumber, BackInfoSeed.Port.BaudRate, BackInfoPilot.Idioma, new int[]
                    {
                        (int)backInfoSeedToSyncro.lSetEnable0,
                        (int)backInfoSeedToSyncro.lSetEnable1
                    }, (int)backInfoSeedToSyncro.cGlobalVoltajeRealimentado, backInfoSeedToSyncro.cToleranceFeedBack, true);
                    feedBackCheck.ShowDialog();
                    feedBackCheck.Close();
                    --busyCount;
                }
                // Ports are reopened once if any dialog above closed them.
                if (portsClosed) {
                    this.ApplyPortState(true, true, true);
                }
            }
            if (BackInfoPilot.ModesWorkSystem.MonitorSeed) {
                // The seed module receives the current GPS speed before its status is processed
                // and the bar panel is refreshed.
                SeedCom.Speed = GpsHelperComun.Speed.Value;
                SeedCom.ProcessStatusMain();
                UpdateBarPanel();
            }
            RefreshPlaceholder();
            // After more than 10 passes without configuration, the command is sent once if the GPS
            // is communicating. Otherwise the count restarts and the wait repeats.
            if (!GpsInitState.Configured) {
                GpsInitState.Counter++;
                if (GpsInitState.Counter > 10) {
                    if (GpsHelperComun.Status.ThereIsComm) {
                        GpsInitState.Configured = true;
                        nmeaCom.SendCommandAsciiAbbre("PSAM,0");
                    }
                    else {
                        GpsInitState.Counter = 0;
                    }
                }
            }
            if (modePanel.Enabled) {
                modeLabelA.Text = ReportBuffer.Messages.Count.ToString();
            }

            // The monitor labels show ReportOpenCount and busyCount, which the guarded sections of
            // this method raise and lower.
            monitorLabelA.Text = "Timer_s: " + ReportOpenCount;
            monitorLabelB.Text = "Timer_n: " + busyCount;
            // A shown header message is cleared once its tick count exceeds 3.
            if (HeaderMessage.Showing) {
                ++HeaderMessage.Ticks;
                if (HeaderMessage.Ticks > 3) {
                    HeaderMessage.Showing = false;
                    headerLabelGl.Text = string.Empty;
                }
            }

            NmeaUbloxComSms.Status.Update();
            // Both AGS timer event flags are raised on every pass of this block.
            GuruCom.TimerEventAgsFFF6P00 = true;
            GuruCom.TimerEventAgsFFF6P01 = true;
            if (driftPanel.Visible) {
                // The raw feedback values are centred on 32767, so subtracting it gives a signed
                // value: a raw 33767 shows as 1000 and a raw 31767 as -1000.
                float distance = SteerFeedback.Values.DistanceRaw - 32767;
                seedLabelD.Text = distance.ToString();
                float offset = SteerFeedback.Values.OffsetRaw - 32767;
                seedLabelE.Text = offset.ToString();
                seedLabelJ.Text = GuruCom.AGS.AuxPage3.RollAngleDegree.ToString("#0.0");
            }

            // The 2 speed flag is recomputed here with the same threshold as in the first divider.
            if (GpsHelperComun.Speed.Value > 2f) {
                GpsHelperComun.Speed.IsUpperTo2Km = true;
            }
            else {
                GpsHelperComun.Speed.IsUpperTo2Km = false;
            }

            // A pending save runs only with a job open, and the flag is cleared first. In
            // simulation, the simulator message count is stored as the header offset before the
            // lists and job info are saved.
            if (AppFlags.SavePending && AppFlags.JobOpen) {
                ++busyCount;
                AppFlags.SavePending = false;
                if (NmeaUbloxComSms.Sim.Enable) {
                    MapJobJr.MainFileHeader.OffsetSimulator = NmeaUbloxComSms.Sim.MsnCount;
                }
                MapJobJr.SaveListsToFileV1(true);
                infoStore.Save(BackInfoPilot.FileToJob);
                --busyCount;
            }

            if (cameraOpen) {
                // The camera window is placed once after being opened, then the flag is cleared.
                cameraBar.CamaraMoveWindow(0, 0, 800, 442);
                cameraOpen = false;
            }

            if (RuntimeFlags.SimulatorActive) {
                headerLabelGl.Text = "Simulador: " + NmeaUbloxComSms.Sim.GetInfoStreamPorcent() + "% prueba";
                // At the end of the simulation file with continuous play enabled, the run
                // restarts. After a 200 ms pause the end flag is cleared and the map is closed.
                // Fertilizer, time and hectares are zeroed, playback is reset, and a colour
                // refresh and a restart are requested.
                if (BackInfoPilot.SimulatorContinue && NmeaUbloxComSms.Sim.EventEndFile) {
                    ++busyCount;
                    Thread.Sleep(200);
                    NmeaUbloxComSms.Sim.EventEndFile = false;
                    SimFlags.Restart = true;
                    ReadSetPointGpsMessages();
                    MapJobJr.CloseMap();
                    infoStore.MainInfoCompu.LoteMap.Fertilizante = 0f;
                    infoStore.MainInfoCompu.LoteMap.Tiempo = 0f;
                    MapJobJr.ClearHectares();
                    ResetPlayback();
                    AppFlags.RefreshColorsPending = true;
                    FlagState.RestartRequested = true;
                    --busyCount;
                }
            }

            // Maximum speed is tracked only while work runs.
            if (GuidanceFlags.WorkRunning && GpsHelperComun.Speed.Value > infoStore.MainInfoCompu.LoteMap.SpeedMaxima) {
                infoStore.MainInfoCompu.LoteMap.SpeedMaxima = GpsHelperComun.Speed.Value;
            }

            if (BackInfoPilot.TypeOfGuie == TypesPoint.TypeCuves.Curve) {
                CurvesJr.CheckIfInCurveReference();
            }

            // New map data adds one CSV row in the form longitude;latitude;time;speed;width;dose,
            // and the new-data flag is cleared first.
            if (AppFlags.JobOpen && MapJobJr.NewDataWasAdded) {
                MapJobJr.NewDataWasAdded = false;
                string longitude = NmeaUbloxComSms.RMC.Long.ToString();
                string latitude = NmeaUbloxComSms.RMC.Lat.ToString();
                float loggedWidth;
                // With section control, the width is the sum of the lengths of sections whose bit
                // is set in SectionsState. For example, three sections of 3.0 with bits 0 and 2
                // set give 6.0. Without section control, the full work width is logged.
                if (AppFlags.SectionControlEnabled) {
                    loggedWidth = 0f;
                    for (int j = 0; j < BackInfoPilot.SectionsCount; j++) {
                        if (CFuncionesRS232.IsBitSet((int)AppFlags.SectionsState, j)) {
                            loggedWidth += BackInfoPilot.SectionsLength[j];
                        }
                    }
                }
                else {
                    loggedWidth = (float)BackInfoPilot.AnchoLabor;
                }
                // Speed and width get one decimal and dose gets two. The coordinates and the time
                // use default, culture-dependent ToString formatting.
                MapCsv.AddLine(string.Concat(new string[]
                {
                    longitude,
                    ";",
                    latitude,
                    ";",
                    lastSystemTime.ToString(),
                    ";",
                    GpsHelperComun.Speed.Value.ToString("#0.0"),
                    ";",
                    loggedWidth.ToString("#0.0"),
                    ";",
                    AppFlags.CurrentDosis.ToString("#0.00")
                }));
            }

            if (RuntimeFlags.PilotEnabled) {
                string text = string.Empty;
                // Without pilot communication, a fixed string from the language table replaces the
                // engage state text in item 0.
                if (GuruCom.Status.ThereIsCommPilot) {
                    text = GuruCom.AGS.GetStringSTEERING_ENGAGE_STATE_E(GuruCom.Status.AGS_STEERING_ENGAGE_STATE);
                }
                else {
                    text = GetStringIdiomaLight.GetString(552);
                }

                msnListGl.UpdateItemSelectedMsnCurrent(text, 0);
            }
            if (BackInfoPilot.ModesWorkSystem.MonitorSeed) {
                string seedStatus = string.Empty;
                // The seed status text takes the first matching condition: no connection, power
                // fault, bus fault, disconnected harness, sensor communication fault, and then
                // seeding or stopped. While seeding, at most one fault suffix is added, checked in
                // the order speed, seed, fertilizer 1, fertilizer 2, density.
                if (!SeedCom.Rs232.IsDeviceConected) {
                    seedStatus = SeedStatusText.NoConnection;
                }
                else if (SeedCom.MachineInfo.IsPowerVQFail || SeedCom.MachineInfo.IsPowerPoliSwitchFail || SeedCom.MachineInfo.IsPowerTempreFail) {
                    seedStatus = SeedStatusText.PowerFail;
                }
                else if (SeedCom.MachineInfo.IsBusOWFail) {
                    seedStatus = SeedStatusText.BusFail;
                }
                else if (SeedCom.MachineInfo.IsArnesWithoutConection) {
                    seedStatus = SeedStatusText.HarnessDisconnected;
                }
                else if (SeedCom.MachineInfo.FailCommSensor) {
                    seedStatus = SeedStatusText.SensorCommFail;
                }
                else if (SeedCom.MachineInfo.IsSeeding) {
                    seedStatus = SeedWorkText.Seeding;
                    if (SeedCom.MachineInfo.FailSpeed) {
                        seedStatus += " " + SeedWorkText.SpeedFail;
                    }
                    else if (SeedCom.MachineInfo.FailSeed) {
                        seedStatus += " " + SeedWorkText.SeedFail;
                    }
                    else if (SeedCom.MachineInfo.FailFertil1) {
                        seedStatus += " " + SeedWorkText.Fertil1Fail;
                    }
                    else if (SeedCom.MachineInfo.FailFertil2) {
                        seedStatus += " " + SeedWorkText.Fertil2Fail;
                    }
                    else if (SeedCom.MachineInfo.FailDensityUp || SeedCom.MachineInfo.FailDensityDown) {
                        seedStatus += " " + SeedWorkText.DensityFail;
                    }
                }
                else {
                    seedStatus = SeedWorkText.Stopped;
                    // When stopped, the test seed and test fertilizer suffixes can both be added.
                    if (SeedCom.MachineInfo.TestSeed) {
                        seedStatus += " " + SeedWorkText.TestSeed;
                    }
                    if (SeedCom.MachineInfo.TestFertil) {
                        seedStatus += " " + SeedWorkText.TestFertil;
                    }
                }

                msnListGl.UpdateItemSelectedMsnCurrent(seedStatus, 1);
            }
        }

        // Fourth divider: notification count, pilot link status, indicator colour, guide sign and
        // automatic GPS reference.
        if (++settleTicks >= buttonHoldTicks) {
            settleTicks = 0;
            notificationButtonGl.Text = ReportBuffer.Messages.Count.ToString();
            // A pilot that had no link on the last pass but has set its Aux flag since then
            // triggers validation.
            if (!GuruCom.Status.ThereIsCommPilot && GuruCom.Status.ThereIsCommPilotAux && RuntimeFlags.PilotEnabled) {
                RunFlags.ValidatePilotPending = true;
            }
            // The Aux flag is latched and then cleared, so the pilot counts as connected only if
            // the Aux flag was set again between two passes of this block.
            GuruCom.Status.ThereIsCommPilot = GuruCom.Status.ThereIsCommPilotAux;
            GuruCom.Status.ThereIsCommPilotAux = false;
            if (GuruCom.Status.ThereIsCommPilot) {
                // With a link, the indicator colour follows the engage mode, and modes not listed
                // leave the colour unchanged. Without a link it turns gray.
                switch (PilotState.EngageMode) {
                    case GuideMode.Auto:
                        simpleInfoAd.NormalImgColor0 = VertGradientColor.Red2;
                        break;

                    case GuideMode.Manual:
                        simpleInfoAd.NormalImgColor0 = SolidColor.Orange;
                        break;

                    case GuideMode.OtherAllow:
                        simpleInfoAd.NormalImgColor0 = SolidColor.Blue;
                        break;

                    case GuideMode.Enganched:
                        simpleInfoAd.NormalImgColor0 = VertGradientColor.Green1;
                        break;
                }
            }
            else {
                simpleInfoAd.NormalImgColor0 = VertGradientColor.Gray2;
            }
            if (AppFlags.JobOpen) {
                PatronGuieLine.GetSignDirection(GpsHelperComun.Heading.ValueMapDegreeAv);
            }
            // Auto reference switches GPS referencing on once work is running and requests a
            // colour refresh, doing so only while referencing is off.
            if (AppFlags.AutoReference && GuidanceFlags.WorkRunning && !ShpAppJr.ToReferenceToGps) {
                ShpAppJr.ToReferenceToGps = true;
                AppFlags.RefreshColorsPending = true;
            }
        }
        // Fifth divider: seed job message, section bar, pilot check requests, GPS clock display,
        // system clock setting, discrimination and siren sounds.
        if (++lastSoundId >= pulseCount) {
            lastSoundId = 0;
            if (BackInfoPilot.ModesWorkSystem.MonitorSeed) {
                seedCom.SendMsnJob();
            }
            SendSectionBarState();
            // A pilot check request is cleared even when the pilot is disabled. With the pilot
            // enabled it requests validation, plus the single-motor step for that actuator type.
            if (RunFlags.PilotCheckRequest) {
                RunFlags.PilotCheckRequest = false;
                if (RuntimeFlags.PilotEnabled) {
                    RunFlags.ValidatePilotPending = true;
                    if (BackInfoCanSteer.SteeringActuatorType == AgcCommands.AGC_VEHICLE_STEER_ACTUATOR_TYPES.MotorUno) {
                        RunFlags.MotorSinglePending = true;
                    }
                }
            }
            if (GpsHelperComun.Status.SignAvailable) {
                try {
                    // A year of 0 leaves lastSystemTime unchanged. Invalid fields make the
                    // DateTime constructor throw, which is swallowed, so the previous time is kept
                    // and shown. The time is shifted by HoraAjusteGPS hours, so 15:00 with -3
                    // shows as 12:00.
                    if (GpsHelperComun.TimeByItem.Anio != 0) {
                        lastSystemTime = new DateTime(GpsHelperComun.TimeByItem.Anio, GpsHelperComun.TimeByItem.Mes, GpsHelperComun.TimeByItem.Dia, GpsHelperComun.TimeByItem.Hora, GpsHelperComun.TimeByItem.Min, GpsHelperComun.TimeByItem.Seg);
                        lastSystemTime = lastSystemTime.AddHours(BackInfoPilot.HoraAjusteGPS);
                    }
                }
                catch {
                }
                subHeaderLabelGl.Text = lastSystemTime.Day + "/" + lastSystemTime.Month + "/" + lastSystemTime.Year;
                footerLabelGl.Text = lastSystemTime.Hour.ToString("00") + ":" + lastSystemTime.Minute.ToString("00") + ":" + lastSystemTime.Second.ToString("00");
            }
            else {
                subHeaderLabelGl.Text = "Sin Dato";
                footerLabelGl.Text = " ";
            }
            if (AppFlags.JobOpen && GuidanceFlags.MappingRunning) {
                MapJobJr.UpdateDiscriminate();
            }
            // The system clock is set from GPS time shifted by HoraAjusteDevice until one set
            // succeeds, after which isManualOverride stays true. It is set again whenever
            // HoraToUpdateDevice asks for it, and that flag is cleared on entry.
            if ((!isManualOverride && GpsHelperComun.Status.SignAvailable) || BackInfoPilot.HoraToUpdateDevice) {
                BackInfoPilot.HoraToUpdateDevice = false;
                var systemTime = default(SystemTime);
                try {
                    if (GpsHelperComun.TimeByItem.Anio != 0) {
                        lastUpdateTime = new DateTime(GpsHelperComun.TimeByItem.Anio, GpsHelperComun.TimeByItem.Mes, GpsHelperComun.TimeByItem.Dia, GpsHelperComun.TimeByItem.Hora, GpsHelperComun.TimeByItem.Min, GpsHelperComun.TimeByItem.Seg);
                        lastUpdateTime = lastUpdateTime.AddHours(BackInfoPilot.HoraAjusteDevice);
                        // GetSystemTime fills the structure first, so any field not written below
                        // keeps the current clock's value; milliseconds are forced to 0.
                        GetSystemTime(ref systemTime);
                        systemTime.Year = Convert.ToUInt16(lastUpdateTime.Year);
                        systemTime.Month = Convert.ToUInt16(lastUpdateTime.Month);
                        systemTime.Day = Convert.ToUInt16(lastUpdateTime.Day);
                        systemTime.Hour = Convert.ToUInt16(lastUpdateTime.Hour);
                        systemTime.Minute = Convert.ToUInt16(lastUpdateTime.Minute);
                        systemTime.Second = Convert.ToUInt16(lastUpdateTime.Second);
                        systemTime.Milliseconds = 0;
                        SetSystemTime(ref systemTime);
                        isManualOverride = true;
                    }
                }
                catch {
                }
            }
            // Siren sounds need no RS-232 fault, a connected harness, and the siren both enabled
            // and active. While seeding, the first matching fault picks the sound; when not
            // seeding, only a sensor communication fault plays.
            if (!SeedCom.Status.Rs232Fail && !SeedCom.MachineInfo.IsArnesWithoutConection && BackInfoSeed.Seed.EnableSirena && SirenState.Active) {
                if (SeedCom.MachineInfo.IsSeeding) {
                    if (SeedCom.MachineInfo.FailCommSensor || SeedCom.MachineInfo.FailSeedFertil) {
                        soundStart.Play();
                    }
                    else if (SeedCom.MachineInfo.FailDensityDown) {
                        soundWarning.Play();
                    }
                    else if (SeedCom.MachineInfo.FailDensityUp) {
                        soundAlarm.Play();
                    }
                    else if (SeedCom.MachineInfo.FailSeed) {
                        soundTick.Play();
                    }
                }
                else if (SeedCom.MachineInfo.FailCommSensor) {
                    soundStart.Play();
                }
            }
        }
        // Sixth divider. The seed device link is latched from its Aux flag and then cleared, the
        // same pattern as the pilot link above.
        if (++dimmerLevel >= colorPhase) {
            dimmerLevel = 0;
            SeedCom.Rs232.IsDeviceConected = SeedCom.Rs232.IsDeviceConectedAux;
            SeedCom.Rs232.IsDeviceConectedAux = false;

            // When map capacity is reached, work and mapping stop, a save is requested and a
            // message is shown. pendingChange keeps this from repeating on later passes.
            if (AppFlags.JobOpen && GuidanceFlags.MappingRunning && MapJobJr.LimitCapacityReached && !pendingChange) {
                GuidanceFlags.WorkRunning = false;
                GuidanceFlags.MappingRunning = false;
                AppFlags.SavePending = true;
                MapJobJr.PlayMapeo = false;
                this.ShowMessageById(20, 132);
                pendingChange = true;
            }
            AccumulateSpeed();
            // A missing configDr.ini counts up once per pass, and the count resets whenever the
            // file exists. On the fourth consecutive miss the timer is disabled first, then a
            // message is shown and the ports close. Each closing flag is set before its thread is
            // joined, then the job is saved and closed, the form closes and the method returns.
            if (!File.Exists(AppState.Paths.ConfigDirectory + "\\configDr.ini")) {
                if (++AppState.MissingConfigCount > 3) {
                    ++busyCount;
                    refreshTimer.Enabled = false;
                    messageHelper.MostrarOK(BackInfoPilot.Idioma, 58, 544);
                    this.ApplyPortState(false, false, false);
                    closingJob = true;
                    backgroundThread.Join();
                    Closing = true;
                    BackgroundThread.Join();
                    SaveAndCloseJob();
                    this.Close();
                    return;
                }
            }
            else {
                AppState.MissingConfigCount = 0;
            }
            if (BackInfoPilot.ModesWorkSystem.Pilot) {
                // In pilot mode, config1.ini gets the same four-miss count and a similar shutdown
                // sequence.
                if (!File.Exists(AppState.Paths.ConfigDirectory + "\\config1.ini")) {
                    if (++AppState.MissingPilotConfigCount > 3) {
                        refreshTimer.Enabled = false;
                        messageHelper.MostrarOK(BackInfoPilot.Idioma, 58, 543);
                        this.ApplyPortState(false, false, false);
                        closingJob = true;
                        backgroundThread.Join();
                        SaveAndCloseJob();
                        Closing = true;
                        BackgroundThread.Join();
                        this.Close();
                    }
                }
                else {
                    AppState.MissingPilotConfigCount = 0;
                }
            }
            if (GpsHelperComun.Status.SignAvailable && GuidanceFlags.WorkRunning && AppFlags.JobOpen) {
                // The milliseconds since the last counted pass are added to the lot time in hours;
                // 5000 ms adds 5000 / 3600000, about 0.00139 h.
                float elapsed = Environment.TickCount - this.lastTickTime;
                this.lastTickTime = Environment.TickCount;
                infoStore.MainInfoCompu.LoteMap.Tiempo += elapsed / 3600000f;
                if (!BackInfoPilot.ModesWorkSystem.PulveControlFlow) {
                    // Without flow control, fertilizer is Hectareas / 10000 times the manual dose,
                    // then divided by 1000. For example, 20000 with a dose of 100 gives 200,
                    // stored as 0.2.
                    float fertilizerApplied = MapJobJr.Hectareas / 10000f * BackInfoPilot.VariDosisManual;
                    infoStore.MainInfoCompu.LoteMap.Fertilizante = fertilizerApplied / 1000f;
                }
            }
            ++busyCount;
            MapJobJr.UpdateHectares();
            --busyCount;
            UpdateAreaMeasure();
            if (BackInfoSeed.Feedback.EnableCheck && SeedCom.MachineInfo.IsSeeding) {
                // Each pass while seeding adds 5 to the seconds counter and clears the no-seed
                // counter. When the whole minutes (integer division by 60) reach TimeUpdate, the
                // counter resets and WaitNoSeed starts. With TimeUpdate 2, the 24th pass gives 120
                // s, which is 2 minutes.
                FeedbackTimers.SeedingSeconds += 5;
                int seedingMinutes = FeedbackTimers.SeedingSeconds / 60;
                if (seedingMinutes >= BackInfoSeed.Feedback.TimeUpdate) {
                    FeedbackTimers.SeedingSeconds = 0;
                    FeedbackTimers.WaitNoSeed = true;
                }
                FeedbackTimers.NoSeedSeconds = 0;
            }

            // While waiting, stopped time accrues the same way, and once it reaches TimeNoSeed
            // minutes a feedback check is requested. Seeding again restarts the stopped count.
            if (FeedbackTimers.WaitNoSeed) {
                if (!SeedCom.MachineInfo.IsSeeding) {
                    FeedbackTimers.NoSeedSeconds += 5;
                    int noSeedMinutes = FeedbackTimers.NoSeedSeconds / 60;
                    if (noSeedMinutes >= BackInfoSeed.Feedback.TimeNoSeed) {
                        FeedbackTimers.SeedingSeconds = 0;
                        FeedbackTimers.WaitNoSeed = false;
                        FeedbackTimers.CheckPending = true;
                    }
                }
                else {
                    FeedbackTimers.NoSeedSeconds = 0;
                }
            }

            // The special timer counts seeding time only until it fires once. It uses a strict
            // comparison, so with SpecialTimerSet 1 it fires at 120 s, since 120 / 60 = 2 exceeds
            // 1 while 115 / 60 = 1 does not.
            if (!BackInfoSeed.Feedback.SpecialFlag && SeedCom.MachineInfo.IsSeeding) {
                BackInfoSeed.Feedback.SpecialTimer += 5;
                int specialTimerMinutes = BackInfoSeed.Feedback.SpecialTimer / 60;
                if (specialTimerMinutes > BackInfoSeed.Feedback.SpecialTimerSet) {
                    FeedbackTimers.CheckPending = true;
                    BackInfoSeed.Feedback.SpecialFlag = true;
                }
            }
        }
        // Seventh divider. One frame source is chosen, in priority order: CAN steer simulator, the
        // other simulator, then the real current point.
        if (++menuIndex >= selectedPilotIndex) {
            menuIndex = 0;
            if (RuntimeFlags.UseSimulatorCanSteer) {
                SendGpsFrames();
            }
            else if (RuntimeFlags.SimulatorActive) {
                SendPeriodicFrames();
            }
            else {
                UpdateCurrentPoint();
            }
            if (BackInfoPilot.Pilot.EnableCode2) {
                try {
                    // The three message updates run under fastPacketLock, which is released in
                    // finally even if one of them throws.
                    Monitor.Enter(fastPacketLock);
                    nmeaCom.UpdateMsn2KGCSGF();
                    nmeaCom.UpdateMsn2KGPF();
                    nmeaCom.UpdateMsn2KGPD();
                }
                finally {
                    Monitor.Exit(fastPacketLock);
                }
            }
        }
        // portsOpen starts true each tick, so ports are always closed here before validation; they are
        // reopened below once it is done (portsOpen false).
        bool portsOpen = true;
        // Validation runs only when it is both requested and allowed. After a 200 ms pause it
        // requests the heading config and closes the ports.
        if (RunFlags.ValidatePilotPending && DisplayUpdater.CanValidatePilot) {
            RunFlags.ValidatePilotPending = false;
            DisplayUpdater.BeginDialog();
            ++busyCount;
            Thread.Sleep(200);
            RunFlags.HeadingConfigPending = true;
            if (portsOpen) {
                this.ApplyPortState(false, false, false);
                portsOpen = false;
            }
            // If validation succeeds, the configuration is synced over CAN or through the serial
            // dialog, depending on the pilot type.
            if (this.ValidateWorkStart(true, true, true, true, true, true, false, true)) {
                switch (BackInfoPilot.Pilot.TypePilot1) {
                    case BackInfoPilot.Pilot.TypePilot.CanBus:
                        SyncSteerConfiguration();
                        break;

                    case BackInfoPilot.Pilot.TypePilot.SerialBus:
                        RunSyncConfigDialog();
                        break;
                }
            }
            --busyCount;
        }

        if (RunFlags.MotorSinglePending) {
            RunFlags.MotorSinglePending = false;
            --busyCount;
        }

        // Ports are reopened before the heading config is sent, because validation sets
        // HeadingConfigPending while they are closed.
        if (!portsOpen) {
            this.ApplyPortState(true, true, true);
        }

        if (RunFlags.HeadingConfigPending) {
            RunFlags.HeadingConfigPending = false;
            SendHeadingConfig();
        }

        // The request is cleared only when the pilot is enabled, so it stays pending while the
        // pilot is off.
        if (RunFlags.PilotActionPending && RuntimeFlags.PilotEnabled) {
            RunFlags.PilotActionPending = false;
            SendCurveToTp();
        }

        // Periodic autosave request; the save itself runs in the third divider once a job is open.
        if (++warmupTicks >= lastSteerCode) {
            warmupTicks = 0;
            if (AppFlags.JobOpen) {
                AppFlags.SavePending = true;
            }
        }

        if (++lastGpsTick >= gpsRetryCount) {
            lastGpsTick = 0;
            // The bar distance is measured from the real antenna or from the virtual point, and a
            // NaN or infinite result is reset to 0 before use.
            if (BackInfoPilot.BarLightWithAntReal) {
                PatronGuieLine.UpdateDistanceToRectAB1(FlagIndex.AntennaPoint);
            }
            else {
                PatronGuieLine.UpdateDistanceToRectAB1(FlagIndex.VirtualPoint);
            }
            if (double.IsNaN(PatronGuieLine.DistanciaBar) || double.IsInfinity(PatronGuieLine.DistanciaBar)) {
                PatronGuieLine.DistanciaBar = 0.0;
            }
            float dist = 0f;
            bool sign = false;
            if (AppFlags.UsePilotDistance) {
                switch (BackInfoPilot.Pilot.TypePilot1) {
                    case BackInfoPilot.Pilot.TypePilot.CanBus:
                        // The raw CAN value minus 32767, divided by 1000, gives the distance: a
                        // raw 33267 gives 0.5 with sign true. Zero or a negative value leaves sign
                        // false.
                        dist = (float)(SteerFeedback.Values.DistanceRaw - 32767);
                        dist /= 1000f;
                        sign = false;
                        if (dist > 0f) {
                            sign = true;
                        }
                        break;

                    case BackInfoPilot.Pilot.TypePilot.SerialBus:
                        dist = (float)GuruCom.AGS.PilotStatus2Var.DistanceError_i16 / 1000f;
                        sign = false;
                        if (dist > 0f) {
                            sign = true;
                        }

                        break;
                }
            }
            else {
                // Without pilot distance, the bar uses the guide line's own distance and sign.
                dist = (float)PatronGuieLine.DistanciaBar;
                sign = PatronGuieLine.SignBar;
            }
            // With guidance off the bar draws a zero distance, and it is drawn as active only when
            // guidance is on and GPS is communicating.
            if (!AppFlags.GuideActive) {
                dist = 0f;
            }

            centroGuideGl.UpdateDrawInfo(AppFlags.GuideActive && GpsHelperComun.Status.ThereIsComm, GpsHelperComun.Status.SignAvailable, dist, sign);
        }
        if (++blinkPhase >= alarmDelayTicks) {
            blinkPhase = 0;
            if (BackInfoPilot.EnableInfoFabricante) {
                // The milliseconds since the previous pass give the pass rate: 1000 divided by a
                // 500 ms gap shows 2/sg.
                double num9 = Environment.TickCount - this.lastSpeedValue;
                this.lastSpeedValue = Environment.TickCount;
                headingLabel.Text = "UltRemRead: " + Math.Round(1000.0 / num9, 2) + "/sg.";
            }
        }
        // These requests are each cleared before acting. Both key-view requests call
        // RefreshKeyViews, with the seed one also requiring ControlSeed, so when both are set it
        // runs twice.
        if (AppFlags.RefreshColorsPending) {
            AppFlags.RefreshColorsPending = false;
            RefreshColors();
        }
        if (AppFlags.StartRequested) {
            AppFlags.StartRequested = false;
            UpdateAutoSteerState();
        }
        if (AppFlags.KeyViewsSeedPending && BackInfoPilot.ModesWorkSystem.ControlSeed) {
            AppFlags.KeyViewsSeedPending = false;
            RefreshKeyViews();
        }
        if (AppFlags.KeyViewsPending) {
            AppFlags.KeyViewsPending = false;
            RefreshKeyViews();
        }
        if (masterFlowCom.EnableModulo) {
            // Each new-frame flag is cleared before its message is processed, and the VCC board
            // call runs on every tick while the module is enabled.
            if (MasterFlowRs232Com.Rs232.Frame_27_01_New) {
                MasterFlowRs232Com.Rs232.Frame_27_01_New = false;
                masterFlowCom.ProcessMsn27_01();
            }
            if (MasterFlowRs232Com.Rs232.Frame_27_02_New) {
                MasterFlowRs232Com.Rs232.Frame_27_02_New = false;
                masterFlowCom.ProcessMsn27_02();
            }
            masterFlowCom.TramaVccBoard();
        }
        // A new switcher frame is handled once per flag, only while the module is enabled.
        if (SwicherRs232Com.EnableModulo && SwicherRs232Com.Rs232.Frame_28_01_New) {
            SwicherRs232Com.Rs232.Frame_28_01_New = false;
            swicherCom.ProcessMsn28_01();
        }
    }
}
