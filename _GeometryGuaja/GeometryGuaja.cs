using System;
using TypesPoint;

namespace _GeometryGuaja
{
    /// <summary>
    /// Plane geometry of the guidance maps, in local metres (X = east, Y = north). Headings are
    /// measured clockwise from north, so a heading h points along (sin h, cos h): the offsets
    /// w·(sin(h + π/2), cos(h + π/2)) used by the guidance code are then perpendicular to the line.
    /// </summary>
    public static class GeometryGua
    {
        /// <summary>
        /// Heading from a to b in radians, clockwise from north, in (−π, π].
        /// </summary>
        public static float GetRadianFromTwoPoint(CPointF a, CPointF b)
        {
            return (float)Math.Atan2(b.X - a.X, b.Y - a.Y);
        }

        /// <summary>
        /// Same heading in degrees, 0 to 360.
        /// </summary>
        public static float GetGradesFromTwoPoint(CPointF a, CPointF b)
        {
            double g = Math.Atan2(b.X - a.X, b.Y - a.Y) * 180.0 / Math.PI;
            if (g < 0)
            {
                g += 360.0;
            }
            return (float)g;
        }

        public static double GetDistanceTwoAbsPointF(CPointF a, CPointF b)
        {
            double dx = b.X - a.X;
            double dy = b.Y - a.Y;
            return Math.Sqrt(dx * dx + dy * dy);
        }

        /// <summary>
        /// Moves end outward by d along the direction from → end.
        /// </summary>
        public static CPointF GetNewPointToExtend(CPointF from, CPointF end, float d)
        {
            return GetNewPointOrgRadLong(end, GetRadianFromTwoPoint(from, end), d);
        }

        public static CPointF GetNewPointOrgRadLong(CPointF org, float rad, float len)
        {
            return new CPointF((float)(org.X + len * Math.Sin(rad)), (float)(org.Y + len * Math.Cos(rad)));
        }

        /// <summary>
        /// Point len metres ahead of org along a heading given in degrees.
        /// </summary>
        public static CPointF GetNewPointOrgAngleLong(CPointF org, float angleDeg, float len)
        {
            return GetNewPointOrgRadLong(org, (float)ConvertGradesToRad(angleDeg), len);
        }

        /// <summary>
        /// Point len metres behind org, the heading reversed.
        /// </summary>
        public static CPointF GetNewPointOrgAngleInvLong(CPointF org, float angleDeg, float len)
        {
            return GetNewPointOrgRadLong(org, (float)ConvertGradesToRad(angleDeg), -len);
        }

        /// <summary>
        /// Turn at b on the way a → b → c, as an absolute angle between 0 and π.
        /// </summary>
        public static float GetDeltaAbsRadThreePoint(CPointF a, CPointF b, CPointF c)
        {
            double d = GetRadianFromTwoPoint(b, c) - GetRadianFromTwoPoint(a, b);
            while (d > Math.PI)
            {
                d -= 2 * Math.PI;
            }
            while (d < -Math.PI)
            {
                d += 2 * Math.PI;
            }
            return (float)Math.Abs(d);
        }

        public static double ConvertGradesToRad(double grades)
        {
            return grades * Math.PI / 180.0;
        }

        public static class Angle
        {
            /// <summary>
            /// Smallest difference between two headings in degrees, 0 to 180.
            /// </summary>
            public static float GetDeltaDegreed360FromTwoAngleAbs(float a, float b)
            {
                float d = Math.Abs(a - b) % 360f;
                return d > 180f ? 360f - d : d;
            }

            /// <summary>
            /// The opposite heading, 0 to 360.
            /// </summary>
            public static float InvertAngle360(float a)
            {
                return ((a + 180f) % 360f + 360f) % 360f;
            }
        }
    }
}
