/*
 * Reads NMEA text from a GNSS receiver over a serial port, parses the GGA and RMC sentences, and
 * turns the results into NMEA 2000 message structures. The DataReceived handler joins incoming
 * chunks into lines, checks each checksum and stores the latest GGA and RMC line in Rs232.
 * ProcessMsnGGA and ProcessMsnRMC parse those lines into the static GGA, RMC and LlaCurrent
 * holders, and the UpdateMsn2K methods then scale those values into the instance N2K fields, so a
 * Process call must come before the matching Update. Because the holders are static, every
 * component instance shares one parsed state. Sim keeps a reader over a .nus file in a fixed
 * folder under Setup.PathWorks and reports how far through it the reader is.
 */
namespace _NmeaUbloxComSms {
    using _GnssUtils;
    using _Nmea2KSoport;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.IO.Ports;
    using System.Text;

    [ToolboxBitmap(@"D:\Lormelix\Privator\Mapeador\SITEMA NUEVO\LIBRERIAS TERMINADAS\NmeaUbloxComSms\NmeaUbloxComV02\Antena5.bmp")]
    public class NmeaUbloxComSms : Component {
        /// <summary>
        /// Latest position shared by every instance; RMC sets latitude and longitude and clears
        /// altitude, then GGA fills altitude in.
        /// </summary>
        public static GnssUtils.LLApointD LlaCurrent;
        public Nmea2KSoport.N2K_GPS_COURSE_SPEED_GROUND_FAST_T N2K_GPS_COURSE_SPEED_GROUND_FAST_T1;
        private IContainer components = null;

        public SerialPort serialPort1;
        public Nmea2KSoport.N2K_GPS_POSITION_FAST_T N2K_GPS_POSITION_FAST_T1;
        public Nmea2KSoport.N2K_GPS_POSITION_DATA_T N2K_GPS_POSITION_DATA_T1 = new Nmea2KSoport.N2K_GPS_POSITION_DATA_T();

        public NmeaUbloxComSms() {
            this.InitializeComponent();
        }

        public NmeaUbloxComSms(IContainer container) {
            container.Add(this);
            this.InitializeComponent();
        }

        /// <summary>
        /// Fields are read by position: 1 time, 2 status, 3 and 4 latitude and hemisphere, 5 and 6
        /// longitude and hemisphere, 7 speed in knots, 8 course, 9 date. Any parse error ends the
        /// method silently, so values written before the failing field are kept and the later ones
        /// hold their previous values.
        /// </summary>
        public static void ProcessMsnRMC() {
            try {
                string frameRMCString = Rs232.FrameRMCString;
                string[] strArray = frameRMCString.Split(new char[] { ',' });
                RMC.Time = strArray[1];
                // Only "V" means a warning; any other status letter counts as valid.
                if (strArray[2] == "V") {
                    RMC.Status1 = StatusData.NavigationsReceverWarning;
                }
                else {
                    RMC.Status1 = StatusData.DataValid;
                }
                // Latitude comes as ddmm.mmmm, for example "4807.038" gives 48 + 7.038 / 60 =
                // 48.1173 degrees.
                double degrees = Convert.ToDouble(strArray[3].Substring(0, 2));
                double minutes = Convert.ToDouble(strArray[3].Substring(2), CultureInfo.InvariantCulture);
                RMC.Lat = degrees + (minutes / 60.0);
                if (strArray[4] == "S") {
                    RMC.Lat *= -1.0;
                }
                LlaCurrent.Latitude = RMC.Lat;
                string[] longitudeParts = strArray[5].Split(new char[] { '.' });
                // Longitude normally has three degree digits, which makes five digits before the
                // dot: "01131.000" gives 11 + 31 / 60 = 11.5167. Other widths are read with two
                // degree digits.
                if (longitudeParts[0].Length == 5) {
                    degrees = Convert.ToDouble(strArray[5].Substring(0, 3));
                    minutes = Convert.ToDouble(strArray[5].Substring(3), CultureInfo.InvariantCulture);
                }
                else {
                    degrees = Convert.ToDouble(strArray[5].Substring(0, 2));
                    minutes = Convert.ToDouble(strArray[5].Substring(2), CultureInfo.InvariantCulture);
                }
                RMC.Long = degrees + (minutes / 60.0);
                if (strArray[6] == "W") {
                    RMC.Long *= -1.0;
                }
                LlaCurrent.Longitude = RMC.Long;
                LlaCurrent.Altitude = 0.0;
                // Knots times 1.852 give km/h, so 10 knots are stored as 18.52.
                RMC.Speed = Convert.ToSingle(strArray[7], CultureInfo.InvariantCulture) * 1.852f;
                RMC.CourseOverGround = Convert.ToSingle(strArray[8], CultureInfo.InvariantCulture);
                RMC.Date = strArray[9];
            }
            catch { }
        }

