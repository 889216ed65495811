using System ;
using System.Text ;
using System.Collections.Generic ;
using System.Windows.Forms ;
using System.Data ;
using System.Drawing ;
using System.IO.Ports ;

using _TeclaFPSimple ;
using _BarSeedStates ;

using CMensajesFP ;

using _FuncionesRS232 ;



namespace _SeedCheckStates
{
	public class SeedCheckStates : System.Windows.Forms.Form
	{
		System.ComponentModel.IContainer components ;

		private TeclaFPSimple buttonExit ;

		private SerialPort serialPortMain ;

		private TeclaFPSimple buttonSuss ;

		private TeclaFPSimple TeclaFPSimple1 ;

		public List<BarSeedStates> ListBars = new List<BarSeedStates> () ;

		private Timer TimeRefresRs232 ;

		private int iBandBars = 0 ;

		private CMensajesFP.Mensaje iMessage = new CMensajesFP.Mensaje () ;

		private Button buttonMoreInfo ;

		private int iGlobalVoljeCommandado ;

		private int iCailDownCounter = 2 ;

		public SeedCheckStates ( string PortModuleNumber , int PortModuleSpeed , int seedGlobalVolajeRealimentado )
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent () ;

			this.Location = new Point ( ( Screen.PrimaryScreen.Bounds.Width - this.Width ) / 2 , ( Screen.PrimaryScreen.Bounds.Height - this.Height ) / 2 ) ;

			//LEVANTANDO PUERTO 
			
			this.iGlobalVoljeCommandado = seedGlobalVolajeRealimentado ;
			this.serialPortMain.PortName = PortModuleNumber ;
			this.serialPortMain.BaudRate = PortModuleSpeed ;

			try
			{
				serialPortMain.Open () ;
				// Drops any bytes queued before this screen opened, so the first split does not
				// start from a stale partial line.
				serialPortMain.DiscardInBuffer () ;
				serialPortMain.DiscardOutBuffer () ;
			}
			catch
			{
				// The port stays closed. Every write checks IsOpen, so the screen still runs
				// without sending anything.
				this.Text = "Not Port Available" ;
			}

