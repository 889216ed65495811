/*
 * Turns GPS fixes into the guidance point, decides which guide file a job loads, and pushes guide
 * patterns and steering settings to an external pilot device. UpdateCurrentPoint reads the latest
 * frame and may replace the antenna point with the virtual antenna result. It then picks a course
 * and publishes the point under renderLock to MapJobJr, CurvesMat and LinePatron. LoadJobFiles
 * checks four job files, may ask the user for a guide type, loads the line pattern or curve lists,
 * and sends the matching pilot file when a pilot is enabled. Most sends go through
 * SendBytesToDevice's transfer dialog, while SendCurveToTp streams 69-byte blocks itself;
 * RunSyncConfigDialog packs seventeen 8-byte settings pages, and ProcessJobStart starts guidance
 * on the current pattern.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using _GuruCom;
using _BackInfoPilot;
using _GpsHelperComun;
using _VirtualAntenna;
using _GeometryGuaja;
using _MapJobJr;
using _CurvesMat;
using _LinePatron;
using _FileFuntions;
using _PilotSendTpFromBuff;
using _GetStringIdiomaLight;
using _CurvesCreate;
using _PilotHelper;
using _RenderingEngine;
using _PilotSyncroInfoSms;
using _BackInfoSteerSms;
using TypesPoint;

public sealed partial class MainForm : Form
{
	/// <summary>
	/// Every early return leaves the point published under renderLock at its previous value, so
	/// consumers keep the last good position rather than a failed one.
	/// </summary>
	private void UpdateCurrentPoint()
	{
		// In the two handled modes a false parse result ends the method before any point changes.
		// Any other mode skips parsing and uses whatever GpsHelperComun.Points.End already holds.
		switch (AppFlags.ReadInfoGpsMode)
		{
			case BackInfoPilot.ModeReadInfoGps.GpsAloneWithHeading:
			{
				if (this.ProcessRmcFrame())
				{
					break;
				}
				return;
			}
			case BackInfoPilot.ModeReadInfoGps.GpsAndImu:
			{
				if (this.ProcessNmeaMessage())
				{
					break;
				}
				return;
			}
			default:
			{
				break;
			}
		}
		// All three start as the measured antenna end point; without the virtual antenna they stay
		// equal for the rest of the method.
		FlagIndex.AntennaPoint = GpsHelperComun.Points.End;
		FlagIndex.OptionsGuide = GpsHelperComun.Points.End;
		FlagIndex.VirtualPoint = GpsHelperComun.Points.End;
		if (AppFlags.VirtualAntennaEnabled)
		{
			// The virtual point is derived from AntennaPoint, so that field must be assigned above
			// first. If a check below fails, the FlagIndex fields keep the raw antenna values set
			// above, but course and the published point are not updated.
			VirtualAntenna.UpdatePoint(FlagIndex.AntennaPoint, GpsWork.ReverseDetectActive);
			if (!VirtualAntenna.Status.IsValid)
			{
				return;
			}
			// NaN or infinite coordinates are rejected per axis, so a single bad component is
			// enough to drop the whole fix.
			if (float.IsNaN(VirtualAntenna.ResuPoint.X) || float.IsInfinity(VirtualAntenna.ResuPoint.X))
			{
				return;
			}
			if (float.IsNaN(VirtualAntenna.ResuPoint.Y) || float.IsInfinity(VirtualAntenna.ResuPoint.Y))
			{
				return;
			}
			FlagIndex.VirtualPoint = VirtualAntenna.ResuPoint;
			FlagIndex.OptionsGuide = VirtualAntenna.ResuPoint;
		}
		// Course and both other headings default to the averaged map heading; only the virtual
		// antenna branch below can override two of them.
		FlagIndex.Course = GpsHelperComun.Heading.ValueMapDegreeAv;
		FlagIndex.jj = GpsHelperComun.Heading.ValueMapDegreeAv;
		FlagIndex.jk = GpsHelperComun.Heading.ValueMapDegreeAv;
		if (AppFlags.VirtualAntennaEnabled && VirtualAntenna.Status.IsValid)
		{
			// The absolute difference between the raw heading and the virtual antenna azimuth
			// decides reversal. A difference of 150 exceeds 120, so course becomes InvertAngle360
			// of the raw heading; at 90 the averaged heading stays.
			float single = GeometryGua.Angle.GetDeltaDegreed360FromTwoAngleAbs(GpsHelperComun.Heading.ValueDegree, VirtualAntenna.ResuAzimutGrade);
			if (single > 120f)
			{
				FlagIndex.Course = GeometryGua.Angle.InvertAngle360(GpsHelperComun.Heading.ValueDegree);
			}
			FlagIndex.jj = VirtualAntenna.ResuAzimutGrade;
		}
		// All three consumers are updated while renderLock is held, so code taking the same lock
		// sees them all set from the same point.
		Monitor.Enter(MainForm.renderLock);
		MapJobJr.PointCurrentRelative = FlagIndex.OptionsGuide;
		// The curve pattern only follows the point while a curve is being processed; the map and
		// line pattern always do.
		if (CurvesMat.Status.IsProcessCurve)
		{
			CurvesMat.ProcessLoadPatron.UpdatePoint(FlagIndex.OptionsGuide);
		}
		LinePatron.PointCurrentRelative = FlagIndex.OptionsGuide;
		Monitor.Exit(MainForm.renderLock);
	}

	/// <summary>
	/// When A is false the guide type already in BackInfoPilot.TypeOfGuie is used as is. When A is
	/// true the type may be chosen from which files exist, or by the user through a dialog.
	/// </summary>
	private void LoadJobFiles(bool A)
	{
		bool flag;
		bool flag1;
		string str;
		string str1;
		bool flag2;
		bool flag3;
		// cY and cZ are the job's pattern and curve files, whose existence decides GuideActive and
		// what gets loaded. str and str1 are the pilot files later sent with codes 411 and 412.
		// All four share the job folder and job name and differ only in suffix.
		string cY = string.Concat(AppFlags.JobFolder, StringTable.fu(-868258962), BackInfoPilot.FileToJob, StringTable.fu(-868257938));
		string cZ = string.Concat(AppFlags.JobFolder, StringTable.fu(-868258962), BackInfoPilot.FileToJob, StringTable.fu(-868257963));
		flag = File.Exists(cY);
		flag1 = File.Exists(cZ);
		str = string.Concat(AppFlags.JobFolder, StringTable.fu(-868258962), BackInfoPilot.FileToJob, StringTable.fu(-868257983));
		str1 = string.Concat(AppFlags.JobFolder, StringTable.fu(-868258962), BackInfoPilot.FileToJob, StringTable.fu(-868257971));
		flag2 = File.Exists(str);
		flag3 = File.Exists(str1);
		AppFlags.GuideActive = false;
		// Guidance counts as active when either the pattern file or the curve file exists,
		// whatever type is chosen below.
		if (flag || flag1)
		{
			AppFlags.GuideActive = true;
		}
		if (A)
		{
			// With a pilot enabled, the type is only asked for when both pilot files exist;
			// otherwise the current type is kept.
			if (RuntimeFlags.PilotEnabled)
			{
				if (flag2)
				{
					if (flag3)
					{
						o centroSeed = new o();
						centroSeed.ShowDialog();
						// A false result from the dialog selects LineCurveABAPlus and a true one
						// PatronGuie4. The same mapping is used in the no-pilot branch below.
						if (!centroSeed.fb)
						{
							BackInfoPilot.TypeOfGuie = TypesPoint.TypeCuves.LineCurveABAPlus;
						}
						else
						{
							BackInfoPilot.TypeOfGuie = TypesPoint.TypeCuves.PatronGuie4;
						}
						centroSeed.Close();
					}
				}
			}
			else if (!flag || !flag1)
			{
				// This branch runs when at most one of the two local files exists. One file picks
				// its type directly; none leaves the type unchanged.
				if (flag)
				{
					BackInfoPilot.TypeOfGuie = TypesPoint.TypeCuves.PatronGuie4;
				}
				else if (flag1)
				{
					BackInfoPilot.TypeOfGuie = TypesPoint.TypeCuves.LineCurveABAPlus;
				}
			}
			else
			{
				o centroSeed1 = new o();
				centroSeed1.ShowDialog();
				if (!centroSeed1.fb)
				{
					BackInfoPilot.TypeOfGuie = TypesPoint.TypeCuves.LineCurveABAPlus;
				}
				else
				{
					BackInfoPilot.TypeOfGuie = TypesPoint.TypeCuves.PatronGuie4;
				}
				centroSeed1.Close();
			}
		}
		// PatronGuie1 and PatronGuie4 share the same handling; any other type loads nothing and
		// only reaches the session reset at the end.
		switch (BackInfoPilot.TypeOfGuie)
		{
			case TypesPoint.TypeCuves.PatronGuie4:
			case TypesPoint.TypeCuves.PatronGuie1:
			{
				// Curve work is closed before a line pattern is loaded, so the two guide modes are
				// not active together.
				CurvesMat.CloseWork();
				if (flag)
				{
					LinePatron.LoadPatronFromFile(BackInfoPilot.FileToJob);
				}
				if (RuntimeFlags.PilotEnabled && flag2)
				{
					// Ports are switched off around the transfer and back on afterwards. The
					// line's A and B points go to SaveCanSteerLine before the pattern pilot file
					// is sent with code 411.
					this.ApplyPortState(false, false, false);
					this.SaveCanSteerLine(LinePatron.GetPointAFromOrg(), LinePatron.GetPointBFromOrg());
					this.SendFileToDevice(str, 411);
					this.ApplyPortState(true, true, true);
					break;
				}
				else
				{
					break;
				}
			}
			case TypesPoint.TypeCuves.LineCurveABAPlus:
			{
				// infoStore is saved under the job name before the curve lists are loaded.
				this.infoStore.Save(BackInfoPilot.FileToJob);
				if (flag1)
				{
					CurvesMat.ProccessFile.LoadListsFromFileParalell(BackInfoPilot.FileToJob);
				}
				if (RuntimeFlags.PilotEnabled && flag3)
				{
					this.ApplyPortState(false, false, false);
					this.SendFileToDevice(str1, 412);
					// Both values are set only after the curve pilot file has been sent. The
					// second one is set only for the SteerCanConf pilot type.
					WorkSession.bg.kd = 0;
					if (BackInfoPilot.Pilot.TypePilot1 == BackInfoPilot.Pilot.TypePilot.SteerCanConf)
					{
						WorkSession.bg.kc = true;
					}
					this.ApplyPortState(true, true, true);
				}
				// Segment update runs even when no curve file was loaded or sent.
				CurvesMat.UpdateSegmentToGuie();
				break;
			}
		}
		// Session state and map drift are reset after every guide type, including one that matched
		// no case above.
		WorkSession.SessionState.Init();
		MapJobJr.ResetDrift();
	}

	/// <summary>
	/// The whole file is read into memory and passed with the same code to SendBytesToDevice.
	/// Callers here pass 411 for the pattern file and 412 for the curve file.
	/// </summary>
	private void SendFileToDevice(string A, int _)
	{
		byte[] file = FileFuntions.GetBytesFromFile(A);
		this.SendBytesToDevice(file, _);
	}

	private void SendBytesToDevice(byte[] A, int _)
	{
		// The code parameter goes first to the transfer dialog; 65524 is the same value
		// SendCurveToTp passes to TpSend.
		PilotSendTpFromBuff pilotSendTpFromBuff = new PilotSendTpFromBuff(_, BackInfoPilot.Idioma, (uint)65524, A, StringTable.fu(-868258119));
		pilotSendTpFromBuff.ShowDialog();
		// An error shows one message built from strings 407 and 415. The dialog is still closed
		// and the block-count check below still runs.
		if (pilotSendTpFromBuff.ResuError)
		{
			string str = GetStringIdiomaLight.GetString(407);
			string str1 = GetStringIdiomaLight.GetString(415);
			this.MessageBox.MessageShow(StringTable.fu(-868259232), StringTable.fu(-868259234), GetStringIdiomaLight.GetString(490), string.Concat(str, StringTable.fu(-868259395), str1));
		}
		pilotSendTpFromBuff.Close();
		// The size is counted in whole 69-byte blocks by integer division. 6969 bytes give 101
		// blocks and 6900 give 100, both showing a message with that count; 6899 gives 99 and
		// shows none.
		int length = A.Length / 69;
		if (length >= 100)
		{
			string str2 = string.Concat(StringTable.fu(-868258136), length.ToString(), StringTable.fu(-868259414));
			this.MessageBox.MessageShow(StringTable.fu(-868259232), StringTable.fu(-868259234), GetStringIdiomaLight.GetString(490), string.Concat(GetStringIdiomaLight.GetString(419), StringTable.fu(-868259395), str2));
		}
	}

	/// <summary>
	/// When no cubic pattern exists nothing is saved or sent. Otherwise the encoded bytes are
	/// written to the same curve pilot file path LoadJobFiles checks, so a later load with a pilot
	/// finds it present.
	/// </summary>
	private void SaveAndSendCubicCurve(int _)
	{
		if (CurvesCreate.GetPatterCurveCubic() == null)
		{
			return;
		}
		// The encoding is relative to the latitude and longitude of the setup reference point, as
		// in the other two curve senders.
		byte[] bezier3erCansteer = PilotHelper.PatronGuide.GetBezier3erCansteer(GpsHelperComun.Setup.LLAref.Latitude, GpsHelperComun.Setup.LLAref.Longitude, CurvesCreate.GetPatterCurveCubic().ToArray());
		FileFuntions.SaveBytesToFile(bezier3erCansteer, string.Concat(AppFlags.JobFolder, StringTable.fu(-868258962), BackInfoPilot.FileToJob, StringTable.fu(-868257971)));
		this.SendBytesToDevice(bezier3erCansteer, _);
	}

	/// <summary>
	/// Null or fewer than three points return silently. Unlike SaveAndSendCubicCurve, the encoded
	/// bytes go to the device without being saved to a file.
	/// </summary>
	private void SendPointsAsCurve(int _, CPointF[] A)
	{
		if (A == null)
		{
			return;
		}
		if ((int)A.Length < 3)
		{
			return;
		}
		List<PilotHelper.CubicCoeficients> cubicCoeficientsWithoutSmooth = CurvesCreate.ToCubicCoeficientsWithoutSmooth(A);
		byte[] bezier3erCansteer = PilotHelper.PatronGuide.GetBezier3erCansteer(GpsHelperComun.Setup.LLAref.Latitude, GpsHelperComun.Setup.LLAref.Longitude, cubicCoeficientsWithoutSmooth.ToArray());
		this.SendBytesToDevice(bezier3erCansteer, _);
	}

	/// <summary>
	/// The file patched is the pattern pilot file for PatronGuie1 and PatronGuie4, or the curve
	/// pilot file for LineCurveABAPlus.
	/// </summary>
	private void WriteGuideFileHeader()
	{
		byte[] numArray = new byte[4];
		string empty = string.Empty;
		switch (BackInfoPilot.TypeOfGuie)
		{
			case TypesPoint.TypeCuves.PatronGuie4:
			case TypesPoint.TypeCuves.PatronGuie1:
			{
				empty = string.Concat(AppFlags.JobFolder, StringTable.fu(-868258962), BackInfoPilot.FileToJob, StringTable.fu(-868257983));
				break;
			}
			case TypesPoint.TypeCuves.LineCurveABAPlus:
			{
				empty = string.Concat(AppFlags.JobFolder, StringTable.fu(-868258962), BackInfoPilot.FileToJob, StringTable.fu(-868257971));
				break;
			}
		}
		// Two zero ushorts fill the four bytes that EditBytesInFile writes at offset 21 of the
		// chosen file.
		BitConverter.GetBytes((ushort)0).CopyTo(numArray, 0);
		BitConverter.GetBytes((ushort)0).CopyTo(numArray, 2);
		FileFuntions.EditBytesInFile(numArray, 21, empty);
		numArray = FileFuntions.GetBytesFromFile(empty);
	}

	/// <summary>
	/// The central pass needs at least three points, the same minimum as SendPointsAsCurve. If
	/// there are fewer, the method clears the flag it raised and returns without sending.
	/// </summary>
	private void SendCurveToTp()
	{
		bool flag;
		byte[] numArray;
		int num;
		byte[] numArray1;
		MainForm.bm.yn = true;
		if (CurvesMat.ThreePassWork.PassWorkCentral == null)
		{
			MainForm.bm.yn = false;
			return;
		}
		if (CurvesMat.ThreePassWork.PassWorkCentral.Count < 3)
		{
			MainForm.bm.yn = false;
			return;
		}
		List<PilotHelper.CubicCoeficients> cubicCoeficientsWithoutSmooth = CurvesCreate.ToCubicCoeficientsWithoutSmooth(CurvesMat.ThreePassWork.PassWorkCentral);
		numArray = PilotHelper.PatronGuide.GetBezier3erCansteer(GpsHelperComun.Setup.LLAref.Latitude, GpsHelperComun.Setup.LLAref.Longitude, cubicCoeficientsWithoutSmooth.ToArray());
		flag = true;
		int num2 = 0;
		num = 0;
		// The count is whole 69-byte blocks. Example: 207 bytes give 3 blocks, sent in order with
		// a 15 ms sleep before each and one more sleep before the loop ends, about 60 ms in all.
		num2 = (int)numArray.Length / 69;
		// Orange marks the transfer on glControl and white is restored after it. Thread.Sleep
		// blocks the calling thread for the whole loop.
		this.glControl.ForeColor = SolidColor.Orange;
		while (flag)
		{
			Thread.Sleep(15);
			if (num >= num2)
			{
				flag = false;
			}
			else
			{
				numArray1 = new byte[69];
				Array.Copy(numArray, num * 69, numArray1, 0, 69);
				this.guruCom.TpSend(65524, 255, numArray1);
				num++;
			}
		}
		this.glControl.ForeColor = SolidColor.White;
		MainForm.bm.yn = false;
	}

	/// <summary>
	/// Settings are sent as one item for PGN 65472, which is 0xFFC0, matching the FFC0 in the event
	/// names. Seventeen pages are added, each with its page number in byte 0 and its own event
	/// wired to the same handler.
	/// </summary>
	private void RunSyncConfigDialog()
	{
		PilotSyncroInfoSms pilotSyncroInfoSms = new PilotSyncroInfoSms(414, BackInfoPilot.Idioma, StringTable.fu(-868258119));
		pilotSyncroInfoSms.ListPgns.Clear();
		pilotSyncroInfoSms.ListPgns.Add(new PilotSyncroInfoSms.ItemPgn(65472));
		// One 8-byte array is reused and overwritten for every page. Slots a page does not use are
		// filled with 255.
		byte[] numArray = new byte[8];
		pilotSyncroInfoSms.guruCom1.EventCcFFC0P01 += new EventHandler<GuruCom.MyEventArgsBuffer>(pilotSyncroInfoSms.pilotCom1_EventCcFFC0P00);
		numArray[0] = 1;
		numArray[1] = BackInfoSteerSms.EngageConfig1.MaxAngle_i8;
		numArray[2] = BackInfoSteerSms.EngageConfig1.MinVelocity_ui8;
		numArray[3] = BackInfoSteerSms.EngageConfig1.MaxVelocity_ui8;
		// BitConverter writes 16-bit values in the machine's byte order. On a little-endian
		// machine 300 (0x012C) lands as 0x2C at index 4 and 0x01 at index 5.
		BitConverter.GetBytes((ushort)BackInfoSteerSms.EngageConfig1.MaxDistance_ui16).CopyTo(numArray, 4);
		numArray[6] = BackInfoSteerSms.EngageConfig1.InterpolationHighVel_ui8;
		numArray[7] = BackInfoSteerSms.EngageConfig1.InterpolationLowVel_ui8;
		pilotSyncroInfoSms.ListPgns[0].ListPages.Add(new PilotSyncroInfoSms.ItemPage(1, numArray));
		pilotSyncroInfoSms.guruCom1.EventCcFFC0P02 += new EventHandler<GuruCom.MyEventArgsBuffer>(pilotSyncroInfoSms.pilotCom1_EventCcFFC0P00);
		numArray[0] = 2;
		numArray[1] = BackInfoSteerSms.EngageConfig2.EngagedMaxAngle_ui8;
		BitConverter.GetBytes((ushort)BackInfoSteerSms.EngageConfig2.EngagedMaxDistance_ui16).CopyTo(numArray, 2);
		BitConverter.GetBytes((ushort)BackInfoSteerSms.EngageConfig2.EngagedDistanceGoalPointHighVel_ui16).CopyTo(numArray, 4);
		BitConverter.GetBytes(BackInfoSteerSms.EngageConfig2.EngagedDistanceGoalPointLowVel_ui16).CopyTo(numArray, 6);
		pilotSyncroInfoSms.ListPgns[0].ListPages.Add(new PilotSyncroInfoSms.ItemPage(2, numArray));
		pilotSyncroInfoSms.guruCom1.EventCcFFC0P03 += new EventHandler<GuruCom.MyEventArgsBuffer>(pilotSyncroInfoSms.pilotCom1_EventCcFFC0P00);
		numArray[0] = 3;
		numArray[1] = BackInfoSteerSms.EngageConfig3.EngagedMaxAngularVelocity_ui8;
		numArray[2] = 255;
		numArray[3] = 255;
		numArray[4] = 255;
		numArray[5] = 255;
		numArray[6] = 255;
		numArray[7] = 255;
		pilotSyncroInfoSms.ListPgns[0].ListPages.Add(new PilotSyncroInfoSms.ItemPage(3, numArray));
		pilotSyncroInfoSms.guruCom1.EventCcFFC0P04 += new EventHandler<GuruCom.MyEventArgsBuffer>(pilotSyncroInfoSms.pilotCom1_EventCcFFC0P00);
		numArray[0] = 4;
		numArray[1] = 255;
		BitConverter.GetBytes((ushort)BackInfoSteerSms.EngageConfig4.OnApproachDistanceGoalPointMinHighVel_ui16).CopyTo(numArray, 2);
		BitConverter.GetBytes((ushort)BackInfoSteerSms.EngageConfig4.OnApproachDistanceGoalPointMaxHighVel_ui16).CopyTo(numArray, 4);
		BitConverter.GetBytes(BackInfoSteerSms.EngageConfig4.OnApproachDistanceGoalPointMinLowVel_ui16).CopyTo(numArray, 6);
		pilotSyncroInfoSms.ListPgns[0].ListPages.Add(new PilotSyncroInfoSms.ItemPage(4, numArray));
		pilotSyncroInfoSms.guruCom1.EventCcFFC0P05 += new EventHandler<GuruCom.MyEventArgsBuffer>(pilotSyncroInfoSms.pilotCom1_EventCcFFC0P00);
		numArray[0] = 5;
		numArray[1] = 255;
		BitConverter.GetBytes((ushort)BackInfoSteerSms.EngageConfig5.OnApproachDistanceGoalPointMaxLowVel_ui16).CopyTo(numArray, 2);
		numArray[4] = 255;
		numArray[5] = 255;
		numArray[6] = 255;
		numArray[7] = 255;
		pilotSyncroInfoSms.ListPgns[0].ListPages.Add(new PilotSyncroInfoSms.ItemPage(5, numArray));
		pilotSyncroInfoSms.guruCom1.EventCcFFC0P06 += new EventHandler<GuruCom.MyEventArgsBuffer>(pilotSyncroInfoSms.pilotCom1_EventCcFFC0P00);
		numArray[0] = 6;
		numArray[1] = BackInfoSteerSms.SteeringConfig1.MinVelocity_i8;
		numArray[2] = BackInfoSteerSms.SteeringConfig1.MaxCurrent_i8;
		numArray[3] = BackInfoSteerSms.SteeringConfig1.TypeSteerControl_ui8;
		BitConverter.GetBytes((ushort)BackInfoSteerSms.SteeringConfig1.MotorMountingGain_ui16).CopyTo(numArray, 4);
		numArray[6] = 255;
		numArray[7] = BackInfoSteerSms.SteeringConfig1.TypeOnApproachControl_ui8;
		pilotSyncroInfoSms.ListPgns[0].ListPages.Add(new PilotSyncroInfoSms.ItemPage(6, numArray));
		pilotSyncroInfoSms.guruCom1.EventCcFFC0P07 += new EventHandler<GuruCom.MyEventArgsBuffer>(pilotSyncroInfoSms.pilotCom1_EventCcFFC0P00);
		numArray[0] = 7;
		numArray[1] = 255;
		BitConverter.GetBytes((ushort)BackInfoSteerSms.SteeringConfig2.MotorLimitDegree_ui16).CopyTo(numArray, 2);
		BitConverter.GetBytes((ushort)BackInfoSteerSms.SteeringConfig2.HeadingLimitDegree_ui16).CopyTo(numArray, 4);
		numArray[6] = BackInfoSteerSms.SteeringConfig2.CoordinatesPosition_ui8;
		numArray[7] = 255;
		pilotSyncroInfoSms.ListPgns[0].ListPages.Add(new PilotSyncroInfoSms.ItemPage(7, numArray));
		pilotSyncroInfoSms.guruCom1.EventCcFFC0P08 += new EventHandler<GuruCom.MyEventArgsBuffer>(pilotSyncroInfoSms.pilotCom1_EventCcFFC0P00);
		numArray[0] = 8;
		numArray[1] = 255;
		BitConverter.GetBytes((ushort)BackInfoSteerSms.FilterConfig1.AlphaSpeed_ui16).CopyTo(numArray, 2);
		BitConverter.GetBytes((ushort)BackInfoSteerSms.FilterConfig1.AlphaHeading_ui16).CopyTo(numArray, 4);
		BitConverter.GetBytes((ushort)BackInfoSteerSms.FilterConfig1.MinDistanceToGetHeading_ui16).CopyTo(numArray, 6);
		pilotSyncroInfoSms.ListPgns[0].ListPages.Add(new PilotSyncroInfoSms.ItemPage(8, numArray));
		pilotSyncroInfoSms.guruCom1.EventCcFFC0P09 += new EventHandler<GuruCom.MyEventArgsBuffer>(pilotSyncroInfoSms.pilotCom1_EventCcFFC0P00);
		numArray[0] = 9;
		numArray[1] = 255;
		BitConverter.GetBytes((ushort)BackInfoSteerSms.PatternConfig1.MinDistanceAB_ui16).CopyTo(numArray, 2);
		numArray[4] = 255;
		numArray[5] = 255;
		numArray[6] = 255;
		numArray[7] = 255;
		pilotSyncroInfoSms.ListPgns[0].ListPages.Add(new PilotSyncroInfoSms.ItemPage(9, numArray));
		pilotSyncroInfoSms.guruCom1.EventCcFFC0P0A += new EventHandler<GuruCom.MyEventArgsBuffer>(pilotSyncroInfoSms.pilotCom1_EventCcFFC0P00);
		numArray[0] = 10;
		numArray[1] = 255;
		BitConverter.GetBytes((ushort)BackInfoSteerSms.ToolConfig1.Width_ui16).CopyTo(numArray, 2);
		BitConverter.GetBytes((ushort)BackInfoSteerSms.ToolConfig1.AntennaHeight_ui16).CopyTo(numArray, 4);
		BitConverter.GetBytes((ushort)BackInfoSteerSms.ToolConfig1.AntennaDistanceToAxisFix_ui16).CopyTo(numArray, 6);
		pilotSyncroInfoSms.ListPgns[0].ListPages.Add(new PilotSyncroInfoSms.ItemPage(10, numArray));
		pilotSyncroInfoSms.guruCom1.EventCcFFC0P0B += new EventHandler<GuruCom.MyEventArgsBuffer>(pilotSyncroInfoSms.pilotCom1_EventCcFFC0P00);
		numArray[0] = 11;
		numArray[1] = BackInfoSteerSms.ToolConfig2.TypeVehicule_i8;
		BitConverter.GetBytes((ushort)BackInfoSteerSms.ToolConfig2.AntennaOffsetLeftRight_i16).CopyTo(numArray, 2);
		BitConverter.GetBytes((ushort)BackInfoSteerSms.ToolConfig2.DistanceBetweeenAxis_ui16).CopyTo(numArray, 4);
		BitConverter.GetBytes((ushort)BackInfoSteerSms.ToolConfig2.ImplementOffsetLeftRight_i16).CopyTo(numArray, 6);
		pilotSyncroInfoSms.ListPgns[0].ListPages.Add(new PilotSyncroInfoSms.ItemPage(11, numArray));
		pilotSyncroInfoSms.guruCom1.EventCcFFC0P0C += new EventHandler<GuruCom.MyEventArgsBuffer>(pilotSyncroInfoSms.pilotCom1_EventCcFFC0P00);
		numArray[0] = 12;
		numArray[1] = BackInfoSteerSms.ToolConfig3.MaxSteerAngle_ui8;
		numArray[2] = BackInfoSteerSms.ToolConfig3.SteeringPlay_ui8;
		numArray[3] = 255;
		numArray[4] = 255;
		numArray[5] = 255;
		numArray[6] = 255;
		numArray[7] = 255;
		pilotSyncroInfoSms.ListPgns[0].ListPages.Add(new PilotSyncroInfoSms.ItemPage(12, numArray));
		pilotSyncroInfoSms.guruCom1.EventCcFFC0P0D += new EventHandler<GuruCom.MyEventArgsBuffer>(pilotSyncroInfoSms.pilotCom1_EventCcFFC0P00);
		numArray[0] = 13;
		numArray[1] = BackInfoSteerSms.MountingConfig1.TypeMounting_ui8;
		BitConverter.GetBytes((ushort)BackInfoSteerSms.MountingConfig1.RollOffset_i16).CopyTo(numArray, 2);
		numArray[4] = BackInfoSteerSms.MountingConfig1.TypeIMUcompensation_ui8;
		numArray[5] = 255;
		BitConverter.GetBytes((ushort)BackInfoSteerSms.MountingConfig1.PitchOffset_i16).CopyTo(numArray, 6);
		pilotSyncroInfoSms.ListPgns[0].ListPages.Add(new PilotSyncroInfoSms.ItemPage(13, numArray));
		pilotSyncroInfoSms.guruCom1.EventCcFFC0P0E += new EventHandler<GuruCom.MyEventArgsBuffer>(pilotSyncroInfoSms.pilotCom1_EventCcFFC0P00);
		numArray[0] = 14;
		numArray[1] = 255;
		BitConverter.GetBytes((ushort)BackInfoSteerSms.StanleyConfig1.DistanceErrorGain_ui16).CopyTo(numArray, 2);
		BitConverter.GetBytes((ushort)BackInfoSteerSms.StanleyConfig1.HeadingErrorGain_ui16).CopyTo(numArray, 4);
		BitConverter.GetBytes((ushort)BackInfoSteerSms.StanleyConfig1.IntegralGainAB_ui16).CopyTo(numArray, 6);
		pilotSyncroInfoSms.ListPgns[0].ListPages.Add(new PilotSyncroInfoSms.ItemPage(14, numArray));
		pilotSyncroInfoSms.guruCom1.EventCcFFC0P0F += new EventHandler<GuruCom.MyEventArgsBuffer>(pilotSyncroInfoSms.pilotCom1_EventCcFFC0P00);
		numArray[0] = 15;
		numArray[1] = BackInfoSteerSms.CorrHeading2.YawRateLimit_ui8;
		BitConverter.GetBytes((ushort)BackInfoSteerSms.CorrHeading2.HeadingErrorGain_ui16).CopyTo(numArray, 2);
		BitConverter.GetBytes((ushort)BackInfoSteerSms.CorrHeading2.DistanceErrorGain_ui16).CopyTo(numArray, 4);
		BitConverter.GetBytes((ushort)BackInfoSteerSms.CorrHeading2.GainMotor_ui16).CopyTo(numArray, 6);
		pilotSyncroInfoSms.ListPgns[0].ListPages.Add(new PilotSyncroInfoSms.ItemPage(15, numArray));
		pilotSyncroInfoSms.guruCom1.EventCcFFC0P10 += new EventHandler<GuruCom.MyEventArgsBuffer>(pilotSyncroInfoSms.pilotCom1_EventCcFFC0P00);
		numArray[0] = 16;
		numArray[1] = BackInfoSteerSms.MotorConfig1.MotorType_ui8;
		numArray[2] = BackInfoSteerSms.MotorConfig1.MinPwmOut_ui8;
		numArray[3] = 255;
		numArray[4] = 255;
		numArray[5] = 255;
		numArray[6] = 255;
		numArray[7] = 255;
		pilotSyncroInfoSms.ListPgns[0].ListPages.Add(new PilotSyncroInfoSms.ItemPage(16, numArray));
		pilotSyncroInfoSms.guruCom1.EventCcFFC0P11 += new EventHandler<GuruCom.MyEventArgsBuffer>(pilotSyncroInfoSms.pilotCom1_EventCcFFC0P00);
		numArray[0] = 17;
		numArray[1] = BackInfoSteerSms.IMUconfig1.EnableTemperatureControl_ui8;
		numArray[2] = BackInfoSteerSms.IMUconfig1.TemperatureSetPoint_ui8;
		numArray[3] = 255;
		numArray[4] = 255;
		numArray[5] = 255;
		numArray[6] = 255;
		numArray[7] = 255;
		pilotSyncroInfoSms.ListPgns[0].ListPages.Add(new PilotSyncroInfoSms.ItemPage(17, numArray));
		// busyCount is raised for the time the dialog is open and lowered after it closes; the
		// thread sleeps 200 ms before the dialog is shown.
		MainForm.busyCount++;
		Thread.Sleep(200);
		pilotSyncroInfoSms.ShowDialog();
		bool resuOk = pilotSyncroInfoSms.ResuOk;
		pilotSyncroInfoSms.Close();
		MainForm.busyCount--;
	}

	/// <summary>
	/// The guide type is recorded in the main file header first. If a line is already being
	/// processed, the method adds a PointCenterPlus point and finishes starting guidance. Otherwise
	/// it adds a PointCenter point and enters the loading state.
	/// </summary>
	private void ProcessJobStart()
	{
		string str;
		string str1;
		string str2;
		string str3;
		MapJobJr.MainFileHeader.TypeGuie = (int)BackInfoPilot.TypeOfGuie;
		if (LinePatron.Status.IsProcessLine)
		{
			if (RuntimeFlags.PilotEnabled)
			{
				// With a pilot enabled, the point is processed before the pilot is told anything.
				aw.jl = az.GuidanceWork;
				LinePatron.ProcessTypePoint(FlagIndex.OptionsGuide, TypesPoint.TypePointCuves.PointCenterPlus, TypesPoint.TypeReferToGenerateCurve.RefToWork);
				switch (BackInfoPilot.Pilot.PatronGuie.TypeProcess1)
				{
					// For SendUab only an autoguide command frame is written, with 1 in its second
					// argument here and 0 in the loading branch below.
					case BackInfoPilot.Pilot.PatronGuie.TypeProcess.SendUab:
					{
						this.guruCom.flexCAN.WriteFrame(GuruCom.AgcCommands.PGN_AUTOGUIDE_COMMAND, 1, 255, 0, uint.MaxValue);
						break;
					}
					case BackInfoPilot.Pilot.PatronGuie.TypeProcess.SendAb:
					case BackInfoPilot.Pilot.PatronGuie.TypeProcess.SendNothing:
					{
						// SendAb and SendNothing both show message 767, pause the run state, store
						// the A and B points, send the pattern pilot file with code 411, and
						// resume.
						str2 = GetStringIdiomaLight.GetString(767);
						MainForm.SeedWorker.ShowOkMessage(StringTable.fu(-868258253), str2);
						this.ApplyRunState(false, true);
						this.SaveCanSteerLine(LinePatron.GetPointAFromOrg(), LinePatron.GetPointBFromOrg());
						this.SendFileToDevice(string.Concat(AppFlags.JobFolder, StringTable.fu(-868258962), BackInfoPilot.FileToJob, StringTable.fu(-868257983)), 411);
						this.ApplyRunState(true, true);
						break;
					}
				}
			}
			else
			{
				LinePatron.ProcessTypePoint(FlagIndex.OptionsGuide, TypesPoint.TypePointCuves.PointCenterPlus, TypesPoint.TypeReferToGenerateCurve.RefToWork);
				str3 = GetStringIdiomaLight.GetString(767);
				MainForm.SeedWorker.ShowOkMessage(StringTable.fu(-868258253), str3);
			}
			// On this path the second view is hidden, the type selection is synced, and guidance
			// becomes active with loading cleared.
			this.glControl2.Visible = false;
			this.SyncGuieTypeSelection();
			AppFlags.GuideActive = true;
			AppFlags.GuideLoadActive = false;
			return;
		}
		// The loading path shows the second view, switches the key to item 3 with a new image, and
		// marks guide loading active.
		this.glControl2.Visible = true;
		this.keyInfoGl.ItemIndex = 3;
		this.keyInfoGl.NormalImgName3 = StringTable.fu(-868258094);
		AppFlags.GuideLoadActive = true;
		LinePatron.ProcessTypePoint(FlagIndex.OptionsGuide, TypesPoint.TypePointCuves.PointCenter, TypesPoint.TypeReferToGenerateCurve.RefToWork);
		// Without SendUab, message 766 is shown here, matching the 767 shown once the line is
		// being processed.
		if (RuntimeFlags.PilotEnabled)
		{
			switch (BackInfoPilot.Pilot.PatronGuie.TypeProcess1)
			{
				case BackInfoPilot.Pilot.PatronGuie.TypeProcess.SendUab:
				{
					this.guruCom.flexCAN.WriteFrame(GuruCom.AgcCommands.PGN_AUTOGUIDE_COMMAND, 0, 255, 0, uint.MaxValue);
					return;
				}
				case BackInfoPilot.Pilot.PatronGuie.TypeProcess.SendAb:
				case BackInfoPilot.Pilot.PatronGuie.TypeProcess.SendNothing:
				{
					str = GetStringIdiomaLight.GetString(766);
					MainForm.SeedWorker.ShowOkMessage(StringTable.fu(-868258253), str);
					return;
				}
			}
		}
		else
		{
			str1 = GetStringIdiomaLight.GetString(766);
			MainForm.SeedWorker.ShowOkMessage(StringTable.fu(-868258253), str1);
		}
	}
}
