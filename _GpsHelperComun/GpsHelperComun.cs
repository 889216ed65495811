using System;
using System.Collections.Generic;
using TypesPoint;
using _GnssUtils;
using _GeometryGuaja;

namespace _GpsHelperComun
{
    /// <summary>
    /// The GPS state the whole program reads, fed by the main window from whichever receiver is in
    /// use (NmeaUbloxComSms NMEA or the NMEA 2000 data of the steering controller): link and fix status, speed,
    /// course, and the position in local metres (x = east, y = north) from the job's reference
    /// point Setup.LLAref, with the antenna, roll and controller corrections applied.
    /// </summary>
    public static class GpsHelperComun
    {
        public static class Status
        {
            public static bool ThereIsComm;
            // Ticks since the last message; the main window drops ThereIsComm after 3.
            public static int ThereIsCommCount;
            public static bool SignAvailable;
            public static string QualityLetter = "0";
            public static byte NumSV;
            public static float HDOP;
            public static bool ReferenceActive;

            /// <summary>
            /// Fix quality as the GGA digit (the NMEA 2000 GNSS method uses the same numbers).
            /// Only real fixes (GPS, DGPS, RTK fixed/float, WAAS) count as signal, as NmeaUbloxComSms does.
            /// </summary>
            public static void QualityUpdate(byte quality)
            {
                switch (quality)
                {
                    case 1: QualityLetter = "E"; SignAvailable = true; break;
                    case 2: QualityLetter = "D"; SignAvailable = true; break;
                    case 4: QualityLetter = "F"; SignAvailable = true; break;
                    case 5: QualityLetter = "-"; SignAvailable = true; break;
                    case 9: QualityLetter = "W"; SignAvailable = true; break;
                    case 6: QualityLetter = "R"; SignAvailable = false; break;
                    case 7: QualityLetter = "M"; SignAvailable = false; break;
                    case 8: QualityLetter = "S"; SignAvailable = false; break;
                    case 0: QualityLetter = "0"; SignAvailable = false; break;
                    default: QualityLetter = "?"; SignAvailable = false; break;
                }
            }
        }

        /// <summary>
        /// Speed in km/h. The flags are set by the main window from Value.
        /// </summary>
        public static class Speed
        {
            static float value;
            public static bool IsUpperTo0_5Km;
            public static bool IsUpperTo2Km;
            public static bool IsLowerTo0_35Km;

            public static float Value
            {
                get { return value; }
                set { Speed.value = value; Average.Add(value); }
            }

            // Mean of the last 10 speeds.
            public static class Average
            {
                static readonly List<float> last = new List<float>();
                public static float Value;

                internal static void Add(float v)
                {
                    last.Add(v);
                    if (last.Count > 10)
                    {
                        last.RemoveAt(0);
                    }
                    float sum = 0;
                    foreach (float s in last)
                    {
                        sum += s;
                    }
                    Value = sum / last.Count;
                }
            }
        }

        /// <summary>
        /// Course in degrees (0 = north, clockwise). It is only taken while moving: standing still
        /// the GPS course is noise, so the last one is kept.
        /// </summary>
        public static class Heading
        {
            public static float ValueDegree;
            // Mean of the last Setup.Degree.AverageCountMap courses, for the map and the guides.
            public static float ValueMapDegreeAv;
            static readonly List<float> last = new List<float>();

            public static void Update(float degree, bool moving)
            {
                if (!moving)
                {
                    return;
                }
                if (Setup.Degree.EnableWithSpeed && Speed.Value < Setup.Degree.SpeedMin)
                {
                    return;
                }
                ValueDegree = degree;
                last.Add(degree);
                while (last.Count > Math.Max(Setup.Degree.AverageCountMap, 1))
                {
                    last.RemoveAt(0);
                }
                // Mean of unit vectors, so 359° and 1° average to 0°.
                double s = 0, c = 0;
                foreach (float d in last)
                {
                    s += Math.Sin(d * Math.PI / 180.0);
                    c += Math.Cos(d * Math.PI / 180.0);
                }
                ValueMapDegreeAv = (float)((Math.Atan2(s, c) * 180.0 / Math.PI + 360.0) % 360.0);
            }
        }

        static CPointF pointRaw;
        static CPointF offsetAntenna;
        static CPointF offsetRoll;
        static CPointF offsetIntegral;
        static GnssUtils.LLApointD llaLast;
        static bool llaReceived;

