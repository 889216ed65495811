using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using _GuruCom;
using Microsoft.Win32;
using Xunit;

// The steering controller link (GuruCom and its dialogs) against the steering controller
// stand-in on the CAN adapter stand-in's port.
public class SteeringCommTests : IDisposable
{
	readonly DeviceStandIn steering;
	readonly Container container = new Container();
	readonly GuruCom guruCom;

	public SteeringCommTests()
	{
		steering = DeviceStandIn.Start("steering");
		using (RegistryKey key = Registry.Users.CreateSubKey(_FlexCan.FlexCanAdapter.SettingsKey))
			key.SetValue("PortName", steering.PortName);
		GuruCom.EnableModule = true;
		GuruCom.ListFilterAGC_MESSAGES_E.Clear();
		GuruCom.ListFilterAGC_MESSAGE_STEERING_MESSAGE_E.Clear();
		// as MainForm.Designer creates it and MainForm.Commands ApplyPortState opens it
		guruCom = new GuruCom(container);
		guruCom.OpenPort(1u, 128, "filter");
	}

	public void Dispose()
	{
		guruCom.ClosePort(1u);
		container.Dispose();
		steering.Dispose();
	}

	// Polls as MainForm's aux thread does until `done` holds or `ms` pass.
	void PollUntil(Func<bool> done, int ms = 5000)
	{
		var watch = Stopwatch.StartNew();
		while (!done() && watch.ElapsedMilliseconds < ms)
		{
			guruCom.UpdateEvent();
			Thread.Sleep(10);
		}
	}

	[Fact]
	public void EngageCommandEngagesTheControllerAndTheEventReportsIt()
	{
		GuruCom.AGS.AGS_STEERING_ENGAGE_STATE_E? reported = null;
		guruCom.EventAgsFFF6P00 += (s, e) => reported = e.MESSAGES;
		PollUntil(() => reported == GuruCom.AGS.AGS_STEERING_ENGAGE_STATE_E.SYSTEM_DISENGAGE);
		Assert.True(GuruCom.Status.ThereIsCommPilotAux);

		// MainForm.GuideFiles ProcessJobStart, point B of an AB line (SendUab), then MainForm.Steering
		// OnAutoGuideCommandTick, disengaged: command 19
		guruCom.flexCAN.WriteFrame(GuruCom.AgcCommands.PGN_AUTOGUIDE_COMMAND, 1, 255, 0, uint.MaxValue);
		guruCom.flexCAN.WriteFrame(GuruCom.AgcCommands.PGN_AUTOGUIDE_COMMAND, 19, 255, 255, uint.MaxValue);
		PollUntil(() => reported == GuruCom.AGS.AGS_STEERING_ENGAGE_STATE_E.SYSTEM_ENGAGE);
		Assert.Equal(GuruCom.AGS.AGS_STEERING_ENGAGE_STATE_E.SYSTEM_ENGAGE, reported);
		Assert.Equal(GuruCom.AGS.AGS_STEERING_ENGAGE_STATE_E.SYSTEM_ENGAGE, GuruCom.Status.AGS_STEERING_ENGAGE_STATE);

		// engaged: command 20 disengages
		guruCom.flexCAN.WriteFrame(GuruCom.AgcCommands.PGN_AUTOGUIDE_COMMAND, 20, 255, 255, uint.MaxValue);
		PollUntil(() => reported == GuruCom.AGS.AGS_STEERING_ENGAGE_STATE_E.SYSTEM_DISENGAGE);
		Assert.Equal(GuruCom.AGS.AGS_STEERING_ENGAGE_STATE_E.SYSTEM_DISENGAGE, reported);
	}

	[Fact]
	public void DemoModeCommandBringsTheDemoSpeedAndWheelAngle()
	{
		// MainForm.SteerSettings ApplyDemoModeCommand (DemoMode 1), then a guide offset of +1 m (MainForm.KeyHandlers)
		guruCom.flexCAN.WriteFrame(GuruCom.AgcCommands.PGN_AUTOGUIDE_COMMAND, 17, 255, 255, uint.MaxValue);
		guruCom.flexCAN.WriteFrame(GuruCom.AgcCommands.PGN_AUTOGUIDE_COMMAND, 26, 255, 255, (uint)((1f + 100f) / 0.005));
		GuruCom.AGS.SimulatorSteer.Demo_Speed_kph = 0;
		PollUntil(() => GuruCom.AGS.SimulatorSteer.Demo_WheelAngle_deg > 9f);
		Assert.Equal(8f, GuruCom.AGS.SimulatorSteer.Demo_Speed_kph, 2);
		Assert.Equal(10f, GuruCom.AGS.SimulatorSteer.Demo_WheelAngle_deg, 1);
	}

