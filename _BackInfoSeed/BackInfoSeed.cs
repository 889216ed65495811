/*
 * Holds the seeding monitor's settings as static fields grouped into nested static classes, and
 * moves them between those fields and string values under Software\BackInfoSemi\Data in the
 * HKEY_USERS hive. GetInfoFromRegistry has to run before the fields hold stored values; until then
 * they keep their initializers, several of which differ from the factory set. If loading fails at
 * any point, ValoresFabrica overwrites every field and SaveToRegistry writes the whole set back,
 * so the next start finds a complete key. Each value is stored as text and parsed back through
 * Convert, so key names in the loader and the saver must match one to one.
 */
using System;
using Microsoft.Win32;

using System.Windows.Forms;
using CMensajesFP;

namespace _BackInfoSeed
{
    /// <summary>
    /// All state here is static and shared by the whole process, so any code reading these fields
    /// sees whatever the last load, factory reset or direct assignment left in them.
    /// </summary>
    public static class BackInfoSeed
    {
        //----------------------------------------------
        // Todas los parametros que se puedan actualizar a partir del reconocimiento 
        // del modulo, no deben estar guardados en registry, a no ser que se ajusten manualmente,
        // que luego, al iniciar el programa, se toma lo impuesto.
        public static class Feedback
        {
            /// <summary>
            /// The initializer 30 matches the loader's fallback for values below 1, but
            /// ValoresFabrica sets 240 instead.
            /// </summary>
            public static int TimeUpdate = 30; // Seg
            /// <summary>
            /// Has no initializer, so it is 0 until loaded. The loader raises anything below 1 to
            /// 1, while the factory value is 3.
            /// </summary>
            public static int TimeNoSeed;
            public static bool EnableCheck;
            public static int SpecialTimer = 0;
            public static int SpecialTimerSet; // En esta versión no aplica, se deja para futuro
            public static bool SpecialFlag = false; // En esta versión no aplica, se deja para futuro
            public static bool SpecialAlways = false; // El puerto recibe de forma continua, el modulo siempre envia?
        }

        public static class InterfazUser
        {
            public static int PageOtherConf = 0;
            /// <summary>
            /// The loader replaces values below 5, and text it cannot parse, with 12.
            /// </summary>
            public static float ZalratixBottomFontSize = 12;
            public static bool EnableInfoFab = false; // Tememporal a puesta de punto de siembra
        }

        public static class Port
        {
            /// <summary>
            /// Has no initializer, so it stays null until a load or factory reset. The factory
            /// value is "COM3".
            /// </summary>
            public static string PortNumber;
            public static int BaudRate;
        }

        public static class Seed
        {
            /// <summary>
            /// Like every float here, it is written and parsed with the current culture's number
            /// format, so the text round-trips only while that culture stays the same.
            /// </summary>
            public static float SetPoint = 10;
            public static float SpeedMax = 10; // EL Max que requieren de sembradora
            public static int Tolerance = 10; // 4 Enero 2019, De 10 a 35 mm (de diametro)

            /// <summary>
            /// Both sensor arrays have a fixed length of 3, and the loops in all three methods
            /// hard-code that bound. Resizing them means changing every one of those loops.
            /// </summary>
            public static int[] SensorEnable = new int[3];
            public static int[] SensorConect = new int[3];
            public static int CountSensorForTest = 10;
            /// <summary>
            /// Both Ferti fields are bytes. A stored number outside 0..255 makes Convert.ToByte
            /// throw, which sends the whole load to the factory reset. A stored 0, or a missing
            /// value, is read as 100.
            /// </summary>
            public static byte FertiOneNumStart;
            public static byte FertiTwoNumStart;
            public static int GlobalTimeFailSeed = 10;
            public static int GlobalVolajeRealimentado = 10;

            public static int GlobalTiempoAnchoPulso = 10;
            public static bool EnableFuntionSpeedManual = false; // Enabilitar la funcion de velocidad manual
            public static bool SpeedModoManual = false;  // Manual o automatico?
            public static float SpeedManual = (float)8.5;