        /// <summary>
        /// Adds CR LF to the command; when the port is closed the command is dropped with no error.
        /// </summary>
        public void SendCommandAsciiAbbre(string command) {
            if (this.serialPort1.IsOpen) {
                this.serialPort1.Write(command + "\r\n");
            }
        }

        public void UpdateMsn2KGCSGF() {
            // Degrees become radians in units of 1e-4, so 180 degrees give 31415.
            this.N2K_GPS_COURSE_SPEED_GROUND_FAST_T1.CourseOverGround = (ushort)(((RMC.CourseOverGround * 3.1415926535897931) / 180.0) * 10000.0);
            // Speed in km/h divided by 0.036 gives units of 0.01 m/s: 36 km/h becomes 1000, which
            // is 10 m/s.
            this.N2K_GPS_COURSE_SPEED_GROUND_FAST_T1.SpeedOverGround = (ushort)((RMC.Speed * 1000f) / 36f);
        }

        public static void ProcessMsnGSA() {
        }

        /// <summary>
        /// Runs on the serial port's event thread each time bytes arrive. Data is appended to
        /// Rs232.FrameBack and split on line feeds, so a sentence cut across two events is joined
        /// again before it is parsed.
        /// </summary>
        private void serialPort1_DataReceived(object sender, SerialDataReceivedEventArgs e) {
            string[] mSG;
            string str = string.Empty;
            int length = this.serialPort1.BytesToRead;
            byte[] buffer = new byte[length];
            string str2 = string.Empty;
            try {
                this.serialPort1.Read(buffer, 0, length);
                str2 = Encoding.UTF8.GetString(buffer, 0, buffer.Length);
                Rs232.FrameBack = Rs232.FrameBack + str2;
                mSG = Rs232.FrameBack.Split(new char[] { '\n' });
                // With a single piece no line feed has arrived yet, so the text stays buffered and
                // nothing is parsed.
                if (mSG.Length > 1) {
                    Rs232.ThereIsComunication = true;
                    // The last piece is the text after the final line feed, an incomplete
                    // sentence, kept for the next event.
                    Rs232.FrameBack = mSG[mSG.Length - 1];
                    for (int i = 0; i < (mSG.Length - 1); i++) {
                        byte num2 = _FuncionesRS232.CFuncionesRS232.ChecksumNMEAExtract(mSG[i]);
                        // The checksum carried in the sentence is compared with one computed from
                        // its text, which is parsed as a hex byte; any mismatch is only counted.
                        if (num2 == byte.Parse(_FuncionesRS232.CFuncionesRS232.ChecksumNMEAGenerar(mSG[i]), NumberStyles.HexNumber)) {
                            // A good sentence resets this counter, which other code can raise to
                            // detect a silent receiver.
                            Rs232.CheckComunication = 0;
                            string[] strArray = mSG[i].Split(new char[] { ',' });
                            // Skips the "$" and the two-letter talker ID, so "$GPGGA" and "$GNGGA"
                            // both give "GGA".
                            str = strArray[0].Substring(3, 3);
                            if (str == "GGA") {
                                // Only the newest line of each type is kept; the New flag tells a
                                // consumer that a fresh line waits for ProcessMsnGGA or
                                // ProcessMsnRMC.
                                Rs232.FrameGGAString = mSG[i];
                                Rs232.FrameGGANew = true;
                            }
                            if (str == "RMC") {
                                Rs232.FrameRMCString = mSG[i];
                                Rs232.FrameRMCNew = true;
                            }
                        }
                        else {
                            Rs232.CountErroresChecksum++;
                        }
                    }
                }
            }
            catch {
                // Read, decode or parse errors, such as an index fault in the loop, abandon the
                // rest of this chunk and are counted here.
                Rs232.CountErroresRs232++;
            }
        }

