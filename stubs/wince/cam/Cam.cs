// Stands in for cam.exe, the rear-camera program the main window starts from its folder
// (MainForm.OnCameraOpenClick, through CWinceSpecial.CTalkBar) and ends with the close key. There
// is no camera here: it is compiled on its own (mcs) into the program's folder by whoever needs it
// (tests, start script), records that it was started, a line "started <UTC time>" appended to
// cam.log next to itself, and runs until it is ended.
using System;
using System.IO;
using System.Reflection;
using System.Threading;

static class Cam
{
	static void Main(string[] args)
	{
		string dir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
		File.AppendAllText(Path.Combine(dir, "cam.log"), "started " + DateTime.UtcNow.ToString("o") + Environment.NewLine);
		Thread.Sleep(Timeout.Infinite);
	}
}
