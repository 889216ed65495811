/*
 * Runs a small dialog that talks to a module over a serial port through a step-by-step sequence
 * driven by timers. It can first count, over 2.5 s, how many GSA, GGA and RMC lines arrive and
 * then turn those messages off. It then sends a configured request frame and waits about 2 s for a
 * reply line that starts with an expected prefix. Afterwards it turns the messages back on, at
 * rates taken from the count or at fixed rates, and closes. A 5 ms timer steps the states, a 250
 * ms timer handles the timeout, the progress bar and closing, and the serial DataReceived handler
 * splits incoming bytes into lines. These three handlers share their data through static fields,
 * so that data also carries over between openings of the form.
 */
#pragma warning disable 1591

namespace _GetInfoAntennaMat
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.IO.Ports;
	using System.Runtime.CompilerServices;
	using System.Threading;
	using System.Windows.Forms;
	using System.Text;
	using System.Resources;
	using System.Globalization;

	public class GetInfoAntennaMat : Form
	{
		#region Variables Globales
		/// <summary>
		/// Counts ticks of the 250 ms TimeS timer. After Init(2000), TimeSet is 8, so Active turns
		/// true on the eighth tick, about 2 s later.
		/// </summary>
		public struct TimeOut
		{
			public static Boolean Active = false;
			public static int TimeAcc = 0;
			public static int TimeSet = 4;

			/// <summary>
			/// Integer division turns milliseconds into 250 ms ticks. 2000 gives 8, and any value
			/// below 250 gives 0, so Active turns true on the very next tick.
			/// </summary>
			public static void Init(int Ms)
			{
				TimeAcc = 0;
				TimeSet = Ms / 250;
				Active = false;
			}
		}

		public struct Resu
		{
			public static String InfoRequested;
			public static Boolean InfoOK = false;

			/// <summary>
			/// Set when a sampled rate is zero in Normal mode; this class only ever sets it and
			/// never clears it.
			/// </summary>
			public static Boolean OtherBug = false;
		}

		/// <summary>
		/// Filled from the constructor arguments. FrameToCompareCount stores the prefix length that
		/// Rs232VersionOk compares against.
		/// </summary>
		public struct Setup
		{
			public static String FrameToSend;
			public static Boolean AddChecksum = false;
			public static String FrameToCompare;
			public static int FrameToCompareCount;
			public static Boolean MsnsToOff = true;
			public static ActionOnMsns ActionOnMsns = ActionOnMsns.Normal;
		}

		public enum ActionOnMsns
		{
			Nothing = 0,
			Normal,
			Force10,
			Force20
		}

		/// <summary>
		/// While Enable is true, counts lines of each type seen during a TIME_MAX window. The Cal
		/// fields hold those counts converted to lines per second.
		/// </summary>
		public struct MsnRead
		{
			public const int TIME_MAX = 2500;
			public static int Gsa = 0;
			public static int Gga = 0;
			public static int Rmc = 0;
			public static int TimeObjetive;
			public static Boolean Enable = false;
			public static int GsaCal = 0;
			public static int GgaCal = 0;
			public static int RmcCal = 0;

			public static void Reset()
			{
				Gsa = 0;
				Gga = 0;
				Rmc = 0;
				GsaCal = 0;
				GgaCal = 0;
				RmcCal = 0;
			}

			/// <summary>
			/// Environment.TickCount is an int and wraps around. If adding 2500 overflows, the
			/// target is not greater than now, so this returns false and the InitCount state tries
			/// again on the next tick.
			/// </summary>
			public static Boolean SetTimeInit()
			{
				TimeObjetive = Environment.TickCount + TIME_MAX;
				if (TimeObjetive > Environment.TickCount)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
		}

		/// <summary>
		/// FrameBack keeps the text after the last newline between DataReceived calls.
		/// FrameVersionString and FrameVersionNew pass the latest complete line to the state
		/// machine.
		/// </summary>
		public struct Rs232
		{
			public static int CountErroresChecksum = 0;
			public static int CountErroresRs232 = 0;
			public static string FrameGGAString = null;
			public static string FrameRMCString = null;
			public static string FrameGSAString = null;
			public static int CuentaFirstMessage = 3;
			public static bool FirstMessage = true;
			public static bool FrameGGANew = false;
			public static bool FrameRMCNew = false;
			public static bool FrameGSANew = false;
			public static int CheckComunication = 0;
			public static Boolean ThereIsComunication = false;

			public static String FrameBack = String.Empty;
			public static Boolean FrameVersionNew = false;
			public static String FrameVersionString = String.Empty;
		}

		/// <summary>
		/// MessagesToOff is set to 3 explicitly, so the states that follow it are numbered 4 to 8;
		/// CloseScreen is 51 and TimeOut is 52.
		/// </summary>
		public enum TStates
		{
			InitCount = 0,
			WaithXxxxMs,
			MakeCalcules,
			ShowMakeCalcules = 22,
			MessagesToOff = 3,
			RequestInfo,
			WaithRequestInfo,
			MessagesToOn,
			MessagesToOnConfirm,
			ShowResuVersion,

			End = 50,
			CloseScreen,
			TimeOut,
			Nothing = 100
		}
		/// <summary>
		/// Static, so it keeps its value between instances; the constructor always sets a starting
		/// state.
		/// </summary>
		public static TStates States = TStates.Nothing;
		#endregion

		#region CEventos de arranque y menu
		/// <summary>
		/// Copies the settings into the static structs, opens the port, starts both timers and
		/// picks the first state. When MsnsToOff is false, counting and switching off are skipped
		/// and the sequence starts at the request.
		/// </summary>
		public GetInfoAntennaMat(string PortModuleNumber, int PortModuleSpeed, string FrameToSend, Boolean AddChecksum, string FrameToCompare, Boolean MsnsToOff, ActionOnMsns actionOnMsns)
		{
			InitializeComponent();

			// Posicion al centro de la pantalla
			Location = new Point(
				(Screen.PrimaryScreen.Bounds.Width - Width) / 2,
				(Screen.PrimaryScreen.Bounds.Height - Height) / 2
			);

			Mensaje = new _MensajesPro.Mensaje();

			Setup.FrameToSend = FrameToSend;
			Setup.AddChecksum = AddChecksum;
			Setup.FrameToCompare = FrameToCompare;
			Setup.FrameToCompareCount = FrameToCompare.Length;
			Setup.MsnsToOff = MsnsToOff;
			Setup.ActionOnMsns = actionOnMsns;
			// The result is static: cleared so an early exit does not report the last opening's.
			Resu.InfoOK = false;

			// BaudRate here replaces the 19200 set in InitializeComponent, so it must be set
			// before Open.
			Port.PortName = PortModuleNumber;
			Port.BaudRate = PortModuleSpeed;
			try
			{
				Port.Open();
				// Drops any bytes already waiting so that old data cannot be mistaken for the
				// reply.
				Port.DiscardInBuffer();
				Port.DiscardOutBuffer();
			}
			catch
			{
				// If opening fails, only the title changes. Every write below checks Port.IsOpen
				// first, so the sequence still reaches TimeOut and then closes.
				Text = "Err: " + _GetStringIdiomaLight.GetStringIdiomaLight.GetString(316);
			}

			TimeMs.Enabled = true;
			TimeS.Enabled = true;

			if (Setup.MsnsToOff)
			{
				States = TStates.InitCount;
			}
			else
			{
				States = TStates.RequestInfo;
			}
		}

		// Pitido de la RS232
		private _MensajesPro.Mensaje Mensaje;

		private string FrameCache;

		// Barra de progreso en marcha
		private bool BarRunning;

		// Control de programa
		private void GetInfoAntennaMat_States(object sender, EventArgs e)
		{
			// Runs one step on each 5 ms tick. States without a case here, including CloseScreen,
			// do nothing; CloseScreen is acted on by Timer1_Tick.
			switch (States)
			{
				#region Coger muestra de numero de frame es
				case TStates.InitCount:
					Text = "Count frame to OFF";
					MsnRead.Reset();
					if (MsnRead.SetTimeInit())
					{
						MsnRead.Enable = true;
						States = TStates.WaithXxxxMs;
						// 10 slots of 250 ms take 2.5 s, which matches the TIME_MAX counting
						// window.
						BtnRead(10);
					}
					break;

				case TStates.WaithXxxxMs:
					if (Environment.TickCount > MsnRead.TimeObjetive)
					{
						MsnRead.Enable = false;
						States = TStates.MakeCalcules;
					}
					break;

				case TStates.MakeCalcules:
					// Turns a count over 2500 ms into a count per second. For example, 25 lines
					// gives 10, 3 gives 1.2 and rounds to 1, and 1 gives 0.4 and rounds to 0,
					// which MessagesToOn later treats as no messages.
					MsnRead.GgaCal = (int)Math.Round((double)((MsnRead.Gga * 1000f) / 2500f));
					MsnRead.GsaCal = (int)Math.Round((double)((MsnRead.Gsa * 1000f) / 2500f));
					MsnRead.RmcCal = (int)Math.Round((double)((MsnRead.Rmc * 1000f) / 2500f));

					lblVersion.Text = "RMC: " + MsnRead.RmcCal + ", GGA: " + MsnRead.GgaCal + ",GSA: " + MsnRead.GsaCal;

					// Limpiar barra de progreso
					pbBar.Value = 0;

					// Continuar
					States = TStates.MessagesToOff;
					break;
				#endregion

				#region Apagar mensajes
				case TStates.MessagesToOff:
					Text = "Turn OFF";
					if (Port.IsOpen)
					{
						// Sleep runs on the UI thread because these are Forms timers, so the form
						// stays frozen for the 600 ms this takes.
						Port.Write("$EIGPQ,RMC*3A\x000d");
						Thread.Sleep(150);
						Port.Write("$EIGPQ,GGA*27\x000d");
						Thread.Sleep(150);
						Port.Write("$EIGPQ,GSA*2E\x000d");
						Thread.Sleep(150);
						Port.Write("$EIGPQ,TXT*3B\x000d");
						Thread.Sleep(150);
					}
					States = TStates.RequestInfo;
					break;
				#endregion

				#region Pedir el dato
				case TStates.RequestInfo:
					Text = "Requested";
					string FrameToSendChk = string.Empty;

					// Only with AddChecksum are the generated checksum and a carriage return
					// appended. Otherwise FrameToSend is written exactly as given.
					if (Setup.AddChecksum)
					{
						FrameToSendChk = Setup.FrameToSend;
						FrameToSendChk = FrameToSendChk + _FuncionesRS232.CFuncionesRS232.ChecksumNMEAGenerar(FrameToSendChk) + "\x000d";
					}
					else
					{
						FrameToSendChk = Setup.FrameToSend;
					}

					if (Port.IsOpen)
					{
						Port.Write(FrameToSendChk);
					}
					States = TStates.WaithRequestInfo;
					// The 2000 ms timeout starts only after the frame is written; it works out to
					// 8 ticks of TimeS.
					TimeOut.Init(2000);
					break;

				case TStates.WaithRequestInfo:
					if (Rs232VersionOk())
					{
						States = TStates.ShowResuVersion;
					}
					// This check comes after the reply check, so if both are true on the same tick
					// the result is reported as a timeout.
					if (TimeOut.Active)
					{
						States = TStates.TimeOut;
					}
					break;

				case TStates.ShowResuVersion:
					lblVersion.Text = Resu.InfoRequested;
					Resu.InfoOK = true;
					States = TStates.MessagesToOn;
					break;

				case TStates.TimeOut:
					Resu.InfoRequested = "No info from module...";
					Resu.InfoOK = false;
					States = TStates.MessagesToOn;
					break;
				#endregion

				#region Encender mensajes
				// In Normal mode, each message is re-enabled with a period of 1/rate. A rate of 10
				// gives "0.1", 3 gives "0.333", and for RMC, whose format is "0.00#", 10 gives
				// "0.10". A rate of zero leaves that message off. ActionOnMsns.Nothing matches no
				// case, so nothing is sent.
				case TStates.MessagesToOn:
					Text = "Turn ON";
					if (Port.IsOpen)
					{
						switch (Setup.ActionOnMsns)
						{
							case ActionOnMsns.Normal:
								if (MsnRead.GsaCal != 0)
								{
									float GsaUpd = (float)(1f / (float)MsnRead.GsaCal);
									FrameToSendChk = "$EIGPQ,GSA,1," + GsaUpd.ToString("0.0##", CultureInfo.InvariantCulture) + "\x000d";
									Port.Write(FrameToSendChk);
									Thread.Sleep(150);
								}
								else
								{
									Resu.OtherBug = true;
								}
								if (MsnRead.GgaCal != 0)
								{
									float GgaUpd = (float)(1f / (float)MsnRead.GgaCal);
									FrameToSendChk = "$EIGPQ,GGA,1," + GgaUpd.ToString("0.0##", CultureInfo.InvariantCulture) + "\x000d";
									Port.Write(FrameToSendChk);
									Thread.Sleep(150);
								}
								else
								{
									Resu.OtherBug = true;
								}
								if (MsnRead.RmcCal != 0)
								{
									float RmcUpd = (float)(1f / (float)MsnRead.RmcCal);
									FrameToSendChk = "$EIGPQ,RMC,1," + RmcUpd.ToString("0.00#", CultureInfo.InvariantCulture) + "\x000d";
									Port.Write(FrameToSendChk);
									Thread.Sleep(150);
								}
								else
								{
									Resu.OtherBug = true;
								}
								break;

							case ActionOnMsns.Force10:
								FrameToSendChk = "$EIGPQ,RMC,1,0.1\x000d";
								Port.Write(FrameToSendChk);
								Thread.Sleep(150);
								FrameToSendChk = "$EIGPQ,GGA,1,0.1\x000d";
								Port.Write(FrameToSendChk);
								Thread.Sleep(150);
								FrameToSendChk = "$EIGPQ,GSA,1,0.1\x000d";
								Port.Write(FrameToSendChk);
								Thread.Sleep(150);
								break;

							case ActionOnMsns.Force20:
								FrameToSendChk = "$EIGPQ,RMC,1,0.1\x000d";
								Port.Write(FrameToSendChk);
								Thread.Sleep(150);
								FrameToSendChk = "$EIGPQ,GGA,1,0.1\x000d";
								Port.Write(FrameToSendChk);
								Thread.Sleep(150);
								FrameToSendChk = "$EIGPQ,GSA,1,0.2\x000d";
								Port.Write(FrameToSendChk);
								Thread.Sleep(150);
								break;
						}
					}


					// The form actually closes on the next TimeS tick, up to 250 ms later.
					States = TStates.CloseScreen;
					break;
					#endregion

			}
		}

		// Funcion de procesado de mensajes
		private void GetInfoAntennaMat_StatesProcesor(object sender, SerialDataReceivedEventArgs e)
		{
			string frameType = string.Empty;
			byte[] ByteRead;
			string StringRead = string.Empty;
			// Reads only the bytes available right now and splits everything buffered on newlines,
			// keeping the last piece as the unfinished line. For example, "AB\nCD" processes "AB"
			// and keeps "CD". Any carriage returns stay inside the lines.
			int BytesRead = Port.BytesToRead;
			ByteRead = new byte[BytesRead];

			try
			{
				Port.Read(ByteRead, 0, BytesRead);
				StringRead = Encoding.UTF8.GetString(ByteRead, 0, ByteRead.Length);
				Rs232.FrameBack += StringRead;
				string[] StringReadSplitted = Rs232.FrameBack.Split('\n');

				#region Si he recibido tramas completas
				if (StringReadSplitted.Length > 1)
				{
					Rs232.ThereIsComunication = true;
					Rs232.FrameBack = StringReadSplitted[StringReadSplitted.Length - 1];

					for (int i = 0; i < (StringReadSplitted.Length) - 1; i++)
					{
						if (MsnRead.Enable)
						{
							string[] MsnFrameTypeSplitted;
							MsnFrameTypeSplitted = StringReadSplitted[i].Split(',');
							if (MsnFrameTypeSplitted.Length == 0)
							{
								#region Error de mensaje
								break;
								#endregion
							}
							else if (MsnFrameTypeSplitted[0].Length > 5)
							{
								// Takes the three characters after the first three of the first
								// field, so "$XXGSA" becomes "GSA". First fields of 5 characters
								// or fewer are not counted.
								frameType = MsnFrameTypeSplitted[0].Substring(3, 3);
								if (frameType == "GSA")
								{
									if (MsnRead.Enable)
									{
										MsnRead.Gsa++;
									}
								}
								else if (frameType == "GGA")
								{
									if (MsnRead.Enable)
									{
										MsnRead.Gga++;
									}
								}
								else if (frameType == "RMC")
								{
									if (MsnRead.Enable)
									{
										MsnRead.Rmc++;
									}
								}
							}
						}
						else
						{
							// Each complete line overwrites the previous one, so Rs232VersionOk
							// sees only the last line of each batch.
							Rs232.FrameVersionString = StringReadSplitted[i];
							Rs232.FrameVersionNew = true;
						}
					}
				}
				#endregion
			}
			catch
			{
				// Any exception while reading or decoding is just counted; the sequence keeps
				// going.
				Rs232.CountErroresRs232++;
			}
		}

		private void ViewControles(Boolean View)
		{
			foreach (System.Windows.Forms.Control MiControl in this.Controls)
			{
				MiControl.Visible = View;
			}
		}

		/// <summary>
		/// Opens or closes the port, then turns the 5 ms state timer on or off and shows or hides
		/// the controls to match.
		/// </summary>
		private void ActivarComunicacion(Boolean Activar)
		{
			if (Activar)
			{
				if (!Port.IsOpen)
				{
					Port.Open();
				}
			}
			else if (Port.IsOpen)
			{
				Port.Close();
			}
			TimeMs.Enabled = Activar;
			ViewControles(Activar);
		}

		private void Timer1_Tick(object sender, EventArgs e)
		{
			// Counts up on every tick, whatever the state; only TimeOut.Init resets it.
			TimeOut.TimeAcc++;
			if (TimeOut.TimeAcc >= TimeOut.TimeSet)
			{
				TimeOut.Active = true;
			}

			#region Barra estado comunicacion
			if (BarRunning)
			{
				// Si todavia no ha llegado a su maximo:
				if (pbBar.Value < pbBar.Maximum)
				{
					// Incrementar la barra en 1:
					pbBar.Value = pbBar.Value + 1;
				}
				else
				{
					// En otro caso parar la barra:
					BarRunning = false;
				}
			}
			// Chequeo comunicacion
			Rs232.CheckComunication++;
			// The count is held at 16, so it never overflows. From then on, ThereIsComunication is
			// cleared on every tick.
			if (Rs232.CheckComunication > 15)
			{
				Rs232.CheckComunication = 16;
				Rs232.ThereIsComunication = false;
			}
			#endregion

			lblTime.Text = "State: " + States.ToString();

			// Both timers are stopped before Close, so no more state steps or ticks run while the
			// form closes.
			if (States == TStates.CloseScreen)
			{
				TimeMs.Enabled = false;
				TimeS.Enabled = false;
				if (Port.IsOpen)
				{
					Port.Close();
				}
				Close();
			}
		}

		/// <summary>
		/// The exit bar skips switching the messages back on and goes straight to closing.
		/// </summary>
		private void GetInfoAntennaMat_Click(object sender, EventArgs e)
		{
			States = TStates.CloseScreen;
		}

		private void btnTransmitir_Click(object sender, EventArgs e)
		{
			States = TStates.InitCount;
		}

		/// <summary>
		/// The bar moves one step per 250 ms tick, so it fills in Slots × 250 ms.
		/// </summary>
		void BtnRead(int Slots)
		{
			pbBar.Value = 0;
			pbBar.Maximum = Slots;
			BarRunning = true;
		}

		/// <summary>
		/// The reply arrives through DataReceived like any other line and only matters while the
		/// state machine is waiting for it.
		/// </summary>
		private void btnVersionClick(object sender, EventArgs e)
		{
			string FrameToSendChk = "$EIGPQ,TXT";
			FrameToSendChk = FrameToSendChk + _FuncionesRS232.CFuncionesRS232.ChecksumNMEAGenerar(FrameToSendChk) + "\x000d";
			if (Port.IsOpen)
			{
				Port.Write(FrameToSendChk);
			}
		}

		private void btnClean_Click(object sender, EventArgs e)
		{
			lblVersion.Text = string.Empty;
			if (Port.IsOpen)
			{
				Port.Write("$EIGPQ,Z*05\x000d");
			}
		}

		/// <summary>
		/// Writes fixed periods: GSA and GGA at 1/1, shown as "1.0", and RMC at 1/20, shown as
		/// "0.05". It also overwrites the sampled rates in MsnRead.
		/// </summary>
		private void btnOnOff_Click(object sender, EventArgs e)
		{
			if (Port.IsOpen)
			{
				MsnRead.GsaCal = 1;
				float GsaUpd = (float)(1f / (float)MsnRead.GsaCal);
				string FrameToSendChk = "$EIGPQ,GSA,1," + GsaUpd.ToString("0.0##", CultureInfo.InvariantCulture) + "\x000d";
				Port.Write(FrameToSendChk);
				Thread.Sleep(150);
				MsnRead.GgaCal = 1;
				GsaUpd = (float)(1f / (float)MsnRead.GgaCal);
				FrameToSendChk = "$EIGPQ,GGA,1," + GsaUpd.ToString("0.0##", CultureInfo.InvariantCulture) + "\x000d";
				Port.Write(FrameToSendChk);
				Thread.Sleep(150);

				MsnRead.RmcCal = 20;
				GsaUpd = (float)(1f / (float)MsnRead.RmcCal);
				FrameToSendChk = "$EIGPQ,RMC,1," + GsaUpd.ToString("0.00#", CultureInfo.InvariantCulture) + "\x000d";
				Port.Write(FrameToSendChk);
				Thread.Sleep(150);
			}
		}

		/// <summary>
		/// Clears the new-line flag, then checks whether the line starts with FrameToCompare. If it
		/// does, the line is stored as the result. Lines shorter than the prefix never match, and
		/// an empty prefix matches any line.
		/// </summary>
		private Boolean Rs232VersionOk()
		{
			if (Rs232.FrameVersionNew)
			{
				Rs232.FrameVersionNew = false;
				if (Rs232.FrameVersionString.Length >= Setup.FrameToCompareCount)
				{
					string FrameSelect = Rs232.FrameVersionString.Substring(0, Setup.FrameToCompareCount);
					if (FrameSelect == Setup.FrameToCompare)
					{
						Resu.InfoRequested = Rs232.FrameVersionString;
						return true;
					}
				}
			}
			return false;
		}

		#endregion

		#region Others functions
		/// <summary>
		/// Port was created inside components, so disposing the form also disposes the port.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code

		private IContainer components;
		private _TeclaFPSimple.TeclaFPSimple SalirBar;
		private SerialPort Port;
		private System.Windows.Forms.Timer TimeMs;
		private ProgressBar pbBar;
		private Label lblTime;
		private System.Windows.Forms.Timer TimeS;
		private Button btnTransmitir;
		private Label lblVersion;
		private Button btnVersion;
		private Button btnClean;
		private Button btnOnOff;


		/// <summary>
		/// Connects TimeMs (every 5 ms) to the state handler, TimeS (every 250 ms) to Timer1_Tick,
		/// and the port's DataReceived event to the line parser. The four buttons start hidden, and
		/// the exit bar sets CloseScreen.
		/// </summary>
		void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GetInfoAntennaMat));
			this.SalirBar = new _TeclaFPSimple.TeclaFPSimple();
			this.Port = new System.IO.Ports.SerialPort(this.components);
			this.TimeMs = new System.Windows.Forms.Timer();
			this.pbBar = new System.Windows.Forms.ProgressBar();
			this.lblTime = new System.Windows.Forms.Label();
			this.TimeS = new System.Windows.Forms.Timer();
			this.btnTransmitir = new System.Windows.Forms.Button();
			this.lblVersion = new System.Windows.Forms.Label();
			this.btnVersion = new System.Windows.Forms.Button();
			this.btnClean = new System.Windows.Forms.Button();
			this.btnOnOff = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// SalirBar
			// 
			this.SalirBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.SalirBar.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("Salir_Bar.ImageBack0")));
			this.SalirBar.ImageBack1 = ((System.Drawing.Image)(resources.GetObject("Salir_Bar.ImageBack1")));
			this.SalirBar.Location = new System.Drawing.Point(474, 3);
			this.SalirBar.Name = "Salir_Bar";
			this.SalirBar.Size = new System.Drawing.Size(60, 60);
			this.SalirBar.TabIndex = 112;
			this.SalirBar.Click += new System.EventHandler(this.GetInfoAntennaMat_Click);
			// 
			// Port
			// 
			this.Port.BaudRate = 19200;
			this.Port.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.GetInfoAntennaMat_StatesProcesor);
			// 
			// TimeMs
			// 
			this.TimeMs.Interval = 5;
			this.TimeMs.Tick += new System.EventHandler(this.GetInfoAntennaMat_States);
			// 
			// pbBar
			// 
			this.pbBar.Location = new System.Drawing.Point(3, 3);
			this.pbBar.Maximum = 10;
			this.pbBar.Name = "pbBar";
			this.pbBar.Size = new System.Drawing.Size(465, 34);
			// 
			// lblTime
			// 
			this.lblTime.BackColor = System.Drawing.Color.White;
			this.lblTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular);
			this.lblTime.Location = new System.Drawing.Point(3, 40);
			this.lblTime.Name = "lblTime";
			this.lblTime.Size = new System.Drawing.Size(160, 23);
			// 
			// TimeS
			// 
			this.TimeS.Interval = 250;
			this.TimeS.Tick += new System.EventHandler(this.Timer1_Tick);
			// 
			// btnTransmitir
			// 
			this.btnTransmitir.Location = new System.Drawing.Point(46, 19);
			this.btnTransmitir.Name = "button1";
			this.btnTransmitir.Size = new System.Drawing.Size(55, 44);
			this.btnTransmitir.TabIndex = 113;
			this.btnTransmitir.Text = "button1";
			this.btnTransmitir.Visible = false;
			this.btnTransmitir.Click += new System.EventHandler(this.btnTransmitir_Click);
			// 
			// lblVersion
			// 
			this.lblVersion.BackColor = System.Drawing.Color.White;
			this.lblVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular);
			this.lblVersion.Location = new System.Drawing.Point(169, 40);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(299, 23);
			// 
			// btnVersion
			// 
			this.btnVersion.Location = new System.Drawing.Point(130, 19);
			this.btnVersion.Name = "btnVersion";
			this.btnVersion.Size = new System.Drawing.Size(55, 44);
			this.btnVersion.TabIndex = 113;
			this.btnVersion.Text = "button1";
			this.btnVersion.Visible = false;
			this.btnVersion.Click += new System.EventHandler(this.btnVersionClick);
			// 
			// btnClean
			// 
			this.btnClean.Location = new System.Drawing.Point(212, 19);
			this.btnClean.Name = "btnClean";
			this.btnClean.Size = new System.Drawing.Size(55, 44);
			this.btnClean.TabIndex = 116;
			this.btnClean.Text = "button1";
			this.btnClean.Visible = false;
			this.btnClean.Click += new System.EventHandler(this.btnClean_Click);
			// 
			// btnOnOff
			// 
			this.btnOnOff.Location = new System.Drawing.Point(314, 19);
			this.btnOnOff.Name = "btnOnOff";
			this.btnOnOff.Size = new System.Drawing.Size(55, 44);
			this.btnOnOff.TabIndex = 116;
			this.btnOnOff.Text = "button1";
			this.btnOnOff.Visible = false;
			this.btnOnOff.Click += new System.EventHandler(this.btnOnOff_Click);
			// 
			// GetInfoAntennaMat
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.Navy;
			this.ClientSize = new System.Drawing.Size(537, 69);
			this.ControlBox = false;
			this.Controls.Add(this.btnVersion);
			this.Controls.Add(this.btnOnOff);
			this.Controls.Add(this.btnClean);
			this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.btnTransmitir);
			this.Controls.Add(this.lblTime);
			this.Controls.Add(this.pbBar);
			this.Controls.Add(this.SalirBar);
			this.Name = "GetInfoAntennaMat";
			this.Text = "Mat Checksum";
			this.ResumeLayout(false);
		}


		#endregion
	}
}