			CreateBars () ;
			LabelButtonMoreInformation () ;

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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



		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent ()
		{
			this.components = new System.ComponentModel.Container () ;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager ( typeof ( SeedCheckStates ) ) ;
			this.buttonExit = new _TeclaFPSimple.TeclaFPSimple () ;
			// The port is created inside components, so Dispose releases it together with the
			// form.
			this.serialPortMain = new System.IO.Ports.SerialPort ( this.components ) ;
			this.buttonSuss = new _TeclaFPSimple.TeclaFPSimple () ;
			this.TeclaFPSimple1 = new _TeclaFPSimple.TeclaFPSimple () ;
			this.TimeRefresRs232 = new System.Windows.Forms.Timer () ;
			this.buttonMoreInfo = new System.Windows.Forms.Button () ;
			this.SuspendLayout () ;
			// 
			// buttonExit
			// 
			this.buttonExit.BackColor = System.Drawing.Color.FromArgb ( ( (int) ( (byte) ( 255 ) ) ) , ( (int) ( (byte) ( 255 ) ) ) , ( (int) ( (byte) ( 192 ) ) ) ) ;
			this.buttonExit.ImageBack0 = ( (System.Drawing.Image) ( resources.GetObject ( "buttonExit.ImageBack0" ) ) ) ;
			this.buttonExit.ImageBack1 = ( (System.Drawing.Image) ( resources.GetObject ( "buttonExit.ImageBack1" ) ) ) ;
			this.buttonExit.Location = new System.Drawing.Point ( 3 , 382 ) ;
			this.buttonExit.Name = "buttonExit" ;
			this.buttonExit.Size = new System.Drawing.Size ( 70 , 70 ) ;
			this.buttonExit.TabIndex = 6 ;
			this.buttonExit.Click += new System.EventHandler ( this.EventClickButtonTest ) ;
			// 
			// serialPortMain
			// 
			this.serialPortMain.BaudRate = 19200 ;
			this.serialPortMain.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler ( this.EventDataReceived ) ;
			// 
			// buttonSuss
			// 
			this.buttonSuss.BackColor = System.Drawing.Color.FromArgb ( ( (int) ( (byte) ( 255 ) ) ) , ( (int) ( (byte) ( 255 ) ) ) , ( (int) ( (byte) ( 192 ) ) ) ) ;
			this.buttonSuss.ImageBack0 = ( (System.Drawing.Image) ( resources.GetObject ( "buttonSuss.ImageBack0" ) ) ) ;
			this.buttonSuss.ImageBack1 = ( (System.Drawing.Image) ( resources.GetObject ( "buttonSuss.ImageBack1" ) ) ) ;
			this.buttonSuss.Location = new System.Drawing.Point ( 725 , 382 ) ;
			this.buttonSuss.Name = "buttonSuss" ;
			this.buttonSuss.Size = new System.Drawing.Size ( 70 , 70 ) ;
			this.buttonSuss.TabIndex = 64 ;
			this.buttonSuss.Click += new System.EventHandler ( this.ClickMoreBars ) ;
			// 
			// TeclaFPSimple1
			// 
			this.TeclaFPSimple1.BackColor = System.Drawing.Color.FromArgb ( ( (int) ( (byte) ( 255 ) ) ) , ( (int) ( (byte) ( 255 ) ) ) , ( (int) ( (byte) ( 192 ) ) ) ) ;
			this.TeclaFPSimple1.ImageBack0 = ( (System.Drawing.Image) ( resources.GetObject ( "TeclaFPSimple1.ImageBack0" ) ) ) ;
			this.TeclaFPSimple1.ImageBack1 = ( (System.Drawing.Image) ( resources.GetObject ( "TeclaFPSimple1.ImageBack1" ) ) ) ;
			this.TeclaFPSimple1.Location = new System.Drawing.Point ( 649 , 382 ) ;
			this.TeclaFPSimple1.Name = "TeclaFPSimple1" ;
			this.TeclaFPSimple1.Size = new System.Drawing.Size ( 70 , 70 ) ;
			this.TeclaFPSimple1.TabIndex = 65 ;
			this.TeclaFPSimple1.Click += new System.EventHandler ( this.ClickLessBars ) ;
			// 
			// TimeRefresRs232
			// 
			this.TimeRefresRs232.Enabled = true ;
			this.TimeRefresRs232.Interval = 300 ;
			this.TimeRefresRs232.Tick += new System.EventHandler ( this.TimerRefreshRs232 ) ;
			// 
			// buttonMoreInfo
			// 
			this.buttonMoreInfo.BackColor = System.Drawing.Color.MidnightBlue ;
			this.buttonMoreInfo.Font = new System.Drawing.Font ( "Microsoft Sans Serif" , 14F , System.Drawing.FontStyle.Bold ) ;
			this.buttonMoreInfo.ForeColor = System.Drawing.Color.White ;
			this.buttonMoreInfo.Location = new System.Drawing.Point ( 123 , 382 ) ;
			this.buttonMoreInfo.Name = "buttonMoreInfo" ;
			this.buttonMoreInfo.Size = new System.Drawing.Size ( 246 , 70 ) ;
			this.buttonMoreInfo.TabIndex = 66 ;
			this.buttonMoreInfo.Text = "CAN0012: 0.00 Volts. Commanded" ;
			this.buttonMoreInfo.Click += new System.EventHandler ( this.ClickMoreInformation ) ;
			// 
			// SeedCheckStates
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF ( 96F , 96F ) ;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi ;
			this.AutoScroll = true ;
			this.BackColor = System.Drawing.Color.Navy ;
			this.ClientSize = new System.Drawing.Size ( 798 , 455 ) ;
			this.ControlBox = false ;
			this.Controls.Add ( this.buttonMoreInfo ) ;
			this.Controls.Add ( this.TeclaFPSimple1 ) ;
			this.Controls.Add ( this.buttonSuss ) ;
			this.Controls.Add ( this.buttonExit ) ;
			this.ForeColor = System.Drawing.SystemColors.ActiveCaption ;
			this.Name = "SeedCheckStates" ;
			this.Text = "Seed Check" ;
			this.ResumeLayout ( false ) ;

		}
		#endregion

		#region def Event Click

		#region def WinForm

		private void EventClickButtonDone ( object sender , EventArgs e )
		{
			this.Close () ;
		}

		private void EventCickFormationSelect ()
		{
			int s = 0 ;
			foreach ( Control ctrl in this.Controls )
			{
				if ( ctrl is BarSeedStates )
				{
					s += 1 ;
				}
			}
		}

		#endregion


		#region Comunication

		private bool _FlagCheckComunication = false ;

