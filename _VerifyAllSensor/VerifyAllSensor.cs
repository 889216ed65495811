/*
 * Polls a sensor module over the serial port and shows how many sensors it reports as verified,
 * then closes itself. Bytes arrive in ListenMsgSerie on the serial port's event thread and are
 * split into newline-terminated lines whose checksum is checked; a matching OKSEN/SP00 line is
 * stored in ReceiveState.PendingReport and flagged through HasReport. TimerTick runs on the UI
 * thread, hands that report to ProcessProgramCnf, updates the progress bar and title, and sends a
 * PM request every fifth tick while no report is being processed. Once Ok is set, it sends
 * PGCountSensors once and closes the form three five-tick cycles later. The state shared between
 * these methods lives in static nested structs, so it persists across form instances; the
 * constructor resets only IsProcessing and CountOk.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.IO.Ports;
using _FuncionesRS232;
namespace _VerifyAllSensor
{
    public partial class VerifyAllSensor : System.Windows.Forms.Form
    {
        #region Campos
        private _MensajeMinV0.Mensaje MensMin = new _MensajeMinV0.Mensaje();
        /// <summary>
        /// Filled from the first two entries of the constructor's Enable array.
        /// </summary>
        private int[] PuertaCnf = new int[2];
        private int IdIdioma;
        private string MSGOk;
        private string MSGNone;
        /// <summary>
        /// Set by an AllOk result, after the incomplete-sensor report is closed, or by the report
        /// button; it switches TimerTick from polling to the closing countdown.
        /// </summary>
        private bool Ok;
        /// <summary>
        /// Closing countdown: PGCountSensors is sent when it is 3, it drops by one each five-tick
        /// cycle, and the form closes at 0.
        /// </summary>
        int CountMsg = 3;
        /// <summary>
        /// Holds the trailing part of a line that has no '\n' yet, carried over between
        /// DataReceived events.
        /// </summary>
        private string StringRx = String.Empty;
        /// <summary>
        /// Toggled on every tick and used to blink the title while timed out.
        /// </summary>
        private bool LedConexionOnOff;
        #endregion
        #region Campos Forms
        private System.IO.Ports.SerialPort serialPortModule;
        private System.Windows.Forms.Timer timerVerify;
        private System.Windows.Forms.ProgressBar progressBarPercent;
        private _TeclaFPSimple.TeclaFPSimple teclaFPSimpleReport;
        private System.Windows.Forms.Label labelText;
        private System.Windows.Forms.Label labelNumber;
        #endregion
        #region Constructor
        public VerifyAllSensor(string PortModuleNumber, int PortModuleSpeed, int idioma, int[] Enable)
        {
            InitializeComponent();
            ///Se posiciona el Form en el centro del Screen
            this.Location = new System.Drawing.Point((Screen.PrimaryScreen.Bounds.Width - this.Width) / 2, (Screen.PrimaryScreen.Bounds.Height - this.Height) / 2); //centro

            this.IdIdioma = idioma;
            // Enable must have at least two elements, or this throws before the port is opened.
            for (int i = 0; i < 2; i++) PuertaCnf[i] = Enable[i];
            this.serialPortModule.PortName = PortModuleNumber;
            this.serialPortModule.BaudRate = PortModuleSpeed;
            // A failed Open is swallowed; the later writes are guarded by IsOpen, and the "No
            // Comm" title is replaced by MSGNone at the end of the constructor.
            try
            {
                this.serialPortModule.Open();
                serialPortModule.DiscardInBuffer(); //Descarta información del buffer de entrada
                serialPortModule.DiscardOutBuffer(); //Descarta información en el buffer de salida
            }
            catch
            {
                this.Text = "No Comm";
            }

            timerVerify.Enabled = true;      //Activo el timer
            ProcessFlags.IsProcessing = false;         //Aun no esta verificando
            InfoFromModule.CountOk = 0;      //No hay sensores verificados
            
            MSGOk = _GetStringIdioma.GetStringIdioma.GetString(idioma, 316);
            MSGNone = _GetStringIdioma.GetStringIdioma.GetString(idioma, 317);
            this.Text = MSGNone;
        }
        #endregion

        #region Metodos para ConsultarMag Mensajes del puerto serie
        /// <summary>
        /// Raised on a thread other than the UI thread, so it touches no controls and only sets
        /// static flags that TimerTick reads.
        /// </summary>
        private void ListenMsgSerie(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                string[] Mensajes;
                int i;
                byte[] ReceiveArray ;
                string Cabecera = String.Empty;
                string NameMsg = String.Empty;
                string AscciMsg = String.Empty;
                int Count = serialPortModule.BytesToRead;
                ReceiveArray = new byte[Count];
                serialPortModule.Read(ReceiveArray, 0, Count);
                AscciMsg = System.Text.Encoding.UTF8.GetString(ReceiveArray, 0, ReceiveArray.Length);
                StringRx += AscciMsg;
                // Example: StringRx "A*1\nB*2\nC" splits into three pieces; "C" is kept for the
                // next event and the first two are checked. Data ending in '\n' leaves an empty
                // last piece, which clears the buffer.
                Mensajes = StringRx.Split('\n');   //Cuantos fines de linea hay
                if (Mensajes.Length > 1)           //encontro terminacon de mensaje
                {
                    this.StringRx = Mensajes[(Mensajes.Length - 1)]; //El ultimo pedazo lo separo para el retorno 
                    for (i = 0; i < (Mensajes.Length - 1); i++)     //comienzo a procesar los fragmentos
                    {
                        byte CheckSumCalculated;
                        CheckSumCalculated = CFuncionesRS232.ChecksumNMEAExtract(Mensajes[i]);
                        // The checksum carried in the line is compared with one regenerated from
                        // its content and parsed as hex. A malformed line throws into the outer
                        // catch, which also drops the lines after it in this batch, since StringRx
                        // was already updated.
                        if (CheckSumCalculated == Byte.Parse(CFuncionesRS232.ChecksumNMEAGenerar(Mensajes[i]), System.Globalization.NumberStyles.HexNumber))//el checksum es correcto
                        {
                            // Any valid line restarts the no-data count used for the timeout in
                            // TimerTick.
                            ReceiveState.NoDataTicks = 0;                 //Reset Time Out
                            // Field 1 is the message name and field 2 the header; a line with
                            // fewer than three fields throws into the outer catch.
                            string[] SplitCmd = Mensajes[i].Split(',');  //separo por campos
                            NameMsg = SplitCmd[1];                  //El nombre del COnjunto de Datos que quiero
                            Cabecera = SplitCmd[2];
                            if (NameMsg == "OKSEN" && Cabecera == "SP00")
                            {
                                ReceiveState.HasReport = true;
                                ReceiveState.PendingReport = Mensajes[i];     //Salvar el buffer para poder procesar la informacion mas tarde
                            }
                        }
                        else { ReceiveState.ErrorCount++; }
                    }
                }//if mensajes>1
            }
            catch { ReceiveState.ExceptionCount++; }
        }

        #endregion

        /// <summary>
        /// With the designer's default interval the five-tick block below runs about every half
        /// second.
        /// </summary>
        private void TimerTick(object sender, EventArgs e)
        {
            LedConexionOnOff = !LedConexionOnOff;

            if (ReceiveState.HasReport == true)
            {
                // The report is parsed here on the UI thread, because it updates labelNumber and
                // may open a dialog.
                ProcessProgramCnf();
            }
            //---------------------------------------------
            TickState.TickCounter++;
            if (TickState.TickCounter >= 5)
            {
                TickState.TickCounter = 0;
                if (Ok == false)
                {
                    //calcular porcentaje que va.
                    if (InfoFromModule.CountSensors > 0)
                    {
                        // Example: CountOk 3 of CountSensors 12 gives 25. Values above the bar's
                        // Maximum are skipped and leave the bar unchanged.
                        int Tmp = (int)((InfoFromModule.CountOk * 100f) / InfoFromModule.CountSensors);
                        if (Tmp <= progressBarPercent.Maximum) progressBarPercent.Value = Tmp;
                    }
                    else { progressBarPercent.Value = 0; }



                    ReceiveState.NoDataTicks++;
                    // After 16 cycles with no valid line the count is held at 16 so it cannot keep
                    // growing, and polling resumes with PM because IsProcessing is cleared.
                    if (ReceiveState.NoDataTicks > 15)
                    {
                        ReceiveState.NoDataTicks = 16;
                        ReceiveState.TimedOut = true; //Activo el timeout
                        ProcessFlags.IsProcessing = false; //dejo de verificar 
                    }
                    else ReceiveState.TimedOut = false;//Desactivo el timeout


                    if (ReceiveState.TimedOut == true)
                    {
                        if (LedConexionOnOff == true)
                            this.Text = MSGOk;
                        else
                            this.Text = String.Empty;
                    }
                    else { this.Text = MSGNone; }

                    // PM is sent until a report has been parsed, and again after a timeout.
                    if (ProcessFlags.IsProcessing == false)
                    {
                        string SCommand;
                        SCommand = "PM"; //estado del modulo.  PETICION
                        // The checksum is appended to the command text, followed by CR LF.
                        SCommand = SCommand + CFuncionesRS232.ChecksumNMEAGenerar(SCommand) + "\r\n";

                        if (serialPortModule.IsOpen) serialPortModule.Write(SCommand);
                    }

                }
                else
                {
                    if (CountMsg == 3 && serialPortModule.IsOpen)
                    {
                        string PGCommand;
                        PGCommand = "PGCountSensors";
                        PGCommand = PGCommand + CFuncionesRS232.ChecksumNMEAGenerar(PGCommand) + "\r\n";
                        serialPortModule.Write(PGCommand);
                    }
                    CountMsg--;
                    // Reached on the third cycle after Ok was set, giving the PGCountSensors
                    // command time to be written before the port closes.
                    if (CountMsg == 0)
                    {
                        timerVerify.Enabled = false;
                        if (serialPortModule.IsOpen) serialPortModule.Close();
                        this.Close();
                    }
                }
            }

        }

        #region Metodos 
        private void ProcessProgramCnf()
        {
            // Cleared before parsing so the listener can flag a newer report while this one is
            // handled.
            ReceiveState.HasReport = false;
            string Mensaje = ReceiveState.PendingReport;
            string[] Campos = Mensaje.Split(',');
            // At least ten fields are needed, though only fields 3 to 8 are read.
            if ((Campos.Length > 9) )
            {
                try
                {
                    ProcessFlags.IsProcessing = true;
                    InfoFromModule.ReadyArray[0] = Convert.ToInt32(Campos[3], 16);
                    InfoFromModule.ReadyArray[1] = Convert.ToInt32(Campos[4], 16);
                    // Convert.ToByte throws on values above FF; any failure here is swallowed and
                    // the report is ignored.
                    InfoFromModule.CountSensors = Convert.ToByte(Campos[5], 16);
                    InfoFromModule.CountOk = Convert.ToByte(Campos[6], 16);
                    // Values other than 0, 99 and 100 match no case below and only update
                    // ResuLast.
                    InfoFromModule.Resu = (VerifyAllSensor.TResuModule)Convert.ToByte(Campos[7], 16);
                    InfoFromModule.Address = Convert.ToByte(Campos[8], 16);
                    labelNumber.Text = InfoFromModule.Address.ToString();
                    
                 
                    switch (InfoFromModule.Resu)
                    {
                        case VerifyAllSensor.TResuModule.AllOk:
                            Ok = true;
                            break;
                        case VerifyAllSensor.TResuModule.Inconmpleto:
                            // The dialog is shown only when the result changes to Inconmpleto, not
                            // on every repeated incomplete report.
                            if (InfoFromModule.Resu != InfoFromModule.ResuLast)
                            { 
                                InfoFromModule.ResuLast = InfoFromModule.Resu;
                                MensMin.MostrarOK(IdIdioma,25, 302);
                                _ReportInfo.ReportInfo DataReport = new _ReportInfo.ReportInfo();
                                DataReport.Text = _GetStringIdioma.GetStringIdioma.GetString(IdIdioma,301);
                                DataReport.ListReport.Items.Clear();  //Limpia el listView
                                int Ord = 1;
                                string SA = _GetStringIdioma.GetStringIdioma.GetString(IdIdioma,315);
                                string SB = _GetStringIdioma.GetStringIdioma.GetString(IdIdioma,158);
                                string STMP = SA + " " + SB + " ";

                                for (int j = 0; j < 2; j++)
                                {
                                    for (int i = 0; i < 32; i++)
                                    {
                                        // A clear bit marks a failed sensor; bit i of word j is
                                        // sensor number j*32+i+1, so a clear bit 4 in word 1 lists
                                        // sensor 37. All 64 bits are checked, whatever
                                        // CountSensors is.
                                        if (CFuncionesRS232.IsBitSet(InfoFromModule.ReadyArray[j], i) == false) //si falla el sensor
                                        { DataReport.ListReport.Items.Add((STMP + Ord.ToString())); }
                                        Ord++;
                                    }
                                }

                                DataReport.ShowDialog();                //Muestra el form
                                DataReport.Close();
                                // After the modal report is dismissed, Ok starts the closing
                                // countdown in TimerTick.
                                Ok = true;
                            }
                            break;

                        case VerifyAllSensor.TResuModule.InProcess:
                            break;
                    }
                    // Recorded on every parsed report so that a later change back to Inconmpleto
                    // shows the dialog again.
                    InfoFromModule.ResuLast = InfoFromModule.Resu;
                }
                catch { } 
            
            }
        }
        #endregion

        private void teclaFPSimpleReport_Click(object sender, EventArgs e)
        {
           // Lets the user end verification early; TimerTick then runs its closing countdown.
           Ok = true;
        }



    }
}
