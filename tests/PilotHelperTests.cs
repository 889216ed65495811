using System;
using System.Globalization;
using System.IO;
using System.Threading;
using _GnssUtils;
using _PilotHelper;
using TypesPoint;
using Xunit;

// PilotHelper: the guide records sent to the steering controller and kept in the job's
// guide file.
public class PilotHelperTests
{
	const double Lat0 = -25.459619, Lon0 = -49.317303;

	// A coefficient word pair: integer part shifted left 2 with the sign in the low bits (1 for
	// positive), then the fraction scaled by 0xFB000000 (the reader's rule, PilotHelper and MainForm.Steering).
	static double Coefficient(byte[] record, int offset)
	{
		uint word = BitConverter.ToUInt32(record, offset);
		double value = (word >> 2) + BitConverter.ToUInt32(record, offset + 4) / 4211081216.0;
		return (word & 3) == 0 ? -value : value;
	}

	[Fact]
	public void AbLineRecordHoldsReferenceAndLineThroughBothPoints()
	{
		var a = new CPointF(12.5f, -40f);
		var b = new CPointF(212.5f, 60f);
		byte[] records = PilotHelper.PatronGuide.GetFullLineCanSteer(Lat0, Lon0, a, b);

		Assert.Equal(138, records.Length);
		Assert.Equal((byte)PilotHelper.PatronGuide.ABGC_DATA_TYPES_E.ABGC_LINE_DT, records[69]);
		GnssUtils.LLApointD reference = PilotHelper.PatronGuide.ExtratLLArefCanSteer(records);
		Assert.Equal(Lat0, reference.Latitude, 6);
		Assert.Equal(Lon0, reference.Longitude, 6);
		double la = Coefficient(records, 74), lb = Coefficient(records, 82), lc = Coefficient(records, 90);
		Assert.Equal(0, la * a.X + lb * a.Y + lc, 3);
		Assert.Equal(0, la * b.X + lb * b.Y + lc, 3);
		Assert.True(la != 0 || lb != 0);
	}

	[Fact]
	public void CurveRecordsDecodeBackToTheSameCurve()
	{
		// three joined cubic segments, x = east, y = north
		var segments = new PilotHelper.CubicCoeficients[3];
		double x = 0, y = 0;
		for (int i = 0; i < segments.Length; i++)
		{
			segments[i] = new PilotHelper.CubicCoeficients
			{
				XCubic = -1.25, XQuadratic = 2.5, XLinear = 30.125, XConstant = x,
				YCubic = 0.75, YQuadratic = -3.5, YLinear = 10.0625 * (i + 1), YConstant = y,
			};
			x += -1.25 + 2.5 + 30.125;
			y += 0.75 - 3.5 + 10.0625 * (i + 1);
		}
		byte[] records = PilotHelper.PatronGuide.GetBezier3erCansteer(Lat0, Lon0, segments);
		Assert.Equal(4 * 69, records.Length);
		string file = Path.GetTempFileName();
		try
		{
			File.WriteAllBytes(file, records);
			bool valid;
			CPointD[] points = PilotHelper.GetCurveFromFileD(file, 10, new GnssUtils.LLApointD(Lat0, Lon0, 0), true, out valid);
			Assert.True(valid);
			// 10 samples of the first segment, then 9 of each next one (their first point is the joint)
			Assert.Equal(28, points.Length);
			for (int i = 0; i < points.Length; i++)
			{
				int s = i < 10 ? 0 : (i - 1) / 9;
				double t = i < 10 ? i / 9.0 : ((i - 1) % 9 + 1) / 9.0;
				PilotHelper.CubicCoeficients c = segments[s];
				Assert.Equal(((c.XCubic * t + c.XQuadratic) * t + c.XLinear) * t + c.XConstant, points[i].X, 6);
				Assert.Equal(((c.YCubic * t + c.YQuadratic) * t + c.YLinear) * t + c.YConstant, points[i].Y, 6);
			}
		}
		finally
		{
			File.Delete(file);
		}
	}

	// A Spanish terminal writes its decimals with a comma; the records are the same. A coefficient
	// whose nine decimals round up to a whole number carries into the integer word.
	[Fact]
	public void CurveRecordsUnderACommaCultureCarryARoundedUpFraction()
	{
		var segment = new PilotHelper.CubicCoeficients { XLinear = 1, XConstant = 2.9999999999, YLinear = 1 };
		CultureInfo culture = Thread.CurrentThread.CurrentCulture;
		Thread.CurrentThread.CurrentCulture = new CultureInfo("es-ES");
		try
		{
			byte[] records = PilotHelper.PatronGuide.GetBezier3erCansteer(Lat0, Lon0, new[] { segment });
			Assert.Equal(3.0, Coefficient(records, 98), 6);
		}
		finally
		{
			Thread.CurrentThread.CurrentCulture = culture;
		}
	}
}
