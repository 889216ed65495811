using System.Threading;
using System.Windows.Forms;

public sealed partial class MainForm : Form
{
	/// <summary>
	/// Reopens the job NameMap from its files, as CreateNewJob makes a new one: the map, whose
	/// header holds the GPS reference the job's points are relative to, the line and headland,
	/// the flags, the CSV log and the meters; then, with loadGuide, its guide (LoadJobFiles;
	/// chooseGuide lets the guide type follow the files found, for a job other than the one that
	/// was open).
	/// </summary>
	private void OpenJob(string NameMap, bool loadGuide, bool chooseGuide)
	{
		MainForm.busyCount += 1;
		Thread.Sleep(200);
		_BackInfoPilot.BackInfoPilot.FileToJob = NameMap;
		_VirtualAntenna.VirtualAntenna.ResetVirtualAntenna();
		_MapJobJr.MapJobJr.LoadListsFromFileV1(NameMap);
		_GpsHelperComun.GpsHelperComun.Setup.LLAref.Longitude = _MapJobJr.MapJobJr.MainFileHeader.PointRef.X;
		_GpsHelperComun.GpsHelperComun.Setup.LLAref.Latitude = _MapJobJr.MapJobJr.MainFileHeader.PointRef.Y;
		_GpsHelperComun.GpsHelperComun.Status.ReferenceActive = true;
		_LinePatron.LinePatron.LoadPatronFromFile(NameMap);
		_FlagGl.FlagGl.LoadFromFile1(NameMap);
		_MapCsv.MapCsv.OpenWork(NameMap);
		this.infoStore.Load(NameMap);
		AppFlags.JobOpen = true;
		if (loadGuide)
		{
			this.LoadJobFiles(chooseGuide);
		}
		AppFlags.ShowAutoSections = false;
		MainForm.busyCount -= 1;
	}
}
