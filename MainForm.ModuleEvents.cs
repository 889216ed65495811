/*
 * Handles the main form's touch keys, serial-device status events, steering-controller messages
 * and simulator NMEA playback, and shifts the guide line by a drift offset. Most handlers do not
 * act directly: they raise static request flags such as AppFlags.StartRequested, SignalDxRequested
 * or RefreshColorsPending, which other form code consumes, or they copy device state into those
 * holders. Stop requests instead call ResetPlayback directly. Work that opens a modal dialog or
 * rebuilds guide geometry raises busyCount first and lowers it afterwards, and several such paths
 * also turn the ports off with ApplyPortState(false, …) and back on with ApplyPortState(true, …).
 * Drift values live in WorkSession.SessionState and are written by MoveGuideByOffset and by
 * steering messages, then pushed into the guide-line and map objects by MoveGuideByOffset or
 * ApplyDriftFromCurrentOffset.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using BackInfoPilotVDotNet2 = _BackInfoPilot.BackInfoPilot;

public sealed partial class MainForm : Form {
    /// <summary>
    /// Both dose keys are cleared first, so at most one is active afterwards; a Tag other than 1 or
    /// 2 leaves both inactive and the stored dose unchanged.
    /// </summary>
    private void SelectManualDosisKey(object sender, MouseEventArgs e) {
        dosisKey1.KeyActive = false;

        dosisKey2.KeyActive = false;

        // The sender's Tag picks the key, so this handler can serve both dose keys.
        switch (Convert.ToInt32(((_KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl)sender).Tag)) {
            case 1: {
                    dosisKey1.KeyActive = true;
                    // Convert.ToSingle throws a FormatException if the key text is not a number,
                    // and nothing here catches it, so the active flag is already set when that
                    // happens.
                    BackInfoPilotVDotNet2.VariDosisManual1 = Convert.ToSingle(dosisKey1.TextKey);
                    infoStore.MainInfoCompu.LoteMap.DosisManual = BackInfoPilotVDotNet2.VariDosisManual1;
                    BackInfoPilotVDotNet2.VariDosisManualKeySelected = 1;
                    break;
                }
            case 2: {
                    dosisKey2.KeyActive = true;
                    BackInfoPilotVDotNet2.VariDosisManual2 = Convert.ToSingle(dosisKey2.TextKey);
                    infoStore.MainInfoCompu.LoteMap.DosisManual = BackInfoPilotVDotNet2.VariDosisManual2;
                    BackInfoPilotVDotNet2.VariDosisManualKeySelected = 2;
                    break;
                }
        }
        // The speed-manual-mode value is passed for the first three checks, so those checks depend
        // on that mode; the job is saved only when validation passes and speed manual mode is off.
        if (this.ValidateWorkStart(BackInfoPilotVDotNet2.SpeedManualMode, BackInfoPilotVDotNet2.SpeedManualMode, BackInfoPilotVDotNet2.SpeedManualMode, true, true, true, true, true)) {
            if (!BackInfoPilotVDotNet2.SpeedManualMode) {
                infoStore.Save(BackInfoPilotVDotNet2.FileToJob);
            }
        }
    }

    /// <summary>
    /// Copies backInfoSeedToSyncro's marshalled layout into a new managed byte array of
    /// Marshal.SizeOf bytes, going through a temporary unmanaged block.
    /// </summary>
    public byte[] SerializeSyncroInfo() {
        checked {
            int size = Marshal.SizeOf((object)backInfoSeedToSyncro);
            byte[] buffer = new byte[size];
            IntPtr pointer = Marshal.AllocHGlobal(size);
            try {
                // fDeleteOld is false because the block was just allocated and holds no earlier
                // structure to release.
                Marshal.StructureToPtr((object)backInfoSeedToSyncro, pointer, false);
                Marshal.Copy(pointer, buffer, 0, size);
                return buffer;
            } finally {
                // The finally block frees the unmanaged memory even when StructureToPtr or Copy
                // throws; on success the buffer is returned after the free.
                Marshal.FreeHGlobal(pointer);
            }
        }
    }

    /// <summary>
    /// Plus and minus flags mirror the touch key's press state for as long as it is held;
    /// OnPlasMinusStatusChanged writes the same flags from the switcher.
    /// </summary>
    private void OnPlasMouseDown(object sender, MouseEventArgs e) {
        AppFlags.PlasPressed = true;
    }

    private void OnPlasMouseUp(object sender, MouseEventArgs e) {
        AppFlags.PlasPressed = false;
    }

    private void OnMinusMouseDown(object sender, MouseEventArgs e) {
        AppFlags.MinusPressed = true;
    }

    private void OnMinusMouseUp(object sender, MouseEventArgs e) {
        AppFlags.MinusPressed = false;
    }

    /// <summary>
    /// An external start only raises a request flag, and only when mapping is stopped and external
    /// play/stop is enabled.
    /// </summary>
    private void OnStartRequested(object sender, EventArgs e) {
        if (GuidanceFlags.MappingRunning == false) {
            if (BackInfoPilotVDotNet2.PlayStopExternEnable == true) {
                AppFlags.StartRequested = true;
            }
        }
    }

    /// <summary>
    /// Stopping is immediate: ResetPlayback runs here, when mapping is running and external
    /// play/stop is enabled.
    /// </summary>
    private void OnStopRequested(object sender, EventArgs e) {
        if (GuidanceFlags.MappingRunning == true) {
            if (BackInfoPilotVDotNet2.PlayStopExternEnable == true) {
                ResetPlayback();
            }
        }
    }

    /// <summary>
    /// Going to Auto needs ValidateWorkStart to pass; going back to Manual is always allowed. In
    /// both cases the key views and colours are refreshed afterwards.
    /// </summary>
    private void ToggleConsignaMode(object sender, MouseEventArgs e) {
        if (BackInfoPilotVDotNet2.VariModeConsigna == _BackInfoPilot.ModeConsigna.Manual) {
            if (ValidateWorkStart(false, false, false, true, true, false, true, true)) {
                BackInfoPilotVDotNet2.VariModeConsigna = _BackInfoPilot.ModeConsigna.Auto;
            }
        } else {
            BackInfoPilotVDotNet2.VariModeConsigna = _BackInfoPilot.ModeConsigna.Manual;
        }

        RefreshKeyViews();

        AppFlags.RefreshColorsPending = true;
    }

    private void ResetInfoOnConfirm(object sender, MouseEventArgs e) {
        // Both stores are reset and the job saved only when the operator confirms; a refusal
        // changes nothing.
        if (ConfirmYesNoById(BackInfoPilotVDotNet2.Idioma, 25, 210)) {
            infoStore.ResetInfoMap();
            infoStore.ResetInfoCompu();
            infoStore.Save(BackInfoPilotVDotNet2.FileToJob);
        }
    }

    /// <summary>
    /// Raises a request flag only; the signal itself is handled by whichever code reads
    /// SignalDxRequested.
    /// </summary>
    private void SetSignalDx(object sender, EventArgs e) {
        AppFlags.SignalDxRequested = true;
    }

    private void SetSignalDy(object sender, EventArgs e) {
        AppFlags.SignalDyRequested = true;
    }

    /// <summary>
    /// Lays out the bottom keys for the current work mode: the seed-control view replaces both the
    /// K panel and the pilot view, otherwise the consigna mode chooses between those two.
    /// </summary>
    private void RefreshKeyViews() {
        if (BackInfoPilotVDotNet2.ModesWorkSystem.ControlSeed == true) {
            // With seed control on, sub-item 3 is shown and only quaternaryGlView stays visible.
            bottomInfoKey.SubItemIndex = 3;
            bottomInfoKey.ContentDownLineTxt = "Secc";
            keyInfoPanelK.Visible = false;
            pilotView.Visible = false;
            quaternaryGlView.Visible = true;
        } else {
            // Without seed control, sub-item 5 is shown and the seed view is hidden.
            bottomInfoKey.SubItemIndex = 5;
            bottomInfoKey.ContentDownLineTxt = "Secc";
            // A manual set point takes its dose from the dose keys (MainForm.RefreshTimer), so they replace K then;
            // ToggleConsignaMode refreshes this after each change.
            keyInfoPanelK.Visible = BackInfoPilotVDotNet2.VariModeConsigna != _BackInfoPilot.ModeConsigna.Manual;
            // pilotView always takes the opposite visibility of the K panel, so exactly one of the
            // two is on screen.
            pilotView.Visible = !keyInfoPanelK.Visible;
            quaternaryGlView.Visible = false;
        }

        // The section key is forced to sub-item 5 only when section seeding is off; when it is on,
        // the key keeps whatever sub-item it already had.
        if (BackInfoPilotVDotNet2.ModesWorkSystem.SectionSeed == false) {
            sectionKey.SubItemIndex = 5;
            sectionKey.ContentDownLineTxt = "Secc";
        }
    }

    private void OnEmptyClick(object sender, MouseEventArgs e) {
    }

    private void OnKeyIndexTouched(object sender, MouseEventArgs e) {
        switch (sectionKey.SubItemIndex) {
            case 0:
            case 1:
                {
                    break;
                }
            case 2:
                break;
        }
    }

    private void OnSectionSetupRequested(object sender, EventArgs e) {
        // The section bar's options key: the sections menu while the sections are in use.
        if (BackInfoPilotVDotNet2.ModesWorkSystem.SectionSeed != true) {
            ShowMessageById(25, 362);
            return;
        }
        // busyCount stays raised for as long as the modal sections menu is open.
        busyCount++;
        _Max10SectConfMain.Max10SectConfMain menu = new _Max10SectConfMain.Max10SectConfMain();
        menu.ShowDialog();
        menu.Close();
        busyCount--;
    }

    /// <summary>
    /// The flow-master switch starts or stops work only when use of the master is enabled: on asks
    /// for a start if mapping is stopped, off resets playback if mapping is running.
    /// </summary>
    private void OnMasterStatusChanged(object sender, EventArgs e) {
        if (_MasterFlowRs232Com.MasterFlowRs232Com.Status.Master == true) {
            if (GuidanceFlags.MappingRunning == false) {
                if (masterFlowCom.EnableUseMaster == true) {
                    AppFlags.StartRequested = true;
                }
            }
        } else {
            if (GuidanceFlags.MappingRunning == true) {
                if (masterFlowCom.EnableUseMaster == true) {
                    ResetPlayback();
                }
            }
        }
    }

    /// <summary>
    /// Closes the job and the ports, runs the seed configuration dialog, reloads every settings
    /// store and then reopens the previous job. If a step throws, the ports are turned back on and
    /// the busy counter lowered; the job, saved when it closed, stays closed.
    /// </summary>
    private void OnConfigureSeedClick(object sender, EventArgs e) {
        try {
            // The configuration is refused while mapping runs, and also while
            // AppFlags.ConfigLocked is set; each case shows its own message.
            if (GuidanceFlags.MappingRunning != true) {
                if (AppFlags.ConfigLocked != true) {
                    busyCount++;
                    Thread.Sleep(200);
                    // The job-open state is read before the job closes and written back after the
                    // reload, so the previous job is reopened only if it was open.
                    bool wasJobOpen = AppFlags.JobOpen;
                    this.ApplyPortState(false, false, false);
                    SaveAndCloseJob();
                    // The antenna type is recorded before the dialog can change it.
                    lastTypeAntena = BackInfoPilotVDotNet2.TypeAntena;
                    max10SeedConf.Max10SeedConfMainUpdate(BackInfoPilotVDotNet2.VersionAppMain.ToString(), AppState.License.Key3, true, false);
                    max10SeedConf.ShowDialog();
                    DisplayUpdater.RefreshAll();
                    // SyncroPilot is not cleared here, unlike the three module requests below.
                    if (_Max10SeedConfMain.Max10SeedConfMain.Resu.SyncroPilot == true) {
                        RunFlags.PilotCheckRequest = true;
                    }
                    // The menu's module requests go to the refresh timer's module dialogs, once:
                    // the menu raises them and never lowers them.
                    if (_Max10SeedConfMain.Max10SeedConfMain.Resu.SeedSyncro == true) {
                        _Max10SeedConfMain.Max10SeedConfMain.Resu.SeedSyncro = false;
                        SeedFlags.SyncModulePending = true;
                    }
                    if (_Max10SeedConfMain.Max10SeedConfMain.Resu.SeedCheckInfo == true) {
                        _Max10SeedConfMain.Max10SeedConfMain.Resu.SeedCheckInfo = false;
                        SeedScanState.ScanPending = true;
                        SensorCheckFlags.VerifyPending = true;
                    }
                    if (_Max10SeedConfMain.Max10SeedConfMain.Resu.SeedFeedback == true) {
                        _Max10SeedConfMain.Max10SeedConfMain.Resu.SeedFeedback = false;
                        FeedbackTimers.CheckPending = true;
                    }
                    // The license request is read before the registry reload, and the flag itself
                    // is left as the menu set it.
                    bool createLicense = _Max10SeedConfMain.Max10SeedConfMain.Resu.CreateLicense;
                    // All three settings stores are reloaded from the registry so the form sees
                    // what the dialog saved.
                    BackInfoPilotVDotNet2.GetInfoFromRegistry(StringTable.Get(-868259438), true);
                    _BackInfoSeed.BackInfoSeed.GetInfoFromRegistry(true);
                    backInfoSeedToSyncro.GetInfoFromRegistry();
                    if (createLicense == true) {
                        _LicenseLoadSpecial.LicenseLoadSpecial licenseDialog = new _LicenseLoadSpecial.LicenseLoadSpecial(BackInfoPilotVDotNet2.Idioma, AppState.Device.Product, AppState.Device.Model, -1, AppState.Device.Id);
                        licenseDialog.ShowDialog();
                        licenseDialog.Close();
                        // The license keys are reread only when the device ID validates; otherwise
                        // the earlier keys stay in AppState.
                        if (_GetID.GetID.CheckIDValided(AppState.Device.Id) == true) {
                            AppState.License.Key1 = AppState.ReadKey1();
                            AppState.License.Key2 = AppState.ReadKey2();
                            AppState.License.Key3 = AppState.ReadKey3();
                        }
                    }
                    this.ApplyModeSettings();
                    this.ApplyConfiguration();
                    // Restores the job-open state captured before the dialog: an open job is
                    // reopened and its load queued, otherwise all work data is cleared.
                    AppFlags.JobOpen = wasJobOpen;
                    if (AppFlags.JobOpen == true) {
                        this.OpenJob(BackInfoPilotVDotNet2.FileToJob, true, false);
                        RunFlags.LoadJobPending = true;
                    } else {
                        ClearAllWorkData();
                    }
                    AppFlags.RefreshColorsPending = true;
                    RefreshKeyViews();
                    // ToRunGpsCar is cleared before saving, so the stores are persisted with it
                    // false; then both worker threads are joined and the form is closed.
                    if (BackInfoPilotVDotNet2.ToRunGpsCar == true) {
                        BackInfoPilotVDotNet2.ToRunGpsCar = false;
                        BackInfoPilotVDotNet2.SaveToRegistry(StringTable.Get(-868259438));
                        _BackInfoSeed.BackInfoSeed.SaveToRegistry();
                        backInfoSeedToSyncro.SaveToRegistry();
                        isFirstRun = false;
                        closingJob = true;
                        backgroundThread.Join();
                        Closing = true;
                        BackgroundThread.Join();
                        Close();
                    }

                    // With a pilot active, an SMS pilot only queues a pilot check; a Gt pilot
                    // first has the working width copied into its steering tool configuration.
                    if (RuntimeFlags.PilotActive == true) {
                        switch (BackInfoPilotVDotNet2.Pilot.TypePilot1) {
                            case _BackInfoPilot.BackInfoPilot.Pilot.TypePilot.SMS:
                                  RunFlags.PilotCheckRequest = true;
                                  break;
                            case _BackInfoPilot.BackInfoPilot.Pilot.TypePilot.Gt:
                                _BackInfoSteerSms.BackInfoSteerSms.GetInfoFromRegistry(StringTable.Get(-868259359), false);
                                // The width is stored in hundredths, rounded to the nearest whole
                                // number: a width of 3.456 becomes 345.6, then 346. Widths up to
                                // 655.35 fit in the ushort.
                                float width = BackInfoPilotVDotNet2.AnchoLabor * 100;
                                width = (float)Math.Round(width);
                                _BackInfoSteerSms.BackInfoSteerSms.ToolConfig1.Width_ui16 = (ushort)width;
                                _BackInfoSteerSms.BackInfoSteerSms.SaveToRegistry(StringTable.Get(-868259359));
                                RunFlags.PilotCheckRequest = true;
                                DisplayUpdater.RefreshAll();
                                break;
                        }
                    }

                    // Ports come back on and busyCount drops only on this success path or in the
                    // catch below; the refusal branches never raised either.
                    this.ApplyPortState(true, true, true);
                    busyCount--;
                } else {
                    ShowMessageById(43, 810);
                }
            } else {
                ShowMessageById(16, 59);
            }
        } catch {
            // On any exception the ports are reopened and the counter lowered, matching the raise
            // made before the failing step.
            this.ApplyPortState(true, true, true);
            busyCount--;
        }
    }

    /// <summary>
    /// The switcher follows the same start and stop logic as the flow master, but without the
    /// EnableUseMaster check.
    /// </summary>
    private void OnSwitcherStatusChanged(object sender, EventArgs e) {
        if (_SwicherRs232Com.SwicherRs232Com.Status.Master == true) {
            if (GuidanceFlags.MappingRunning == false) {
                AppFlags.StartRequested = true;
            }
        } else {
            if (GuidanceFlags.MappingRunning == true) {
                ResetPlayback();
            }
        }
    }

    /// <summary>
    /// Both flags are overwritten on every status change, so they always match the switcher's last
    /// reported state.
    /// </summary>
    private void OnPlasMinusStatusChanged(object sender, EventArgs e) {
        AppFlags.PlasPressed = _SwicherRs232Com.SwicherRs232Com.Status.Plas;
        AppFlags.MinusPressed = _SwicherRs232Com.SwicherRs232Com.Status.Minus;
    }

    private void ShowResumeConfirm(object sender, MouseEventArgs e) {
        this.MessageBox.MessageShow("Reset Count", "Do you want to reset the counter?", "Reset", "Reset", "Reset", "Reset");

        // The loop holds the calling thread until the message box reports itself hidden.
        while (MessageBox.Visible == true) {
            ;
        }
    }

    /// <summary>
    /// Shifts the guide perpendicular to its reference direction by offset: the A→B angle plus π/2
    /// gives east = offset·sin and north = offset·cos. If GetRadianFromTwoPoint returns 0, the
    /// angle is π/2 and an offset of 2 gives east 2 and north 0.
    /// </summary>
    private void MoveGuideByOffset(float offset) {
        //Subir la perpendicular
        busyCount++;
        // busyCount is raised and the thread sleeps 200 ms before the guide geometry changes.
        Thread.Sleep(200);
        switch (BackInfoPilotVDotNet2.TypeOfGuie) {
            case TypesPoint.TypeCuves.AB:
            case TypesPoint.TypeCuves.Curve:
                double angle;
                angle = _GeometryGuaja.GeometryGua.GetRadianFromTwoPoint(_LinePatron.LinePatron.GetPointAFromOrg(), _LinePatron.LinePatron.GetPointBFromOrg()) + Math.PI / 2;
                // For AB and curve guides the drift is replaced by the new shift rather than added
                // to the current one.
                WorkSession.SessionState.DriftEast = (Single)(offset * Math.Sin(angle));
                WorkSession.SessionState.DriftNorth = (Single)(offset * Math.Cos(angle));
                switch (BackInfoPilotVDotNet2.DrifType1) {
                    case BackInfoPilotVDotNet2.DrifType.Manual:
                        _LinePatron.LinePatron.UpdateDrift(false, WorkSession.SessionState.DriftEast, WorkSession.SessionState.DriftNorth);
                        break;
                    // Auto drift also moves the recorded map job by the same amount; Manual moves
                    // only the guide line.
                    case BackInfoPilotVDotNet2.DrifType.Auto:
                        _LinePatron.LinePatron.UpdateDrift(false, WorkSession.SessionState.DriftEast, WorkSession.SessionState.DriftNorth);

                        _MapJobJr.MapJobJr.UpdateDrift(true, WorkSession.SessionState.DriftEast, WorkSession.SessionState.DriftNorth, false);
                        break;
                }
                break;
            case TypesPoint.TypeCuves.Pass:
                angle = _GeometryGuaja.GeometryGua.GetRadianFromTwoPoint(_PatronGuieLine.PatronGuieLine.GuiePointA, _PatronGuieLine.PatronGuieLine.GuiePointB) + Math.PI / 2;
                // For pass guides the shift accumulates onto the existing drift, so repeated calls
                // keep moving the line.
                WorkSession.SessionState.DriftEast += (Single)(offset * Math.Sin(angle));
                WorkSession.SessionState.DriftNorth += (Single)(offset * Math.Cos(angle));

                switch (BackInfoPilotVDotNet2.DrifType1) {
                    case BackInfoPilotVDotNet2.DrifType.Manual:
                        // Every parallel pass is shifted, then the active guide rectangle is
                        // rebuilt from the shifted third pass's points and trajectories.
                        _CurvesMat.CurvesMat.UpdateDriftToAllParalell(true, WorkSession.SessionState.DriftEast, WorkSession.SessionState.DriftNorth);
                        _PatronGuieLine.PatronGuieLine.LoadNewRect(_CurvesMat.CurvesMat.ThreePassWork.PointA, _CurvesMat.CurvesMat.ThreePassWork.PointB, _CurvesMat.CurvesMat.ThreePassWork.TrajectoryG, _CurvesMat.CurvesMat.ThreePassWork.TrajectoryR);
                        break;
                    case BackInfoPilotVDotNet2.DrifType.Auto:
                        _CurvesMat.CurvesMat.UpdateDriftToAllParalell(true, WorkSession.SessionState.DriftEast, WorkSession.SessionState.DriftNorth);
                        _PatronGuieLine.PatronGuieLine.LoadNewRect(_CurvesMat.CurvesMat.ThreePassWork.PointA, _CurvesMat.CurvesMat.ThreePassWork.PointB, _CurvesMat.CurvesMat.ThreePassWork.TrajectoryG, _CurvesMat.CurvesMat.ThreePassWork.TrajectoryR);

                        _MapJobJr.MapJobJr.UpdateDrift(true, WorkSession.SessionState.DriftEast, WorkSession.SessionState.DriftNorth, true);
                        break;
                }
                break;
        }

        // The job is saved for every guide type; a type with no case above is saved unchanged.
        infoStore.Save(BackInfoPilotVDotNet2.FileToJob);
        busyCount--;
    }

    /// <summary>
    /// Reapplies the drift already held in SessionState without changing it, using the same
    /// Manual/Auto split as MoveGuideByOffset; unlike that method, it does not save the job.
    /// </summary>
    private void ApplyDriftFromCurrentOffset() {
        busyCount++;
        Thread.Sleep(200);
        switch (BackInfoPilotVDotNet2.TypeOfGuie) {
            case TypesPoint.TypeCuves.AB:
            case TypesPoint.TypeCuves.Curve:
                switch (BackInfoPilotVDotNet2.DrifType1) {
                    case BackInfoPilotVDotNet2.DrifType.Manual:
                        _LinePatron.LinePatron.UpdateDrift(true, WorkSession.SessionState.DriftEast, WorkSession.SessionState.DriftNorth);
                        break;
                    case BackInfoPilotVDotNet2.DrifType.Auto:
                        _LinePatron.LinePatron.UpdateDrift(true, WorkSession.SessionState.DriftEast, WorkSession.SessionState.DriftNorth);
                        _MapJobJr.MapJobJr.UpdateDrift(true, WorkSession.SessionState.DriftEast, WorkSession.SessionState.DriftNorth, true);
                        break;
                }
                break;
            case TypesPoint.TypeCuves.Pass:
                switch (BackInfoPilotVDotNet2.DrifType1) {
                    case BackInfoPilotVDotNet2.DrifType.Manual:
                        _CurvesMat.CurvesMat.UpdateDriftToAllParalell(true, WorkSession.SessionState.DriftEast, WorkSession.SessionState.DriftNorth);
                        _PatronGuieLine.PatronGuieLine.LoadNewRect(_CurvesMat.CurvesMat.ThreePassWork.PointA, _CurvesMat.CurvesMat.ThreePassWork.PointB, _CurvesMat.CurvesMat.ThreePassWork.TrajectoryG, _CurvesMat.CurvesMat.ThreePassWork.TrajectoryR);
                        break;
                    case BackInfoPilotVDotNet2.DrifType.Auto:
                        _CurvesMat.CurvesMat.UpdateDriftToAllParalell(true, WorkSession.SessionState.DriftEast, WorkSession.SessionState.DriftNorth);
                        _PatronGuieLine.PatronGuieLine.LoadNewRect(_CurvesMat.CurvesMat.ThreePassWork.PointA, _CurvesMat.CurvesMat.ThreePassWork.PointB, _CurvesMat.CurvesMat.ThreePassWork.TrajectoryG, _CurvesMat.CurvesMat.ThreePassWork.TrajectoryR);

                        _MapJobJr.MapJobJr.UpdateDrift(true, WorkSession.SessionState.DriftEast, WorkSession.SessionState.DriftNorth, true);
                        break;
                }
                break;
        }
        busyCount--;
    }

    private void OnSteeringMessageReceived(object sender, _GuruCom.GuruCom.MyEventArgs e) {
        switch (e.AGC_MESSAGES_E1) {
            case _GuruCom.GuruCom.AgcCommands.AGC_MESSAGES_E.AGC_MESSAGE_FROM_STEERING: {
                    // The display text is looked up by the steering message's numeric value in
                    // ListSTEERING_MESSAGE_E.
                    string NewMsnStr = _GuruCom.GuruCom.AgcCommands.ListSTEERING_MESSAGE_E[(int)e.AGC_MESSAGE_STEERING_MESSAGE_E1];

                    // With numbering enabled the header reads "7: text" for message 7; otherwise
                    // it shows the text alone.
                    if (BackInfoPilotVDotNet2.Pilot.EnableNumberInMsn == true) {
                        headerLabelGl.Text = ((int)e.AGC_MESSAGE_STEERING_MESSAGE_E1).ToString() + ": ";
                        headerLabelGl.Text = headerLabelGl.Text + NewMsnStr;
                    } else {
                        headerLabelGl.Text = NewMsnStr;
                    }

                    // Resetting Ticks and setting Showing restarts the header message's display
                    // period.
                    HeaderMessage.Ticks = 0;
                    HeaderMessage.Showing = true;

                    // Only steering messages are recorded for ShowMessageReport, and only while
                    // recording is enabled.
                    if (ReportBuffer.Enabled == true) {
                        ReportBuffer.Record((int)e.AGC_MESSAGE_STEERING_MESSAGE_E1);
                    }

                    if (BackInfoPilotVDotNet2.ShowBigMsnEnable) {
                        SeedWorker.ShowOkMessage("Error", NewMsnStr);
                    }

                    break;
                }
            default: {
                    // showInSection sends the message to a popup instead of the header.
                    bool showInSection = false;

                    switch (e.AGC_MESSAGES_E1) {
                        case _GuruCom.GuruCom.AgcCommands.AGC_MESSAGES_E.PORT_CONFIG_MESSAGE:
                            PortStatus.ConfigDevice = ComDevice.PortConfig;
                            showInSection = true;
                            break;
                        case _GuruCom.GuruCom.AgcCommands.AGC_MESSAGES_E.COM_CONFIG_MESSAGE:
                            PortStatus.ConfigDevice = ComDevice.ComConfig;
                            showInSection = true;
                            break;
                        case _GuruCom.GuruCom.AgcCommands.AGC_MESSAGES_E.SPEED_FROM_STEER_MESSAGE:
                            showInSection = true;
                            RunFlags.SteerSpeedReceived = true;
                            break;
                        case _GuruCom.GuruCom.AgcCommands.AGC_MESSAGES_E.OPENSESAME_CONFIG_MESSAGE:
                            showInSection = true;
                            // LongParam packs two 16-bit raw values: the high half is north and
                            // the low half is east. Each maps as -160 + raw × 0.005, so raw 0
                            // gives -160, 32000 gives 0, and 65535 gives 167.675.
                            uint high = (e.LongParam >> 16) & 0xFFFF;

                            uint low = e.LongParam & 0xFFFF;
                            var east = (-160.0f + ((float)low * 0.005f));
                            var north = (-160.0f + ((float)high * 0.005f));

                            WorkSession.SessionState.DriftEast = (float)east;
                            WorkSession.SessionState.DriftNorth = (float)north;

                            // DriftReceived tells other code that a drift value arrived from the
                            // controller.
                            WorkSession.SessionState.DriftReceived = true;
                            break;
                        // User configuration messages, and any message without a case, go to the
                        // header label instead of a popup.
                        case _GuruCom.GuruCom.AgcCommands.AGC_MESSAGES_E.USER_CONFIG_MESSAGE:
                            break;
                    }

                    if (showInSection) {
                        string NewMsnStr = _GuruCom.GuruCom.AgcCommands.ListMESSAGES_E[(int)e.AGC_MESSAGES_E1];

                        SeedWorker.ShowOkMessage("Error", NewMsnStr);
                    } else {
                        string NewMsnStr = _GuruCom.GuruCom.AgcCommands.ListMESSAGES_E[(int)e.AGC_MESSAGES_E1];

                        if (BackInfoPilotVDotNet2.Pilot.EnableNumberInMsn == true) {
                            headerLabelGl.Text = ((int)e.AGC_MESSAGES_E1).ToString() + ": ";
                            headerLabelGl.Text = headerLabelGl.Text + NewMsnStr;
                        } else {
                            headerLabelGl.Text = NewMsnStr;
                        }

                        HeaderMessage.Ticks = 0;
                        HeaderMessage.Showing = true;
                    }

                    break;
                }
        }
    }

    private void OnSteeringEngageStateChanged(object sender, _GuruCom.GuruCom.MyEventArgs_FFF6_P00 e) {
        switch (e.MESSAGES) {
            // A disengage raises the alert only if the system was engaged before this message, so
            // repeated disengage messages alert once. Any pending engage is then dropped.
            case _GuruCom.GuruCom.AGS.AGS_STEERING_ENGAGE_STATE_E.SYSTEM_DISENGAGE:
                if (_GuruCom.GuruCom.Status.Enganched == true) {
                    SteerAlerts.DisengageAlert = true;
                }
                _GuruCom.GuruCom.Status.Enganched = false;
                if (SteerAlerts.EngagePending == true) {
                    SteerAlerts.EngagePending = false;
                }
                PilotState.EngageMode = GuideMode.Disenganched;
                break;
            case _GuruCom.GuruCom.AGS.AGS_STEERING_ENGAGE_STATE_E.SYSTEM_DISENGAGE_BY_TIMEOUT:
                if (_GuruCom.GuruCom.Status.Enganched == true) {
                    SteerAlerts.DisengageAlert = true;
                }
                _GuruCom.GuruCom.Status.Enganched = false;
                if (SteerAlerts.EngagePending == true) {
                    SteerAlerts.EngagePending = false;
                }
                PilotState.EngageMode = GuideMode.DisenganchedByTimeout;
                break;
            case _GuruCom.GuruCom.AGS.AGS_STEERING_ENGAGE_STATE_E.SYSTEM_ENGAGE:
                // Engaging clears an outstanding engage request and records whether the engagement
                // was normal or fast.
                _GuruCom.GuruCom.Status.Enganched = true;
                if (PilotState.EngageRequested == true) {
                    PilotState.EngageRequested = false;
                }
                PilotState.EngageMode = GuideMode.Enganched;
                break;
            case _GuruCom.GuruCom.AGS.AGS_STEERING_ENGAGE_STATE_E.SYSTEM_ENGAGE_FAST:
                _GuruCom.GuruCom.Status.Enganched = true;
                if (PilotState.EngageRequested == true) {
                    PilotState.EngageRequested = false;
                }
                PilotState.EngageMode = GuideMode.EnganchedFast;
                break;
        }
    }

    /// <summary>
    /// Restarts the simulator and reads lines until count RMC sentences have been processed or the
    /// file ends. Lines that are empty or fail the checksum are skipped, and other sentence types
    /// are read but not counted.
    /// </summary>
    private void ReadSimulatorMessages(int count) {
        if (_NmeaUbloxComSms.NmeaUbloxComSms.Sim.StreamReaderVar != null) {
            _NmeaUbloxComSms.NmeaUbloxComSms.Sim.Reset();
            string msnChart = string.Empty;
            string tipeNMEA = string.Empty;
            while ((msnChart != null)) {
                if (_NmeaUbloxComSms.NmeaUbloxComSms.Sim.MsnCount >= count) {
                    break;
                }
                msnChart = _NmeaUbloxComSms.NmeaUbloxComSms.Sim.StreamReaderVar.ReadLine();
                if (msnChart != string.Empty && msnChart != null) {
                    byte ChkMsn = _FuncionesRS232.CFuncionesRS232.ChecksumNMEAExtract(msnChart);
                    // The checksum taken from the line must equal the one computed over it; the
                    // computed value arrives as hex text and is parsed before the comparison.
                    if (ChkMsn == byte.Parse(_FuncionesRS232.CFuncionesRS232.ChecksumNMEAGenerar(msnChart), System.Globalization.NumberStyles.HexNumber)) {
                        // Characters 3–5 are the sentence type after "$" and the two-letter
                        // talker, so "$GPRMC,…" gives "RMC".
                        tipeNMEA = msnChart.Substring(3, 3);
                        if (tipeNMEA == "RMC") {
                            _NmeaUbloxComSms.NmeaUbloxComSms.Rs232.FrameRMCString = msnChart;
                            _NmeaUbloxComSms.NmeaUbloxComSms.ProcessMsnRMC();
                            _NmeaUbloxComSms.NmeaUbloxComSms.Sim.MsnCount++;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Continues from the current file position up to the next valid RMC sentence, processes it,
    /// and takes it as the reference point; it stops early if the file ends.
    /// </summary>
    private void ReadSetPointGpsMessages() {
        if (_NmeaUbloxComSms.NmeaUbloxComSms.Sim.StreamReaderVar != null) {
            string msnChart = string.Empty;
            string tipeNMEA = string.Empty;

            while ((msnChart != null) && (tipeNMEA != "RMC")) {
                msnChart = _NmeaUbloxComSms.NmeaUbloxComSms.Sim.StreamReaderVar.ReadLine();
                if (msnChart != string.Empty && msnChart != null) {
                    byte ChkMsn = _FuncionesRS232.CFuncionesRS232.ChecksumNMEAExtract(msnChart);
                    if (ChkMsn == byte.Parse(_FuncionesRS232.CFuncionesRS232.ChecksumNMEAGenerar(msnChart), System.Globalization.NumberStyles.HexNumber)) {
                        tipeNMEA = msnChart.Substring(3, 3);
                        if (tipeNMEA == "RMC") {
                            _NmeaUbloxComSms.NmeaUbloxComSms.Rs232.FrameRMCString = msnChart;
                            _NmeaUbloxComSms.NmeaUbloxComSms.ProcessMsnRMC();

                            _GpsHelperComun.GpsHelperComun.Setup.SetPointReference();
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Reads one epoch from the simulator file: GGA is stored, GSA is stored and processed at once,
    /// and RMC is stored and counted, then ends the loop. Nothing here processes the stored RMC.
    /// </summary>
    private void ReadSimulatorFrames() {
        if (_NmeaUbloxComSms.NmeaUbloxComSms.Sim.StreamReaderVar != null) {
            string msnChart = string.Empty;
            string tipeNMEA = string.Empty;

            while ((msnChart != null) && (tipeNMEA != "RMC")) {
                msnChart = _NmeaUbloxComSms.NmeaUbloxComSms.Sim.StreamReaderVar.ReadLine();
                if (msnChart != string.Empty && msnChart != null) {
                    byte ChkMsn = _FuncionesRS232.CFuncionesRS232.ChecksumNMEAExtract(msnChart);
                    if (ChkMsn == byte.Parse(_FuncionesRS232.CFuncionesRS232.ChecksumNMEAGenerar(msnChart), System.Globalization.NumberStyles.HexNumber)) {
                        tipeNMEA = msnChart.Substring(3, 3);
                        if (tipeNMEA == "GGA") {
                            _NmeaUbloxComSms.NmeaUbloxComSms.Rs232.FrameGGAString = msnChart;
                        }
                        if (tipeNMEA == "RMC") {
                            _NmeaUbloxComSms.NmeaUbloxComSms.Rs232.FrameRMCString = msnChart;

                            _NmeaUbloxComSms.NmeaUbloxComSms.Sim.MsnCount++;
                        }
                        if (tipeNMEA == "GSA") {
                            _NmeaUbloxComSms.NmeaUbloxComSms.Rs232.FrameGSAString = msnChart;
                            _NmeaUbloxComSms.NmeaUbloxComSms.ProcessMsnGSA();
                        }
                    }
                }
            }
            // At end of file with continuous simulation on, the stream is rewound, the count
            // cleared and EventEndFile raised; otherwise the simulation simply stops producing
            // frames.
            if (msnChart == null) {
                if (BackInfoPilotVDotNet2.SimulatorContinue == true) {
                    _NmeaUbloxComSms.NmeaUbloxComSms.Sim.EventEndFile = true;
                    _NmeaUbloxComSms.NmeaUbloxComSms.Sim.StreamReaderVar.BaseStream.Position = 0;
                    _NmeaUbloxComSms.NmeaUbloxComSms.Sim.MsnCount = 0;
                }
            }
        }
    }

    /// <summary>
    /// Each checkbox writes straight into the pilot settings; nothing is saved here.
    /// </summary>
    private void OnCode1Changed(object sender, EventArgs e) {
        BackInfoPilotVDotNet2.Pilot.EnableCode1 = enableCode1Check.Checked;
    }

    private void OnCode2Changed(object sender, EventArgs e) {
        BackInfoPilotVDotNet2.Pilot.EnableCode2 = enableCode2Check.Checked;
    }

    private void OnCode3Changed(object sender, EventArgs e) {
        BackInfoPilotVDotNet2.Pilot.EnableCode3 = enableCode3Check.Checked;
    }

    /// <summary>
    /// This checkbox decides whether OnSteeringMessageReceived records steering messages for the
    /// report.
    /// </summary>
    private void OnMessageFilterChanged(object sender, EventArgs e) {
        ReportBuffer.Enabled = modeCheckBox.Checked;
    }

    private void ClearMessageList(object sender, EventArgs e) {
        ReportBuffer.Messages.Clear();
    }

    /// <summary>
    /// Fills a report dialog with one line per recorded steering code and shows it modally.
    /// ReportOpenCount and busyCount stay raised while the dialog is open.
    /// </summary>
    private void ShowMessageReport(object sender, EventArgs e) {
        int index;
        ReportOpenCount++;
        busyCount++;
        _ReportInfo.ReportInfo report = new _ReportInfo.ReportInfo();
        report.ListReport.Items.Clear();
        for (int item = 0; item < ReportBuffer.Messages.Count; item++) {
            // Each stored code is cast to byte and then to the steering enum, and the enum's name
            // becomes the text.
            _GuruCom.GuruCom.AgcCommands.AGC_MESSAGE_STEERING_MESSAGE_E message = (_GuruCom.GuruCom.AgcCommands.AGC_MESSAGE_STEERING_MESSAGE_E)((byte)ReportBuffer.Messages[item]);
            string text = message.ToString();
            string[] parts = text.Split('_');
            string line = string.Empty;
            for (index = 0; index < parts.Length; index = checked(index + 1)) {
                // Only the name's fifth underscore part onward is kept, each with a leading space:
                // "P0_P1_P2_P3_NAME_TEXT" becomes " NAME TEXT". A name with four parts or fewer
                // gives an empty line.
                if (index > 3) {
                    line = line + ' ' + parts[index];
                }
            }
            report.ListReport.Items.Add(line);
        }
        report.ShowDialog();
        report.Close();
        ReportOpenCount--;
        busyCount--;
    }

    /// <summary>
    /// Forces the counter to zero whatever the number of unmatched raises.
    /// </summary>
    private void ResetBusyCount(object sender, EventArgs e) {
        busyCount = 0;
    }

    private void SetDriftLine(object sender, EventArgs e) {
        // The ports stay off and busyCount stays raised for as long as the drift-line dialog is
        // open.
        ApplyPortState(false, false, false);
        busyCount++;

        _PilotSetDriftLine.PilotSetDriftLine dialog = new _PilotSetDriftLine.PilotSetDriftLine(419, BackInfoPilotVDotNet2.Idioma, 20000, @"\Guiador\Config.bin");
        dialog.ShowDialog();
        // The labels change only when the dialog reports OK and show three decimals, so 1.5
        // becomes "1.500".
        if (dialog.ResuOk == true) {
            driftEastLabel.Text = dialog.ResufDrift_East.ToString("f3");
            driftNorthLabel.Text = dialog.ResufDrift_North.ToString("f3");
        }
        dialog.Close();
        busyCount--;
        ApplyPortState(true, true, true);

    }

    /// <summary>
    /// Records where inside the panel the drag began; the matching Drag handler uses it as the grab
    /// point.
    /// </summary>
    private void StartDragDriftPanel(object sender, MouseEventArgs e) {
        driftPanelDragStart = new Point(e.X, e.Y);
    }

    private void DragDriftPanel(object sender, MouseEventArgs e) {
        // Moving by the cursor's offset from the grab point keeps that point under the cursor: a
        // grab at x 10 and a move event at x 14 shift Left by 4.
        driftPanel.Left = e.X + driftPanel.Left - driftPanelDragStart.X;
        driftPanel.Top = e.Y + driftPanel.Top - driftPanelDragStart.Y;
    }

    /// <summary>
    /// Speed is read from bytes 2–3 and the set point from bytes 6–7 in the machine's byte order; a
    /// buffer shorter than 8 bytes makes BitConverter throw.
    /// </summary>
    private void OnSeedBufferReceived(object sender, _GuruCom.GuruCom.MyEventArgsBuffer e) {
        SteerStatus.Data.Speed = BitConverter.ToUInt16(e.Buffer, 2);
        SteerStatus.Data.SpeedSetPoint = BitConverter.ToUInt16(e.Buffer, 6);
    }

    private void StartDragRightPanel(object sender, MouseEventArgs e) {
        rightPanelDragStart = new Point(e.X, e.Y);
    }

    private void DragRightPanel(object sender, MouseEventArgs e) {
        monitorPanel.Left = e.X + monitorPanel.Left - rightPanelDragStart.X;
        monitorPanel.Top = e.Y + monitorPanel.Top - rightPanelDragStart.Y;
    }

    private void StartDragMiddlePanel(object sender, MouseEventArgs e) {
        middlePanelDragStart = new Point(e.X, e.Y);
    }

    private void DragMiddlePanel(object sender, MouseEventArgs e) {
        gpsPanel.Left = e.X + gpsPanel.Left - middlePanelDragStart.X;
        gpsPanel.Top = e.Y + gpsPanel.Top - middlePanelDragStart.Y;
    }

    private void StartDragLeftPanel(object sender, MouseEventArgs e) {
        leftPanelDragStart = new Point(e.X, e.Y);
    }

    private void DragLeftPanel(object sender, MouseEventArgs e) {
        centerPanel.Left = e.X + centerPanel.Left - leftPanelDragStart.X;
        centerPanel.Top = e.Y + centerPanel.Top - leftPanelDragStart.Y;
    }

    /// <summary>
    /// The distance bar's value is used directly as the perpendicular offset, so each change moves,
    /// saves and redraws the guide.
    /// </summary>
    private void OnDistanceBarChanged(object sender, EventArgs e) {
        MoveGuideByOffset((float)_PatronGuieLine.PatronGuieLine.DistanciaBar);
    }

    private void OnNoopEventA(object sender, EventArgs e) {
    }

    private void OnNoopEventB(object sender, EventArgs e) {
    }

    private void StartDragSidePanel(object sender, MouseEventArgs e) {
        sidePanelDragStart = new Point(e.X, e.Y);
    }

    private void DragSidePanel(object sender, MouseEventArgs e) {
        // Same grab-point arithmetic as the other drag handlers, applied to the section panel.
        sectionPanel.Left = e.X + sectionPanel.Left - sidePanelDragStart.X;
        sectionPanel.Top = e.Y + sectionPanel.Top - sidePanelDragStart.Y;
    }
}
