// The main window's shared state (MainForm pieces): paths, job and guide state, requests that one
// handler raises and the refresh timer (MainForm.RefreshTimer) acts on. Each value has one name; the pieces
// that knew it under another name were pointed at this one.
public static class AppFlags
{
	// Folders, set by the MainForm constructor. DirApp is the program's folder: the images and the
	// steering texts and filters under Pro\ and the simulator files under Data\ are there.
	public static string DirApp;
	public static string DirAppCsv;
	public static string DirAppTools;
	public static string JobFolder;
	public static string PathConfigShp;

	// The GPS input in use (settings, or the simulator) and where the heading comes from, as
	// ApplyModeSettings chose them.
	public static _BackInfoPilot.BackInfoPilot.ModeReadInfoGps ReadInfoGpsMode;
	public static _BackInfoPilot.BackInfoPilot.SourceHeading HeadingMode;

	public static bool JobOpen;
	public static bool MapAppLoaded;
	// A guide line or curve exists for the job / point A has been taken and B is awaited.
	public static bool GuideActive;
	public static bool GuideLoadActive;
	// The virtual antenna (a point OffsetAntenaY behind the antenna) is in use.
	public static bool VirtualAntennaEnabled;
	public static bool SectionControlEnabled;
	// One bit per section, set while that section works.
	public static int SectionsState;

	// Requests for the refresh timer.
	public static bool StartRequested;
	public static bool SavePending;
	public static bool RefreshColorsPending;
	public static bool KeyViewsPending;
	public static bool KeyViewsSeedPending;
	public static bool ReloadMachinery;
	public static bool VariReloadFileApp;
	public static bool SignalDxRequested;
	public static bool SignalDyRequested;

	// Dose in effect: the manual dose, or the prescription map's under the mini-map centre.
	public static float CurrentDosis;
	public static float CurrentSpeed;
	public static float SpeedAverage;
	public static float SpeedSum;
	public static float SpeedSamples;

	public static bool AutoReference;
	public static bool ConfigLocked;
	public static bool ControlOpen;
	public static bool EnableShp;
	public static bool MinusPressed;
	public static bool PlasPressed;
	public static bool ReadyWorkWidth;
	public static bool RenderProofDataIn;
	public static bool ShowAutoSections;
	public static bool StatusDataCan;
	public static bool UsePilotDistance;
	public static bool VariWaitPortClose;
	public static bool dj;
}
