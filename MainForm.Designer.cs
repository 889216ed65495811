using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

using System.Drawing.Imaging;


public sealed partial class MainForm : System.Windows.Forms.Form
{
    #region Codigo Generado por el Diseñador de Windows Forms

    /// <summary>
    /// Método necesario para admitir el Diseñador. No se puede modificar
    /// el contenido del método con el editor de código.
    /// </summary>
    private void InitializeComponent()
    {
        this.componentContainer = new System.ComponentModel.Container();
        this.refreshTimer = new System.Windows.Forms.Timer();
        this.titleLabel = new System.Windows.Forms.Label();
        this.statusLabel = new System.Windows.Forms.Label();
        this.versionLabel = new System.Windows.Forms.Label();
        this.okButton = new System.Windows.Forms.Button();
        this.cancelButton = new System.Windows.Forms.Button();
        this.cameraPanel = new System.Windows.Forms.Panel();
        this.topInfoLabel = new System.Windows.Forms.Label();
        this.manualSteerCheckBox = new System.Windows.Forms.CheckBox();
        this.autoSteerCheckBox = new System.Windows.Forms.CheckBox();
        this.centerPanel = new System.Windows.Forms.Panel();
        this.seedLabelH = new System.Windows.Forms.Label();
        this.longitudeLabel = new System.Windows.Forms.Label();
        this.altitudeLabel = new System.Windows.Forms.Label();
        this.pitchLabel = new System.Windows.Forms.Label();
        this.latitudeLabel = new System.Windows.Forms.Label();
        this.rollLabel = new System.Windows.Forms.Label();
        this.headingLabel = new System.Windows.Forms.Label();
        this.speedLabel = new System.Windows.Forms.Label();
        this.bottomPanel = new System.Windows.Forms.Panel();
        this.sideInfoLabel = new System.Windows.Forms.Label();
        this.bottomInfoLabelA = new System.Windows.Forms.Label();
        this.bottomInfoLabelB = new System.Windows.Forms.Label();
        this.sidePanel = new System.Windows.Forms.Panel();
        this.masterFlowCom = new _MasterFlowRs232Com.MasterFlowRs232Com(this.componentContainer);
        this.swicherCom = new _SwicherRs232Com.SwicherRs232Com(this.componentContainer);
        this.logoPictureBox = new System.Windows.Forms.PictureBox();
        this.nmeaCom = new _NmeaUbloxComSms.NmeaUbloxComSms(this.componentContainer);
        this.gpsPanel = new System.Windows.Forms.Panel();
        this.seedButtonB = new System.Windows.Forms.Button();
        this.seedLabelG = new System.Windows.Forms.Label();
        this.infoLabelE = new System.Windows.Forms.Label();
        this.infoLabelF = new System.Windows.Forms.Label();
        this.infoLabelG = new System.Windows.Forms.Label();
        this.infoLabelH = new System.Windows.Forms.Label();
        this.infoLabelA = new System.Windows.Forms.Label();
        this.infoLabelB = new System.Windows.Forms.Label();
        this.infoLabelC = new System.Windows.Forms.Label();
        this.infoLabelD = new System.Windows.Forms.Label();
        this.gpsLabelA = new System.Windows.Forms.Label();
        this.gpsLabelB = new System.Windows.Forms.Label();
        this.gpsLabelC = new System.Windows.Forms.Label();
        this.gpsLabelD = new System.Windows.Forms.Label();
        this.gpsLabelE = new System.Windows.Forms.Label();
        this.gpsLabelF = new System.Windows.Forms.Label();
        this.toolMonitor = new _ToolMonitorRunApp.ToolMonitorRunApp(this.componentContainer);
        this.monitorPanel = new System.Windows.Forms.Panel();
        this.seedLabelF = new System.Windows.Forms.Label();
        this.enableCode3Check = new System.Windows.Forms.CheckBox();
        this.enableCode2Check = new System.Windows.Forms.CheckBox();
        this.enableCode1Check = new System.Windows.Forms.CheckBox();
        this.modeButtonC = new System.Windows.Forms.Button();
        this.monitorButtonA = new System.Windows.Forms.Button();
        this.monitorLabelA = new System.Windows.Forms.Label();
        this.monitorLabelB = new System.Windows.Forms.Label();
        this.monitorLabelC = new System.Windows.Forms.Label();
        this.modePanel = new System.Windows.Forms.Panel();
        this.modeLabelA = new System.Windows.Forms.Label();
        this.modeLabelB = new System.Windows.Forms.Label();
        this.modeButtonA = new System.Windows.Forms.Button();
        this.modeButtonB = new System.Windows.Forms.Button();
        this.modeCheckBox = new System.Windows.Forms.CheckBox();
        this.driftPanel = new System.Windows.Forms.Panel();
        this.progressButton = new System.Windows.Forms.Button();
        this.seedLabelJ = new System.Windows.Forms.Label();
        this.seedLabelI = new System.Windows.Forms.Label();
        this.seedButtonC = new System.Windows.Forms.Button();
        this.seedLabelE = new System.Windows.Forms.Label();
        this.seedLabelA = new System.Windows.Forms.Label();
        this.seedButtonA = new System.Windows.Forms.Button();
        this.driftEastLabel = new System.Windows.Forms.Label();
        this.driftNorthLabel = new System.Windows.Forms.Label();
        this.seedLabelD = new System.Windows.Forms.Label();
        this.sectionPanel = new System.Windows.Forms.Panel();
        this.sectionButtonB = new System.Windows.Forms.Button();
        this.sectionLabel = new System.Windows.Forms.Label();
        this.sectionButton = new System.Windows.Forms.Button();
        this.sectionLabelA = new System.Windows.Forms.Label();
        this.sectionLabelB = new System.Windows.Forms.Label();
        this.guruCom = new _GuruCom.GuruCom(this.componentContainer);
        this.progressBar = new System.Windows.Forms.ProgressBar();
        this.seedCom = new _SeedCom.SeedCom(this.componentContainer);
        this.controlPanelInfoA = new _ControlPanelInfoTest.ControlPanelInfoTest();
        this.controlPanelInfoB = new _ControlPanelInfoTest.ControlPanelInfoTest();
        this.controlPanelInfoC = new _ControlPanelInfoTest.ControlPanelInfoTest();
        this.cameraPanel.SuspendLayout();
        this.centerPanel.SuspendLayout();
        this.bottomPanel.SuspendLayout();
        this.sidePanel.SuspendLayout();
        this.gpsPanel.SuspendLayout();
        this.monitorPanel.SuspendLayout();
        this.modePanel.SuspendLayout();
        this.driftPanel.SuspendLayout();
        this.sectionPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // refreshTimer
        // 
        this.refreshTimer.Tick += new System.EventHandler(this.OnRefreshTimerTick);
        // 
        // titleLabel
        // 
        this.titleLabel.BackColor = System.Drawing.Color.Black;
        this.titleLabel.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
        this.titleLabel.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
        this.titleLabel.Location = new System.Drawing.Point(5, 23);
        this.titleLabel.Name = "Label22";
        this.titleLabel.Size = new System.Drawing.Size(164, 20);
        this.titleLabel.Text = "DpsGood";
        // 
        // statusLabel
        // 
        this.statusLabel.BackColor = System.Drawing.Color.Black;
        this.statusLabel.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
        this.statusLabel.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
        this.statusLabel.Location = new System.Drawing.Point(5, 45);
        this.statusLabel.Name = "Label21";
        this.statusLabel.Size = new System.Drawing.Size(164, 20);
        this.statusLabel.Text = "DpsFlags";
        // 
        // versionLabel
        // 
        this.versionLabel.BackColor = System.Drawing.Color.Black;
        this.versionLabel.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
        this.versionLabel.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
        this.versionLabel.Location = new System.Drawing.Point(5, 67);
        this.versionLabel.Name = "Label20";
        this.versionLabel.Size = new System.Drawing.Size(164, 20);
        this.versionLabel.Text = "DpsRefReceiv";
        // 
        // okButton
        // 
        this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right) 
        | System.Windows.Forms.AnchorStyles.Top)));
        this.okButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
        this.okButton.Location = new System.Drawing.Point(109, 537);
        this.okButton.Name = "btnAddDps";
        this.okButton.Size = new System.Drawing.Size(45, 45);
        this.okButton.TabIndex = 283;
        this.okButton.Text = "DA";
        this.okButton.Visible = false;
        this.okButton.Click += new System.EventHandler(this.OnNewJobClick);
        // 
        // cancelButton
        // 
        this.cancelButton.BackColor = System.Drawing.Color.Gray;
        this.cancelButton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
        this.cancelButton.ForeColor = System.Drawing.Color.Black;
        this.cancelButton.Location = new System.Drawing.Point(3, 4);
        this.cancelButton.Name = "btnProcessKey";
        this.cancelButton.Size = new System.Drawing.Size(793, 30);
        this.cancelButton.TabIndex = 292;
        this.cancelButton.Text = "transfering";
        this.cancelButton.Click += new System.EventHandler(this.OnCameraCloseClick);
        // 
        // cameraPanel
        // 
        this.cameraPanel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(64)), ((System.Byte)(64)), ((System.Byte)(64)));
        this.cameraPanel.Controls.Add(this.cancelButton);
        this.cameraPanel.Location = new System.Drawing.Point(3, 728);
        this.cameraPanel.Name = "Panel1";
        this.cameraPanel.Size = new System.Drawing.Size(800, 37);
        this.cameraPanel.Visible = false;
        // 
        // topInfoLabel
        // 
        this.topInfoLabel.BackColor = System.Drawing.Color.Black;
        this.topInfoLabel.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
        this.topInfoLabel.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
        this.topInfoLabel.Location = new System.Drawing.Point(5, 89);
        this.topInfoLabel.Name = "Label19";
        this.topInfoLabel.Size = new System.Drawing.Size(164, 20);
        this.topInfoLabel.Text = "DpsCodErrInfo";
        // 
        // manualSteerCheckBox
        // 
        this.manualSteerCheckBox.Location = new System.Drawing.Point(3, 29);
        this.manualSteerCheckBox.Name = "chckDpsFast";
        this.manualSteerCheckBox.Size = new System.Drawing.Size(169, 20);
        this.manualSteerCheckBox.TabIndex = 1;
        this.manualSteerCheckBox.Text = "Fast Dps Mg";
        // 
        // autoSteerCheckBox
        // 
        this.autoSteerCheckBox.Location = new System.Drawing.Point(3, 3);
        this.autoSteerCheckBox.Name = "CheckBoxManual";
        this.autoSteerCheckBox.Size = new System.Drawing.Size(194, 20);
        this.autoSteerCheckBox.TabIndex = 0;
        this.autoSteerCheckBox.Text = "Manual Dps Mg";
        // 
        // centerPanel
        // 
        this.centerPanel.Controls.Add(this.seedLabelH);
        this.centerPanel.Controls.Add(this.longitudeLabel);
        this.centerPanel.Controls.Add(this.altitudeLabel);
        this.centerPanel.Controls.Add(this.pitchLabel);
        this.centerPanel.Controls.Add(this.latitudeLabel);
        this.centerPanel.Controls.Add(this.rollLabel);
        this.centerPanel.Controls.Add(this.headingLabel);
        this.centerPanel.Controls.Add(this.speedLabel);
        this.centerPanel.Controls.Add(this.titleLabel);
        this.centerPanel.Controls.Add(this.statusLabel);
        this.centerPanel.Controls.Add(this.versionLabel);
        this.centerPanel.Controls.Add(this.topInfoLabel);
        this.centerPanel.Location = new System.Drawing.Point(113, 47);
        this.centerPanel.Name = "panelKeyMultiButtons";
        this.centerPanel.Size = new System.Drawing.Size(173, 300);
        this.centerPanel.Visible = false;
        this.centerPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.DragLeftPanel);
        this.centerPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.StartDragLeftPanel);
        // 
        // seedLabelH
        // 
        this.seedLabelH.BackColor = System.Drawing.Color.White;
        this.seedLabelH.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
        this.seedLabelH.ForeColor = System.Drawing.Color.Black;
        this.seedLabelH.Location = new System.Drawing.Point(4, 2);
        this.seedLabelH.Name = "Label11";
        this.seedLabelH.Size = new System.Drawing.Size(164, 20);
        this.seedLabelH.Text = "Dps Info";
        this.seedLabelH.TextAlign = System.Drawing.ContentAlignment.TopCenter;
        // 
        // longitudeLabel
        // 
        this.longitudeLabel.BackColor = System.Drawing.Color.Black;
        this.longitudeLabel.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
        this.longitudeLabel.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
        this.longitudeLabel.Location = new System.Drawing.Point(5, 243);
        this.longitudeLabel.Name = "Label28";
        this.longitudeLabel.Size = new System.Drawing.Size(164, 20);
        this.longitudeLabel.Text = "Wps Dps";
        // 
        // altitudeLabel
        // 
        this.altitudeLabel.BackColor = System.Drawing.Color.Black;
        this.altitudeLabel.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
        this.altitudeLabel.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
        this.altitudeLabel.Location = new System.Drawing.Point(5, 221);
        this.altitudeLabel.Name = "Label27";
        this.altitudeLabel.Size = new System.Drawing.Size(164, 20);
        this.altitudeLabel.Text = "Wps Opt Size";
        // 
        // pitchLabel
        // 
        this.pitchLabel.BackColor = System.Drawing.Color.Black;
        this.pitchLabel.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
        this.pitchLabel.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
        this.pitchLabel.Location = new System.Drawing.Point(5, 199);
        this.pitchLabel.Name = "Label26";
        this.pitchLabel.Size = new System.Drawing.Size(164, 20);
        this.pitchLabel.Text = "Wps Option";
        // 
        // latitudeLabel
        // 
        this.latitudeLabel.BackColor = System.Drawing.Color.Black;
        this.latitudeLabel.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
        this.latitudeLabel.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
        this.latitudeLabel.Location = new System.Drawing.Point(5, 177);
        this.latitudeLabel.Name = "Label25";
        this.latitudeLabel.Size = new System.Drawing.Size(164, 20);
        this.latitudeLabel.Text = "Wps Dir";
        // 
        // rollLabel
        // 
        this.rollLabel.BackColor = System.Drawing.Color.Black;
        this.rollLabel.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
        this.rollLabel.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
        this.rollLabel.Location = new System.Drawing.Point(5, 155);
        this.rollLabel.Name = "Label24";
        this.rollLabel.Size = new System.Drawing.Size(164, 20);
        this.rollLabel.Text = "Wps";
        // 
        // headingLabel
        // 
        this.headingLabel.BackColor = System.Drawing.Color.Black;
        this.headingLabel.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
        this.headingLabel.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
        this.headingLabel.Location = new System.Drawing.Point(5, 133);
        this.headingLabel.Name = "Label23";
        this.headingLabel.Size = new System.Drawing.Size(164, 20);
        this.headingLabel.Text = "TotCodErrUnit";
        // 
        // speedLabel
        // 
        this.speedLabel.BackColor = System.Drawing.Color.Black;
        this.speedLabel.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
        this.speedLabel.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
        this.speedLabel.Location = new System.Drawing.Point(5, 111);
        this.speedLabel.Name = "Label18";
        this.speedLabel.Size = new System.Drawing.Size(164, 20);
        this.speedLabel.Text = "TotCntWpActiv";
        // 
        // bottomPanel
        // 
        this.bottomPanel.Controls.Add(this.sideInfoLabel);
        this.bottomPanel.Controls.Add(this.bottomInfoLabelA);
        this.bottomPanel.Location = new System.Drawing.Point(109, 381);
        this.bottomPanel.Name = "Panel6";
        this.bottomPanel.Size = new System.Drawing.Size(135, 55);
        this.bottomPanel.Visible = false;
        // 
        // sideInfoLabel
        // 
        this.sideInfoLabel.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold);
        this.sideInfoLabel.Location = new System.Drawing.Point(3, 28);
        this.sideInfoLabel.Name = "Label17";
        this.sideInfoLabel.Size = new System.Drawing.Size(129, 20);
        this.sideInfoLabel.Text = "Label17";
        // 
        // bottomInfoLabelA
        // 
        this.bottomInfoLabelA.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold);
        this.bottomInfoLabelA.Location = new System.Drawing.Point(3, 3);
        this.bottomInfoLabelA.Name = "Label29";
        this.bottomInfoLabelA.Size = new System.Drawing.Size(129, 20);
        this.bottomInfoLabelA.Text = "wps Lay Dps";
        // 
        // bottomInfoLabelB
        // 
        this.bottomInfoLabelB.BackColor = System.Drawing.Color.White;
        this.bottomInfoLabelB.Font = new System.Drawing.Font("Arial", 17F, System.Drawing.FontStyle.Bold);
        this.bottomInfoLabelB.Location = new System.Drawing.Point(4, 4);
        this.bottomInfoLabelB.Name = "Label16";
        this.bottomInfoLabelB.Size = new System.Drawing.Size(270, 136);
        this.bottomInfoLabelB.Text = "WpInfo";
        this.bottomInfoLabelB.TextAlign = System.Drawing.ContentAlignment.TopCenter;
        // 
        // sidePanel
        // 
        this.sidePanel.BackColor = System.Drawing.Color.Black;
        this.sidePanel.Controls.Add(this.bottomInfoLabelB);
        this.sidePanel.Location = new System.Drawing.Point(373, 182);
        this.sidePanel.Name = "Panel7";
        this.sidePanel.Size = new System.Drawing.Size(278, 144);
        this.sidePanel.Visible = false;
        // 
        // masterFlowCom
        // 
        this.masterFlowCom.ChangeMaster += new System.EventHandler(this.OnMasterStatusChanged);
        // 
        // swicherCom
        // 
        this.swicherCom.ChangePressure += new System.EventHandler(this.OnPlasMinusStatusChanged);
        this.swicherCom.ChangeMaster += new System.EventHandler(this.OnSwitcherStatusChanged);
        // 
        // logoPictureBox
        // 
        this.logoPictureBox.BackColor = System.Drawing.Color.Yellow;
        this.logoPictureBox.Location = new System.Drawing.Point(109, 486);
        this.logoPictureBox.Name = "pictureBoxSyncro";
        this.logoPictureBox.Size = new System.Drawing.Size(45, 45);
        this.logoPictureBox.Tag = "loading";
        this.logoPictureBox.Visible = false;
        this.logoPictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ShowResumeConfirm);
        // 
        // gpsPanel
        // 
        this.gpsPanel.Controls.Add(this.seedButtonB);
        this.gpsPanel.Controls.Add(this.seedLabelG);
        this.gpsPanel.Controls.Add(this.infoLabelE);
        this.gpsPanel.Controls.Add(this.infoLabelF);
        this.gpsPanel.Controls.Add(this.infoLabelG);
        this.gpsPanel.Controls.Add(this.infoLabelH);
        this.gpsPanel.Controls.Add(this.infoLabelA);
        this.gpsPanel.Controls.Add(this.infoLabelB);
        this.gpsPanel.Controls.Add(this.infoLabelC);
        this.gpsPanel.Controls.Add(this.infoLabelD);
        this.gpsPanel.Controls.Add(this.gpsLabelA);
        this.gpsPanel.Controls.Add(this.gpsLabelB);
        this.gpsPanel.Controls.Add(this.gpsLabelC);
        this.gpsPanel.Controls.Add(this.gpsLabelD);
        this.gpsPanel.Controls.Add(this.gpsLabelE);
        this.gpsPanel.Controls.Add(this.gpsLabelF);
        this.gpsPanel.Location = new System.Drawing.Point(219, 332);
        this.gpsPanel.Name = "PanelMemLib";
        this.gpsPanel.Size = new System.Drawing.Size(173, 404);
        this.gpsPanel.Visible = false;
        this.gpsPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.DragMiddlePanel);
        this.gpsPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.StartDragMiddlePanel);
        // 
        // seedButtonB
        // 
        this.seedButtonB.Location = new System.Drawing.Point(3, 362);
        this.seedButtonB.Name = "lbFalgoFound";
        this.seedButtonB.Size = new System.Drawing.Size(40, 40);
        this.seedButtonB.TabIndex = 15;
        this.seedButtonB.Text = "F";
        this.seedButtonB.Click += new System.EventHandler(this.OnDistanceBarChanged);
        // 
        // seedLabelG
        // 
        this.seedLabelG.BackColor = System.Drawing.Color.White;
        this.seedLabelG.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
        this.seedLabelG.ForeColor = System.Drawing.Color.Black;
        this.seedLabelG.Location = new System.Drawing.Point(4, 1);
        this.seedLabelG.Name = "lbDiskFree";
        this.seedLabelG.Size = new System.Drawing.Size(164, 20);
        this.seedLabelG.Text = "Disk Free:";
        this.seedLabelG.TextAlign = System.Drawing.ContentAlignment.TopCenter;
        // 
        // infoLabelE
        // 
        this.infoLabelE.BackColor = System.Drawing.Color.Black;
        this.infoLabelE.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
        this.infoLabelE.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
        this.infoLabelE.Location = new System.Drawing.Point(4, 317);
        this.infoLabelE.Name = "lbWinNumbersSize";
        this.infoLabelE.Size = new System.Drawing.Size(164, 20);
        this.infoLabelE.Text = "lbWinNumbersSize";
        // 
        // infoLabelF
        // 
        this.infoLabelF.BackColor = System.Drawing.Color.Black;
        this.infoLabelF.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
        this.infoLabelF.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
        this.infoLabelF.Location = new System.Drawing.Point(4, 339);
        this.infoLabelF.Name = "lbWinTypeSize";
        this.infoLabelF.Size = new System.Drawing.Size(164, 20);
        this.infoLabelF.Text = "lbWinTypeSize";
        // 
        // infoLabelG
        // 
        this.infoLabelG.BackColor = System.Drawing.Color.Black;
        this.infoLabelG.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
        this.infoLabelG.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
        this.infoLabelG.Location = new System.Drawing.Point(4, 267);
        this.infoLabelG.Name = "lbWinCsvSize";
        this.infoLabelG.Size = new System.Drawing.Size(164, 20);
        this.infoLabelG.Text = "lbWinCsvSize";
        // 
        // infoLabelH
        // 
        this.infoLabelH.BackColor = System.Drawing.Color.Black;
        this.infoLabelH.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
        this.infoLabelH.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
        this.infoLabelH.Location = new System.Drawing.Point(4, 289);
        this.infoLabelH.Name = "lbWinJrSize";
        this.infoLabelH.Size = new System.Drawing.Size(164, 20);
        this.infoLabelH.Text = "lbWinJrSize";
        // 
        // infoLabelA
        // 
        this.infoLabelA.BackColor = System.Drawing.Color.Black;
        this.infoLabelA.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
        this.infoLabelA.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
        this.infoLabelA.Location = new System.Drawing.Point(3, 216);
        this.infoLabelA.Name = "lbLastElem";
        this.infoLabelA.Size = new System.Drawing.Size(164, 20);
        this.infoLabelA.Text = "lbLastElem";
        // 
        // infoLabelB
        // 
        this.infoLabelB.BackColor = System.Drawing.Color.Black;
        this.infoLabelB.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
        this.infoLabelB.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
        this.infoLabelB.Location = new System.Drawing.Point(3, 238);
        this.infoLabelB.Name = "lbStoreWinNumLib";
        this.infoLabelB.Size = new System.Drawing.Size(164, 20);
        this.infoLabelB.Text = "lbStoreWinNumLib";
        // 
        // infoLabelC
        // 
        this.infoLabelC.BackColor = System.Drawing.Color.Black;
        this.infoLabelC.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
        this.infoLabelC.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
        this.infoLabelC.Location = new System.Drawing.Point(3, 165);
        this.infoLabelC.Name = "lbStoreCsvLib";
        this.infoLabelC.Size = new System.Drawing.Size(164, 20);
        this.infoLabelC.Text = "lbStoreCsvLib";
        // 
        // infoLabelD
        // 
        this.infoLabelD.BackColor = System.Drawing.Color.Black;
        this.infoLabelD.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
        this.infoLabelD.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
        this.infoLabelD.Location = new System.Drawing.Point(3, 187);
        this.infoLabelD.Name = "lbStoreJrLib";
        this.infoLabelD.Size = new System.Drawing.Size(164, 20);
        this.infoLabelD.Text = "lbStoreJrLib";
        // 
        // gpsLabelA
        // 
        this.gpsLabelA.BackColor = System.Drawing.Color.Black;
        this.gpsLabelA.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
        this.gpsLabelA.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
        this.gpsLabelA.Location = new System.Drawing.Point(3, 94);
        this.gpsLabelA.Name = "lbStoreImages";
        this.gpsLabelA.Size = new System.Drawing.Size(164, 20);
        this.gpsLabelA.Text = "lbStoreImages";
        // 
        // gpsLabelB
        // 
        this.gpsLabelB.BackColor = System.Drawing.Color.Black;
        this.gpsLabelB.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
        this.gpsLabelB.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
        this.gpsLabelB.Location = new System.Drawing.Point(3, 116);
        this.gpsLabelB.Name = "lbStoreSeeddNum";
        this.gpsLabelB.Size = new System.Drawing.Size(164, 20);
        this.gpsLabelB.Text = "lbStoreSeeddNum";
        // 
        // gpsLabelC
        // 
        this.gpsLabelC.BackColor = System.Drawing.Color.Black;
        this.gpsLabelC.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
        this.gpsLabelC.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
        this.gpsLabelC.Location = new System.Drawing.Point(3, 138);
        this.gpsLabelC.Name = "lbStoreVecLines";
        this.gpsLabelC.Size = new System.Drawing.Size(164, 20);
        this.gpsLabelC.Text = "lbStoreVecLines";
        // 
        // gpsLabelD
        // 
        this.gpsLabelD.BackColor = System.Drawing.Color.Black;
        this.gpsLabelD.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
        this.gpsLabelD.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
        this.gpsLabelD.Location = new System.Drawing.Point(4, 23);
        this.gpsLabelD.Name = "lbStoreToLev";
        this.gpsLabelD.Size = new System.Drawing.Size(164, 20);
        this.gpsLabelD.Text = "lbStoreToLev";
        // 
        // gpsLabelE
        // 
        this.gpsLabelE.BackColor = System.Drawing.Color.Black;
        this.gpsLabelE.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
        this.gpsLabelE.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
        this.gpsLabelE.Location = new System.Drawing.Point(4, 45);
        this.gpsLabelE.Name = "lbStoreWinType";
        this.gpsLabelE.Size = new System.Drawing.Size(164, 20);
        this.gpsLabelE.Text = "lbStoreWinType";
        // 
        // gpsLabelF
        // 
        this.gpsLabelF.BackColor = System.Drawing.Color.Black;
        this.gpsLabelF.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
        this.gpsLabelF.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
        this.gpsLabelF.Location = new System.Drawing.Point(4, 67);
        this.gpsLabelF.Name = "gpsLabelF";
        this.gpsLabelF.Size = new System.Drawing.Size(164, 20);
        this.gpsLabelF.Text = "gpsLabelF";
        // 
        // monitorPanel
        // 
        this.monitorPanel.Controls.Add(this.seedLabelF);
        this.monitorPanel.Controls.Add(this.enableCode3Check);
        this.monitorPanel.Controls.Add(this.enableCode2Check);
        this.monitorPanel.Controls.Add(this.enableCode1Check);
        this.monitorPanel.Controls.Add(this.modeButtonC);
        this.monitorPanel.Controls.Add(this.monitorButtonA);
        this.monitorPanel.Controls.Add(this.monitorLabelA);
        this.monitorPanel.Controls.Add(this.monitorLabelB);
        this.monitorPanel.Controls.Add(this.monitorLabelC);
        this.monitorPanel.Location = new System.Drawing.Point(686, 327);
        this.monitorPanel.Name = "VC2Panel";
        this.monitorPanel.Size = new System.Drawing.Size(173, 199);
        this.monitorPanel.Visible = false;
        this.monitorPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.DragRightPanel);
        this.monitorPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.StartDragRightPanel);
        // 
        // seedLabelF
        // 
        this.seedLabelF.BackColor = System.Drawing.Color.White;
        this.seedLabelF.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
        this.seedLabelF.ForeColor = System.Drawing.Color.Black;
        this.seedLabelF.Location = new System.Drawing.Point(3, 2);
        this.seedLabelF.Name = "Label1";
        this.seedLabelF.Size = new System.Drawing.Size(164, 20);
        this.seedLabelF.Text = "WpCount";
        this.seedLabelF.TextAlign = System.Drawing.ContentAlignment.TopCenter;
        // 
        // enableCode3Check
        // 
        this.enableCode3Check.Location = new System.Drawing.Point(50, 137);
        this.enableCode3Check.Name = "enableCode3Check";
        this.enableCode3Check.Size = new System.Drawing.Size(118, 20);
        this.enableCode3Check.TabIndex = 13;
        this.enableCode3Check.Text = "enableCode3Check";
        this.enableCode3Check.CheckStateChanged += new System.EventHandler(this.OnCode3Changed);
        // 
        // enableCode2Check
        // 
        this.enableCode2Check.Location = new System.Drawing.Point(50, 117);
        this.enableCode2Check.Name = "enableCode2Check";
        this.enableCode2Check.Size = new System.Drawing.Size(118, 20);
        this.enableCode2Check.TabIndex = 13;
        this.enableCode2Check.Text = "enableCode2Check";
        this.enableCode2Check.CheckStateChanged += new System.EventHandler(this.OnCode2Changed);
        // 
        // enableCode1Check
        // 
        this.enableCode1Check.Location = new System.Drawing.Point(50, 97);
        this.enableCode1Check.Name = "enableCode1Check";
        this.enableCode1Check.Size = new System.Drawing.Size(118, 20);
        this.enableCode1Check.TabIndex = 13;
        this.enableCode1Check.Text = "enableCode1Check";
        this.enableCode1Check.CheckStateChanged += new System.EventHandler(this.OnCode1Changed);
        // 
        // modeButtonC
        // 
        this.modeButtonC.Location = new System.Drawing.Point(4, 143);
        this.modeButtonC.Name = "MyKeyMultButtons_xxxMetrLbl";
        this.modeButtonC.Size = new System.Drawing.Size(40, 40);
        this.modeButtonC.TabIndex = 6;
        this.modeButtonC.Text = "counting";
        this.modeButtonC.Click += new System.EventHandler(this.ResetBusyCount);
        // 
        // monitorButtonA
        // 
        this.monitorButtonA.Location = new System.Drawing.Point(4, 97);
        this.monitorButtonA.Name = "monitorButtonA";
        this.monitorButtonA.Size = new System.Drawing.Size(40, 40);
        this.monitorButtonA.TabIndex = 6;
        this.monitorButtonA.Text = "F";
        // 
        // monitorLabelA
        // 
        this.monitorLabelA.BackColor = System.Drawing.Color.Black;
        this.monitorLabelA.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
        this.monitorLabelA.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
        this.monitorLabelA.Location = new System.Drawing.Point(4, 30);
        this.monitorLabelA.Name = "monitorLabelA";
        this.monitorLabelA.Size = new System.Drawing.Size(164, 20);
        this.monitorLabelA.Text = "monitorLabelA";
        // 
        // monitorLabelB
        // 
        this.monitorLabelB.BackColor = System.Drawing.Color.Black;
        this.monitorLabelB.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
        this.monitorLabelB.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
        this.monitorLabelB.Location = new System.Drawing.Point(4, 52);
        this.monitorLabelB.Name = "monitorLabelB";
        this.monitorLabelB.Size = new System.Drawing.Size(164, 20);
        this.monitorLabelB.Text = "monitorLabelB";
        // 
        // monitorLabelC
        // 
        this.monitorLabelC.BackColor = System.Drawing.Color.Black;
        this.monitorLabelC.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
        this.monitorLabelC.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
        this.monitorLabelC.Location = new System.Drawing.Point(4, 74);
        this.monitorLabelC.Name = "monitorLabelC";
        this.monitorLabelC.Size = new System.Drawing.Size(164, 20);
        this.monitorLabelC.Text = "monitorLabelC";
        // 
        // modePanel
        // 
        this.modePanel.Controls.Add(this.modeLabelA);
        this.modePanel.Controls.Add(this.modeLabelB);
        this.modePanel.Controls.Add(this.modeButtonA);
        this.modePanel.Controls.Add(this.modeButtonB);
        this.modePanel.Controls.Add(this.modeCheckBox);
        this.modePanel.Location = new System.Drawing.Point(292, 125);
        this.modePanel.Name = "VirtualAntennaV2";
        this.modePanel.Size = new System.Drawing.Size(115, 156);
        this.modePanel.Visible = false;
        // 
        // modeLabelA
        // 
        this.modeLabelA.Location = new System.Drawing.Point(3, 136);
        this.modeLabelA.Name = "btnAdjustVAntToY";
        this.modeLabelA.Size = new System.Drawing.Size(100, 20);
        this.modeLabelA.Text = "advertencia6";
        // 
        // modeLabelB
        // 
        this.modeLabelB.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
        this.modeLabelB.Location = new System.Drawing.Point(26, 3);
        this.modeLabelB.Name = "textBoxOffSetVAntY";
        this.modeLabelB.Size = new System.Drawing.Size(70, 20);
        this.modeLabelB.Text = "adjus viewer";
        // 
        // modeButtonA
        // 
        this.modeButtonA.Location = new System.Drawing.Point(3, 94);
        this.modeButtonA.Name = "btnAdjustVAntY";
        this.modeButtonA.Size = new System.Drawing.Size(109, 40);
        this.modeButtonA.TabIndex = 2;
        this.modeButtonA.Text = "btnAdjustVAntY";
        this.modeButtonA.Click += new System.EventHandler(this.ShowMessageReport);
        // 
        // modeButtonB
        // 
        this.modeButtonB.Location = new System.Drawing.Point(3, 50);
        this.modeButtonB.Name = "btnAdjustVAntX";
        this.modeButtonB.Size = new System.Drawing.Size(109, 40);
        this.modeButtonB.TabIndex = 1;
        this.modeButtonB.Text = "btnAdjustVAntX";
        this.modeButtonB.Click += new System.EventHandler(this.ClearMessageList);
        // 
        // modeCheckBox
        // 
        this.modeCheckBox.Location = new System.Drawing.Point(3, 23);
        this.modeCheckBox.Name = "btnAdjustVAntToX";
        this.modeCheckBox.Size = new System.Drawing.Size(76, 22);
        this.modeCheckBox.TabIndex = 0;
        this.modeCheckBox.Text = "To Land";
        this.modeCheckBox.CheckStateChanged += new System.EventHandler(this.OnMessageFilterChanged);
        // 
        // driftPanel
        // 
        this.driftPanel.Controls.Add(this.progressButton);
        this.driftPanel.Controls.Add(this.seedLabelJ);
        this.driftPanel.Controls.Add(this.seedLabelI);
        this.driftPanel.Controls.Add(this.seedButtonC);
        this.driftPanel.Controls.Add(this.seedLabelE);
        this.driftPanel.Controls.Add(this.seedLabelA);
        this.driftPanel.Controls.Add(this.seedButtonA);
        this.driftPanel.Controls.Add(this.driftEastLabel);
        this.driftPanel.Controls.Add(this.driftNorthLabel);
        this.driftPanel.Controls.Add(this.seedLabelD);
        this.driftPanel.Location = new System.Drawing.Point(528, 337);
        this.driftPanel.Name = "PanelOkNmea";
        this.driftPanel.Size = new System.Drawing.Size(173, 275);
        this.driftPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.DragDriftPanel);
        this.driftPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.StartDragDriftPanel);
        // 
        // progressButton
        // 
        this.progressButton.Location = new System.Drawing.Point(5, 180);
        this.progressButton.Name = "progressButton";
        this.progressButton.Size = new System.Drawing.Size(163, 24);
        this.progressButton.TabIndex = 16;
        this.progressButton.Text = "progressButton";
        this.progressButton.Click += new System.EventHandler(this.OnNoopEventA);
        // 
        // seedLabelJ
        // 
        this.seedLabelJ.BackColor = System.Drawing.Color.Black;
        this.seedLabelJ.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
        this.seedLabelJ.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
        this.seedLabelJ.Location = new System.Drawing.Point(5, 157);
        this.seedLabelJ.Name = "Label30";
        this.seedLabelJ.Size = new System.Drawing.Size(164, 20);
        // 
        // seedLabelI
        // 
        this.seedLabelI.BackColor = System.Drawing.Color.Black;
        this.seedLabelI.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
        this.seedLabelI.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
        this.seedLabelI.Location = new System.Drawing.Point(4, 131);
        this.seedLabelI.Name = "chckOkLed2";
        this.seedLabelI.Size = new System.Drawing.Size(164, 20);
        // 
        // seedButtonC
        // 
        this.seedButtonC.Location = new System.Drawing.Point(5, 240);
        this.seedButtonC.Name = "seedButtonC";
        this.seedButtonC.Size = new System.Drawing.Size(163, 24);
        this.seedButtonC.TabIndex = 10;
        this.seedButtonC.Text = "seedButtonC";
        this.seedButtonC.Click += new System.EventHandler(this.OnNoopEventA);
        // 
        // seedLabelE
        // 
        this.seedLabelE.BackColor = System.Drawing.Color.Black;
        this.seedLabelE.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
        this.seedLabelE.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
        this.seedLabelE.Location = new System.Drawing.Point(4, 104);
        this.seedLabelE.Name = "seedLabelE";
        this.seedLabelE.Size = new System.Drawing.Size(164, 20);
        // 
        // seedLabelA
        // 
        this.seedLabelA.BackColor = System.Drawing.Color.White;
        this.seedLabelA.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
        this.seedLabelA.ForeColor = System.Drawing.Color.Black;
        this.seedLabelA.Location = new System.Drawing.Point(5, 2);
        this.seedLabelA.Name = "seedLabelA";
        this.seedLabelA.Size = new System.Drawing.Size(164, 20);
        this.seedLabelA.Text = "seedLabelA";
        this.seedLabelA.TextAlign = System.Drawing.ContentAlignment.TopCenter;
        // 
        // seedButtonA
        // 
        this.seedButtonA.Location = new System.Drawing.Point(5, 210);
        this.seedButtonA.Name = "seedButtonA";
        this.seedButtonA.Size = new System.Drawing.Size(163, 24);
        this.seedButtonA.TabIndex = 6;
        this.seedButtonA.Text = "seedButtonA";
        this.seedButtonA.Click += new System.EventHandler(this.SetDriftLine);
        // 
        // driftEastLabel
        // 
        this.driftEastLabel.BackColor = System.Drawing.Color.Black;
        this.driftEastLabel.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
        this.driftEastLabel.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
        this.driftEastLabel.Location = new System.Drawing.Point(4, 33);
        this.driftEastLabel.Name = "driftEastLabel";
        this.driftEastLabel.Size = new System.Drawing.Size(164, 20);
        // 
        // driftNorthLabel
        // 
        this.driftNorthLabel.BackColor = System.Drawing.Color.Black;
        this.driftNorthLabel.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
        this.driftNorthLabel.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
        this.driftNorthLabel.Location = new System.Drawing.Point(4, 55);
        this.driftNorthLabel.Name = "chckOkNmea";
        this.driftNorthLabel.Size = new System.Drawing.Size(164, 20);
        // 
        // seedLabelD
        // 
        this.seedLabelD.BackColor = System.Drawing.Color.Black;
        this.seedLabelD.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
        this.seedLabelD.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
        this.seedLabelD.Location = new System.Drawing.Point(4, 82);
        this.seedLabelD.Name = "seedLabelD";
        this.seedLabelD.Size = new System.Drawing.Size(164, 20);
        // 
        // sectionPanel
        // 
        this.sectionPanel.Controls.Add(this.sectionButtonB);
        this.sectionPanel.Controls.Add(this.sectionLabel);
        this.sectionPanel.Controls.Add(this.sectionButton);
        this.sectionPanel.Controls.Add(this.sectionLabelA);
        this.sectionPanel.Controls.Add(this.sectionLabelB);
        this.sectionPanel.Location = new System.Drawing.Point(630, 559);
        this.sectionPanel.Name = "Panel3";
        this.sectionPanel.Size = new System.Drawing.Size(173, 153);
        this.sectionPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.DragSidePanel);
        this.sectionPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.StartDragSidePanel);
        // 
        // sectionButtonB
        // 
        this.sectionButtonB.Location = new System.Drawing.Point(5, 113);
        this.sectionButtonB.Name = "Label12";
        this.sectionButtonB.Size = new System.Drawing.Size(163, 24);
        this.sectionButtonB.TabIndex = 15;
        this.sectionButtonB.Text = "ACMedium";
        this.sectionButtonB.Click += new System.EventHandler(this.OnSectionSetupRequested);
        // 
        // sectionLabel
        // 
        this.sectionLabel.BackColor = System.Drawing.Color.White;
        this.sectionLabel.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
        this.sectionLabel.ForeColor = System.Drawing.Color.Black;
        this.sectionLabel.Location = new System.Drawing.Point(5, 2);
        this.sectionLabel.Name = "Label13";
        this.sectionLabel.Size = new System.Drawing.Size(164, 20);
        this.sectionLabel.Text = "Features";
        this.sectionLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
        // 
        // sectionButton
        // 
        this.sectionButton.Location = new System.Drawing.Point(3, 83);
        this.sectionButton.Name = "Label14";
        this.sectionButton.Size = new System.Drawing.Size(163, 24);
        this.sectionButton.TabIndex = 6;
        this.sectionButton.Text = "Algo1";
        this.sectionButton.Click += new System.EventHandler(this.OnNoopEventB);
        // 
        // sectionLabelA
        // 
        this.sectionLabelA.BackColor = System.Drawing.Color.Black;
        this.sectionLabelA.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
        this.sectionLabelA.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
        this.sectionLabelA.Location = new System.Drawing.Point(4, 33);
        this.sectionLabelA.Name = "Label15";
        this.sectionLabelA.Size = new System.Drawing.Size(164, 20);
        // 
        // sectionLabelB
        // 
        this.sectionLabelB.BackColor = System.Drawing.Color.Black;
        this.sectionLabelB.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
        this.sectionLabelB.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
        this.sectionLabelB.Location = new System.Drawing.Point(4, 55);
        this.sectionLabelB.Name = "sectionLabelB";
        this.sectionLabelB.Size = new System.Drawing.Size(164, 20);
        // 
        // guruCom
        // 
        this.guruCom.EventAgsFFF6P01 += new System.EventHandler<_GuruCom.GuruCom.MyEventArgsBuffer>(this.OnSeedBufferReceived);
        this.guruCom.EventAgsFFF6P00 += new System.EventHandler<_GuruCom.GuruCom.MyEventArgs_FFF6_P00>(this.OnSteeringEngageStateChanged);
        this.guruCom.EventAgcFFF8P30 += new System.EventHandler<_GuruCom.GuruCom.MyEventArgs>(this.OnSteeringMessageReceived);
        // 
        // progressBar
        // 
        this.progressBar.Location = new System.Drawing.Point(210, 655);
        this.progressBar.Maximum = 30;
        this.progressBar.Name = "ProgressBarReadConfig";
        this.progressBar.Size = new System.Drawing.Size(604, 15);
        this.progressBar.Visible = false;
        // 
        // controlPanelInfoA
        // 
        this.controlPanelInfoA.BackColor = System.Drawing.Color.Navy;
        this.controlPanelInfoA.Location = new System.Drawing.Point(292, 50);
        this.controlPanelInfoA.Name = "ControlPanelInfoTest1";
        this.controlPanelInfoA.Size = new System.Drawing.Size(221, 99);
        this.controlPanelInfoA.TabIndex = 288;
        this.controlPanelInfoA.Visible = false;
        // 
        // controlPanelInfoB
        // 
        this.controlPanelInfoB.BackColor = System.Drawing.Color.Navy;
        this.controlPanelInfoB.Location = new System.Drawing.Point(746, 49);
        this.controlPanelInfoB.Name = "ControlPanelInfoTest3";
        this.controlPanelInfoB.Size = new System.Drawing.Size(221, 99);
        this.controlPanelInfoB.TabIndex = 298;
        this.controlPanelInfoB.Visible = false;
        this.controlPanelInfoB.MouseMove += new System.Windows.Forms.MouseEventHandler(this.HideGuidePanels);
        // 
        // controlPanelInfoC
        // 
        this.controlPanelInfoC.BackColor = System.Drawing.Color.Navy;
        this.controlPanelInfoC.Location = new System.Drawing.Point(519, 50);
        this.controlPanelInfoC.Name = "ControlPanelInfoTest2";
        this.controlPanelInfoC.Size = new System.Drawing.Size(221, 99);
        this.controlPanelInfoC.TabIndex = 298;
        this.controlPanelInfoC.Visible = false;
        this.controlPanelInfoC.MouseMove += new System.Windows.Forms.MouseEventHandler(this.IdleHandlerTwo);
        // 
        // MainForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.BackColor = System.Drawing.Color.Red;
        this.ClientSize = new System.Drawing.Size(1024, 768);
        this.ControlBox = false;
        this.Controls.Add(this.driftPanel);
        this.Controls.Add(this.progressBar);
        this.Controls.Add(this.sectionPanel);
        this.Controls.Add(this.centerPanel);
        this.Controls.Add(this.gpsPanel);
        this.Controls.Add(this.modePanel);
        this.Controls.Add(this.sidePanel);
        this.Controls.Add(this.logoPictureBox);
        this.Controls.Add(this.okButton);
        this.Controls.Add(this.cameraPanel);
        this.Controls.Add(this.bottomPanel);
        this.Controls.Add(this.monitorPanel);
        this.Controls.Add(this.controlPanelInfoA);
        this.Controls.Add(this.controlPanelInfoB);
        this.Controls.Add(this.controlPanelInfoC);
        this.ForeColor = System.Drawing.Color.White;
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "GestionMapPilot";
        this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.HandleMouseUpCamera);
        this.Closed += new System.EventHandler(this.OnNoOpClick);
        this.DoubleClick += new System.EventHandler(this.HandleDoubleClickEvent);
        this.Click += new System.EventHandler(this.HandleClickEvent);
        this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMapMouseDown);
        this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMapMouseMove);
        this.cameraPanel.ResumeLayout(false);
        this.centerPanel.ResumeLayout(false);
        this.bottomPanel.ResumeLayout(false);
        this.sidePanel.ResumeLayout(false);
        this.gpsPanel.ResumeLayout(false);
        this.monitorPanel.ResumeLayout(false);
        this.modePanel.ResumeLayout(false);
        this.driftPanel.ResumeLayout(false);
        this.sectionPanel.ResumeLayout(false);
        this.ResumeLayout(false);
        
    }
    #endregion
}
