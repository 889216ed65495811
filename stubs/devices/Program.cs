// Stands in for the devices on the terminal's serial ports: one program, one
// stand-in per file `<Name>Device.cs` holding class `<Name>Device` (any namespace) with
//     public static void Run(System.IO.Stream port, string[] args)
//
// Usage:  mono Devices.exe <name> <pty> [device arguments...]
//   <name>  selects the class `<name>Device`, case-insensitive (gps -> GpsDevice, seedmodule -> SeedModuleDevice).
//   <pty>   the device end of a pty pair made by socat, e.g.
//             socat pty,raw,echo=0,link=/tmp/x/app pty,raw,echo=0,link=/tmp/x/dev
//           the program opens this path and hands it to Run as `port`; the program under test
//           opens the other end (/tmp/x/app) as its SerialPort.PortName.
//   Run receives only the device arguments (those after <pty>).
// Diagnostics go to stderr. The program ends when Run returns or the pty goes away (socat ended).
// Tests start stand-ins with tests/Helpers/DeviceStandIn.cs; a run starts them with stubs/run.sh.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

static class Program
{
	static int Main(string[] args)
	{
		if (args.Length < 2)
		{
			Console.Error.WriteLine("usage: Devices.exe <name> <pty> [device arguments...]");
			return 2;
		}
		Type type = Assembly.GetExecutingAssembly().GetTypes()
			.FirstOrDefault(t => string.Equals(t.Name, args[0] + "Device", StringComparison.OrdinalIgnoreCase));
		MethodInfo run = type == null ? null
			: type.GetMethod("Run", BindingFlags.Public | BindingFlags.Static, null, new[] { typeof(Stream), typeof(string[]) }, null);
		if (run == null)
		{
			Console.Error.WriteLine("no stand-in named " + args[0]);
			return 2;
		}
		using (Stream port = new PtyStream(args[1]))
		{
			try
			{
				run.Invoke(null, new object[] { port, args.Skip(2).ToArray() });
			}
			catch (TargetInvocationException e) when (e.InnerException is IOException)
			{
				// the pty went away (socat stopped): the device is switched off
			}
		}
		return 0;
	}
}

// The device end of the pty: one handle to read and one to write, so that a stand-in may read on
// one thread and send on another; every write goes out at once (a device has no write buffer).
sealed class PtyStream : Stream
{
	readonly FileStream input, output;

	public PtyStream(string path)
	{
		input = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1);
		output = new FileStream(path, FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1);
	}

	public override int Read(byte[] buffer, int offset, int count) { return input.Read(buffer, offset, count); }
	public override void Write(byte[] buffer, int offset, int count)
	{
		lock (output)
		{
			output.Write(buffer, offset, count);
			output.Flush();
		}
	}
	public override void Flush() { }
	public override bool CanRead { get { return true; } }
	public override bool CanWrite { get { return true; } }
	public override bool CanSeek { get { return false; } }
	public override long Length { get { throw new NotSupportedException(); } }
	public override long Position { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
	public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
	public override void SetLength(long value) { throw new NotSupportedException(); }
	protected override void Dispose(bool disposing)
	{
		if (disposing) { input.Dispose(); output.Dispose(); }
		base.Dispose(disposing);
	}
}

// Line helpers shared by the stand-ins: the terminal's devices talk in text lines with an NMEA-style
// checksum (XOR of the characters after a leading '$' up to the first '*', two upper-case hex digits).
static class DeviceLine
{
	public static string Checksum(string line)
	{
		int start = line.StartsWith("$") ? 1 : 0;
		int end = line.IndexOf('*');
		if (end < 0) end = line.Length;
		byte x = 0;
		for (int i = start; i < end; i++) x ^= (byte)line[i];
		return x.ToString("X2");
	}

	// Sends one text line as it is (the caller adds the terminator).
	public static void Send(Stream port, string text)
	{
		byte[] b = Encoding.ASCII.GetBytes(text);
		port.Write(b, 0, b.Length);
	}

	// Reads the port and hands each line (split on '\r' or '\n', empty pieces skipped) to onLine,
	// until the port closes (then returns). Each line is also logged to stderr as "rx <line>", where tests read
	// what the program sent (DeviceStandIn.Received).
	public static void ReadLines(Stream port, Action<string> onLine)
	{
		var buffer = new byte[256];
		var line = new StringBuilder();
		int n;
		while ((n = ReadOrEnd(port, buffer)) > 0)
		{
			for (int i = 0; i < n; i++)
			{
				char c = (char)buffer[i];
				if (c == '\r' || c == '\n')
				{
					if (line.Length > 0)
					{
						Console.Error.WriteLine("rx " + line);
						onLine(line.ToString());
					}
					line.Clear();
				}
				else line.Append(c);
			}
		}
	}

	// A pty whose other end is gone reads as an error (EIO): that is the end of the line, not a fault.
	static int ReadOrEnd(Stream port, byte[] buffer)
	{
		try { return port.Read(buffer, 0, buffer.Length); }
		catch (IOException) { return 0; }
	}
}
