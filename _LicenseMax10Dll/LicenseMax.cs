using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;

namespace _LicenseMax10Dll
{
    public partial class LicenseMax : Form
    {
        //Constantes de mensajes
        private const int cMsgLicencia = 389;
        private const int cMsgSobreEscribir = 135;
        private const int cMsgSaveFile = 394;
        //Archivos de licencias
        private const string cFileMapeador = @"MapeadorLic.dat";
        private const string cFileSeed = @"SeedLic.dat";
        private const string cFileVS = @"VariableStdLic.dat";
        private const string cFileSections = @"SectionsLic.dat";
        private const string cFileCF = @"CFLic.dat";
        private const string cFileAreas = @"AreasLic.dat";

        //Variables
        private _MensajesPro.Mensaje ClassMens = new _MensajesPro.Mensaje();
        private int Idioma;
        private string StrCardID = string.Empty;
        private string StrMACID = string.Empty;
        private string StrPathSDCard = @"\SDCard\";
        /// <summary>
        /// Replaced whenever a drive is picked in comboAreas.
        /// </summary>
        private string StrKey = @"DSK1:";
        private string StrCadRx;
        //Estos return quedaron antes declarados por si el ciclo demora mucho en responder
        private int ContReturn;
        private int ContReturnError;
        private bool SerialRxFull = false;

        //Constructor
        public LicenseMax(int idioma)
        {
            InitializeComponent();
            // Centering uses Width and Height, which are only known after InitializeComponent has
            // set ClientSize.
            this.Location = new Point((Screen.PrimaryScreen.Bounds.Width - Width) / 2, (Screen.PrimaryScreen.Bounds.Height - Height) / 2);
            this.Idioma = idioma;
            // From here timeReloj_Tick refreshes drives, license flags and the card ID every 1000
            // ms.
            this.timeReloj.Enabled = true;
        }

        //Eventos---------
        private void ButExit_Click(object sender, EventArgs e)
        {
            // Timers are stopped before Close so no tick runs against a closing form.
            timeInitial.Enabled = false;
            timeReloj.Enabled = false;
            Close();
        }

        //Valida la suma de comprobacion
        private byte ChecksumValue(string Str)
        {
            return _FuncionesRS232.CFuncionesRS232.ChecksumNMEAExtract(Str);
        }

        //Calcula la suma de comprobacion
        private string ChecksumCalculate(string Str)
        {
            return "*" + _FuncionesRS232.CFuncionesRS232.ChecksumNMEAGenerar(Str);
        }

        /// <summary>
        /// Inserts a dash before every fourth character after the first. For example, "ABCDEFGHIJ"
        /// becomes "ABCD-EFGH-IJ", and an empty string stays empty.
        /// </summary>
        private string MyFormat(string Str)
        {
            string StrAux = string.Empty;
            for (int i = 0; i < Str.Length; i++)
            {
                var index = i % 4;

                //Pone los guiones
                if (i != 0 && index == 0)
                    StrAux += @"-";
                //Copia el caracter en str
                StrAux += Str[i];
            }

            return StrAux;
        }

        /// <summary>
        /// Needs at least 22 characters. It keeps characters 0–3 and 6–21, drops 4–5, and appends
        /// "00", giving 22 characters.
        /// </summary>
        private string FormMACID(string Str)
        {
            string StrAux = string.Empty;
            StrAux = Str.Substring(0, 4) + Str.Substring(6, 16) + @"00";
            return StrAux;
        }

        private void timeReloj_Tick(object sender, EventArgs e)
        {
            //Update Status
            LicenseMax.Status.Update();
            //Obtiene listado de discos duros
            _GetID.GetID.GetListDsks();
            // The list is rebuilt only when the count changes. Selecting the last item fires
            // comboDSK_SelectedIndexChanged, which sets StrKey. A swap of drives with the same
            // count is not reflected.
            if (_GetID.GetID.ListItemLic.Count != comboAreas.Items.Count)
            {
                comboAreas.Items.Clear();
                for (int i = 0; i < _GetID.GetID.ListItemLic.Count; i++)
                    comboAreas.Items.Add(_GetID.GetID.ListItemLic[i].Dsk);
                if (comboAreas.Items.Count > 0)
                    comboAreas.SelectedIndex = comboAreas.Items.Count - 1;
            }

            //Actualziacion del estado de las licencias            
            chbxMapeador.Checked = LicenseMax.Status.SDCard.IsThereLicense.Mapeador;
            chbxSeed.Checked = LicenseMax.Status.SDCard.IsThereLicense.Seed;
            chbxVariableStd.Checked = LicenseMax.Status.SDCard.IsThereLicense.VariableStd;
            chbxSections.Checked = LicenseMax.Status.SDCard.IsThereLicense.Sections;
            chbxControlFlow.Checked = LicenseMax.Status.SDCard.IsThereLicense.ControlFlow;
            chbxPiloto.Checked = LicenseMax.Status.SDCard.IsThereLicense.Piloto;

            //Se actualiza el label del identificador de la tarjeta
            StrCardID = _GetID.GetID.GetStringCardID(StrKey);
            labMACID.Text = MyFormat(StrCardID);
        }

