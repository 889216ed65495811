/*
 * Runs a small serial-port dialog that shows a device's current address and steers it with four
 * hold-down keys. The DataReceived handler splits incoming bytes into lines and checks each
 * checksum. It passes matching sentences through static flags to the 50 ms tmrConfAddress timer.
 * That timer parses them on the UI thread, beeps on a change, flags a lost link and sends a $GTXCA
 * command every sixth tick. Pressing Accept sends $GTXDN, and two ticks later the timer closes the
 * port and the form.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.IO.Ports;
using _Sound;
using System.IO;
using System.Reflection;
using _FuncionesRS232;

namespace _SeedConfAddress
{
	/// <summary>
	/// SeedConfAddress
	/// </summary>
	public class SeedConfAddress:  Form	
	{
		/// <summary>
		/// Contenedor principal
		/// </summary>
		private IContainer components;
		private SerialPort serialPort1;
		private _TeclaFPSimple.TeclaFPSimple btnBttAccept;
		private Timer tmrConfAddress;
		private _TeclaFPSimple.TeclaFPSimple btnUno;
		private _TeclaFPSimple.TeclaFPSimple btnDos;
		private _TeclaFPSimple.TeclaFPSimple btnTres;
		private _TeclaFPSimple.TeclaFPSimple btnCuatro;
		private Label lblTitulo;
		/// <summary>
		/// Static, so the title text, like the address fields below, keeps its value from one
		/// instance of this form to the next; CopyText writes it and tmrRS232_Tick shows it.
		/// </summary>
		private static string sTextoTit = "Dirección Actual: -" ;
		
		private Timer tmrRS232;
		/// <summary>
		/// CopyText compares the newly parsed address with the previous one held here to raise
		/// SeedFlags.seedChanged.
		/// </summary>
		private static int iDireccActual  = 0;
		private static int iDireccNueva = 0;
		private int nCiclos;
		private Sound  _myClase;
		private bool bBrilloOff;
		private int codDest;
		private int nO;
		private int nO1;
		private bool brilloOn;
		private int contadorRedarCheck;
		/// <summary>
		/// Static fields that carry received sentences and link health from the serial receive
		/// thread to the UI timer.
		/// </summary>
		private struct SeedStatus
		{
			public static int parseErrorCount;
			public static int checksumErrorCount;
			public static string lastNmeaSentence;
			public static int maxRetries = 3;
			public static bool autoSend = true;
			public static bool hasNewSentence = false;
			public static int silentTicks = 0;
			public static bool connectionLost = false;

		}
		struct SeedFlags
		{
			public static bool seedChanged;
		}
		public SeedConfAddress(string PortName, int BaudRate)
		{
			// Starting at 2, the countdown in tmrConfAddress_Tick closes the form on the second 50
			// ms tick after Accept.
			nCiclos = 2;
			textoRxRS232 = String.Empty;
			InitializeComponent();
			this.Location = new Point(
				(Screen.PrimaryScreen.Bounds.Width - this.Width) / 2, (Screen.PrimaryScreen.Bounds.Height - this.Height) / 2);
			serialPort1.PortName = PortName;
			serialPort1.BaudRate = BaudRate;
			// A failure to open only shows a message; the form keeps running and every write below
			// checks IsOpen first.
			try
			{
				serialPort1.Open();				
				serialPort1.DiscardInBuffer();
				serialPort1.DiscardOutBuffer();
			}
			catch
			{
				MessageBox.Show("No se ha podido abrir el puerto");
			}
			//Se preparan los sonidos
			string carpetaTemp = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase);
			_myClase = new Sound(carpetaTemp + @"\notif.wav");			
			tmrConfAddress.Enabled = true;		
		}

		/// <summary>
		/// Libera los recursos que se estén utilizando.
		/// </summary>
		/// <param name="disposing">true para liberar los recursos administrados; false en caso contrario.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Código generado por el Diseñador de Windows Forms

		/// <summary>
		/// Método necesario para admitir el Diseñador. No se puede modificar
		/// el contenido del método con el editor de código.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SeedConfAddress));
			this.serialPort1 = new System.IO.Ports.SerialPort(this.components);
			this.btnBttAccept = new _TeclaFPSimple.TeclaFPSimple();
			this.tmrConfAddress = new System.Windows.Forms.Timer();
			this.btnUno = new _TeclaFPSimple.TeclaFPSimple();
			this.btnDos = new _TeclaFPSimple.TeclaFPSimple();
			this.btnTres = new _TeclaFPSimple.TeclaFPSimple();
			this.btnCuatro = new _TeclaFPSimple.TeclaFPSimple();
			this.lblTitulo = new System.Windows.Forms.Label();
			this.tmrRS232 = new System.Windows.Forms.Timer();
			this.SuspendLayout();
			// 
			// serialPort1
			// 
			this.serialPort1.BaudRate = 19200;
			this.serialPort1.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.serialPort1_DataReceived);
			// 
			// btnBttAccept
			// 
			this.btnBttAccept.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.btnBttAccept.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("btnBttAccept.ImageBack0")));
			this.btnBttAccept.ImageBack1 = null;
			this.btnBttAccept.Location = new System.Drawing.Point(3, 97);
			this.btnBttAccept.Name = "btnBttAccept";
			this.btnBttAccept.Size = new System.Drawing.Size(70, 70);
			this.btnBttAccept.TabIndex = 0;
			this.btnBttAccept.Tag = "False";
			this.btnBttAccept.Click += new System.EventHandler(this.btnBttAccept_Click);
			// 
			// tmrConfAddress
			// 
			this.tmrConfAddress.Interval = 50;
			this.tmrConfAddress.Tick += new System.EventHandler(this.tmrConfAddress_Tick);
			// 
			// btnUno
			// 
			this.btnUno.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.btnUno.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("btnUno.ImageBack0")));
			this.btnUno.ImageBack1 = ((System.Drawing.Image)(resources.GetObject("btnUno.ImageBack1")));
			this.btnUno.Location = new System.Drawing.Point(528, 97);
			this.btnUno.Name = "btnUno";
			this.btnUno.Size = new System.Drawing.Size(70, 70);
			this.btnUno.TabIndex = 137;
			this.btnUno.Tag = "False";
			this.btnUno.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnUno_MouseDown);
			this.btnUno.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnUno_MouseUp);
			// 
			// btnDos
			// 
			this.btnDos.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.btnDos.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("btnDos.ImageBack0")));
			this.btnDos.ImageBack1 = ((System.Drawing.Image)(resources.GetObject("btnDos.ImageBack1")));
			this.btnDos.Location = new System.Drawing.Point(300, 97);
			this.btnDos.Name = "btnDos";
			this.btnDos.Size = new System.Drawing.Size(70, 70);
			this.btnDos.TabIndex = 136;
			this.btnDos.Tag = "False";
			this.btnDos.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnDos_MouseDown);
			this.btnDos.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnDos_MouseUp);
			// 
			// btnTres
			// 
			this.btnTres.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.btnTres.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("btnTres.ImageBack0")));
			this.btnTres.ImageBack1 = ((System.Drawing.Image)(resources.GetObject("btnTres.ImageBack1")));
			this.btnTres.Location = new System.Drawing.Point(376, 97);
			this.btnTres.Name = "btnTres";
			this.btnTres.Size = new System.Drawing.Size(70, 70);
			this.btnTres.TabIndex = 135;
			this.btnTres.Tag = "False";
			this.btnTres.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnTres_MouseDown);
			this.btnTres.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnTres_MouseUp);
			// 
			// btnCuatro
			// 
			this.btnCuatro.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.btnCuatro.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("btnCuatro.ImageBack0")));
			this.btnCuatro.ImageBack1 = ((System.Drawing.Image)(resources.GetObject("btnCuatro.ImageBack1")));
			this.btnCuatro.Location = new System.Drawing.Point(452, 97);
			this.btnCuatro.Name = "btnCuatro";
			this.btnCuatro.Size = new System.Drawing.Size(70, 70);
			this.btnCuatro.TabIndex = 134;
			this.btnCuatro.Tag = "False";
			this.btnCuatro.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnCuatro_MouseDown);
			this.btnCuatro.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnCuatro_MouseUp);
			// 
			// lblTitulo
			// 
			this.lblTitulo.Font = new System.Drawing.Font("Microsoft Sans Serif", 34F, System.Drawing.FontStyle.Bold);
			this.lblTitulo.ForeColor = System.Drawing.Color.White;
			this.lblTitulo.Location = new System.Drawing.Point(15, 9);
			this.lblTitulo.Name = "lblTitulo";
			this.lblTitulo.Size = new System.Drawing.Size(576, 66);
			this.lblTitulo.Text = "Dirección Actual: -10";
			this.lblTitulo.TextAlign = System.Drawing.ContentAlignment.TopCenter;
						
			// 
			// tmrRS232
			// 
			this.tmrRS232.Enabled = true;
			this.tmrRS232.Interval = 250;
			this.tmrRS232.Tick += new System.EventHandler(this.tmrRS232_Tick);
			// 
			// SeedConfAddress
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.Navy;
			this.ClientSize = new System.Drawing.Size(607, 170);
			this.ControlBox = false;
			this.Controls.Add(this.lblTitulo);
			this.Controls.Add(this.btnUno);
			this.Controls.Add(this.btnDos);
			this.Controls.Add(this.btnTres);
			this.Controls.Add(this.btnCuatro);
			this.Controls.Add(this.btnBttAccept);
			this.Name = "SeedConfAddress";			
			this.Text = "Tomar Aire"; 
			this.ResumeLayout(false);

		}
		#endregion

				
		private void CopyText(string aLinea)
		{			
			try
			{
				string [] elementsArray = aLinea.Split(',');
				// The fourth comma field is read as hex and shown plus one, so a field of 0A gives
				// 10 and the title "Dirección Actual: 11".
				iDireccActual = Convert.ToInt32(elementsArray[3], 16);
				sTextoTit = "Dirección Actual: " + (iDireccActual + 1).ToString();
				// Both address fields start at 0, so a first reading of 0 raises no sound.
				if (iDireccActual != iDireccNueva)
					SeedFlags.seedChanged = true;
				iDireccNueva = iDireccActual;
			}
			catch
			{
				// A short line or a non-hex field stores 64 here but leaves the title and
				// iDireccNueva unchanged.
				iDireccActual =(64);
			}
			
		}
		private void btnBttAccept_Click(object sender, EventArgs e)
		{
			bBrilloOff = true;
			// Stopping tmrRS232 freezes the title while tmrConfAddress_Tick counts down to
			// closing.
			tmrRS232.Enabled = false;
			if (serialPort1.IsOpen)
			{				
				string mensSalida = "$GTXDN,0001,";
				mensSalida = mensSalida + (_FuncionesRS232.CFuncionesRS232.ChecksumNMEAGenerar(mensSalida) + "\r\n");
				serialPort1.Write(mensSalida);
			}
		}

		private void tmrConfAddress_Tick(object sender, EventArgs e)
		{
			if (!bBrilloOff)
			{								
				if (SeedFlags.seedChanged)
				{
					SeedFlags.seedChanged = false;
					_myClase.Play(); 
				}
				// Each line with a valid checksum resets silentTicks to 0; after 31 ticks without
				// one (about 1.5 s) it is clamped at 30 and connectionLost stays set until data
				// returns.
				SeedStatus.silentTicks++;
				if (SeedStatus.silentTicks > 30)
				{
					SeedStatus.silentTicks = 30;
					SeedStatus.connectionLost = true;
				}
				else
				{
					SeedStatus.connectionLost = false;
				}
				//brillo en el titulo	
				nO++;
				// nO reaches 7 and resets, so the caption toggles about every 350 ms, blinking
				// "ERROR" only while the link is lost and blank otherwise.
				if (nO > 6)
				{
					nO = 0;
					this.brilloOn = !this.brilloOn;
					if (SeedStatus.connectionLost)
					{
						if (brilloOn)
							this.Text = "ERROR";
						else
							this.Text = "";
					}
					else
						this.Text = "";
				}
				nO1++;
				// Every sixth tick (about 300 ms) the current key state is sent, 0 when no key is
				// held.
				if (nO1 > 5)
				{
					nO1 = 0;
					comprobarDire();
				}
			}

			if (bBrilloOff)
			{
				nCiclos--;
				if (nCiclos == 0)
				{
					if (serialPort1.IsOpen)
						serialPort1.Close();
					this.Close();
				}
			}
					
			// Hay buenas líneas disponibles ?
			if (SeedStatus.hasNewSentence)
			{
				// Parsing happens here on the UI thread; the receive handler only stores the
				// sentence and sets the flag.
				CopyText(SeedStatus.lastNmeaSentence);
				SeedStatus.hasNewSentence = false;
			}		
		}
    

		private void comprobarDire()
		{
			// Tags start as the string "False" and become bool on press, and Convert.ToBoolean
			// reads both. When several keys are held, the first one checked wins: btnDos 1,
			// btnTres 2, btnCuatro 3, btnUno 4, none 0.
			if (Convert.ToBoolean(btnDos.Tag))
				codDest = 1;
			else if(Convert.ToBoolean(btnTres.Tag))
				codDest = 2;
			else if(Convert.ToBoolean(btnCuatro.Tag))
				codDest = 3;
			else if(Convert.ToBoolean(btnUno.Tag))
				codDest = 4;
			else
				codDest = 0;
				
				string mensConf = "$GTXCA,0001,";
				// With btnTres held the body becomes "$GTXCA,0001,2,0000,18,3C17C8,..." before the
				// checksum and CR LF are appended.
				mensConf = mensConf + string.Format("{0:d1}", codDest) + ",0000,18,3C17C8,3C17F5,3C1824,3C1847,3C1871,";
				mensConf = mensConf + _FuncionesRS232.CFuncionesRS232.ChecksumNMEAGenerar(mensConf) + "\r\n";

			if (serialPort1.IsOpen)
			{				
				serialPort1.Write(mensConf);
			}

		}


		/// <summary>
		/// Descodificar mensajes recibidos por el puerto RS232
		/// </summary>
		private void serialPort1_DataReceived(object sender, SerialDataReceivedEventArgs e)
		{
			try
			{
				string [] contenedorLineas;
				string trama = string.Empty;
				string origen = string.Empty;				
				int i;
				// SerialPort raises DataReceived on a worker thread, so this handler touches only
				// plain fields and leaves controls to the timers.
				int bytesLeidos = serialPort1.BytesToRead;
				byte[] contenedorBytes = new byte[bytesLeidos];
				serialPort1.Read(contenedorBytes,0, bytesLeidos);
				trama = System.Text.Encoding.UTF8.GetString(contenedorBytes,0,contenedorBytes.Length);
				textoRxRS232 = textoRxRS232 + trama;				
				contenedorLineas = textoRxRS232.Split('\n');
				if (contenedorLineas.Length > 1)
				{
					// The piece after the last newline is kept as the start of the next line; a
					// chunk with no newline just accumulates.
					textoRxRS232 = contenedorLineas[contenedorLineas.Length - 1];
					for (i = 0 ; i < contenedorLineas.Length - 1 ; i++)
					{
						byte bytesRecibidos = _FuncionesRS232.CFuncionesRS232.ChecksumNMEAExtract(contenedorLineas[i]);
						// A line whose embedded checksum differs from the one computed from its
						// text is only counted; a matching one, whatever its content, resets
						// silentTicks.
						if (bytesRecibidos == byte.Parse(CFuncionesRS232.ChecksumNMEAGenerar(contenedorLineas[i]), System.Globalization.NumberStyles.HexNumber))
						{
							SeedStatus.silentTicks = 0;							
								string [] elemGetorGenerico = contenedorLineas[i].Split(',');
								origen = elemGetorGenerico[1];
								trama = elemGetorGenerico[2];
								// Only sentences whose second and third comma fields are both TX
								// are passed on. A line with fewer fields throws, and the catch
								// below then skips the rest of this chunk.
								if (origen == "TX" && trama == "TX")
								{
									SeedStatus.lastNmeaSentence = contenedorLineas[i];
									SeedStatus.hasNewSentence = true;
								}
						}
						else
						{
							SeedStatus.checksumErrorCount++;
						}
					}
				}				
						
			}
			catch
			{
				SeedStatus.parseErrorCount++;
			}
		}

		/// <summary>
		/// Each key's Tag is true only while it is pressed, and comprobarDire samples these tags.
		/// </summary>
		private void btnUno_MouseDown(object sender, MouseEventArgs e)
		{
			btnUno.Tag = true;
		}

		private void btnUno_MouseUp(object sender, MouseEventArgs e)
		{
			btnUno.Tag = false;
		
		}

		private void btnTres_MouseDown(object sender, MouseEventArgs e)
		{
			btnTres.Tag = true;
		}

		private void btnTres_MouseUp(object sender, MouseEventArgs e)
		{
			btnTres.Tag = false;
		}		

		private void btnDos_MouseDown(object sender, MouseEventArgs e)
		{
			btnDos.Tag = true;
		}

		private void btnDos_MouseUp(object sender, MouseEventArgs e)
		{
			btnDos.Tag = false;
		}

		/// <summary>
		/// Runs every 250 ms until Accept disables it.
		/// </summary>
		private void tmrRS232_Tick(Object sender, EventArgs e)
		{
			lblTitulo.Text = sTextoTit;
		}

		private void btnCuatro_MouseDown(object sender, MouseEventArgs e)
		{
			btnCuatro.Tag = true;
		}

		private void btnCuatro_MouseUp(object sender, MouseEventArgs e)
		{
			btnCuatro.Tag = false;
		}
		/// <summary>
		/// Holds received text not yet ended by a newline between DataReceived calls.
		/// </summary>
		private string textoRxRS232;
    }
}
