namespace _Nmea2KSoport
{
    // NMEA 2000 GNSS messages the terminal re-broadcasts on the CAN bus (filled by NmeaUbloxComSms from the
    // serial GPS). Structs: the callers keep them in fields and pass copies or refs.
    public class Nmea2KSoport
    {
        // PGN 129026, COG & SOG rapid update.
        public struct N2K_GPS_COURSE_SPEED_GROUND_FAST_T
        {
            public ushort CourseOverGround;  // rad * 1e4
            public ushort SpeedOverGround;   // m/s * 100
        }

        // PGN 129025, position rapid update.
        public struct N2K_GPS_POSITION_FAST_T
        {
            public int Latitude;   // degrees * 1e7
            public int Longitude;  // degrees * 1e7
        }

        // Integrity field of PGN 129029 (NMEA 2000: 0 no checking, 1 safe, 2 caution).
        public enum GNSS_INTEGRITY_E : byte
        {
            SAFE = 1,
        }

        // PGN 129029, GNSS position data.
        public struct N2K_GPS_POSITION_DATA_T
        {
            public byte SID;
            public ushort PosDate;   // days since 1970-01-01
            public uint PosTime;     // seconds since midnight * 1e4
            public uint LatitudeLow;
            public int LatitudeHigh;
            public uint LongitudeLow;
            public int LongitudeHigh;
            public uint AltitudeLow;
            public int AltitudeHigh;
            public byte TypeOfSystem_GNSSMethod;
            public GNSS_INTEGRITY_E GNSSIntegrity_Rvd;
            public byte NumberOfSVs;
            public short HDOP;
            public short PDOP;
            public int GeoidalSeparation;
            public byte NumberOfReferenceStations;
            public ushort ReferenceStationType1_ReferenceStationID1;
            public ushort AgeOfDGNSSCorrections1;
            public ushort ReferenceStationTypeN_ReferenceStationIDN;
            public ushort AgeOfDGNSSCorrectionsN;
        }
    }
}
