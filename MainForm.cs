/*
 * Builds and runs the main screen of a Windows CE app. The constructor reads each subsystem's
 * saved settings from the registry, sets up folders and sounds, and loops until a license is
 * accepted or the user gives up. It then decides whether pilot mode stays enabled, applies the
 * settings, fills three info panels and starts two worker threads. The GPS methods share static
 * state in GpsHelperComun. ProcessRmcFrame and ProcessNmeaMessage take a new fix from either
 * source, reset the communication counter, and set speed, heading and position. ProcessGgaFrame
 * and RegisterCommTick raise that counter. UpdateGpsStatus copies quality, satellites, HDOP and
 * time for display.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Runtime.InteropServices;
using _LicenseLoadSpecial;
using _GetStringIdiomaLight;
using _SeedCom;
using _ControlPanelInfoTest;
using _Max10SeedConfMain;
using _GestionMapPilot;
using _MasterFlowRs232Com;
using _RegistryHelper;
using _SwicherRs232Com;
using _NmeaUbloxComSms;
using _ToolMonitorRunApp;
using _GuruCom;
using _Sound;
using _MensajesPro;
using _PilotConfCanSteer;
using _ConfCanSteerSms;
using _BackInfoPilot;
using _BackInfoSeed;
using _BackInfoCanSteer;
using _GpsHelperComun;
using _BackInfoSeedToSyncro;
using _SeriInfoPilot;
using _BackInfoSteerSms;
using _BackInfoShpApp;
using _OpenGLControl;
using _CentroGuideGl;
using _CentroSeedGl;
using _GetID;
using _MessageBoxGl;
using _KeyMultiInfoGl;
using _NotificationBtnGl;
using _ZalratixMsnListGl;
using _LabelGl;
using _MiniMapGl;
using _KeyMultiInfoSimpleGl;
using _PanelSeedTopGl;
using _PanelSeedSectGl;
using CWinceSpecial;

public sealed partial class MainForm : Form
{
	private int lastTickTime;
	/// <summary>
	/// Holds the RenderLoop thread, started at the end of the constructor. It differs only in case
	/// from the public BackgroundThread field, which holds the RunAuxThreadLoop thread.
	/// </summary>
	private static System.Threading.Thread backgroundThread;
	private _OpenGLControl.OpenGLControl mainGlView;
	private _NotificationBtnGl.NotificationBtnGl notificationButtonGl;
	private _ZalratixMsnListGl.ZalratixMsnListGl msnListGl;
	private _LabelGl.LabelGl headerLabelGl;
	private _LabelGl.LabelGl subHeaderLabelGl;
	private _LabelGl.LabelGl footerLabelGl;
	private _KeyMultiInfoGl.KeyMultiInfoGl gpsInfoPanel;
	private _KeyMultiInfoGl.KeyMultiInfoGl dopInfoPanel;
	private _KeyMultiInfoGl.KeyMultiInfoGl keyInfoPanelC;
	private _KeyMultiInfoGl.KeyMultiInfoGl glControl;
	private _CentroGuideGl.CentroGuideGl centroGuideGl;
	private _CentroSeedGl.CentroSeedGl centroSeedGl;
	private _KeyMultiInfoGl.KeyMultiInfoGl keyInfoPanelE;
	private _KeyMultiInfoGl.KeyMultiInfoGl hectaresPanel;
	private _KeyMultiInfoGl.KeyMultiInfoGl keyInfoPanelG;
	private _KeyMultiInfoGl.KeyMultiInfoGl densityDisplayPanel;
	private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl simpleInfoA;
	private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl simpleInfoB;
	private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl simpleInfoC;
	private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl simpleInfoD;
	private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl simpleInfoE;
	private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl mouseKey;
	private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl simpleInfoG;
	private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl lightingModePanel;
	private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl simpleInfoI;
	private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl simpleInfoJ;
	private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl simpleInfoK;
	private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl simpleInfoL;
	private _OpenGLControl.OpenGLControl secondaryGlView;
	private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl simpleInfoM;
	private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl simpleInfoN;
	private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl simpleInfoO;
	private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl simpleInfoP;
	private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl simpleInfoQ;
	private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl simpleInfoR;
	private _LabelGl.LabelGl statusLabelGl;
	private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl simpleInfoS;
	private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl simpleInfoT;
	private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl simpleInfoU;
	private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl simpleInfoV;
	private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl keyInfoGl;
	private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl simpleInfoX;
	private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl simpleInfoY;
	private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl simpleInfoZ;
	private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl glControl2;
	private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl simpleInfoAb;
	private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl bottomInfoKey;
	private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl simpleInfoAd;
	private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl panelBackground;
	private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl panelLeft;
	private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl panelRight;
	private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl keyModeSwitch;
	private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl sectionKey;
	private _KeyMultiInfoGl.KeyMultiInfoGl consignaPanel;
	private _KeyMultiInfoGl.KeyMultiInfoGl keyInfoPanelJ;
	private _KeyMultiInfoGl.KeyMultiInfoGl keyInfoPanelK;
	private _OpenGLControl.OpenGLControl pilotView;
	private _KeyMultiInfoGl.KeyMultiInfoGl keyInfoPanelL;
	private _KeyMultiInfoGl.KeyMultiInfoGl keyInfoPanelM;
	private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl dosisKey2;
	private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl dosisKey1;
	private _OpenGLControl.OpenGLControl quaternaryGlView;
	private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl simpleInfoAl;
	private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl simpleInfoAm;
	private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl simpleInfoAn;
	private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl simpleInfoAo;
	private _MiniMapGl.MiniMapGl miniMap;
	private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl referencePanel;
	private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl modeConsignaPanel;
	private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl simpleInfoAr;
	private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl simpleInfoAs;
	private _OpenGLControl.OpenGLControl glViewA;
	private _OpenGLControl.OpenGLControl glViewB;
	private _LabelGl.LabelGl labelGlA;
	private _LabelGl.LabelGl labelGlB;
	private _LabelGl.LabelGl labelGlC;
	private _LabelGl.LabelGl labelGlD;
	private _LabelGl.LabelGl labelGlE;
	private _OpenGLControl.OpenGLControl glViewC;
	/// <summary>
	/// Inside this class the simple name MessageBox finds this field before the
	/// System.Windows.Forms.MessageBox class, so unqualified MessageBox calls here go to this GL
	/// message box.
	/// </summary>
	public _MessageBoxGl.MessageBoxGl MessageBox;
	private _OpenGLControl.OpenGLControl glViewD;
	private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl simpleInfoAt;
	private _KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl simpleInfoAu;
	private _PanelSeedTopGl.PanelSeedTopGl seedPanelTop;
	private _PanelSeedSectGl.PanelSeedSectGl seedSectPanelGl;
	public System.Threading.Thread BackgroundThread;
	public bool Closing;
	private System.ComponentModel.IContainer componentContainer;
	private System.Windows.Forms.Timer refreshTimer;
	private Label titleLabel;
	private Label statusLabel;
	private Label versionLabel;
	private Button okButton;
	private Button cancelButton;
	private Panel cameraPanel;
	private Label topInfoLabel;
	private CheckBox autoSteerCheckBox;
	private CheckBox manualSteerCheckBox;
	private Panel centerPanel;
	private Label speedLabel;
	private Label headingLabel;
	private Label rollLabel;
	private Label pitchLabel;
	private Label latitudeLabel;
	private Label longitudeLabel;
	private Label altitudeLabel;
	private Panel bottomPanel;
	private Label bottomInfoLabelA;
	private Label bottomInfoLabelB;
	private Panel sidePanel;
	private Label sideInfoLabel;
	private _MasterFlowRs232Com.MasterFlowRs232Com masterFlowCom;
	private _SwicherRs232Com.SwicherRs232Com swicherCom;
	private PictureBox logoPictureBox;
	private _NmeaUbloxComSms.NmeaUbloxComSms nmeaCom;
	private Panel gpsPanel;
	public Label gpsLabelA;
	public Label gpsLabelB;
	public Label gpsLabelC;
	public Label gpsLabelD;
	public Label gpsLabelE;
	public Label gpsLabelF;
	private _ToolMonitorRunApp.ToolMonitorRunApp toolMonitor;
	private Panel monitorPanel;
	public Label monitorLabelA;
	public Label monitorLabelB;
	public Label monitorLabelC;
	private Button monitorButtonA;
	private CheckBox enableCode1Check;
	private CheckBox enableCode2Check;
	private CheckBox enableCode3Check;
	private Panel modePanel;
	private Label modeLabelA;
	private Label modeLabelB;
	private Button modeButtonA;
	private Button modeButtonB;
	private CheckBox modeCheckBox;
	private Button modeButtonC;
	public Label infoLabelA;
	public Label infoLabelB;
	public Label infoLabelC;
	public Label infoLabelD;
	public Label infoLabelE;
	public Label infoLabelF;
	public Label infoLabelG;
	public Label infoLabelH;
	private Panel driftPanel;
	public Label seedLabelA;
	private Button seedButtonA;
	public Label driftEastLabel;
	public Label driftNorthLabel;
	public Label seedLabelD;
	public Label seedLabelE;
	public Label seedLabelF;
	public Label seedLabelG;
	public Label seedLabelH;
	private Button seedButtonB;
	private Button seedButtonC;
	public Label seedLabelI;
	public Label seedLabelJ;
	private Panel sectionPanel;
	public Label sectionLabel;
	private Button sectionButton;
	public Label sectionLabelA;
	public Label sectionLabelB;
	private Button sectionButtonB;
	private _GuruCom.GuruCom guruCom;
	private ProgressBar progressBar;
	private Button progressButton;
	private _SeedCom.SeedCom seedCom;
	private _ControlPanelInfoTest.ControlPanelInfoTest controlPanelInfoA;
	private _ControlPanelInfoTest.ControlPanelInfoTest controlPanelInfoB;
	private _ControlPanelInfoTest.ControlPanelInfoTest controlPanelInfoC;
	private bool isAlarmActive;
	private bool cameraOpen;
	private bool isAutoMode;
	private bool isManualOverride;
	private _Sound.Sound soundStart;
	private _Sound.Sound soundAlarm;
	private _Sound.Sound soundWarning;
	private _Sound.Sound soundTick;
	private int currentMode;
	private double lastSpeedValue;
	private bool hasGpsFix;
	private bool pendingChange;
	private int lastGpsTick;
	private int gpsRetryCount;
	private int blinkPhase;
	private int alarmDelayTicks;
	private int warmupTicks;
	private int lastSteerCode;
	private int menuIndex;
	private int selectedPilotIndex;
	private int frameCounter;
	private int errorCode;
	private int retryCounter;
	private int startupStep;
	private int animationStep;
	private int auxCounter;
	private int auxLimit;
	private int fastCounter;
	private int fastLimit;
	private int dimmerLevel;
	private int colorPhase;
	private int lastSoundId;
	private int pulseCount;
	private int timeoutTicks;
	private int settleTicks;
	private int buttonHoldTicks;
	private int sendIndex;
	private int receiveIndex;
	private int crcErrorCount;
	private int frameErrorCount;
	private bool isTimeSynced;
	private int pollIndex;
	private int lastCommand;
	private _MensajesPro.Mensaje messageHelper;
	private DateTime lastSystemTime;
	private DateTime lastUpdateTime;
	private _SeriInfoPilot.SeriInfo infoStore;
	private _Max10SeedConfMain.Max10SeedConfMain max10SeedConf;
	private _GestionMapPilot.GestionMapPilot mapManager;
	private _PilotConfCanSteer.PilotConfCanSteer pilotCanSteerConf;
	private _ConfCanSteerSms.ConfCanSteerSms canSteerSmsConf;
	private int lastTypeAntena;
	private float cameraHeight;
	private Point driftPanelDragStart;
	private Point rightPanelDragStart;
	private Point middlePanelDragStart;
	private Point leftPanelDragStart;
	private Point sidePanelDragStart;

	/// <summary>
	/// coredll.dll is the Windows CE system library; GetSystemTime fills the struct passed by
	/// reference with the current UTC time.
	/// </summary>
	[DllImport("coredll.dll", EntryPoint = "GetSystemTime")]
	private static extern void GetSystemTime(ref SystemTime time);

	/// <summary>
	/// Sets the device clock from a UTC SystemTime; the return value is the Win32 BOOL result,
	/// nonzero on success.
	/// </summary>
	[DllImport("coredll.dll", EntryPoint = "SetSystemTime")]
	private static extern uint SetSystemTime(ref SystemTime time);

	public int ReportOpenCount = 1;
	private bool isFirstRun = true;
	/// <summary>
	/// Created by its field initializer, so it already exists when the constructor body hides its
	/// cursor and bar.
	/// </summary>
	private CWinceSpecial.CTalkBar cameraBar = new CWinceSpecial.CTalkBar();
	private bool isCursorVisible = true;
	private int talkBarMode = 2;
	/// <summary>
	/// Starts as the type's default value and is filled by GetInfoFromRegistry in the constructor.
	/// </summary>
	private _BackInfoSeedToSyncro.BackInfoSeedToSyncro backInfoSeedToSyncro = default(_BackInfoSeedToSyncro.BackInfoSeedToSyncro);

	/// <summary>
	/// Order matters throughout: settings load before anything reads them, the license must pass
	/// before pilot mode is decided, and the threads start only after all setup is done.
	/// </summary>
	public MainForm()
	{
		// Runs before any control field, such as controlPanelInfoA, is used further down.
		InitializeComponent();
		InitializeControls();
		// Hides the talk bar's cursor, the bar itself and the form cursor, so no pointer is shown
		// while the app runs.
		cameraBar.ShowCursorEx(false);
		cameraBar.Hide();
		System.Windows.Forms.Cursor.Hide();
		_BackInfoPilot.BackInfoPilot.GetInfoFromRegistry(StringTable.Get(-868259438), true);
		_BackInfoSeed.BackInfoSeed.GetInfoFromRegistry(true);
		// Set after the registry load on the line above, so any stored value is replaced by this
		// constant.
		_BackInfoPilot.BackInfoPilot.VersionAppMain = 11100u;
		_BackInfoCanSteer.BackInfoCanSteer.GetInfoFromRegistry(StringTable.Get(-868259446), false);
		_BackInfoSteerSms.BackInfoSteerSms.GetInfoFromRegistry(StringTable.Get(-868259359), false);
		backInfoSeedToSyncro.GetInfoFromRegistry();
		_BackInfoShpApp.BackInfoShpApp.GetInfoFromRegistry();
		// Must follow the pilot registry load, because the language it uses comes from those
		// settings.
		_GetStringIdiomaLight.GetStringIdiomaLight.UpdateList(_BackInfoPilot.BackInfoPilot.Idioma);
		// DirApp is the folder of the running executable. The CSV and tools folders below are
		// built by plain string concatenation, so the table strings must carry their own path
		// separator.
		AppFlags.DirApp = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
		AppFlags.DirAppCsv = AppFlags.DirApp + StringTable.Get(-868259364);
		AppFlags.DirAppTools = AppFlags.DirApp + StringTable.Get(-868259377);
		// The job files, the application maps and the watched configuration files are in the
		// program's folder too.
		AppFlags.JobFolder = AppFlags.DirApp;
		AppFlags.PathConfigShp = AppFlags.DirApp;
		AppState.Paths.ConfigDirectory = AppFlags.DirApp;
		// Each of the four sounds is loaded once, from a file in the program folder.
		soundStart = new _Sound.Sound(AppFlags.DirApp + StringTable.Get(-868259526));
		soundWarning = new _Sound.Sound(AppFlags.DirApp + StringTable.Get(-868259542));
		soundAlarm = new _Sound.Sound(AppFlags.DirApp + StringTable.Get(-868259560));
		soundTick = new _Sound.Sound(AppFlags.DirApp + StringTable.Get(-868259570));
		messageHelper = new _MensajesPro.Mensaje();
		// Falls back to a fixed port name and 38400 baud when the stored port name is empty or
		// null, or the stored speed is 0. Both values are replaced together: a saved speed of 0
		// with a valid port name still loses that name.
		if (_BackInfoPilot.BackInfoPilot.PortAntenaNumber == string.Empty || _BackInfoPilot.BackInfoPilot.PortAntenaNumber == null || _BackInfoPilot.BackInfoPilot.PortAntenaSpeed == 0) {
			_BackInfoPilot.BackInfoPilot.PortAntenaNumber = StringTable.Get(-868259485);
			_BackInfoPilot.BackInfoPilot.PortAntenaSpeed = 38400;
		}
		// Built on DirAppCsv, so it must come after that path is set above.
		infoStore = new _SeriInfoPilot.SeriInfo(AppFlags.DirAppCsv);
		// The USB drive path comes from HKEY_LOCAL_MACHINE and is used only if that directory
		// exists. Otherwise DriveUSB keeps the value loaded from the pilot settings.
		string strUsb = _RegistryHelper.RegistryHelper.GetInfoOfKey(Microsoft.Win32.Registry.LocalMachine, StringTable.Get(-868259474), StringTable.Get(-868259158));
		if (Directory.Exists(strUsb)) {
			_BackInfoPilot.BackInfoPilot.DriveUSB = strUsb;
		}

		// Each pass tries the license, and the pilot settings are saved whether or not it
		// succeeds. The loop ends on success or when the user answers No. On Yes, it picks a key,
		// shows the license load dialog, and tries again on the next pass.
		var LoopLic = false;
		while (!LoopLic) {
			LoopLic = AppState.DisplayLic();
			_BackInfoPilot.BackInfoPilot.SaveToRegistry(StringTable.Get(-868259438));
			if (LoopLic == true)
				break;
			messageHelper.MostrarOK(_BackInfoPilot.BackInfoPilot.Idioma, 389, 14);
			if (messageHelper.MostrarSiNo(_BackInfoPilot.BackInfoPilot.Idioma, 389, 11) == false)
				break;
			var ins = false;
			string key = string.Empty;
			string rsk = string.Empty;
			if (_GetID.GetID.ListItemLic.Count > 1) { //when have two keys keys
				messageHelper.MostrarOK(_BackInfoPilot.BackInfoPilot.Idioma, 389, 793);
				LicenseSelectForm FrmSelecKey = new LicenseSelectForm();
				((Form)FrmSelecKey).ShowDialog();
				// The selection dialog's answer is read before the form is closed.
				ins = FrmSelecKey.UseSecondKey;
				((Form)FrmSelecKey).Close();

				if (ins) {
					key = _GetID.GetID.ListItemLic[1].Key;
					rsk = _GetID.GetID.ListItemLic[1].Dsk;
					AppState.LicenseInfo.PathFile = _GetID.GetID.ListItemLic[1].PathFile;
				} else {
					key = _GetID.GetID.ListItemLic[0].Key;
					rsk = _GetID.GetID.ListItemLic[0].Dsk;
					AppState.LicenseInfo.PathFile = _GetID.GetID.ListItemLic[0].PathFile;
				}
			} else {
				key = _GetID.GetID.ListItemLic[0].Key;
				rsk = _GetID.GetID.ListItemLic[0].Dsk;
				AppState.LicenseInfo.PathFile = _GetID.GetID.ListItemLic[0].PathFile;
			}

			// The chosen key, its paired Dsk value and its file path go to the load dialog,
			// together with the language and a literal 0.
			LicenseLoadSpecial _FrmLicenseLoad = new LicenseLoadSpecial(_BackInfoPilot.BackInfoPilot.Idioma, AppState.LicenseInfo.PathFile, key, 0, rsk);
			((Form)_FrmLicenseLoad).ShowDialog();
			((Form)_FrmLicenseLoad).Close();
		}

		// Without a valid license the form closes here, so the rest of the setup and both threads
		// are skipped.
		if (LoopLic == false) {
			Close();
			return;
		}

		// The key counts as valid only if the ID check passes and SetCanMode also returns true; in
		// every other case it stays false.
		AppState.KeyState.HaveKeyValid = false;
		if (_GetID.GetID.CheckIDValided(AppState.LicenseInfo.HaveKeyId))
			AppState.KeyState.HaveKeyValid = AppState.SetCanMode();

		// Without a valid key, pilot mode is switched off both in the saved settings and in the
		// runtime flag. The save two lines down makes the first change persist.
		if (!AppState.KeyState.HaveKeyValid) {
			_BackInfoPilot.BackInfoPilot.ModesWorkSystem.Pilot = false;
			RuntimeFlags.PilotEnabled = false;
		}
		_BackInfoPilot.BackInfoPilot.SaveToRegistry(StringTable.Get(-868259438));
		// Cleared after the save above, so this value is not written to the registry here.
		_BackInfoPilot.BackInfoPilot.SpeedManualMode = false;

		// Runs only after the license and pilot decisions, so the applied settings reflect the
		// final pilot state.
		ApplyModeSettings();
		ApplyConfiguration();
		RefreshKeyViews();
		AppFlags.ControlOpen = true;

		max10SeedConf = new _Max10SeedConfMain.Max10SeedConfMain();
		// Uses the same StringTable entry as the pilot registry load and save calls.
		mapManager = new _GestionMapPilot.GestionMapPilot(StringTable.Get(-868259438));

		pilotCanSteerConf = new _PilotConfCanSteer.PilotConfCanSteer();
		canSteerSmsConf = new _ConfCanSteerSms.ConfCanSteerSms();

		// Each AddItem call adds a row of two strings: a label and its starting value.
		controlPanelInfoA.TitleMain.Text = StringTable.Get(-868259652);
		controlPanelInfoA.AddItem(StringTable.Get(-868259667), StringTable.Get(-868259683));
		controlPanelInfoA.AddItem(StringTable.Get(-868259704), StringTable.Get(-868259592));

		controlPanelInfoB.TitleMain.Text = StringTable.Get(-868259611);
		controlPanelInfoB.AddItem(StringTable.Get(-868259622), StringTable.Get(-868259592));
		controlPanelInfoB.AddItem(StringTable.Get(-868259636), StringTable.Get(-868259592));
		controlPanelInfoB.AddItem(StringTable.Get(-868259779), StringTable.Get(-868259820));
		controlPanelInfoB.AddItem(StringTable.Get(-868259812), StringTable.Get(-868259725));
		controlPanelInfoB.AddItem(StringTable.Get(-868259716), StringTable.Get(-868259725));
		controlPanelInfoB.AddItem(StringTable.Get(-868259753), StringTable.Get(-868259725));
		controlPanelInfoB.AddItem(StringTable.Get(-868259762), StringTable.Get(-868259725));
		controlPanelInfoB.AddItem(StringTable.Get(-868257887), StringTable.Get(-868259592));
		controlPanelInfoB.AddItem(StringTable.Get(-868257899), StringTable.Get(-868259592));
		controlPanelInfoB.AddItem(StringTable.Get(-868257912), StringTable.Get(-868259592));
		controlPanelInfoB.AddItem(StringTable.Get(-868257799), StringTable.Get(-868257812));
		controlPanelInfoB.AddItem(StringTable.Get(-868257830), StringTable.Get(-868259820));

		controlPanelInfoC.TitleMain.Text = StringTable.Get(-868257844);
		// The first two rows of this panel start with an empty value.
		controlPanelInfoC.AddItem(StringTable.Get(-868258014), string.Empty);
		controlPanelInfoC.AddItem(StringTable.Get(-868258023), string.Empty);
		controlPanelInfoC.AddItem(StringTable.Get(-868257932), StringTable.Get(-868259820));

		this.ApplyPortState(true, true, true);

		// The render loop is kept in the static field and the auxiliary loop in the public
		// instance field. Both threads start only when construction got this far.
		backgroundThread = new System.Threading.Thread(new System.Threading.ThreadStart(RenderLoop));
		backgroundThread.Start();

		BackgroundThread = new System.Threading.Thread(new System.Threading.ThreadStart(RunAuxThreadLoop));
		BackgroundThread.Start();
	}

	/// <summary>
	/// These statics are shared by every MainForm instance and by both worker threads.
	/// </summary>
	private static int busyCount = 0;
	private static bool closingJob = false;
	private static float cameraYawBase = 0.0f;
	private static float cameraPitchBase = -93.0f;
	private static int mouseDownX = -9999;
	private static int mouseDownY = -9999;
	private static float cameraYawOffset = 0.0f;
	private static float cameraPitchOffset = 0.0f;
	/// <summary>
	/// Static lock objects, so every thread that locks on them uses the same monitor.
	/// </summary>
	private static object renderLock = new object();
	private static object fastPacketLock = new object();

	/// <summary>
	/// Copies fix quality, satellite count, HDOP and date/time from the active source into
	/// GpsHelperComun. For any mode other than the two handled here, nothing is copied.
	/// </summary>
	public void UpdateGpsStatus()
	{
		switch (AppFlags.ReadInfoGpsMode) {
		case BackInfoPilot.ModeReadInfoGps.Nmea_ublox_com_anteline:
			_GpsHelperComun.GpsHelperComun.Status.QualityUpdate((byte)_NmeaUbloxComSms.NmeaUbloxComSms.GGA.Quality1);
			_GpsHelperComun.GpsHelperComun.Status.NumSV = _NmeaUbloxComSms.NmeaUbloxComSms.GGA.NumSV;
			_GpsHelperComun.GpsHelperComun.Status.HDOP = _NmeaUbloxComSms.NmeaUbloxComSms.GGA.HDOP;
			// Refreshes the NMEA time fields first, so the copy on the next line uses current
			// values.
			_NmeaUbloxComSms.NmeaUbloxComSms.TimeByItem.UpdateInfo();
			_GpsHelperComun.GpsHelperComun.TimeByItem.UpdateInfo(_NmeaUbloxComSms.NmeaUbloxComSms.TimeByItem.Anio, _NmeaUbloxComSms.NmeaUbloxComSms.TimeByItem.Mes, _NmeaUbloxComSms.NmeaUbloxComSms.TimeByItem.Dia, _NmeaUbloxComSms.NmeaUbloxComSms.TimeByItem.Hora, _NmeaUbloxComSms.NmeaUbloxComSms.TimeByItem.Min, _NmeaUbloxComSms.NmeaUbloxComSms.TimeByItem.Seg);
			break;

		case BackInfoPilot.ModeReadInfoGps.AgFast:
			_GpsHelperComun.GpsHelperComun.Status.QualityUpdate(_GuruCom.GuruCom.Nmea2Read.GNSSPositionData.GNSSMethod);
			_GpsHelperComun.GpsHelperComun.Status.NumSV = _GuruCom.GuruCom.Nmea2Read.GNSSPositionData.NumberOfSVs;
			_GpsHelperComun.GpsHelperComun.Status.HDOP = _GuruCom.GuruCom.Nmea2Read.GNSSPositionData.HDOP;
			_GpsHelperComun.GpsHelperComun.TimeByItem.UpdateInfo(_GuruCom.GuruCom.Nmea2Read.GNSSPositionData.PosDate, _GuruCom.GuruCom.Nmea2Read.GNSSPositionData.PosTime);
			break;
		}
		
		// With no communication, quality is forced to 0 whatever the source reported. For example,
		// a GGA quality of 4 is still shown as 0 once ThereIsComm has gone false.
		if (_GpsHelperComun.GpsHelperComun.Status.ThereIsComm == false)
			_GpsHelperComun.GpsHelperComun.Status.QualityUpdate((byte)0);
	}

	/// <summary>
	/// Parses a pending GGA frame once, then counts one tick without confirmed communication.
	/// ThereIsComm goes false when the counter passes 2. Only ProcessRmcFrame and
	/// ProcessNmeaMessage reset it to 0, so three calls with no new RMC or NMEA message mark the
	/// link lost: 1, 2, 3, then false.
	/// </summary>
	public void ProcessGgaFrame()
	{
		if (_NmeaUbloxComSms.NmeaUbloxComSms.Rs232.FrameGGANew) {
			// The flag is cleared before parsing, so the same frame is processed only once.
			_NmeaUbloxComSms.NmeaUbloxComSms.Rs232.FrameGGANew = false;
			_NmeaUbloxComSms.NmeaUbloxComSms.ProcessMsnGGA();
		}
		_GpsHelperComun.GpsHelperComun.Status.ThereIsCommCount++;
		if (_GpsHelperComun.GpsHelperComun.Status.ThereIsCommCount > 2) {
			_GpsHelperComun.GpsHelperComun.Status.ThereIsComm = false;
		}
	}

	/// <summary>
	/// Does the same counting as ProcessGgaFrame without parsing anything, for callers that have no
	/// GGA frame to handle.
	/// </summary>
	public void RegisterCommTick()
	{
		_GpsHelperComun.GpsHelperComun.Status.ThereIsCommCount++;
		if (_GpsHelperComun.GpsHelperComun.Status.ThereIsCommCount > 2) {
			_GpsHelperComun.GpsHelperComun.Status.ThereIsComm = false;
		}
	}

	/// <summary>
	/// Returns false when no new RMC frame is pending, or when a frame arrived but no signal is
	/// available. Returns true only after speed, heading and position have been updated from the
	/// frame.
	/// </summary>
	public bool ProcessRmcFrame()
	{
		if (_NmeaUbloxComSms.NmeaUbloxComSms.Rs232.FrameRMCNew == false)
			return false;

		_NmeaUbloxComSms.NmeaUbloxComSms.Rs232.FrameRMCNew = false;
		// Any new RMC frame counts as communication and resets the counter, even if the signal
		// check below then stops the update.
		_GpsHelperComun.GpsHelperComun.Status.ThereIsComm = true;
		_GpsHelperComun.GpsHelperComun.Status.ThereIsCommCount = 0;
		if (!_GpsHelperComun.GpsHelperComun.Status.SignAvailable)
			return false;

		_NmeaUbloxComSms.NmeaUbloxComSms.ProcessMsnRMC();

		// When manual speed is on, the configured value replaces the measured RMC speed.
		if (_BackInfoPilot.BackInfoPilot.SpeedManualMode)
			_GpsHelperComun.GpsHelperComun.Speed.Value = _BackInfoPilot.BackInfoPilot.SpeedManualValue;
		else _GpsHelperComun.GpsHelperComun.Speed.Value = _NmeaUbloxComSms.NmeaUbloxComSms.RMC.Speed;

		// The comparison is strictly greater than 0.5: a value of 0.5 gives false and 0.6 gives
		// true. Heading.Update receives this flag.
		if (_GpsHelperComun.GpsHelperComun.Speed.Value > 0.5f) {
			_GpsHelperComun.GpsHelperComun.Speed.IsUpperTo0_5Km = true;
		} else {
			_GpsHelperComun.GpsHelperComun.Speed.IsUpperTo0_5Km = false;
		}

		// The heading comes from course over ground or from the antenna. For any other HeadingMode
		// value, or any other pilot type under AntBasic, it is not updated.
		switch (AppFlags.HeadingMode) {
		case BackInfoPilot.SourceHeading.CalcInSignVel:
			_GpsHelperComun.GpsHelperComun.Heading.Update(_NmeaUbloxComSms.NmeaUbloxComSms.RMC.CourseOverGround, _GpsHelperComun.GpsHelperComun.Speed.IsUpperTo0_5Km);
			break;
		case BackInfoPilot.SourceHeading.AntBasic:
			switch (_BackInfoPilot.BackInfoPilot.Pilot.TypePilot1) {
			case BackInfoPilot.Pilot.TypePilot.PilotUsa:
				_GpsHelperComun.GpsHelperComun.Heading.Update(_GuruCom.GuruCom.AGS.AuxPage3.YawAngleDegree, _GpsHelperComun.GpsHelperComun.Speed.IsUpperTo0_5Km);
				break;
			case BackInfoPilot.Pilot.TypePilot.PilotIso:
				// The ISO antenna gives heading as an integer in hundredths of a degree; for
				// example, 9050 becomes 90.5.
				_GpsHelperComun.GpsHelperComun.Heading.Update((float)_GuruCom.GuruCom.AGS.AntennaStatus2Var.FilteredHeading_ui16 / 100.0f, _GpsHelperComun.GpsHelperComun.Speed.IsUpperTo0_5Km);
				break;
			}
			break;
		}

		// With pilot enabled, the position update depends on the pilot type, and both types finish
		// with GetPointAutoDriveFull. If TypePilot1 is neither type, no position update happens at
		// all. Without pilot mode, the antenna offset is applied and GetPointFull is used.
		if (RuntimeFlags.PilotEnabled) {
			switch (_BackInfoPilot.BackInfoPilot.Pilot.TypePilot1) {
			case BackInfoPilot.Pilot.TypePilot.PilotUsa:
				_GpsHelperComun.GpsHelperComun.UpdatePoint(_NmeaUbloxComSms.NmeaUbloxComSms.LlaCurrent);
				_GpsHelperComun.GpsHelperComun.OffsetAnntena.Update();
				// The USA path corrects the position for roll, in radians, taken from the
				// antenna's AuxPage3.
				_GpsHelperComun.GpsHelperComun.OffsetRoll.Update((float)_GuruCom.GuruCom.AGS.AuxPage3.RollAngleRadian);
				_GpsHelperComun.GpsHelperComun.Points.GetPointAutoDriveFull();
				break;

			case BackInfoPilot.Pilot.TypePilot.PilotIso:
				_GpsHelperComun.GpsHelperComun.UpdatePoint(_NmeaUbloxComSms.NmeaUbloxComSms.LlaCurrent);
				// The ISO path applies the antenna's X and Y corrections, each given in hundredths
				// and divided by 100; for example, 250 becomes 2.5.
				_GpsHelperComun.GpsHelperComun.OffsetIntegral.Update((float)_GuruCom.GuruCom.AGS.AntennaStatus2Var.CorrectionX_i16 / 100.0f, (float)_GuruCom.GuruCom.AGS.AntennaStatus2Var.CorrectionY_i16 / 100.0f);
				_GpsHelperComun.GpsHelperComun.Points.GetPointAutoDriveFull();
				break;
			}
		} else {
			_GpsHelperComun.GpsHelperComun.UpdatePoint(_NmeaUbloxComSms.NmeaUbloxComSms.LlaCurrent);
			_GpsHelperComun.GpsHelperComun.OffsetAnntena.Update();
			_GpsHelperComun.GpsHelperComun.Points.GetPointFull();
		}
		return true;
	}

	/// <summary>
	/// Same flow as ProcessRmcFrame, but the data comes from the GuruCom NMEA2 message. There is no
	/// signal check, so every new message updates speed, heading and position and returns true.
	/// </summary>
	public bool ProcessNmeaMessage()
	{
		if (_GuruCom.GuruCom.Nmea2Read.NewMessage == false)
			return false;

		// Consumes the message flag and marks communication, resetting the counter that
		// ProcessGgaFrame and RegisterCommTick raise.
		_GuruCom.GuruCom.Nmea2Read.NewMessage = false;
		_GpsHelperComun.GpsHelperComun.Status.ThereIsComm = true;
		_GpsHelperComun.GpsHelperComun.Status.ThereIsCommCount = 0;

		if (_BackInfoPilot.BackInfoPilot.SpeedManualMode)
			_GpsHelperComun.GpsHelperComun.Speed.Value = _BackInfoPilot.BackInfoPilot.SpeedManualValue;
		else _GpsHelperComun.GpsHelperComun.Speed.Value = _GuruCom.GuruCom.Nmea2Read.Fast.SpeedKmByH;

		if (_GpsHelperComun.GpsHelperComun.Speed.Value > 0.5f) {
			_GpsHelperComun.GpsHelperComun.Speed.IsUpperTo0_5Km = true;
		} else {
			_GpsHelperComun.GpsHelperComun.Speed.IsUpperTo0_5Km = false;
		}

		switch (AppFlags.HeadingMode) {
		case BackInfoPilot.SourceHeading.CalcInSignVel:
			_GpsHelperComun.GpsHelperComun.Heading.Update(_GuruCom.GuruCom.Nmea2Read.Fast.CourseOverGroundDegree, _GpsHelperComun.GpsHelperComun.Speed.IsUpperTo0_5Km);
			break;
		case BackInfoPilot.SourceHeading.AntBasic:
			switch (_BackInfoPilot.BackInfoPilot.Pilot.TypePilot1) {
			case BackInfoPilot.Pilot.TypePilot.PilotUsa:
				_GpsHelperComun.GpsHelperComun.Heading.Update(_GuruCom.GuruCom.AGS.AuxPage3.YawAngleDegree, _GpsHelperComun.GpsHelperComun.Speed.IsUpperTo0_5Km);
				break;
			case BackInfoPilot.Pilot.TypePilot.PilotIso:
				_GpsHelperComun.GpsHelperComun.Heading.Update((float)_GuruCom.GuruCom.AGS.AntennaStatus2Var.FilteredHeading_ui16 / 100.0f, _GpsHelperComun.GpsHelperComun.Speed.IsUpperTo0_5Km);
				break;
			}
			break;
		}

		// Matches the RMC path except for the USA pilot, which ends with GetPointDirectDriveFull
		// here instead of GetPointAutoDriveFull.
		if (RuntimeFlags.PilotEnabled) {
			switch (_BackInfoPilot.BackInfoPilot.Pilot.TypePilot1) {
			case BackInfoPilot.Pilot.TypePilot.PilotUsa:
				_GpsHelperComun.GpsHelperComun.UpdatePoint(_GuruCom.GuruCom.Nmea2Read.LlaCurrent);
				_GpsHelperComun.GpsHelperComun.OffsetAnntena.Update();
				_GpsHelperComun.GpsHelperComun.OffsetRoll.Update((float)_GuruCom.GuruCom.AGS.AuxPage3.RollAngleRadian);
				_GpsHelperComun.GpsHelperComun.Points.GetPointDirectDriveFull();
				break;

			case BackInfoPilot.Pilot.TypePilot.PilotIso:
				_GpsHelperComun.GpsHelperComun.UpdatePoint(_GuruCom.GuruCom.Nmea2Read.LlaCurrent);
				// Corrections arrive in hundredths, as in the RMC path, and are divided by 100
				// before use.
				_GpsHelperComun.GpsHelperComun.OffsetIntegral.Update((float)_GuruCom.GuruCom.AGS.AntennaStatus2Var.CorrectionX_i16 / 100.0f, (float)_GuruCom.GuruCom.AGS.AntennaStatus2Var.CorrectionY_i16 / 100.0f);
				_GpsHelperComun.GpsHelperComun.Points.GetPointAutoDriveFull();
				break;
			}
		} else {
			// Without pilot mode, the antenna offset is applied and the plain point calculation is
			// used.
			_GpsHelperComun.GpsHelperComun.UpdatePoint(_GuruCom.GuruCom.Nmea2Read.LlaCurrent);
			_GpsHelperComun.GpsHelperComun.OffsetAnntena.Update();
			_GpsHelperComun.GpsHelperComun.Points.GetPointFull();
		}
		return true;
	}
}