		private void EventClickButtonTest ( object sender , EventArgs e )
		{
			EventCickFormationSelect () ;
			_FlagCheckComunication = true ;
			if ( serialPortMain.IsOpen != false )
			{
				string Texto = "$PNSRQ,0,0" ;
				// Every outgoing sentence gets its computed checksum and a CR LF terminator.
				Texto = Texto + CFuncionesRS232.ChecksumNMEAGenerar ( Texto ) + "\r\n" ;
				serialPortMain.Write ( Texto ) ;
			}
		}

		/// <summary>
		/// SerialPort raises DataReceived on a worker thread. Here it only updates SerialState, and
		/// the timer reads those fields on the UI thread.
		/// </summary>
		private void EventDataReceived ( object sender , SerialDataReceivedEventArgs e )
		{
			try
			{
				string[] aLineas ;
				int c ;

				string sCommand = string.Empty ;
				string sStatus = string.Empty ;
				string sString = string.Empty ;

				//LEYENDO LO QUE LLEGO
				int TamBuffer = serialPortMain.BytesToRead ;
				byte[] Recep = new byte[TamBuffer] ;
				serialPortMain.Read ( Recep , 0 , TamBuffer ) ;
				sString = System.Text.Encoding.UTF8.GetString ( Recep , 0 , Recep.Length ) ;

				//NORMAL COMUNICATION

				SerialState.receiveBuffer += sString ;

				// Split the accumulated text on line feeds. The last piece is either empty or a
				// line still arriving, so it goes back into the buffer and is completed by the
				// next read.
				aLineas = SerialState.receiveBuffer.Split ( new char[] {'\n'} ) ;
				if ( aLineas.Length > 1 )
				{
					SerialState.receiveBuffer = aLineas[aLineas.Length - 1] ;
					// The '\r' sent before each '\n' stays at the end of every line. Only lines
					// whose received checksum matches the one computed here reset missedTicks, so
					// a stream of corrupt replies still leads to the lost-communication warning.
					for ( c = 0 ; c < aLineas.Length - 1 ; c++ )	//no le tomo el ultimo porque el ultimo esta incompleto
					{
						//aLineas[c] = #$PNSST,81,OK*46 (texto serial que llego completo)
						if ( CFuncionesRS232.ChecksumNMEAExtract ( aLineas[ c ] ) == byte.Parse ( CFuncionesRS232.ChecksumNMEAGenerar ( aLineas[ c ] ) , System.Globalization.NumberStyles.AllowHexSpecifier ) )
						{
							//el checksum verifico BIEN
							SerialState.missedTicks = 0 ;
							string[] PalabrasdelaLinea = aLineas[ c ].Split ( new char[] {','} ) ;
							// Field 1 is the command and field 2 the status. A line with fewer
							// fields throws here and ends the loop for this read. The buffer
							// already holds only the tail, so later lines from the same read are
							// not revisited.
							sCommand = PalabrasdelaLinea[1] ;
							sStatus = PalabrasdelaLinea[2] ;
							if ( sCommand == "STAT" && sStatus == "OK" )
							{
								// Only the newest valid STAT,OK sentence is kept. When several
								// arrive between ticks, the earlier ones are never drawn. The
								// sentence is stored before the flag, so a tick that sees the flag
								// reads it.
								SerialState.lastValidSentence = aLineas[ c ] ;
								SerialState.frameReady = true ;
							}
						}
						else
						{
							SerialState.checksumErrors++ ;
						}
					}
				}
			}
			catch
			{
				SerialState.exceptionCount++ ;
			}
		}

		#endregion


		#region Timer

		// Comunicacion y Semaforo 
		private bool iRefreshText ;