        //Guarda licencias. Si existe el archivo lo sobreescribe
        private void Save(string StrCadNum, string FileName)
        {
            // The existing file is deleted and then recreated. Any exception is swallowed, so the
            // method returns normally either way.
            try
            {
                if (System.IO.File.Exists(FileName)) //Si existe el archivo se borra
                    System.IO.File.Delete(FileName);
                using (System.IO.BinaryWriter nuevoArchivo = new System.IO.BinaryWriter(new System.IO.FileStream(FileName, System.IO.FileMode.Create, System.IO.FileAccess.Write)))
                {
                    // Each character is written as one byte holding its low 8 bits, with no length
                    // prefix. For example, "A1" becomes 0x41 0x31.
                    for (int i = 0; i < StrCadNum.Length; i++)//Guarda directo en el decimal
                        nuevoArchivo.Write((byte)StrCadNum[i]);
                    nuevoArchivo.Close();
                }
            }
            catch
            { }
        }

        //Cuando cambie el drive
        private void comboDSK_SelectedIndexChanged(object sender, EventArgs e)
        {
            StrKey = comboAreas.SelectedItem.ToString();
        }


        private void btLiBlank_Click(object sender, EventArgs e)
        {
            _CargarNum.CargarNum cargarNum = new _CargarNum.CargarNum(@"Blanking License", @"Password");
            cargarNum.PasswordEnabled = true;
            cargarNum.ShowDialog();
            bool resu = cargarNum.Resu;
            cargarNum.Close();
            if (resu)
            {
                labMACID.Visible = false;
                panelSerial.Visible = true;
            }
        }


        private void btCargarLicencia_Click(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when no license type has been chosen.
            if (comboLic.SelectedIndex != -1)
            {
                bool resu;
                _CargarNumHexa.CargarNumHexa cargarNum = new _CargarNumHexa.CargarNumHexa("Load License", string.Empty);
                cargarNum.ShowDialog();
                resu = cargarNum.Resu;
                // labNumAcceso changes only when the hex dialog is confirmed.
                if (resu)
                    this.labNumAcceso.Text = cargarNum.ResuValue;
                cargarNum.Close();
            }
            else
                ClassMens.MostrarOK("Seleccione un area", "");

        }

        private void LoadLIc()
        {
            string strCadNum = string.Empty;
            string FileName;
            //Se quitan los guiones del numero de acceso
            string[] StrAux = labNumAcceso.Text.Split('-');
            for (int i = 0; i < StrAux.Length; i++)
                strCadNum += StrAux[i];

            // Indexes follow the order the items are added to comboLic in InitializeComponent.
            // Reordering those items changes which file each choice writes. With no selection (-1)
            // the method returns without saving.
            switch (comboLic.SelectedIndex)
            {
                case 0: //Licencia del mapeador
                    FileName = cFileMapeador;
                    break;
                case 1: //Licencia de la semilla
                    FileName = cFileSeed;
                    break;
                case 2: //Licencia de variable estandar
                    FileName = cFileVS;
                    break;
                case 3: //Licencia de secciones
                    FileName = cFileSections;
                    break;
                case 4: //Licencia de control de flujo
                    FileName = cFileCF;
                    break;
                case 5: //Licencia de areas
                    FileName = cFileAreas;
                    break;
                default:
                    return;
            }//switch (comboLic.SelectedIndex)

            //Si existe el archivo se pregunta si se sobreescribe
            if (System.IO.File.Exists(StrPathSDCard + FileName))
            {
                // Answering No leaves the existing file untouched.
                if (!ClassMens.MostrarSiNo(Idioma, cMsgLicencia, cMsgSobreEscribir))
                    return;
            }
            Save(strCadNum, StrPathSDCard + FileName);
            ClassMens.MostrarOK(Idioma, cMsgLicencia, cMsgSaveFile);
        }//LoadLIc

