using _GnssUtils;
using System;
using System.Globalization;

namespace _SimuGPSsms
{
    /// <summary>
    /// All state is static, so every caller shares one simulated vehicle.
    /// </summary>
    public static class SimuGPSsms
    {
        static GnssUtils.pointD robot_NED = new GnssUtils.pointD(0, 0, 0);
        static float headingRadians_prev = 0; // heading in degrees, set in VehicleKinematics
        static float headingRadians = 0;
        static float distanceBetweenAxis = 5.0f;  //robot steer diameter [meters]
        static float Ts = 0.05f;    //sampling rate [sec] 

        static GnssUtils.pointD robot_NED_origin = new GnssUtils.pointD(0, 0, 0); //current simulated position in NED

        public static void SetDistanceBetweenAxis(float Distance) { distanceBetweenAxis = Distance; }

        private static byte NMEAchecksumCalc(char[] str)
        {
            byte checksum = 0;
            foreach (char c in str)
            {
                // Convert.ToByte throws OverflowException for any char above 255.
                checksum ^= Convert.ToByte(c);
            }

            return checksum;
        }

        /// <summary>
        /// Clears only the position; the heading carries over into the next run.
        /// </summary>
        public static void ResetPosition()
        {
            robot_NED_origin.x = 0;
            robot_NED_origin.y = 0;
            robot_NED_origin.z = 0;
        }

        public static string GetRMCfromSimulator(float speed_kph, float WheelAngle)
        {
            string RMCstring = "";
            double latitude_inDegMinSec, longitude_inDegMinSec, latitude, latitudeDMS, longitude, longitudeDMS;
            float knots;

            GnssUtils.LLApointD LLA = getNewPosition(speed_kph, WheelAngle);

            RMCstring = "$GNRMC,";
            latitude = LLA.Latitude;
            latitude_inDegMinSec = Math.Floor(Math.Abs(latitude));
            latitude_inDegMinSec *= 100;
            // Degrees become NMEA ddmm.mmmm: 45.5 gives 4500 + (4550 - 4500) * 60 / 100 =
            // 4530.0000. The sign is dropped and carried by the N/S letter.
            latitudeDMS = Math.Abs(latitude * 100) - latitude_inDegMinSec;
            latitudeDMS = latitudeDMS * 60 / 100;
            latitude_inDegMinSec = latitude_inDegMinSec + latitudeDMS;
            RMCstring += latitude_inDegMinSec.ToString("0000.0000", CultureInfo.InvariantCulture) + ",";

            if (latitude < 0)
            {
                RMCstring += "S,";
            }
            else
            {
                RMCstring += "N,";
            }

            longitude = LLA.Longitude;
            longitude_inDegMinSec = Math.Floor(Math.Abs(longitude));
            longitude_inDegMinSec *= 100;
            longitudeDMS = Math.Abs(longitude * 100) - longitude_inDegMinSec;
            longitudeDMS = longitudeDMS * 60 / 100;
            longitude_inDegMinSec = longitude_inDegMinSec + longitudeDMS;
            RMCstring += longitude_inDegMinSec.ToString("00000.0000", CultureInfo.InvariantCulture) + ",";

            if (longitude < 0)
            {
                RMCstring += "W,";
            }
            else
            {
                RMCstring += "E,";
            }

            // 1.852 km per nautical mile, so 18.52 km/h gives 010.000.
            knots = speed_kph / 1.852f;
            RMCstring += knots.ToString("000.000", CultureInfo.InvariantCulture) + ",";
            RMCstring += headingRadians_prev.ToString("000.0", CultureInfo.InvariantCulture);
            RMCstring += ",000000,000.0,E,M,";
            // The checksum covers the whole sentence between the leading '$' and the '*', the
            // fixed "$GPRMC,000000.09," prefix included, as the reader (NmeaUbloxComSms) checks it.
            RMCstring = "$GPRMC,000000.09," + RMCstring;
            byte rmcchecksum = NMEAchecksumCalc(RMCstring.Substring(1).ToCharArray());
            RMCstring = RMCstring + "*" + rmcchecksum.ToString("X2");

            return RMCstring;
        }

        private static GnssUtils.LLApointD getNewPosition(float speed_kph_Input, float WheelAngle_Input)
        {
            robot_NED_origin = VehicleKinematics(robot_NED_origin, speed_kph_Input, WheelAngle_Input);
            GnssUtils.LLApointD LLA = GnssUtils.SimulatorNEDtoLLA(robot_NED_origin);

            return LLA;
        }

        public static void LoadRef(GnssUtils.LLApointD LLAref)
        {
            GnssUtils.SIMULATORUpdateLLAref(LLAref);
        }



        static GnssUtils.pointD VehicleKinematics(GnssUtils.pointD pos, float speed_kph_Input, float WheelAngle_Input)
        {
            GnssUtils.pointD ReturnValue;
            float beta;
            float wheelAngle_radians;
            float angularVelocity_rad, robot_speed, Xpos_delta, Ypos_delta;

            // Flips the steering sign before the kinematic model uses it.
            WheelAngle_Input = -WheelAngle_Input;
            wheelAngle_radians = GnssUtils.toRadians(WheelAngle_Input);
            // With the half-axis-distance factor this reduces to atan(tan(angle) / 2), the slip
            // angle at the midpoint between the axes.
            beta = (float)(Math.Atan((distanceBetweenAxis / 2f) * (Math.Tan(wheelAngle_radians) / distanceBetweenAxis)));
            angularVelocity_rad = (speed_kph_Input / 3.6f) * (float)(Math.Tan(GnssUtils.toRadians(WheelAngle_Input)) * Math.Cos(beta) / distanceBetweenAxis);    //Angular Velocity in [rad/s]
            // A single wrap is enough only while one step turns by less than a full circle.
            headingRadians += angularVelocity_rad * Ts;
            if (headingRadians < 0)
            {
                headingRadians += (float)(Math.PI * 2);
            }
            else if (headingRadians > Math.PI * 2)
            {
                headingRadians -= (float)(Math.PI * 2);
            }
            // Turns the internal angle into a compass bearing as 90° minus the angle: 0 rad gives
            // 90.0 and π/2 gives 0.0.
            headingRadians_prev = GnssUtils.toDegree(((float)(Math.PI / 2) - (float)headingRadians));
            if (headingRadians_prev < 0)
            {
                headingRadians_prev += 360;
            }
            else if (headingRadians_prev > 360)
            {
                headingRadians_prev -= 360;
            }

            // 1/3.6 converts km/h to m/s, so 36 km/h gives 10 m/s.
            robot_speed = speed_kph_Input * 0.2777778f;    //convert from km/h to [m/s]
            Xpos_delta = robot_speed * (float)Math.Cos((float)headingRadians + beta);
            Ypos_delta = robot_speed * (float)Math.Sin((float)headingRadians + beta);


            double North = pos.y + (Xpos_delta * Ts);
            // The position advances by speed × Ts every call, so call once per 0.05 s sample.
            double East = pos.x + (Ypos_delta * Ts);
            // x holds East and y holds North, so line 144 reads North back from pos.y.
            ReturnValue = new GnssUtils.pointD(East, North, 0);
            return ReturnValue;
        }
    }
}
