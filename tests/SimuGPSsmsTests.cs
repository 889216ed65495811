using System;
using System.Windows.Forms;
using _GnssUtils;
using _NmeaUbloxComSms;
using _SimuGPSsms;
using Xunit;

// SimuGPSsms, the GPS simulator of the CAN steering demo: its RMC sentences go to NmeaUbloxComSms.
public class SimuGPSsmsTests
{
	const double Lat0 = -25.459619, Lon0 = -49.317303;

	static void Start()
	{
		// as MainForm.Configuration sets the simulator's origin, and a new job resets the position (MainForm.Commands)
		SimuGPSsms.LoadRef(new GnssUtils.LLApointD(Lat0, Lon0, 934d));
		SimuGPSsms.ResetPosition();
	}

	[Fact]
	public void SimulatorSentenceIsAcceptedByTheReader()
	{
		Start();
		using (var pty = new NmeaUbloxComSmsTests.PtyPair())
		{
			NmeaUbloxComSms nmeaCom;
			using (Form window = NmeaUbloxComSmsTests.Open(pty, out nmeaCom))
			{
				int errors = NmeaUbloxComSms.Rs232.CountErroresChecksum;
				pty.Write(SimuGPSsms.GetRMCfromSimulator(18.52f, 0f) + "\r\n");
				NmeaUbloxComSmsTests.Until(() => NmeaUbloxComSms.Rs232.FrameRMCNew, 3000);
				nmeaCom.serialPort1.Close();

				Assert.True(NmeaUbloxComSms.Rs232.FrameRMCNew);
				Assert.Equal(errors, NmeaUbloxComSms.Rs232.CountErroresChecksum);
				NmeaUbloxComSms.ProcessMsnRMC();
				Assert.Equal(18.52f, NmeaUbloxComSms.RMC.Speed, 2);
				Assert.Equal(Lat0, NmeaUbloxComSms.RMC.Lat, 5);
				Assert.Equal(Lon0, NmeaUbloxComSms.RMC.Long, 5);
			}
		}
	}

	// Drives n samples of 0.05 s and returns the last RMC, read back by NmeaUbloxComSms.
	static void Drive(float kmh, float wheelDeg, int n)
	{
		string rmc = null;
		for (int i = 0; i < n; i++) rmc = SimuGPSsms.GetRMCfromSimulator(kmh, wheelDeg);
		NmeaUbloxComSms.Rs232.FrameRMCString = rmc;
		NmeaUbloxComSms.ProcessMsnRMC();
	}

	[Fact]
	public void StraightDriveCoversTheCommandedDistanceAlongTheCourse()
	{
		Start();
		Drive(36f, 0f, 200); // 10 s at 10 m/s
		var reference = new GnssUtils.LLApointD(Lat0, Lon0, 934d);
		GnssUtils.pointD ned = GnssUtils.LLAtoNED_LLAref(new GnssUtils.LLApointD(NmeaUbloxComSms.RMC.Lat, NmeaUbloxComSms.RMC.Long, 934d), reference);
		Assert.InRange(Math.Sqrt(ned.x * ned.x + ned.y * ned.y), 99.5, 100.5);
		double bearing = (Math.Atan2(ned.y, ned.x) * 180 / Math.PI + 360) % 360;
		Assert.InRange(((bearing - NmeaUbloxComSms.RMC.CourseOverGround) % 360 + 540) % 360 - 180, -0.5, 0.5);
	}

	[Fact]
	public void TurnRateFollowsSpeedInMetresPerSecond()
	{
		Start();
		Drive(10f, 0f, 1);
		float course0 = NmeaUbloxComSms.RMC.CourseOverGround;
		// bicycle model, wheelbase 5 m: 20 degrees at 10 km/h turn about 57 degrees in 5 s
		Drive(10f, 20f, 100);
		double turned = (NmeaUbloxComSms.RMC.CourseOverGround - course0 + 360) % 360;
		Assert.InRange(turned, 54, 60);
	}
}
