/*
 * Records an AB guide line in two presses and starts a heading guide line, updating the job
 * header, the guide flags and the second GL view. SetGuidePointAB branches on
 * CurvesMat.Status.IsProcessCurve. When it is false, it shows the view, sets point A and marks the
 * guide as loading. Otherwise it sets point B, saves the lists to the job file, rebuilds the
 * pattern, hides the view and marks the guide active. Both methods choose between a CAN auto-guide
 * frame and a display or light-bar path using RuntimeFlags.PilotEnabled and the pilot's
 * TypeProcess1.
 */
using System.Text;
using System.Windows.Forms;
using _GpsHelperComun;
using _OpenGLControl;
using _KeyMultiInfoGl;
using _KeyMultiInfoSimpleGl;
using TypesPoint;
using _MapJobJr;
using _CurvesMat;
using _BackInfoPilot;
using _GuruCom;

public sealed partial class MainForm : Form
{
	private void SetGuidePointAB()
	{
		// The header's guide type is set before the branch, so it is written on both the point A
		// and the point B call.
		MapJobJr.MainFileHeader.TypeGuie = 1;
		if (!CurvesMat.Status.IsProcessCurve)
		{
			((OpenGLControl)glControl2).Visible = true;
			((KeyMultiInfoGl)keyInfoGl).ItemIndex = 3;
			((KeyMultiInfoGl)keyInfoGl).NormalImgName3 = StringTable.fu(-868258094);
			// This stays true until the point B branch clears it, after the guide has been
			// rebuilt.
			AppFlags.GuideLoadActive = true;
			CurvesMat.ProcessLoadPatron.SetPointA();
			if (RuntimeFlags.PilotEnabled)
			{
				switch (BackInfoPilot.Pilot.PatronGuie.TypeProcess1)
				{
				case _BackInfoPilot.BackInfoPilot.Pilot.PatronGuie.TypeProcess.AutoSteering:
					// Same frame as the point B call except the second argument, which is 0 here
					// and 1 there.
					guruCom.flexCAN.WriteFrame(GuruCom.AgcCommands.PGN_AUTOGUIDE_COMMAND, 0, byte.MaxValue, 1, uint.MaxValue);
					break;
				case _BackInfoPilot.BackInfoPilot.Pilot.PatronGuie.TypeProcess.GuideInLightBar:
				case _BackInfoPilot.BackInfoPilot.Pilot.PatronGuie.TypeProcess.GuideInDisplayBar:
				{
					SeedWorker.ShowOkMessage(StringTable.fu(-868258253), _GetStringIdiomaLight.GetStringIdiomaLight.GetString(766));
					break;
				}
				}
			}
			else
			{
				SeedWorker.ShowOkMessage(StringTable.fu(-868258253), _GetStringIdiomaLight.GetStringIdiomaLight.GetString(766));
			}
		}
		else
		{
			CurvesMat.ProcessLoadPatron.SetPointB();
			// The point B lists are saved to the job file before any pattern import or send below.
			CurvesMat.ProccessFile.SaveListsOrgToFileCur(BackInfoPilot.FileToJob);
			if (RuntimeFlags.PilotEnabled)
			{
				switch (BackInfoPilot.Pilot.PatronGuie.TypeProcess1)
				{
				case _BackInfoPilot.BackInfoPilot.Pilot.PatronGuie.TypeProcess.AutoSteering:
					guruCom.flexCAN.WriteFrame(GuruCom.AgcCommands.PGN_AUTOGUIDE_COMMAND, 1, byte.MaxValue, 1, uint.MaxValue);
					break;
				case _BackInfoPilot.BackInfoPilot.Pilot.PatronGuie.TypeProcess.GuideInLightBar:
				case _BackInfoPilot.BackInfoPilot.Pilot.PatronGuie.TypeProcess.GuideInDisplayBar:
				{
					SeedWorker.ShowOkMessage(StringTable.fu(-868258253), _GetStringIdiomaLight.GetStringIdiomaLight.GetString(767));
					// Run state is switched off around the import and send and restored
					// afterwards. The non-pilot path below skips SaveAndSendCubicCurve.
					ApplyRunState(false, true);
					ImportOriginalPattern();
					SaveAndSendCubicCurve(411);
					ApplyRunState(true, true);
					break;
				}
				}
			}
			else
			{
				SeedWorker.ShowOkMessage(StringTable.fu(-868258253), _GetStringIdiomaLight.GetStringIdiomaLight.GetString(767));
				ApplyRunState(false, true);
				ImportOriginalPattern();
				ApplyRunState(true, true);
			}
			((OpenGLControl)glControl2).Visible = false;
			SyncGuieTypeSelection();
			AppFlags.GuideActive = true;
			AppFlags.GuideLoadActive = false;
		}
	}

	/// <summary>
	/// Sets up a heading guide line. Only when RuntimeFlags.PilotEnabled is set does it change the
	/// guide type and notify the device; AppFlags.GuideActive is set either way.
	/// </summary>
	private void StartHeadingGuide()
	{
		if (RuntimeFlags.PilotEnabled)
		{
			_BackInfoPilot.BackInfoPilot.TypeOfGuie = TypesPoint.TypeCuves.HeadingLine;
			MapJobJr.MainFileHeader.TypeGuie = 6;
			switch (BackInfoPilot.Pilot.PatronGuie.TypeProcess1)
			{
			case _BackInfoPilot.BackInfoPilot.Pilot.PatronGuie.TypeProcess.AutoSteering:
				// The averaged heading is scaled by 1000 and cast to uint, so 87.5 degrees is sent
				// as 87500.
				guruCom.flexCAN.WriteFrame(GuruCom.AgcCommands.PGN_AUTOGUIDE_COMMAND, 0, byte.MaxValue, 48, (uint)(GpsHelperComun.Heading.ValueMapDegreeAv * 1000f));
				break;
			case _BackInfoPilot.BackInfoPilot.Pilot.PatronGuie.TypeProcess.GuideInLightBar:
			case _BackInfoPilot.BackInfoPilot.Pilot.PatronGuie.TypeProcess.GuideInDisplayBar:
				ApplyRunState(false, true);
				CreateAbLine();
				// The path joins the job folder, two string-table parts and the job file name.
				SendFileToDevice(AppFlags.JobFolder + StringTable.fu(-868258962) + BackInfoPilot.FileToJob + StringTable.fu(-868257983), 411);
				ApplyRunState(true, true);
				break;
			}
		}
		AppFlags.GuideActive = true;
	}
}