            /// <summary>
            /// These two arrays are paired by index and have length 7. The load and save loops
            /// hard-code 7, and ValoresFabrica assigns each index one by one.
            /// </summary>
            public static int[] MapRangePorcent = new int[7];
            public static int[] MapRangeColor = new int[7];
            public static bool SimuSeedAverageEnable = false;

            public static bool EnableSirena = false;

            public static int TypeSeed = 0; // Tipo de semilla 0=Normal, 1=Espacios , usado para guardar mapa de semiilla y velociad
            public static int AlarmSonoraTimerEnable = 0; // El time de activvación de alarma sonora. 
            public static int TimerSaveMapshpSeed; // Timer para guardar mapas cada un tiempo 
            public static int PanelBarMainMaxByScreen; // Máximo de paneles a dibujar en pantalla
            public static bool EnableChangeColor = false; // Dejar la posibilidad de habilitar cambioi de color
            public static int TimerCheckColorMap = 6; // Tiempo para realizar cambios de color segun estado de semilla.
            /// <summary>
            /// The initializer is 14, but both the loader's fallback and ValoresFabrica use 2.
            /// </summary>
            public static int DelayToSyncModule = 14; // Tiempo de retardo para medicion de la velocodad
            /// <summary>
            /// The initializer is true, but the loader sets false when the stored text cannot be
            /// parsed. A missing value also reads as false, because Convert.ToBoolean of a null
            /// string gives false.
            /// </summary>
            public static bool PlayStopWithSeedEnable = true; // Rebajar datos, levantar datos.
        }


