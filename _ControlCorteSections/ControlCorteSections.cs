/*
 * Puts a row of clickable section buttons on a panel and exchanges "$PLCTES" sentences with an
 * external module over a serial port. Each outgoing sentence is the text up to '*', followed by
 * the checksum from CFuncionesRS232.ChecksumNMEAGenerar and a carriage return, and is written only
 * while the port is open. serialPort1_DataReceived cuts incoming bytes into lines, checks each
 * checksum, and parks recognised lines in the static ReceivedMessages fields with a pending flag.
 * The host must then call ProccesMsnReceived or ProccesMsnReceived36_03, which parse the parked
 * lines into InfoModule, InfoMain, Fail and InfoTestReceived and raise the play, stop and
 * mode-change events. StatusRs232 counts sends made without a valid reply in between, so it can
 * report a dead link.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;
using System.ComponentModel;
using System.Collections.Generic;
using System.IO.Ports;
using System.Text;
using _ControlSection;
using _SectClassAux;
using _FuncionesRS232;
using TypesPoint;

namespace _ControlCorteSections
{
    public class ControlCorteSections : UserControl
    {
        #region var internal

        /// <summary>
        /// Totals filled only from the GGA sentence: Ha, Tn and Time come from fields 3, 4 and 5,
        /// read as invariant-culture floats.
        /// </summary>
        public struct TInfoAcum
        {
            public float Ha;
            public float Tn;
            public float Time;
        }

        /// <summary>
        /// Module state filled from the RMC sentence. The three flags come from bits 0 to 2 of the
        /// hex byte in field 3. LevelTank is also set locally by SendMsnSetLevelTank.
        /// </summary>
        public struct CInfoModule
        {
            public bool PlayExtern;
            public bool ReguladoraAuto;
            public bool SectionsAuto;
            
            public float LxM;
            public float LxHa;
            public UInt16 LevelTank;
        }

        /// <summary>
        /// Every field is static, so all instances of the control share one set of values. Only
        /// ProccesMsnReceived36_03 fills them, from fields 3 to 8 of the SYNCRO sentence.
        /// </summary>
        public struct InfoTestReceived
        {
            public static float LxHa;
            public static float Error;
            public static float TermProportional;
            public static float TermIntegral;
            public static float Output;
            public static float LxM;
        }

        /// <summary>
        /// All fields are static and shared across instances. There are two writers.
        /// ProccesMsnReceived sets the Flag* fields and SomeFail from bits 3 to 5 of an RMC
        /// sentence. It also sets all the fields, including the raw codes, from a FAIL sentence.
        /// Whichever of those sentences is processed last decides the values.
        /// </summary>
        public class Fail
        {
            public static bool SomeFail;
            public static bool FlagSection;
            public static bool FlagRegulator;
            public static bool FlagMaster;
            public static byte SectionVcc;
            public static byte SectionFail;
            public static byte Regulator;
            public static byte Master;
        }

        /// <summary>
        /// Hands data from the serial thread to the host. serialPort1_DataReceived stores each
        /// recognised line and sets its has* flag. ProccesMsnReceived or ProccesMsnReceived36_03
        /// clears the flag and parses the line. Only the latest line of each kind is kept, so a
        /// newer line replaces an unprocessed older one.
        /// </summary>
        private struct ReceivedMessages
        {
            /// <summary>
            /// Counts lines whose checksum did not match (checksumErrors) and exceptions thrown
            /// while reading or splitting a chunk (readErrors). Nothing in this class resets either
            /// counter.
            /// </summary>
            public static int checksumErrors;
            public static int readErrors;

            public static int retryLimit = 3;

            public static bool ready = true;

            public static bool hasModuleMessage = false;
            public static string moduleMessage;

            public static bool hasSectionsMessage = false;
            public static string sectionsMessage;

            public static bool hasFailMessage = false;
            public static string failMessage;

            public static bool hasTestMessage = false;
            public static string testMessage;

            /// <summary>
            /// Holds the text after the last '\n'. This is an incomplete line, which is joined with
            /// the next bytes to arrive.
            /// </summary>
            public static string pendingText = string.Empty;
        }
        #endregion
        #region List and Vars
        private IContainer components;
        private SerialPort serialPort1;

        public PictureBox pictureBoxOptions;
        public Label labelInfoReg;
        public Label labelInfoSec;

        /// <summary>
        /// Last seen value of InfoModule.SectionsAuto. ProccesMsnReceived compares against it to
        /// raise ChangeModeSections only when the value changes.
        /// </summary>
        private bool drawInfoMas = false;

        /// <summary>
        /// Last seen value of InfoModule.PlayExtern. A false-to-true change raises PlayTrigger and
        /// a true-to-false change raises StopTrigger.
        /// </summary>
        private bool orderToSetRegulator = false;
        /// <summary>
        /// Last seen value of InfoModule.ReguladoraAuto. Any change raises ChangeModeRegulator.
        /// </summary>
        private bool orderToSetSection = false;

        public TInfoAcum InfoMain;
        public CInfoModule InfoModule = new CInfoModule();
        #endregion
        #region Vars Private
        /// <summary>
        /// Child section buttons in left-to-right order. Index i maps to bit i of every section
        /// bitmask sent or read.
        /// </summary>
        public List<ControlSection> ListSections = new List<ControlSection>();

        /// <summary>
        /// The constructor sets this to 3 through UCountSections, which also builds the first row
        /// of sections.
        /// </summary>
        private int uCountSections = 7;
        private int uMarginInterSection = 5;
        private int uMarginTopBotton = 2;

        /// <summary>
        /// The mode decides three things: what a click on a section does, which test sentence
        /// SendMsnTest builds, and the caption in labelInfoSec.
        /// </summary>
        private SectionsModeWork uModeWork = SectionsModeWork.AllSectionsAuto;
        /// <summary>
        /// When true, SendMsnToSyncroAuto and UpdateSetSectionsVirtual copy Play and the valve
        /// states into the sections. When false, both leave the sections alone, and
        /// SendMsnToSyncroAuto sends no section bits.
        /// </summary>
        private bool uEnableSecctionOffWithPlay = true;
        /// <summary>
        /// When true, SendMsnToSyncroManual sends the manual section bits only while Play is set.
        /// When false, it always sends them.
        /// </summary>
        private bool uEnableSecctionOffWithPlayModeManual = false;

        /// <summary>
        /// While false, sends still go out but do not count toward missedReplies. Command 10 also
        /// never carries the play bit 0 in G.
        /// </summary>
        private bool uEnableModulo = false;
        /// <summary>
        /// Gate for AddControlsSections. Most appearance setters rebuild the sections only while
        /// this is true.
        /// </summary>
        private bool uEnableAddControls = false;

        private int uSectionWidth = 95;
        private Font uFont = new Font("Arial", 14, System.Drawing.FontStyle.Bold);
        private Color uSectionFontColor = Color.White;
        private Color uSectionBackColor = Color.Gray;
        private Color uSectionStateOffColor = Color.Black;
        private Color uSectionStateOnLeftColor = Color.Green;
        private Color uSectionStateOnRightColor = Color.Red;
        private int uSectionPorcenjeTop = 70;
        private bool uSectionForceSectionVirtualSpecial = false;

        //count rs232 fails data
        public struct TStatusRs232
        {
            /// <summary>
            /// Raised by one on each counted send and reset to 0 by every line with a valid
            /// checksum. Fail turns true once it exceeds 5.
            /// </summary>
            internal int missedReplies;
            public bool Fail;      //no communication
            public bool NewMsn;    //flag for new meg receibed
        }
        /// <summary>
        /// Fail starts true in the constructor and turns false only on the first valid line
        /// received.
        /// </summary>
        public TStatusRs232 StatusRs232;
        #endregion

        /// <summary>
        /// Builds the designer parts, fixes the control at 800 by 37, and creates three sections.
        /// </summary>
        public ControlCorteSections()
        {
            // Must run first, because it creates serialPort1 and the labels that later setters
            // use.
            InitializeComponent();

            // The height is set before UCountSections because each section is as tall as the
            // control minus both margins: 37 - 2 - 2 = 33.
            this.Height = 37;
            this.Width = 800;

            // The UCountSections setter rebuilds even while uEnableAddControls is false, so the
            // control starts with three sections.
            UCountSections = 3;
            // Until a valid line arrives, the link is reported as failed.
            this.StatusRs232.Fail = true;
        }

        #region Comunication RS232
        /// <summary>
        /// Sets the port name and speed without opening the port. A caller must then use OpenPort.
        /// </summary>
        public void PortConfig(string PortModuleNumber, int PortModuleSpeed)
        {
            // SerialPort does not allow PortName to change while open, so the port is closed
            // first.
            if (serialPort1.IsOpen)
            {
                serialPort1.Close();
            }
            serialPort1.PortName = PortModuleNumber;
            serialPort1.BaudRate = PortModuleSpeed;
        }

        /// <summary>
        /// Reconfigures and opens in one call. It returns false if Open or DiscardInBuffer throws,
        /// for example for an unknown or busy port name.
        /// </summary>
        public bool PortConfAndOpen(string PortModuleNumber, int PortModuleSpeed)
        {
            if (serialPort1.IsOpen)
            {
                serialPort1.Close();
            }
            serialPort1.PortName = PortModuleNumber;
            serialPort1.BaudRate = PortModuleSpeed;

            try
            {
                serialPort1.Open();
                // Drops bytes buffered before the open. ReceivedMessages.pendingText is not
                // cleared, so a leftover partial line is still joined with the first new data.
                serialPort1.DiscardInBuffer();
                return true;
            }
            catch
            {
                return false;
            }
        }

        public void ClosePort()
        {
            if (serialPort1.IsOpen)
            {
                serialPort1.Close();
            }
        }

        /// <summary>
        /// Returns true when the port was already open, without discarding its buffer.
        /// </summary>
        public bool OpenPort()
        {
            try
            {
                if (!serialPort1.IsOpen)
                {
                    serialPort1.Open();
                    serialPort1.DiscardInBuffer();
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Sends command 12 with the TypeClear enum value as a decimal integer, for example
        /// "$PLCTES,12,1*" followed by the checksum.
        /// </summary>
        public void InfoMainClear(TypeClearInfo TypeClear)
        {
            string msn = string.Empty;

            msn = "$PLCTES,12," + string.Format("{0:d}", (int)TypeClear) + "*";
            // ChecksumNMEAGenerar receives the text including '$' and '*', and its result is
            // appended after the '*'.
            msn = msn + CFuncionesRS232.ChecksumNMEAGenerar(msn) + "\r";

            if (serialPort1.IsOpen)
            {
                serialPort1.Write(msn);
            }
        }

        /// <summary>
        /// Sends the parameterless command 20. Nothing is sent if the port is closed.
        /// </summary>
        public void MsnJobMainClear()
        {
            string msn = string.Empty;

            msn = "$PLCTES,20*";
            msn = msn + CFuncionesRS232.ChecksumNMEAGenerar(msn) + "\r";

            if (serialPort1.IsOpen)
            {
                serialPort1.Write(msn);
            }

        }

        /// <summary>
        /// Sends the parameterless command 18. Nothing is sent if the port is closed.
        /// </summary>
        public void MsnJobParallelClear()
        {
            string msn = string.Empty;

            msn = "$PLCTES,18*";
            msn = msn + CFuncionesRS232.ChecksumNMEAGenerar(msn) + "\r";

            if (serialPort1.IsOpen)
            {
                serialPort1.Write(msn);
            }

        }

        public bool IsPortOpen()
        {
            return serialPort1.IsOpen;
        }

        //Synchro
        public void SendMsnToSyncroAuto(bool Play, bool KeyUpReg, bool KeyDownReg, float Speed, float SetpointLxHa, bool[] Valvules)
        {
            // Sends command 10 using the automatic valve states passed in. Valvules must not be
            // longer than ListSections, or indexing a section throws.
            string msn = string.Empty;

            // G bit 0 is play, which is sent only when uEnableModulo is also true. Bit 1 is the
            // regulator up key and bit 2 is the down key.
            Byte G = 0;

            if (Play && uEnableModulo)
            {
                CFuncionesRS232.BitSet(ref G, 0);
            }

            if (KeyUpReg)
            {
                CFuncionesRS232.BitSet(ref G, 1);
            }

            if (KeyDownReg)
            {
                CFuncionesRS232.BitSet(ref G, 2);
            }

            // H bits 0 and up are the valve states. Bit 7 is Play. Example: Play with valves
            // {true, false, true} gives bits 0, 2 and 7, so H = 133.
            Byte H = 0;
            for (int i = 0; i < Valvules.Length; i++)
            {
                // If this flag is false, the loop does nothing: sections keep their state and no
                // valve bits are set.
                if (uEnableSecctionOffWithPlay)
                {
                    if (Play)
                    {
                        ListSections[i].UPlay = true;
                        ListSections[i].UStateSimpleAuto = Valvules[i];

                        if (ListSections[i].UStateSimpleAuto)
                        {
                            CFuncionesRS232.BitSet(ref H, i);
                        }
                    }
                    else
                    {
                        ListSections[i].UPlay = false;
                    }
                }
            }
            //play in sections
            if (Play)
            {
                // Bit 7 reports Play even when the valve bits were skipped.
                CFuncionesRS232.BitSet(ref H, 7);
            }

            // Example: G = 3, Speed 12.5 and setpoint 150 give "$PLCTES,10,3,12.5,150,133*". Speed
            // always uses a dot as the decimal mark. F0 has no decimal part, so the current
            // culture does not affect the setpoint.
            msn = "$PLCTES,"
                + "10" + ","
                + string.Format("{0:d}", G) + ","
                + Speed.ToString("F1", CultureInfo.InvariantCulture) + ","
                + SetpointLxHa.ToString("F0") + ","
                + string.Format("{0:d}", H) + "*";

            msn = msn + CFuncionesRS232.ChecksumNMEAGenerar(msn) + "\r";

            if (serialPort1.IsOpen)
            {
                serialPort1.Write(msn);
            }

            // Each send counts as awaiting a reply. After the sixth send with no valid line
            // received, missedReplies is 6 and Fail turns true.
            if (uEnableModulo)
            {
                StatusRs232.missedReplies++;

                if (StatusRs232.missedReplies > 5)
                {
                    StatusRs232.Fail = true;
                }
            }

        }

        /// <summary>
        /// Same command 10 as SendMsnToSyncroAuto, but the valve bits come from each section's
        /// manual state and H bit 7 is never set.
        /// </summary>
        public void SendMsnToSyncroManual(bool Play, bool KeyUpReg, bool KeyDownReg, float Speed, float SetpointLxHa)
        {
            string msn = string.Empty;

            Byte G = 0;

            if (Play && uEnableModulo)
            {
                CFuncionesRS232.BitSet(ref G, 0);
            }

            if (KeyUpReg)
            {
                CFuncionesRS232.BitSet(ref G, 1);
            }

            if (KeyDownReg)
            {
                CFuncionesRS232.BitSet(ref G, 2);
            }

            Byte H = 0;
            // Covers every section, so there is one bit per section in bits 0 to
            // ListSections.Count - 1.
            for (int i = 0; i < ListSections.Count; i++)
            {
                // With this flag set and Play false, sections get UPlay false and no bits are
                // sent, so stopping closes every section.
                if (uEnableSecctionOffWithPlayModeManual)
                {
                    if (Play)
                    {
                        ListSections[i].UPlay = true;

                        if (ListSections[i].UStateSimpleManual)
                        {
                            CFuncionesRS232.BitSet(ref H, i);
                        }
                    }
                    else
                    {
                        ListSections[i].UPlay = false;
                    }
                }
                else
                {
                    // With the flag clear, sections are marked as playing and send their manual
                    // state whatever the value of Play.
                    ListSections[i].UPlay = true;

                    if (ListSections[i].UStateSimpleManual)
                    {
                        CFuncionesRS232.BitSet(ref H, i);
                    }
                }
            }

            msn = "$PLCTES,"
                + "10" + ","
                + string.Format("{0:d}", G) + ","
                + Speed.ToString("F1", CultureInfo.InvariantCulture) + ","
                + SetpointLxHa.ToString("F0") + ","
                + string.Format("{0:d}", H) + "*";

            msn = msn + CFuncionesRS232.ChecksumNMEAGenerar(msn) + "\r";


            if (serialPort1.IsOpen)
            {
                serialPort1.Write(msn);
            }

            if (uEnableModulo)
            {
                StatusRs232.missedReplies++;

                if (StatusRs232.missedReplies > 5)
                {
                    StatusRs232.Fail = true;
                }
            }
        }

        /// <summary>
        /// Sends a test sentence matching the current mode. It sends nothing in any mode other than
        /// AllSectionsManual or AllSectionsAuto, yet still counts a missed reply.
        /// </summary>
        public void SendMsnTest(bool Play, bool KeyUpReg, bool KeyDownReg, bool ModoReg, int Speed, int SetpointLxHa, Byte Power)
        {
            string msn = string.Empty;

            Byte G = 0;

            // Manual test, command 42. G bit 0 is up, bit 1 is down, bit 2 is Play and bit 3 is
            // ModoReg. This layout differs from command 10.
            if (uModeWork == SectionsModeWork.AllSectionsManual)
            {
                Byte H = 0;
                for (int i = 0; i < ListSections.Count; i++)
                {
                    if (ListSections[i].UStateSimpleManual)
                    {
                        CFuncionesRS232.BitSet(ref H, i);
                    }
                }

                // G starts at 0, so the BitClear calls leave a bit at 0. Each flag ends up holding
                // exactly its argument.
                if (KeyUpReg)
                {
                    CFuncionesRS232.BitSet(ref G, 0);
                }
                else
                {
                    CFuncionesRS232.BitClear(ref G, 0);
                }

                if (KeyDownReg)
                {
                    CFuncionesRS232.BitSet(ref G, 1);
                }
                else
                {
                    CFuncionesRS232.BitClear(ref G, 1);
                }

                if (Play)
                {
                    CFuncionesRS232.BitSet(ref G, 2);
                }
                else
                {
                    CFuncionesRS232.BitClear(ref G, 2);
                }

                if (ModoReg)
                {
                    CFuncionesRS232.BitSet(ref G, 3);
                }
                else
                {
                    CFuncionesRS232.BitClear(ref G, 3);
                }

                // Field order: Power, section bitmask H, flags G, Speed as an integer, then the
                // setpoint. Example: "$PLCTES,42,50,5,4,8,120*".
                msn = "$PLCTES,"
                    + "42," + string.Format("{0:d}", Power) + ","
                    + string.Format("{0:d}", H) + ","
                    + string.Format("{0:d}", G) + ","
                    + string.Format("{0:d}", Speed) + ","
                    + string.Format("{0:f0}", SetpointLxHa) + "*";

                msn = msn + CFuncionesRS232.ChecksumNMEAGenerar(msn) + "\r";

                if (serialPort1.IsOpen)
                {
                    serialPort1.Write(msn);
                }
            }

            // Automatic test, command 44. G is never set in this branch, so it is always sent as
            // 0.
            if (uModeWork == SectionsModeWork.AllSectionsAuto)
            {
                msn = "$PLCTES,"
                    + "44," + string.Format("{0:d}", Power) + ","
                    + string.Format("{0:d}", G) + ",";

                // Always writes exactly eight section tokens. S0 is off, S1 is on-left and S2 is
                // on-right. Positions beyond ListSections.Count are padded with S0.
                for (int i = 0; i < 8; i++)
                {
                    if (i < ListSections.Count)
                    {
                        if (ListSections[i].UStateFull == SectionState.SectionOff)
                        {
                            msn += "S0,";
                        }
                        if (ListSections[i].UStateFull == SectionState.SectionOnLeft)
                        {
                            msn += "S1,";
                        }
                        if (ListSections[i].UStateFull == SectionState.SectionOnRight)
                        {
                            msn += "S2,";
                        }
                    }
                    else
                    {
                        msn += "S0,";
                    }
                }

                // Each token ends with a comma, so the text has ",*" before the checksum. Example
                // with three sections Off, Left, Right:
                // "$PLCTES,44,50,0,S0,S1,S2,S0,S0,S0,S0,S0,*".
                msn += "*";

                msn = msn + CFuncionesRS232.ChecksumNMEAGenerar(msn) + "\r";

                if (serialPort1.IsOpen)
                {
                    serialPort1.Write(msn);
                }
            }

            // Counted as awaiting a reply even when neither branch above wrote anything.
            if (uEnableModulo)
            {
                StatusRs232.missedReplies++;

                if (StatusRs232.missedReplies > 5)
                {
                    StatusRs232.Fail = true;
                }
            }
        }

        /// <summary>
        /// Sends the parameterless command 16. This send is not counted in missedReplies.
        /// </summary>
        public void SendMsnResetFallos()
        {
            string msn = "$PLCTES,16*";

            msn = msn + CFuncionesRS232.ChecksumNMEAGenerar(msn) + "\r";

            if (serialPort1.IsOpen)
            {
                serialPort1.Write(msn);
            }
        }

        /// <summary>
        /// Sends command 14 with both modes as their byte values, separated by commas.
        /// </summary>
        public void SendMsnSetModesWork(ValvuleRegModeWork RegMode, SectionsModeWork SectMode)
        {
            string msn = string.Empty;

            msn = "$PLCTES,"
                + "14" + ","
                + string.Format("{0:d}", (Byte)RegMode) + ","
                + string.Format("{0:d}", (Byte)SectMode) + "*";

            msn = msn + CFuncionesRS232.ChecksumNMEAGenerar(msn) + "\r";

            if (serialPort1.IsOpen)
            {
                serialPort1.Write(msn);
            }
        }

        public void SendMsnSetModesWorkRegulator(ValvuleRegModeWork RegMode)
        {
            string msn = string.Empty;

            // The mode byte follows "38" with no comma. For example, value 2 gives "$PLCTES,382*".
            msn = "$PLCTES,38" + string.Format("{0:d}", (Byte)RegMode) + "*";

            msn = msn + CFuncionesRS232.ChecksumNMEAGenerar(msn) + "\r";

            if (serialPort1.IsOpen)
            {
                serialPort1.Write(msn);
            }
        }

        /// <summary>
        /// The mode byte follows "37" with no comma. For example, value 1 gives "$PLCTES,371*".
        /// </summary>
        public void SendMsnSetModesWorkSections(SectionsModeWork SectMode)
        {
            string msn = string.Empty;

            msn = "$PLCTES,37" + string.Format("{0:d}", (Byte)SectMode) + "*";

            msn = msn + CFuncionesRS232.ChecksumNMEAGenerar(msn) + "\r";

            if (serialPort1.IsOpen)
            {
                serialPort1.Write(msn);
            }
        }

        /// <summary>
        /// Stores the level locally before sending, so InfoModule.LevelTank changes even when the
        /// port is closed.
        /// </summary>
        public void SendMsnSetLevelTank(UInt16 Level)
        {
            string msn = string.Empty;

            InfoModule.LevelTank = Level;

            // The level is written in decimal right after "36". For example, 500 gives
            // "$PLCTES,36500*". A later RMC sentence overwrites LevelTank by reading field 6 as
            // hex.
            msn = "$PLCTES,36" + string.Format("{0:f0}", Level) + "*";

            msn = msn + CFuncionesRS232.ChecksumNMEAGenerar(msn) + "\r";

            if (serialPort1.IsOpen)
            {
                serialPort1.Write(msn);
            }

            if (uEnableModulo)
            {
                StatusRs232.missedReplies++;

                if (StatusRs232.missedReplies > 5)
                {
                    StatusRs232.Fail = true;
                }
            }
        }

        /// <summary>
        /// Bit i of Value sets section i's manual state. Bits at or above ListSections.Count are
        /// ignored. Example: 5 with three sections turns on the first and third.
        /// </summary>
        public void UpdateSetSectionsManual(Byte Value)
        {
            for (int i = 0; i < ListSections.Count; i++)
            {
                ListSections[i].UStateSimpleManual = CFuncionesRS232.IsBitSet(Value, i);
            }
        }

        /// <summary>
        /// Applies the same section updates as SendMsnToSyncroAuto but sends nothing. Valvules must
        /// not be longer than ListSections.
        /// </summary>
        public void UpdateSetSectionsVirtual(bool Play, bool[] Valvules)
        {
            for (int i = 0; i < Valvules.Length; i++)
            {
                if (uEnableSecctionOffWithPlay)
                {
                    if (Play)
                    {
                        ListSections[i].UPlay = true;
                        ListSections[i].UStateSimpleAuto = Valvules[i];
                    }
                    else
                    {
                        ListSections[i].UPlay = false;
                    }
                }
            }
        }

        /// <summary>
        /// Updated only by UpdateGetSectionsManual, so it reflects the last call to that method.
        /// </summary>
        bool anySectionActive = false;

        public bool SectionsAnyActive
        {
            get
            {
                return anySectionActive;
            }
        }

        /// <summary>
        /// Inverse of UpdateSetSectionsManual: returns the manual states as a bitmask. For example,
        /// sections on, off, on give 5. It also sets SectionsAnyActive, which is false when no
        /// section is on or the list is empty.
        /// </summary>
        public Byte UpdateGetSectionsManual()
        {
            anySectionActive = false;

            Byte res = 0;

            for (int i = 0; i < ListSections.Count; i++)
            {
                if (ListSections[i].UStateSimpleManual)
                {
                    CFuncionesRS232.BitSet(ref res, i);

                    anySectionActive = true;
                }
            }
            return res;
        }
        #endregion
        #region Event and Delegated

        /// <summary>
        /// Raised when pictureBoxOptions is clicked.
        /// </summary>
        public event EventHandler ClickOptions;
        protected virtual void OnClickOptions(EventArgs e)
        {
            if (ClickOptions != null)
            {
                ClickOptions(this, e);
            }
        }

        /// <summary>
        /// Raised from ProccesMsnReceived whenever the module's regulator-auto bit changes.
        /// </summary>
        public event EventHandler ChangeModeRegulator;
        protected virtual void OnChangeModeRegulator(EventArgs e)
        {
            if (ChangeModeRegulator != null)
            {
                ChangeModeRegulator(this, e);
            }
        }

        /// <summary>
        /// Raised from ProccesMsnReceived whenever the module's sections-auto bit changes.
        /// </summary>
        public event EventHandler ChangeModeSections;
        protected virtual void OnChangeModeSections(EventArgs e)
        {
            if (ChangeModeSections != null)
            {
                ChangeModeSections(this, e);
            }
        }

        /// <summary>
        /// PlayTrigger and StopTrigger are raised when the module's external play bit changes. They
        /// run on whichever thread calls ProccesMsnReceived or ProccesMsnReceived36_03.
        /// </summary>
        public event EventHandler PlayTrigger;
        protected virtual void OnPlayTrigger(EventArgs e)
        {
            if (PlayTrigger != null)
            {
                PlayTrigger(this, e);
            }
        }

        public event EventHandler StopTrigger;
        protected virtual void OnStopTrigger(EventArgs e)
        {
            if (StopTrigger != null)
            {
                StopTrigger(this, e);
            }
        }
        #endregion
        #region procedures privates
        /// <summary>
        /// Rebuilds all section buttons from scratch, only while uEnableAddControls is true. Every
        /// state is reset to off, so any manual or automatic selection is lost.
        /// </summary>
        private void AddControlsSections()
        {
            if (uEnableAddControls)
            {
                int marginY, i;

                // Walks backwards so that RemoveAt does not shift the indices still to be visited.
                // Only ControlSection children are removed, so the labels and the picture box
                // stay.
                for (int c = this.Controls.Count - 1; c >= 0; c--)
                {
                    if (this.Controls[c] is ControlSection)
                    {
                        this.Controls.RemoveAt(c);
                    }
                }

                ListSections.Clear();

                for (i = 0; i < uCountSections; i++)
                {
                    // Each section is as tall as the control minus the top and bottom margins.
                    ControlSection newSection = new ControlSection(uSectionWidth, this.Height - uMarginTopBotton - uMarginTopBotton);

                    ListSections.Add(newSection);
                }

                // Despite its name, this is the left offset that centres the row horizontally.
                // Example: width 800, three sections of 95 and gap 5 give (800 - 285 - 10) / 2 =
                // 252, so the sections sit at 252, 352 and 452. The value goes negative when the
                // row is wider than the control.
                marginY = (this.Width - uCountSections * uSectionWidth - (uCountSections - 1) * uMarginInterSection) / 2;

                for (i = 0; i < ListSections.Count; i++)
                {
                    ListSections[i].Height = this.Height - uMarginTopBotton - uMarginTopBotton;
                    ListSections[i].Width = uSectionWidth;
                    ListSections[i].Top = uMarginTopBotton;
                    ListSections[i].UFont = this.uFont;
                    ListSections[i].UTextColor = this.uSectionFontColor;
                    ListSections[i].BackColor = this.uSectionBackColor;
                    ListSections[i].UStateOnLeftColor = this.uSectionStateOnLeftColor;
                    ListSections[i].UStateOnRightColor = this.uSectionStateOnRightColor;
                    ListSections[i].UStateOffColor = this.uSectionStateOffColor;
                    ListSections[i].UStateFull = SectionState.SectionOff;
                    ListSections[i].UStateFullLast = SectionState.SectionOff;
                    ListSections[i].UStateSimpleManual = false;
                    ListSections[i].UStateSimpleAuto = false;
                    ListSections[i].UModeWork = uModeWork;
                    // Numbers are 1-based labels ("1", "2", ...) and do not match the 0-based bit
                    // positions.
                    ListSections[i].Left = marginY + i * (uSectionWidth + uMarginInterSection);
                    ListSections[i].UNumber = (i + 1).ToString();
                    ListSections[i].UPorcenjeTop = this.uSectionPorcenjeTop;
                    ListSections[i].UForceSectionVirtualSpecial = this.uSectionForceSectionVirtualSpecial;

                    // Only newly created sections are hooked. The removed ones are no longer in
                    // ListSections.
                    ListSections[i].MouseDown += new MouseEventHandler(ChangeValveStateManual);
                    ListSections[i].DrawInfo();
                    this.Controls.Add(ListSections[i]);
                }
            }
        }

        /// <summary>
        /// Handles a click on a section. The effect depends on uModeWork, and clicks in modes not
        /// listed here do nothing.
        /// </summary>
        private void ChangeValveStateManual(object sender, MouseEventArgs e)
        {
            switch (uModeWork)
            {
                // In RegulatorAuto and AllSectionsManual, a click toggles the manual state that
                // SendMsnToSyncroManual and SendMsnTest send as bits.
                case SectionsModeWork.RegulatorAuto:
                    ((ControlSection)sender).UStateSimpleManual = !((ControlSection)sender).UStateSimpleManual;
                    break;
                case SectionsModeWork.AllSectionsManual:
                    ((ControlSection)sender).UStateSimpleManual = !((ControlSection)sender).UStateSimpleManual;
                    break;
                // In AllSectionsAuto, turning on alternates sides using UStateFullLast. A fresh
                // section goes Off, Left, Off, Right, Off, Left, and so on. Turning off keeps
                // UStateFullLast, so the next turn-on picks the other side.
                case SectionsModeWork.AllSectionsAuto:
                    if (((ControlSection)sender).UStateFull == SectionState.SectionOff)
                    {
                        if (((ControlSection)sender).UStateFullLast == SectionState.SectionOnLeft)
                        {
                            ((ControlSection)sender).UStateFull = SectionState.SectionOnRight;
                            ((ControlSection)sender).UStateFullLast = SectionState.SectionOnRight;

                        }
                        else
                        {
                            ((ControlSection)sender).UStateFull = SectionState.SectionOnLeft;
                            ((ControlSection)sender).UStateFullLast = SectionState.SectionOnLeft;
                        }
                    }
                    else
                    {
                        ((ControlSection)sender).UStateFull = SectionState.SectionOff;
                    }

                    break;

            }
        }
        #endregion

        /// <summary>
        /// Disposes the designer container, which owns serialPort1.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: the port defaults to 19200 baud with serialPort1_DataReceived wired, and
        /// the resources supply layout for the picture box, the labels and the control itself.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlCorteSections));
            this.serialPort1 = new System.IO.Ports.SerialPort(this.components);
            this.pictureBoxOptions = new System.Windows.Forms.PictureBox();
            this.labelInfoReg = new System.Windows.Forms.Label();
            this.labelInfoSec = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // serialPort1
            // 
            this.serialPort1.BaudRate = 19200;
            this.serialPort1.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.serialPort1_DataReceived);
            // 
            // pictureBoxOptions
            // 
            this.pictureBoxOptions.BackColor = System.Drawing.Color.Gold;
            resources.ApplyResources(this.pictureBoxOptions, "pictureBoxOptions");
            this.pictureBoxOptions.Name = "pictureBoxOptions";
            this.pictureBoxOptions.Click += new System.EventHandler(this.pictureBoxOptions_Click);
            // 
            // labelInfoReg
            // 
            resources.ApplyResources(this.labelInfoReg, "labelInfoReg");
            this.labelInfoReg.ForeColor = System.Drawing.Color.White;
            this.labelInfoReg.Name = "labelInfoReg";
            // 
            // labelInfoSec
            // 
            resources.ApplyResources(this.labelInfoSec, "labelInfoSec");
            this.labelInfoSec.ForeColor = System.Drawing.Color.White;
            this.labelInfoSec.Name = "labelInfoSec";
            // 
            // ControlCorteSections
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Gray;
            this.Controls.Add(this.labelInfoSec);
            this.Controls.Add(this.labelInfoReg);
            this.Controls.Add(this.pictureBoxOptions);
            this.Name = "ControlCorteSections";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);

        }

        #region Proprities

        /// <summary>
        /// Turns reply counting and the play bit of command 10 on or off. Setting it does not reset
        /// missedReplies or Fail.
        /// </summary>
        public bool UEnableModulo
        {
            get
            {
                return uEnableModulo;
            }

            set
            {
                uEnableModulo = value;
            }
        }

        /// <summary>
        /// Setting true rebuilds the sections immediately. Setting false only stops later
        /// appearance setters from rebuilding.
        /// </summary>
        public bool UEnableAddControls
        {
            get
            {
                return uEnableAddControls;
            }

            set
            {
                uEnableAddControls = value;
                if (uEnableAddControls)
                {
                    this.AddControlsSections();
                    this.Refresh();
                }
            }
        }

        /// <summary>
        /// Always rebuilds, because it raises uEnableAddControls for the call. It then leaves the
        /// flag false, whatever it was before.
        /// </summary>
        public int UCountSections
        {
            get
            {
                return uCountSections;
            }

            set
            {
                uCountSections = value;
                uEnableAddControls = true;
                this.AddControlsSections();
                uEnableAddControls = false;
                this.Refresh();
            }
        }

        /// <summary>
        /// This and the following appearance setters rebuild only while UEnableAddControls is true.
        /// Otherwise the new value is stored and applied at the next rebuild.
        /// </summary>
        public int UMarginInterSection
        {
            get
            {
                return uMarginInterSection;
            }

            set
            {
                uMarginInterSection = value;
                this.AddControlsSections();
                this.Refresh();
            }
        }

        public int UMarginTopBotton
        {
            get
            {
                return uMarginTopBotton;
            }

            set
            {
                uMarginTopBotton = value;
                this.AddControlsSections();
                this.Refresh();
            }
        }

        /// <summary>
        /// Changing mode updates the caption and pushes the mode to existing sections without
        /// rebuilding, so their states survive.
        /// </summary>
        public SectionsModeWork UModeWork
        {
            get
            {
                return uModeWork;
            }

            set
            {
                uModeWork = value;

                // Each listed mode writes a fixed caption. A value not listed leaves the previous
                // text.
                switch (uModeWork)
                {
                    case SectionsModeWork.RegulatorManual:
                        labelInfoSec.Text = "Reg Manual";
                        break;
                    case SectionsModeWork.RegulatorAuto:
                        labelInfoSec.Text = "Reg Automático";
                        break;
                    case SectionsModeWork.AllSectionsOff:
                        labelInfoSec.Text = "Secciones off";
                        break;
                    case SectionsModeWork.AllSectionsAuto:
                        labelInfoSec.Text = "Secciones Automático";
                        break;
                    case SectionsModeWork.AllSectionsManual:
                        labelInfoSec.Text = "Reg Manual";
                        break;
                    case SectionsModeWork.AllSectionsTest:
                        labelInfoSec.Text = "Modo Test";
                        break;
                }

                for (int i = 0; i < ListSections.Count; i++)
                {
                    ListSections[i].UModeWork = uModeWork;
                }
            }
        }

        /// <summary>
        /// Read by SendMsnToSyncroAuto and UpdateSetSectionsVirtual on their next call. Setting it
        /// changes no section directly.
        /// </summary>
        public bool UEnableSecctionOffWithPlay
        {
            get
            {
                return uEnableSecctionOffWithPlay;
            }

            set
            {
                uEnableSecctionOffWithPlay = value;
            }
        }

        /// <summary>
        /// Read by SendMsnToSyncroManual on its next call.
        /// </summary>
        public bool UEnableSecctionOffWithPlayModeManual
        {
            get
            {
                return uEnableSecctionOffWithPlayModeManual;
            }

            set
            {
                uEnableSecctionOffWithPlayModeManual = value;
            }
        }

        /// <summary>
        /// Width is also used in the centring calculation of AddControlsSections.
        /// </summary>
        public int USectionWidth
        {
            get
            {
                return uSectionWidth;
            }

            set
            {
                uSectionWidth = value;
                this.AddControlsSections();
                this.Refresh();
            }
        }

        public Font UFont
        {
            get
            {
                return uFont;
            }

            set
            {
                uFont = value;
                this.AddControlsSections();
                this.Refresh();
            }
        }

        public Color USectionFontColor
        {
            get
            {
                return uSectionFontColor;
            }

            set
            {
                uSectionFontColor = value;
                this.AddControlsSections();
                this.Refresh();
            }
        }

        /// <summary>
        /// Unlike the other appearance setters, this one recolours the existing sections in place.
        /// It works whatever UEnableAddControls is and keeps the section states.
        /// </summary>
        public Color USectionBackColor
        {
            get
            {
                return uSectionBackColor;
            }

            set
            {
                uSectionBackColor = value;
                // DrawInfo is called per section so that each one repaints with the new colour.
                for (int i = 0; i < ListSections.Count; i++)
                {
                    ListSections[i].BackColor = uSectionBackColor;
                    ListSections[i].DrawInfo();
                }
                this.Refresh();
            }
        }

        public Color USectionStateOffColor
        {
            get
            {
                return uSectionStateOffColor;
            }

            set
            {
                uSectionStateOffColor = value;
                this.AddControlsSections();
                this.Refresh();
            }
        }

        public Color USectionStateOnLeftColor
        {
            get
            {
                return uSectionStateOnLeftColor;
            }

            set
            {
                uSectionStateOnLeftColor = value;
                this.AddControlsSections();
                this.Refresh();
            }
        }

        public Color USectionStateOnRightColor
        {
            get
            {
                return uSectionStateOnRightColor;
            }

            set
            {
                uSectionStateOnRightColor = value;
                this.AddControlsSections();
                this.Refresh();
            }
        }

        public int USectionPorcenjeTop
        {
            get
            {
                return uSectionPorcenjeTop;
            }

            set
            {
                uSectionPorcenjeTop = value;
                this.AddControlsSections();
                this.Refresh();
            }
        }

        public bool USectionForceSectionVirtualSpecial
        {
            get
            {
                return uSectionForceSectionVirtualSpecial;
            }

            set
            {
                uSectionForceSectionVirtualSpecial = value;
                this.AddControlsSections();
                this.Refresh();
            }
        }
        #endregion
        #region Proccess data received

        /// <summary>
        /// Runs on the serial port's event thread, not the UI thread. It only stores lines and
        /// flags, and leaves parsing and events to ProccesMsnReceived.
        /// </summary>
        private void serialPort1_DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {
            try
            {
                string cmdString = string.Empty;   //This contenains the text of cmd line, since comas.
                string talkerId = string.Empty;
                string[] tpCmdsReceived;            //This contenains each cmd line divided by coma

                string dataRxString = string.Empty;
                byte[] dataRxBytes = null;

                // Reads only what is buffered now. A sentence can arrive split across several
                // events, which pendingText joins back together.
                int cnBytes = this.serialPort1.BytesToRead;

                dataRxBytes = new byte[cnBytes];        // new inst array with reading size
                this.serialPort1.Read(dataRxBytes, 0, cnBytes);      // read in array
                // convert to UTF8
                dataRxString = System.Text.Encoding.UTF8.GetString(dataRxBytes, 0, dataRxBytes.Length);
                // The new text is added after any partial line left from earlier events.
                ReceivedMessages.pendingText = ReceivedMessages.pendingText + dataRxString; //begin rx or continue rx

                // Lines are cut on '\n'. A chunk that ends exactly at '\n' leaves an empty last
                // element, so pendingText becomes empty.
                string[] tStringReceived = ReceivedMessages.pendingText.Split('\n');
                if (tStringReceived.Length > 1)
                {
                    // The last element has no terminator yet, so it is kept for the next event and
                    // not processed now.
                    ReceivedMessages.pendingText = tStringReceived[tStringReceived.Length - 1];

                    for (int i = 0; i < tStringReceived.Length - 1; i++)
                    {
                        // A line is accepted only if the checksum it carries equals the one
                        // computed from its own text, read as hex.
                        byte CkMsn = CFuncionesRS232.ChecksumNMEAExtract(tStringReceived[i]);
                        if (CkMsn == byte.Parse(CFuncionesRS232.ChecksumNMEAGenerar(tStringReceived[i]),
                                            System.Globalization.NumberStyles.HexNumber))
                        {
                            //get data
                            StatusRs232.missedReplies = 0;
                            // Any valid line, even one with an unknown command, clears the
                            // missed-reply count and the link failure.
                            StatusRs232.Fail = false;

                            // For received lines, field 1 names the sentence type and field 2 must
                            // be PLCTES. A line with fewer than three fields throws, which ends
                            // the loop through the outer catch and drops the remaining lines of
                            // this chunk.
                            tpCmdsReceived = tStringReceived[i].Split(',');
                            cmdString = tpCmdsReceived[1];
                            talkerId = tpCmdsReceived[2];

                            // Only the raw line is stored here. Its fields are parsed later, when
                            // the host calls a processing method.
                            if (cmdString == "RMC" && talkerId == "PLCTES")
                            {
                                ReceivedMessages.moduleMessage = tStringReceived[i];
                                ReceivedMessages.hasModuleMessage = true;
                                StatusRs232.NewMsn = true;

                            }
                            //
                            if (cmdString == "GGA" && talkerId == "PLCTES")
                            {
                                ReceivedMessages.sectionsMessage = tStringReceived[i];
                                ReceivedMessages.hasSectionsMessage = true;
                                StatusRs232.NewMsn = true;
                            }
                            //
                            if (cmdString == "FAIL" && talkerId == "PLCTES")
                            {
                                ReceivedMessages.failMessage = tStringReceived[i];
                                ReceivedMessages.hasFailMessage = true;
                                StatusRs232.NewMsn = true;
                            }
                            //
                            if (cmdString == "SYNCRO" && talkerId == "PLCTES")
                            {
                                ReceivedMessages.testMessage = tStringReceived[i];
                                ReceivedMessages.hasTestMessage = true;
                                StatusRs232.NewMsn = true;
                            }
                        }
                        else
                        {
                            // A failed checksum drops only that line. Later lines in the chunk are
                            // still checked.
                            ReceivedMessages.checksumErrors++;
                        }
                    }
                }
            }
            catch
            {
                // Any exception here also drops lines already moved out of pendingText and not yet
                // processed.
                ReceivedMessages.readErrors++;
            }
        }
        /// <summary>
        /// Host-called step that parses the latest RMC, GGA and FAIL lines, if pending. It updates
        /// the state and may raise events on the calling thread. SYNCRO lines need
        /// ProccesMsnReceived36_03 instead.
        /// </summary>
        public void ProccesMsnReceived()
        {
            // NewMsn is cleared on every call, even if no message was pending.
            StatusRs232.NewMsn = false;
            string[] tpCmdsReceived;

            if (ReceivedMessages.hasModuleMessage)
            {
                ReceivedMessages.hasModuleMessage = false;
                try
                {
                    string msn = ReceivedMessages.moduleMessage;
                    tpCmdsReceived = msn.Split(',');

                    Byte Gsection;
                    // The flags byte is hex. Example: "15" is 0x15, so bits 0, 2 and 4 give
                    // PlayExtern true, ReguladoraAuto false, SectionsAuto true and only
                    // FlagSection set.
                    Gsection = Convert.ToByte(tpCmdsReceived[3], 16);
                    InfoModule.PlayExtern = CFuncionesRS232.IsBitSet(Gsection, 0);
                    InfoModule.ReguladoraAuto = CFuncionesRS232.IsBitSet(Gsection, 1);
                    InfoModule.SectionsAuto = CFuncionesRS232.IsBitSet(Gsection, 2);

                    Fail.FlagRegulator = CFuncionesRS232.IsBitSet(Gsection, 3);
                    Fail.FlagSection = CFuncionesRS232.IsBitSet(Gsection, 4);
                    Fail.FlagMaster = CFuncionesRS232.IsBitSet(Gsection, 5);

                    // SomeFail is true when any of the three failure bits is set.
                    if (!Fail.FlagRegulator && !Fail.FlagSection && !Fail.FlagMaster)
                    {
                        Fail.SomeFail = false;
                    }
                    else
                    {
                        Fail.SomeFail = true;
                    }

                    //inst triger play
                    if (!orderToSetRegulator && InfoModule.PlayExtern)
                    {
                        // Edge detection on PlayExtern: PlayTrigger fires once when it becomes
                        // true and StopTrigger once when it becomes false, not on every message.
                        orderToSetRegulator = InfoModule.PlayExtern;
                        OnPlayTrigger(EventArgs.Empty);
                    }
                    if (orderToSetRegulator && !InfoModule.PlayExtern)
                    {
                        orderToSetRegulator = InfoModule.PlayExtern;
                        OnStopTrigger(EventArgs.Empty);
                    }
                    //inst trigers changemod
                    if ((!orderToSetSection
                        && InfoModule.ReguladoraAuto)
                        || (orderToSetSection
                        && !InfoModule.ReguladoraAuto))
                    {
                        // Fires on any change of ReguladoraAuto, in either direction.
                        orderToSetSection = InfoModule.ReguladoraAuto;
                        OnChangeModeRegulator(EventArgs.Empty);
                    }

                    if ((!drawInfoMas
                        && InfoModule.SectionsAuto)
                        || (drawInfoMas
                        && !InfoModule.SectionsAuto))
                    {
                        // Fires on any change of SectionsAuto, in either direction.
                        drawInfoMas = InfoModule.SectionsAuto;
                        OnChangeModeSections(EventArgs.Empty);
                    }

                    // The numbers come with a decimal dot, whatever the terminal's culture.
                    InfoModule.LxM = Convert.ToSingle(tpCmdsReceived[4], CultureInfo.InvariantCulture);
                    // If a field fails to parse, the catch below swallows it. Values assigned
                    // before the failure, and events already raised, stay in effect.
                    InfoModule.LxHa = Convert.ToSingle(tpCmdsReceived[5], CultureInfo.InvariantCulture);
                    // The tank level is sent as hex. For example, "1F4" becomes 500. A value above
                    // FFFF throws and is ignored like any other parse error.
                    InfoModule.LevelTank = Convert.ToUInt16(tpCmdsReceived[6], 16);
                }
                catch
                {
                }
            }
            if (ReceivedMessages.hasSectionsMessage)
            {
                ReceivedMessages.hasSectionsMessage = false;
                try
                {
                    string msn = ReceivedMessages.sectionsMessage;
                    tpCmdsReceived = msn.Split(',');

                    InfoMain.Ha = Convert.ToSingle(tpCmdsReceived[3], CultureInfo.InvariantCulture);
                    InfoMain.Tn = Convert.ToSingle(tpCmdsReceived[4], CultureInfo.InvariantCulture);
                    InfoMain.Time = Convert.ToSingle(tpCmdsReceived[5], CultureInfo.InvariantCulture);

                }
                catch
                {
                }
            }
            if (ReceivedMessages.hasFailMessage)
            {
                ReceivedMessages.hasFailMessage = false;
                try
                {
                    string msn = ReceivedMessages.failMessage;
                    tpCmdsReceived = msn.Split(',');

                    // Every failure flag is rebuilt from this message alone, so codes that return
                    // to zero clear their flags.
                    Fail.SomeFail = false;
                    //
                    Fail.FlagSection = false;
                    // A nonzero section fail code or section supply code sets FlagSection. Both
                    // come as hex bytes, and a value above FF throws and ends the parse.
                    Fail.SectionFail = Convert.ToByte(tpCmdsReceived[3], 16);
                    if (Fail.SectionFail != 0)
                    {
                        Fail.FlagSection = true;
                        Fail.SomeFail = true;
                    }
                    Fail.SectionVcc = Convert.ToByte(tpCmdsReceived[4], 16);
                    if (Fail.SectionVcc != 0)
                    {
                        Fail.FlagSection = true;
                        Fail.SomeFail = true;
                    }

                    // A nonzero regulator code in field 5 sets FlagRegulator and SomeFail.
                    Fail.FlagRegulator = false;
                    Fail.Regulator = Convert.ToByte(tpCmdsReceived[5], 16);
                    if (Fail.Regulator != 0)
                    {
                        Fail.FlagRegulator = true;
                        Fail.SomeFail = true;
                    }

                    // A nonzero master code in field 6 sets FlagMaster and SomeFail.
                    Fail.FlagMaster = false;
                    Fail.Master = Convert.ToByte(tpCmdsReceived[6], 16);
                    if (Fail.Master != 0)
                    {
                        Fail.FlagMaster = true;
                        Fail.SomeFail = true;
                    }

                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Parses the latest SYNCRO line into the static InfoTestReceived fields and the module
        /// play, regulator and sections flags. It does not clear NewMsn and does not raise the
        /// mode-change events.
        /// </summary>
        public void ProccesMsnReceived36_03()
        {
            if (ReceivedMessages.hasTestMessage)
            {
                ReceivedMessages.hasTestMessage = false;
                try
                {
                    string msn = ReceivedMessages.testMessage;
                    string[] tpCmdsReceived = msn.Split(',');

                    InfoTestReceived.LxHa = Convert.ToSingle(tpCmdsReceived[3], CultureInfo.InvariantCulture);
                    InfoTestReceived.Error = Convert.ToSingle(tpCmdsReceived[4], CultureInfo.InvariantCulture);
                    InfoTestReceived.TermProportional = Convert.ToSingle(tpCmdsReceived[5], CultureInfo.InvariantCulture);
                    InfoTestReceived.TermIntegral = Convert.ToSingle(tpCmdsReceived[6], CultureInfo.InvariantCulture);
                    InfoTestReceived.Output = Convert.ToSingle(tpCmdsReceived[7], CultureInfo.InvariantCulture);
                    InfoTestReceived.LxM = Convert.ToSingle(tpCmdsReceived[8], CultureInfo.InvariantCulture);

                    //
                    Byte Gsection;
                    // Field 9 is a hex flags byte with the same bits 0 to 2 as the RMC flags byte.
                    // Failure bits are not read here.
                    Gsection = Convert.ToByte(tpCmdsReceived[9], 16);

                    InfoModule.PlayExtern = CFuncionesRS232.IsBitSet(Gsection, 0);
                    InfoModule.ReguladoraAuto = CFuncionesRS232.IsBitSet(Gsection, 1);
                    InfoModule.SectionsAuto = CFuncionesRS232.IsBitSet(Gsection, 2);

                    //inst triger play
                    if (!orderToSetRegulator && InfoModule.PlayExtern)
                    {
                        // Shares orderToSetRegulator with ProccesMsnReceived, so a play edge seen
                        // by either method is not reported again by the other.
                        orderToSetRegulator = InfoModule.PlayExtern;
                        OnPlayTrigger(EventArgs.Empty);
                    }
                    if (orderToSetRegulator && !InfoModule.PlayExtern)
                    {
                        orderToSetRegulator = InfoModule.PlayExtern;
                        OnStopTrigger(EventArgs.Empty);
                    }

                }
                catch
                {
                }
            }
        }
        #endregion

        /// <summary>
        /// Forwards the picture box click as the ClickOptions event, with this control as sender.
        /// </summary>
        private void pictureBoxOptions_Click(object sender, EventArgs e)
        {
            OnClickOptions(EventArgs.Empty);
        }
    }
}
