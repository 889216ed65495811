using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using _MasterFlowRs232Com;
using _SeedCom;
using _SwicherRs232Com;
using Xunit;

// The main window's module links (SeedCom, MasterFlowRs232Com, SwicherRs232Com)
// against their stand-ins. A shown form holds them as MainForm does, so the
// DataReceived pump (stubs/serial) serves their ports.
public class ModuleCommTests : IDisposable
{
	sealed class Window : Form
	{
		public readonly Container Parts = new Container();
		public SeedCom seedCom;
		public MasterFlowRs232Com masterFlowCom;
		public SwicherRs232Com swicherCom;
	}

	readonly Window window = new Window();
	DeviceStandIn device;

	public ModuleCommTests()
	{
		window.Show();
	}

	public void Dispose()
	{
		window.Parts.Dispose();
		window.Dispose();
		if (device != null) device.Dispose();
	}

	// One call of `done` a tick, ticks 10 ms apart as the other tests' pumps: `done` may call the
	// timer's handler, and unpaced that sends a request every few microseconds, faster than a slow
	// stand-in reads, until the pty pair fills both ways and the port's Write never returns.
	static void WaitFor(Func<bool> done)
	{
		var watch = Stopwatch.StartNew();
		while (!done() && watch.ElapsedMilliseconds < 5000)
		{
			Application.DoEvents();
			Thread.Sleep(10);
		}
	}

	// MainForm.Configuration settings, .12 ApplyPortState, then .4's clock (SendMsnJob) and timer (ProcessMsn,
	// ProcessStatusMain) until the module's answer has been processed.
	void SeedJob(string port, float setPoint)
	{
		SeedCom.Setup.PortNumber = port;
		SeedCom.Setup.SensorEnable[0] = 0xFF;
		SeedCom.Setup.SensorConect[0] = 0xFF;
		SeedCom.Setup.SetPoint = setPoint;
		SeedCom.Setup.Tolerancia = 10;
		SeedCom.Setup.PanelTopCountBarMax = 13;
		SeedCom.UpdateRangePorcentage();
		SeedCom.UpdateInfoExtra();
		SeedCom.ProcessStatusMain();
		SeedCom.UpdateNumberSensor();
		if (window.seedCom == null)
		{
			window.seedCom = new SeedCom(window.Parts);
			window.seedCom.PortOpen();
		}
		SeedCom.Rs232.FrameNew = false;
		window.seedCom.SendMsnJob();
		WaitFor(() => SeedCom.Rs232.FrameNew);
		SeedCom.Rs232.FrameNew = false;
		SeedCom.ProcessMsn();
		SeedCom.ProcessStatusMain();
	}

	[Fact]
	public void SeedModuleBarsAndDensityReachSeedCom()
	{
		device = DeviceStandIn.Start("seedmodule", "count=8", "fail=3");
		SeedCom.Speed = 8f;
		SeedJob(device.PortName, 12.5f);
		Assert.Equal(8, SeedCom.GetCountBitsActives(SeedCom.MachineInfo.ArrayUsedSeed));
		Assert.True(SeedCom.MachineInfo.IsSeeding);
		Assert.Equal(12.5f, SeedCom.BarsPanelTop[0].Density.Value);
		Assert.True(SeedCom.BarsPanelTop[2].Seed.Fail);
		Assert.True(SeedCom.MachineInfo.FailSeed);
		Assert.Equal(12.5f * 7 / 8, SeedCom.MachineInfo.DensityAverage, 3);
		// the average is below the set point by more than the tolerance
		Assert.True(SeedCom.MachineInfo.FailDensityDown);

		// standing still: nothing seeded, no alarm
		SeedCom.Speed = 0f;
		SeedJob(device.PortName, 12.5f);
		Assert.False(SeedCom.MachineInfo.IsSeeding);
		Assert.False(SeedCom.MachineInfo.FailSeed);
	}

	[Fact]
	public void SeedSetPointSentIsApplied()
	{
		device = DeviceStandIn.Start("seedmodule", "count=8");
		SeedCom.Speed = 8f;
		SeedJob(device.PortName, 12.5f);
		// MainForm.Commands OnSetPointClick: the new set point goes out with the next job message
		SeedJob(device.PortName, 20f);
		Assert.Equal(20f, SeedCom.MachineInfo.SetPointApplied);
		Assert.Equal(20f, SeedCom.MachineInfo.DensityAverage);
		Assert.False(SeedCom.MachineInfo.FailDensityDown || SeedCom.MachineInfo.FailDensityUp);
	}

	[Fact]
	public void MasterSwitchOfTheFlowModuleRaisesChangeMaster()
	{
		device = DeviceStandIn.Start("masterflow", "master=1", "vcc=12.5");
		MasterFlowRs232Com.Status.Master = false;
		window.masterFlowCom = new MasterFlowRs232Com(window.Parts);
		int changes = 0;
		window.masterFlowCom.ChangeMaster += (s, e) => changes++;
		window.masterFlowCom.serialPort1.PortName = device.PortName;
		window.masterFlowCom.serialPort1.Open();
		// MainForm.RefreshTimer's timer
		WaitFor(() =>
		{
			if (MasterFlowRs232Com.Rs232.Frame_27_01_New)
			{
				MasterFlowRs232Com.Rs232.Frame_27_01_New = false;
				window.masterFlowCom.ProcessMsn27_01();
			}
			if (MasterFlowRs232Com.Rs232.Frame_27_02_New)
			{
				MasterFlowRs232Com.Rs232.Frame_27_02_New = false;
				window.masterFlowCom.ProcessMsn27_02();
			}
			window.masterFlowCom.TramaVccBoard();
			return changes > 0 && MasterFlowRs232Com.Status.VccBoard > 0;
		});
		Assert.Equal(1, changes);
		Assert.True(MasterFlowRs232Com.Status.Master);
		Assert.Equal(12.5f, MasterFlowRs232Com.Status.VccBoard);
	}

	[Fact]
	public void SwitchBoxRaisesMasterAndPressureEvents()
	{
		device = DeviceStandIn.Start("switch", "master=1", "minus=1");
		SwicherRs232Com.Status.Master = SwicherRs232Com.Status.Plas = SwicherRs232Com.Status.Minus = false;
		window.swicherCom = new SwicherRs232Com(window.Parts);
		int master = 0, pressure = 0;
		window.swicherCom.ChangeMaster += (s, e) => master++;
		window.swicherCom.ChangePressure += (s, e) => pressure++;
		window.swicherCom.serialPort1.PortName = device.PortName;
		window.swicherCom.serialPort1.Open();
		WaitFor(() =>
		{
			if (SwicherRs232Com.Rs232.Frame_28_01_New)
			{
				SwicherRs232Com.Rs232.Frame_28_01_New = false;
				window.swicherCom.ProcessMsn28_01();
			}
			return master > 0 && pressure > 0;
		});
		Assert.Equal(1, master);
		Assert.Equal(1, pressure);
		Assert.True(SwicherRs232Com.Status.Minus && !SwicherRs232Com.Status.Plas);
	}
}