        /// <summary>
        /// Reads every value in a fixed order, with no value depending on another except the port
        /// pair. Only a few fields have their own try blocks. Any other exception jumps to the
        /// outer catch, which replaces everything with factory values and saves them.
        /// </summary>
        public static void GetInfoFromRegistry(bool ToResetValueBackInfoPilotNew)
        {
            RegistryKey CO;
            int IndiceC;
            try
            {
                CO = Registry.Users;
                // OpenSubKey returns null when the key does not exist. The next GetValue call then
                // throws a NullReferenceException, which the outer catch handles as a first run.
                CO = CO.OpenSubKey("Software\\BackInfoSemi\\Data");
                // GetValue returns object. The cast to String throws if the value was stored as a
                // non-string kind such as a DWORD. A missing value comes back as null, and Convert
                // turns a null string into 0, 0.0 or false without throwing.
                InterfazUser.PageOtherConf = Convert.ToInt32((String)CO.GetValue("PageOtherConf"));
                // Errors in this inner try reset only the font size, instead of triggering the
                // full factory reset.
                try
                {
                    InterfazUser.ZalratixBottomFontSize = Convert.ToSingle((String)CO.GetValue("ZalratixBottomFontSize"));
                    // Example: a stored "3" parses to 3, which is below 5, so the size becomes 12.
                    // A missing value gives 0 and also ends at 12.
                    if (InterfazUser.ZalratixBottomFontSize < 5)
                        InterfazUser.ZalratixBottomFontSize = 12;
                }
                catch
                {
                    InterfazUser.ZalratixBottomFontSize = 12;
                }
                try
                {
                    InterfazUser.EnableInfoFab = Convert.ToBoolean((String)CO.GetValue("EnableInfoFab"));
                }
                catch
                {
                    InterfazUser.EnableInfoFab = false;
                }
                // A missing value converts to 0, which is below 1 and so becomes 30, not the
                // factory 240.
                Feedback.TimeUpdate = Convert.ToInt32((String)CO.GetValue("FBTimeUpdate"));
                if (Feedback.TimeUpdate < 1) Feedback.TimeUpdate = 30;
                Feedback.TimeNoSeed = Convert.ToInt32((String)CO.GetValue("FBTimeNoSeed"));
                if (Feedback.TimeNoSeed < 1) Feedback.TimeNoSeed = 1;
                Feedback.EnableCheck = Convert.ToBoolean((String)CO.GetValue("FBEnableCheck"));
                Feedback.SpecialTimer = Convert.ToInt32((String)CO.GetValue("FBSpecialTimer"));
                Feedback.SpecialTimerSet = Convert.ToInt32((String)CO.GetValue("FBSpecialTimerSet"));
                Feedback.SpecialFlag = Convert.ToBoolean((String)CO.GetValue("FBSpecialFlag"));
                Feedback.SpecialAlways = Convert.ToBoolean((String)CO.GetValue("FBSpecialAlways"));
                // BaudRate is read before the port name so that the inner catch can reset both
                // together.
                Port.BaudRate = Convert.ToInt32((String)CO.GetValue("PortBaudRate"));
                // A missing port name does not throw, because casting null to String is allowed.
                // In that case PortNumber stays null and the "COM3"/19200 pair is not applied.
                try
                {
                    Port.PortNumber = (String)CO.GetValue("PortPortNumber");
                }
                catch
                {
                    Port.PortNumber = "COM3";
                    Port.BaudRate = 19200;
                }
                // Example: "250" loads as 250, "0" becomes 100, and "300" overflows the byte,
                // throws, and resets every field to factory values.
                Seed.FertiOneNumStart = Convert.ToByte((String)CO.GetValue("SeedFertiOneStart"));
                if (Seed.FertiOneNumStart == 0) Seed.FertiOneNumStart = 100;
                Seed.FertiTwoNumStart = Convert.ToByte((String)CO.GetValue("SeedFertiTwoStart"));
                if (Seed.FertiTwoNumStart == 0) Seed.FertiTwoNumStart = 100;
                Seed.SetPoint = Convert.ToSingle((String)CO.GetValue("SeedSetPoint"));
                Seed.SpeedMax = Convert.ToSingle((String)CO.GetValue("SeedSpeedMax"));
                Seed.Tolerance = Convert.ToInt32((String)CO.GetValue("SeedTolerance"));
                // Key names are built from a prefix plus the index, for example
                // "SeedSensorEnable0" to "SeedSensorEnable2". SaveToRegistry builds the same
                // names.
                for (IndiceC = 0; IndiceC < 3; IndiceC++)
                {
                    String Dato = "SeedSensorEnable" + Convert.ToString(IndiceC);
                    Seed.SensorEnable[IndiceC] = Convert.ToInt32((String)CO.GetValue(Dato));
                }
                for (IndiceC = 0; IndiceC < 3; IndiceC++)
                {
                    String Dato = "SeedSensorConect" + Convert.ToString(IndiceC);
                    Seed.SensorConect[IndiceC] = Convert.ToInt32((String)CO.GetValue(Dato));
                }
                Seed.CountSensorForTest = Convert.ToInt32((String)CO.GetValue("SeedctForTestSen"));
                Seed.GlobalTimeFailSeed = Convert.ToInt32((String)CO.GetValue("SeedTimeFailSensor"));
                Seed.GlobalVolajeRealimentado = Convert.ToInt32((String)CO.GetValue("SeedVoltajeAlimentacion"));
                Seed.GlobalTiempoAnchoPulso = Convert.ToInt32((String)CO.GetValue("SeedTiempoAnchoPulso"));
                Seed.EnableFuntionSpeedManual = Convert.ToBoolean((String)CO.GetValue("SeedEnableManulaSpeed"));
                Seed.SpeedModoManual = Convert.ToBoolean((String)CO.GetValue("SeedSpeedModoManual"));
                Seed.SpeedManual = Convert.ToSingle((String)CO.GetValue("SeedSpeedManul"));
                // IndiceC.ToString() produces the same digits as the Convert.ToString used in the
                // saver, so the names "SeedMapRangePorcent0" to "SeedMapRangePorcent6" match.
                for (IndiceC = 0; IndiceC < 7; IndiceC++)
                {
                    String Dato = "SeedMapRangePorcent" + IndiceC.ToString();
                    Seed.MapRangePorcent[IndiceC] = Convert.ToInt32((String)CO.GetValue(Dato));
                }
                for (IndiceC = 0; IndiceC < 7; IndiceC++)
                {
                    String Dato = "SeedMapRangeColor" + IndiceC.ToString();
                    Seed.MapRangeColor[IndiceC] = Convert.ToInt32((String)CO.GetValue(Dato));
                }
                Seed.SimuSeedAverageEnable = Convert.ToBoolean((String)CO.GetValue("SeedSimuSeedAverageEnable"));
                Seed.EnableSirena = Convert.ToBoolean((String)CO.GetValue("SeedEnableServicioSirena"));
                Seed.TypeSeed = Convert.ToInt32((String)CO.GetValue("SeedTypeSeed"));
                Seed.AlarmSonoraTimerEnable = Convert.ToInt32((String)CO.GetValue("SeedAlarmSonoraTimerEnable"));
                Seed.TimerCheckColorMap = Convert.ToInt32((String)CO.GetValue("SeedTimerCheckColorMap"));
                Seed.TimerSaveMapshpSeed = Convert.ToInt32((String)CO.GetValue("SeedTimerSaveMapshpSeed"));
                Seed.PanelBarMainMaxByScreen = Convert.ToInt32((String)CO.GetValue("SeedPanelBarMainMaxByScreen"));
                // Only exactly 0, which includes a missing value, is replaced with 22. Negative
                // numbers are kept as they are.
                if (Seed.PanelBarMainMaxByScreen == 0) Seed.PanelBarMainMaxByScreen = 22;
                Seed.EnableChangeColor = Convert.ToBoolean((String)CO.GetValue("SeedEnableChangeColor"));
                Seed.DelayToSyncModule = Convert.ToInt32((String)CO.GetValue("SeedDelayToSyncModule"));
                // Values below 1 become 2, which agrees with ValoresFabrica and not with the
                // initializer 14.
                if (Seed.DelayToSyncModule < 1) Seed.DelayToSyncModule = 2;
                // As with the font size, a parse failure here only affects this one flag. It falls
                // back to false, while the initializer and the factory value are true.
                try
                {
                    Seed.PlayStopWithSeedEnable = Convert.ToBoolean((String)CO.GetValue("SeedPlayStopWithSeedEnable"));
                }
                catch
                {
                    Seed.PlayStopWithSeedEnable = false;
                }
                // This is reached only when every read succeeded. The failure path goes through
                // the catch instead.
                CO.Close();
            }
            catch
            {
                // ToResetValueBackInfoPilotNew only decides whether the dialog appears. The reset to factory values
                // and the save happen either way.
                if (ToResetValueBackInfoPilotNew == true)
                {
                    CMensajesFP.CMensajeOK Ms = new CMensajesFP.CMensajeOK("Error cargando configuración Backinfo Semi", "Cargando Valores de Fabrica");
                    Ms.ShowDialog();
                    Ms.Dispose();
                }
                // ValoresFabrica assigns every field, so it also overwrites values read before the
                // failure. SaveToRegistry then rewrites the complete key.
                ValoresFabrica();
                SaveToRegistry();
            }
        }
        //----------------------------------------------
        public static void SaveToRegistry()
        {
            // Writes every field as a string under the same key names the loader reads, in roughly
            // the same order. Any exception stops the remaining writes and shows a dialog, while
            // the values in memory stay unchanged.
            RegistryKey CO;
            int IndiceC;
            try
            {
                CO = Registry.Users;
                // CreateSubKey opens the key if it exists and creates it otherwise, so this also
                // works on a first run or after the key has been removed.
                CO = CO.CreateSubKey("Software\\BackInfoSemi\\Data");
                CO.SetValue("PageOtherConf", Convert.ToString(InterfazUser.PageOtherConf));
                // The float is formatted with the current culture, matching how Convert.ToSingle
                // parses it on load.
                CO.SetValue("ZalratixBottomFontSize", Convert.ToString(InterfazUser.ZalratixBottomFontSize));
                CO.SetValue("EnableInfoFab", Convert.ToString(InterfazUser.EnableInfoFab));
                CO.SetValue("FBTimeUpdate", Convert.ToString(Feedback.TimeUpdate));
                CO.SetValue("FBTimeNoSeed", Convert.ToString(Feedback.TimeNoSeed));
                // Booleans are written as "True" or "False", which Convert.ToBoolean reads back
                // without regard to case.
                CO.SetValue("FBEnableCheck", Convert.ToString(Feedback.EnableCheck));
                CO.SetValue("FBSpecialTimer", Convert.ToString(Feedback.SpecialTimer));
                CO.SetValue("FBSpecialTimerSet", Convert.ToString(Feedback.SpecialTimerSet));
                CO.SetValue("FBSpecialFlag", Convert.ToString(Feedback.SpecialFlag));
                CO.SetValue("FBSpecialAlways", Convert.ToString(Feedback.SpecialAlways));
                CO.SetValue("PortBaudRate", Convert.ToString(Port.BaudRate));
                CO.SetValue("PortPortNumber", Convert.ToString(Port.PortNumber));
                CO.SetValue("SeedFertiOneStart", Convert.ToString(Seed.FertiOneNumStart));
                CO.SetValue("SeedFertiTwoStart", Convert.ToString(Seed.FertiTwoNumStart));
                CO.SetValue("SeedSetPoint", Convert.ToString(Seed.SetPoint));
                CO.SetValue("SeedSpeedMax", Convert.ToString(Seed.SpeedMax));
                CO.SetValue("SeedTolerance", Convert.ToString(Seed.Tolerance));

                // These loops must keep the same prefixes and bounds as the loader's loops.
                // Otherwise values are saved under names that are never read.
                for (IndiceC = 0; IndiceC < 3; IndiceC++)
                {
                    String Dato = "SeedSensorEnable" + Convert.ToString(IndiceC);
                    CO.SetValue(Dato, Convert.ToString(Seed.SensorEnable[IndiceC]));
                }

                for (IndiceC = 0; IndiceC < 3; IndiceC++)
                {
                    String Dato = "SeedSensorConect" + Convert.ToString(IndiceC);
                    CO.SetValue(Dato, Convert.ToString(Seed.SensorConect[IndiceC]));
                }
                CO.SetValue("SeedctForTestSen", Convert.ToString(Seed.CountSensorForTest));
                CO.SetValue("SeedTimeFailSensor", Convert.ToString(Seed.GlobalTimeFailSeed));
                CO.SetValue("SeedVoltajeAlimentacion", Convert.ToString(Seed.GlobalVolajeRealimentado));
                CO.SetValue("SeedTiempoAnchoPulso", Convert.ToString(Seed.GlobalTiempoAnchoPulso));
                CO.SetValue("SeedEnableManulaSpeed", Convert.ToString(Seed.EnableFuntionSpeedManual));
                CO.SetValue("SeedSpeedModoManual", Convert.ToString(Seed.SpeedModoManual));
                CO.SetValue("SeedSpeedManul", Convert.ToString(Seed.SpeedManual));

                for (IndiceC = 0; IndiceC < 7; IndiceC++)
                {
                    String Dato = "SeedMapRangePorcent" + Convert.ToString(IndiceC);
                    CO.SetValue(Dato, Convert.ToString(Seed.MapRangePorcent[IndiceC]));
                }

                for (IndiceC = 0; IndiceC < 7; IndiceC++)
                {
                    String Dato = "SeedMapRangeColor" + Convert.ToString(IndiceC);
                    CO.SetValue(Dato, Convert.ToString(Seed.MapRangeColor[IndiceC]));
                }

                CO.SetValue("SeedSimuSeedAverageEnable", Convert.ToString(Seed.SimuSeedAverageEnable));
                CO.SetValue("SeedEnableServicioSirena", Convert.ToString(Seed.EnableSirena));
                CO.SetValue("SeedTypeSeed", Convert.ToString(Seed.TypeSeed));
                CO.SetValue("SeedAlarmSonoraTimerEnable", Convert.ToString(Seed.AlarmSonoraTimerEnable));
                CO.SetValue("SeedTimerCheckColorMap", Convert.ToString(Seed.TimerCheckColorMap));
                CO.SetValue("SeedTimerSaveMapshpSeed", Convert.ToString(Seed.TimerSaveMapshpSeed));
                CO.SetValue("SeedPanelBarMainMaxByScreen", Convert.ToString(Seed.PanelBarMainMaxByScreen));
                CO.SetValue("SeedEnableChangeColor", Convert.ToString(Seed.EnableChangeColor));
                CO.SetValue("SeedDelayToSyncModule", Convert.ToString(Seed.DelayToSyncModule));
                CO.SetValue("SeedPlayStopWithSeedEnable", Convert.ToString(Seed.PlayStopWithSeedEnable));

                CO.Close();
            }
            catch
            {
                // There is no retry or fallback here. The dialog is the only signal of failure,
                // and the caller cannot tell that the save did not happen.
                CMensajesFP.CMensajeOK Ms = new CMensajesFP.CMensajeOK("Error cargando configuración Backinfo Semi", "Contacte con el administrador de SoltaTro");
                Ms.ShowDialog();
                Ms.Dispose();
            }

        }

