using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace _LicenseMax10Dll
{
    partial class LicenseMax : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button ButExit;
        private System.Windows.Forms.Timer timeInitial;
        private System.Windows.Forms.Timer timeReloj;
        private System.Windows.Forms.Label labNumAcceso;
        private System.Windows.Forms.ComboBox comboAreas;
        private System.Windows.Forms.ComboBox comboLic;
        private System.Windows.Forms.Panel panelComboLic;
        private System.Windows.Forms.Label labPanelComboLic;
        private System.Windows.Forms.Panel panelComboAreas;
        private System.Windows.Forms.Label labPanelComboAreas;
        private System.Windows.Forms.Button btLicRespuesta;
        private System.Windows.Forms.Panel panelLic;
        private System.Windows.Forms.Label labChargingLic;
        private System.Windows.Forms.Button btLiAccept;
        private System.Windows.Forms.PictureBox pictureBoxBorraLic;
        private System.Windows.Forms.Label labMACID;
        private System.Windows.Forms.Panel panelSerial;
        private System.Windows.Forms.Label labSerialPort;
        private System.Windows.Forms.ComboBox comboSerialPort;
        private System.IO.Ports.SerialPort serialPort1;
        private System.Windows.Forms.Timer timerSerial;
        private System.Windows.Forms.CheckBox chbxControlFlow;
        private System.Windows.Forms.CheckBox chbxSections;
        private System.Windows.Forms.CheckBox chbxVariableStd;
        private System.Windows.Forms.CheckBox chbxSeed;
        private System.Windows.Forms.CheckBox chbxMapeador;
        private System.Windows.Forms.CheckBox chbxPiloto;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Codigo generado por el diseñador de Windows Forms
        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            //Se definen las fuentes
            System.Drawing.Font fuenteRespuestaLabel = new System.Drawing.Font("MS Reference Sans Serif", 30F, FontStyle.Bold);
            System.Drawing.Font fuenteMenuLabel = new System.Drawing.Font("MS Reference Sans Serif", 18F, FontStyle.Bold);
            System.Drawing.Font fuenteString = new System.Drawing.Font("MS Reference Sans Serif", 16F, FontStyle.Bold);
            System.Drawing.Font fuenteStringAux = new System.Drawing.Font("MS Reference Sans Serif", 14F, FontStyle.Regular);


            //Creación de objetos
            //Butones

            this.ButExit = new System.Windows.Forms.Button();


            //Labels
            this.labNumAcceso = new System.Windows.Forms.Label();

            //ComboBox
            this.comboLic = new System.Windows.Forms.ComboBox();
            this.comboAreas = new System.Windows.Forms.ComboBox();
            //Panels  
            this.panelComboLic = new System.Windows.Forms.Panel();
            this.labPanelComboLic = new System.Windows.Forms.Label();
            this.panelComboAreas = new System.Windows.Forms.Panel();
            this.labPanelComboAreas = new System.Windows.Forms.Label();


            // Lbla para determinar si existe la licencia
            this.btLicRespuesta = new System.Windows.Forms.Button();

            //Panel Licencias existentes
            this.panelLic = new System.Windows.Forms.Panel();
            //El CheckBox
            this.chbxPiloto = new System.Windows.Forms.CheckBox();
            this.chbxControlFlow = new System.Windows.Forms.CheckBox();
            this.chbxSections = new System.Windows.Forms.CheckBox();
            this.chbxVariableStd = new System.Windows.Forms.CheckBox();
            this.chbxSeed = new System.Windows.Forms.CheckBox();
            this.chbxMapeador = new System.Windows.Forms.CheckBox();
            this.pictureBoxBorraLic = new System.Windows.Forms.PictureBox();
            this.labChargingLic = new System.Windows.Forms.Label();

            this.btLiAccept = new System.Windows.Forms.Button();

            //Label de MAC ID
            this.labMACID = new System.Windows.Forms.Label();

            //SerialPort
            this.panelSerial = new System.Windows.Forms.Panel();
            this.labSerialPort = new System.Windows.Forms.Label();
            this.comboSerialPort = new System.Windows.Forms.ComboBox();
            this.serialPort1 = new System.IO.Ports.SerialPort(this.components);
            this.timerSerial = new System.Windows.Forms.Timer(this.components);
            //Resto de los componentes
            this.timeInitial = new System.Windows.Forms.Timer(this.components);
            this.timeReloj = new System.Windows.Forms.Timer(this.components);

            this.panelComboLic.SuspendLayout();
            this.panelComboAreas.SuspendLayout();
            panelLic.SuspendLayout();
            this.panelSerial.SuspendLayout();
            this.SuspendLayout();

            // @ButExit
            this.ButExit.BackColor = System.Drawing.Color.White;
            this.ButExit.Font = fuenteMenuLabel;
            this.ButExit.ForeColor = System.Drawing.Color.Navy;
            this.ButExit.Location = new Point(346, 360);
            this.ButExit.Name = @"ButExit";
            this.ButExit.Size = new Size(449, 92);
            this.ButExit.TabIndex = 0;
            this.ButExit.Text = @"Exit";
            this.ButExit.Click += new System.EventHandler(this.ButExit_Click);

            //@timeInitial
            this.timeInitial.Enabled = true;
            this.timeInitial.Interval = 2000;

            //@timeReloj
            this.timeReloj.Interval = 1000;
            this.timeReloj.Tick += new System.EventHandler(this.timeReloj_Tick);

            #region  COMBOBOX
            //@comboLic
            this.comboLic.BackColor = System.Drawing.Color.Navy;
            this.comboLic.Font = fuenteString;
            this.comboLic.ForeColor = System.Drawing.Color.White;
            this.comboLic.Items.Add(@"Platform Mapper License");
            this.comboLic.Items.Add(@"Platform Load Optimizer License");
            this.comboLic.Items.Add(@"Platform Integration License");
            this.comboLic.Items.Add(@"Platform Management Sections License");
            this.comboLic.Items.Add(@"Platform Control Flow License");
            this.comboLic.Items.Add(@"Areas License");
            this.comboLic.Location = new System.Drawing.Point(3, 34);
            this.comboLic.Name = @"comboLic";
            this.comboLic.Size = new System.Drawing.Size(449, 37);
            this.comboLic.TabIndex = 20;

            //@comboAreas
            this.comboAreas.BackColor = System.Drawing.Color.Navy;
            this.comboAreas.Font = fuenteString;
            this.comboAreas.ForeColor = System.Drawing.Color.White;

            this.comboAreas.Location = new System.Drawing.Point(3, 34);
            this.comboAreas.Name = @"comboAreas";
            this.comboAreas.Size = new System.Drawing.Size(194, 37);
            this.comboAreas.TabIndex = 6;
            this.comboAreas.SelectedIndexChanged += new System.EventHandler(this.comboDSK_SelectedIndexChanged);

            //@panelComboLic
            this.panelComboLic.BackColor = System.Drawing.Color.White;
            this.panelComboLic.Controls.Add(this.labPanelComboLic);
            this.panelComboLic.Controls.Add(this.comboLic);
            this.panelComboLic.Location = new System.Drawing.Point(336, 1);
            this.panelComboLic.Name = @"panelComboLic";
            this.panelComboLic.Size = new System.Drawing.Size(455, 78);

            //@labPanelComboLic
            this.labPanelComboLic.Font = fuenteStringAux;
            this.labPanelComboLic.ForeColor = System.Drawing.Color.Navy;
            this.labPanelComboLic.Location = new System.Drawing.Point(3, 1);
            this.labPanelComboLic.Name = @"labPanelComboLic";
            this.labPanelComboLic.Size = new System.Drawing.Size(410, 31);
            this.labPanelComboLic.Text = @"Select a license to add";

            //@panelComboAreas
            this.panelComboAreas.BackColor = System.Drawing.Color.White;
            this.panelComboAreas.Controls.Add(this.labPanelComboAreas);
            this.panelComboAreas.Controls.Add(this.comboAreas);
            this.panelComboAreas.Location = new System.Drawing.Point(132, 1);
            this.panelComboAreas.Name = @"panelComboAreas";
            this.panelComboAreas.Size = new System.Drawing.Size(201, 78);

            //@labPanelComboAreas
            this.labPanelComboAreas.Font = fuenteStringAux;
            this.labPanelComboAreas.ForeColor = System.Drawing.Color.Navy;
            this.labPanelComboAreas.Location = new System.Drawing.Point(3, 1);
            this.labPanelComboAreas.Name = @"labPanelComboAreas";
            this.labPanelComboAreas.Size = new System.Drawing.Size(142, 31);
            this.labPanelComboAreas.Text = @"Table of Areas";

            #endregion
            #region BUTTONS
            //@btLicRespuesta
            btLicRespuesta.Font = fuenteRespuestaLabel;
            btLicRespuesta.Location = new System.Drawing.Point(3, 165);
            btLicRespuesta.Name = @"btLicRespuesta";
            btLicRespuesta.Size = new System.Drawing.Size(790, 90);
            btLicRespuesta.TabIndex = 24;
            btLicRespuesta.Text = @"...";
            btLicRespuesta.Click += new System.EventHandler(this.btCargarLicencia_Click);

            //@panelLic
            panelLic.BackColor = System.Drawing.Color.White;
            panelLic.Controls.Add(this.chbxPiloto);
            panelLic.Controls.Add(this.chbxControlFlow);
            panelLic.Controls.Add(this.chbxSections);
            panelLic.Controls.Add(this.chbxVariableStd);
            panelLic.Controls.Add(this.chbxSeed);
            panelLic.Controls.Add(this.chbxMapeador);
            panelLic.Controls.Add(this.pictureBoxBorraLic);
            panelLic.Controls.Add(this.labChargingLic);

            panelLic.Location = new System.Drawing.Point(3, 259);
            panelLic.Name = @"panelLic";
            panelLic.Size = new System.Drawing.Size(337, 192);


            //@chbxPiloto
            this.chbxPiloto.BackColor = System.Drawing.Color.FromArgb(128, 192, 255);
            this.chbxPiloto.Font = new System.Drawing.Font("MS Reference Sans Serif", 10F, FontStyle.Bold);
            this.chbxPiloto.Location = new System.Drawing.Point(174, 49);
            this.chbxPiloto.Name = @"chbxPiloto";
            this.chbxPiloto.Size = new System.Drawing.Size(155, 20);
            this.chbxPiloto.TabIndex = 29;
            this.chbxPiloto.Text = @"Piloto license";

            //@chbxControlFlow
            this.chbxControlFlow.BackColor = System.Drawing.Color.FromArgb(128, 192, 255);
            this.chbxControlFlow.Font = new System.Drawing.Font("MS Reference Sans Serif", 10F, FontStyle.Bold);
            this.chbxControlFlow.Location = new System.Drawing.Point(6, 75);
            this.chbxControlFlow.Name = @"chbxControlFlow";
            this.chbxControlFlow.Size = new System.Drawing.Size(155, 20);
            this.chbxControlFlow.TabIndex = 26;
            this.chbxControlFlow.Text = @"Control Flow License";

            //@chbxSections
            this.chbxSections.BackColor = System.Drawing.Color.FromArgb(128, 192, 255);
            this.chbxSections.Font = new System.Drawing.Font("MS Reference Sans Serif", 10F, FontStyle.Bold);
            this.chbxSections.Location = new System.Drawing.Point(6, 49);
            this.chbxSections.Name = @"chbxSections";
            this.chbxSections.Size = new System.Drawing.Size(155, 20);
            this.chbxSections.TabIndex = 25;
            this.chbxSections.Text = @"Sections License";

            //@chbxVariableStd
            this.chbxVariableStd.BackColor = System.Drawing.Color.FromArgb(128, 192, 255);
            this.chbxVariableStd.Font = new System.Drawing.Font("MS Reference Sans Serif", 10F, FontStyle.Bold);
            this.chbxVariableStd.Location = new System.Drawing.Point(174, 23);
            this.chbxVariableStd.Name = @"chbxVariableStd";
            this.chbxVariableStd.Size = new System.Drawing.Size(155, 20);
            this.chbxVariableStd.TabIndex = 23;
            this.chbxVariableStd.Text = @"Variable STD License";

            //@chbxSeed
            this.chbxSeed.BackColor = System.Drawing.Color.FromArgb(128, 192, 255);
            this.chbxSeed.Font = new System.Drawing.Font("MS Reference Sans Serif", 10F, FontStyle.Bold);
            this.chbxSeed.Location = new System.Drawing.Point(174, 75);
            this.chbxSeed.Name = @"chbxSeed";
            this.chbxSeed.Size = new System.Drawing.Size(155, 20);
            this.chbxSeed.TabIndex = 22;
            this.chbxSeed.Text = @"Seed License";

            //@chbxMapeador
            this.chbxMapeador.BackColor = System.Drawing.Color.FromArgb(128, 192, 255);
            this.chbxMapeador.Font = new System.Drawing.Font("MS Reference Sans Serif", 10F, FontStyle.Bold);
            this.chbxMapeador.Location = new System.Drawing.Point(6, 23);
            this.chbxMapeador.Name = @"chbxMapeador";
            this.chbxMapeador.Size = new System.Drawing.Size(155, 20);
            this.chbxMapeador.TabIndex = 21;
            this.chbxMapeador.Text = @"Mapeador License";

            //@pictureBoxBorraLic
            this.pictureBoxBorraLic.Location = new System.Drawing.Point(291, 148);
            this.pictureBoxBorraLic.Name = @"pictureBoxBorraLic";
            this.pictureBoxBorraLic.Size = new System.Drawing.Size(40, 40);
            this.pictureBoxBorraLic.Click += new System.EventHandler(this.LabLiBlank_Click);

            //@labChargingLic
            this.labChargingLic.Font = new System.Drawing.Font("MS Reference Sans Serif", 12F, FontStyle.Regular);
            this.labChargingLic.ForeColor = System.Drawing.Color.Navy;
            this.labChargingLic.Location = new System.Drawing.Point(5, 0);
            this.labChargingLic.Name = @"labChargingLic";
            this.labChargingLic.Size = new System.Drawing.Size(326, 20);
            this.labChargingLic.Text = @"License in unit";

            //@btLiAccept
            this.btLiAccept.BackColor = System.Drawing.Color.White;
            this.btLiAccept.Font = fuenteMenuLabel;
            this.btLiAccept.ForeColor = System.Drawing.Color.Navy;
            this.btLiAccept.Location = new System.Drawing.Point(346, 259);
            this.btLiAccept.Name = @"btLiAccept";
            this.btLiAccept.Size = new System.Drawing.Size(449, 92);
            this.btLiAccept.TabIndex = 29;
            this.btLiAccept.Text = @"Accept";
            this.btLiAccept.Click += new System.EventHandler(this.btLiLic_Click);

            #endregion
            #region LABELS
            //@ LabMACID
            this.labMACID.BackColor = System.Drawing.Color.Turquoise;
            this.labMACID.Font = fuenteMenuLabel;
            this.labMACID.Location = new Point(3, 85);
            this.labMACID.Name = @"labMACID";
            this.labMACID.Size = new System.Drawing.Size(790, 35);
            this.labMACID.Text = @"none";
            this.labMACID.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.labMACID.Visible = false;

            //@labNumAcceso
            this.labNumAcceso.BackColor = System.Drawing.Color.Turquoise;
            this.labNumAcceso.Font = fuenteMenuLabel;
            this.labNumAcceso.Location = new System.Drawing.Point(3, 125);
            this.labNumAcceso.Name = @"labNumAcceso";
            this.labNumAcceso.Size = new System.Drawing.Size(790, 35);
            this.labNumAcceso.Text = @"none";
            this.labNumAcceso.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            #endregion
            #region PANELS
            //@panelSerial
            this.panelSerial.BackColor = System.Drawing.Color.White;
            this.panelSerial.Controls.Add(this.labSerialPort);
            this.panelSerial.Controls.Add(this.comboSerialPort);
            this.panelSerial.Location = new System.Drawing.Point(3, 1);
            this.panelSerial.Name = @"panelSerial";
            this.panelSerial.Size = new System.Drawing.Size(126, 78);
            this.panelSerial.Visible = false;
            #endregion

            #region OTROS labels
            //@labSerialPort
            this.labSerialPort.Font = fuenteStringAux;
            this.labSerialPort.ForeColor = System.Drawing.Color.Navy;
            this.labSerialPort.Location = new System.Drawing.Point(3, 0);
            this.labSerialPort.Name = @"labSerialPort";
            this.labSerialPort.Size = new System.Drawing.Size(86, 31);
            this.labSerialPort.Text = @"Port Series";
            #endregion

            #region COMBOBOXES especiales

            //@comboSerialPort
            this.comboSerialPort.BackColor = System.Drawing.Color.Navy;
            this.comboSerialPort.Font = fuenteString;
            this.comboSerialPort.ForeColor = System.Drawing.Color.White;
            this.comboSerialPort.Items.Add(@"COM1");
            this.comboSerialPort.Items.Add(@"COM2");
            this.comboSerialPort.Items.Add(@"COM3");
            this.comboSerialPort.Items.Add(@"COM4");
            this.comboSerialPort.Location = new System.Drawing.Point(3, 34);
            this.comboSerialPort.Name = @"comboSerialPort";
            this.comboSerialPort.Size = new System.Drawing.Size(120, 37);
            this.comboSerialPort.TabIndex = 6;
            this.comboSerialPort.SelectedIndexChanged += new System.EventHandler(this.comboSerialPort_SelectedIndexChanged);
            #endregion
            #region PUERTO SERIE
            // @serialPort1
            this.serialPort1.BaudRate = 19200;
            this.serialPort1.PortName = @"COM2";
            this.serialPort1.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.SerialPort1_DataReceived);

            //@timerSerial
            this.timerSerial.Interval = 500;
            this.timerSerial.Tick += new System.EventHandler(this.timerSerial_Tick);
            #endregion
            #region FORM1
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Navy;
            this.ClientSize = new System.Drawing.Size(798, 455);
            this.Controls.Add(this.panelSerial);
            this.Controls.Add(this.btLiAccept);
            this.Controls.Add(panelLic);
            this.Controls.Add(this.btLicRespuesta);
            this.Controls.Add(this.panelComboAreas);
            this.Controls.Add(this.panelComboLic);
            this.Controls.Add(this.labNumAcceso);
            this.Controls.Add(this.ButExit);
            this.Controls.Add(this.labMACID);
            this.Name = @"Form1";
            this.Text = @"LicenseMax App";
            this.panelComboLic.ResumeLayout(false);
            this.panelComboAreas.ResumeLayout(false);
            panelLic.ResumeLayout(false);
            this.panelSerial.ResumeLayout(false);
            this.ResumeLayout(false);
            #endregion
        }


        #endregion
    }//partial class LicenseMax : Form
}//namespace _LicenseMax10Dll
