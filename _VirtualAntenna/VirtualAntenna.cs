using System;
using System.Collections.Generic;
using TypesPoint;
using _GeometryGuaja;

namespace _VirtualAntenna
{
    /// <summary>
    /// A point OffsetVertical metres behind the antenna that follows the antenna's track the way a
    /// towed implement follows the tractor: each new antenna position pulls it along the line
    /// joining them, so it cuts inside turns. Its azimuth (from the point to the antenna) is the
    /// machine's orientation whatever the direction of travel; the main window compares it with
    /// the GPS course to detect reversing. A negative offset puts the point ahead of the antenna
    /// along the course.
    /// </summary>
    public static class VirtualAntenna
    {
        public static class Setup
        {
            public static float OffsetVertical;
            public static int SpeedAngularAverageCount = 1;
            public static float FactorAjustmentSpeedAngular = 1;
            public static int ResuAzimutRadAverageCount = 1;
        }

        public static class Status
        {
            public static bool IsValid;
        }

        public static CPointF ResuPoint;
        public static float ResuAzimutRad;
        public static float ResuAzimutGrade;
        // Turn rate of ResuAzimutRad in rad/s, times FactorAjustmentSpeedAngular.
        public static float SpeedAngular;

        static CPointF lastAntenna;
        static bool haveAntenna;
        static readonly List<float> azimuths = new List<float>();
        static readonly List<float> rates = new List<float>();
        static float lastAzimuth;
        static int lastRateTick;

        public static void ResetVirtualAntenna()
        {
            Status.IsValid = false;
            haveAntenna = false;
            azimuths.Clear();
            rates.Clear();
            SpeedAngular = 0;
        }

        /// <summary>
        /// reverse (travelling backwards) is not needed: the point is pulled along the line
        /// joining it to the antenna either way.
        /// </summary>
        public static void UpdatePoint(CPointF antenna, bool reverse)
        {
            if (!haveAntenna)
            {
                lastAntenna = antenna;
                haveAntenna = true;
                return;
            }
            // The first move (at least 0.2 m) gives the course the point starts behind.
            if (!Status.IsValid && GeometryGua.GetDistanceTwoAbsPointF(lastAntenna, antenna) < 0.2)
            {
                return;
            }
            float course = GeometryGua.GetRadianFromTwoPoint(lastAntenna, antenna);
            // Once placed, a point behind is pulled along the line joining it to the antenna.
            bool trail = Setup.OffsetVertical > 0 && Status.IsValid;
            float azimuth = trail ? GeometryGua.GetRadianFromTwoPoint(ResuPoint, antenna) : course;
            ResuPoint = GeometryGua.GetNewPointOrgRadLong(antenna, azimuth, -Setup.OffsetVertical);
            ResuAzimutRad = Average(azimuths, azimuth, Setup.ResuAzimutRadAverageCount);
            ResuAzimutGrade = (float)((ResuAzimutRad * 180.0 / Math.PI + 360.0) % 360.0);
            lastAntenna = antenna;
            Status.IsValid = true;
        }

        /// <summary>
        /// Turn rate since the previous call.
        /// </summary>
        public static void UpdateSpeedAngular()
        {
            int tick = Environment.TickCount;
            if (lastRateTick != 0 && tick != lastRateTick)
            {
                double d = ResuAzimutRad - lastAzimuth;
                d = Math.Atan2(Math.Sin(d), Math.Cos(d));
                rates.Add((float)(d / ((tick - lastRateTick) / 1000.0)));
                while (rates.Count > Math.Max(Setup.SpeedAngularAverageCount, 1))
                {
                    rates.RemoveAt(0);
                }
                float sum = 0;
                foreach (float r in rates)
                {
                    sum += r;
                }
                SpeedAngular = sum / rates.Count * Setup.FactorAjustmentSpeedAngular;
            }
            lastAzimuth = ResuAzimutRad;
            lastRateTick = tick;
        }

        // Mean direction of the last count angles (as unit vectors, so 359° and 1° give 0°).
        static float Average(List<float> list, float value, int count)
        {
            list.Add(value);
            while (list.Count > Math.Max(count, 1))
            {
                list.RemoveAt(0);
            }
            double s = 0, c = 0;
            foreach (float a in list)
            {
                s += Math.Sin(a);
                c += Math.Cos(a);
            }
            return (float)Math.Atan2(s, c);
        }
    }
}