		/// <summary>
		/// Runs every 300 ms. It polls the controller, redraws the bars and drives the warning and
		/// the closing sequence.
		/// </summary>
		private void TimerRefreshRs232 ( object sender , EventArgs e )
		{
			// This toggles on every tick, so the lost-communication title alternates every 300 ms.
			this.iRefreshText = !this.iRefreshText ;

			if ( _FlagCheckComunication == false )
			{
				SerialState.missedTicks += 1 ;
				// missedTicks is reset by every valid reply. Five ticks in a row without one,
				// about 1.5 s, set timedOut. The count is held at 5 so it cannot grow without
				// bound.
				if ( SerialState.missedTicks > 4 )
				{
					SerialState.missedTicks = 5 ;
					SerialState.timedOut = true ;
				}
				else
				{
					SerialState.timedOut = false ;
				}
				if ( SerialState.timedOut )
				{
					if ( iRefreshText )
					{
						this.Text = "           !!!  Lost comunication  !!!          " ;
					}
					else
					{
						this.Text = "Seed Check" ;
					}
				}
				else
				{
					this.Text = "Seed Check" ;
				}

				string Texto = "$PNSRQ,0,2" ;
				Texto = Texto + CFuncionesRS232.ChecksumNMEAGenerar ( Texto ) + "\r\n" ;
				if ( serialPortMain.IsOpen != false )
				{
					serialPortMain.Write ( Texto ) ;
				}
				if ( SerialState.frameReady )
				{
					FullfilingListOfBarseeds () ;
				}


				DrawConfigurationBars () ;
			}
			// After the exit button sends its request, polling stops. The counter starts at 2, so
			// the port is closed and the form shuts on the second tick after the click, whether or
			// not the port ever opened.
			if ( _FlagCheckComunication )
			{
				iCailDownCounter -= 1 ;
				if ( iCailDownCounter == 0 )
				{
					if ( serialPortMain.IsOpen )
					{
						serialPortMain.Close () ;
					}
					this.Close () ;
				}
			}
		}

		private void FullfilingListOfBarseeds ()
		{
			// Cleared first so the same sentence is not applied again on a later tick.
			SerialState.frameReady = false ;
			string Linea = SerialState.lastValidSentence ;
			string[] palavras ;
			palavras = Linea.Split ( new char[] {','} ) ;
			// More than 10 fields guarantees that fields 3 to 9 exist. Those are the seven bar
			// records read below.
			if ( palavras.Length > 10 )
			{
				//designacion de valores
				try
				{
					int index = 0 ;
					for ( index = 0 ; index <= 6 ; index++ )
					{
						// Each record is four hex bytes: bar number, desired receptor, emitter
						// result and receptor result. For example, "2A80FF40" is bar 42, which is
						// page 1, slot 10, with 50.2 %, 100 % and 25.1 %.
						int barseedValue = System.Convert.ToInt32 ( palavras[3 + index].Substring ( 0 , 2 ) , 16 ) ;
						//hexadecimal del 0 al 3F = 0 hasta 64 que son los barseeds
						if ( barseedValue < 64 )
						{
							int page = barseedValue / 32 ;
							// Only the 32 controls of the current page exist, so records for the
							// other page are dropped.
							if ( page == iBandBars )
							{
								int indexBarseed = barseedValue % 32 ;
								int PorcentReceptorDesired = System.Convert.ToInt32 ( palavras[3 + index].Substring ( 2 , 2 ) , 16 ) ;
								int PorcentEmisorResult = System.Convert.ToInt32 ( palavras[3 + index].Substring ( 4 , 2 ) , 16 ) ;
								int PorcentReceptorResult = System.Convert.ToInt32 ( palavras[3 + index].Substring ( 6 , 2 ) , 16 ) ;

								// Scales a byte from 0 to 255 into a percentage. For example, 0x80
								// becomes 100 * 128 / 255, about 50.2.
								ListBars[indexBarseed].UPorcentReceptorDeseado = 100f * PorcentReceptorDesired / 255f ;
								ListBars[indexBarseed].UPorcentEmisorResu = 100f * PorcentEmisorResult / 255f ;
								ListBars[indexBarseed].UPorcentReceptorResu = 100f * PorcentReceptorResult / 255f ;
								ListBars[indexBarseed].ThereIsComunication = true ;
								ListBars[indexBarseed].UpdatePocitionBars () ;
							}
						}
					}
				}
				catch
				{
				}
			}
		}

		#endregion

		#region Mouse

		private void ClickedOnBarseed ( object sender , MouseEventArgs e )
		{

		}
		#endregion

		#endregion def Event Click



		#region def Functions

