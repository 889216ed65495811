using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using _NmeaUbloxComSms;
using Xunit;

// The GPS receiver (stand-in) feeds NmeaUbloxComSms through its own port and handler.
public class GpsReceiverTests
{
	// The main window holds the receiver component as a field (MainForm nmeaCom) while it is open.
	class Window : Form
	{
		public NmeaUbloxComSms nmeaCom = new NmeaUbloxComSms();
	}

	[Fact]
	public void ReceiverReportsFixPositionSpeedAndCourse()
	{
		const double lat0 = -25.46, lon0 = -49.31, heading = 30, speedKmh = 36;
		var clock = Stopwatch.StartNew();
		using (var gps = DeviceStandIn.Start("gps", "-25.46", "-49.31", "30", "36"))
		using (var window = new Window())
		{
			// as MainForm does: port name and speed from the settings (MainForm.Configuration:243), open, discard (MainForm.Commands)
			window.nmeaCom.serialPort1.PortName = gps.PortName;
			window.nmeaCom.serialPort1.BaudRate = 38400;
			window.nmeaCom.serialPort1.Open();
			window.nmeaCom.serialPort1.DiscardInBuffer();
			window.Show();
			NmeaUbloxComSms.Rs232.FrameGGANew = NmeaUbloxComSms.Rs232.FrameRMCNew = false;
			int checksumErrors = NmeaUbloxComSms.Rs232.CountErroresChecksum;

			Thread.Sleep(1200); // let it drive about 12 m
			for (int i = 0; i < 200 && !(NmeaUbloxComSms.Rs232.FrameGGANew && NmeaUbloxComSms.Rs232.FrameRMCNew); i++)
				Thread.Sleep(10);
			Assert.True(NmeaUbloxComSms.Rs232.FrameGGANew && NmeaUbloxComSms.Rs232.FrameRMCNew, "no GGA/RMC arrived");
			NmeaUbloxComSms.ProcessMsnGGA();
			NmeaUbloxComSms.ProcessMsnRMC();
			double elapsed = clock.Elapsed.TotalSeconds;
			window.nmeaCom.serialPort1.Close();

			Assert.Equal(checksumErrors, NmeaUbloxComSms.Rs232.CountErroresChecksum);
			Assert.Equal(NmeaUbloxComSms.Quality.RTKfixedSolution, NmeaUbloxComSms.GGA.Quality1);
			Assert.True(NmeaUbloxComSms.Status.SignAvailable);
			Assert.Equal(12, NmeaUbloxComSms.GGA.NumSV);
			Assert.Equal(0.8f, NmeaUbloxComSms.GGA.HDOP);
			double utc = DateTime.UtcNow.TimeOfDay.TotalSeconds, age = (utc - NmeaUbloxComSms.GGA.TimeSeg + 86400) % 86400;
			Assert.InRange(age, 0, 2);
			Assert.InRange(NmeaUbloxComSms.RMC.Speed, speedKmh - 0.01, speedKmh + 0.01);
			Assert.Equal(heading, NmeaUbloxComSms.RMC.CourseOverGround);
			// the position lies along the heading from the start, no further than the time allows
			double north = (NmeaUbloxComSms.RMC.Lat - lat0) * Math.PI / 180 * 6378137.0;
			double east = (NmeaUbloxComSms.RMC.Long - lon0) * Math.PI / 180 * 6378137.0 * Math.Cos(lat0 * Math.PI / 180);
			Assert.InRange(Math.Sqrt(north * north + east * east), 5, speedKmh / 3.6 * elapsed + 1);
			Assert.InRange(Math.Atan2(east, north) * 180 / Math.PI, heading - 1, heading + 1);
			Assert.Equal(NmeaUbloxComSms.RMC.Lat, NmeaUbloxComSms.LlaCurrent.Latitude);
			// GGA (float) carries the same position, one epoch apart at most (1 m)
			Assert.InRange(NmeaUbloxComSms.GGA.Lat - NmeaUbloxComSms.RMC.Lat, -2e-5, 2e-5);
			Assert.InRange(NmeaUbloxComSms.GGA.Long - NmeaUbloxComSms.RMC.Long, -2e-5, 2e-5);
		}
	}
}
