using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

public sealed partial class MainForm : Form
{
	// SYSTEMTIME of the coredll GetSystemTime/SetSystemTime calls.
	[StructLayout(LayoutKind.Sequential)]
	public struct SystemTime
	{
		public ushort Year;
		public ushort Month;
		public ushort DayOfWeek;
		public ushort Day;
		public ushort Hour;
		public ushort Minute;
		public ushort Second;
		public ushort Milliseconds;
	}

	// Raised while SendCurveToTp sends the curve to the pilot.
	public static class bm
	{
		public static bool yn;
	}

	// Notices for the main screen's message box. They come from the keys and from the steering
	// controller's events (not on the UI thread), so they are queued, and the refresh timer shows
	// them one after another (Process, every 300 ms). A notice nobody clicks away goes after
	// RefreshSecondsInfoMaster ms (BackInfoPilot.Timer.MsnWithoutOkTimeCountMsMax).
	public static class SeedWorker
	{
		public static int RefreshSecondsInfoMaster;

		private static readonly Queue<string[]> pending = new Queue<string[]>();
		private static int shownAt;
		private static bool showing;

		public static void ShowOkMessage(string title, string message)
		{
			lock (pending)
				pending.Enqueue(new string[] { title, message });
		}

		public static void Process(_MessageBoxGl.MessageBoxGl box)
		{
			if (box.Visible)
			{
				// Another message of the main window is up, or ours has not timed out yet.
				if (!showing || RefreshSecondsInfoMaster <= 0 || System.Environment.TickCount - shownAt < RefreshSecondsInfoMaster)
					return;
				box.Visible = false;
			}
			showing = false;
			string[] next;
			lock (pending)
			{
				if (pending.Count == 0)
					return;
				next = pending.Dequeue();
			}
			box.MessageShow(StringTable.Get(-868259232), StringTable.Get(-868259234), next[0], next[1]);
			shownAt = System.Environment.TickCount;
			showing = true;
		}
	}
}