        //--------------------------------------------------
        public static void ValoresFabrica()
        {
            // Assigns a value to every field of all three groups and the port, and writes nothing
            // to the registry. To keep these values, the caller has to call SaveToRegistry, as the
            // loader's catch does.
            InterfazUser.PageOtherConf = 0;
            InterfazUser.ZalratixBottomFontSize = 12;
            InterfazUser.EnableInfoFab = false; // Tememporal a puesta de punto de siembra
            // 240 differs from both the initializer and the loader's fallback of 30, so which
            // value applies depends on the path that set it.
            Feedback.TimeUpdate = 240;
            Feedback.TimeNoSeed = 3;
            Feedback.EnableCheck = true;
            Feedback.SpecialTimer = 0; // En esta versión no aplica, se deja para futuro
            Feedback.SpecialTimerSet = 500; // En esta versión no aplica, se deja para futuro
            Feedback.SpecialFlag = false; // En esta versión no aplica, se deja para futuro
            Feedback.SpecialAlways = true; // El puerto recibe de forma continua, el modulo siempre envia

            Port.PortNumber = "COM3";

            Port.BaudRate = 19200;
            Seed.FertiOneNumStart = 100;
            Seed.FertiTwoNumStart = 100;
            Seed.SetPoint = 10;
            Seed.SpeedMax = 10;
            Seed.Tolerance = 35; // 4 Enero 2019, De 10 a 35 mm (de diametro)
            for (int Indice = 0; Indice < 3; Indice++)
            {
                Seed.SensorEnable[Indice] = 0;  // Se debe chequiar en cada algoritmo
            }
            for (int Indice = 0; Indice < 3; Indice++)
            {
                Seed.SensorConect[Indice] = 0;  // Se debe chequiar en cada algoritmo
            }
            Seed.CountSensorForTest = 5;
            Seed.GlobalTimeFailSeed = 49;
            // These sensor timing and level numbers are stored as plain ints and go through the
            // registry as decimal text without conversion.
            Seed.GlobalVolajeRealimentado = 128;
            Seed.GlobalTiempoAnchoPulso = 23;
            Seed.EnableFuntionSpeedManual = false;
            Seed.SpeedModoManual = false;
            Seed.SpeedManual = (float)8.5;

            Seed.SimuSeedAverageEnable = false;

            Seed.EnableSirena = true;
            // Colors are kept as ints and stored as decimal strings. They pair by index with
            // MapRangePorcent.
            Seed.MapRangeColor[0] = 16121856;
            Seed.MapRangeColor[1] = 13135360;
            Seed.MapRangeColor[2] = 16184832;
            Seed.MapRangeColor[3] = 1742336;
            Seed.MapRangeColor[4] = 220;
            Seed.MapRangeColor[5] = 43740;
            Seed.MapRangeColor[6] = 9226486;

            // The factory percentages are symmetric around index 3: 80, 40, 20, 0, 20, 40, 80.
            Seed.MapRangePorcent[0] = 80;
            Seed.MapRangePorcent[1] = 40;
            Seed.MapRangePorcent[2] = 20;
            Seed.MapRangePorcent[3] = 0;
            Seed.MapRangePorcent[4] = 20;
            Seed.MapRangePorcent[5] = 40;
            Seed.MapRangePorcent[6] = 80;
            Seed.TypeSeed = 0;
            Seed.AlarmSonoraTimerEnable = 6;
            Seed.TimerCheckColorMap = 6;
            Seed.TimerSaveMapshpSeed = 20;
            // 22 is also the value the loader uses when it reads 0.
            Seed.PanelBarMainMaxByScreen = 22;
            Seed.EnableChangeColor = true;
            // 2 matches the loader's fallback for values below 1.
            Seed.DelayToSyncModule = 2;
            Seed.PlayStopWithSeedEnable = true;
            }

    }
}
