/*
 * Runs a feedback check against a module on a serial port and closes itself when the check
 * finishes or the user asks to exit. The DataReceived handler gathers bytes into
 * newline-terminated sentences and checks each sentence's NMEA checksum. It stores the status
 * sentence and raises a flag for the timer. On each tick the timer hands a pending sentence to
 * DoSecondProcess, which parses its hex fields into the static InfoFromModule fields. Every fifth
 * tick the timer updates the progress bar and the busy caption, resends the status request while
 * the module is not ready, and runs the exit sequence. The handlers share state through static
 * struct fields and the mSalir flag, and the constructor must open the port and start the timer
 * before any of this happens.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using System.IO.Ports;
using System.Text;
using _FuncionesRS232;
using _GetStringIdioma;
using _MensajesPro;
using _MensajeMinV0;
using _ReportInfo;
using _TeclaFPSimple;

namespace _FeedBackCheck
{
    /// <summary>
    /// Summary description for FeedBackCheck.
    /// </summary>
    public class FeedBackCheck : System.Windows.Forms.Form
    {
        #region Variables y enumerados

        /// <summary>
        /// The serial port is created with this container, so disposing the container in Dispose
        /// also releases the port.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private SerialPort ComPortModule;
        private System.Windows.Forms.Timer tmrPrimerProceso;
        private System.Windows.Forms.ProgressBar pbCarga;
        private System.Windows.Forms.Label lblAdress;
        private System.Windows.Forms.Label lblTitle;
        private _TeclaFPSimple.TeclaFPSimple TeclaMedirExit;

        /// <summary>
        /// Holds a copy of the first two entries of the Enable array passed to the constructor.
        /// </summary>
        private int[] mEnableModule = new int[2];
        private int mIdioma;
        private int mFeedback;
        private int mTolerance;

        private string mstrBusy, mstrAnomalies;
        private Boolean IsMax7;
        private _MensajesPro.Mensaje msgAviso = new _MensajesPro.Mensaje();
        private _MensajeMinV0.Mensaje msgAvisoMin = new _MensajeMinV0.Mensaje();
        /// <summary>
        /// Exit request flag. It is set by the exit key, by an AllOk result, or after the
        /// incomplete-result report is closed, and the timer then runs the exit sequence.
        /// </summary>
        private bool mSalir;
        /// <summary>
        /// Counts slow timer cycles once exit is requested. At 3 the stop frame is sent and at 0
        /// the port and form are closed, so exit takes three slow cycles: 3 to 2, 2 to 1, then 1 to
        /// 0.
        /// </summary>
        private int mExitCounter = 3;
        /// <summary>
        /// Keeps the text after the last newline between DataReceived calls, so a sentence split
        /// across reads is joined before it is parsed.
        /// </summary>
        private string mStrMessageMem = string.Empty;
        /// <summary>
        /// Toggles on every tick and drives the blinking busy caption.
        /// </summary>
        private bool mParpadeo;

        #region Structura de Datos Local
        struct ModuleState
        {
            #region variable globals

            /// <summary>
            /// Stays false until a status sentence is parsed, and is cleared again on timeout.
            /// While it is false, each slow cycle resends the request frame.
            /// </summary>
            public static bool isReady;
         
            #endregion
        }
        #endregion

        #region Structura lectura proceso feedback
        struct TickState
        {
            #region variables globals

            /// <summary>
            /// Counts timer ticks so that the slow work runs on every fifth tick.
            /// </summary>
            public static int ticks;
            #endregion
        }
        #endregion

        #region Structura lectura RS232
        struct ReceiveState
        {
            #region variable globals

            public static int checksumErrors;
            public static int exceptionCount;
            public static string lastValidSentence;
            public static int maxRetries = 3;
            public static bool useNmea = true;
            /// <summary>
            /// Handoff between the serial handler, which sets the flag with lastValidSentence, and
            /// the timer, which clears it in DoSecondProcess.
            /// </summary>
            public static bool frameReceived = false;
            /// <summary>
            /// Reset by any sentence with a valid checksum, whatever its header, and incremented
            /// once per slow cycle. Past 15 it is held at 16 and the module counts as timed out.
            /// </summary>
            public static int silentTicks = 0;
            public static bool timedOut = false;
            #endregion
        }
        #endregion 

        /// <summary>
        /// Static fields filled by DoSecondProcess from the hex fields of the status sentence. They
        /// persist across form instances, so the constructor resets some of them.
        /// </summary>
        public struct InfoFromModule
        {
            public static byte CountSensors;
            public static byte CountOk;
            //
            public static _FeedBackCheck.FeedBackCheck.TResuModule Resu;
            public static _FeedBackCheck.FeedBackCheck.TResuModule ResuLast;
            public static int Address;
            /// <summary>
            /// Two 32-bit masks with one bit per sensor, covering sensors 1 to 64 in the
            /// incomplete-result report.
            /// </summary>
            public static int[] ReadyArray = new int[2];
        }

        /// <summary>
        /// Numeric values of field 7 of the status sentence. Any received byte is cast to this
        /// type, even one that matches none of these names.
        /// </summary>
        public enum TResuModule : byte
        {
            InProcess = 0,
            Inconmpleto = 99,
            AllOk = 100
        }

        #endregion

            #region Form Code

        /// <summary>
        /// 
        /// </summary>
        /// <param name="PortModuleNumber">Nombre puerto Com donde va el feedback</param>
        /// <param name="PortModuleSpeed">Velocidad</param>
        /// <param name="idioma">Idioma</param>
        /// <param name="Enable">Habilitación EP</param>
        /// <param name="feedback">tiempo feedback</param>
        public FeedBackCheck(string PortModuleNumber, int PortModuleSpeed, 
            int idioma,
            int[] Enable, int feedback,int tolerance, Boolean imMax7)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Centers the form on the primary screen.
            this.Location = new System.Drawing.Point((Screen.PrimaryScreen.Bounds.Width -
                this.Width) / 2, (Screen.PrimaryScreen.Bounds.Height - this.Height) / 2);
         
            this.mIdioma = idioma;          
            this.mFeedback = feedback;
            this.mTolerance = tolerance;
            this.IsMax7 = imMax7;
          
            //
            for (int indice = 0; indice < 2; indice++)
            {
                // Enable must have at least two entries, or this loop throws.
                mEnableModule[indice] = Enable[indice];
            }

            //Inicializar puerto serie
            ComPortModule.PortName = PortModuleNumber;
            // These settings replace the 19200 baud default that InitializeComponent set.
            ComPortModule.BaudRate = PortModuleSpeed;

            try
            {
                //Abrimos el puerto serie
                this.ComPortModule.Open();
                //Limpiamos los buffers
                this.ComPortModule.DiscardInBuffer();
                this.ComPortModule.DiscardOutBuffer();
            }
            catch 
            {
                // The constructor carries on with the port closed. Every later Write is guarded by
                // IsOpen, and the timer overwrites this caption on its slow cycles.
                this.Text = "INVALID  COM PORT";
            }

             //Textos
            mstrBusy = GetStringIdioma.GetString(idioma, 316);
            mstrAnomalies = GetStringIdioma.GetString(idioma, 318);

            // The timer ticks on the UI thread, so no tick runs before the static resets below
            // finish.
            tmrPrimerProceso.Enabled = true; //Activamos el timer          
            ModuleState.isReady = false;
            InfoFromModule.CountOk = 0;
            // Resetting ResuLast lets an Inconmpleto result show its report again on a new check.
            InfoFromModule.ResuLast = TResuModule.InProcess;
        }
 

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FeedBackCheck));
            this.components = new System.ComponentModel.Container();
            this.ComPortModule = new System.IO.Ports.SerialPort(this.components);
            this.tmrPrimerProceso = new System.Windows.Forms.Timer();
            this.pbCarga = new System.Windows.Forms.ProgressBar();
            this.lblAdress = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.TeclaMedirExit = new _TeclaFPSimple.TeclaFPSimple();
            this.SuspendLayout();
            // 
            // ComPortModule
            // 
            this.ComPortModule.BaudRate = 19200;
            this.ComPortModule.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.ComPort2_DataReceived);
            // 
            // tmrPrimerProceso
            // 
            this.tmrPrimerProceso.Tick += new System.EventHandler(this.Temporizador);
            // 
            // pbCarga
            // 
            this.pbCarga.Location = new System.Drawing.Point(61, 10);
            this.pbCarga.Name = "pbCarga";
            this.pbCarga.Size = new System.Drawing.Size(259, 50);           
            // 
            // lblAdress
            // 
            this.lblAdress.BackColor = System.Drawing.Color.Navy;
            this.lblAdress.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold);
            this.lblAdress.ForeColor = System.Drawing.Color.White;
            this.lblAdress.Location = new System.Drawing.Point(0, 29);
            this.lblAdress.Name = "lblAdress";
            this.lblAdress.Size = new System.Drawing.Size(55, 37);
            this.lblAdress.Text = "1";
            this.lblAdress.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.Navy;
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(3, 6);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(55, 21);
            this.lblTitle.Text = "ProSens001";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;

            // 
            // TeclaMedirExit
            // 
            this.TeclaMedirExit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.TeclaMedirExit.ImageBack0 = (System.Drawing.Image)(resources.GetObject("btnStopOP.ImageBack0"));
            this.TeclaMedirExit.ImageBack1 = (System.Drawing.Image)(resources.GetObject("btnStopOP.ImageBack1"));
            this.TeclaMedirExit.Location = new System.Drawing.Point(323, 6);
            this.TeclaMedirExit.Name = "btnStopOP";
            this.TeclaMedirExit.Size = new System.Drawing.Size(60, 60);
            this.TeclaMedirExit.TabIndex = 113;
            this.TeclaMedirExit.Click += new System.EventHandler(this.TeclaExit_Click);
            // 
            // FeedBackIni
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Navy;
            this.ClientSize = new System.Drawing.Size(386, 74);
            this.ControlBox = false;
            this.Controls.Add(this.TeclaMedirExit);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblAdress);
            this.Controls.Add(this.pbCarga);
            this.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.Name = "FeedBackIni";
            this.Text = "";
            this.ResumeLayout(false);

        }
        #endregion

        #endregion

        # region Eventos
        /// <summary>
        /// Evento recepción datos Com
        /// </summary>
        private void ComPort2_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                string[] stringSeparators = { "\n" }; //Variable que guarda los caracteres separadores
                string[] stringTramas;
                string strHead = String.Empty;
                string strData1 = String.Empty;
                int IndexData;

                // Reads only the bytes available now; the rest of a sentence arrives in later
                // calls.
                int iBufferLength = ComPortModule.BytesToRead;
                byte[] bByteArray = new byte[iBufferLength];

                ComPortModule.Read(bByteArray, 0, iBufferLength);

                string strAux = UTF8Encoding.UTF8.GetString(bByteArray,0,bByteArray.Length);

                //Acumulamos todos los mensajes que nos llegan
                mStrMessageMem += strAux;
                    
                //Obtenemos la trama completa a analizar
                stringTramas = mStrMessageMem.Split(stringSeparators, StringSplitOptions.None);

                //Si hay trama completa en el buffer
                if (stringTramas.Length > 1)
                {   
                    //Copiamos lo que queda en el buffer
                    mStrMessageMem = stringTramas[stringTramas.Length-1];
                     
                    // Processes every complete line and leaves out the last fragment. For example,
                    // buffer "A\nB\nC" splits into three parts: A and B are checked, and "C" is
                    // kept for the next read.
                    for (IndexData = 0; IndexData < stringTramas.Length - 1; IndexData++)
                    {
                        //Obtenemos el checksum del mensaje
                        byte chksum;
                        // The checksum carried in the sentence is compared with the one recomputed
                        // by ChecksumNMEAGenerar, whose hex text is parsed into a byte.
                        chksum = CFuncionesRS232.ChecksumNMEAExtract(stringTramas[IndexData]);                       
                        
                        //Calculamos el checksum y lo comparamos con el mensaje
                        if (chksum == byte.Parse(CFuncionesRS232.ChecksumNMEAGenerar(stringTramas[IndexData]), NumberStyles.HexNumber))
                        {
                            //Informamos que estamos comunicando con el modulo
                            ReceiveState.silentTicks = 0;
                            //
                            //Localizamos la cabecera del mensaje
                            strHead = stringTramas[IndexData].Split(',')[1];
                            // Only header "../00" with first data field "99" counts as a status
                            // sentence. A sentence with fewer than three fields throws, and the
                            // catch below ends the loop, so later lines from the same read are
                            // dropped.
                            strData1 = stringTramas[IndexData].Split(',')[2];                           
                            //
                            if ((strHead == "../00") && (strData1 == "99"))
                            {
                                //Guardamos el mensaje para procesarlo despues en el TIMER
                                ReceiveState.lastValidSentence = stringTramas[IndexData];
                                //Activamos el aviso de feedback correcto
                                ReceiveState.frameReceived = true;
                            }
                        }
                        else
                        {
                            ReceiveState.checksumErrors++;
                        }
                    }
                }                  
                                               
            }
            catch
            {
                // This handler is raised off the UI thread, so failures are only counted here and
                // nothing is shown on the form.
                ReceiveState.exceptionCount++;
            }
        }
        

        /// <summary>
        /// Timer tick handler. Pending sentences are processed on every tick, and the slow work
        /// runs every fifth tick.
        /// </summary>
        private void Temporizador(object sender, EventArgs e)
        {
            mParpadeo = !mParpadeo;
            //Procesamos el mensaje si es que ha llegado
            if (ReceiveState.frameReceived)
            {
                // DoSecondProcess runs here on the UI thread because it touches labels and opens
                // dialogs.
                DoSecondProcess();
            }

            TickState.ticks++;
            if (TickState.ticks >= 5)
            {

                TickState.ticks = 0;

                if (!mSalir)
                    //Si todavia no se ha pedido la salida
                {
                    //Calculamos el % para el progress bar
                    if (FeedBackCheck.InfoFromModule.CountSensors > 0)
                    {
                        // Integer percentage. For example, 12 OK out of 64 sensors gives 1200 / 64
                        // = 18. A value above the bar's Maximum is skipped rather than assigned.
                        int iPos = (FeedBackCheck.InfoFromModule.CountOk * 100 / 
                            FeedBackCheck.InfoFromModule.CountSensors);
                        //Aprovechamos para actualizar el progressbar
                        if (iPos <= pbCarga.Maximum)
                        {
                            pbCarga.Value = iPos;
                        }

                    }
                    else
                    {
                        pbCarga.Value = 0;
                    }

                    //Detectamos si esta ocupado el modulo por algun proceso interno
                    ReceiveState.silentTicks++;
                    // After 16 slow cycles with no valid sentence (80 ticks), the module counts as
                    // timed out and isReady is cleared, so the request is sent again.
                    if (ReceiveState.silentTicks > 15)
                    {

                        ReceiveState.silentTicks = 16;
                        ReceiveState.timedOut = true;
                        ModuleState.isReady = false;
                    }
                    else
                    {
                        ReceiveState.timedOut = false;
                    }
                    //

                    //Aviso de estado preventivo
                    if (ReceiveState.timedOut)
                    {
                        // While timed out, the caption alternates between the busy text and empty
                        // text on each slow cycle. Otherwise it shows the anomalies text.
                        if (mParpadeo)
                        {
                            this.Text = this.mstrBusy;
                        }
                        else
                        {
                            this.Text = string.Empty;
                        }
                    }
                    else
                    {
                        this.Text = mstrAnomalies;
                    }


                    //Repetimos el mensaje pq puede arrancar el modulo despues del TEST o
                    //Puede ser que el TEST haya dado error y el feedback puede funcionar bien despues
                    if ((!ModuleState.isReady))
                    {
                        String strTrama ="";
                        // Status request frame. The checksum and a carriage return are appended
                        // before it is sent.
                        strTrama = @"../00,07";
                        //Calculamos el checksum y mandamos el mensaje
                        strTrama = strTrama + CFuncionesRS232.ChecksumNMEAGenerar(strTrama) + "\r";
                        if (ComPortModule.IsOpen)
                        {
                            ComPortModule.Write(strTrama);
                        }
                    }
                }
                else
                //Se ha pedido la salida
                {                    
                    //La primera vez mandamos la trama de salida al modulo
                    if ((mExitCounter == 3) && (ComPortModule.IsOpen))
                    {
                        // The stop frame is sent only on the first exit cycle, while the counter
                        // is still 3.
                        String strTrama = @"../00,F9,00";
                        strTrama = strTrama + CFuncionesRS232.ChecksumNMEAGenerar(strTrama) + "\r";
                        ComPortModule.Write(strTrama);
                    }
                    mExitCounter--;
                    //
                    if (mExitCounter == 0)
                    {
                        //Paramos el timer, cerramos el puerto y la pantalla
                        tmrPrimerProceso.Enabled = false;
                        if (ComPortModule.IsOpen)
                        {
                            ComPortModule.Close();
                        }
                        this.Close();
                    }
                }
            }     
        }
        

        /// <summary>
        /// Only sets the flag; the timer performs the stop frame, port close and form close.
        /// </summary>
        private void TeclaExit_Click(object sender, System.EventArgs e)
        {
            //Marcamos la variable para que salga
            mSalir = true;
        }
        #endregion

        #region Funciones
        /// <summary>
        /// Parses the stored status sentence, which must have at least 10 comma-separated fields.
        /// Fields 3 to 8 are read as hexadecimal.
        /// </summary>
        private void DoSecondProcess()
        {
            //Desactivamos el mensaje
            ReceiveState.frameReceived = false;

            String[] arMensaje;
            // lastValidSentence is written by the serial handler and read here after the flag is
            // cleared.
            arMensaje = ReceiveState.lastValidSentence.Split(',');
            if (arMensaje.Length > 9)
            {
                //
                try
                {
                    // isReady is set before parsing. If a conversion throws, the flag stays true
                    // and InfoFromModule is left partly updated, because the catch does nothing.
                    ModuleState.isReady = true;

                    //Capturamos los datos que nos llegan
                    FeedBackCheck.InfoFromModule.ReadyArray[0] = Convert.ToInt32((arMensaje[3]),16);
                    FeedBackCheck.InfoFromModule.ReadyArray[1] = Convert.ToInt32((arMensaje[4]),16);
                    FeedBackCheck.InfoFromModule.CountSensors = Convert.ToByte((arMensaje[5]),16);
                    FeedBackCheck.InfoFromModule.CountOk = Convert.ToByte((arMensaje[6]),16);
                    // A value that is none of the three members falls through the switch, and only
                    // ResuLast is updated.
                    FeedBackCheck.InfoFromModule.Resu = (FeedBackCheck.TResuModule)
                        Convert.ToByte((arMensaje[7]), 16);
                    // The address is zero-based and is shown plus one: hex "0A" gives 10 and
                    // displays "11".
                    FeedBackCheck.InfoFromModule.Address = Convert.ToByte((arMensaje[8]), 16);

                    //Mostramos el label con la dirección
                    this.lblAdress.Text = (FeedBackCheck.InfoFromModule.Address + 1).ToString();

                    //Sentencia para ver si resultado ok incompleto o ocupado
                    switch (FeedBackCheck.InfoFromModule.Resu)
                    {
                        case FeedBackCheck.TResuModule.AllOk:
                            // A complete result ends the check through the timer's exit sequence.
                            mSalir = true;
                            break;

                        case FeedBackCheck.TResuModule.Inconmpleto:
                            //Mostramos el primer mensaje en pantalla
                            if (InfoFromModule.Resu != InfoFromModule.ResuLast)
                            {
                                InfoFromModule.ResuLast = InfoFromModule.Resu;
                                // IsMax7 chooses which message class shows the notice.
                                if (IsMax7)
                                {
                                    msgAviso.MostrarOK(mIdioma, 25, 306);
                                }
                                else
                                {
                                    msgAvisoMin.MostrarOK(mIdioma, 25, 306);
                                }
                         
                                //
                                //Preparamos el Listview para sacar los errores
                                _ReportInfo.ReportInfo FORM_PantallaInfo = new ReportInfo();

                                FORM_PantallaInfo.Text = GetStringIdioma.GetString(mIdioma, 307); 

                                FORM_PantallaInfo.ListReport.Items.Clear();

                                //
                                int c = 1;
                                //    

                                //Obtenemos el texto para sacar en el LIST VIEW
                                string strIndicador = GetStringIdioma.GetString(mIdioma, 308);
                                //Obtenemos el texto de "sensor"
                                string strTextSensors = GetStringIdioma.GetString(mIdioma, 158);
                                //Construimos el texto a sacar en el lisview
                                string strIndTotal = strIndicador + " " + strTextSensors + " ";

                                //Procesamos el array para localizar los fallos
                                for (int cont = 0; cont < 2; cont++)
                                {

                                    // c numbers the sensors across both masks: bits 0 to 31 of
                                    // word 0 are sensors 1 to 32, and bits of word 1 are sensors
                                    // 33 to 64. For example, word 0 equal to hex FFFFFFFE has bit
                                    // 0 clear, so "sensor 1" is listed. c advances on every bit,
                                    // set or not.
                                    for (int indice = 0; indice < 32; indice++)
                                    {
                                        //Si el bit no se ha activado me lo muestra en el listview
                                        if (!CFuncionesRS232.IsBitSet(InfoFromModule.ReadyArray[cont], indice))
                                        {
                                            FORM_PantallaInfo.ListReport.Items.Add(strIndTotal + c.ToString());
                                        }
                                        c++;
                                    }
                                }
                                //Sacamos pantalla
                                FORM_PantallaInfo.ShowDialog();
                                //Cerramos la pantalla
                                FORM_PantallaInfo.Close();
                                //Marcamos la salida
                                mSalir = true;
                            }
                            break;

                        case FeedBackCheck.TResuModule.InProcess:
                            // An in-process result changes nothing; the timer keeps waiting for
                            // later sentences.
                            break;
                    }
                    //
                        FeedBackCheck.InfoFromModule.ResuLast = InfoFromModule.Resu;
                }
                catch
                {
                }
            }
        }

        #endregion
        
    }
}
