using System;
using System.Windows.Forms;

namespace _VerifyAllSensor
{
    //****************************************************************
    public partial class VerifyAllSensor
    {
        #region PublicVar

        //Estado Actual del Modulo
        private struct ProcessFlags
        {
            /// <summary>
            /// Set when a report is being handled and cleared on timeout; while true, no status
            /// request is sent.
            /// </summary>
            public static bool IsProcessing;
        }
        //Contador de ciclos del timer
        private struct TickState
        {
            /// <summary>
            /// Counts fast ticks; reset every fifth tick to mark one slow cycle.
            /// </summary>
            public static int TickCounter;
        }
        //Estado de la recepcion del puerto serie
        private struct ReceiveState
        {
            public static int ErrorCount;
            public static int ExceptionCount;
            /// <summary>
            /// Written by the serial thread and read by the timer; HasReport tells the timer a new
            /// line is waiting.
            /// </summary>
            public static string PendingReport;
            public static int RetryLimit = 3;
            public static bool Active = true;
            public static bool HasReport = false;
            /// <summary>
            /// Counts slow cycles with no valid line; above 15 sets TimedOut.
            /// </summary>
            public static int NoDataTicks = 0;
            public static bool TimedOut = false;
        }

        /// <summary>
        /// These fields are static, so every open instance of this form shares them, and they
        /// persist after the form closes.
        /// </summary>
        public struct InfoFromModule
        {
            public static byte CountSensors;         //Number of Sensors
            public static byte CountOk;              //Number of Sensors Count Ok
            public static VerifyAllSensor.TResuModule Resu;    //Resu of the device
            public static VerifyAllSensor.TResuModule ResuLast;    //Resu of the device
            public static Int32 Address;
            /// <summary>
            /// Two 32-bit masks give room for up to 64 sensors; a cleared bit marks a failed
            /// sensor.
            /// </summary>
            public static Int32[] ReadyArray = new Int32[2];
        }

        //Indica el estado del Modulo
        public enum TResuModule : byte { InProcess = 0, Inconmpleto = 99, AllOk = 100 }
       
        #endregion
    }
    //*****************************************************************
}