        /// <summary>
        /// Fields by position: 1 time, 2 to 5 position, 6 fix quality, 7 satellites, 8 HDOP, 9
        /// altitude, 11 geoid separation; field 10, the altitude unit, is not read.
        /// </summary>
        public static void ProcessMsnGGA() {
            try {
                string frameGGAString = Rs232.FrameGGAString;
                string[] strArray = frameGGAString.Split(new char[] { ',' });
                float num = Convert.ToSingle(strArray[1].Substring(0, 2));
                float num2 = Convert.ToSingle(strArray[1].Substring(2, 2));
                float num3 = Convert.ToSingle(strArray[1].Substring(4), CultureInfo.InvariantCulture);
                // hhmmss.ss becomes seconds of the day: "123519.00" gives 12*3600 + 35*60 + 19 =
                // 45319.
                GGA.TimeSeg = ((num * 60f) * 60f) + (num2 * 60f) + num3;
                // A receiver without a fix sends empty position fields: the position is skipped,
                // and the quality read below still tells that the fix is lost.
                try {
                    float num4 = Convert.ToSingle(strArray[2].Substring(0, 2));
                    num2 = Convert.ToSingle(strArray[2].Substring(2), CultureInfo.InvariantCulture);
                    GGA.Lat = num4 + (num2 / 60f);
                    if (strArray[3] == "S") {
                        GGA.Lat *= -1f;
                    }
                    // Unlike RMC, GGA longitude is always read with three degree digits.
                    num4 = Convert.ToSingle(strArray[4].Substring(0, 3));
                    num2 = Convert.ToSingle(strArray[4].Substring(3), CultureInfo.InvariantCulture);
                    GGA.Long = num4 + (num2 / 60f);
                    if (strArray[5] == "W") {
                        GGA.Long *= -1f;
                    }
                }
                catch { }
                // The quality number maps straight onto the Quality enum; a number with no case,
                // such as 3, ends in the default branch.
                GGA.Quality1 = (Quality)Convert.ToByte(strArray[6]);
                // SignAvailable is true only for standard, differential, RTK fixed, RTK float and
                // WAAS fixes; dead reckoning, manual, simulator, no fix and unknown values count
                // as no signal.
                switch (GGA.Quality1) {
                    case Quality.No_Fix_Invalid:
                        Status.SignAvailable = false;
                        GGA.Quality1Letter = "0";
                        break;

                    case Quality.StandardGPS_2D_3D:
                        Status.SignAvailable = true;
                        GGA.Quality1Letter = "E";
                        break;

                    case Quality.DifferentialGPS:
                        Status.SignAvailable = true;
                        GGA.Quality1Letter = "D";
                        break;

                    case Quality.RTKfixedSolution:
                        Status.SignAvailable = true;
                        GGA.Quality1Letter = "F";
                        break;

                    case Quality.RTKfloatSolution:
                        Status.SignAvailable = true;
                        GGA.Quality1Letter = "-";
                        break;

                    case Quality.DeadReckoningMode:
                        Status.SignAvailable = false;
                        GGA.Quality1Letter = "R";
                        break;

                    case Quality.ManualImputMode:
                        Status.SignAvailable = false;
                        GGA.Quality1Letter = "M";
                        break;

                    case Quality.SimulatorMode:
                        Status.SignAvailable = false;
                        GGA.Quality1Letter = "S";
                        break;

                    case Quality.Waas:
                        Status.SignAvailable = true;
                        GGA.Quality1Letter = "W";
                        break;

                    default:
                        Status.SignAvailable = false;
                        GGA.Quality1Letter = "?";
                        break;
                }
                if (!Status.SignAvailable) {
                    GGA.NumSV = 0;
                }
                // An empty field makes the conversion throw, which skips HDOP, altitude and geoid
                // separation as well.
                GGA.NumSV = Convert.ToByte(strArray[7]);
                GGA.HDOP = Convert.ToSingle(strArray[8], CultureInfo.InvariantCulture);
                GGA.Altitude = Convert.ToSingle(strArray[9], CultureInfo.InvariantCulture);
                LlaCurrent.Altitude = GGA.Altitude;
                GGA.GeoidalSeparation = Convert.ToSingle(strArray[11], CultureInfo.InvariantCulture);
            }
            catch { }
        }

