/*
 * Watches for the BackInfoPilot.cs configuration file and sends steering settings over CAN from
 * the main form. CheckBackInfoFiles uses two counters kept in AppState across calls to count
 * consecutive misses of that file. After the fourth miss it either shuts the form down or, when
 * pilot mode is on, turns pilot mode off. ApplyDemoModeCommand turns the shared DemoMode setting
 * into a simulator flag and one autoguide command. SyncSteerConfiguration packs the
 * _BackInfoCanSteer settings, including that same DemoMode, into 8-byte frames and shows them in a
 * modal PilotSyncroInfo dialog.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using _GuruCom;
using _PilotSyncroInfo;

public sealed partial class MainForm : Form
{
    private void CheckBackInfoFiles()
    {
        // Nothing is checked or counted while IsUpperTo2Km is set, so both counters keep their
        // values until the flag clears.
        if (_GpsHelperComun.GpsHelperComun.Speed.IsUpperTo2Km)
        {
            return;
        }
        // The path is built by plain concatenation, so ConfigDirectory must end with a separator
        // for the check to look inside that directory.
        bool configFound = File.Exists(AppState.Paths.ConfigDirectory + "BackInfoPilot.cs");
        if (!configFound)
        {
            AppState.MissingConfigCount++;
            // The counter is reset whenever the file is found, so the fourth consecutive miss
            // (MissingConfigCount = 4) starts shutdown.
            if (AppState.MissingConfigCount > 3)
            {
                // Disabling refreshTimer first stops its ticks during the shutdown steps below.
                this.refreshTimer.Enabled = false;
                this.ShowErrorMessage("error-backinfopilot", "critical-error");
                // Blocks the calling thread for 3.5 s between the error message and switching the
                // ports off.
                Thread.Sleep(3500);
                this.ApplyPortState(false, false, false);
                // Join blocks until its thread has ended, so both background threads must finish
                // before the job is saved and the form is closed.
                closingJob = true;
                backgroundThread.Join();
                this.Closing = true;
                this.BackgroundThread.Join();
                this.SaveAndCloseJob();
                base.Close();
            }
        }
        else
        {
            AppState.MissingConfigCount = 0;
        }
        //Pilot activo sin encontrar el archivo => Se desconecta del Pilot
        if (_BackInfoPilot.BackInfoPilot.ModesWorkSystem.Pilot)
        {
            // The check is repeated here with its own counter, so when pilot mode is on and the
            // file is missing, both counters rise on the same call.
            configFound = File.Exists(AppState.Paths.ConfigDirectory + "BackInfoPilot.cs");
            if (!configFound)
            {
                AppState.MissingPilotConfigCount++;
                // The fourth consecutive miss triggers this block. Once Pilot is false, later
                // calls skip the block entirely and the counter is not reset.
                if (AppState.MissingPilotConfigCount > 3)
                {
                    this.ShowMessageById(58, 543);
                    AppState.KeyState.HaveKeyValid = false;
                    _BackInfoPilot.BackInfoPilot.ModesWorkSystem.Pilot = false;
                    RuntimeFlags.PilotEnabled = false;
                    // Runs after the flags are cleared, so the mode settings are applied with
                    // pilot mode off.
                    this.ApplyModeSettings();
                }
            }
            else
            {
                AppState.MissingPilotConfigCount = 0;
            }
        }
    }

    /// <summary>
    /// A DemoMode of 1 sends code 17. Any other value sends code 18, unless RuntimeFlags.ir is set;
    /// in that case no frame is sent, but the simulator flag is still cleared.
    /// </summary>
    private void ApplyDemoModeCommand()
    {
        if (_BackInfoCanSteer.BackInfoCanSteer.DemoMode == 1)
        {
            RuntimeFlags.UseSimulatorCanSteer = true;
            // Every argument except the code is the all-ones value of its type: 0xFF, 0xFF and
            // 0xFFFFFFFF.
            this.guruCom.flexCAN.WriteFrame(GuruCom.AgcCommands.PGN_AUTOGUIDE_COMMAND, 17, byte.MaxValue, byte.MaxValue, uint.MaxValue);
            // Returning here keeps the second command from also being sent.
            return;
        }
        RuntimeFlags.UseSimulatorCanSteer = false;
        if (!RuntimeFlags.ir)
        {
            this.guruCom.flexCAN.WriteFrame(GuruCom.AgcCommands.PGN_AUTOGUIDE_COMMAND, 18, byte.MaxValue, byte.MaxValue, uint.MaxValue);
        }
    }


    private void SyncSteerConfiguration()
    {
        
        PilotSyncroInfo pilotSyncroInfo = new PilotSyncroInfo(414, _BackInfoPilot.BackInfoPilot.Idioma, "AUTOSTEER");

        // The lists are cleared right after construction, so the dialog holds only the requests
        // and items added below.
        pilotSyncroInfo.ListItems.Clear();
        pilotSyncroInfo.ListRequest.Clear();
        // One 8-byte buffer is reused for every parameter. Positions a frame does not use are set
        // to 0xFF, which also overwrites bytes left over from the previous frame. BitConverter
        // values are written in the machine's byte order, and the offsets leave two bytes for each
        // value.
        byte[] frame = new byte[8];

        // Registers the two PGNs that the parameters below are sent under.
        pilotSyncroInfo.ListRequest.Add(new PilotSyncroInfo.ItemRequest(GuruCom.CC.PGN_CONFIGURE_COMMAND));
        pilotSyncroInfo.ListRequest.Add(new PilotSyncroInfo.ItemRequest(GuruCom.AgcCommands.PGN_AUTOGUIDE_COMMAND));

        // The width is scaled by 1000 and rounded before the ushort cast, so 3.2 gives 3200. The
        // result is also stored back into LaborWidth. Values outside 0 to 65535 after scaling do
        // not fit the ushort.
        float laborWidthMm = _BackInfoPilot.BackInfoPilot.AnchoLabor * 1000f;
        laborWidthMm = (float)Math.Round(laborWidthMm);
        _BackInfoCanSteer.BackInfoCanSteer.LaborWidth = (ushort)laborWidthMm;
        // Each configure-command frame has its id in byte 0, and the ItemParameter index is that
        // id minus 240: 240 gives 0, 242 gives 2, 243 gives 3, 245 gives 5 and 244 gives 4.
        frame[0] = 240;
        frame[1] = byte.MaxValue;
        frame[2] = byte.MaxValue;
        BitConverter.GetBytes(_BackInfoCanSteer.BackInfoCanSteer.LaborWidth).CopyTo(frame, 3);
        frame[5] = byte.MaxValue;
        frame[6] = byte.MaxValue;
        frame[7] = byte.MaxValue;
        pilotSyncroInfo.ListItems.Add(new PilotSyncroInfo.ItemParameter(GuruCom.CC.PGN_CONFIGURE_COMMAND, 0, frame));
        frame[0] = 242;
        frame[1] = byte.MaxValue;
        frame[2] = byte.MaxValue;
        frame[3] = byte.MaxValue;
        frame[4] = byte.MaxValue;
        frame[5] = byte.MaxValue;
        BitConverter.GetBytes(_BackInfoCanSteer.BackInfoCanSteer.DistanceBetweenAxes).CopyTo(frame,6);
        pilotSyncroInfo.ListItems.Add(new PilotSyncroInfo.ItemParameter(GuruCom.CC.PGN_CONFIGURE_COMMAND, 2, frame));
        frame[0] = 243;
        // Frame 243 fills bytes 1 to 6 with three two-byte values and sets only byte 7 to 0xFF.
        BitConverter.GetBytes(_BackInfoCanSteer.BackInfoCanSteer.AntennaToAxes).CopyTo(frame, 1);
        BitConverter.GetBytes(_BackInfoCanSteer.BackInfoCanSteer.AntennaHeight).CopyTo(frame,3);
        BitConverter.GetBytes(_BackInfoCanSteer.BackInfoCanSteer.AntennaOffsetFromCenter).CopyTo(frame,5);
        frame[7] = byte.MaxValue;
        pilotSyncroInfo.ListItems.Add(new PilotSyncroInfo.ItemParameter(GuruCom.CC.PGN_CONFIGURE_COMMAND, 3, frame));
        frame[0] = 245;
        BitConverter.GetBytes(_BackInfoCanSteer.BackInfoCanSteer.ImplementOffsetFromCenter).CopyTo(frame,1);
        frame[3] = byte.MaxValue;
        frame[4] = byte.MaxValue;
        frame[5] = byte.MaxValue;
        frame[6] = byte.MaxValue;
        frame[7] = byte.MaxValue;
        pilotSyncroInfo.ListItems.Add(new PilotSyncroInfo.ItemParameter(GuruCom.CC.PGN_CONFIGURE_COMMAND, 5, frame));
        // Frame 244 is added after 245, so the list order differs from the index order.
        frame[0] = 244;
        frame[1] = (byte)_BackInfoCanSteer.BackInfoCanSteer.VehicleSteerType;
        frame[2] = byte.MaxValue;
        frame[3] = byte.MaxValue;
        frame[4] = byte.MaxValue;
        frame[5] = byte.MaxValue;
        frame[6] = byte.MaxValue;
        frame[7] = byte.MaxValue;
        pilotSyncroInfo.ListItems.Add(new PilotSyncroInfo.ItemParameter(GuruCom.CC.PGN_CONFIGURE_COMMAND, 4, frame));
        // The frame with id 64 is added only for this actuator type; for any other type the list
        // has no item 64.
        if (_BackInfoCanSteer.BackInfoCanSteer.SteeringActuatorType == GuruCom.AgcCommands.AGC_VEHICLE_STEER_ACTUATOR_TYPES.DEAD_DUC_STEERING)
        {
            frame[0] = 64;
            frame[1] = byte.MaxValue;
            BitConverter.GetBytes(_BackInfoCanSteer.BackInfoCanSteer.DD_PropLoopPosGain).CopyTo(frame,2);
            BitConverter.GetBytes(_BackInfoCanSteer.BackInfoCanSteer.DD_PropLoopSpeedGain).CopyTo(frame,4);
            BitConverter.GetBytes(_BackInfoCanSteer.BackInfoCanSteer.DD_PropErrorSaturation).CopyTo(frame,6);
            pilotSyncroInfo.ListItems.Add(new PilotSyncroInfo.ItemParameter(GuruCom.AgcCommands.PGN_AUTOGUIDE_COMMAND, 64, frame));
        }
        // For autoguide frames the ItemParameter index equals byte 0.
        frame[0] = 31;
        frame[1] = _BackInfoCanSteer.BackInfoCanSteer.UserSensitivity;
        frame[2] = (byte)_BackInfoCanSteer.BackInfoCanSteer.SteeringActuatorType;
        frame[3] = (byte)_BackInfoCanSteer.BackInfoCanSteer.TerrainCompensation;
        frame[4] = _BackInfoCanSteer.BackInfoCanSteer.CFG_ApproachAggressiveness;
        frame[5] = _BackInfoCanSteer.BackInfoCanSteer.CFG_OnLineAggressivenessLowSpeed;
        frame[6] = _BackInfoCanSteer.BackInfoCanSteer.CFG_OnLineAggressivenessHighSpeed;
        frame[7] = byte.MaxValue;
        pilotSyncroInfo.ListItems.Add(new PilotSyncroInfo.ItemParameter(GuruCom.AgcCommands.PGN_AUTOGUIDE_COMMAND, 31, frame));
        frame[0] = 32;
        frame[1] = (byte)_BackInfoCanSteer.BackInfoCanSteer.MotorDisengageSensitivity;
        BitConverter.GetBytes(_BackInfoCanSteer.BackInfoCanSteer.MaxEngageDistance).CopyTo(frame,2);
        BitConverter.GetBytes(_BackInfoCanSteer.BackInfoCanSteer.MaxEngageAngle).CopyTo(frame,4);
        BitConverter.GetBytes(_BackInfoCanSteer.BackInfoCanSteer.MaxEngageSpeed).CopyTo(frame,6);
        pilotSyncroInfo.ListItems.Add(new PilotSyncroInfo.ItemParameter(GuruCom.AgcCommands.PGN_AUTOGUIDE_COMMAND, 32, frame));
        // Id 33 is sent twice, with set number 0 and then 1 in both byte 1 and the extra
        // ItemParameter argument. Each set carries its own speed value and two filter constants.
        frame[0] = 33;
        frame[1] = 0;
        BitConverter.GetBytes(_BackInfoCanSteer.BackInfoCanSteer.CFG_SpeedValue0).CopyTo(frame,2);
        BitConverter.GetBytes(_BackInfoCanSteer.BackInfoCanSteer.CFG_CabinFilterConst0).CopyTo(frame,4);
        BitConverter.GetBytes(_BackInfoCanSteer.BackInfoCanSteer.CFG_HeadingFilterConst0).CopyTo(frame,6);
        pilotSyncroInfo.ListItems.Add(new PilotSyncroInfo.ItemParameter(GuruCom.AgcCommands.PGN_AUTOGUIDE_COMMAND, 33, 0, frame));
        frame[0] = 33;
        frame[1] = 1;
        BitConverter.GetBytes(_BackInfoCanSteer.BackInfoCanSteer.CFG_SpeedValue1).CopyTo(frame,2);
        BitConverter.GetBytes(_BackInfoCanSteer.BackInfoCanSteer.CFG_CabinFilterConst1).CopyTo(frame,4);
        BitConverter.GetBytes(_BackInfoCanSteer.BackInfoCanSteer.CFG_HeadingFilterConst1).CopyTo(frame,6);
        pilotSyncroInfo.ListItems.Add(new PilotSyncroInfo.ItemParameter(GuruCom.AgcCommands.PGN_AUTOGUIDE_COMMAND, 33, 1, frame));
        frame[0] = 34;
        // This is the same DemoMode value that ApplyDemoModeCommand turns into a command.
        frame[1] = _BackInfoCanSteer.BackInfoCanSteer.DemoMode;
        frame[2] = byte.MaxValue;
        frame[3] = byte.MaxValue;
        frame[4] = byte.MaxValue;
        frame[5] = byte.MaxValue;
        frame[6] = byte.MaxValue;
        frame[7] = byte.MaxValue;
        pilotSyncroInfo.ListItems.Add(new PilotSyncroInfo.ItemParameter(GuruCom.AgcCommands.PGN_AUTOGUIDE_COMMAND, 34, frame));
        frame[0] = 46;
        frame[1] = byte.MaxValue;
        frame[2] = byte.MaxValue;
        frame[3] = byte.MaxValue;
        BitConverter.GetBytes(_BackInfoCanSteer.BackInfoCanSteer.CFG_MotorSpeedLow).CopyTo(frame,4);
        BitConverter.GetBytes(_BackInfoCanSteer.BackInfoCanSteer.CFG_MotorSpeedHigh).CopyTo(frame,6);
        pilotSyncroInfo.ListItems.Add(new PilotSyncroInfo.ItemParameter(GuruCom.AgcCommands.PGN_AUTOGUIDE_COMMAND, 46, frame));
        frame[0] = 35;
        frame[1] = (byte)_BackInfoCanSteer.BackInfoCanSteer.MountingPosition;
        BitConverter.GetBytes(_BackInfoCanSteer.BackInfoCanSteer.RollMountingBiasAngle).CopyTo(frame,2);
        frame[4] = (byte)_BackInfoCanSteer.BackInfoCanSteer.HeadingCompMode;
        BitConverter.GetBytes(_BackInfoCanSteer.BackInfoCanSteer.PitchMountingBiasAngle).CopyTo(frame,5);
        frame[7] = byte.MaxValue;
        pilotSyncroInfo.ListItems.Add(new PilotSyncroInfo.ItemParameter(GuruCom.AgcCommands.PGN_AUTOGUIDE_COMMAND, 35, frame));
        frame[0] = 41;
        frame[1] = byte.MaxValue;
        BitConverter.GetBytes(_BackInfoCanSteer.BackInfoCanSteer.CWFreePlayAngle).CopyTo(frame,2);
        BitConverter.GetBytes(_BackInfoCanSteer.BackInfoCanSteer.CCWFreePlayAngle).CopyTo(frame,4);
        frame[6] = byte.MaxValue;
        frame[7] = byte.MaxValue;
        pilotSyncroInfo.ListItems.Add(new PilotSyncroInfo.ItemParameter(GuruCom.AgcCommands.PGN_AUTOGUIDE_COMMAND, 41, frame));
        // busyCount stays raised through the 200 ms pause and for as long as the modal dialog is
        // open, and drops once it closes.
        busyCount++;
        Thread.Sleep(200);
        // ShowDialog returns only when the dialog is closed; the dialog is then closed explicitly.
        pilotSyncroInfo.ShowDialog();
        bool resuOk = pilotSyncroInfo.ResuOk;
        pilotSyncroInfo.Close();
        busyCount--;
    }
}
