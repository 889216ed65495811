using System;
using System.Windows.Forms;

static class Program
{
	// The program's start: the main window loads the settings and runs the licence check in its
	// constructor; a declined licence closes it there, before its ports and threads start, and
	// then there is nothing to run.
	[STAThread]
	static void Main()
	{
		// Mono never raises SerialPort.DataReceived: the pump stands in for it (stubs/serial).
		if (Type.GetType("Mono.Runtime") != null)
			SerialDataPump.Start();
		MainForm form = new MainForm();
		if (!form.IsDisposed)
			Application.Run(form);
	}
}
