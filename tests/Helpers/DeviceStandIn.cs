// Starts a device stand-in (stubs/devices) on a pty pair made by socat and gives the
// test the app-side port name. Use:
//     using (var gps = DeviceStandIn.Start("gps", "-25.46", "-49.31", "90", "12"))
//         port.PortName = gps.PortName;   // then open the program's own port code on it
// Received lists the lines the stand-in has read from the program (its "rx" log on stderr).
// Start also starts the DataReceived pump (Mono never raises the event, stubs/serial) and checks that
// the pty shim is preloaded into this test process (Mono's SerialPort.Open fails on a pty without it):
// the test command must run with LD_PRELOAD=<repo>/stubs/bin/ptyshim.so (see .ci/run).
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;

public sealed class DeviceStandIn : IDisposable
{
	static readonly string Root = FindRoot();
	static string devicesExe;

	readonly Process socat, device;
	readonly string dir;
	readonly System.Collections.Generic.List<string> received = new System.Collections.Generic.List<string>();

	// The app-side end of the pair: the SerialPort.PortName the program's code opens.
	public string PortName { get; private set; }

	// The lines the stand-in has received from the program so far.
	public string[] Received { get { lock (received) return received.ToArray(); } }

	DeviceStandIn(Process socat, Process device, string dir, string portName)
	{
		this.socat = socat;
		this.device = device;
		this.dir = dir;
		PortName = portName;
		device.ErrorDataReceived += (s, e) =>
		{
			if (e.Data == null) return;
			if (e.Data.StartsWith("rx ")) lock (received) received.Add(e.Data.Substring(3));
			else Console.Error.WriteLine(e.Data);
		};
		device.BeginErrorReadLine();
	}

	public static DeviceStandIn Start(string name, params string[] args)
	{
		if (!File.ReadAllText("/proc/self/maps").Contains("ptyshim"))
			throw new InvalidOperationException("ptyshim is not preloaded: build it with `gcc -shared -fPIC -o "
				+ Path.Combine(Root, "stubs/bin/ptyshim.so") + " " + Path.Combine(Root, "stubs/ptyshim.c")
				+ " -ldl` and run the tests with LD_PRELOAD set to it (.ci/run does both)");
		SerialDataPump.Start();
		string exe = DevicesExe();

		string dir = Path.Combine(Path.GetTempPath(), "dev-" + name + "-" + Guid.NewGuid().ToString("N").Substring(0, 8));
		Directory.CreateDirectory(dir);
		string app = Path.Combine(dir, "app"), dev = Path.Combine(dir, "dev");
		Process socat = Launch("socat", "pty,raw,echo=0,link=" + app + " pty,raw,echo=0,link=" + dev, false);
		for (int i = 0; i < 100 && !(File.Exists(app) && File.Exists(dev)); i++) Thread.Sleep(20);
		if (!File.Exists(dev))
			throw new InvalidOperationException("socat made no pty pair");
		Process device = Launch("mono", Quote(new[] { exe, name, dev }.Concat(args)), true);
		return new DeviceStandIn(socat, device, dir, app);
	}

	public void Dispose()
	{
		foreach (Process p in new[] { device, socat })
		{
			try { if (!p.HasExited) { p.Kill(); p.WaitForExit(2000); } } catch (InvalidOperationException) { }
			p.Dispose();
		}
		try { Directory.Delete(dir, true); } catch (IOException) { }
	}

	static Process Launch(string file, string arguments, bool readErrors)
	{
		var info = new ProcessStartInfo(file, arguments) { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardError = readErrors };
		// the stand-ins are plain processes: no shim, no Mono path mapping
		info.EnvironmentVariables.Remove("LD_PRELOAD");
		info.EnvironmentVariables.Remove("MONO_IOMAP");
		return Process.Start(info);
	}

	static string Quote(System.Collections.Generic.IEnumerable<string> args)
	{
		return string.Join(" ", args.Select(a => "\"" + a.Replace("\"", "\\\"") + "\""));
	}

	// Devices.exe: next to the tests when Tests.csproj references Devices.csproj, else compiled with
	// Mono's mcs into a temporary directory named by the sources' hash (reused while they are unchanged;
	// helpers may test side by side).
	static string DevicesExe()
	{
		if (devicesExe != null) return devicesExe;
		string near = Path.Combine(Path.GetDirectoryName(typeof(DeviceStandIn).Assembly.Location), "Devices.exe");
		if (File.Exists(near)) return devicesExe = near;
		string[] sources = Directory.GetFiles(Path.Combine(Root, "stubs/devices"), "*.cs").OrderBy(f => f).ToArray();
		string hash;
		using (var sha = System.Security.Cryptography.SHA1.Create())
			hash = BitConverter.ToString(sha.ComputeHash(System.Text.Encoding.UTF8.GetBytes(
				string.Concat(sources.Select(f => f + File.ReadAllText(f)))))).Replace("-", "").Substring(0, 16);
		string exe = Path.Combine(Path.GetTempPath(), "devices-" + hash, "Devices.exe");
		if (File.Exists(exe)) return devicesExe = exe;
		Directory.CreateDirectory(Path.GetDirectoryName(exe));
		string part = exe + "." + Guid.NewGuid().ToString("N");
		var mcs = Process.Start(new ProcessStartInfo("mcs", Quote(new[] { "-nologo", "-out:" + part, "-r:System.dll", "-r:System.Core.dll" }
			.Concat(sources))) { UseShellExecute = false });
		mcs.WaitForExit();
		if (mcs.ExitCode != 0) throw new InvalidOperationException("stubs/devices did not compile");
		try { File.Move(part, exe); } catch (IOException) { File.Delete(part); } // another test run made it first
		return devicesExe = exe;
	}

	// The repository root, from where this file was compiled (tests/Helpers/DeviceStandIn.cs).
	static string FindRoot([CallerFilePath] string here = "")
	{
		return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(here), "..", ".."));
	}
}