        /// <summary>
        /// New antenna position: its local point, with this fix's corrections not yet applied.
        /// </summary>
        public static void UpdatePoint(GnssUtils.LLApointD lla)
        {
            llaLast = lla;
            llaReceived = true;
            GnssUtils.pointD ned = GnssUtils.LLAtoNED_LLAref(lla, Setup.LLAref);
            pointRaw = new CPointF((float)ned.y, (float)ned.x);
            offsetAntenna = new CPointF();
            offsetRoll = new CPointF();
            offsetIntegral = new CPointF();
        }

        // The lateral offsets are measured to the right of the course.
        static CPointF Right(float meters)
        {
            return GeometryGua.GetNewPointOrgAngleLong(new CPointF(), Heading.ValueMapDegreeAv + 90f, meters);
        }

        /// <summary>
        /// The antenna mounted off the machine's centre line: the centre is the same distance to
        /// the other side.
        /// </summary>
        public static class OffsetAnntena
        {
            public static void Update()
            {
                offsetAntenna = Right(-Setup.OffsetAntena);
            }
        }

        /// <summary>
        /// A roll of r radians leans the antenna, AntennaHight above the ground, sideways by
        /// AntennaHight·sin r; the ground point is that much back.
        /// </summary>
        public static class OffsetRoll
        {
            public static void Update(float rollRad)
            {
                offsetRoll = Setup.RollEnable ? Right(-(float)(Setup.AntennaHight * Math.Sin(rollRad))) : new CPointF();
            }
        }

        /// <summary>
        /// East/north corrections computed by the steering controller.
        /// </summary>
        public static class OffsetIntegral
        {
            public static void Update(float east, float north)
            {
                offsetIntegral = new CPointF(east, north);
            }
        }

        public static class Points
        {
            // The machine's point.
            public static CPointF End;
            // The implement's point (End moved by the implement offset).
            public static CPointF Aux;

            public static void GetPointFull()
            {
                Set(Add(pointRaw, offsetAntenna));
            }

            public static void GetPointAutoDriveFull()
            {
                Set(Add(Add(Add(pointRaw, offsetAntenna), offsetRoll), offsetIntegral));
            }

            // Direct drive trusts the antenna geometry only: no controller corrections.
            public static void GetPointDirectDriveFull()
            {
                Set(Add(Add(pointRaw, offsetAntenna), offsetRoll));
            }

            static void Set(CPointF p)
            {
                End = p;
                Aux = Add(p, Right(Setup.OffsetImplement));
            }

            static CPointF Add(CPointF a, CPointF b)
            {
                return new CPointF(a.X + b.X, a.Y + b.Y);
            }
        }

        public static class Setup
        {
            public static float AntennaHight;
            // The job's origin: local points are metres from here.
            public static GnssUtils.LLApointD LLAref;
            internal static float OffsetAntena;
            internal static float OffsetImplement;
            internal static bool RollEnable;

            public static class Degree
            {
                public static bool EnableWithSpeed;
                public static float SpeedMin;
                public static int AverageCountMap = 1;
                public static int AverageCountPilot = 1;
            }

            public static void SetOffsetAntena(float meters)
            {
                OffsetAntena = meters;
            }

            public static void SetOffsetImplement(float meters)
            {
                OffsetImplement = meters;
            }

            public static void SetRollEnable(bool enable)
            {
                RollEnable = enable;
            }

            /// <summary>
            /// The last position received becomes the origin. Before any position has been
            /// handed over (the simulator sets the reference from its first sentence) the
            /// receiver's own last position is used.
            /// </summary>
            public static void SetPointReference()
            {
                LLAref = llaReceived ? llaLast : _NmeaUbloxComSms.NmeaUbloxComSms.LlaCurrent;
                Status.ReferenceActive = true;
            }

            // The origin as (longitude, latitude), the order the maps use.
            public static CPointD GetPointRefCPoint()
            {
                return new CPointD(LLAref.Longitude, LLAref.Latitude);
            }
        }

        /// <summary>
        /// GPS date and time (UTC).
        /// </summary>
        public static class TimeByItem
        {
            public static int Anio;
            public static int Mes;
            public static int Dia;
            public static int Hora;
            public static int Min;
            public static int Seg;

            public static void UpdateInfo(int anio, int mes, int dia, int hora, int min, int seg)
            {
                Anio = anio;
                Mes = mes;
                Dia = dia;
                Hora = hora;
                Min = min;
                Seg = seg;
            }

            /// <summary>
            /// NMEA 2000: days since 1970-01-01 and time of day in units of 0.1 ms.
            /// </summary>
            public static void UpdateInfo(ushort posDate, uint posTime)
            {
                DateTime t = new DateTime(1970, 1, 1).AddDays(posDate).AddTicks(posTime * 1000L);
                UpdateInfo(t.Year, t.Month, t.Day, t.Hour, t.Minute, t.Second);
            }
        }
    }
}