        private void btLiLic_Click(object sender, EventArgs e)
        {
            // Only Idioma values 0–3 show a notice; any other value goes straight to the password
            // dialog.
            switch (this.Idioma)
            {
                case 0:
                    this.ClassMens.MostrarOK(@"Verificar que la tarjeta SD esté insertada correctamente", @"La ventana para cargar la licencia se cerrará en unos segundos", 14f);
                    break;
                case 1:
                    this.ClassMens.MostrarOK(@"Verificar que la tarjeta SD esté insertada correctamente", @"The window to load the license will be close after some seconds", 14f);
                    break;
                case 2:
                    this.ClassMens.MostrarOK(@"Verificar que la tarjeta SD esté insertada correctamente", @"A janela para carregar a licença será fechada após alguns segundos", 14f);
                    break;
                case 3:
                    this.ClassMens.MostrarOK(@"Verificar que la tarjeta SD esté insertada correctamente", @"A janela para carregar a licença será fechada após alguns segundos", 14f);
                    break;
            }//switch (Idioma)
            bool Resu;
            _CargarNum.CargarNum cargarNum = new _CargarNum.CargarNum(@"Blanking License", @"Comprando Lic");
            cargarNum.PasswordEnabled = true;
            cargarNum.ShowDialog();
            Resu = cargarNum.Resu;
            cargarNum.Close();
            // LoadLIc runs only after the password dialog is confirmed.
            if (Resu)
            {
                LoadLIc();
            }
        }



        #region PROCESO DE MENSAJES SERIALES
        private void LabLiBlank_Click(object sender, EventArgs e)
        {
            bool Resu;
            _CargarNum.CargarNum cargarNum = new _CargarNum.CargarNum("Blanking License", "Password");
            cargarNum.PasswordEnabled = true;
            cargarNum.ShowDialog();
            Resu = cargarNum.Resu;
            cargarNum.Close();
            if (Resu)
            {
                // Showing labMACID is what makes timerSerial_Tick start sending "*LIC" plus the
                // card ID.
                this.labMACID.Visible = true;
                this.panelSerial.Visible = true;
            }
        }

