// The main window's state that is not the licence (that is in AppState.Licence.cs): the watchdog
// on the configuration files (MainForm.RefreshTimer, every 5 s).
public static partial class AppState
{
	public static class Paths
	{
		// Holds configDr.ini (and config1.ini with the pilot); without them the program closes.
		public static string ConfigDirectory;
	}

	// Runs of the slow block in a row without configDr.ini / config1.ini.
	public static int MissingConfigCount;
	public static int MissingPilotConfigCount;
}
