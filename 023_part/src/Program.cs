using System;
using System.Windows.Forms;

static class Program
{
	// The program's start. The main window joins the build with its own issue; until then
	// the start has nothing to open.
	[STAThread]
	static void Main()
	{
	}
}