        /// <summary>
        /// Disposes the container that owns serialPort1, along with the base component.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the port inside the component container and wires the receive handler; port
        /// settings and opening are left to the caller.
        /// </summary>
        private void InitializeComponent() {
            this.components = new Container();
            this.serialPort1 = new SerialPort(this.components);
            this.serialPort1.DataReceived += new SerialDataReceivedEventHandler(this.serialPort1_DataReceived);
        }

        /// <summary>
        /// Degrees times 1e7 give units of 1e-7 degree: 40.5 becomes 405000000. These values come
        /// from RMC, while UpdateMsn2KGPD uses the GGA position.
        /// </summary>
        public void UpdateMsn2KGPF() {
            this.N2K_GPS_POSITION_FAST_T1.Latitude = (int)(RMC.Lat * 10000000.0);
            this.N2K_GPS_POSITION_FAST_T1.Longitude = (int)(RMC.Long * 10000000.0);
        }

        /// <summary>
        /// Builds the full position message from the GGA values and the RMC date; any failure
        /// leaves the fields set so far and skips the rest.
        /// </summary>
        public void UpdateMsn2KGPD() {
            try {
                this.N2K_GPS_POSITION_DATA_T1.SID = 0;
                if (RMC.Date != null) {
                    // RMC date is ddmmyy; the year is 2000 plus the last two digits, and the date
                    // is then counted in days from the first day of 1970.
                    DateTime time2 = new DateTime(0x7d0 + Convert.ToInt32(RMC.Date.Substring(4, 2)), Convert.ToInt32(RMC.Date.Substring(2, 2)), Convert.ToInt32(RMC.Date.Substring(0, 2)));
                    DateTime time3 = new DateTime(0x7b2, 1, 1);
                    TimeSpan span = (TimeSpan) (time2 - time3);
                    this.N2K_GPS_POSITION_DATA_T1.PosDate = (ushort) span.Days;
                }
                // Seconds of the day become units of 0.0001 s: 12:00:00, which is 43200 s, becomes
                // 432000000.
                this.N2K_GPS_POSITION_DATA_T1.PosTime = (uint)(GGA.TimeSeg * 10000f);
                // Latitude and longitude are 64-bit values in 1e-16 degrees, split in two words.
                long latitude = (long)(GGA.Lat * 1E+16);
                long longitude = (long)(GGA.Long * 1E+16);
                // The low word keeps the bottom 32 bits unsigned, and the high word is the signed
                // upper 32 bits.
                this.N2K_GPS_POSITION_DATA_T1.LatitudeLow = (uint)latitude;
                this.N2K_GPS_POSITION_DATA_T1.LatitudeHigh = (int)(latitude >> 32);
                this.N2K_GPS_POSITION_DATA_T1.LongitudeLow = (uint)longitude;
                this.N2K_GPS_POSITION_DATA_T1.LongitudeHigh = (int)(longitude >> 32);
                this.N2K_GPS_POSITION_DATA_T1.AltitudeLow = (uint)(GGA.Altitude * 1000000.0);
                this.N2K_GPS_POSITION_DATA_T1.AltitudeHigh = (int)(GGA.Altitude / 4294.97);
                // The GGA quality number goes in the upper four bits, so RTK fixed (4) becomes
                // 0x40.
                this.N2K_GPS_POSITION_DATA_T1.TypeOfSystem_GNSSMethod = (byte)(((byte)GGA.Quality1) << 4);
                this.N2K_GPS_POSITION_DATA_T1.GNSSIntegrity_Rvd = Nmea2KSoport.GNSS_INTEGRITY_E.SAFE;
                this.N2K_GPS_POSITION_DATA_T1.NumberOfSVs = GGA.NumSV;
                // HDOP is sent in hundredths, so 1.25 becomes 125; geoid separation below is also
                // scaled by 100.
                this.N2K_GPS_POSITION_DATA_T1.HDOP = (short)(GGA.HDOP * 100f);
                this.N2K_GPS_POSITION_DATA_T1.PDOP = 0;
                this.N2K_GPS_POSITION_DATA_T1.GeoidalSeparation = (int)(GGA.GeoidalSeparation * 100f);
                this.N2K_GPS_POSITION_DATA_T1.NumberOfReferenceStations = 0;
                this.N2K_GPS_POSITION_DATA_T1.ReferenceStationType1_ReferenceStationID1 = 0;
                this.N2K_GPS_POSITION_DATA_T1.AgeOfDGNSSCorrections1 = 0;
                this.N2K_GPS_POSITION_DATA_T1.ReferenceStationTypeN_ReferenceStationIDN = 0;
                this.N2K_GPS_POSITION_DATA_T1.AgeOfDGNSSCorrectionsN = 0;
            }
            catch {
            }
        }

