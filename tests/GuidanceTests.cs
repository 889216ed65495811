using System;
using System.IO;
using TypesPoint;
using Xunit;
using _CurvesMat;
using _CurvesJr;
using _GeometryGuaja;
using _GpsHelperComun;
using _LinePatron;
using _PatronGuieLine;

// Guide lines, curves and headland, driven the way MainForm drives them.
public class GuidanceTests
{
	/// <summary>
	/// Each job gets its own temporary directory, so files saved by one test never feed the reload
	/// of another. LinePatron and CurvesMat keep static state, and both are set to the same
	/// directory and a width of 20 so their passes lie 20 apart.
	/// </summary>
	static string NewJob(string job)
	{
		string dir = Path.Combine(Path.GetTempPath(), "guidance-" + Guid.NewGuid().ToString("N"));
		LinePatron.Setup.PathWorks = dir;
		LinePatron.Setup.AnchoLabor = 20;
		LinePatron.Setup.ExtendGuie = 50;
		LinePatron.CreateNewWork(job);
		CurvesMat.PathWorks = dir;
		CurvesMat.Setup.AnchoLabor = 20;
		CurvesMat.ClearSystem();
		return dir;
	}

	/// <summary>
	/// Sends 100 evenly spaced positions that end exactly on (x1, y1) and leave out the start
	/// point. For example, 0,0 to 0,100 sends y = 1, 2, … 100.
	/// </summary>
	static void Drive(float x0, float y0, float x1, float y1)
	{
		for (int i = 1; i <= 100; i++)
			LinePatron.PointCurrentRelative = new CPointF(x0 + (x1 - x0) * i / 100, y0 + (y1 - y0) * i / 100);
	}

	// ProcessJobStart (MainForm.GuideFiles): A on the first press, B on the second; then the per-position update (MainForm.Steering).
	static void RecordLine(CPointF a, CPointF b)
	{
		// The position is set to A before the press, so the capture starts where the vehicle
		// stands.
		LinePatron.PointCurrentRelative = a;
		LinePatron.ProcessTypePoint(a, TypePointCuves.PointCenter, TypeReferToGenerateCurve.RefToWork);
		Assert.True(LinePatron.Status.IsProcessLine);
		Drive(a.X, a.Y, b.X, b.Y);
		LinePatron.ProcessTypePoint(b, TypePointCuves.PointCenterPlus, TypeReferToGenerateCurve.RefToWork);
	}

	// A few position updates at p (the passes move one width per update).
	static double FollowLine(CPointF p)
	{
		LinePatron.PointCurrentRelative = p;
		// Three updates let the guide follow a position up to three widths from the current pass.
		for (int i = 0; i < 3; i++)
		{
			LinePatron.UpdateThreeParalell(false);
			if (LinePatron.Status.IsChangePass)
			{
				// The flag is cleared before the reload, so each pass change is handled once by
				// this loop.
				LinePatron.Status.IsChangePass = false;
				PatronGuieLine.LoadNewRect(LinePatron.GetPointAFromCurrent(), LinePatron.GetPointBFromCurrent(), LinePatron.Status.PatronInfo.SlopeAbGrades, LinePatron.Status.PatronInfo.SlopeAbRad);
			}
		}
		// The distance is taken only after the rectangle matches the final pass.
		PatronGuieLine.UpdateDistanceToRectAB1(p);
		return PatronGuieLine.DistanciaBar;
	}

	[Fact]
	public void AbLineGivesPassesPassNumberAndDistanceAndReloads()
	{
		NewJob("ab");
		RecordLine(new CPointF(0, 0), new CPointF(0, 100));
		Assert.False(LinePatron.Status.IsProcessLine);
		// Both ends are extended by ExtendGuie.
		Assert.Equal(-50f, LinePatron.GetPointAFromOrg().Y, 3);
		// A at y 0 moves back 50 to -50, and B at y 100 moves ahead 50 to 150.
		Assert.Equal(150f, LinePatron.GetPointBFromOrg().Y, 3);

		// x = 19 lies 1 from the pass at x = 20 (pass -1), and x = -21 lies 1 from the pass at x =
		// -20 (pass 1). Both read -1 on the bar.
		Assert.Equal(-1.0, FollowLine(new CPointF(19, 60)), 3);
		Assert.Equal(-1, CurvesJr.ParallelGuieAbsolute);
		Assert.Equal(20f, LinePatron.GetPointAFromCurrent().X, 3);
		Assert.Equal(-1.0, FollowLine(new CPointF(-21, 60)), 3);
		Assert.Equal(1, CurvesJr.ParallelGuieAbsolute);
		Assert.Equal(-20f, LinePatron.GetPointAFromCurrent().X, 3);

		// Starting the work again under the same name drops the loaded line, so it can only come
		// back from the saved file.
		LinePatron.CreateNewWork("ab");
		Assert.False(LinePatron.Status.IsLineABLoad());
		LinePatron.LoadPatronFromFile("ab");
		Assert.True(LinePatron.Status.IsLineABLoad());
		Assert.Equal(150f, LinePatron.GetPointBFromOrg().Y, 3);
	}


