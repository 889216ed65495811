using System;
using System.Collections.Generic;
using System.IO;
using TypesPoint;
using _PilotHelper;

namespace _CurvesCreate
{
    /// <summary>
    /// Turns a guide curve (a list of points) into the cubic segments the steering controller
    /// takes (PilotHelper.GetBezier3erCansteer): one segment per pair of neighbouring points,
    /// P(t) = C3·t³ + C2·t² + C1·t + C0 for t from 0 to 1, passing through both points with the
    /// tangent of the neighbours on either side (Catmull-Rom), so the segments join smoothly.
    /// </summary>
    public static class CurvesCreate
    {
        public static class Setup
        {
            public static float EdgeRoundingMinAngle;
            public static float TwoPointMaxDistance;
            // Smoothing drops a point lying closer than this to the chord of its neighbours.
            public static float LinePointMaxDistance = 0.2f;
            public static float EdgeRoundingRadius;
            public static int ActionFirst;
            public static int ActionSecond;
            public static int ActionThird;
            public static float AnchoLabor;
            public static int CountCurvesMax;
            public static bool UsePrevAsPattern;
        }

        static List<PilotHelper.CubicCoeficients> patternCubic;

        /// <summary>
        /// Segments of the last pattern given to SetPatternCurve, or null when there is none.
        /// </summary>
        public static List<PilotHelper.CubicCoeficients> GetPatterCurveCubic()
        {
            return patternCubic;
        }

        /// <summary>
        /// Makes the points the job's curve pattern: its segments are kept for the controller and
        /// the points are written to path + ".cpt", where CurvesMat loads the job pattern.
        /// </summary>
        public static void SetPatternCurve(CPointF[] pattern, string path)
        {
            patternCubic = pattern.Length > 1 ? ToCubicCoeficientsWithoutSmooth(pattern) : null;
            using (BinaryWriter bw = new BinaryWriter(new FileStream(path + ".cpt", FileMode.Create, FileAccess.Write)))
            {
                foreach (CPointF p in pattern)
                {
                    bw.Write((double)p.X);
                    bw.Write((double)p.Y);
                }
            }
        }

        public static List<PilotHelper.CubicCoeficients> ToCubicCoeficientsWithoutSmooth(IList<CPointF> points)
        {
            double[] x = new double[points.Count];
            double[] y = new double[points.Count];
            for (int i = 0; i < points.Count; i++)
            {
                x[i] = points[i].X;
                y[i] = points[i].Y;
            }
            return Fit(x, y);
        }

        /// <summary>
        /// Same fit after smoothing: points on a straight run (closer than LinePointMaxDistance to
        /// the chord of their kept neighbours) are dropped, so a straight run is one segment.
        /// </summary>
        public static List<PilotHelper.CubicCoeficients> ToCubicCoeficients(CPointD[] points)
        {
            List<CPointD> kept = new List<CPointD>();
            for (int i = 0; i < points.Length; i++)
            {
                if (kept.Count > 0 && i < points.Length - 1)
                {
                    CPointD a = kept[kept.Count - 1];
                    CPointD c = points[i + 1];
                    double dx = c.X - a.X;
                    double dy = c.Y - a.Y;
                    double len = Math.Sqrt(dx * dx + dy * dy);
                    if (len > 0 && Math.Abs(dx * (points[i].Y - a.Y) - dy * (points[i].X - a.X)) / len < Setup.LinePointMaxDistance)
                    {
                        continue;
                    }
                }
                kept.Add(points[i]);
            }
            double[] x = new double[kept.Count];
            double[] y = new double[kept.Count];
            for (int i = 0; i < kept.Count; i++)
            {
                x[i] = kept[i].X;
                y[i] = kept[i].Y;
            }
            return Fit(x, y);
        }

        static List<PilotHelper.CubicCoeficients> Fit(double[] x, double[] y)
        {
            List<PilotHelper.CubicCoeficients> res = new List<PilotHelper.CubicCoeficients>();
            int n = x.Length;
            for (int i = 0; i < n - 1; i++)
            {
                // Tangents: half the chord of the neighbours (one-sided at the ends).
                double mx0 = (x[i + 1] - x[Math.Max(i - 1, 0)]) / (i > 0 ? 2 : 1);
                double my0 = (y[i + 1] - y[Math.Max(i - 1, 0)]) / (i > 0 ? 2 : 1);
                double mx1 = (x[Math.Min(i + 2, n - 1)] - x[i]) / (i + 2 < n ? 2 : 1);
                double my1 = (y[Math.Min(i + 2, n - 1)] - y[i]) / (i + 2 < n ? 2 : 1);
                PilotHelper.CubicCoeficients c = new PilotHelper.CubicCoeficients();
                c.XConstant = x[i];
                c.XLinear = mx0;
                c.XQuadratic = -3 * x[i] - 2 * mx0 + 3 * x[i + 1] - mx1;
                c.XCubic = 2 * x[i] + mx0 - 2 * x[i + 1] + mx1;
                c.YConstant = y[i];
                c.YLinear = my0;
                c.YQuadratic = -3 * y[i] - 2 * my0 + 3 * y[i + 1] - my1;
                c.YCubic = 2 * y[i] + my0 - 2 * y[i + 1] + my1;
                res.Add(c);
            }
            return res;
        }
    }
}
