using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using _NmeaUbloxComSms;
using Xunit;

// NmeaUbloxComSms, the rules behind the GPS status keys and the receiver command:
// sentences are written raw into the far end of a pty pair, so that the test chooses each byte.
public class NmeaUbloxComSmsTests
{
	// The main window holds the component as a field while it is open (MainForm nmeaCom); the
	// DataReceived pump (stubs/serial) finds its port there.
	class Window : Form
	{
		public NmeaUbloxComSms nmeaCom = new NmeaUbloxComSms();
	}

	// A pty pair: the program opens App, the test reads and writes Device.
	internal sealed class PtyPair : IDisposable
	{
		readonly Process socat;
		public readonly string App, Dir;
		public readonly FileStream Device;

		public PtyPair()
		{
			Dir = Path.Combine(Path.GetTempPath(), "pty-" + Guid.NewGuid().ToString("N").Substring(0, 8));
			Directory.CreateDirectory(Dir);
			App = Path.Combine(Dir, "app");
			string dev = Path.Combine(Dir, "dev");
			socat = Process.Start(new ProcessStartInfo("socat", "pty,raw,echo=0,link=" + App + " pty,raw,echo=0,link=" + dev) { UseShellExecute = false });
			for (int i = 0; i < 100 && !(File.Exists(App) && File.Exists(dev)); i++) Thread.Sleep(20);
			Device = new FileStream(dev, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
		}

		public void Write(string text)
		{
			byte[] b = Encoding.ASCII.GetBytes(text);
			Device.Write(b, 0, b.Length);
			Device.Flush();
		}

		public void Dispose()
		{
			Device.Dispose();
			if (!socat.HasExited) { socat.Kill(); socat.WaitForExit(2000); }
			Directory.Delete(Dir, true);
		}
	}

	internal static void Until(Func<bool> done, int ms)
	{
		for (int i = 0; i < ms / 10 && !done(); i++) { Application.DoEvents(); Thread.Sleep(10); }
	}

	// Opens the component's port on the pair as MainForm does (port name, speed, open, discard).
	internal static Form Open(PtyPair pty, out NmeaUbloxComSms nmeaCom)
	{
		SerialDataPump.Start();
		var window = new Window();
		nmeaCom = window.nmeaCom;
		nmeaCom.serialPort1.PortName = pty.App;
		nmeaCom.serialPort1.BaudRate = 38400;
		nmeaCom.serialPort1.Open();
		nmeaCom.serialPort1.DiscardInBuffer();
		window.Show();
		NmeaUbloxComSms.Rs232.FrameGGANew = NmeaUbloxComSms.Rs232.FrameRMCNew = false;
		return window;
	}

	[Fact]
	public void GoodSentenceIsReadAndBadChecksumIsDropped()
	{
		using (var pty = new PtyPair())
		{
			NmeaUbloxComSms nmeaCom;
			using (Form window = Open(pty, out nmeaCom))
			{
				int errors = NmeaUbloxComSms.Rs232.CountErroresChecksum;
				pty.Write("$GPRMC,123519.00,A,4807.03800,N,01131.00000,E,010.0,084.4,230394,003.1,W,A*00\r\n");
				pty.Write("$GPGGA,123519.00,2527.57714,S,04919.03818,W,4,12,0.8,934.0,M,2.1,M,,*58\r\n");
				Until(() => NmeaUbloxComSms.Rs232.FrameGGANew, 3000);
				nmeaCom.serialPort1.Close();

				Assert.True(NmeaUbloxComSms.Rs232.FrameGGANew);
				Assert.False(NmeaUbloxComSms.Rs232.FrameRMCNew);
				Assert.Equal(errors + 1, NmeaUbloxComSms.Rs232.CountErroresChecksum);
				NmeaUbloxComSms.ProcessMsnGGA();
				Assert.Equal(45319f, NmeaUbloxComSms.GGA.TimeSeg);
				Assert.Equal(-25.459619, NmeaUbloxComSms.GGA.Lat, 5);
				Assert.Equal(-49.317303, NmeaUbloxComSms.GGA.Long, 5);
				Assert.Equal("F", NmeaUbloxComSms.GGA.Quality1Letter);
				Assert.True(NmeaUbloxComSms.Status.SignAvailable);
				Assert.Equal(12, NmeaUbloxComSms.GGA.NumSV);
			}
		}
	}

	// A receiver that kept sending while the port was closed (MainForm closes it while a dialog is
	// open): on reopening, the input queue is full and refills as fast as it is read, so its count
	// stays the same; the sentences after the backlog are still read.
	[Fact]
	public void SentencesAfterABacklogFromAClosedPortAreRead()
	{
		using (var pty = new PtyPair())
		{
			NmeaUbloxComSms nmeaCom;
			using (Form window = Open(pty, out nmeaCom))
			{
				nmeaCom.serialPort1.Close();
				NmeaUbloxComSms.Rs232.FrameGGAString = null;
				string old = "$GPGGA,000000.00,2527.57714,S,04919.03818,W,4,12,0.8,934.0,M,2.1,M,,*55\r\n";
				string last = "$GPGGA,123519.00,2527.57714,S,04919.03818,W,4,12,0.8,934.0,M,2.1,M,,*58\r\n";
				// more than the closed port's queue and the line's buffers take: the writer waits
				var writer = new Thread(() =>
				{
					try { for (int i = 0; i < 800; i++) pty.Write(old); pty.Write(last); }
					catch (IOException) { } // the pair closed on a writer left waiting
				}) { IsBackground = true };
				writer.Start();
				Thread.Sleep(500);
				nmeaCom.serialPort1.Open();
				nmeaCom.serialPort1.DiscardInBuffer();
				Until(() => (NmeaUbloxComSms.Rs232.FrameGGAString ?? "").StartsWith("$GPGGA,123519"), 5000);
				nmeaCom.serialPort1.Close();
				Assert.StartsWith("$GPGGA,123519", NmeaUbloxComSms.Rs232.FrameGGAString);
			}
		}
	}

