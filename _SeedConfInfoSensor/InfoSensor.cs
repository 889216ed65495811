using System;
using System.Drawing;
using System.Windows.Forms;

namespace _SeedConfInfoSensor{
	public class InfoSensor : System.Windows.Forms.Form{

		#region Variables
		// ********************************************
		// ********************************************
		// ********************************************
		private _TeclaFPSimple.TeclaFPSimple ButtonConfSave;
		public System.Windows.Forms.Label label_9;
		public System.Windows.Forms.Label label_8;
		public System.Windows.Forms.Label label_7;
		public System.Windows.Forms.Label label_6;
		public System.Windows.Forms.Label label_5;
		public System.Windows.Forms.Label label_4;
		public System.Windows.Forms.Label label_3;
		public System.Windows.Forms.Label label_2;
		public System.Windows.Forms.Label labelSensorNumber;
		public System.Windows.Forms.Label label_1;
		public System.Windows.Forms.Label label_0;
		#region Panel tryout
		// Panel de pruebas
		#region Definición
		/// <summary>
		/// IND_TOUCH register content
		/// </summary>
		private int	IND_TOUCH_content;
		/// <summary>
		/// PWM_DUTY register content
		/// </summary>
		private int	PWM_DUTY_content;
		/// <summary>
		/// NECUPLA register content
		/// </summary>
		private int	NECUPLA_content;				
		/// <summary>
		/// XIS register content
		/// </summary>
		private int	XIS_content;				
		/// <summary>
		/// YISI register content
		/// </summary>
		private int	YISI_content;				
		/// <summary>
		/// YISD register content
		/// </summary>
		private int	YISD_content;				
		/// <summary>
		/// YII register content
		/// </summary>
		private int	YII_content;				
		/// <summary>
		/// YID register content
		/// </summary>
		private int	YID_content;				
		/// <summary>
		/// TI register content
		/// </summary>
		private int	TI_content;				
		/// <summary>
		/// ANGLE register content
		/// </summary>
		private int	ANGLE_content;				
		
		private CMensajesFP.Mensaje	Mensajes;
		private _TeclaFPSimple.TeclaFPSimple ButtonMore;
		private System.ComponentModel.IContainer components;
		private System.IO.Ports.SerialPort serialPortModule;
		private System.Windows.Forms.Timer timerBlink;
		
		/// <summary>
		/// Idioma del programa
		/// </summary>
		private int		Program_idioma=-1;
		/// <summary>
		/// Identifies if updating process is running
		/// </summary>
		private bool	SensorReadProcessIsRunning =false;
		/// <summary>
		/// Identifies out of time updating process
		/// </summary>
		private int	SensorReadProcessTimeCounter =2;
		/// <summary>
		/// Toggles on every timer tick to blink the time-out warning
		/// </summary>
		private bool	SensorReadProcessIsWaiting=false;
		/// <summary>
		/// Identifies the selected sensor number.
		/// </summary>
		private int		actSensor=0;
		#endregion	

