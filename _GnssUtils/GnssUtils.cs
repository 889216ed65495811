using System;

namespace _GnssUtils
{
    // Geodesy of the guidance: positions in latitude/longitude/altitude and local North-East-Down
    // offsets in metres around a reference. The local frame uses the WGS84 radii of curvature at
    // the reference latitude, so LLA -> NED -> LLA gives back the same point.
    public static class GnssUtils
    {
        // Latitude and longitude in degrees, altitude in metres. A struct: callers keep it in
        // static fields and set its members in place.
        public struct LLApointD
        {
            public double Latitude;
            public double Longitude;
            public double Altitude;

            public LLApointD(double latitude, double longitude, double altitude)
            {
                Latitude = latitude;
                Longitude = longitude;
                Altitude = altitude;
            }
        }

        // Local offset in metres: x = North, y = East, z = Down.
        public struct pointD
        {
            public double x;
            public double y;
            public double z;

            public pointD(double x, double y, double z)
            {
                this.x = x;
                this.y = y;
                this.z = z;
            }
        }

        const double SemiMajorAxis = 6378137.0;
        const double Eccentricity2 = 6.69437999014e-3;

        // Reference of the in-product GPS simulator (SimuGPSsms).
        static LLApointD simulatorLLAref;

        public static float toRadians(float degrees)
        {
            return (float)(degrees * Math.PI / 180.0);
        }

        public static float toDegree(float radians)
        {
            return (float)(radians * 180.0 / Math.PI);
        }

        // NED offset of a point from the reference.
        public static pointD LLAtoNED_LLAref(LLApointD point, LLApointD reference)
        {
            double metresPerRadLat, metresPerRadLong;
            MetresPerRadian(reference, out metresPerRadLat, out metresPerRadLong);
            return new pointD(
                (point.Latitude - reference.Latitude) * Math.PI / 180.0 * metresPerRadLat,
                (point.Longitude - reference.Longitude) * Math.PI / 180.0 * metresPerRadLong,
                reference.Altitude - point.Altitude);
        }

        public static void SIMULATORUpdateLLAref(LLApointD reference)
        {
            simulatorLLAref = reference;
        }

        // Position of a NED offset from the simulator reference.
        public static LLApointD SimulatorNEDtoLLA(pointD ned)
        {
            double metresPerRadLat, metresPerRadLong;
            MetresPerRadian(simulatorLLAref, out metresPerRadLat, out metresPerRadLong);
            return new LLApointD(
                simulatorLLAref.Latitude + ned.x / metresPerRadLat * 180.0 / Math.PI,
                simulatorLLAref.Longitude + ned.y / metresPerRadLong * 180.0 / Math.PI,
                simulatorLLAref.Altitude - ned.z);
        }

        // Metres per radian of latitude (meridian radius) and of longitude (prime vertical
        // radius times cos(latitude)) at the reference.
        static void MetresPerRadian(LLApointD reference, out double perRadLat, out double perRadLong)
        {
            double lat = reference.Latitude * Math.PI / 180.0;
            double sin = Math.Sin(lat);
            double w = Math.Sqrt(1.0 - Eccentricity2 * sin * sin);
            double primeVertical = SemiMajorAxis / w;
            double meridian = SemiMajorAxis * (1.0 - Eccentricity2) / (w * w * w);
            perRadLat = meridian + reference.Altitude;
            perRadLong = (primeVertical + reference.Altitude) * Math.Cos(lat);
        }
    }
}