	[Fact]
	public void GgaWithoutFixClearsTheFix()
	{
		NmeaUbloxComSms.Rs232.FrameGGAString = "$GPGGA,123519.00,4807.03800,N,01131.00000,E,2,08,0.9,545.4,M,46.9,M,,*6A";
		NmeaUbloxComSms.ProcessMsnGGA();
		Assert.True(NmeaUbloxComSms.Status.SignAvailable);

		// what a receiver sends when it loses the fix: empty position fields
		NmeaUbloxComSms.Rs232.FrameGGAString = "$GPGGA,123520.00,,,,,0,00,99.99,,,,,,*61";
		NmeaUbloxComSms.ProcessMsnGGA();
		Assert.False(NmeaUbloxComSms.Status.SignAvailable);
		Assert.Equal("0", NmeaUbloxComSms.GGA.Quality1Letter);
		Assert.Equal(48.1173f, NmeaUbloxComSms.GGA.Lat, 4);
	}

	// The RMC status field tells a fix from a void one; the numbers carry a decimal dot whatever
	// the terminal's culture (here a decimal comma).
	[Fact]
	public void RmcStatusComesFromItsFieldAndNumbersAreReadUnderACommaCulture()
	{
		CultureInfo culture = Thread.CurrentThread.CurrentCulture;
		Thread.CurrentThread.CurrentCulture = new CultureInfo("es-ES");
		try
		{
			NmeaUbloxComSms.Rs232.FrameRMCString = "$GPRMC,123519.00,A,4807.03800,N,01131.00000,E,010.0,084.4,230394,003.1,W,A*00";
			NmeaUbloxComSms.ProcessMsnRMC();
			Assert.Equal(NmeaUbloxComSms.StatusData.DataValid, NmeaUbloxComSms.RMC.Status1);
			Assert.Equal(48.1173, NmeaUbloxComSms.RMC.Lat, 4);
			Assert.Equal(18.52f, NmeaUbloxComSms.RMC.Speed, 2);
			NmeaUbloxComSms.Rs232.FrameGGAString = "$GPGGA,123519.00,4807.03800,N,01131.00000,E,2,08,0.9,545.4,M,46.9,M,,*6A";
			NmeaUbloxComSms.ProcessMsnGGA();
			Assert.Equal(48.1173f, NmeaUbloxComSms.GGA.Lat, 4);
			Assert.Equal(0.9f, NmeaUbloxComSms.GGA.HDOP);

			// what a receiver without a fix sends
			NmeaUbloxComSms.Rs232.FrameRMCString = "$GPRMC,123520.00,V,,,,,,,230394,,,N*00";
			NmeaUbloxComSms.ProcessMsnRMC();
			Assert.Equal(NmeaUbloxComSms.StatusData.NavigationsReceverWarning, NmeaUbloxComSms.RMC.Status1);
		}
		finally { Thread.CurrentThread.CurrentCulture = culture; }
	}

	[Fact]
	public void CommandGoesToTheReceiver()
	{
		using (var pty = new PtyPair())
		{
			NmeaUbloxComSms nmeaCom;
			using (Form window = Open(pty, out nmeaCom))
			{
				// the automatic command after start (MainForm.RefreshTimer)
				nmeaCom.SendCommandAsciiAbbre("PSAM,0");
				var got = new StringBuilder();
				var buffer = new byte[64];
				var read = pty.Device.BeginRead(buffer, 0, buffer.Length, null, null);
				Assert.True(read.AsyncWaitHandle.WaitOne(3000));
				got.Append(Encoding.ASCII.GetString(buffer, 0, pty.Device.EndRead(read)));
				nmeaCom.serialPort1.Close();
				Assert.Equal("PSAM,0\r\n", got.ToString());
			}
		}
	}

	[Fact]
	public void PositionDataCarriesLatitudeAndLongitudeIn64Bits()
	{
		NmeaUbloxComSms.Rs232.FrameGGAString = "$GPGGA,123519.00,2527.57714,S,04919.03818,W,4,12,0.8,934.0,M,2.1,M,,*58";
		NmeaUbloxComSms.Rs232.FrameRMCString = "$GNRMC,123519.00,A,2527.57714,S,04919.03818,W,5.400,90.0,140624,,,R,V*13";
		NmeaUbloxComSms.ProcessMsnGGA();
		NmeaUbloxComSms.ProcessMsnRMC();
		var nmeaCom = new NmeaUbloxComSms();
		nmeaCom.UpdateMsn2KGPD();
		var gpd = nmeaCom.N2K_GPS_POSITION_DATA_T1;
		Assert.Equal(-25.459619, ((long)gpd.LatitudeHigh << 32 | gpd.LatitudeLow) * 1e-16, 4);
		Assert.Equal(-49.317303, ((long)gpd.LongitudeHigh << 32 | gpd.LongitudeLow) * 1e-16, 4);
	}
}