        /// <summary>
        /// Static holder for the last parsed GGA sentence; the struct is never instantiated for its
        /// data, and every field is shared by all component instances.
        /// </summary>
        public struct GGA {
            public static float TimeSeg;
            public static float Lat;
            public static float Long;
            public static NmeaUbloxComSms.Quality Quality1;
            /// <summary>
            /// Starts at "0", the no-fix letter, until a GGA sentence has been parsed.
            /// </summary>
            public static string Quality1Letter = "0";
            public static byte NumSV;
            public static float HDOP;
            public static float Altitude;
            public static float GeoidalSeparation;
        }

        /// <summary>
        /// Shared serial state: the partial-line buffer, the newest GGA and RMC lines with their
        /// New flags, and error counters.
        /// </summary>
        public struct Rs232 {
            public static int CountErroresChecksum;
            public static int CountErroresRs232;
            public static int CuentaFirstMessage = 3;
            public static bool FirstMessage = true;
            public static string FrameGGAString;
            public static string FrameRMCString;
            public static string FrameGSAString;
            public static bool FrameGGANew = false;
            public static bool FrameRMCNew = false;
            public static bool FrameGSANew = false;
            public static int CheckComunication = 0;
            public static bool ThereIsComunication = false;
            /// <summary>
            /// Holds text received after the last line feed until the rest of that sentence
            /// arrives.
            /// </summary>
            public static string FrameBack = string.Empty;
        }

        /// <summary>
        /// Replay state: a reader over a .nus file, its name and a message count.
        /// </summary>
        public static class Sim {
            public static bool Enable;
            public static bool AutoRef;
            private static bool EventEndFile_Var;
            public static int MsnCount;
            public static StreamReader StreamReaderVar;
            private static bool wasStreamAvailable;
            public static string fileName;
            public static bool EventEndFile {
                get {
                    return EventEndFile_Var;
                }
                set {
                    EventEndFile_Var = value;
                }
            }
            static Sim() {
                Enable = false;
                EventEndFile_Var = false;
                MsnCount = 0;
                wasStreamAvailable = false;
                fileName = string.Empty;
            }

            /// <summary>
            /// Rewinds the underlying stream and clears the count; with no reader loaded the error
            /// is swallowed and nothing changes.
            /// </summary>
            public static void Reset() {
                try {
                    StreamReaderVar.BaseStream.Position = 0L;
                    MsnCount = 0;
                }
                catch {
                }
            }

