/*
 * Shows a Windows Forms dialog where the operator toggles three reset-power options, sends them to
 * a unit over a serial port, and shows the status the unit reports back. The constructor seeds the
 * toggles from a mode byte, opens the port and starts a UI timer. Every fifth tick the timer
 * encodes the current toggles into a checksummed sentence and writes it. The DataReceived handler
 * joins incoming chunks into newline-ended lines on a worker thread and flags a matching reply in
 * the static ReceiverState. On the next tick, receivedRemote fills the status labels and turns
 * confirmed toggles black. OK sets an exit flag, after which the timer sends a reset, waits two
 * more slow cycles, and then closes the port and the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace _ResetPower
{
    /// <summary>
    /// Reply and tick state are kept in static structs at the end of the class, not in instance
    /// fields, so they belong to the type rather than to one dialog.
    /// </summary>
    public class ResetPower : System.Windows.Forms.Form
    {
        #region Fields
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Created with the components container, so disposing components in Dispose also disposes
        /// the port.
        /// </summary>
        private System.IO.Ports.SerialPort serialPort1;
        /// <summary>
        /// Its Tick runs on the UI thread. Interval is not set here, so the timer keeps its
        /// default.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private _TeclaFPSimple.TeclaFPSimple OK_but;
        /// <summary>
        /// Toggle mapping: teclaConfTextMin1 is Tempre (bit 2), teclaConfTextMin2 is PoliSwitch
        /// (bit 1), teclaConfTextMin3 is VQ (bit 0).
        /// </summary>
        private _TeclaConfMinText.TeclaConfTextMin teclaConfTextMin1;
        private _TeclaConfMinText.TeclaConfTextMin teclaConfTextMin2;
        private _TeclaConfMinText.TeclaConfTextMin teclaConfTextMin3;
        private System.Windows.Forms.Button Send;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label6;
        /// <summary>
        /// Status labels inside panel1: teclaConfTextMin11 to teclaConfTextMin14 show bits 0 to 3
        /// of field 4 of the unit's reply.
        /// </summary>
        private System.Windows.Forms.Label teclaConfTextMin14;
        private System.Windows.Forms.Label teclaConfTextMin13;
        private System.Windows.Forms.Label teclaConfTextMin12;
        private System.Windows.Forms.Label teclaConfTextMin11;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Shows field 3 of the reply, converted from hex to decimal.
        /// </summary>
        private System.Windows.Forms.Label teclaConfTextMin6;
        private System.Windows.Forms.Label label5;

        private CMensajesFP.Mensaje m_Mensaje;
        /// <summary>
        /// Language index; it selects the title strings and is pushed to the toggle controls.
        /// </summary>
        private int m_Idioma;
        /// <summary>
        /// m_TextFirst is the title that blinks after a timeout. m_TextSecond is the title shown
        /// while replies keep arriving.
        /// </summary>
        private string m_TextFirst;
        private string m_TextSecond;
        /// <summary>
        /// These three flags are the local choice. Clicks flip them, and each slow timer cycle
        /// reads them to build the mode byte.
        /// </summary>
        public bool ResuPowerVQEnable;
        public bool ResuPowerPoliSwitchEnable;
        public bool ResuPowerTempreEnable;
        /// <summary>
        /// Set only by OK. It switches the timer from sending settings to the reset-and-close
        /// sequence.
        /// </summary>
        private bool m_Exit;
        /// <summary>
        /// Countdown of slow cycles after OK. At 3 the reset is written, and at 0 the form closes.
        /// </summary>
        private int m_MaxResetSend;
        /// <summary>
        /// Holds the unfinished tail of the received text between DataReceived calls. Only the
        /// receive handler writes it.
        /// </summary>
        private string m_SerialData;
        /// <summary>
        /// Flipped on every tick and read on slow cycles to alternate the timeout title.
        /// </summary>
        private bool m_PaintBlink;
        #endregion
        #region Constructor
        /// <summary>
        /// ModeJob bits 0 to 2 seed the three toggles. If the port fails to open, the title shows
        /// the error text, but the timer still runs and every write is skipped while the port is
        /// closed.
        /// </summary>
        public ResetPower(string PortModuleNumber, int PortModuleSpeed, int idioma,byte ModeJob)
        {
            m_Mensaje = new CMensajesFP.Mensaje();
            // Three slow cycles of fifteen ticks in all pass between OK and closing.
            m_MaxResetSend = 3;
            m_SerialData = string.Empty ;
            // ChecksumErrors and ParseErrors are not reset here, so they keep counting across
            // dialogs.
            ReceiverState.SentenceReceived = false;
            ReceiverState.LastSentence = null;
            ReceiverState.TimeoutCount = 0;
            ReceiverState.TimedOut = false;
            // serialPort1 and timer1 are created inside InitializeComponent, so the port setup
            // below must follow this call.
            InitializeComponent();
            // Centers the form on the primary screen. This needs the size set by
            // InitializeComponent, so it must come after that call.
            this.Location = new Point((Screen.PrimaryScreen.Bounds.Width - base.Width) / 2, (Screen.PrimaryScreen.Bounds.Height - base.Height) / 2);

            m_Idioma = idioma;

            // Bit 0 is VQ, bit 1 is PoliSwitch, bit 2 is Tempre. For example, ModeJob 6 (0b110)
            // starts with VQ off and the other two on.
            ResuPowerVQEnable = _FuncionesRS232.CFuncionesRS232.IsBitSet(ModeJob, 0);
            ResuPowerPoliSwitchEnable = _FuncionesRS232.CFuncionesRS232.IsBitSet(ModeJob, 1);
            ResuPowerTempreEnable = _FuncionesRS232.CFuncionesRS232.IsBitSet(ModeJob, 2); 

            // These values replace the 19200 baud set in InitializeComponent.
            serialPort1.PortName     = PortModuleNumber;
            serialPort1.BaudRate     = PortModuleSpeed;

            try
            {
                serialPort1.Open();
                // Stale bytes are dropped so the first line assembled comes from traffic after the
                // open.
                serialPort1.DiscardInBuffer();
                serialPort1.DiscardOutBuffer();               
            }
            catch
            {
                this.Text = Idiomas.RID.RCLangChng_1_2_3_KO;
            }
            
            timer1.Enabled = true;
            
            // Title strings are looked up by index for the chosen language.
            m_TextFirst = _GetStringIdioma.GetStringIdioma.GetString(idioma, 316);
            m_TextSecond = _GetStringIdioma.GetStringIdioma.GetString(idioma, 317);

            // This replaces any port-error text set above, so a failed open is only visible
            // briefly.
            this.Text = m_TextSecond;

            // Each toggle shows OK or KO text. Its colour stays red, as set in
            // InitializeComponent, until a reply confirms it.
            if(ResuPowerVQEnable == true)
                teclaConfTextMin3.UDato = Idiomas.RID.RIDOKCMD;
            else
                teclaConfTextMin3.UDato = Idiomas.RID.RIDKOCMD;

            if (ResuPowerPoliSwitchEnable == true)
                teclaConfTextMin2.UDato = Idiomas.RID.RIDOKCMD;
            else
                teclaConfTextMin2.UDato = Idiomas.RID.RIDKOCMD;

            if (ResuPowerTempreEnable == true)
                teclaConfTextMin1.UDato = Idiomas.RID.RIDOKCMD;
            else
                teclaConfTextMin1.UDato = Idiomas.RID.RIDKOCMD;

            // Only top-level controls are visited. Controls inside panel1 do not receive the
            // language.
            foreach (System.Windows.Forms.Control C in this.Controls)
            {
                if (C is _TeclaConfMinText.TeclaConfTextMin)
                    ((_TeclaConfMinText.TeclaConfTextMin)C).Idioma = m_Idioma;
            }
        }
        #endregion
        #region Disposed
        /// <summary>
        /// components holds serialPort1, so an open port is disposed along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
                this.components.Dispose();
            base.Dispose(disposing);
        }
        #endregion
        #region InitializeComponent
        /// <summary>
        /// Builds the layout: three toggles in the top row, the panel of reply labels in the
        /// middle, and the Send and OK buttons at the bottom.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResetPower));
            this.serialPort1 = new System.IO.Ports.SerialPort(this.components);
            this.timer1 = new System.Windows.Forms.Timer();
            this.OK_but = new _TeclaFPSimple.TeclaFPSimple();
            this.teclaConfTextMin1 = new _TeclaConfMinText.TeclaConfTextMin();
            this.teclaConfTextMin2 = new _TeclaConfMinText.TeclaConfTextMin();
            this.teclaConfTextMin3 = new _TeclaConfMinText.TeclaConfTextMin();
            this.Send = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.teclaConfTextMin6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.teclaConfTextMin14 = new System.Windows.Forms.Label();
            this.teclaConfTextMin13 = new System.Windows.Forms.Label();
            this.teclaConfTextMin12 = new System.Windows.Forms.Label();
            this.teclaConfTextMin11 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // serialPort1
            // 
            this.serialPort1.BaudRate = 19200;
            this.serialPort1.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.SerialPort_DataReceivedgs);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // OK_but
            // 
            this.OK_but.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.OK_but.ImageBack0 = (System.Drawing.Image)resources.GetObject("");
            this.OK_but.ImageBack1 = (System.Drawing.Image)resources.GetObject("");
            this.OK_but.Location = new System.Drawing.Point(415, 188);
            this.OK_but.Name = "";
            this.OK_but.Size = new System.Drawing.Size(60, 60);
            this.OK_but.TabIndex = 114;
            this.OK_but.Click += new System.EventHandler(this.OK_but_Click);
            // 
            // teclaConfTextMin1
            // 
            this.teclaConfTextMin1.BackColor = System.Drawing.Color.SteelBlue;
            this.teclaConfTextMin1.Idioma = -1;
            this.teclaConfTextMin1.Location = new System.Drawing.Point(241, 51);
            this.teclaConfTextMin1.Name = "";
            this.teclaConfTextMin1.Size = new System.Drawing.Size(231, 45);
            this.teclaConfTextMin1.TabIndex = 139;
            this.teclaConfTextMin1.UDato = Idiomas.RID.RIDOKCMD;
            this.teclaConfTextMin1.UDatoColor = System.Drawing.Color.Red;
            this.teclaConfTextMin1.UDatoFont = new System.Drawing.Font("", 18F, System.Drawing.FontStyle.Bold);
            this.teclaConfTextMin1.UPorcentTitle = 65F;
            this.teclaConfTextMin1.UTitle0Color = System.Drawing.Color.Black;
            this.teclaConfTextMin1.UTitle0Font = new System.Drawing.Font("", 11F, System.Drawing.FontStyle.Bold);
            this.teclaConfTextMin1.UTitle0Num = 298;
            this.teclaConfTextMin1.UTitle0Text = "";
            this.teclaConfTextMin1.UTitle1Color = System.Drawing.Color.Black;
            this.teclaConfTextMin1.UTitle1Enabled = true;
            this.teclaConfTextMin1.UTitle1Font = new System.Drawing.Font("", 11F, System.Drawing.FontStyle.Bold);
            this.teclaConfTextMin1.UTitle1Num = -1;
            this.teclaConfTextMin1.UTitle1Text = "";
            this.teclaConfTextMin1.UTitleBackColor = System.Drawing.Color.Gainsboro;
            this.teclaConfTextMin1.UTitleMargenEntre = -1;
            this.teclaConfTextMin1.UTitleRectMargen = 2;
            this.teclaConfTextMin1.UUnitColor = System.Drawing.Color.Black;
            this.teclaConfTextMin1.UUnitFont = new System.Drawing.Font("", 10F, System.Drawing.FontStyle.Bold);
            this.teclaConfTextMin1.UUnitMargenToDato = 0;
            this.teclaConfTextMin1.UUnitNum = -1;
            this.teclaConfTextMin1.UUnitText = string.Empty;
            this.teclaConfTextMin1.UUnitY = 15;
            this.teclaConfTextMin1.Click += new System.EventHandler(this.teclaConfTextMin1_Click);
            // 
            // teclaConfTextMin2
            // 
            this.teclaConfTextMin2.BackColor = System.Drawing.Color.SteelBlue;
            this.teclaConfTextMin2.Idioma = -1;
            this.teclaConfTextMin2.Location = new System.Drawing.Point(242, 0);
            this.teclaConfTextMin2.Name = "";
            this.teclaConfTextMin2.Size = new System.Drawing.Size(231, 45);
            this.teclaConfTextMin2.TabIndex = 138;
            this.teclaConfTextMin2.UDato = Idiomas.RID.RIDOKCMD;
            this.teclaConfTextMin2.UDatoColor = System.Drawing.Color.Red;
            this.teclaConfTextMin2.UDatoFont = new System.Drawing.Font("", 18F, System.Drawing.FontStyle.Bold);
            this.teclaConfTextMin2.UPorcentTitle = 65F;
            this.teclaConfTextMin2.UTitle0Color = System.Drawing.Color.Black;
            this.teclaConfTextMin2.UTitle0Font = new System.Drawing.Font("", 11F, System.Drawing.FontStyle.Bold);
            this.teclaConfTextMin2.UTitle0Num = 298;
            this.teclaConfTextMin2.UTitle0Text = "";
            this.teclaConfTextMin2.UTitle1Color = System.Drawing.Color.Black;
            this.teclaConfTextMin2.UTitle1Enabled = true;
            this.teclaConfTextMin2.UTitle1Font = new System.Drawing.Font("", 11F, System.Drawing.FontStyle.Bold);
            this.teclaConfTextMin2.UTitle1Num = -1;
            this.teclaConfTextMin2.UTitle1Text = "";
            this.teclaConfTextMin2.UTitleBackColor = System.Drawing.Color.Gainsboro;
            this.teclaConfTextMin2.UTitleMargenEntre = -1;
            this.teclaConfTextMin2.UTitleRectMargen = 2;
            this.teclaConfTextMin2.UUnitColor = System.Drawing.Color.Black;
            this.teclaConfTextMin2.UUnitFont = new System.Drawing.Font("", 10F, System.Drawing.FontStyle.Bold);
            this.teclaConfTextMin2.UUnitMargenToDato = 0;
            this.teclaConfTextMin2.UUnitNum = -1;
            this.teclaConfTextMin2.UUnitText = string.Empty;
            this.teclaConfTextMin2.UUnitY = 15;
            this.teclaConfTextMin2.Click += new System.EventHandler(this.teclaConfTextMin2_Click);
            // 
            // teclaConfTextMin3
            // 
            this.teclaConfTextMin3.BackColor = System.Drawing.Color.SteelBlue;
            this.teclaConfTextMin3.Idioma = -1;
            this.teclaConfTextMin3.Location = new System.Drawing.Point(5, 0);
            this.teclaConfTextMin3.Name = "";
            this.teclaConfTextMin3.Size = new System.Drawing.Size(231, 45);
            this.teclaConfTextMin3.TabIndex = 137;
            this.teclaConfTextMin3.UDato = Idiomas.RID.RIDOKCMD;
            this.teclaConfTextMin3.UDatoColor = System.Drawing.Color.Red;
            this.teclaConfTextMin3.UDatoFont = new System.Drawing.Font("", 18F, System.Drawing.FontStyle.Bold);
            this.teclaConfTextMin3.UPorcentTitle = 65F;
            this.teclaConfTextMin3.UTitle0Color = System.Drawing.Color.Black;
            this.teclaConfTextMin3.UTitle0Font = new System.Drawing.Font("", 11F, System.Drawing.FontStyle.Bold);
            this.teclaConfTextMin3.UTitle0Num = 298;
            this.teclaConfTextMin3.UTitle0Text = "";
            this.teclaConfTextMin3.UTitle1Color = System.Drawing.Color.Black;
            this.teclaConfTextMin3.UTitle1Enabled = true;
            this.teclaConfTextMin3.UTitle1Font = new System.Drawing.Font("", 11F, System.Drawing.FontStyle.Bold);
            this.teclaConfTextMin3.UTitle1Num = -1;
            this.teclaConfTextMin3.UTitle1Text = "";
            this.teclaConfTextMin3.UTitleBackColor = System.Drawing.Color.Gainsboro;
            this.teclaConfTextMin3.UTitleMargenEntre = -1;
            this.teclaConfTextMin3.UTitleRectMargen = 2;
            this.teclaConfTextMin3.UUnitColor = System.Drawing.Color.Black;
            this.teclaConfTextMin3.UUnitFont = new System.Drawing.Font("", 10F, System.Drawing.FontStyle.Bold);
            this.teclaConfTextMin3.UUnitMargenToDato = 0;
            this.teclaConfTextMin3.UUnitNum = -1;
            this.teclaConfTextMin3.UUnitText = string.Empty;
            this.teclaConfTextMin3.UUnitY = 15;
            this.teclaConfTextMin3.Click += new System.EventHandler(this.teclaConfTextMin3_Click);
            // 
            // Send
            // 
            this.Send.BackColor = System.Drawing.Color.White;
            this.Send.Font = new System.Drawing.Font("", 18F, System.Drawing.FontStyle.Bold);
            this.Send.ForeColor = System.Drawing.Color.Navy;
            this.Send.Location = new System.Drawing.Point(7, 188);
            this.Send.Name = "";
            this.Send.Size = new System.Drawing.Size(389, 60);
            this.Send.TabIndex = 140;
            this.Send.Text = "";
            this.Send.Click += new System.EventHandler(this.Send_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.teclaConfTextMin6);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.teclaConfTextMin14);
            this.panel1.Controls.Add(this.teclaConfTextMin13);
            this.panel1.Controls.Add(this.teclaConfTextMin12);
            this.panel1.Controls.Add(this.teclaConfTextMin11);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(7, 104);
            this.panel1.Name = "";
            this.panel1.Size = new System.Drawing.Size(465, 74);
            // 
            // teclaConfTextMin6
            // 
            this.teclaConfTextMin6.BackColor = System.Drawing.Color.Navy;
            this.teclaConfTextMin6.Font = new System.Drawing.Font("", 10F, System.Drawing.FontStyle.Bold);
            this.teclaConfTextMin6.ForeColor = System.Drawing.Color.White;
            this.teclaConfTextMin6.Location = new System.Drawing.Point(418, 27);
            this.teclaConfTextMin6.Name = "";
            this.teclaConfTextMin6.Size = new System.Drawing.Size(43, 20);
            this.teclaConfTextMin6.Text = "";
            this.teclaConfTextMin6.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Navy;
            this.label5.Font = new System.Drawing.Font("", 10F, System.Drawing.FontStyle.Bold);
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(261, 27);
            this.label5.Name = "";
            this.label5.Size = new System.Drawing.Size(155, 20);
            this.label5.Text = "";
            // 
            // teclaConfTextMin14
            // 
            this.teclaConfTextMin14.BackColor = System.Drawing.Color.Navy;
            this.teclaConfTextMin14.Font = new System.Drawing.Font("", 10F, System.Drawing.FontStyle.Bold);
            this.teclaConfTextMin14.ForeColor = System.Drawing.Color.White;
            this.teclaConfTextMin14.Location = new System.Drawing.Point(418, 5);
            this.teclaConfTextMin14.Name = "";
            this.teclaConfTextMin14.Size = new System.Drawing.Size(43, 20);
            this.teclaConfTextMin14.Text = Idiomas.RID.RIDOKCMD;
            this.teclaConfTextMin14.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // teclaConfTextMin13
            // 
            this.teclaConfTextMin13.BackColor = System.Drawing.Color.Navy;
            this.teclaConfTextMin13.Font = new System.Drawing.Font("", 10F, System.Drawing.FontStyle.Bold);
            this.teclaConfTextMin13.ForeColor = System.Drawing.Color.White;
            this.teclaConfTextMin13.Location = new System.Drawing.Point(160, 49);
            this.teclaConfTextMin13.Name = "";
            this.teclaConfTextMin13.Size = new System.Drawing.Size(43, 20);
            this.teclaConfTextMin13.Text = Idiomas.RID.RIDOKCMD;
            this.teclaConfTextMin13.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // teclaConfTextMin12
            // 
            this.teclaConfTextMin12.BackColor = System.Drawing.Color.Navy;
            this.teclaConfTextMin12.Font = new System.Drawing.Font("", 10F, System.Drawing.FontStyle.Bold);
            this.teclaConfTextMin12.ForeColor = System.Drawing.Color.White;
            this.teclaConfTextMin12.Location = new System.Drawing.Point(160, 27);
            this.teclaConfTextMin12.Name = "";
            this.teclaConfTextMin12.Size = new System.Drawing.Size(43, 20);
            this.teclaConfTextMin12.Text = Idiomas.RID.RIDOKCMD;
            this.teclaConfTextMin12.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // teclaConfTextMin11
            // 
            this.teclaConfTextMin11.BackColor = System.Drawing.Color.Navy;
            this.teclaConfTextMin11.Font = new System.Drawing.Font("", 10F, System.Drawing.FontStyle.Bold);
            this.teclaConfTextMin11.ForeColor = System.Drawing.Color.White;
            this.teclaConfTextMin11.Location = new System.Drawing.Point(160, 5);
            this.teclaConfTextMin11.Name = "";
            this.teclaConfTextMin11.Size = new System.Drawing.Size(43, 20);
            this.teclaConfTextMin11.Text = Idiomas.RID.RIDOKCMD;
            this.teclaConfTextMin11.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Navy;
            this.label4.Font = new System.Drawing.Font("", 10F, System.Drawing.FontStyle.Bold);
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(261, 5);
            this.label4.Name = "";
            this.label4.Size = new System.Drawing.Size(155, 20);
            this.label4.Text = "";
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Navy;
            this.label3.Font = new System.Drawing.Font("", 10F, System.Drawing.FontStyle.Bold);
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(3, 49);
            this.label3.Name = "";
            this.label3.Size = new System.Drawing.Size(155, 20);
            this.label3.Text = "";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Navy;
            this.label2.Font = new System.Drawing.Font("", 10F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(3, 27);
            this.label2.Name = "";
            this.label2.Size = new System.Drawing.Size(155, 20);
            this.label2.Text = "";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Navy;
            this.label1.Font = new System.Drawing.Font("", 10F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(3, 5);
            this.label1.Name = "";
            this.label1.Size = new System.Drawing.Size(155, 20);
            this.label1.Text = "";
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.White;
            this.label6.Font = new System.Drawing.Font("", 11F, System.Drawing.FontStyle.Bold);
            this.label6.ForeColor = System.Drawing.Color.Navy;
            this.label6.Location = new System.Drawing.Point(7, 84);
            this.label6.Name = "";
            this.label6.Size = new System.Drawing.Size(203, 20);
            this.label6.Text = "";
            this.label6.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // ResetPower
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Navy;
            this.ClientSize = new System.Drawing.Size(478, 251);
            this.ControlBox = false;
            this.Controls.Add(this.label6);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.Send);
            this.Controls.Add(this.teclaConfTextMin1);
            this.Controls.Add(this.teclaConfTextMin2);
            this.Controls.Add(this.teclaConfTextMin3);
            this.Controls.Add(this.OK_but);
            this.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.Name = "";
            this.Text = "";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
        #region Events
        #region Received
        /// <summary>
        /// Runs on a serial port worker thread, not the UI thread. It only sets fields in
        /// ReceiverState, and timer1_Tick turns them into screen changes on the UI thread.
        /// </summary>
        void SerialPort_DataReceivedgs(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {
            // The whole body sits inside one try, so an exception at any step counts as a single
            // ParseError and ends handling of this chunk.
            try
            {
            string[] dataArraySplitted;
            int i;
            byte[] receivedData;
            string PacketID = string.Empty ;
            string PacketFunction = string.Empty ;
            string sSerialIn = string.Empty;
            // When BytesToRead is 0, an empty array is read and nothing is added to the buffer.
            int iBytes = serialPort1.BytesToRead;
            receivedData = new byte[iBytes];
            serialPort1.Read(receivedData, 0, iBytes);
            sSerialIn = System.Text.Encoding.UTF8.GetString(receivedData, 0, receivedData.Length);

            // The new chunk is appended to the saved tail, so a line split across two events is
            // rebuilt before it is split again.
            m_SerialData += sSerialIn ;
            // Keep the last element of the split as the partial tail. A buffer of "A\nB" splits
            // into ["A","B"]: only "A" is a whole line, and "B" waits for the next chunk. A buffer
            // ending in '\n' leaves an empty tail.
            dataArraySplitted = m_SerialData.Split('\n');
            // With no '\n' yet, the split gives one element and the buffer stays whole for the
            // next event.
            if (dataArraySplitted.Length > 1)
            {
                m_SerialData = dataArraySplitted[dataArraySplitted.Length - 1];
                for (i = 0; i < (dataArraySplitted.Length - 1); i++)
                {
                    // A line is used only when its stored checksum equals the one computed from
                    // its own text. A failed comparison only increments ChecksumErrors.
                    byte ChKData = _FuncionesRS232.CFuncionesRS232.ChecksumNMEAExtract(dataArraySplitted[i]);
                    // The generated checksum comes back as hex text and is parsed with HexNumber.
                    // Text that is not hex throws into the catch.
                    if (ChKData == Byte.Parse(_FuncionesRS232.CFuncionesRS232.ChecksumNMEAGenerar(dataArraySplitted[i]), System.Globalization.NumberStyles.HexNumber))
                    {
                        // Any line with a valid checksum resets the reply watchdog, even if it is
                        // not the reset-power result.
                        ReceiverState.TimeoutCount = 0;
                        string[] stringSplitDataReceive = dataArraySplitted[i].Split(',');
                        // A line with a valid checksum but fewer than three comma fields throws
                        // here. The catch then counts a ParseError and drops the remaining lines
                        // of this chunk.
                        PacketID = stringSplitDataReceive[1];
                        PacketFunction = stringSplitDataReceive[2];
                        // A line is a reset-power reply only when field 1 and field 2 both match
                        // the constants. Other valid lines only reset the watchdog.
                        if (PacketID == _TemporalConstant.Constant.PacketIDRF && PacketFunction == _TemporalConstant.Constant.PacketFunctionResetPowerResult)
                        {
                            // Only the last matching sentence in a chunk is kept. Earlier ones are
                            // overwritten before the timer reads them.
                            ReceiverState.LastSentence = dataArraySplitted[i];
                            ReceiverState.SentenceReceived  = true;
                        }
                    }
                    else
                        ReceiverState.ChecksumErrors++;
                }
            }
            }
            catch
            {
                ReceiverState.ParseErrors++;
            }
        }
        #endregion
        #region Timer
        /// <summary>
        /// Each tick flips the blink phase. The send and timeout logic runs only on every fifth
        /// tick, so the title blink follows that slower pace.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            m_PaintBlink = !m_PaintBlink;

            // A reply is handled on every tick, not only on slow cycles, so the labels update
            // within one tick of the flag being set.
            if (ReceiverState.SentenceReceived == true)
                receivedRemote ();

            TickState.TickCount++;

            // Every fifth tick runs one slow cycle, and the counter returns to 0.
            if (TickState.TickCount >= 5)
            {
                TickState.TickCount = 0;

                if (m_Exit == false)
                {
                    // Counts slow cycles since the last valid line. The receive handler sets it
                    // back to 0.
                    ReceiverState.TimeoutCount++;
                    // The count is clamped at 16 so it cannot grow without limit while no reply
                    // arrives. After more than 15 send cycles with no valid line, the title blinks
                    // between m_TextFirst and empty.
                    if (ReceiverState.TimeoutCount > 15)
                    {
                        ReceiverState.TimeoutCount = 16;
                        ReceiverState.TimedOut = true;
                    }

                    else
                        ReceiverState.TimedOut = false;

                    if (ReceiverState.TimedOut == true)
                    {
                        if (m_PaintBlink == true)
                            this.Text = m_TextFirst;
                        else
                            this.Text = string.Empty;
                    }
                    else
                        this.Text = m_TextSecond;

                    // The bit order must match the constructor and receivedRemote: bit 0 is VQ,
                    // bit 1 is PoliSwitch, bit 2 is Tempre. For example, VQ and Tempre on gives
                    // ModeSet = 0b101 = 5.
                    Byte ModeSet = 0;

                    if (ResuPowerVQEnable == true)
                        _FuncionesRS232.CFuncionesRS232.BitSet(ref ModeSet, 0);

                    if (ResuPowerPoliSwitchEnable == true)
                        _FuncionesRS232.CFuncionesRS232.BitSet(ref ModeSet, 1);

                    if (ResuPowerTempreEnable == true)
                        _FuncionesRS232.CFuncionesRS232.BitSet(ref ModeSet, 2);
                
                    string Texto = _TemporalConstant.Constant.MsgSetResetPower;
                    // MsgSetResetPowerData formats the mode byte, and MsgEndString closes the body
                    // before the checksum is added.
                    Texto += string.Format(_TemporalConstant.Constant.MsgSetResetPowerData ,ModeSet) +_TemporalConstant.Constant.MsgEndString;
                    // The checksum is computed over the message including MsgEndString, then
                    // appended, and CRLF is added last.
                    Texto = Texto + _FuncionesRS232.CFuncionesRS232.ChecksumNMEAGenerar(Texto) + _TemporalConstant.Constant.MsgEndStringCRLF;

                    // While the port is closed, nothing is written, but the timeout logic still
                    // runs.
                    if (serialPort1.IsOpen)
                        serialPort1.Write(Texto);
                }
                else
                {
                    // After OK, the reset is written only on the first slow cycle. Two more slow
                    // cycles pass before the port closes and the form closes, giving the write
                    // time to go out.
                    if (m_MaxResetSend == 3)                    
                    {
                        if (serialPort1.IsOpen)
                        {
                            string Texto = _TemporalConstant.Constant.MsgReset;
                            Texto = Texto + _FuncionesRS232.CFuncionesRS232.ChecksumNMEAGenerar(Texto) + _TemporalConstant.Constant.MsgEndStringCRLF;
                            serialPort1.Write(Texto);
                        }
                    }
                    
                    // Trace: 3 writes the reset and drops to 2, the next slow cycle drops to 1,
                    // and the one after drops to 0 and closes.
                    m_MaxResetSend--;
                    if (m_MaxResetSend == 0)
                    {                        
                        // The timer is stopped before the port closes, so no later tick writes to
                        // it.
                        timer1.Enabled = false;
                        if(serialPort1.IsOpen)
                            serialPort1.Close();

                        this.Close();
                    }
                }
            }
        }
        #endregion
        #region receivedRemote
        /// <summary>
        /// Runs on the UI thread from the timer, so it may update controls directly. It clears the
        /// flag first so the same sentence is not handled twice.
        /// </summary>
        private void receivedRemote()
        {
            ReceiverState.SentenceReceived = false;
            // LastSentence is set before the flag in the receive handler, so it holds a sentence
            // whenever this runs.
            string Texto = ReceiverState.LastSentence;

            string[] SpliteString = Texto.Split(',');
                
            // Fields 3, 4 and 6 are read as hex bytes. Shorter sentences are ignored. A field that
            // fails to parse ends the update partway, and the labels set before it keep their new
            // values.
            if (SpliteString.Length > 7)
            { 
                try
                {
                    // The hex field is shown as decimal, so "1A" displays as 26.
                    teclaConfTextMin6.Text = Convert.ToByte(SpliteString[3],16).ToString() ;

                    byte ModeSet = Convert.ToByte(SpliteString[4],16);

                    if (_FuncionesRS232.CFuncionesRS232.IsBitSet(ModeSet, 0) == true)
                        teclaConfTextMin11.Text = Idiomas.RID.RIDOKCMD;
                    else
                        teclaConfTextMin11.Text = Idiomas.RID.RIDKOCMD;

                    if (_FuncionesRS232.CFuncionesRS232.IsBitSet(ModeSet, 1) == true)
                        teclaConfTextMin12.Text = Idiomas.RID.RIDOKCMD;
                    else
                        teclaConfTextMin12.Text = Idiomas.RID.RIDKOCMD;

                    if (_FuncionesRS232.CFuncionesRS232.IsBitSet(ModeSet, 2) == true)
                        teclaConfTextMin13.Text = Idiomas.RID.RIDOKCMD;
                    else
                        teclaConfTextMin13.Text = Idiomas.RID.RIDKOCMD;

                    // Bit 3 has no matching toggle and is only shown in teclaConfTextMin14.
                    if (_FuncionesRS232.CFuncionesRS232.IsBitSet(ModeSet, 3) == true)
                        teclaConfTextMin14.Text = Idiomas.RID.RIDOKCMD;
                    else
                        teclaConfTextMin14.Text = Idiomas.RID.RIDKOCMD;


                    // Field 6 echoes the applied mode with the same bit layout as the one sent. A
                    // button turns black only when the unit's value matches the local choice. A
                    // mismatch leaves it red; it is not set back to red here.
                    ModeSet = Convert.ToByte(SpliteString[6], 16);

                    bool ResuPowerVQEnableSet = _FuncionesRS232.CFuncionesRS232.IsBitSet(ModeSet, 0);
                    bool ResuPowerPoliSwitchEnableSet = _FuncionesRS232.CFuncionesRS232.IsBitSet(ModeSet, 1);
                    bool ResuPowerTempreEnableSet = _FuncionesRS232.CFuncionesRS232.IsBitSet(ModeSet, 2);

                     // Example: field 6 = "1" gives VQ on and the others off. With local VQ on and
                     // Tempre off, the VQ and Tempre toggles turn black, and PoliSwitch turns
                     // black only if it is also off locally.
                     if(ResuPowerVQEnableSet == ResuPowerVQEnable)
                        teclaConfTextMin3.UDatoColor = Color.Black;

                     if (ResuPowerPoliSwitchEnableSet == ResuPowerPoliSwitchEnable)
                         teclaConfTextMin2.UDatoColor = Color.Black;
                     if (ResuPowerTempreEnableSet == ResuPowerTempreEnable)
                         teclaConfTextMin1.UDatoColor = Color.Black;
                }
                catch { }
            }
        }
        #endregion
        #region OK button click
        /// <summary>
        /// The form does not close here, so settings keep being sent until the timer reaches the
        /// exit branch.
        /// </summary>
        private void OK_but_Click(object sender, EventArgs e)
        {
            // This only sets the flag. The timer performs the reset and closes the form on later
            // ticks.
            m_Exit = true;
        }
        #endregion
        #region EditBox ResetPower pw Click
        private void teclaConfTextMin1_Click(object sender, EventArgs e)
        {
            // The new value takes effect on the next slow cycle, when the timer reads this flag
            // into bit 2.
            ResuPowerTempreEnable = ! ResuPowerTempreEnable;
            if (ResuPowerTempreEnable == true)
                teclaConfTextMin1.UDato = Idiomas.RID.RIDOKCMD;
            else
                teclaConfTextMin1.UDato = Idiomas.RID.RIDKOCMD;

            // Red marks a local change that the unit has not yet confirmed. receivedRemote turns
            // it black once the echoed bit matches.
            teclaConfTextMin1.UDatoColor = Color.Red ;
        }
        private void teclaConfTextMin2_Click(object sender, EventArgs e)
        {
            // PoliSwitch is bit 1 of the mode byte sent by the timer.
            ResuPowerPoliSwitchEnable = ! ResuPowerPoliSwitchEnable;
            if (ResuPowerPoliSwitchEnable == true)
                teclaConfTextMin2.UDato = Idiomas.RID.RIDOKCMD;
            else
                teclaConfTextMin2.UDato = Idiomas.RID.RIDKOCMD;

            teclaConfTextMin2.UDatoColor = Color.Red;
        }
        private void teclaConfTextMin3_Click(object sender, EventArgs e)
        {
            // VQ is bit 0 of the mode byte sent by the timer.
            ResuPowerVQEnable = ! ResuPowerVQEnable;
            if (ResuPowerVQEnable == true)
                teclaConfTextMin3.UDato = Idiomas.RID.RIDOKCMD;
            else
                teclaConfTextMin3.UDato = Idiomas.RID.RIDKOCMD;

            teclaConfTextMin3.UDatoColor = Color.Red;
        }
        #endregion
        #region Send Buttom Click
        /// <summary>
        /// This only asks the unit for its status. The settings themselves are resent by the timer.
        /// </summary>
        private void Send_Click(object sender, EventArgs e)
        {
            // When the port is closed, the click does nothing.
            if (serialPort1.IsOpen)
            {
                // The request has no data field. Any reply goes through SerialPort_DataReceivedgs
                // like every other line.
                string Texto = _TemporalConstant.Constant.MsgGetResetPower;
                Texto = Texto + _FuncionesRS232.CFuncionesRS232.ChecksumNMEAGenerar(Texto) + _TemporalConstant.Constant.MsgEndStringCRLF;
                serialPort1.Write(Texto);
            }
        }
        #endregion
        #endregion
        #region State
        /// <summary>
        /// The fields are static; the constructor resets the reply state for each dialog opened.
        /// MaxRetries and IsArmed are never read in this class.
        /// </summary>
        private struct ReceiverState
        {
            /// <summary>
            /// Incremented by the receive handler for failed checksums and for exceptions. Neither
            /// counter is reset in this class.
            /// </summary>
            public static int ChecksumErrors;
            public static int ParseErrors;
            public static string LastSentence;
            public static int MaxRetries = 3;
            public static bool IsArmed = true;
            /// <summary>
            /// Marked volatile because the serial worker thread writes it and the UI timer reads
            /// it.
            /// </summary>
            public static volatile bool SentenceReceived = false;
            /// <summary>
            /// Ranges from 0 to 16. It is clamped at 16 by the timer and reset to 0 by any valid
            /// line.
            /// </summary>
            public static int TimeoutCount = 0;
            public static bool TimedOut = false;
        }
        private struct TickState
        {
            /// <summary>
            /// Counts UI timer ticks. Every fifth tick triggers a send or exit step.
            /// </summary>
            public static int TickCount;
        }
        #endregion
    }
}