		#endregion			
		#endregion
		// ********************************************
		// ********************************************
		// ********************************************
		#region Contructor
		/// <summary>
		/// 
		/// </summary>
		/// <param name="PortModuleNumber"></param>
		/// <param name="PortModuleSpeed"></param>
		/// <param name="idioma"></param>
		public InfoSensor(string PortModuleNumber, int PortModuleSpeed, int idioma)
		{
			
			//
			// Requerido para admitir el Diseñador de Windows Forms
			//
			this.InitializeComponent();
			// The form is centred on the primary screen after InitializeComponent has fixed its
			// size.
			this.Location = new System.Drawing.Point((System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width - this.Width)/2,(System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - this.Height)/2);
			Program_idioma=idioma;
			Mensajes = new CMensajesFP.Mensaje();
			// Configure Port name and speed (registred from file)
			// Configura el puerto según la información registrada en el archivo
			this.serialPortModule.PortName = PortModuleNumber;
			// This overrides the 19200 baud set in the designer.
			this.serialPortModule.BaudRate = PortModuleSpeed;
			// Try to open the ports
			// Prueba de apertura del puerto
			try
			{
				this.serialPortModule.Open();
				// Stale bytes from before this window opened are discarded so they are not parsed
				// as frames.
				this.serialPortModule.DiscardInBuffer();
				this.serialPortModule.DiscardOutBuffer();
			}
			catch
			{
				// The timer rewrites the title on each tick while no read is in progress. The port
				// stays closed and every write is skipped.
				this.Text = "Puerto módulo: ";
			}
			this.labelSensorNumber.Text = "Sensor : "+(actSensor+1).ToString();
		}
		#endregion
		// ********************************************
		// ********************************************
		// ********************************************
		#region Button reading
		/// <summary>
		/// When the Reading parameter button is pressed
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ReadButton_Click(object sender, System.EventArgs e)
		{
			// Activate receiving status
			// Lanza el proceso de lectura
			SensorReadProcessIsRunning = true;
			// Check if the serial port is open
			// Comprueba que el puerto serie está correctamente inicializado
			if (serialPortModule.IsOpen == true)
			{
				// Write message on serial port
				// Envía la petición de transmisión
				string SalidaPC = DsG.GlobalStatic.EncabezadoModulo+DsG.GlobalStatic.CmdPosicionSolicitud;
				SalidaPC = SalidaPC + _FuncionesRS232.CFuncionesRS232.ChecksumNMEAGenerar(SalidaPC) + DsG.GlobalStatic.FinalNMEAMsg;
				this.serialPortModule.Write(SalidaPC);
			}
		}
		#endregion
		// ********************************************
		// ********************************************
		// ********************************************
		#region TimerTick
		private void TimerBlink_Tick(object sender, System.EventArgs e)
		{
			// This Timer has a tick equal to 300Ms
			// Este Timer tiene un peridodo de 300Ms

			SensorReadProcessIsWaiting = !SensorReadProcessIsWaiting;

			// Polling, the time-out warning and the display refresh run only while no read is in
			// progress. Once the read button is pressed this branch stops for good and the
			// countdown below takes over.
			if (!SensorReadProcessIsRunning)
			{
				// No reading procces running
				// No hay proceso de lectura

				p.FailTimeOutCounter++;
										
				// If it is more than a number of ticks we sign a TimeOut
				// Si la cuenta excede determinado valor 
				// desabilita la cuenta y lanza error de sensor
				if (p.FailTimeOutCounter > 4)
				{
					// The counter is held at 5 so that it cannot grow without limit. More than 4
					// ticks without a valid frame, about 1.5 s, raises the warning until a good
					// checksum resets the counter to 0.
					p.FailTimeOutCounter = 5;
					p.BusAllMachinesTOEnable = true;
				}
				else
				{
					p.BusAllMachinesTOEnable = false;
				}

				if (p.BusAllMachinesTOEnable == true)
				{
					// The flag flips on every tick, so the warning title alternates with the
					// normal title every 300 ms.
					if (SensorReadProcessIsWaiting)
					{
						this.Text = "ALL TIME OUT ERROR  05P     ";
					}
					else
					{
						this.Text = "Garlarex VENTURA";
					}

				}
				else
				{
					this.Text = "Garlarex VENTURA" ;
				}

				// Transmission request
				string SalidaPC = DsG.GlobalStatic.EncabezadoModulo+string.Format("{0}", actSensor)+DsG.GlobalStatic.CmdPosicionSolicitud;
				// The timer request carries the 0-based sensor index between the header and the
				// command, and the checksum covers all three. The read button's request at 162 has
				// no index.
				SalidaPC = SalidaPC + _FuncionesRS232.CFuncionesRS232.ChecksumNMEAGenerar(SalidaPC) + DsG.GlobalStatic.FinalNMEAMsg;
				if (serialPortModule.IsOpen == true)
				{
					this.serialPortModule.Write(SalidaPC);
				}

				// Funcion que analiza y muestra datos en pantalla
				if (p.ModuleDataReceived)
				{
					// The frame is analysed here, on the UI thread, because the receive handler
					// only stores it and sets the flag.
					AnalyzeModuleData();
				}
			}


			// System is executing the process request and not receiving responses
			// The system geneta a fail TimeoutCouter
			// Si el sistema está en proceso de petición de datos y como
			// no está recibiendo tramas se empiza a generar un contador de bloqueo
			if (SensorReadProcessIsRunning)
			{
				// The countdown starts at 2 and is never reset, so the window closes on the second
				// tick after the read button, about 600 ms later at the 300 ms interval.
				SensorReadProcessTimeCounter--;
				if (SensorReadProcessTimeCounter==0)
				{
					// The timer is stopped before the port is closed so that no later tick writes
					// to a closed port or touches a disposed form.
					timerBlink.Enabled = false;
					if (serialPortModule.IsOpen == true)
					{
						serialPortModule.Close();
					}
					this.Close();
				}
			}
		}
		#endregion
		// ********************************************
		// ********************************************
		// ********************************************
		#region Process receiven serial port DataReceived
		private void CommPort_DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
		{
			try
			{
				string[]     Datos;
				int		i;
				byte[]	RecDatos;
				string code					= string.Empty;
				string DataReceived		= string.Empty;

				// DataReceived runs on a thread-pool thread, so this handler touches only the
				// static fields in p and never the labels.
				int DataQueueLength		= serialPortModule.BytesToRead;	//bytes in input queue
				RecDatos = new byte[DataQueueLength];					//qeue store
				serialPortModule.Read (RecDatos, 0, DataQueueLength);	//queue get
				DataReceived = System.Text.Encoding.UTF8.GetString(RecDatos, 0, RecDatos.Length);
				p.ssBufferSensorAll1 += DataReceived;
				string ssTramasCompletas = p.ssBufferSensorAll1;			//messages put in completed message 

				// Every element except the last is a complete frame. The last one is the
				// unfinished tail, or empty when the buffer ends in '\n', and it is kept in the
				// buffer for the next read.
				Datos = ssTramasCompletas.Split('\n');	//split data into messages
	// Comprobación de inicialización del sistema
				if (Datos.Length > 1)
				{
	// número de tramas completas = elementos del array - 1
	// Número de tramas rotas    = 1, si el último elemnto es distinto de vacío
	// En teoria siempre hay al menos 2 elementos en array, o uno no trama si se queda a la mitad
	// De ahí quedan almacenados en un buffer las tramas a tratar.
					p.ssBufferSensorAll1 = Datos[Datos.Length-1];	//incomplete message remain for adding next string
	// Puede suceder que solo exista una trama porque no se haya completado la segunda
	// Devolvemos cada trama completa para su tratamiento

	// Tratamiento de las tramas que han llegado completas
					for (i=0; i<Datos.Length-1; i++)
					{
						byte ChecksumRx = _FuncionesRS232.CFuncionesRS232.ChecksumNMEAExtract(Datos[i]);
						// The checksum is generated as a hex string and parsed to a byte so it can
						// be compared with the received one.
						byte ChecksumTx = byte.Parse(_FuncionesRS232.CFuncionesRS232.ChecksumNMEAGenerar(Datos[i]),System.Globalization.NumberStyles.HexNumber);
						// Check Checksum
						if (ChecksumRx == ChecksumTx)
						{
							// Data sorting
							p.FailTimeOutCounter = 0;
							// A valid frame with fewer than three comma-separated fields throws.
							// The outer catch counts this as a communication error, and the
							// remaining frames of this read are lost because the buffer has
							// already been trimmed.
							string[] ss0 = Datos[i].Split(',');
							code = ss0[1];	//message code
							string Parametro5pSensor = ss0[2];	//parameter code
							// System and machine response identification
							// Indentifica la respuesta del sistema
							if (code == "5PR")
							{
								// Se guarda la trama para su análisis en el temporizador
								p.ModuleDataReceived = true;
								// Only the newest 5PR frame is kept. An earlier one not yet shown
								// by the timer is overwritten.
								p.ModuleData = Datos[i];
							}
						}
						else
						{
							p.GlobalStatic5pErrorMessages++;						//checksum error counter increment by 1
						}
					}
				}

			}
			catch
			{
				p.GlobalStatic5pErrorComunicacion++;						//communication error counter  + 1
			}

		}
		#endregion
		// ********************************************
		// ********************************************
		// ********************************************
		#region AnalyzeModuleData
		/// <summary>
		/// Function that analyze the information of the module data "ISR"
		/// </summary>
		private void AnalyzeModuleData()
		{
			// The flag is cleared first so that each stored frame is shown only once.
			p.ModuleDataReceived = false;
			string [] campos;
			//index 0 1 2   3 4 5 6 7 8 9 A 

			campos=p.ModuleData.Split(',');
			// At least 14 fields are required, although only indexes 2 to 12 are read. Shorter
			// frames leave the labels unchanged.
			if (campos.Length>13)
			{
				// A field that is not valid hex stops the update partway. Labels already written
				// keep the new values and the rest keep the old ones.
				try
				{
					// IndTouch data transformation & show
					// Adquisición procesado y visualización del dato Ind_Touch
					if (campos[2]=="4JL")
					{
						// All fields are hexadecimal. For example, "1F" is 31.
						IND_TOUCH_content = System.Convert.ToInt32(campos[3],16);
						L0.Text = "T:"+IND_TOUCH_content.ToString();
						// PWM_DUTY data transformation & show
						// Adquisición procesado y visualización del dato PWM_Duty
						PWM_DUTY_content = System.Convert.ToInt32(campos[4],16);
						// The duty is a count from 0 to 31 scaled to 0–5 V. For example, 31 gives
						// 5.00 and 16 gives 2.58. "f" prints two decimals.
						float v = ((float)(5*PWM_DUTY_content))/((float)31);
						L1.Text = v.ToString("f")+" Volt";
						// NECUPLA data transformation & show
						// Adquisición procesado y visualización del dato Acople_Necu
						NECUPLA_content = System.Convert.ToInt32(campos[5],16);
						// This is an 8-bit count scaled to 0–5 V. For example, 0x80 = 128 gives
						// 2.51 Volt.
						v = ((float)(5*NECUPLA_content))/255;
						L2.Text = v.ToString("f")+" Volt";
						// Xis data transformation & show
						// Adquisición procesado y visualización del dato XIS
						XIS_content = System.Convert.ToInt32(campos[6],16);
						v = ((float)(5*XIS_content))/255;
						L3.Text = v.ToString("f")+" Volt";
						// YisI data transformation & show
						// Adquisición procesado y visualización del dato YisI
						YISI_content = System.Convert.ToInt32(campos[7],16);
						v = ((float)(5*YISI_content))/255;
						L4.Text = v.ToString("f")+" Volt";
						// YisD data transformation & show
						// Adquisición procesado y visualización del dato YisD
						YISD_content = System.Convert.ToInt32(campos[8],16);
						// One count is 0.05 mm. For example, 0x64 = 100 gives 5.00 mm.
						v = (float)(0.05)*(float)(YISD_content);
						L5.Text = v.ToString("f")+" mm";
						// YiI data transformation & show
						// Adquisición procesado y visualización del dato YiI
						YII_content = System.Convert.ToInt32(campos[9],16);
						// This label shows the raw hex text of the field, not the converted value.
						L6.Text = "YiI:"+campos[9];
						// YiD data transformation & show
						// Adquisición procesado y visualización del dato YiD
						YID_content = System.Convert.ToInt32(campos[10],16);
						v = (float)(0.05)*(float)(YID_content);
						L7.Text = v.ToString("f")+" mm";
						// Turbidy I data transformation & show
						// Adquisición procesado y visualización del dato TI
						TI_content = System.Convert.ToInt32(campos[11],16);
						v = (float)(0.05)*(float)(TI_content);
						L8.Text = v.ToString("f")+" mm";
						// Turbidy D data transformation & show
						// Adquisición procesado y visualización del dato TD
						ANGLE_content = System.Convert.ToInt32(campos[12],16);
						// One count is 0.064 º. For example, 0x3E8 = 1000 gives 64.00 º.
						v = (float)(0.064)*(float)(ANGLE_content);
						L9.Text = v.ToString("f")+" º";
					}
					else
					{
						L0.Text = "  T:xx";
						L1.Text = "PWM_Duty:xx";
						L2.Text = "PWM_Duty:xx";
						L3.Text = "PWM_Duty:xx";
						L4.Text = "PWM_Duty:xx";
						L5.Text = "YisD  :  xx.x";
						L6.Text = "YiI  : xxxx";
						L7.Text = "YisD  :  xx.x";
						L8.Text = "YisD  :  xx.x";
						L9.Text = "Ang  :  xx.x";
					}
				}
				catch
				{
				}

				
			}
		}
		#endregion	
		// ********************************************
		// ********************************************
		// ********************************************
		#region Select sensor
		/// <summary>
		/// Select the next sensor
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ButtonMore_Click(object sender, System.EventArgs e)
		{
			actSensor ++;

			// There are 96 sensors with indexes 0 to 95, shown as 1 to 96.
			if (actSensor>95)	        	//past the last sensor
			{
					actSensor = 0;			//back to the first one
			}
			
			this.labelSensorNumber.Text = "Sensor : "+(actSensor+1).ToString();
			// The values are cleared so readings of the previous sensor are not shown under the
			// new number.
			ClearForValuesSensores();
		}
		/// <summary>
		/// Select the previos sensor
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ButtonLess_Click(object sender, System.EventArgs e)
		{
			actSensor --;

			if (actSensor<0)	        	//before the first sensor
			{
				actSensor = 95;			//go to the last one
			}
			
			
			this.labelSensorNumber.Text = "Sensor : "+(actSensor+1).ToString();
			ClearForValuesSensores();

		}
		/// <summary>
		/// Select the next sensor + 10
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ButtonLessMore_Click(object sender, System.EventArgs e)
		{
			// Going past 95 jumps to 0, not modulo 96. For example, 90 + 10 goes to 0.
			actSensor +=10;

			if (actSensor>95)	        	//past the last sensor
			{
				actSensor = 0;			//back to the first one
			}
			
			this.labelSensorNumber.Text = "Sensor : "+(actSensor+1).ToString();
			ClearForValuesSensores();
		}