		private void CreateBars ()
		{
			for ( int indexBarseed = 0 ; indexBarseed <= 32 - 1 ; indexBarseed++ )
			{
				BarSeedStates val = new BarSeedStates () ;
				val.Name = "Bar" + indexBarseed.ToString () ;
				val.GeneralMargin = 5 ;
				val.GeneralMarginInterObjeto = 5 ;
				val.Tag = indexBarseed.ToString () ;
				val.UPorcentReceptorDeseadoColor = Color.BlueViolet ;

				// The grid has 11 columns and 3 rows, which holds 11 + 11 + 10 bars. The free
				// width is split into 12 equal gaps. The bottom 100 pixels are left for the button
				// row.
				float constFormLeftMargin = ( ( float ) ( this.Width - 11 * val.Width ) ) / ( 11 + 1 ) ;
				float constFormTopMargin = ( ( float ) ( ( this.Height - 100 ) - 3 * val.Height ) ) / ( 3 + 1 ) ;

				//codigo nodal
				val.UNumber = ( indexBarseed + 1 ).ToString () ;
				val.MouseDown += ClickedOnBarseed ;

				Controls.Add ( val ) ;
				int col = indexBarseed % 11 ;
				int row = indexBarseed / 11 ;

				int iLeft = ( int ) constFormLeftMargin + ( int ) ( col * ( constFormLeftMargin + val.Width ) ) ;
				int iTop = ( int ) constFormTopMargin + ( int ) ( row * ( constFormTopMargin + val.Height ) ) ;


				val.Top = iTop ;
				val.Left = iLeft ;

				this.ListBars.Add ( val ) ;
			}
		}

		private void DrawConfigurationBars ()
		{
			for ( int c = 0 ; c <= 32 - 1 ; c++ )
			{
				// The bars are reused on both pages. Only the label changes, so page 1 shows 33 to
				// 64.
				this.ListBars[c].UNumber = ( this.iBandBars * 32 + c + 1 ).ToString () ;
				this.ListBars[c].DrawInfo () ;
			}
		}

		private void ClickMoreBars ( object sender , EventArgs e )
		{
			this.iBandBars += 1 ;
			// Pages run from 0 to 1, and pressing past the last page keeps it there.
			if ( this.iBandBars >= 2 )
			{
				this.iBandBars = 2 - 1 ;
			}

			// Values and the communication flag are cleared so the previous page's readings are
			// not shown. The bars stay empty until a reply for the new page arrives.
			for ( int c = 0 ; c <= 32 - 1 ; c++ )
			{
				this.ListBars[c].UPorcentReceptorDeseado = 0 ;
				this.ListBars[c].UPorcentEmisorResu = 0 ;
				this.ListBars[c].UPorcentReceptorResu = 0 ;

				this.ListBars[c].ThereIsComunication = false ;
				this.ListBars[c].UpdatePocitionBars () ;
			}
			DrawConfigurationBars ();
		}

		private void ClickLessBars ( object sender , EventArgs e )
		{
			this.iBandBars -= 1 ;
			if ( this.iBandBars < 0 )
			{
				this.iBandBars = 0 ;
			}
			for ( int c = 0 ; c <= 32 - 1 ; c++ )
			{
				this.ListBars[c].UPorcentReceptorDeseado = 0 ;
				this.ListBars[c].UPorcentEmisorResu = 0 ;
				this.ListBars[c].UPorcentReceptorResu = 0 ;

				this.ListBars[c].ThereIsComunication = false ;
				this.ListBars[c].UpdatePocitionBars () ;
			}
			DrawConfigurationBars ();
		}

		private void ClickMoreInformation ( object sender , EventArgs e )
		{
			// The value is zero-padded to three digits. For example, 7 becomes "$PNROV,007,".
			string Texto = "$PNROV," + string.Format ( "{0:000}" , iGlobalVoljeCommandado ) + "," ;
			Texto = Texto + CFuncionesRS232.ChecksumNMEAGenerar ( Texto ) + "\r\n" ;
			if ( serialPortMain.IsOpen != false )
			{
				serialPortMain.Write ( Texto ) ;
			}
		}

		//------------------MODULOS-------------------
		private void LabelButtonMoreInformation ()
		{
			// Converts the 0 to 255 command into 0 to 5 V. For example, 128 * 5 / 255f = 2.51. The
			// multiply is done in integers before the float divide.
			float seedGlobalVolajeRealimentado = iGlobalVoljeCommandado * 5 / 255f ;
			this.buttonMoreInfo.Text = "CAN0012: " + seedGlobalVolajeRealimentado.ToString ( "0.00" ) + " Volts. Commanded" ;
		}

		#endregion def Functions

		#region Buffer

		struct SerialState
		{
			public static int checksumErrors = 0 ;
			public static int exceptionCount = 0 ;
			public static string lastValidSentence ;
			public static int retryLimit = 3 ;
			public static bool ready = true ;
			public static bool frameReady = false ;
			public static int missedTicks = 0 ;
			public static bool timedOut = false ;
			public static string receiveBuffer = string.Empty ;
		}

		#endregion Buffer



	}
}