	[Fact]
	public void ConfigurationPagesWrittenAreReadBackBy026()
	{
		// MainForm.GuideFiles RunSyncConfigDialog: one reused buffer, pages wired to the dialog's handler
		var sync = new _PilotSyncroInfoSms.PilotSyncroInfoSms(414, 0, "filter");
		sync.ListPgns.Add(new _PilotSyncroInfoSms.PilotSyncroInfoSms.ItemPgn(65472));
		byte[] page = new byte[8];
		for (byte p = 1; p <= 2; p++)
		{
			page[0] = p;
			for (int i = 1; i < 8; i++) page[i] = (byte)(p * 10 + i);
			sync.ListPgns[0].ListPages.Add(new _PilotSyncroInfoSms.PilotSyncroInfoSms.ItemPage(p, page));
		}
		sync.guruCom1.EventCcFFC0P01 += sync.pilotCom1_EventCcFFC0P00;
		sync.guruCom1.EventCcFFC0P02 += sync.pilotCom1_EventCcFFC0P00;
		sync.ShowDialog();
		Assert.True(sync.ResuOk);

		// ConfCanSteerSms reads page 1 back through PilotGetBufferSms into the store
		var conf = new _ConfCanSteerSms.ConfCanSteerSms();
		conf.ConfCanSteerSmsUpdate("CommTestsSms", 0);
		typeof(_ConfCanSteerSms.ConfCanSteerSms).GetMethod("ReadButton_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
			.Invoke(conf, new object[] { null, EventArgs.Empty });
		Assert.Equal(11, _BackInfoSteerSms.BackInfoSteerSms.EngageConfig1.MaxAngle_i8);
		Assert.Equal(BitConverter.ToUInt16(new byte[] { 14, 15 }, 0), _BackInfoSteerSms.BackInfoSteerSms.EngageConfig1.MaxDistance_ui16);
		Assert.Equal(17, _BackInfoSteerSms.BackInfoSteerSms.EngageConfig1.InterpolationLowVel_ui8);
	}

	[Fact]
	public void CanSteerConfigurationFramesAreConfirmedByTheController()
	{
		// MainForm.SteerSettings SyncSteerConfiguration, two of its frames
		var sync = new _PilotSyncroInfo.PilotSyncroInfo(414, 0, "AUTOSTEER");
		sync.ListRequest.Add(new _PilotSyncroInfo.PilotSyncroInfo.ItemRequest(GuruCom.CC.PGN_CONFIGURE_COMMAND));
		sync.ListRequest.Add(new _PilotSyncroInfo.PilotSyncroInfo.ItemRequest(GuruCom.AgcCommands.PGN_AUTOGUIDE_COMMAND));
		sync.ListItems.Add(new _PilotSyncroInfo.PilotSyncroInfo.ItemParameter(GuruCom.CC.PGN_CONFIGURE_COMMAND, 0, new byte[] { 240, 255, 255, 0x10, 0x27, 255, 255, 255 }));
		sync.ListItems.Add(new _PilotSyncroInfo.PilotSyncroInfo.ItemParameter(GuruCom.AgcCommands.PGN_AUTOGUIDE_COMMAND, 33, 1, new byte[] { 33, 1, 2, 3, 4, 5, 6, 7 }));
		sync.ShowDialog();
		Assert.True(sync.ResuOk);
	}

	[Fact]
	public void GuideLineRecordsArriveWhole()
	{
		// MainForm.GuideFiles SendBytesToDevice with an AB line encoded by PilotHelper
		byte[] line = _PilotHelper.PilotHelper.PatronGuide.GetFullLineCanSteer(-25.459619, -49.317303, new TypesPoint.CPointF(0, 0), new TypesPoint.CPointF(10, 100));
		var send = new _PilotSendTpFromBuff.PilotSendTpFromBuff(411, 0, 65524, line, "filter");
		send.ShowDialog();
		Assert.False(send.ResuError);

		// a record the controller does not acknowledge is an error (no controller on the port)
		steering.Dispose();
		var lost = new _PilotSendTpFromBuff.PilotSendTpFromBuff(411, 0, 65524, line, "filter");
		lost.ShowDialog();
		Assert.True(lost.ResuError);
	}

	[Fact]
	public void DriftLineComesFromTheController()
	{
		guruCom.flexCAN.WriteFrame(GuruCom.AgcCommands.PGN_AUTOGUIDE_COMMAND, 26, 255, 255, (uint)((0.5f + 100f) / 0.005));
		// MainForm.ModuleEvents SetDriftLine
		var drift = new _PilotSetDriftLine.PilotSetDriftLine(419, 0, 20000, "filter");
		drift.ShowDialog();
		Assert.True(drift.ResuOk);
		Assert.Equal(0.5f, drift.ResufDrift_East, 2);
		Assert.Equal(0f, drift.ResufDrift_North, 2);
	}

	[Fact]
	public void SteeringMessagesInTheFilterAreNotRaised()
	{
		var raised = new System.Collections.Generic.List<GuruCom.MyEventArgs>();
		guruCom.EventAgcFFF8P30 += (s, e) => raised.Add(e);
		// engage without a guide line: the controller answers steering message 1
		guruCom.flexCAN.WriteFrame(GuruCom.AgcCommands.PGN_AUTOGUIDE_COMMAND, 19, 255, 255, uint.MaxValue);
		PollUntil(() => raised.Count > 0);
		GuruCom.MyEventArgs message = Assert.Single(raised);
		Assert.Equal(GuruCom.AgcCommands.AGC_MESSAGES_E.AGC_MESSAGE_FROM_STEERING, message.AGC_MESSAGES_E1);
		Assert.Equal(1, (int)message.AGC_MESSAGE_STEERING_MESSAGE_E1);

		// MainForm.Configuration loads the filter list: the same message is not raised any more
		GuruCom.ListFilterAGC_MESSAGE_STEERING_MESSAGE_E.Add((GuruCom.AgcCommands.AGC_MESSAGE_STEERING_MESSAGE_E)1);
		guruCom.flexCAN.WriteFrame(GuruCom.AgcCommands.PGN_AUTOGUIDE_COMMAND, 19, 255, 255, uint.MaxValue);
		PollUntil(() => false, 1000);
		Assert.Single(raised);
	}
}