		/// <summary>
		/// Select the previos sensor - 10
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ButtonLessLess_Click(object sender, System.EventArgs e)
		{
			// Going below 0 jumps to 95. For example, 5 - 10 goes to 95.
			actSensor -=10;

			if (actSensor<0)	        	//before the first sensor
			{
				actSensor = 95;			//go to the last one
			}
			
			this.labelSensorNumber.Text = "Sensor : "+(actSensor+1).ToString();
			ClearForValuesSensores();

		}
		/// <summary>
		/// Clear the values of the sensor
		/// </summary>
		private void ClearForValuesSensores()
		{
			L0.Text ="";
			L1.Text ="";
			L2.Text ="";
			L3.Text ="";
			L4.Text ="";
			L5.Text ="";
			L6.Text ="";
			L7.Text ="";
			L8.Text ="";
			L9.Text ="";
		}
		#endregion
		// ********************************************
		// ********************************************
		// ********************************************
		#region InitializeComponent
		/// <summary>
		/// Limpiar los recursos que se estén utilizando.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					// The serial port was created inside components, so it is disposed here as
					// well.
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		private void InitializeComponent(){
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InfoSensor));
			this.ButtonConfSave = new _TeclaFPSimple.TeclaFPSimple();
			this.serialPortModule = new System.IO.Ports.SerialPort(this.components);
			this.timerBlink = new System.Windows.Forms.Timer();
			this.ButtonMore = new _TeclaFPSimple.TeclaFPSimple();
			this.label_9 = new System.Windows.Forms.Label();
			this.label_8 = new System.Windows.Forms.Label();
			this.label_7 = new System.Windows.Forms.Label();
			this.label_6 = new System.Windows.Forms.Label();
			this.label_5 = new System.Windows.Forms.Label();
			this.label_4 = new System.Windows.Forms.Label();
			this.label_3 = new System.Windows.Forms.Label();
			this.label_2 = new System.Windows.Forms.Label();
			this.labelSensorNumber = new System.Windows.Forms.Label();
			this.label_1 = new System.Windows.Forms.Label();
			this.label_0 = new System.Windows.Forms.Label();
			this.ButtonLess = new _TeclaFPSimple.TeclaFPSimple();
			this.L0 = new System.Windows.Forms.Label();
			this.L1 = new System.Windows.Forms.Label();
			this.L3 = new System.Windows.Forms.Label();
			this.L2 = new System.Windows.Forms.Label();
			this.L7 = new System.Windows.Forms.Label();
			this.L6 = new System.Windows.Forms.Label();
			this.L5 = new System.Windows.Forms.Label();
			this.L4 = new System.Windows.Forms.Label();
			this.L9 = new System.Windows.Forms.Label();
			this.L8 = new System.Windows.Forms.Label();
			this.ButtonLessLess = new _TeclaFPSimple.TeclaFPSimple();
			this.ButtonMoreMore = new _TeclaFPSimple.TeclaFPSimple();
			base.SuspendLayout();
			// 
			// ButtonConfSave
			// 
			this.ButtonConfSave.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.ButtonConfSave.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("ButtonConfSave.ImageBack0")));
			this.ButtonConfSave.ImageBack1 = ((System.Drawing.Image)(resources.GetObject("ButtonConfSave.ImageBack1")));
			this.ButtonConfSave.Location = new System.Drawing.Point(8, 376);
			this.ButtonConfSave.Name = "ButtonConfSave";
			this.ButtonConfSave.Size = new System.Drawing.Size(70, 70);
			this.ButtonConfSave.TabIndex = 112;
			this.ButtonConfSave.Click += new System.EventHandler(this.ReadButton_Click);
			// 
			// serialPortModule
			// 
			this.serialPortModule.BaudRate = 19200;
			this.serialPortModule.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.CommPort_DataReceived);
			// 
			// timerBlink
			// 
			this.timerBlink.Enabled = true;
			this.timerBlink.Interval = 300;
			this.timerBlink.Tick += new System.EventHandler(this.TimerBlink_Tick);
			// 
			// ButtonMore
			// 
			this.ButtonMore.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.ButtonMore.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("ButtonMore.ImageBack0")));
			this.ButtonMore.ImageBack1 = ((System.Drawing.Image)(resources.GetObject("ButtonMore.ImageBack1")));
			this.ButtonMore.Location = new System.Drawing.Point(312, 376);
			this.ButtonMore.Name = "ButtonMore";
			this.ButtonMore.Size = new System.Drawing.Size(70, 70);
			this.ButtonMore.TabIndex = 116;
			this.ButtonMore.Click += new System.EventHandler(this.ButtonMore_Click);
			// 
			// label_9
			// 
			this.label_9.BackColor = System.Drawing.Color.Blue;
			this.label_9.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
			this.label_9.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.label_9.Location = new System.Drawing.Point(8, 307);
			this.label_9.Name = "label_9";
			this.label_9.Size = new System.Drawing.Size(326, 25);
			this.label_9.Text = "Turbidez D:";
			// 
			// label_8
			// 
			this.label_8.BackColor = System.Drawing.Color.Blue;
			this.label_8.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
			this.label_8.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.label_8.Location = new System.Drawing.Point(8, 277);
			this.label_8.Name = "label_8";
			this.label_8.Size = new System.Drawing.Size(326, 25);
			this.label_8.Text = "Turbidez I:";
			// 
			// label_7
			// 
			this.label_7.BackColor = System.Drawing.Color.Blue;
			this.label_7.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
			this.label_7.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.label_7.Location = new System.Drawing.Point(8, 247);
			this.label_7.Name = "label_7";
			this.label_7.Size = new System.Drawing.Size(326, 25);
			this.label_7.Text = "Yis D_Izq:";
			// 
			// label_6
			// 
			this.label_6.BackColor = System.Drawing.Color.Blue;
			this.label_6.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
			this.label_6.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.label_6.Location = new System.Drawing.Point(8, 218);
			this.label_6.Name = "label_6";
			this.label_6.Size = new System.Drawing.Size(326, 25);
			this.label_6.Text = "Yis I_Dcha:";
			// 
			// label_5
			// 
			this.label_5.BackColor = System.Drawing.Color.Blue;
			this.label_5.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
			this.label_5.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.label_5.Location = new System.Drawing.Point(8, 188);
			this.label_5.Name = "label_5";
			this.label_5.Size = new System.Drawing.Size(326, 25);
			this.label_5.Text = "Yis D:";
			// 
			// label_4
			// 
			this.label_4.BackColor = System.Drawing.Color.Blue;
			this.label_4.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
			this.label_4.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.label_4.Location = new System.Drawing.Point(8, 158);
			this.label_4.Name = "label_4";
			this.label_4.Size = new System.Drawing.Size(326, 25);
			this.label_4.Text = "Yis I:";
			// 
			// label_3
			// 
			this.label_3.BackColor = System.Drawing.Color.Blue;
			this.label_3.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
			this.label_3.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.label_3.Location = new System.Drawing.Point(8, 128);
			this.label_3.Name = "label_3";
			this.label_3.Size = new System.Drawing.Size(326, 25);
			this.label_3.Text = "Xis:";
			// 
			// label_2
			// 
			this.label_2.BackColor = System.Drawing.Color.Blue;
			this.label_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
			this.label_2.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.label_2.Location = new System.Drawing.Point(8, 98);
			this.label_2.Name = "label_2";
			this.label_2.Size = new System.Drawing.Size(326, 25);
			this.label_2.Text = "Acople I+D:";
			// 
			// labelSensorNumber
			// 
			this.labelSensorNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Regular);
			this.labelSensorNumber.ForeColor = System.Drawing.Color.White;
			this.labelSensorNumber.Location = new System.Drawing.Point(8, 0);
			this.labelSensorNumber.Name = "labelSensorNumber";
			this.labelSensorNumber.Size = new System.Drawing.Size(187, 38);
			this.labelSensorNumber.Text = "Sensor";
			// 
			// label_1
			// 
			this.label_1.BackColor = System.Drawing.Color.Blue;
			this.label_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
			this.label_1.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.label_1.Location = new System.Drawing.Point(8, 68);
			this.label_1.Name = "label_1";
			this.label_1.Size = new System.Drawing.Size(326, 25);
			this.label_1.Text = "PWM Duty:";
			// 
			// label_0
			// 
			this.label_0.BackColor = System.Drawing.Color.Blue;
			this.label_0.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
			this.label_0.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.label_0.Location = new System.Drawing.Point(8, 38);
			this.label_0.Name = "label_0";
			this.label_0.Size = new System.Drawing.Size(326, 25);
			this.label_0.Text = "T:";
			// 
			// ButtonLess
			// 
			this.ButtonLess.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.ButtonLess.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("ButtonLess.ImageBack0")));
			this.ButtonLess.ImageBack1 = ((System.Drawing.Image)(resources.GetObject("ButtonLess.ImageBack1")));
			this.ButtonLess.Location = new System.Drawing.Point(236, 376);
			this.ButtonLess.Name = "ButtonLess";
			this.ButtonLess.Size = new System.Drawing.Size(70, 70);
			this.ButtonLess.TabIndex = 120;
			this.ButtonLess.Click += new System.EventHandler(this.ButtonLess_Click);
			// 
			// L0
			// 
			this.L0.BackColor = System.Drawing.Color.Blue;
			this.L0.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
			this.L0.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.L0.Location = new System.Drawing.Point(340, 38);
			this.L0.Name = "L0";
			this.L0.Size = new System.Drawing.Size(118, 25);
			this.L0.Text = "xxxxxxxxxx";
			this.L0.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// L1
			// 
			this.L1.BackColor = System.Drawing.Color.Blue;
			this.L1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
			this.L1.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.L1.Location = new System.Drawing.Point(340, 68);
			this.L1.Name = "L1";
			this.L1.Size = new System.Drawing.Size(118, 25);
			this.L1.Text = "xxxxx Volt";
			this.L1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// L3
			// 
			this.L3.BackColor = System.Drawing.Color.Blue;
			this.L3.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
			this.L3.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.L3.Location = new System.Drawing.Point(340, 128);
			this.L3.Name = "L3";
			this.L3.Size = new System.Drawing.Size(118, 25);
			this.L3.Text = "xxxxx Volt";
			this.L3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// L2
			// 
			this.L2.BackColor = System.Drawing.Color.Blue;
			this.L2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
			this.L2.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.L2.Location = new System.Drawing.Point(340, 98);
			this.L2.Name = "L2";
			this.L2.Size = new System.Drawing.Size(118, 25);
			this.L2.Text = "xxxxx Volt";
			this.L2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// L7
			// 
			this.L7.BackColor = System.Drawing.Color.Blue;
			this.L7.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
			this.L7.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.L7.Location = new System.Drawing.Point(340, 248);
			this.L7.Name = "L7";
			this.L7.Size = new System.Drawing.Size(118, 25);
			this.L7.Text = "xxxx.x mm";
			this.L7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// L6
			// 
			this.L6.BackColor = System.Drawing.Color.Blue;
			this.L6.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
			this.L6.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.L6.Location = new System.Drawing.Point(340, 218);
			this.L6.Name = "L6";
			this.L6.Size = new System.Drawing.Size(118, 25);
			this.L6.Text = "xxxx";
			this.L6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// L5
			// 
			this.L5.BackColor = System.Drawing.Color.Blue;
			this.L5.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
			this.L5.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.L5.Location = new System.Drawing.Point(340, 188);
			this.L5.Name = "L5";
			this.L5.Size = new System.Drawing.Size(118, 25);
			this.L5.Text = "xxxx.x mm";
			this.L5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// L4
			// 
			this.L4.BackColor = System.Drawing.Color.Blue;
			this.L4.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
			this.L4.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.L4.Location = new System.Drawing.Point(340, 158);
			this.L4.Name = "L4";
			this.L4.Size = new System.Drawing.Size(118, 25);
			this.L4.Text = "xxxxx Volt";
			this.L4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// L9
			// 
			this.L9.BackColor = System.Drawing.Color.Blue;
			this.L9.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
			this.L9.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.L9.Location = new System.Drawing.Point(340, 308);
			this.L9.Name = "L9";
			this.L9.Size = new System.Drawing.Size(118, 25);
			this.L9.Text = "xxxxx   º";
			this.L9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// L8
			// 
			this.L8.BackColor = System.Drawing.Color.Blue;
			this.L8.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
			this.L8.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.L8.Location = new System.Drawing.Point(340, 278);
			this.L8.Name = "L8";
			this.L8.Size = new System.Drawing.Size(118, 25);
			this.L8.Text = "xxxx.x mm";
			this.L8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ButtonLessLess
			// 
			this.ButtonLessLess.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.ButtonLessLess.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("ButtonLessLess.ImageBack0")));
			this.ButtonLessLess.ImageBack1 = ((System.Drawing.Image)(resources.GetObject("ButtonLessLess.ImageBack1")));
			this.ButtonLessLess.Location = new System.Drawing.Point(160, 376);
			this.ButtonLessLess.Name = "ButtonLessLess";
			this.ButtonLessLess.Size = new System.Drawing.Size(70, 70);
			this.ButtonLessLess.TabIndex = 132;
			this.ButtonLessLess.Click += new System.EventHandler(this.ButtonLessLess_Click);
			// 
			// ButtonMoreMore
			// 
			this.ButtonMoreMore.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.ButtonMoreMore.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("ButtonMoreMore.ImageBack0")));
			this.ButtonMoreMore.ImageBack1 = ((System.Drawing.Image)(resources.GetObject("ButtonMoreMore.ImageBack1")));
			this.ButtonMoreMore.Location = new System.Drawing.Point(388, 376);
			this.ButtonMoreMore.Name = "ButtonMoreMore";
			this.ButtonMoreMore.Size = new System.Drawing.Size(70, 70);
			this.ButtonMoreMore.TabIndex = 133;
			this.ButtonMoreMore.Click += new System.EventHandler(this.ButtonLessMore_Click);
			// 
			// InfoSensor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.Navy;
			this.ClientSize = new System.Drawing.Size(467, 455);
			this.ControlBox = false;
			this.Controls.Add(this.ButtonMoreMore);
			this.Controls.Add(this.ButtonLessLess);
			this.Controls.Add(this.L9);
			this.Controls.Add(this.L8);
			this.Controls.Add(this.L7);
			this.Controls.Add(this.L6);
			this.Controls.Add(this.L5);
			this.Controls.Add(this.L4);
			this.Controls.Add(this.L3);
			this.Controls.Add(this.L2);
			this.Controls.Add(this.L1);
			this.Controls.Add(this.L0);
			this.Controls.Add(this.ButtonLess);
			this.Controls.Add(this.label_9);
			this.Controls.Add(this.labelSensorNumber);
			this.Controls.Add(this.label_8);
			this.Controls.Add(this.label_7);
			this.Controls.Add(this.ButtonMore);
			this.Controls.Add(this.label_6);
			this.Controls.Add(this.ButtonConfSave);
			this.Controls.Add(this.label_5);
			this.Controls.Add(this.label_0);
			this.Controls.Add(this.label_4);
			this.Controls.Add(this.label_1);
			this.Controls.Add(this.label_2);
			this.Controls.Add(this.label_3);
			this.Name = "InfoSensor";
			this.Text = "CalibraRsV";
			base.ResumeLayout(false);
		}
		#endregion
		#endregion

        public Label L0;
        public Label L1;
        public Label L3;
        public Label L2;
        public Label L7;
        public Label L6;
        public Label L5;
        public Label L4;
        public Label L9;
        public Label L8;
        private _TeclaFPSimple.TeclaFPSimple ButtonLess;
        private _TeclaFPSimple.TeclaFPSimple ButtonLessLess;
        private _TeclaFPSimple.TeclaFPSimple ButtonMoreMore;

		#region GlobalStatic variables
		/// <summary>
		/// These statics live for the whole process. A new InfoSensor window inherits the counters,
		/// the last frame and any partial buffer left by the previous one.
		/// </summary>
		private struct p
			{
				public static int GlobalStatic5pErrorMessages;
				public static int GlobalStatic5pErrorComunicacion;
				/// <summary>
				/// Last module data message received
				/// </summary>
				public static string ModuleData;
				/// <summary>
				/// A new module data message is waiting to be shown
				/// </summary>
				public static bool ModuleDataReceived = false;
				public static int FailTimeOutCounter = 0;
				public static bool BusAllMachinesTOEnable =false;
				public static string ssBufferSensorAll1 = string.Empty;
			}
		#endregion
	}
}