	[Fact]
	public void CancelDropsTheCaptureInProgress()
	{
		NewJob("cancel");
		// CancelAllLoads (MainForm.KeyHandlers): line and heading guides cancel through LinePatron, curves through CurvesMat.
		LinePatron.ProcessTypePoint(new CPointF(), TypePointCuves.PointCenter, TypeReferToGenerateCurve.RefToWork);
		LinePatron.CancelAllProcessOfLoad();
		Assert.False(LinePatron.Status.IsProcessLine);
		Assert.False(LinePatron.Status.IsLineABLoad());
		CurvesMat.ProcessLoadPatron.SetPointA();
		CurvesMat.ProcessLoadPatron.UpdatePoint(new CPointF(0, 0));
		CurvesMat.ProcessLoadPatron.SetCancel();
		Assert.False(CurvesMat.Status.IsProcessCurve);
		CurvesMat.ProcessLoadPatron.UpdatePoint(new CPointF(0, 10));
		Assert.False(CurvesMat.Status.ThereIsCurve);
	}

	[Fact]
	public void HeadingLineFromOnePointAndTheHeading()
	{
		NewJob("heading");
		GpsHelperComun.Setup.LLAref = new _GnssUtils.GnssUtils.LLApointD(-25.46, -49.31, 0);
		// an implement on the centre line, and the course of this one fix at any speed (the main
		// window's settings may average several and skip slow ones)
		GpsHelperComun.Setup.SetOffsetImplement(0);
		GpsHelperComun.Setup.Degree.AverageCountMap = 1;
		GpsHelperComun.Setup.Degree.EnableWithSpeed = false;
		// 0.0001 degree of latitude north of the origin is about 11.1 m, which is the Y checked
		// below.
		GpsHelperComun.UpdatePoint(new _GnssUtils.GnssUtils.LLApointD(-25.46 + 0.0001, -49.31, 0));
		GpsHelperComun.Heading.Update(90f, true);
		GpsHelperComun.Points.GetPointFull();
		CPointF p = GpsHelperComun.Points.Aux;
		Assert.Equal(11.1, p.Y, 1);
		// CreateAbLine (MainForm.Steering).
		CPointF a = GeometryGua.GetNewPointOrgAngleInvLong(p, GpsHelperComun.Heading.ValueMapDegreeAv, 100f);
		CPointF b = GeometryGua.GetNewPointOrgAngleLong(p, GpsHelperComun.Heading.ValueMapDegreeAv, 100f);
		LinePatron.LoadPatronFromTwoPoint(false, a, b);
		Assert.Equal(p.Y, LinePatron.GetPointAFromOrg().Y, 2);
		Assert.Equal(p.Y, LinePatron.GetPointBFromOrg().Y, 2);
		Assert.True(LinePatron.GetPointBFromOrg().X > LinePatron.GetPointAFromOrg().X);
		// A position 5 to the side of the line reads -5 on the bar.
		Assert.Equal(-5.0, FollowLine(new CPointF(p.X, p.Y + 5)), 2);
	}

	[Fact]
	public void HeadlandCaptureGivesAreaAndPerimeterAndReloads()
	{
		NewJob("head");
		// SelectReferenceCurve* starts it, the second press of the head key ends it (MainForm.KeyHandlers).
		LinePatron.ProcessTypePoint(new CPointF(0, 0), TypePointCuves.A, TypeReferToGenerateCurve.On360);
		Assert.True(LinePatron.Status.IsProcessHead);
		Drive(0, 0, 0, 100);
		Drive(0, 100, 100, 100);
		Drive(100, 100, 100, 0);
		LinePatron.ProcessTypePoint(new CPointF(100, 0), TypePointCuves.Head, TypeReferToGenerateCurve.On360);
		Assert.False(LinePatron.Status.IsProcessHead);
		Assert.False(CurvesJr.IsProcessEntity);
		// The perimeter of 300 is the three driven sides of 100. The area is the closed 100 × 100
		// square, 10 000 m², which is 1 ha.
		Assert.Equal(1f, LinePatron.Hectareas, 3);
		Assert.Equal(300.0, LinePatron.Perimetro, 2);

		LinePatron.CreateNewWork("head");
		LinePatron.LoadPatronFromFile("head");
		Assert.Equal(1f, LinePatron.Hectareas, 3);
	}