        //Sirve para seleccionar el puerto serie
        private void comboSerialPort_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The port is closed first because SerialPort does not allow changing PortName
                // while open.
                if (serialPort1.IsOpen)
                    serialPort1.Close();
                serialPort1.PortName = (string)comboSerialPort.Items[comboSerialPort.SelectedIndex];
                serialPort1.Open();
                timerSerial.Enabled = true;
            }
            catch
            {
                // Any failure, including no selection, ends here. timerSerial keeps whatever state
                // it had.
                MessageBox.Show(@"The Port are using by other program.");
            }
        }

        //La clase SerialPort proporciona el evento DataReceived para nosotros, asi que solo hacemos click en 
        //el y agregamos la magia.
        //Este evento se produce cada vez que se recibe información en el buffer del puerto serie
        private void SerialPort1_DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {
            //Se recibe el string completo
            try
            {
                // ReadLine blocks this worker thread until a NewLine arrives or ReadTimeout
                // expires.
                string line = serialPort1.ReadLine();
                //Calcula la suma de comprobacion
                byte bCheckSum = ChecksumValue(line);

                // The received checksum must equal the one computed over the same line;
                // ChecksumCalculate prefixes "*", so Substring(1) drops it before parsing as hex.
                // A mismatch counts in ContReturn, and any exception counts in ContReturnError.
                if (bCheckSum == byte.Parse(ChecksumCalculate(line).Substring(1), System.Globalization.NumberStyles.HexNumber)) //Checksum
                {
                    // Skips the first character and takes the three-character command, so the line
                    // must be at least four characters long or it lands in the catch.
                    string StrCad = line.Substring(1, 3);
                    
                    switch (StrCad)
                    {
                        //Se recibe la solicitud de licencia para blanqueo
                        case "LLI":
                            // DataReceived runs on a worker thread, so it only stores the line and
                            // raises the flag. timerSerial_Tick consumes it on the UI thread.
                            // StrCadRx is written before the flag is set.
                            StrCadRx = line;
                            SerialRxFull = true;
                            break;
                    }//switch (StrCad)
                }//Checksum
                else
                    ContReturn++;
            }//try
            catch
            {
                ContReturnError++;
            }
        }//SerialPort1_DataReceived

        private void timerSerial_Tick(object sender, EventArgs e)
        {
            //Se Envian los comandos por el puerto serie de forma preiodica 
            if (serialPort1.IsOpen)
            {
                string StrCad = string.Empty;
                //Anexar los comandos a mandar
                if (labMACID.Visible)
                    StrCad = "*LIC" + labMACID.Text + "*";
                // When labMACID is hidden the frame is just the checksum of an empty string plus
                // "#", so the port is still polled every 500 ms.
                StrCad += ChecksumCalculate(StrCad) + "#";

                serialPort1.Write(StrCad);//Se envia el comando
            }
            //Se verifica si se ha recibido acuse de recibo            
            if (SerialRxFull)     //Si llego el acuse de recibo
            {
                SerialRxFull = false;
                DecodeRxString();
            }//if(SerialRxFull)//Si llego el acuse de recibo
        }//private void timerSerial_Tick(object sender, EventArgs e)

        //Decodifica los acuse de recibo
        private void DecodeRxString()
        {
            // The reply is split on both ',' and '*', and field 1 is the serial. The line needs at
            // least four such fields, because field 3 is read too; with fewer, this throws on the
            // UI thread.
            string[] StrAux = StrCadRx.Split(',', '*');
            labNumAcceso.Text = MyFormat(StrAux[1]);//Lee el serial
            if(StrAux[3] == "Unblanking")
            {//Cargar la licencia
                LoadLIc();
            }
        }//DecodeRxString

        #endregion 

      
        /// <summary>
        /// Clase para obtener los estructura del estatus de las licencias
        /// Pendrive
        ///     Activo
        ///         SDCard
        ///     IsThereLicense
        /// </summary>
        public static class Status
        {
            public static void Update()
            {
                // Active is reset first so a missing card leaves it false.
                Status.SDCard.Active = false;

                //Obtiene la ruta de la tarjeta sd
                Status.SDCard.Name = _RegistryHelper.RegistryHelper.GetInfoOfKey(Microsoft.Win32.Registry.LocalMachine, @"Software\LannoFen\ModuleCommunication\", @"FileNameSDCard");
                if (System.IO.Directory.Exists(LicenseMax.Status.SDCard.Name))
                {
                    Status.SDCard.Active = true;
                    //Mapeador
                    Status.SDCard.IsThereLicense.Mapeador = System.IO.File.Exists(Status.SDCard.Name + @"1.mapeadorLic");
                    //Seed
                    Status.SDCard.IsThereLicense.Seed = System.IO.File.Exists(Status.SDCard.Name + @"2.ImaSeedLic");
                    //VariableStd
                    Status.SDCard.IsThereLicense.VariableStd = System.IO.File.Exists(Status.SDCard.Name + @"3.variablestdLic");
                    //Sections
                    Status.SDCard.IsThereLicense.Sections = System.IO.File.Exists(Status.SDCard.Name + @"4.SectionsLic");
                    //ControlFlow
                    Status.SDCard.IsThereLicense.ControlFlow = System.IO.File.Exists(Status.SDCard.Name + @"5.CFLic");
                    // Piloto is always false in both branches.
                    Status.SDCard.IsThereLicense.Piloto = false;
                }
                else//Si no hay tarjeta insertada o no reconoce las licencias no mostrarlas
                {
                    Status.SDCard.IsThereLicense.Mapeador = false;
                    Status.SDCard.IsThereLicense.Seed = false;
                    Status.SDCard.IsThereLicense.VariableStd = false;
                    Status.SDCard.IsThereLicense.Sections = false;
                    Status.SDCard.IsThereLicense.ControlFlow = false;
                    Status.SDCard.IsThereLicense.Piloto = false;
                }

                //Verifica la conexión del pendrive
                Status.Pendrive.Active = false;
                //Se asigna la ruta de conexión del pendrive
                Status.Pendrive.Name = _RegistryHelper.RegistryHelper.GetInfoOfKey(Microsoft.Win32.Registry.LocalMachine, @"Software\LannoFen\ModuleCommunication\", @"FileNamePendrive");
                if (System.IO.Directory.Exists(LicenseMax.Status.Pendrive.Name))
                    Status.Pendrive.Active = true;

            }//Update

            /// <summary>
            /// These static fields are shared by every LicenseMax instance and are overwritten on
            /// each Update.
            /// </summary>
            public static class Pendrive
            {
                public static bool Active = false;
                public static string Name = string.Empty;
            }//public static class Pendrive
            public static class SDCard
            {
                public static bool Active = false;
                public static string Name = string.Empty;
                public static class IsThereLicense
                {
                    public static bool Mapeador;
                    public static bool Seed;
                    public static bool VariableStd;
                    public static bool Sections;
                    public static bool ControlFlow;
                    public static bool Piloto;
                }//public static class IsThereLicense
            }//public static class SDCard
        }//public static class Status

    }//public partial class LicenseMax : Form
}//namespace _LicenseMax10Dll
