using System;
using TypesPoint;
using _GnssUtils;

namespace _CanonicLine
{
    /// <summary>
    /// The guide line in canonical form a·x + b·y + c = 0 (local metres, x = east, y = north),
    /// the form the steering controller's line record carries (PilotHelper GetFullLineCanSteer).
    /// </summary>
    public static class CanonicLine
    {
        /// <summary>
        /// Line through A and B. (b, −a) is the direction A → B, so the order of the points is kept.
        /// </summary>
        public static void GetLineFromTwoPoints(CPointF A, CPointF B, ref float a, ref float b, ref float c)
        {
            a = A.Y - B.Y;
            b = B.X - A.X;
            c = A.X * B.Y - B.X * A.Y;
        }

        /// <summary>
        /// Moves a line given in the local frame of origin into the local frame of reference:
        /// a point p of the origin frame is p + d in the reference frame, where d is where origin
        /// lies seen from reference, so only c changes.
        /// </summary>
        public static void CanonicalDespl(GnssUtils.LLApointD origin, GnssUtils.LLApointD reference, double a, double b, double c, ref double x, ref double y, ref double z)
        {
            GnssUtils.pointD ned = GnssUtils.LLAtoNED_LLAref(origin, reference);
            // NED: x is north, y is east.
            double dEast = ned.y;
            double dNorth = ned.x;
            x = a;
            y = b;
            z = c - a * dEast - b * dNorth;
        }

        /// <summary>
        /// Two points of the line a·x + b·y + c = 0, extend metres either side of the point of the
        /// line nearest the local origin, in the line's own direction.
        /// </summary>
        public static void CanonicalTo2Points(double a, double b, double c, double extend, ref CPointF A, ref CPointF B)
        {
            double n2 = a * a + b * b;
            if (n2 == 0)
            {
                return;
            }
            double n = Math.Sqrt(n2);
            double x0 = -a * c / n2;
            double y0 = -b * c / n2;
            double dx = b / n;
            double dy = -a / n;
            A = new CPointF((float)(x0 - extend * dx), (float)(y0 - extend * dy));
            B = new CPointF((float)(x0 + extend * dx), (float)(y0 + extend * dy));
        }
    }
}