	[Fact]
	public void CurveGivesOffsetPassesFollowsAndShifts()
	{
		string dir = NewJob("curve");
		// SetGuidePointAB (MainForm.GuidePoints): A, positions, B, save; ImportOriginalPattern (MainForm.Steering) makes it the job pattern.
		CurvesMat.ProcessLoadPatron.SetPointA();
		// 91 points on radius 50 trace a clockwise quarter arc from (0, 50) to (50, 0).
		for (int deg = 0; deg <= 90; deg++)
			CurvesMat.ProcessLoadPatron.UpdatePoint(new CPointF((float)(50 * Math.Sin(deg * Math.PI / 180)), (float)(50 * Math.Cos(deg * Math.PI / 180))));
		CurvesMat.ProcessLoadPatron.SetPointB();
		CurvesMat.ProccessFile.SaveListsOrgToFileCur("curve");
		_CurvesCreate.CurvesCreate.SetPatternCurve(CurvesMat.Curves.Org.Pattern.ToArray(), Path.Combine(dir, "curve"));
		CurvesMat.ProccessFile.LoadListsFromFileParalell("curve");
		Assert.True(CurvesMat.Status.ThereIsCurve);
		Assert.True(_CurvesCreate.CurvesCreate.GetPatterCurveCubic().Count > 0);

		// Travelling clockwise, the outside of the arc is to the left: pass -1 lies on radius 70.
		CurvesMat.PointCurrent = new CPointF(71 * (float)Math.Sin(Math.PI / 4), 71 * (float)Math.Cos(Math.PI / 4));
		// Radius 71 is 1 beyond pass -1 at 50 + 20 = 70, hence pass -1 and distance -1.
		Assert.Equal(-1, CurvesMat.Status.Pass);
		Assert.True(CurvesMat.Status.ChangeSegment);
		foreach (CPointF q in CurvesMat.ThreePassWork.PassWorkCentral)
			Assert.Equal(70.0, Math.Sqrt(q.X * q.X + q.Y * q.Y), 0);
		Assert.Equal(-1.0, CurvesMat.Status.DistanceCurve, 0);

		// Radius 29 is 1 inside 50 - 20 = 30, the radius of pass 1.
		CurvesMat.PointCurrent = new CPointF(29 * (float)Math.Sin(Math.PI / 4), 29 * (float)Math.Cos(Math.PI / 4));
		Assert.Equal(1, CurvesMat.Status.Pass);

		// The guide shift moves every pass.
		float x = CurvesMat.ThreePassWork.PassWorkCentral[0].X;
		CurvesMat.UpdateDriftToAllParalell(true, 5, 0);
		Assert.Equal(x + 5, CurvesMat.ThreePassWork.PassWorkCentral[0].X, 3);
	}


	[Fact]
	public void CurvesJrCurveModeBuildsItsOffsetPasses()
	{
		NewJob("jrcurve");
		CurvesJr.ControlDoubleA = 45;
		CurvesJr.ControlDoubleB = 1;
		CurvesJr.ModoGuia = TypeCuves.CURVE;
		CurvesJr.ProcessTypePoint(new CPointF(0, 50), TypePointCuves.ADDPOINTVIRGENALLINE, TypeReferToGenerateCurve.RefToWork);
		for (int deg = 1; deg <= 90; deg++)
			CurvesJr.PointCurrentRelative = new CPointF((float)(50 * Math.Sin(deg * Math.PI / 180)), (float)(50 * Math.Cos(deg * Math.PI / 180)));
		CurvesJr.ProcessTypePoint(new CPointF(50, 0), TypePointCuves.ENDADDPOINTVIRGENALLINE, TypeReferToGenerateCurve.RefToWork);
		// The outside of the clockwise arc is the before pass, one width out.
		CurvesJr.PointCurrentRelative = new CPointF(71 * (float)Math.Sin(Math.PI / 4), 71 * (float)Math.Cos(Math.PI / 4));
		CurvesJr.CheckChangeSegemntAndThreeParallel();
		CPointF a = CurvesJr.SegmentPointA;
		// 70 is the arc radius 50 plus one width of 20.
		Assert.Equal(70.0, Math.Sqrt(a.X * a.X + a.Y * a.Y), 0);
		// CurvesJr is static, so the mode is reset to keep later tests from starting in curve
		// mode.
		CurvesJr.ModoGuia = TypeCuves.NONE;
	}
	[Fact]
	public void GpsStatusFollowsTheReceiverFix()
	{
		// By the NMEA GGA layout this fix has quality 2 and 8 satellites, which the status shows
		// as "D" and 8.
		_NmeaUbloxComSms.NmeaUbloxComSms.Rs232.FrameGGAString = "$GPGGA,123519,4807.038,N,01131.000,E,2,08,0.9,545.4,M,46.9,M,,*47";
		_NmeaUbloxComSms.NmeaUbloxComSms.ProcessMsnGGA();
		// UpdateGpsStatus (MainForm.cs).
		GpsHelperComun.Status.QualityUpdate((byte)_NmeaUbloxComSms.NmeaUbloxComSms.GGA.Quality1);
		GpsHelperComun.Status.NumSV = _NmeaUbloxComSms.NmeaUbloxComSms.GGA.NumSV;
		Assert.True(GpsHelperComun.Status.SignAvailable);
		Assert.Equal("D", GpsHelperComun.Status.QualityLetter);
		Assert.Equal(8, GpsHelperComun.Status.NumSV);
		// Quality 0 takes the signal away.
		GpsHelperComun.Status.QualityUpdate(0);
		Assert.False(GpsHelperComun.Status.SignAvailable);
	}
}