            /// <summary>
            /// Opens PathWorks\Data\NmeaSimulative\&lt;name&gt;.nus. With ToForce the file is
            /// opened again even if a reader exists; without it a loaded reader is kept, fileName
            /// is not changed and true is returned. If the file is missing, false is returned and
            /// Enable keeps its value.
            /// </summary>
            public static bool LoadFileForSimulator(string FileName, bool ToForce) {
                bool flag = false;
                if (ToForce) {
                    fileName = FileName;
                    flag = File.Exists((Setup.PathWorks + @"\Data\NmeaSimulative\" + fileName) + ".nus");
                    if (flag) {
                        StreamReaderVar = new StreamReader((Setup.PathWorks + @"\Data\NmeaSimulative\" + fileName) + ".nus");
                        MsnCount = 0;
                        Enable = true;
                    }
                }
                else if (StreamReaderVar == null) {
                    fileName = FileName;
                    flag = File.Exists((Setup.PathWorks + @"\Data\NmeaSimulative\" + fileName) + ".nus");
                    if (flag) {
                        StreamReaderVar = new StreamReader((Setup.PathWorks + @"\Data\NmeaSimulative\" + fileName) + ".nus");
                        MsnCount = 0;
                        Enable = true;
                    }
                }
                else {
                    flag = true;
                }
                return flag;
            }

            /// <summary>
            /// Without a reader it reports 0 of 1, so a caller dividing Position by Length gets 0
            /// rather than a division by zero.
            /// </summary>
            public static void GetInfoStream(out long Position, out long Length) {
                try {
                    Position = StreamReaderVar.BaseStream.Position;
                    Length = StreamReaderVar.BaseStream.Length;
                }
                catch {
                    Position = 0L;
                    Length = 1L;
                }
            }

            /// <summary>
            /// Percent read, truncated: 250 bytes of 1000 give 25; -1 means no reader.
            /// </summary>
            public static int GetInfoStreamPorcent() {
                try {
                    int num = (int)(100f * (((float)StreamReaderVar.BaseStream.Position) / ((float)StreamReaderVar.BaseStream.Length)));
                    return num;
                }
                catch {
                    return -1;
                }
            }
        }

        /// <summary>
        /// SignAvailable is set by ProcessMsnGGA from the fix quality.
        /// </summary>
        public static class Status {
            public static bool SignAvailable;
            public static bool ReferenceActive;
            static Status() {
            }

            public static void Update() {
            }
        }

        /// <summary>
        /// The numbers match the GGA quality field; UpdateMsn2KGPD relies on them when it packs the
        /// method bits.
        /// </summary>
        public enum Quality : byte {
            No_Fix_Invalid = 0,
            StandardGPS_2D_3D = 1,
            DifferentialGPS = 2,
            RTKfixedSolution = 4,
            RTKfloatSolution = 5,
            Waas = 9,
            DeadReckoningMode = 6,
            ManualImputMode = 7,
            SimulatorMode = 8
        }

        /// <summary>
        /// Static holder for the last parsed RMC sentence; Time and Date keep the raw hhmmss.ss and
        /// ddmmyy text for TimeByItem and UpdateMsn2KGPD.
        /// </summary>
        public struct RMC {
            public static string Time;
            /// <summary>
            /// Set only by TimeByItem.UpdateInfo, not by ProcessMsnRMC.
            /// </summary>
            public static float TimeSeg;
            public static NmeaUbloxComSms.StatusData Status1;
            public static double Lat;
            public static double Long;
            public static float Speed;
            public static float CourseOverGround;
            public static string Date;
        }

        public static class Setup {
            public static string PathWorks;
        }

        public enum StatusData : byte {
            NavigationsReceverWarning = 0,
            DataValid = 1
        }

        /// <summary>
        /// Splits the last RMC time and date into separate numbers; it has to run after
        /// ProcessMsnRMC.
        /// </summary>
        public struct TimeByItem {
            public static int Anio;
            public static int Mes;
            public static int Dia;
            public static int Hora;
            public static int Min;
            public static int Seg;
            public static void UpdateInfo() {
                try {
                    float num = Convert.ToSingle(NmeaUbloxComSms.RMC.Time.Substring(0, 2));
                    float num2 = Convert.ToSingle(NmeaUbloxComSms.RMC.Time.Substring(2, 2));
                    // Seconds can have a fraction: "120530.50" gives Hora 12, Min 5, Seg 30 after
                    // truncation, and TimeSeg 43530.5.
                    float num3 = Convert.ToSingle(NmeaUbloxComSms.RMC.Time.Substring(4), CultureInfo.InvariantCulture);
                    Hora = (ushort)num;
                    Min = (ushort)num2;
                    Seg = (ushort)num3;
                    NmeaUbloxComSms.RMC.TimeSeg = ((num * 60f) * 60f) + (num2 * 60f) + num3;
                    // The two-digit year gets "20" in front, so "24" becomes 2024; with no date
                    // yet the error is swallowed after the time fields are set.
                    string str = "20" + NmeaUbloxComSms.RMC.Date.Substring(4, 2).ToString();
                    string s = NmeaUbloxComSms.RMC.Date.Substring(2, 2);
                    string str3 = NmeaUbloxComSms.RMC.Date.Substring(0, 2);
                    Anio = Convert.ToUInt16(str);
                    Mes = Convert.ToUInt16(s);
                    Dia = Convert.ToUInt16(str3);
                }
                catch { }
            }
        }
    }
}
