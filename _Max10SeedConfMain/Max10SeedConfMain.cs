/*
 * A two-page touch settings menu for pilot and seed work modes, backed by static settings stores
 * and a struct of module settings. Max10SeedConfMainUpdate sets the licence flags and version,
 * reloads BackInfoPilot, BackInfoSeed and the struct copy from the registry, then fills key texts,
 * titles and the mode summary. Each key handler edits a value in place, cycles an option, or opens
 * a modal dialog such as a password-guarded submenu, a serial-port tool, a registry backup or an
 * external program. Most handlers save to the registry before a dialog and reload after it.
 * Requests the caller must act on are left in the static Resu flags, and the licence state in
 * License.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.Layout;
using _BackInfoCanSteer;
using _BackInfoPilot;
using _BackInfoSeed;
using _BackInfoSeedToSyncro;
using _BackupRegistry;
using _CargarNum;
using _FeedBackCheck;
using _FuncionesRS232;
using _GetInfoAntennaMat;
using _GetStringIdiomaLight;
using _GetVersionModuleGeneral;
using _Max10SectConfMain;
using _Max10SeedConfFabr;
using _Max10SeedConfReventa;
using _MensajesPro;
using _PilotSetParameter;
using _ResetPower;
using _SeedCheckStates;
using _SeedScanIntegrity;
using _SelectItemFromList;
using _SetItemsFromList;
using _SyncDeviceToModuloEE;
using _TeclaConfIbTdCoLight;
using _TeclaConfIbTdLight;
using _VerifyAllSensor;
using CWinceSpecial;

namespace _Max10SeedConfMain
{
    /// <summary>
    /// Instance fields hold the controls, the struct copy and the two reused submenu forms.
    /// Anything that must outlive the form sits in the static nested classes or in the
    /// BackInfoPilot and BackInfoSeed stores.
    /// </summary>
    public class Max10SeedConfMain : Form
    {
        private IContainer components;

        private PictureBox pictureBox1;

        private TeclaConfIbTdLight TeclaConfIbTdLight1;

        private TeclaConfIbTdCoLight TeclaActivity_;

        private TeclaConfIbTdCoLight TeclaAuto_;

        private TeclaConfIbTdCoLight TeclaConfIbTd_Seed;

        private TeclaConfIbTdLight TeclaConfIbTdLight2;

        private TeclaConfIbTdCoLight TeclaConfIbTd_Monitor;

        private TeclaConfIbTdLight Tecla_Tolerancia;

        private TeclaConfIbTdLight TeclaConfIbTdLight3;

        private TeclaConfIbTdLight TeclaConfIbTdLight_Calibration;

        private TeclaConfIbTdLight TeclaConfIbTdLight4;

        private TeclaConfIbTdLight TeclaConfIbTdLight5;

        private TeclaConfIbTdLight TeclaConfIbTdLightDat_RevVelocidad;

        private TeclaConfIbTdLight TeclaConfIbTdLight_Idioma;

        private TeclaConfIbTdLight TeclaConfIbTdLightDat_FeedBackMax;

        private TeclaConfIbTdLight TeclaConfIbTdLight18;

        private TeclaConfIbTdLight TeclaConfIbTdLight19;

        private TabControl TabControl1;

        private TabPage TabPage1;

        private TabPage TabPage2;

        private TeclaConfIbTdLight TeclaConfIbTd_SpeedModeSeed;

        private TeclaConfIbTdLight TeclaConfIbTdLight34;

        /// <summary>
        /// Receives the selected tab index in TeclaConfIbTdLight19_Click, just before that index is
        /// copied into BackInfoPilot.Menu.ConfMainPage.
        /// </summary>
        private int NumberOfPagesPage1;

        private TeclaConfIbTdCoLight TeclaConfIbTd_PonerActivo;

        /// <summary>
        /// Created in the constructor and only hidden by Max10SeedConfMainUpdate. It is never added
        /// to this form's Controls.
        /// </summary>
        private CTalkBar TalkBar1;

        private Mensaje Mensaje1;

        private string DirectoryMap;

        /// <summary>
        /// Version text from the last Max10SeedConfMainUpdate. UpdateTitle puts it in brackets at
        /// the end of the window title.
        /// </summary>
        private string SoftwareVersion;

        private TeclaConfIbTdLight TeclaConfIbTd_Ab_tj;

        private TeclaConfIbTdLight TeclaConfIbTdLightMotorSP0_Calibration;

        private TeclaConfIbTdLight TeclaConfIbTdLight10;

        private TeclaConfIbTdLight TeclaConfIbTdLightDat_Tolerancia;

        private TeclaConfIbTdLight TeclaConfIbTdLightDat_Semilla;

        private TeclaConfIbTdLight TeclaConfIbTdLight_Sensibility;

        /// <summary>
        /// Holds a copy of the module settings. Handlers change its fields directly,
        /// GetInfoFromRegistry reloads it, SaveToRegistry writes it, and GetArrayOfStruct turns it
        /// into the bytes sent by TecCalibrateMotor.
        /// </summary>
        private BackInfoSeedToSyncro backInfoSeedToSyncro;

        /// <summary>
        /// Created once in the constructor and reused on every accepted password in
        /// TecModoMonitorConAviso, so its state carries over between openings.
        /// </summary>
        private Max10SeedConfReventa m_Max10SeedConfReventa;

        /// <summary>
        /// Also created once and reused; TecModoMonitor calls Max10SeedConfFabrUpdate on it before
        /// each ShowDialog.
        /// </summary>
        private Max10SeedConfFabr m_Max10SeedConfFabr;

        /// <summary>
        /// Static flags that outlive this form. The handlers here raise the sync flags but never
        /// lower them, and only CreateLicense is ever reset.
        /// </summary>
        public class Resu
        {
            /// <summary>
            /// Set by TecAnchoLabor, the sensibility key, TecAuto, TecCopyConf, TecSetVelocida,
            /// UpdateModesWork, and the merge after the resale submenu.
            /// </summary>
            public static bool SeedSyncro;

            /// <summary>
            /// Set by TecAnchoLabor, the sensibility key, and the merge after the resale submenu.
            /// </summary>
            public static bool SeedCheckInfo;

            /// <summary>
            /// Set by the sensibility key and the merge after the resale submenu.
            /// </summary>
            public static bool SeedFeedback;

            public static bool SeedGetVersionModulo;

            /// <summary>
            /// Set by TecCopyConf, and by UpdateModesWork whenever pilot mode is on.
            /// </summary>
            public static bool SyncroPilot;

            /// <summary>
            /// Set true or false by TecPonerActivo, and overwritten with the list dialog's answer
            /// in TecSetVelocida.
            /// </summary>
            public static bool CreateLicense;
        }

        /// <summary>
        /// Licence flags, replaced on every Max10SeedConfMainUpdate.
        /// </summary>
        public class License
        {
            /// <summary>
            /// Read by TecPonerActivo to choose between the licence prompt and the pilot type list,
            /// and passed as the first blocked entry in TecSetVelocida.
            /// </summary>
            public static bool Pilot;

            /// <summary>
            /// Passed as the second blocked entry in TecSetVelocida.
            /// </summary>
            public static bool MonitorSeed;

            public static bool SectionsSeed;
        }

        public Max10SeedConfMain()
        {
            TalkBar1 = new CTalkBar();
            // The struct copy starts at its default value and holds no settings until
            // Max10SeedConfMainUpdate loads it from the registry.
            backInfoSeedToSyncro = default(BackInfoSeedToSyncro);
            InitializeComponent();
            // Centering uses the size InitializeComponent just set, so it must follow that call.
            base.Location = new Point((Screen.PrimaryScreen.Bounds.Width - base.Width) / 2, (Screen.PrimaryScreen.Bounds.Height - base.Height) / 2);
            // Both submenu forms are built here once, not per click, so their controls exist
            // before the first password check.
            m_Max10SeedConfReventa = new Max10SeedConfReventa();
            m_Max10SeedConfFabr = new Max10SeedConfFabr();
            DirectoryMap = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase);
            Mensaje1 = new Mensaje();
            // The form stays hidden after construction, and none of its key texts reflect the
            // registry until Max10SeedConfMainUpdate runs.
            base.Visible = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// TabPage1 and TabPage2 hold most keys. TeclaConfIbTdLight19, TeclaConfIbTdLight3,
        /// TeclaAuto_, TeclaConfIbTd_Seed and pictureBox1 sit directly on the form. Title0Num,
        /// Title1Num and UnitNum give string numbers for UpdateIdioma, and -1 keeps the designer
        /// text. Several keys call handlers whose names differ from their titles, for example
        /// TeclaConfIbTdLight_Idioma calls TecPlayStop and TeclaConfIbTdLight2 calls TecIdioma.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Max10SeedConfMain));
            pictureBox1 = new PictureBox();
            TeclaConfIbTdLight1 = new TeclaConfIbTdLight();
            TeclaConfIbTd_Seed = new TeclaConfIbTdCoLight();
            TeclaConfIbTd_Monitor = new TeclaConfIbTdCoLight();
            TeclaActivity_ = new TeclaConfIbTdCoLight();
            TeclaAuto_ = new TeclaConfIbTdCoLight();
            TeclaConfIbTdLight2 = new TeclaConfIbTdLight();
            TeclaConfIbTd_PonerActivo = new TeclaConfIbTdCoLight();
            TeclaConfIbTdLight3 = new TeclaConfIbTdLight();
            TeclaConfIbTdLight4 = new TeclaConfIbTdLight();
            TeclaConfIbTdLight5 = new TeclaConfIbTdLight();
            TeclaConfIbTdLight10 = new TeclaConfIbTdLight();
            TeclaConfIbTdLight18 = new TeclaConfIbTdLight();
            TeclaConfIbTdLight_Idioma = new TeclaConfIbTdLight();
            TeclaConfIbTdLight_Calibration = new TeclaConfIbTdLight();
            TeclaConfIbTdLightMotorSP0_Calibration = new TeclaConfIbTdLight();
            TeclaConfIbTdLight_Sensibility = new TeclaConfIbTdLight();
            TeclaConfIbTdLightDat_Semilla = new TeclaConfIbTdLight();
            TeclaConfIbTdLightDat_Tolerancia = new TeclaConfIbTdLight();
            TeclaConfIbTdLight34 = new TeclaConfIbTdLight();
            Tecla_Tolerancia = new TeclaConfIbTdLight();
            TeclaConfIbTdLightDat_RevVelocidad = new TeclaConfIbTdLight();
            TeclaConfIbTd_Ab_tj = new TeclaConfIbTdLight();
            TabControl1 = new TabControl();
            TabPage1 = new TabPage();
            TeclaConfIbTd_SpeedModeSeed = new TeclaConfIbTdLight();
            TeclaConfIbTdLightDat_FeedBackMax = new TeclaConfIbTdLight();
            TabPage2 = new TabPage();
            TeclaConfIbTdLight19 = new TeclaConfIbTdLight();
            TabControl1.SuspendLayout();
            TabPage1.SuspendLayout();
            TabPage2.SuspendLayout();
            SuspendLayout();
            pictureBox1.Image = (Image)resources.GetObject("pictureBox1.Image");
            pictureBox1.Location = new Point(7, 50);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(1008, 561);
            pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBox1.Visible = false;
            pictureBox1.Click += pictureBox1_Click;
            TeclaConfIbTdLight1.BackColor = Color.FromArgb(255, 255, 192);
            TeclaConfIbTdLight1.Dato = "888";
            TeclaConfIbTdLight1.DatoColor = Color.Black;
            TeclaConfIbTdLight1.DatoFont = new Font("Arial Black", 28f, FontStyle.Bold);
            TeclaConfIbTdLight1.DatoY = 55;
            TeclaConfIbTdLight1.ImageBack0 = (Image)resources.GetObject("TeclaConfIbTdLight1.ImageBack0");
            TeclaConfIbTdLight1.Location = new Point(3, 3);
            TeclaConfIbTdLight1.MargenDatoUnit = 2;
            TeclaConfIbTdLight1.ModeEdit = false;
            TeclaConfIbTdLight1.Name = "TeclaConfIbTdLight1";
            TeclaConfIbTdLight1.Size = new Size(190, 116);
            TeclaConfIbTdLight1.TabIndex = 41;
            TeclaConfIbTdLight1.Title0Color = Color.White;
            TeclaConfIbTdLight1.Title0Font = new Font("Arial Black", 14f, FontStyle.Bold);
            TeclaConfIbTdLight1.Title0Num = 65;
            TeclaConfIbTdLight1.Title0Text = "What Speed";
            TeclaConfIbTdLight1.Title0Y = 12;
            TeclaConfIbTdLight1.Title1Color = Color.White;
            TeclaConfIbTdLight1.Title1Enabled = false;
            TeclaConfIbTdLight1.Title1Font = new Font("Arial Black", 14f, FontStyle.Bold);
            TeclaConfIbTdLight1.Title1Num = -1;
            TeclaConfIbTdLight1.Title1Text = "";
            TeclaConfIbTdLight1.Title1Y = 5;
            TeclaConfIbTdLight1.UnitColor = Color.Black;
            TeclaConfIbTdLight1.UnitFont = new Font("Arial Black", 14f, FontStyle.Bold);
            TeclaConfIbTdLight1.UnitNum = 109;
            TeclaConfIbTdLight1.UnitText = "Km/h";
            TeclaConfIbTdLight1.UnitY = 72;
            TeclaConfIbTdLight1.Click += TecVelocidad;
            TeclaConfIbTd_Seed.BackColor = Color.FromArgb(255, 255, 192);
            TeclaConfIbTd_Seed.Dato = "";
            TeclaConfIbTd_Seed.DatoColor = Color.Black;
            TeclaConfIbTd_Seed.DatoFont = new Font("Arial Black", 28f, FontStyle.Bold);
            TeclaConfIbTd_Seed.DatoY = 55;
            TeclaConfIbTd_Seed.ImageBack0 = (Image)resources.GetObject("TeclaConfIbTd_Seed.ImageBack0");
            TeclaConfIbTd_Seed.ImageIcono0 = (Image)resources.GetObject("TeclaConfIbTd_Seed.ImageIcono0");
            TeclaConfIbTd_Seed.ImageIcono1 = null;
            TeclaConfIbTd_Seed.ImageIconoEnabled = true;
            TeclaConfIbTd_Seed.ImageIconoSelect = false;
            TeclaConfIbTd_Seed.ImageIconoY = 55;
            TeclaConfIbTd_Seed.Location = new Point(211, 624);
            TeclaConfIbTd_Seed.MargenDatoUnit = 2;
            TeclaConfIbTd_Seed.ModeEdit = false;
            TeclaConfIbTd_Seed.Name = "TeclaConfIbTd_Seed";
            TeclaConfIbTd_Seed.Size = new Size(190, 116);
            TeclaConfIbTd_Seed.TabIndex = 45;
            TeclaConfIbTd_Seed.Title0Color = Color.White;
            TeclaConfIbTd_Seed.Title0Font = new Font("Arial Black", 12f, FontStyle.Bold);
            TeclaConfIbTd_Seed.Title0Num = 81;
            TeclaConfIbTd_Seed.Title0Text = "Seed Played";
            TeclaConfIbTd_Seed.Title0Y = 5;
            TeclaConfIbTd_Seed.Title1Color = Color.White;
            TeclaConfIbTd_Seed.Title1Enabled = true;
            TeclaConfIbTd_Seed.Title1Font = new Font("Arial Black", 12f, FontStyle.Bold);
            TeclaConfIbTd_Seed.Title1Num = 82;
            TeclaConfIbTd_Seed.Title1Text = "Let's go";
            TeclaConfIbTd_Seed.Title1Y = 25;
            TeclaConfIbTd_Seed.UnitColor = Color.Black;
            TeclaConfIbTd_Seed.UnitFont = new Font("Arial Black", 14f, FontStyle.Bold);
            TeclaConfIbTd_Seed.UnitNum = -1;
            TeclaConfIbTd_Seed.UnitText = "";
            TeclaConfIbTd_Seed.UnitY = 72;
            TeclaConfIbTd_Seed.Click += TecModoMonitor;
            TeclaConfIbTd_Monitor.BackColor = Color.FromArgb(255, 255, 192);
            TeclaConfIbTd_Monitor.Dato = "";
            TeclaConfIbTd_Monitor.DatoColor = Color.Black;
            TeclaConfIbTd_Monitor.DatoFont = new Font("Arial Black", 28f, FontStyle.Bold);
            TeclaConfIbTd_Monitor.DatoY = 55;
            TeclaConfIbTd_Monitor.ImageBack0 = (Image)resources.GetObject("TeclaConfIbTd_Monitor.ImageBack0");
            TeclaConfIbTd_Monitor.ImageIcono0 = (Image)resources.GetObject("TeclaConfIbTd_Monitor.ImageIcono0");
            TeclaConfIbTd_Monitor.ImageIcono1 = null;
            TeclaConfIbTd_Monitor.ImageIconoEnabled = true;
            TeclaConfIbTd_Monitor.ImageIconoSelect = false;
            TeclaConfIbTd_Monitor.ImageIconoY = 55;
            TeclaConfIbTd_Monitor.Location = new Point(207, 252);
            TeclaConfIbTd_Monitor.MargenDatoUnit = 2;
            TeclaConfIbTd_Monitor.ModeEdit = false;
            TeclaConfIbTd_Monitor.Name = "TeclaConfIbTd_Monitor";
            TeclaConfIbTd_Monitor.Size = new Size(190, 116);
            TeclaConfIbTd_Monitor.TabIndex = 43;
            TeclaConfIbTd_Monitor.Title0Color = Color.White;
            TeclaConfIbTd_Monitor.Title0Font = new Font("Arial Black", 12f, FontStyle.Bold);
            TeclaConfIbTd_Monitor.Title0Num = 79;
            TeclaConfIbTd_Monitor.Title0Text = "Seed Monitor";
            TeclaConfIbTd_Monitor.Title0Y = 5;
            TeclaConfIbTd_Monitor.Title1Color = Color.White;
            TeclaConfIbTd_Monitor.Title1Enabled = true;
            TeclaConfIbTd_Monitor.Title1Font = new Font("Arial Black", 12f, FontStyle.Bold);
            TeclaConfIbTd_Monitor.Title1Num = 80;
            TeclaConfIbTd_Monitor.Title1Text = "Start Finish";
            TeclaConfIbTd_Monitor.Title1Y = 25;
            TeclaConfIbTd_Monitor.UnitColor = Color.Black;
            TeclaConfIbTd_Monitor.UnitFont = new Font("Arial Black", 14f, FontStyle.Bold);
            TeclaConfIbTd_Monitor.UnitNum = -1;
            TeclaConfIbTd_Monitor.UnitText = "";
            TeclaConfIbTd_Monitor.UnitY = 72;
            TeclaConfIbTd_Monitor.Click += TecModoSeed;
            TeclaActivity_.BackColor = Color.FromArgb(255, 255, 192);
            TeclaActivity_.Dato = "";
            TeclaActivity_.DatoColor = Color.Black;
            TeclaActivity_.DatoFont = new Font("Arial Black", 28f, FontStyle.Bold);
            TeclaActivity_.DatoY = 55;
            TeclaActivity_.ImageBack0 = (Image)resources.GetObject("TeclaActivity_.ImageBack0");
            TeclaActivity_.ImageIcono0 = (Image)resources.GetObject("TeclaActivity_.ImageIcono0");
            TeclaActivity_.ImageIcono1 = null;
            TeclaActivity_.ImageIconoEnabled = true;
            TeclaActivity_.ImageIconoSelect = false;
            TeclaActivity_.ImageIconoY = 55;
            TeclaActivity_.Location = new Point(3, 127);
            TeclaActivity_.MargenDatoUnit = 2;
            TeclaActivity_.ModeEdit = false;
            TeclaActivity_.Name = "TeclaActivity_";
            TeclaActivity_.Size = new Size(190, 116);
            TeclaActivity_.TabIndex = 42;
            TeclaActivity_.Title0Color = Color.White;
            TeclaActivity_.Title0Font = new Font("Arial Black", 12f, FontStyle.Bold);
            TeclaActivity_.Title0Num = 77;
            TeclaActivity_.Title0Text = "Seed Used";
            TeclaActivity_.Title0Y = 5;
            TeclaActivity_.Title1Color = Color.White;
            TeclaActivity_.Title1Enabled = true;
            TeclaActivity_.Title1Font = new Font("Arial Black", 12f, FontStyle.Bold);
            TeclaActivity_.Title1Num = 78;
            TeclaActivity_.Title1Text = "This seed";
            TeclaActivity_.Title1Y = 25;
            TeclaActivity_.UnitColor = Color.Black;
            TeclaActivity_.UnitFont = new Font("Arial Black", 14f, FontStyle.Bold);
            TeclaActivity_.UnitNum = -1;
            TeclaActivity_.UnitText = "";
            TeclaActivity_.UnitY = 72;
            TeclaActivity_.Click += TecActivity;
            TeclaAuto_.BackColor = Color.FromArgb(255, 255, 192);
            TeclaAuto_.Dato = "";
            TeclaAuto_.DatoColor = Color.Black;
            TeclaAuto_.DatoFont = new Font("Arial Black", 28f, FontStyle.Bold);
            TeclaAuto_.DatoY = 55;
            TeclaAuto_.ImageBack0 = (Image)resources.GetObject("TeclaAuto_.ImageBack0");
            TeclaAuto_.ImageIcono0 = (Image)resources.GetObject("TeclaAuto_.ImageIcono0");
            TeclaAuto_.ImageIcono1 = null;
            TeclaAuto_.ImageIconoEnabled = true;
            TeclaAuto_.ImageIconoSelect = false;
            TeclaAuto_.ImageIconoY = 55;
            TeclaAuto_.Location = new Point(7, 624);
            TeclaAuto_.MargenDatoUnit = 2;
            TeclaAuto_.ModeEdit = false;
            TeclaAuto_.Name = "TeclaAuto_";
            TeclaAuto_.Size = new Size(190, 116);
            TeclaAuto_.TabIndex = 46;
            TeclaAuto_.Title0Color = Color.White;
            TeclaAuto_.Title0Font = new Font("Arial Black", 12f, FontStyle.Bold);
            TeclaAuto_.Title0Num = 83;
            TeclaAuto_.Title0Text = "Seed Played";
            TeclaAuto_.Title0Y = 5;
            TeclaAuto_.Title1Color = Color.White;
            TeclaAuto_.Title1Enabled = true;
            TeclaAuto_.Title1Font = new Font("Arial Black", 12f, FontStyle.Bold);
            TeclaAuto_.Title1Num = 84;
            TeclaAuto_.Title1Text = "Auto";
            TeclaAuto_.Title1Y = 25;
            TeclaAuto_.UnitColor = Color.Black;
            TeclaAuto_.UnitFont = new Font("Arial Black", 14f, FontStyle.Bold);
            TeclaAuto_.UnitNum = -1;
            TeclaAuto_.UnitText = "";
            TeclaAuto_.UnitY = 72;
            TeclaAuto_.Click += TecModoMonitorConAviso;
            TeclaConfIbTdLight2.BackColor = Color.FromArgb(255, 255, 192);
            TeclaConfIbTdLight2.Dato = "Backwards\r\nautomatics";
            TeclaConfIbTdLight2.DatoColor = Color.Black;
            TeclaConfIbTdLight2.DatoFont = new Font("Arial Black", 24f, FontStyle.Bold);
            TeclaConfIbTdLight2.DatoY = 55;
            TeclaConfIbTdLight2.ImageBack0 = (Image)resources.GetObject("TeclaConfIbTdLight2.ImageBack0");
            TeclaConfIbTdLight2.Location = new Point(3, 252);
            TeclaConfIbTdLight2.MargenDatoUnit = 2;
            TeclaConfIbTdLight2.ModeEdit = false;
            TeclaConfIbTdLight2.Name = "TeclaConfIbTdLight2";
            TeclaConfIbTdLight2.Size = new Size(190, 116);
            TeclaConfIbTdLight2.TabIndex = 48;
            TeclaConfIbTdLight2.Title0Color = Color.White;
            TeclaConfIbTdLight2.Title0Font = new Font("Arial Black", 12f, FontStyle.Bold);
            TeclaConfIbTdLight2.Title0Num = -1;
            TeclaConfIbTdLight2.Title0Text = "Change";
            TeclaConfIbTdLight2.Title0Y = 5;
            TeclaConfIbTdLight2.Title1Color = Color.White;
            TeclaConfIbTdLight2.Title1Enabled = true;
            TeclaConfIbTdLight2.Title1Font = new Font("Arial Black", 12f, FontStyle.Bold);
            TeclaConfIbTdLight2.Title1Num = -1;
            TeclaConfIbTdLight2.Title1Text = "Seed Direccion";
            TeclaConfIbTdLight2.Title1Y = 25;
            TeclaConfIbTdLight2.UnitColor = Color.Black;
            TeclaConfIbTdLight2.UnitFont = new Font("Arial Black", 14f, FontStyle.Bold);
            TeclaConfIbTdLight2.UnitNum = -1;
            TeclaConfIbTdLight2.UnitText = "";
            TeclaConfIbTdLight2.UnitY = 72;
            TeclaConfIbTdLight2.Click += TecIdioma;
            TeclaConfIbTd_PonerActivo.BackColor = Color.FromArgb(255, 255, 192);
            TeclaConfIbTd_PonerActivo.Dato = "";
            TeclaConfIbTd_PonerActivo.DatoColor = Color.Black;
            TeclaConfIbTd_PonerActivo.DatoFont = new Font("Arial Black", 28f, FontStyle.Bold);
            TeclaConfIbTd_PonerActivo.DatoY = 55;
            TeclaConfIbTd_PonerActivo.ImageBack0 = (Image)resources.GetObject("TeclaConfIbTd_PonerActivo.ImageBack0");
            TeclaConfIbTd_PonerActivo.ImageIcono0 = (Image)resources.GetObject("TeclaConfIbTd_PonerActivo.ImageIcono0");
            TeclaConfIbTd_PonerActivo.ImageIcono1 = null;
            TeclaConfIbTd_PonerActivo.ImageIconoEnabled = true;
            TeclaConfIbTd_PonerActivo.ImageIconoSelect = false;
            TeclaConfIbTd_PonerActivo.ImageIconoY = 55;
            TeclaConfIbTd_PonerActivo.Location = new Point(207, 127);
            TeclaConfIbTd_PonerActivo.MargenDatoUnit = 2;
            TeclaConfIbTd_PonerActivo.ModeEdit = false;
            TeclaConfIbTd_PonerActivo.Name = "TeclaConfIbTd_PonerActivo";
            TeclaConfIbTd_PonerActivo.Size = new Size(190, 116);
            TeclaConfIbTd_PonerActivo.TabIndex = 51;
            TeclaConfIbTd_PonerActivo.Title0Color = Color.White;
            TeclaConfIbTd_PonerActivo.Title0Font = new Font("Arial Black", 14f, FontStyle.Bold);
            TeclaConfIbTd_PonerActivo.Title0Num = 110;
            TeclaConfIbTd_PonerActivo.Title0Text = "New Seed";
            TeclaConfIbTd_PonerActivo.Title0Y = 12;
            TeclaConfIbTd_PonerActivo.Title1Color = Color.White;
            TeclaConfIbTd_PonerActivo.Title1Enabled = false;
            TeclaConfIbTd_PonerActivo.Title1Font = new Font("Arial Black", 12f, FontStyle.Bold);
            TeclaConfIbTd_PonerActivo.Title1Num = 102;
            TeclaConfIbTd_PonerActivo.Title1Text = "Protection";
            TeclaConfIbTd_PonerActivo.Title1Y = 25;
            TeclaConfIbTd_PonerActivo.UnitColor = Color.Black;
            TeclaConfIbTd_PonerActivo.UnitFont = new Font("Arial Black", 14f, FontStyle.Bold);
            TeclaConfIbTd_PonerActivo.UnitNum = -1;
            TeclaConfIbTd_PonerActivo.UnitText = "";
            TeclaConfIbTd_PonerActivo.UnitY = 72;
            TeclaConfIbTd_PonerActivo.Click += TecCalibrateMagnet;
            TeclaConfIbTdLight3.BackColor = Color.FromArgb(255, 255, 192);
            TeclaConfIbTdLight3.Dato = "Pilot";
            TeclaConfIbTdLight3.DatoColor = Color.Black;
            TeclaConfIbTdLight3.DatoFont = new Font("Arial Black", 20f, FontStyle.Bold);
            TeclaConfIbTdLight3.DatoY = 60;
            TeclaConfIbTdLight3.ImageBack0 = (Image)resources.GetObject("TeclaConfIbTdLight3.ImageBack0");
            TeclaConfIbTdLight3.Location = new Point(619, 624);
            TeclaConfIbTdLight3.MargenDatoUnit = 2;
            TeclaConfIbTdLight3.ModeEdit = true;
            TeclaConfIbTdLight3.Name = "TeclaConfIbTdLight3";
            TeclaConfIbTdLight3.Size = new Size(190, 116);
            TeclaConfIbTdLight3.TabIndex = 53;
            TeclaConfIbTdLight3.Title0Color = Color.White;
            TeclaConfIbTdLight3.Title0Font = new Font("Arial Black", 12f, FontStyle.Bold);
            TeclaConfIbTdLight3.Title0Num = 85;
            TeclaConfIbTdLight3.Title0Text = "Conditions";
            TeclaConfIbTdLight3.Title0Y = 5;
            TeclaConfIbTdLight3.Title1Color = Color.White;
            TeclaConfIbTdLight3.Title1Enabled = true;
            TeclaConfIbTdLight3.Title1Font = new Font("Arial Black", 12f, FontStyle.Bold);
            TeclaConfIbTdLight3.Title1Num = 86;
            TeclaConfIbTdLight3.Title1Text = "Specials";
            TeclaConfIbTdLight3.Title1Y = 25;
            TeclaConfIbTdLight3.UnitColor = Color.Black;
            TeclaConfIbTdLight3.UnitFont = new Font("Arial Black", 14f, FontStyle.Bold);
            TeclaConfIbTdLight3.UnitNum = -1;
            TeclaConfIbTdLight3.UnitText = "";
            TeclaConfIbTdLight3.UnitY = 72;
            TeclaConfIbTdLight3.Click += TeclaConfIbTdLight3_Click;
            TeclaConfIbTdLight4.BackColor = Color.FromArgb(255, 255, 192);
            TeclaConfIbTdLight4.Dato = "888";
            TeclaConfIbTdLight4.DatoColor = Color.Black;
            TeclaConfIbTdLight4.DatoFont = new Font("Arial Black", 28f, FontStyle.Bold);
            TeclaConfIbTdLight4.DatoY = 55;
            TeclaConfIbTdLight4.ImageBack0 = (Image)resources.GetObject("TeclaConfIbTdLight4.ImageBack0");
            TeclaConfIbTdLight4.Location = new Point(3, 3);
            TeclaConfIbTdLight4.MargenDatoUnit = 2;
            TeclaConfIbTdLight4.ModeEdit = false;
            TeclaConfIbTdLight4.Name = "TeclaConfIbTdLight4";
            TeclaConfIbTdLight4.Size = new Size(190, 116);
            TeclaConfIbTdLight4.TabIndex = 54;
            TeclaConfIbTdLight4.Title0Color = Color.White;
            TeclaConfIbTdLight4.Title0Font = new Font("Arial Black", 14f, FontStyle.Bold);
            TeclaConfIbTdLight4.Title0Num = 145;
            TeclaConfIbTdLight4.Title0Text = "Working Width";
            TeclaConfIbTdLight4.Title0Y = 12;
            TeclaConfIbTdLight4.Title1Color = Color.White;
            TeclaConfIbTdLight4.Title1Enabled = false;
            TeclaConfIbTdLight4.Title1Font = new Font("Arial Black", 14f, FontStyle.Bold);
            TeclaConfIbTdLight4.Title1Num = -1;
            TeclaConfIbTdLight4.Title1Text = "";
            TeclaConfIbTdLight4.Title1Y = 5;
            TeclaConfIbTdLight4.UnitColor = Color.Black;
            TeclaConfIbTdLight4.UnitFont = new Font("Arial Black", 14f, FontStyle.Bold);
            TeclaConfIbTdLight4.UnitNum = 143;
            TeclaConfIbTdLight4.UnitText = "cm";
            TeclaConfIbTdLight4.UnitY = 72;
            TeclaConfIbTdLight4.Click += TecAnchoLabor;
            TeclaConfIbTdLight5.BackColor = Color.FromArgb(255, 255, 192);
            TeclaConfIbTdLight5.Dato = "888";
            TeclaConfIbTdLight5.DatoColor = Color.Black;
            TeclaConfIbTdLight5.DatoFont = new Font("Arial Black", 28f, FontStyle.Bold);
            TeclaConfIbTdLight5.DatoY = 55;
            TeclaConfIbTdLight5.ImageBack0 = (Image)resources.GetObject("TeclaConfIbTdLight5.ImageBack0");
            TeclaConfIbTdLight5.Location = new Point(615, 3);
            TeclaConfIbTdLight5.MargenDatoUnit = 2;
            TeclaConfIbTdLight5.ModeEdit = false;
            TeclaConfIbTdLight5.Name = "TeclaConfIbTdLight5";
            TeclaConfIbTdLight5.Size = new Size(190, 116);
            TeclaConfIbTdLight5.TabIndex = 55;
            TeclaConfIbTdLight5.Title0Color = Color.White;
            TeclaConfIbTdLight5.Title0Font = new Font("Arial Black", 14f, FontStyle.Bold);
            TeclaConfIbTdLight5.Title0Num = 144;
            TeclaConfIbTdLight5.Title0Text = "Max speed";
            TeclaConfIbTdLight5.Title0Y = 12;
            TeclaConfIbTdLight5.Title1Color = Color.White;
            TeclaConfIbTdLight5.Title1Enabled = false;
            TeclaConfIbTdLight5.Title1Font = new Font("Arial Black", 14f, FontStyle.Bold);
            TeclaConfIbTdLight5.Title1Num = -1;
            TeclaConfIbTdLight5.Title1Text = "";
            TeclaConfIbTdLight5.Title1Y = 5;
            TeclaConfIbTdLight5.UnitColor = Color.Black;
            TeclaConfIbTdLight5.UnitFont = new Font("Arial Black", 14f, FontStyle.Bold);
            TeclaConfIbTdLight5.UnitNum = 124;
            TeclaConfIbTdLight5.UnitText = "Km/h";
            TeclaConfIbTdLight5.UnitY = 72;
            TeclaConfIbTdLight5.Click += TecLimVelocidad;
            TeclaConfIbTdLight10.BackColor = Color.FromArgb(255, 255, 192);
            TeclaConfIbTdLight10.Dato = "";
            TeclaConfIbTdLight10.DatoColor = Color.Black;
            TeclaConfIbTdLight10.DatoFont = new Font("Arial Black", 28f, FontStyle.Bold);
            TeclaConfIbTdLight10.DatoY = 55;
            TeclaConfIbTdLight10.ImageBack0 = (Image)resources.GetObject("TeclaConfIbTdLight10.ImageBack0");
            TeclaConfIbTdLight10.Location = new Point(411, 127);
            TeclaConfIbTdLight10.MargenDatoUnit = 2;
            TeclaConfIbTdLight10.ModeEdit = false;
            TeclaConfIbTdLight10.Name = "TeclaConfIbTdLight10";
            TeclaConfIbTdLight10.Size = new Size(190, 116);
            TeclaConfIbTdLight10.TabIndex = 151;
            TeclaConfIbTdLight10.Title0Color = Color.White;
            TeclaConfIbTdLight10.Title0Font = new Font("Arial Black", 12f, FontStyle.Bold);
            TeclaConfIbTdLight10.Title0Num = 472;
            TeclaConfIbTdLight10.Title0Text = "Under analyse";
            TeclaConfIbTdLight10.Title0Y = 5;
            TeclaConfIbTdLight10.Title1Color = Color.White;
            TeclaConfIbTdLight10.Title1Enabled = true;
            TeclaConfIbTdLight10.Title1Font = new Font("Arial Black", 12f, FontStyle.Bold);
            TeclaConfIbTdLight10.Title1Num = 470;
            TeclaConfIbTdLight10.Title1Text = "Play/Stop";
            TeclaConfIbTdLight10.Title1Y = 25;
            TeclaConfIbTdLight10.UnitColor = Color.Black;
            TeclaConfIbTdLight10.UnitFont = new Font("Arial Black", 14f, FontStyle.Bold);
            TeclaConfIbTdLight10.UnitNum = -1;
            TeclaConfIbTdLight10.UnitText = "";
            TeclaConfIbTdLight10.UnitY = 72;
            TeclaConfIbTdLight10.Click += TecCopyConf;
            TeclaConfIbTdLight18.BackColor = Color.FromArgb(255, 255, 192);
            TeclaConfIbTdLight18.Dato = "";
            TeclaConfIbTdLight18.DatoColor = Color.Black;
            TeclaConfIbTdLight18.DatoFont = new Font("Arial Black", 28f, FontStyle.Bold);
            TeclaConfIbTdLight18.DatoY = 55;
            TeclaConfIbTdLight18.ImageBack0 = (Image)resources.GetObject("TeclaConfIbTdLight18.ImageBack0");
            TeclaConfIbTdLight18.Location = new Point(3, 125);
            TeclaConfIbTdLight18.MargenDatoUnit = 2;
            TeclaConfIbTdLight18.ModeEdit = false;
            TeclaConfIbTdLight18.Name = "TeclaConfIbTdLight18";
            TeclaConfIbTdLight18.Size = new Size(190, 116);
            TeclaConfIbTdLight18.TabIndex = 61;
            TeclaConfIbTdLight18.Title0Color = Color.White;
            TeclaConfIbTdLight18.Title0Font = new Font("Arial Black", 12f, FontStyle.Bold);
            TeclaConfIbTdLight18.Title0Num = 153;
            TeclaConfIbTdLight18.Title0Text = "Copy settings";
            TeclaConfIbTdLight18.Title0Y = 5;
            TeclaConfIbTdLight18.Title1Color = Color.White;
            TeclaConfIbTdLight18.Title1Enabled = true;
            TeclaConfIbTdLight18.Title1Font = new Font("Arial Black", 12f, FontStyle.Bold);
            TeclaConfIbTdLight18.Title1Num = 154;
            TeclaConfIbTdLight18.Title1Text = "between lines";
            TeclaConfIbTdLight18.Title1Y = 25;
            TeclaConfIbTdLight18.UnitColor = Color.Black;
            TeclaConfIbTdLight18.UnitFont = new Font("Arial Black", 14f, FontStyle.Bold);
            TeclaConfIbTdLight18.UnitNum = -1;
            TeclaConfIbTdLight18.UnitText = "";
            TeclaConfIbTdLight18.UnitY = 72;
            TeclaConfIbTdLight18.Click += TecSeleccionSemilla;
            TeclaConfIbTdLight_Idioma.BackColor = Color.FromArgb(255, 255, 192);
            TeclaConfIbTdLight_Idioma.Dato = "Language";
            TeclaConfIbTdLight_Idioma.DatoColor = Color.Black;
            TeclaConfIbTdLight_Idioma.DatoFont = new Font("Arial Black", 30f, FontStyle.Bold);
            TeclaConfIbTdLight_Idioma.DatoY = 55;
            TeclaConfIbTdLight_Idioma.ForeColor = Color.Red;
            TeclaConfIbTdLight_Idioma.ImageBack0 = (Image)resources.GetObject("TeclaConfIbTdLight_Idioma.ImageBack0");
            TeclaConfIbTdLight_Idioma.Location = new Point(819, 3);
            TeclaConfIbTdLight_Idioma.MargenDatoUnit = 10;
            TeclaConfIbTdLight_Idioma.ModeEdit = false;
            TeclaConfIbTdLight_Idioma.Name = "TeclaConfIbTdLight_Idioma";
            TeclaConfIbTdLight_Idioma.Size = new Size(190, 116);
            TeclaConfIbTdLight_Idioma.TabIndex = 123;
            TeclaConfIbTdLight_Idioma.Title0Color = Color.White;
            TeclaConfIbTdLight_Idioma.Title0Font = new Font("Arial Black", 12f, FontStyle.Bold);
            TeclaConfIbTdLight_Idioma.Title0Num = 334;
            TeclaConfIbTdLight_Idioma.Title0Text = "Selecct Language";
            TeclaConfIbTdLight_Idioma.Title0Y = 5;
            TeclaConfIbTdLight_Idioma.Title1Color = Color.White;
            TeclaConfIbTdLight_Idioma.Title1Enabled = true;
            TeclaConfIbTdLight_Idioma.Title1Font = new Font("Arial Black", 12f, FontStyle.Bold);
            TeclaConfIbTdLight_Idioma.Title1Num = 335;
            TeclaConfIbTdLight_Idioma.Title1Text = "French/English";
            TeclaConfIbTdLight_Idioma.Title1Y = 25;
            TeclaConfIbTdLight_Idioma.UnitColor = Color.Black;
            TeclaConfIbTdLight_Idioma.UnitFont = new Font("Arial Black", 14f, FontStyle.Bold);
            TeclaConfIbTdLight_Idioma.UnitNum = -1;
            TeclaConfIbTdLight_Idioma.UnitText = "";
            TeclaConfIbTdLight_Idioma.UnitY = 72;
            TeclaConfIbTdLight_Idioma.Click += TecPlayStop;
            TeclaConfIbTdLight_Calibration.BackColor = Color.FromArgb(255, 255, 192);
            TeclaConfIbTdLight_Calibration.Dato = "";
            TeclaConfIbTdLight_Calibration.DatoColor = Color.Black;
            TeclaConfIbTdLight_Calibration.DatoFont = new Font("Arial Black", 28f, FontStyle.Bold);
            TeclaConfIbTdLight_Calibration.DatoY = 55;
            TeclaConfIbTdLight_Calibration.ImageBack0 = (Image)resources.GetObject("TeclaConfIbTdLight_Calibration.ImageBack0");
            TeclaConfIbTdLight_Calibration.Location = new Point(411, 448);
            TeclaConfIbTdLight_Calibration.MargenDatoUnit = 2;
            TeclaConfIbTdLight_Calibration.ModeEdit = false;
            TeclaConfIbTdLight_Calibration.Name = "TeclaConfIbTdLight_Calibration";
            TeclaConfIbTdLight_Calibration.Size = new Size(190, 116);
            TeclaConfIbTdLight_Calibration.TabIndex = 122;
            TeclaConfIbTdLight_Calibration.Title0Color = Color.White;
            TeclaConfIbTdLight_Calibration.Title0Font = new Font("Arial Black", 12f, FontStyle.Bold);
            TeclaConfIbTdLight_Calibration.Title0Num = 333;
            TeclaConfIbTdLight_Calibration.Title0Text = "Setup servo";
            TeclaConfIbTdLight_Calibration.Title0Y = 5;
            TeclaConfIbTdLight_Calibration.Title1Color = Color.White;
            TeclaConfIbTdLight_Calibration.Title1Enabled = true;
            TeclaConfIbTdLight_Calibration.Title1Font = new Font("Arial Black", 12f, FontStyle.Bold);
            TeclaConfIbTdLight_Calibration.Title1Num = 289;
            TeclaConfIbTdLight_Calibration.Title1Text = "11 Setup";
            TeclaConfIbTdLight_Calibration.Title1Y = 25;
            TeclaConfIbTdLight_Calibration.UnitColor = Color.Black;
            TeclaConfIbTdLight_Calibration.UnitFont = new Font("Arial Black", 14f, FontStyle.Bold);
            TeclaConfIbTdLight_Calibration.UnitNum = -1;
            TeclaConfIbTdLight_Calibration.UnitText = "";
            TeclaConfIbTdLight_Calibration.UnitY = 72;
            TeclaConfIbTdLight_Calibration.Click += TecAuto;
            TeclaConfIbTdLightMotorSP0_Calibration.BackColor = Color.FromArgb(255, 255, 192);
            TeclaConfIbTdLightMotorSP0_Calibration.Dato = "";
            TeclaConfIbTdLightMotorSP0_Calibration.DatoColor = Color.Black;
            TeclaConfIbTdLightMotorSP0_Calibration.DatoFont = new Font("Arial Black", 28f, FontStyle.Bold);
            TeclaConfIbTdLightMotorSP0_Calibration.DatoY = 55;
            TeclaConfIbTdLightMotorSP0_Calibration.ImageBack0 = (Image)resources.GetObject("TeclaConfIbTdLightMotorSP0_Calibration.ImageBack0");
            TeclaConfIbTdLightMotorSP0_Calibration.Location = new Point(3, 448);
            TeclaConfIbTdLightMotorSP0_Calibration.MargenDatoUnit = 2;
            TeclaConfIbTdLightMotorSP0_Calibration.ModeEdit = false;
            TeclaConfIbTdLightMotorSP0_Calibration.Name = "TeclaConfIbTdLightMotorSP0_Calibration";
            TeclaConfIbTdLightMotorSP0_Calibration.Size = new Size(190, 116);
            TeclaConfIbTdLightMotorSP0_Calibration.TabIndex = 121;
            TeclaConfIbTdLightMotorSP0_Calibration.Title0Color = Color.White;
            TeclaConfIbTdLightMotorSP0_Calibration.Title0Font = new Font("Arial Black", 12f, FontStyle.Bold);
            TeclaConfIbTdLightMotorSP0_Calibration.Title0Num = 322;
            TeclaConfIbTdLightMotorSP0_Calibration.Title0Text = "Setup actuator";
            TeclaConfIbTdLightMotorSP0_Calibration.Title0Y = 5;
            TeclaConfIbTdLightMotorSP0_Calibration.Title1Color = Color.White;
            TeclaConfIbTdLightMotorSP0_Calibration.Title1Enabled = true;
            TeclaConfIbTdLightMotorSP0_Calibration.Title1Font = new Font("Arial Black", 12f, FontStyle.Bold);
            TeclaConfIbTdLightMotorSP0_Calibration.Title1Num = 289;
            TeclaConfIbTdLightMotorSP0_Calibration.Title1Text = "11 Setup";
            TeclaConfIbTdLightMotorSP0_Calibration.Title1Y = 25;
            TeclaConfIbTdLightMotorSP0_Calibration.UnitColor = Color.Black;
            TeclaConfIbTdLightMotorSP0_Calibration.UnitFont = new Font("Arial Black", 14f, FontStyle.Bold);
            TeclaConfIbTdLightMotorSP0_Calibration.UnitNum = -1;
            TeclaConfIbTdLightMotorSP0_Calibration.UnitText = "";
            TeclaConfIbTdLightMotorSP0_Calibration.UnitY = 72;
            TeclaConfIbTdLightMotorSP0_Calibration.Click += TecCalibrateMotor;
            TeclaConfIbTdLight_Sensibility.BackColor = Color.FromArgb(255, 255, 192);
            TeclaConfIbTdLight_Sensibility.Dato = "srt";
            TeclaConfIbTdLight_Sensibility.DatoColor = Color.Black;
            TeclaConfIbTdLight_Sensibility.DatoFont = new Font("Arial Black", 24f, FontStyle.Bold);
            TeclaConfIbTdLight_Sensibility.DatoY = 55;
            TeclaConfIbTdLight_Sensibility.ForeColor = Color.Red;
            TeclaConfIbTdLight_Sensibility.ImageBack0 = (Image)resources.GetObject("TeclaConfIbTdLight_Sensibility.ImageBack0");
            TeclaConfIbTdLight_Sensibility.Location = new Point(207, 3);
            TeclaConfIbTdLight_Sensibility.MargenDatoUnit = 10;
            TeclaConfIbTdLight_Sensibility.ModeEdit = false;
            TeclaConfIbTdLight_Sensibility.Name = "TeclaConfIbTdLight_Sensibility";
            TeclaConfIbTdLight_Sensibility.Size = new Size(190, 116);
            TeclaConfIbTdLight_Sensibility.TabIndex = 120;
            TeclaConfIbTdLight_Sensibility.Title0Color = Color.White;
            TeclaConfIbTdLight_Sensibility.Title0Font = new Font("Arial Black", 12f, FontStyle.Bold);
            TeclaConfIbTdLight_Sensibility.Title0Num = 319;
            TeclaConfIbTdLight_Sensibility.Title0Text = "Sensibility";
            TeclaConfIbTdLight_Sensibility.Title0Y = 5;
            TeclaConfIbTdLight_Sensibility.Title1Color = Color.White;
            TeclaConfIbTdLight_Sensibility.Title1Enabled = true;
            TeclaConfIbTdLight_Sensibility.Title1Font = new Font("Arial Black", 12f, FontStyle.Bold);
            TeclaConfIbTdLight_Sensibility.Title1Num = 72;
            TeclaConfIbTdLight_Sensibility.Title1Text = "Mode";
            TeclaConfIbTdLight_Sensibility.Title1Y = 25;
            TeclaConfIbTdLight_Sensibility.UnitColor = Color.Black;
            TeclaConfIbTdLight_Sensibility.UnitFont = new Font("Arial Black", 14f, FontStyle.Bold);
            TeclaConfIbTdLight_Sensibility.UnitNum = -1;
            TeclaConfIbTdLight_Sensibility.UnitText = "";
            TeclaConfIbTdLight_Sensibility.UnitY = 72;
            TeclaConfIbTdLight_Sensibility.Click += TeclaConfIbTd_SensibilityTheBoard_Click;
            TeclaConfIbTdLightDat_Semilla.BackColor = Color.FromArgb(255, 255, 192);
            TeclaConfIbTdLightDat_Semilla.Dato = "";
            TeclaConfIbTdLightDat_Semilla.DatoColor = Color.Black;
            TeclaConfIbTdLightDat_Semilla.DatoFont = new Font("Arial Black", 28f, FontStyle.Bold);
            TeclaConfIbTdLightDat_Semilla.DatoY = 55;
            TeclaConfIbTdLightDat_Semilla.ImageBack0 = (Image)resources.GetObject("TeclaConfIbTdLightDat_Semilla.ImageBack0");
            TeclaConfIbTdLightDat_Semilla.Location = new Point(207, 448);
            TeclaConfIbTdLightDat_Semilla.MargenDatoUnit = 2;
            TeclaConfIbTdLightDat_Semilla.ModeEdit = false;
            TeclaConfIbTdLightDat_Semilla.Name = "TeclaConfIbTdLightDat_Semilla";
            TeclaConfIbTdLightDat_Semilla.Size = new Size(190, 116);
            TeclaConfIbTdLightDat_Semilla.TabIndex = 119;
            TeclaConfIbTdLightDat_Semilla.Title0Color = Color.White;
            TeclaConfIbTdLightDat_Semilla.Title0Font = new Font("Arial Black", 12f, FontStyle.Bold);
            TeclaConfIbTdLightDat_Semilla.Title0Num = 85;
            TeclaConfIbTdLightDat_Semilla.Title0Text = "Conditions";
            TeclaConfIbTdLightDat_Semilla.Title0Y = 5;
            TeclaConfIbTdLightDat_Semilla.Title1Color = Color.White;
            TeclaConfIbTdLightDat_Semilla.Title1Enabled = true;
            TeclaConfIbTdLightDat_Semilla.Title1Font = new Font("Arial Black", 12f, FontStyle.Bold);
            TeclaConfIbTdLightDat_Semilla.Title1Num = 289;
            TeclaConfIbTdLightDat_Semilla.Title1Text = "11 Setup";
            TeclaConfIbTdLightDat_Semilla.Title1Y = 25;
            TeclaConfIbTdLightDat_Semilla.UnitColor = Color.Black;
            TeclaConfIbTdLightDat_Semilla.UnitFont = new Font("Arial Black", 14f, FontStyle.Bold);
            TeclaConfIbTdLightDat_Semilla.UnitNum = -1;
            TeclaConfIbTdLightDat_Semilla.UnitText = "";
            TeclaConfIbTdLightDat_Semilla.UnitY = 72;
            TeclaConfIbTdLightDat_Semilla.Click += TecVersiones;
            TeclaConfIbTdLightDat_Tolerancia.BackColor = Color.FromArgb(255, 255, 192);
            TeclaConfIbTdLightDat_Tolerancia.Dato = "";
            TeclaConfIbTdLightDat_Tolerancia.DatoColor = Color.Black;
            TeclaConfIbTdLightDat_Tolerancia.DatoFont = new Font("Arial Black", 28f, FontStyle.Bold);
            TeclaConfIbTdLightDat_Tolerancia.DatoY = 55;
            TeclaConfIbTdLightDat_Tolerancia.ImageBack0 = (Image)resources.GetObject("TeclaConfIbTdLightDat_Tolerancia.ImageBack0");
            TeclaConfIbTdLightDat_Tolerancia.Location = new Point(615, 448);
            TeclaConfIbTdLightDat_Tolerancia.MargenDatoUnit = 2;
            TeclaConfIbTdLightDat_Tolerancia.ModeEdit = false;
            TeclaConfIbTdLightDat_Tolerancia.Name = "TeclaConfIbTdLightDat_Tolerancia";
            TeclaConfIbTdLightDat_Tolerancia.Size = new Size(190, 116);
            TeclaConfIbTdLightDat_Tolerancia.TabIndex = 118;
            TeclaConfIbTdLightDat_Tolerancia.Title0Color = Color.White;
            TeclaConfIbTdLightDat_Tolerancia.Title0Font = new Font("Arial Black", 12f, FontStyle.Bold);
            TeclaConfIbTdLightDat_Tolerancia.Title0Num = 80;
            TeclaConfIbTdLightDat_Tolerancia.Title0Text = "Seed Played";
            TeclaConfIbTdLightDat_Tolerancia.Title0Y = 5;
            TeclaConfIbTdLightDat_Tolerancia.Title1Color = Color.White;
            TeclaConfIbTdLightDat_Tolerancia.Title1Enabled = true;
            TeclaConfIbTdLightDat_Tolerancia.Title1Font = new Font("Arial Black", 12f, FontStyle.Bold);
            TeclaConfIbTdLightDat_Tolerancia.Title1Num = 208;
            TeclaConfIbTdLightDat_Tolerancia.Title1Text = "Value span";
            TeclaConfIbTdLightDat_Tolerancia.Title1Y = 25;
            TeclaConfIbTdLightDat_Tolerancia.UnitColor = Color.Black;
            TeclaConfIbTdLightDat_Tolerancia.UnitFont = new Font("Arial Black", 14f, FontStyle.Bold);
            TeclaConfIbTdLightDat_Tolerancia.UnitNum = -1;
            TeclaConfIbTdLightDat_Tolerancia.UnitText = "";
            TeclaConfIbTdLightDat_Tolerancia.UnitY = 72;
            TeclaConfIbTdLightDat_Tolerancia.Click += TecCheckFeedback;
            TeclaConfIbTdLight34.BackColor = Color.FromArgb(255, 255, 192);
            TeclaConfIbTdLight34.Dato = "";
            TeclaConfIbTdLight34.DatoColor = Color.Black;
            TeclaConfIbTdLight34.DatoFont = new Font("Arial Black", 28f, FontStyle.Bold);
            TeclaConfIbTdLight34.DatoY = 55;
            TeclaConfIbTdLight34.ImageBack0 = (Image)resources.GetObject("TeclaConfIbTdLight34.ImageBack0");
            TeclaConfIbTdLight34.Location = new Point(819, 448);
            TeclaConfIbTdLight34.MargenDatoUnit = 2;
            TeclaConfIbTdLight34.ModeEdit = false;
            TeclaConfIbTdLight34.Name = "TeclaConfIbTdLight34";
            TeclaConfIbTdLight34.Size = new Size(190, 116);
            TeclaConfIbTdLight34.TabIndex = 108;
            TeclaConfIbTdLight34.Title0Color = Color.White;
            TeclaConfIbTdLight34.Title0Font = new Font("Arial Black", 12f, FontStyle.Bold);
            TeclaConfIbTdLight34.Title0Num = 195;
            TeclaConfIbTdLight34.Title0Text = "Under analyse";
            TeclaConfIbTdLight34.Title0Y = 5;
            TeclaConfIbTdLight34.Title1Color = Color.White;
            TeclaConfIbTdLight34.Title1Enabled = true;
            TeclaConfIbTdLight34.Title1Font = new Font("Arial Black", 12f, FontStyle.Bold);
            TeclaConfIbTdLight34.Title1Num = 196;
            TeclaConfIbTdLight34.Title1Text = "8";
            TeclaConfIbTdLight34.Title1Y = 25;
            TeclaConfIbTdLight34.UnitColor = Color.Black;
            TeclaConfIbTdLight34.UnitFont = new Font("Arial Black", 14f, FontStyle.Bold);
            TeclaConfIbTdLight34.UnitNum = -1;
            TeclaConfIbTdLight34.UnitText = "";
            TeclaConfIbTdLight34.UnitY = 72;
            TeclaConfIbTdLight34.Click += TecCheckView;
            Tecla_Tolerancia.BackColor = Color.FromArgb(255, 255, 192);
            Tecla_Tolerancia.Dato = "888";
            Tecla_Tolerancia.DatoColor = Color.Black;
            Tecla_Tolerancia.DatoFont = new Font("Arial Black", 28f, FontStyle.Bold);
            Tecla_Tolerancia.DatoY = 55;
            Tecla_Tolerancia.ImageBack0 = (Image)resources.GetObject("Tecla_Tolerancia.ImageBack0");
            Tecla_Tolerancia.Location = new Point(411, 3);
            Tecla_Tolerancia.MargenDatoUnit = 2;
            Tecla_Tolerancia.ModeEdit = false;
            Tecla_Tolerancia.Name = "Tecla_Tolerancia";
            Tecla_Tolerancia.Size = new Size(190, 116);
            Tecla_Tolerancia.TabIndex = 59;
            Tecla_Tolerancia.Title0Color = Color.White;
            Tecla_Tolerancia.Title0Font = new Font("Arial Black", 14f, FontStyle.Bold);
            Tecla_Tolerancia.Title0Num = 146;
            Tecla_Tolerancia.Title0Text = "OVERLAP";
            Tecla_Tolerancia.Title0Y = 12;
            Tecla_Tolerancia.Title1Color = Color.White;
            Tecla_Tolerancia.Title1Enabled = false;
            Tecla_Tolerancia.Title1Font = new Font("Arial Black", 14f, FontStyle.Bold);
            Tecla_Tolerancia.Title1Num = -1;
            Tecla_Tolerancia.Title1Text = "";
            Tecla_Tolerancia.Title1Y = 5;
            Tecla_Tolerancia.UnitColor = Color.Black;
            Tecla_Tolerancia.UnitFont = new Font("Arial Black", 14f, FontStyle.Bold);
            Tecla_Tolerancia.UnitNum = -1;
            Tecla_Tolerancia.UnitText = "cm";
            Tecla_Tolerancia.UnitY = 72;
            Tecla_Tolerancia.Click += TecTolerancia;
            TeclaConfIbTdLightDat_RevVelocidad.BackColor = Color.FromArgb(255, 255, 192);
            TeclaConfIbTdLightDat_RevVelocidad.Dato = "Setup";
            TeclaConfIbTdLightDat_RevVelocidad.DatoColor = Color.Black;
            TeclaConfIbTdLightDat_RevVelocidad.DatoFont = new Font("Arial Black", 24f, FontStyle.Bold);
            TeclaConfIbTdLightDat_RevVelocidad.DatoY = 55;
            TeclaConfIbTdLightDat_RevVelocidad.ImageBack0 = (Image)resources.GetObject("TeclaConfIbTdLightDat_RevVelocidad.ImageBack0");
            TeclaConfIbTdLightDat_RevVelocidad.Location = new Point(411, 5);
            TeclaConfIbTdLightDat_RevVelocidad.MargenDatoUnit = 10;
            TeclaConfIbTdLightDat_RevVelocidad.ModeEdit = false;
            TeclaConfIbTdLightDat_RevVelocidad.Name = "TeclaConfIbTdLightDat_RevVelocidad";
            TeclaConfIbTdLightDat_RevVelocidad.Size = new Size(190, 116);
            TeclaConfIbTdLightDat_RevVelocidad.TabIndex = 148;
            TeclaConfIbTdLightDat_RevVelocidad.Title0Color = Color.White;
            TeclaConfIbTdLightDat_RevVelocidad.Title0Font = new Font("Arial Black", 12f, FontStyle.Bold);
            TeclaConfIbTdLightDat_RevVelocidad.Title0Num = 72;
            TeclaConfIbTdLightDat_RevVelocidad.Title0Text = "Mode";
            TeclaConfIbTdLightDat_RevVelocidad.Title0Y = 5;
            TeclaConfIbTdLightDat_RevVelocidad.Title1Color = Color.White;
            TeclaConfIbTdLightDat_RevVelocidad.Title1Enabled = true;
            TeclaConfIbTdLightDat_RevVelocidad.Title1Font = new Font("Arial Black", 12f, FontStyle.Bold);
            TeclaConfIbTdLightDat_RevVelocidad.Title1Num = -1;
            TeclaConfIbTdLightDat_RevVelocidad.Title1Text = "";
            TeclaConfIbTdLightDat_RevVelocidad.Title1Y = 25;
            TeclaConfIbTdLightDat_RevVelocidad.UnitColor = Color.Black;
            TeclaConfIbTdLightDat_RevVelocidad.UnitFont = new Font("Arial Black", 14f, FontStyle.Bold);
            TeclaConfIbTdLightDat_RevVelocidad.UnitNum = -1;
            TeclaConfIbTdLightDat_RevVelocidad.UnitText = "";
            TeclaConfIbTdLightDat_RevVelocidad.UnitY = 80;
            TeclaConfIbTdLightDat_RevVelocidad.MouseDown += TecPonerActivo;
            TeclaConfIbTd_Ab_tj.BackColor = Color.FromArgb(255, 255, 192);
            TeclaConfIbTd_Ab_tj.Dato = "Conduit";
            TeclaConfIbTd_Ab_tj.DatoColor = Color.Black;
            TeclaConfIbTd_Ab_tj.DatoFont = new Font("Arial Black", 16f, FontStyle.Bold);
            TeclaConfIbTd_Ab_tj.DatoY = 65;
            TeclaConfIbTd_Ab_tj.ImageBack0 = (Image)resources.GetObject("TeclaConfIbTd_Ab_tj.ImageBack0");
            TeclaConfIbTd_Ab_tj.Location = new Point(207, 5);
            TeclaConfIbTd_Ab_tj.MargenDatoUnit = 1;
            TeclaConfIbTd_Ab_tj.ModeEdit = false;
            TeclaConfIbTd_Ab_tj.Name = "TeclaConfIbTd_Ab_tj";
            TeclaConfIbTd_Ab_tj.Size = new Size(190, 116);
            TeclaConfIbTd_Ab_tj.TabIndex = 63;
            TeclaConfIbTd_Ab_tj.Title0Color = Color.White;
            TeclaConfIbTd_Ab_tj.Title0Font = new Font("Arial Black", 12f, FontStyle.Bold);
            TeclaConfIbTd_Ab_tj.Title0Num = 220;
            TeclaConfIbTd_Ab_tj.Title0Text = "Seed Section";
            TeclaConfIbTd_Ab_tj.Title0Y = 5;
            TeclaConfIbTd_Ab_tj.Title1Color = Color.White;
            TeclaConfIbTd_Ab_tj.Title1Enabled = true;
            TeclaConfIbTd_Ab_tj.Title1Font = new Font("Arial Black", 12f, FontStyle.Bold);
            TeclaConfIbTd_Ab_tj.Title1Num = 13;
            TeclaConfIbTd_Ab_tj.Title1Text = "Properties";
            TeclaConfIbTd_Ab_tj.Title1Y = 25;
            TeclaConfIbTd_Ab_tj.UnitColor = Color.Black;
            TeclaConfIbTd_Ab_tj.UnitFont = new Font("Arial Black", 14f, FontStyle.Bold);
            TeclaConfIbTd_Ab_tj.UnitNum = -1;
            TeclaConfIbTd_Ab_tj.UnitText = "";
            TeclaConfIbTd_Ab_tj.UnitY = 72;
            TeclaConfIbTd_Ab_tj.Click += TecSetVelocida;
            TabControl1.Controls.Add(TabPage1);
            TabControl1.Controls.Add(TabPage2);
            TabControl1.Dock = DockStyle.Top;
            TabControl1.Font = new Font("Arial Black", 20f, FontStyle.Bold);
            TabControl1.Location = new Point(0, 0);
            TabControl1.Name = "TabControl1";
            TabControl1.SelectedIndex = 0;
            TabControl1.Size = new Size(1022, 618);
            TabControl1.TabIndex = 152;
            TabPage1.BackColor = Color.Navy;
            TabPage1.Controls.Add(TeclaConfIbTd_SpeedModeSeed);
            TabPage1.Controls.Add(TeclaConfIbTdLightDat_FeedBackMax);
            TabPage1.Controls.Add(TeclaConfIbTdLight1);
            TabPage1.Controls.Add(TeclaActivity_);
            TabPage1.Controls.Add(TeclaConfIbTdLight2);
            TabPage1.Controls.Add(TeclaConfIbTdLight10);
            TabPage1.Controls.Add(TeclaConfIbTd_Monitor);
            TabPage1.Controls.Add(TeclaConfIbTdLightDat_RevVelocidad);
            TabPage1.Controls.Add(TeclaConfIbTd_PonerActivo);
            TabPage1.Controls.Add(TeclaConfIbTd_Ab_tj);
            TabPage1.Location = new Point(4, 47);
            TabPage1.Name = "TabPage1";
            TabPage1.Size = new Size(1014, 567);
            TabPage1.Text = "1";
            TeclaConfIbTd_SpeedModeSeed.BackColor = Color.FromArgb(255, 255, 192);
            TeclaConfIbTd_SpeedModeSeed.Dato = "";
            TeclaConfIbTd_SpeedModeSeed.DatoColor = Color.Black;
            TeclaConfIbTd_SpeedModeSeed.DatoFont = new Font("Arial Black", 24f, FontStyle.Bold);
            TeclaConfIbTd_SpeedModeSeed.DatoY = 55;
            TeclaConfIbTd_SpeedModeSeed.ImageBack0 = (Image)resources.GetObject("TeclaConfIbTd_SpeedModeSeed.ImageBack0");
            TeclaConfIbTd_SpeedModeSeed.Location = new Point(615, 5);
            TeclaConfIbTd_SpeedModeSeed.MargenDatoUnit = 10;
            TeclaConfIbTd_SpeedModeSeed.ModeEdit = false;
            TeclaConfIbTd_SpeedModeSeed.Name = "TeclaConfIbTd_SpeedModeSeed";
            TeclaConfIbTd_SpeedModeSeed.Size = new Size(190, 116);
            TeclaConfIbTd_SpeedModeSeed.TabIndex = 155;
            TeclaConfIbTd_SpeedModeSeed.Title0Color = Color.White;
            TeclaConfIbTd_SpeedModeSeed.Title0Font = new Font("Arial Black", 12f, FontStyle.Bold);
            TeclaConfIbTd_SpeedModeSeed.Title0Num = -1;
            TeclaConfIbTd_SpeedModeSeed.Title0Text = "Speed";
            TeclaConfIbTd_SpeedModeSeed.Title0Y = 5;
            TeclaConfIbTd_SpeedModeSeed.Title1Color = Color.White;
            TeclaConfIbTd_SpeedModeSeed.Title1Enabled = true;
            TeclaConfIbTd_SpeedModeSeed.Title1Font = new Font("Arial Black", 12f, FontStyle.Bold);
            TeclaConfIbTd_SpeedModeSeed.Title1Num = -1;
            TeclaConfIbTd_SpeedModeSeed.Title1Text = "Speed mode";
            TeclaConfIbTd_SpeedModeSeed.Title1Y = 25;
            TeclaConfIbTd_SpeedModeSeed.UnitColor = Color.Black;
            TeclaConfIbTd_SpeedModeSeed.UnitFont = new Font("Arial Black", 14f, FontStyle.Bold);
            TeclaConfIbTd_SpeedModeSeed.UnitNum = -1;
            TeclaConfIbTd_SpeedModeSeed.UnitText = "";
            TeclaConfIbTd_SpeedModeSeed.UnitY = 80;
            TeclaConfIbTd_SpeedModeSeed.Click += TecModoCalkita;
            TeclaConfIbTdLightDat_FeedBackMax.BackColor = Color.FromArgb(255, 255, 192);
            TeclaConfIbTdLightDat_FeedBackMax.Dato = "";
            TeclaConfIbTdLightDat_FeedBackMax.DatoColor = Color.Black;
            TeclaConfIbTdLightDat_FeedBackMax.DatoFont = new Font("Arial Black", 28f, FontStyle.Bold);
            TeclaConfIbTdLightDat_FeedBackMax.DatoY = 55;
            TeclaConfIbTdLightDat_FeedBackMax.ImageBack0 = (Image)resources.GetObject("TeclaConfIbTdLightDat_FeedBackMax.ImageBack0");
            TeclaConfIbTdLightDat_FeedBackMax.Location = new Point(411, 252);
            TeclaConfIbTdLightDat_FeedBackMax.MargenDatoUnit = 2;
            TeclaConfIbTdLightDat_FeedBackMax.ModeEdit = false;
            TeclaConfIbTdLightDat_FeedBackMax.Name = "TeclaConfIbTdLightDat_FeedBackMax";
            TeclaConfIbTdLightDat_FeedBackMax.Size = new Size(190, 116);
            TeclaConfIbTdLightDat_FeedBackMax.TabIndex = 154;
            TeclaConfIbTdLightDat_FeedBackMax.Title0Color = Color.White;
            TeclaConfIbTdLightDat_FeedBackMax.Title0Font = new Font("Arial Black", 12f, FontStyle.Bold);
            TeclaConfIbTdLightDat_FeedBackMax.Title0Num = 85;
            TeclaConfIbTdLightDat_FeedBackMax.Title0Text = "Conditions";
            TeclaConfIbTdLightDat_FeedBackMax.Title0Y = 5;
            TeclaConfIbTdLightDat_FeedBackMax.Title1Color = Color.White;
            TeclaConfIbTdLightDat_FeedBackMax.Title1Enabled = true;
            TeclaConfIbTdLightDat_FeedBackMax.Title1Font = new Font("Arial Black", 12f, FontStyle.Bold);
            TeclaConfIbTdLightDat_FeedBackMax.Title1Num = 78;
            TeclaConfIbTdLightDat_FeedBackMax.Title1Text = "This seed";
            TeclaConfIbTdLightDat_FeedBackMax.Title1Y = 25;
            TeclaConfIbTdLightDat_FeedBackMax.UnitColor = Color.Black;
            TeclaConfIbTdLightDat_FeedBackMax.UnitFont = new Font("Arial Black", 14f, FontStyle.Bold);
            TeclaConfIbTdLightDat_FeedBackMax.UnitNum = -1;
            TeclaConfIbTdLightDat_FeedBackMax.UnitText = "";
            TeclaConfIbTdLightDat_FeedBackMax.UnitY = 72;
            TeclaConfIbTdLightDat_FeedBackMax.Click += TecOffsetAntena;
            TabPage2.BackColor = Color.Navy;
            TabPage2.Controls.Add(TeclaConfIbTdLight4);
            TabPage2.Controls.Add(TeclaConfIbTdLightDat_Semilla);
            TabPage2.Controls.Add(Tecla_Tolerancia);
            TabPage2.Controls.Add(TeclaConfIbTdLight18);
            TabPage2.Controls.Add(TeclaConfIbTdLightDat_Tolerancia);
            TabPage2.Controls.Add(TeclaConfIbTdLight5);
            TabPage2.Controls.Add(TeclaConfIbTdLight_Calibration);
            TabPage2.Controls.Add(TeclaConfIbTdLight_Sensibility);
            TabPage2.Controls.Add(TeclaConfIbTdLight34);
            TabPage2.Controls.Add(TeclaConfIbTdLight_Idioma);
            TabPage2.Controls.Add(TeclaConfIbTdLightMotorSP0_Calibration);
            TabPage2.Location = new Point(4, 47);
            TabPage2.Name = "TabPage2";
            TabPage2.Size = new Size(1014, 567);
            TabPage2.Text = "2";
            TeclaConfIbTdLight19.BackColor = Color.FromArgb(255, 255, 192);
            TeclaConfIbTdLight19.Dato = "Versions";
            TeclaConfIbTdLight19.DatoColor = Color.White;
            TeclaConfIbTdLight19.DatoFont = new Font("Arial Black", 36f, FontStyle.Bold);
            TeclaConfIbTdLight19.DatoY = 22;
            TeclaConfIbTdLight19.ForeColor = Color.White;
            TeclaConfIbTdLight19.ImageBack0 = (Image)resources.GetObject("TeclaConfIbTdLight19.ImageBack0");
            TeclaConfIbTdLight19.Location = new Point(823, 624);
            TeclaConfIbTdLight19.MargenDatoUnit = 1;
            TeclaConfIbTdLight19.ModeEdit = true;
            TeclaConfIbTdLight19.Name = "TeclaConfIbTdLight19";
            TeclaConfIbTdLight19.Size = new Size(190, 116);
            TeclaConfIbTdLight19.TabIndex = 157;
            TeclaConfIbTdLight19.Title0Color = Color.White;
            TeclaConfIbTdLight19.Title0Font = new Font("Arial Black", 12f, FontStyle.Bold);
            TeclaConfIbTdLight19.Title0Num = -1;
            TeclaConfIbTdLight19.Title0Text = "";
            TeclaConfIbTdLight19.Title0Y = 5;
            TeclaConfIbTdLight19.Title1Color = Color.White;
            TeclaConfIbTdLight19.Title1Enabled = true;
            TeclaConfIbTdLight19.Title1Font = new Font("Arial Black", 12f, FontStyle.Bold);
            TeclaConfIbTdLight19.Title1Num = -1;
            TeclaConfIbTdLight19.Title1Text = "";
            TeclaConfIbTdLight19.Title1Y = 25;
            TeclaConfIbTdLight19.UnitColor = Color.Black;
            TeclaConfIbTdLight19.UnitFont = new Font("Arial Black", 12f, FontStyle.Bold);
            TeclaConfIbTdLight19.UnitNum = -1;
            TeclaConfIbTdLight19.UnitText = "";
            TeclaConfIbTdLight19.UnitY = 72;
            TeclaConfIbTdLight19.Click += TeclaConfIbTdLight19_Click;
            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            base.AutoScroll = true;
            BackColor = Color.Navy;
            base.ClientSize = new Size(1022, 743);
            base.ControlBox = false;
            base.Controls.Add(TeclaConfIbTdLight19);
            base.Controls.Add(TabControl1);
            base.Controls.Add(TeclaConfIbTdLight3);
            base.Controls.Add(TeclaAuto_);
            base.Controls.Add(TeclaConfIbTd_Seed);
            base.Controls.Add(pictureBox1);
            base.Name = "Max10SeedConfMain";
            Text = "Settings";
            TabControl1.ResumeLayout(false);
            TabPage1.ResumeLayout(false);
            TabPage2.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// The version and licence flags are stored first, because UpdateTitle reads
        /// SoftwareVersion and later handlers read License.
        /// </summary>
        public void Max10SeedConfMainUpdate(string Version, bool licensePilot, bool licenseSeed, bool licenseSections)
        {
            License.Pilot = licensePilot;
            License.MonitorSeed = licenseSeed;
            License.SectionsSeed = licenseSections;
            SoftwareVersion = Version;
            // Brought to front so the image covers every key when TeclaConfIbTdLight3 shows it.
            pictureBox1.BringToFront();
            // UpdateTitle runs before the registry reload, so page and title come from the values
            // already in memory.
            UpdateTitle();
            DirectoryMap = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase);
            // Reloaded before UpdateTeclas so the keys show the stored values, not edits left from
            // an earlier visit.
            BackInfoPilot.GetInfoFromRegistry(StringTable.Get(-868259438), ToResetValueBackInfoPilotNew: true);
            BackInfoSeed.GetInfoFromRegistry(ToResetValueBackInfoPilotNew: true);
            // The struct copy is reloaded as well, so cSensibilityMode, ModesJob and the values
            // sent later start from what the registry holds.
            backInfoSeedToSyncro.GetInfoFromRegistry();
            TalkBar1.Hide();
            UpdateTeclas();
            // UpdateIdioma rewrites only titles and unit texts, so the Dato values set by
            // UpdateTeclas just before are kept.
            UpdateIdioma();
            UpdateModesWork();
            // Set last so the version replaces the designer text on this key.
            TeclaConfIbTdLight3.Dato = Version;
        }

        /// <summary>
        /// Wraps full-screen dialogs: false hides the form's direct children and turns the
        /// background black, true restores navy.
        /// </summary>
        private void ShowPagina(bool State)
        {
            // Only the form's direct children are toggled, and the tab pages follow TabControl1.
            foreach (Control control in base.Controls)
            {
                // With State true every direct child becomes visible, pictureBox1 included,
                // whatever its visibility was before.
                control.Visible = State;
            }
            if (State)
            {
                BackColor = Color.Navy;
            }
            else
            {
                BackColor = Color.Black;
            }
        }

        /// <summary>
        /// Copies in-memory values into key texts without touching the registry, so callers reload
        /// first when they want stored values. For example, AnchoLabor 6.5 is shown as "6.50".
        /// </summary>
        public void UpdateTeclas()
        {
            TeclaConfIbTdLight1.Dato = BackInfoPilot.AnchoLabor.ToString("0.00");
            TeclaConfIbTdLight4.Dato = BackInfoSeed.Seed.SetPoint.ToString("0.00");
            TeclaConfIbTdLight5.Dato = BackInfoSeed.Seed.SpeedMax.ToString("0.00");
            // Shown with no format string, unlike the three values above.
            Tecla_Tolerancia.Dato = BackInfoSeed.Seed.Tolerance.ToString();
            // A value outside 0 to 3 leaves the key text as it was.
            switch (BackInfoPilot.Idioma)
            {
                case 0:
                    TeclaConfIbTdLight2.Dato = "English";
                    break;
                case 1:
                    TeclaConfIbTdLight2.Dato = "Francais";
                    break;
                case 2:
                    TeclaConfIbTdLight2.Dato = "Deutsch";
                    break;
                case 3:
                    TeclaConfIbTdLight2.Dato = "Italiano";
                    break;
            }
            // Only 0, 1 and 2 have a text, and any other value leaves the key unchanged.
            switch (backInfoSeedToSyncro.cSensibilityMode)
            {
                case 0:
                    TeclaConfIbTdLight_Sensibility.Dato = "normal";
                    break;
                case 1:
                    TeclaConfIbTdLight_Sensibility.Dato = "srt";
                    break;
                case 2:
                    TeclaConfIbTdLight_Sensibility.Dato = "fine";
                    break;
            }
            // TecPlayStop sets the same two texts when it toggles this flag.
            if (BackInfoPilot.PlayStopAutoEnable)
            {
                TeclaConfIbTdLight_Idioma.Dato = "Language";
            }
            else
            {
                TeclaConfIbTdLight_Idioma.Dato = "Pause";
            }
        }

        /// <summary>
        /// Replaces each key's title and unit texts with the string for its number from the current
        /// GetStringIdiomaLight list. Dato is never changed, and controls of any other type are
        /// skipped.
        /// </summary>
        private void UpdateIdioma()
        {
            // These locals hide the field TeclaConfIbTdLight2, so inside this method that name
            // never refers to the field.
            TeclaConfIbTdLight TeclaConfIbTdLight2;
            TeclaConfIbTdCoLight TeclaConfIbTdCoLight2;
            foreach (Control control in base.Controls)
            {
                if (control is TeclaConfIbTdLight)
                {
                    TeclaConfIbTdLight2 = (TeclaConfIbTdLight)control;
                    // -1 marks a text with no string number, and the designer text is then kept.
                    if (TeclaConfIbTdLight2.Title0Num != -1)
                    {
                        TeclaConfIbTdLight2.Title0Text = GetStringIdiomaLight.GetString(TeclaConfIbTdLight2.Title0Num);
                    }
                    if (TeclaConfIbTdLight2.Title1Num != -1)
                    {
                        TeclaConfIbTdLight2.Title1Text = GetStringIdiomaLight.GetString(TeclaConfIbTdLight2.Title1Num);
                    }
                    if (TeclaConfIbTdLight2.UnitNum != -1)
                    {
                        TeclaConfIbTdLight2.UnitText = GetStringIdiomaLight.GetString(TeclaConfIbTdLight2.UnitNum);
                    }
                }
                if (control is TeclaConfIbTdCoLight)
                {
                    TeclaConfIbTdCoLight2 = (TeclaConfIbTdCoLight)control;
                    if (TeclaConfIbTdCoLight2.Title0Num != -1)
                    {
                        TeclaConfIbTdCoLight2.Title0Text = GetStringIdiomaLight.GetString(TeclaConfIbTdCoLight2.Title0Num);
                    }
                    if (TeclaConfIbTdCoLight2.Title1Num != -1)
                    {
                        TeclaConfIbTdCoLight2.Title1Text = GetStringIdiomaLight.GetString(TeclaConfIbTdCoLight2.Title1Num);
                    }
                    if (TeclaConfIbTdCoLight2.UnitNum != -1)
                    {
                        TeclaConfIbTdCoLight2.UnitText = GetStringIdiomaLight.GetString(TeclaConfIbTdCoLight2.UnitNum);
                    }
                }
            }
            // Keys on the tab pages are children of TabPage1 and TabPage2, not of the form, so
            // each collection needs its own pass. A key placed in any other container would keep
            // its designer text.
            foreach (Control control2 in TabPage1.Controls)
            {
                if (control2 is TeclaConfIbTdLight)
                {
                    TeclaConfIbTdLight2 = (TeclaConfIbTdLight)control2;
                    if (TeclaConfIbTdLight2.Title0Num != -1)
                    {
                        TeclaConfIbTdLight2.Title0Text = GetStringIdiomaLight.GetString(TeclaConfIbTdLight2.Title0Num);
                    }
                    if (TeclaConfIbTdLight2.Title1Num != -1)
                    {
                        TeclaConfIbTdLight2.Title1Text = GetStringIdiomaLight.GetString(TeclaConfIbTdLight2.Title1Num);
                    }
                    if (TeclaConfIbTdLight2.UnitNum != -1)
                    {
                        TeclaConfIbTdLight2.UnitText = GetStringIdiomaLight.GetString(TeclaConfIbTdLight2.UnitNum);
                    }
                }
                if (control2 is TeclaConfIbTdCoLight)
                {
                    TeclaConfIbTdCoLight2 = (TeclaConfIbTdCoLight)control2;
                    if (TeclaConfIbTdCoLight2.Title0Num != -1)
                    {
                        TeclaConfIbTdCoLight2.Title0Text = GetStringIdiomaLight.GetString(TeclaConfIbTdCoLight2.Title0Num);
                    }
                    if (TeclaConfIbTdCoLight2.Title1Num != -1)
                    {
                        TeclaConfIbTdCoLight2.Title1Text = GetStringIdiomaLight.GetString(TeclaConfIbTdCoLight2.Title1Num);
                    }
                    if (TeclaConfIbTdCoLight2.UnitNum != -1)
                    {
                        TeclaConfIbTdCoLight2.UnitText = GetStringIdiomaLight.GetString(TeclaConfIbTdCoLight2.UnitNum);
                    }
                }
            }
            foreach (Control control3 in TabPage2.Controls)
            {
                if (control3 is TeclaConfIbTdLight)
                {
                    TeclaConfIbTdLight2 = (TeclaConfIbTdLight)control3;
                    if (TeclaConfIbTdLight2.Title0Num != -1)
                    {
                        TeclaConfIbTdLight2.Title0Text = GetStringIdiomaLight.GetString(TeclaConfIbTdLight2.Title0Num);
                    }
                    if (TeclaConfIbTdLight2.Title1Num != -1)
                    {
                        TeclaConfIbTdLight2.Title1Text = GetStringIdiomaLight.GetString(TeclaConfIbTdLight2.Title1Num);
                    }
                    if (TeclaConfIbTdLight2.UnitNum != -1)
                    {
                        TeclaConfIbTdLight2.UnitText = GetStringIdiomaLight.GetString(TeclaConfIbTdLight2.UnitNum);
                    }
                }
                // This is the same test as in the two passes above, written with continue, so a
                // control that is not a TeclaConfIbTdCoLight ends its iteration here.
                if (!(control3 is TeclaConfIbTdCoLight))
                {
                    continue;
                }
                TeclaConfIbTdCoLight2 = (TeclaConfIbTdCoLight)control3;
                if (TeclaConfIbTdCoLight2.Title0Num != -1)
                {
                    TeclaConfIbTdCoLight2.Title0Text = GetStringIdiomaLight.GetString(TeclaConfIbTdCoLight2.Title0Num);
                }
                if (TeclaConfIbTdCoLight2.Title1Num != -1)
                {
                    TeclaConfIbTdCoLight2.Title1Text = GetStringIdiomaLight.GetString(TeclaConfIbTdCoLight2.Title1Num);
                }
                if (TeclaConfIbTdCoLight2.UnitNum != -1)
                {
                    TeclaConfIbTdCoLight2.UnitText = GetStringIdiomaLight.GetString(TeclaConfIbTdCoLight2.UnitNum);
                }
            }
        }

        private void UpdateTitle()
        {
            // Pages other than 0 and 1 leave the title unchanged.
            TabControl1.SelectedIndex = BackInfoPilot.Menu.ConfMainPage;
            // This local named Text hides the form's Text property, which is why the assignments
            // below use this.Text.
            string Text;
            // With version "5.5" on page 1, the title becomes string 444, " - ", string 541, then
            // " (5.5)".
            switch (BackInfoPilot.Menu.ConfMainPage)
            {
                default:
                    return;
                case 0:
                    Text = GetStringIdiomaLight.GetString(444) + " - " + GetStringIdiomaLight.GetString(762) + " (" + SoftwareVersion + ")";
                    this.Text = Text;
                    return;
                case 1:
                    Text = GetStringIdiomaLight.GetString(444) + " - " + GetStringIdiomaLight.GetString(541) + " (" + SoftwareVersion + ")";
                    this.Text = Text;
                    return;
            }
        }

        /// <summary>
        /// Wired to TeclaConfIbTdLight1. EditNumber returns true when a new value is accepted and
        /// leaves it in Dato.
        /// </summary>
        private void TecVelocidad(object sender, EventArgs e)
        {
            // Convert.ToSingle parses Dato with the current culture, so the decimal separator must
            // match what EditNumber wrote.
            if (TeclaConfIbTdLight1.EditNumber("0.00", TeclaConfIbTdLight1.Dato))
            {
                BackInfoPilot.AnchoLabor = Convert.ToSingle(TeclaConfIbTdLight1.Dato);
            }
            // This test sits outside the edit check. With pilot mode and the lightbar type, the
            // current width is saved and sent even when the edit was cancelled.
            if (BackInfoPilot.ModesWorkSystem.Pilot && BackInfoPilot.Pilot.TypePilot1 == BackInfoPilot.Pilot.TypePilot.PilotLightBar)
            {
                SetWorkingWidth();
            }
        }

        /// <summary>
        /// Used only by TecVelocidad. It writes the width into the CAN steering store, saves that
        /// store under CANSTEER, then shows PilotSetParameter.
        /// </summary>
        private void SetWorkingWidth()
        {
            // The width is sent in thousandths and cut toward zero, so 6.5 becomes 6500 and 6.5004
            // also becomes 6500. Only widths up to 65.535 fit the ushort.
            BackInfoCanSteer.LaborWidth = (ushort)(BackInfoPilot.AnchoLabor * 1000f);
            BackInfoCanSteer.SaveToRegistry("CANSTEER");
            // The dialog gets string number 413, the language, the width as a float, and the tag
            // WORK.
            PilotSetParameter pilotSetParameter = new PilotSetParameter(413, BackInfoPilot.Idioma, BackInfoPilot.AnchoLabor, "WORK");
            pilotSetParameter.ShowDialog();
            pilotSetParameter.Close();
        }

        /// <summary>
        /// Wired to TeclaConfIbTd_Monitor. It opens PantallaTool in the current language and saves
        /// and reloads nothing.
        /// </summary>
        private void TecModoSeed(object sender, EventArgs e)
        {
            // Hiding every form control and blacking the background leaves the screen to the
            // full-screen dialog. The page is restored after it closes.
            ShowPagina(State: false);
            PantallaTool pantallaTool = new PantallaTool(BackInfoPilot.Idioma);
            pantallaTool.ShowDialog();
            pantallaTool.Close();
            ShowPagina(State: true);
        }

        /// <summary>
        /// Wired to TeclaConfIbTd_Seed. CargarNum asks for a password, and Resu on that dialog
        /// tells whether it was accepted.
        /// </summary>
        private void TecModoMonitor(object sender, EventArgs e)
        {
            CargarNum cargarNum = new CargarNum(GetStringIdiomaLight.GetString(541), GetStringIdiomaLight.GetString(444) + " - " + GetStringIdiomaLight.GetString(541));
            cargarNum.PasswordEnabled = true;
            cargarNum.ShowDialog();
            if (cargarNum.Resu)
            {
                // Saved so the registry holds the values edited here before the factory dialog
                // opens.
                BackInfoPilot.SaveToRegistry(StringTable.Get(-868259438));
                BackInfoSeed.SaveToRegistry();
                cargarNum.Close();
                // Max10SeedConfFabrUpdate prepares the reused instance before each showing.
                m_Max10SeedConfFabr.Max10SeedConfFabrUpdate();
                m_Max10SeedConfFabr.ShowDialog();
                // The factory menu saves the module settings: the copy kept here is read again.
                backInfoSeedToSyncro.GetInfoFromRegistry();
                // Unlike TecModoMonitorConAviso, only the struct copy is reloaded, so
                // BackInfoPilot and BackInfoSeed keep their in-memory values.
                UpdateTeclas();
            }
            else
            {
                cargarNum.Close();
                // A wrong or cancelled password only shows a message, and nothing is saved.
                Mensaje1.MostrarOK(BackInfoPilot.Idioma, 43, 44);
            }
        }

        /// <summary>
        /// Returns a new byte array with the marshalled image of backInfoSeedToSyncro, and each
        /// call reflects the struct's fields at that moment.
        /// </summary>
        public byte[] GetArrayOfStruct()
        {
            // The size comes from the struct's marshalling layout, so adding or reordering its
            // fields changes the byte image that is sent.
            int num = Marshal.SizeOf(backInfoSeedToSyncro);
            byte[] array = new byte[num];
            // The unmanaged block has exactly the marshalled size. StructureToPtr writes into it
            // and Marshal.Copy reads it back into the managed array.
            IntPtr intPtr = Marshal.AllocHGlobal(num);
            byte[] result;
            try
            {
                // fDeleteOld is false because the block was just allocated and holds no earlier
                // structure whose references would need freeing.
                Marshal.StructureToPtr(backInfoSeedToSyncro, intPtr, fDeleteOld: false);
                Marshal.Copy(intPtr, array, 0, num);
                result = array;
            }
            finally
            {
                // Freed in finally so the unmanaged block is released even when marshalling
                // throws.
                Marshal.FreeHGlobal(intPtr);
            }
            return result;
        }

        /// <summary>
        /// Wired to TeclaAuto_. The password step matches TecModoMonitor, but this handler opens
        /// Max10SeedConfReventa, merges its three flags, and reloads all three stores.
        /// </summary>
        private void TecModoMonitorConAviso(object sender, EventArgs e)
        {
            CargarNum cargarNum = new CargarNum(GetStringIdiomaLight.GetString(541), GetStringIdiomaLight.GetString(444) + " - " + GetStringIdiomaLight.GetString(541));
            cargarNum.PasswordEnabled = true;
            cargarNum.ShowDialog();
            if (cargarNum.Resu)
            {
                cargarNum.Close();
                BackInfoPilot.SaveToRegistry(StringTable.Get(-868259438));
                BackInfoSeed.SaveToRegistry();
                m_Max10SeedConfReventa.Max10SeedConfReventaUpdate();
                m_Max10SeedConfReventa.ShowDialog();
                // The struct copy is read again from the registry as soon as the resale submenu
                // closes.
                backInfoSeedToSyncro.GetInfoFromRegistry();
                // Flags are only copied when raised, so requests already pending here are never
                // cleared by the sub-dialog.
                if (Max10SeedConfReventa.Resu.SeedSyncro)
                {
                    Resu.SeedSyncro = true;
                }
                if (Max10SeedConfReventa.Resu.SeedCheckInfo)
                {
                    Resu.SeedCheckInfo = true;
                }
                if (Max10SeedConfReventa.Resu.SeedFeedback)
                {
                    Resu.SeedFeedback = true;
                }
                // Reloaded after the dialog so the keys show what is now stored in the registry.
                BackInfoPilot.GetInfoFromRegistry(StringTable.Get(-868259438), ToResetValueBackInfoPilotNew: true);
                BackInfoSeed.GetInfoFromRegistry(ToResetValueBackInfoPilotNew: true);
                UpdateTeclas();
            }
            else
            {
                cargarNum.Close();
                Mensaje1.MostrarOK(BackInfoPilot.Idioma, 43, 44);
            }
        }

        /// <summary>
        /// Wired to TeclaConfIbTdLight2. From 3 the value becomes 4, which is over 3, so it wraps
        /// to 0 and the key shows English.
        /// </summary>
        private void TecIdioma(object sender, EventArgs e)
        {
            // Cycles 0, 1, 2, 3 and back to 0, matching the four names shown by UpdateTeclas.
            BackInfoPilot.Idioma++;
            if (BackInfoPilot.Idioma > 3)
            {
                BackInfoPilot.Idioma = 0;
            }
            // The string table is switched before UpdateIdioma so the key titles are read in the
            // new language. The choice is saved last.
            GetStringIdiomaLight.UpdateList(BackInfoPilot.Idioma);
            UpdateIdioma();
            UpdateTeclas();
            BackInfoPilot.SaveToRegistry(StringTable.Get(-868259438));
        }

        /// <summary>
        /// Wired to TeclaConfIbTd_PonerActivo. A yes to messages 58 and 127 starts GPS_Car.exe from
        /// the Tecla-GPScar folder on BackInfoPilot.DriveSD, and a no does nothing.
        /// </summary>
        private void TecCalibrateMagnet(object sender, EventArgs e)
        {
            try
            {
                if (Mensaje1.MostrarSiNo(BackInfoPilot.Idioma, 58, 127))
                {
                    // When the program is missing from the SD drive, only a message appears.
                    if (File.Exists(BackInfoPilot.DriveSD + "\\Tecla-GPScar\\GPS_Car.exe"))
                    {
                        Process process = new Process();
                        process.StartInfo.FileName = BackInfoPilot.DriveSD + "\\Tecla-GPScar\\GPS_Car.exe";
                        process.Start();
                        // The flag is saved before Close so it persists after the form is gone.
                        // Any exception while checking or starting the program ends in the message
                        // in the catch below.
                        BackInfoPilot.ToRunGpsCar = true;
                        BackInfoPilot.SaveToRegistry(StringTable.Get(-868259438));
                        Close();
                    }
                    else
                    {
                        Mensaje1.MostrarOK(BackInfoPilot.Idioma, 58, 54);
                    }
                }
            }
            catch
            {
                // Message 46 here and message 54 for the missing file let the two failure cases
                // show different texts.
                Mensaje1.MostrarOK(BackInfoPilot.Idioma, 58, 46);
            }
        }

        /// <summary>
        /// Its only effect is to reveal pictureBox1 over the keys, and no value is edited.
        /// </summary>
        private void TeclaConfIbTdLight3_Click(object sender, EventArgs e)
        {
            // Clicking the image hides it again.
            pictureBox1.Visible = true;
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            pictureBox1.Visible = false;
        }

        /// <summary>
        /// Wired to TeclaActivity_. It follows the same full-screen pattern as TecModoSeed, with
        /// OffsetAntenna as the dialog.
        /// </summary>
        private void TecActivity(object sender, EventArgs e)
        {
            ShowPagina(State: false);
            OffsetAntenna offsetAntenna = new OffsetAntenna(BackInfoPilot.Idioma);
            offsetAntenna.ShowDialog();
            offsetAntenna.Close();
            ShowPagina(State: true);
        }

        /// <summary>
        /// Only memory changes here. The value reaches the registry with the next
        /// BackInfoSeed.SaveToRegistry, and no sync flag is raised, unlike TecAnchoLabor.
        /// </summary>
        private void TecLimVelocidad(object sender, EventArgs e)
        {
            if (TeclaConfIbTdLight5.EditNumber("0.00", TeclaConfIbTdLight5.Dato))
            {
                BackInfoSeed.Seed.SpeedMax = Convert.ToSingle(TeclaConfIbTdLight5.Dato);
            }
        }

        /// <summary>
        /// Convert.ToInt32 on a float rounds to the nearest value, with ties going to the even one,
        /// so 12.5 becomes 12 and 13.5 becomes 14.
        /// </summary>
        private void TecTolerancia(object sender, EventArgs e)
        {
            if (Tecla_Tolerancia.EditNumber("0.00", Tecla_Tolerancia.Dato))
            {
                BackInfoSeed.Seed.Tolerance = Convert.ToInt32(Convert.ToSingle(Tecla_Tolerancia.Dato));
            }
        }

        /// <summary>
        /// Wired to TeclaConfIbTdLight4, whose edit writes BackInfoSeed.Seed.SetPoint. A cancelled
        /// edit raises no flag.
        /// </summary>
        private void TecAnchoLabor(object sender, EventArgs e)
        {
            if (TeclaConfIbTdLight4.EditNumber("0.00", TeclaConfIbTdLight4.Dato))
            {
                BackInfoSeed.Seed.SetPoint = Convert.ToSingle(TeclaConfIbTdLight4.Dato);
                // A new set point changes the synced data, so seed sync and check info are
                // requested.
                Resu.SeedSyncro = true;
                Resu.SeedCheckInfo = true;
            }
        }

        /// <summary>
        /// Toggles between the two pages, 0 to 1 and 1 back to 0, then selects that tab and
        /// rewrites the title.
        /// </summary>
        private void TecColorFila(object sender, EventArgs e)
        {
            BackInfoPilot.Menu.ConfMainPage++;
            if (BackInfoPilot.Menu.ConfMainPage > 1)
            {
                BackInfoPilot.Menu.ConfMainPage = 0;
            }
            UpdateTitle();
        }

        /// <summary>
        /// Wired to TeclaConfIbTdLight18. Pilot settings are saved before SeleccionSemilla opens,
        /// and nothing is reloaded after it.
        /// </summary>
        private void TecSeleccionSemilla(object sender, EventArgs e)
        {
            ShowPagina(State: false);
            BackInfoPilot.SaveToRegistry(StringTable.Get(-868259438));
            SeleccionSemilla seleccionSemilla = new SeleccionSemilla();
            seleccionSemilla.ShowDialog();
            seleccionSemilla.Close();
            ShowPagina(State: true);
        }

        /// <summary>
        /// Wired to TeclaConfIbTdLight34. It runs SeedScanIntegrity on the module port and speed
        /// without changing any setting here.
        /// </summary>
        private void TecCheckView(object sender, EventArgs e)
        {
            SeedScanIntegrity seedScanIntegrity = new SeedScanIntegrity(BackInfoPilot.PortModuleNumber, BackInfoPilot.PortModuleSpeed);
            seedScanIntegrity.ShowDialog();
            seedScanIntegrity.Close();
        }

        private void TecCheckFeedback(object sender, EventArgs e)
        {
            // Saved before the check so it runs with the current settings. Reloaded after it so
            // whatever is then in the registry replaces the in-memory copy.
            BackInfoPilot.SaveToRegistry(StringTable.Get(-868259438));
            BackInfoSeed.SaveToRegistry();
            // The voltage comes from the in-memory struct copy, which is not saved in this
            // handler, so unsaved struct edits still reach the check.
            SeedCheckStates seedCheckStates = new SeedCheckStates(BackInfoPilot.PortModuleNumber, BackInfoPilot.PortModuleSpeed, (int)backInfoSeedToSyncro.cGlobalVoltajeRealimentado);
            seedCheckStates.ShowDialog();
            seedCheckStates.Close();
            BackInfoPilot.GetInfoFromRegistry(StringTable.Get(-868259438), ToResetValueBackInfoPilotNew: true);
            BackInfoSeed.GetInfoFromRegistry(ToResetValueBackInfoPilotNew: true);
        }

        /// <summary>
        /// Wired to TeclaConfIbTdLightDat_Semilla. It queries versions for the seed module type on
        /// the module port.
        /// </summary>
        private void TecVersiones(object sender, EventArgs e)
        {
            GetVersionModuleGeneral getVersionModuleGeneral = new GetVersionModuleGeneral(BackInfoPilot.PortModuleNumber, BackInfoPilot.PortModuleSpeed, BackInfoPilot.Idioma, true, GetVersionModuleGeneral.TypeModule.Seed);
            getVersionModuleGeneral.ShowDialog();
            getVersionModuleGeneral.Close();
        }

        private void TeclaConfIbTd_SensibilityTheBoard_Click(object sender, EventArgs e)
        {
            // Cycles 0, 1, 2 and back to 0. The value lives in the synced struct and is not
            // written to the registry here, so all three seed flags are raised.
            backInfoSeedToSyncro.cSensibilityMode++;
            // For example, from 2 the value goes to 3, which is over 2, so it wraps to 0 and the
            // key shows normal, the same text UpdateTeclas uses.
            if (backInfoSeedToSyncro.cSensibilityMode > 2)
            {
                backInfoSeedToSyncro.cSensibilityMode = 0;
            }
            switch (backInfoSeedToSyncro.cSensibilityMode)
            {
                case 0:
                    TeclaConfIbTdLight_Sensibility.Dato = "normal";
                    break;
                case 1:
                    TeclaConfIbTdLight_Sensibility.Dato = "srt";
                    break;
                case 2:
                    TeclaConfIbTdLight_Sensibility.Dato = "fine";
                    break;
            }
            Resu.SeedSyncro = true;
            Resu.SeedCheckInfo = true;
            Resu.SeedFeedback = true;
        }

        /// <summary>
        /// Wired to TeclaConfIbTdLightMotorSP0_Calibration. It runs three dialogs in order: the
        /// sync of the struct bytes to the module, the sensor check, then the feedback check if
        /// enabled. The tolerance set here is not saved to the registry by this method.
        /// </summary>
        private void TecCalibrateMotor(object sender, EventArgs e)
        {
            // Set before GetArrayOfStruct so the bytes sent to the module carry this tolerance. It
            // is also the value later handed to FeedBackCheck.
            if (!BackInfoSeed.Feedback.SpecialFlag || BackInfoSeed.Feedback.SpecialAlways)
            {
                backInfoSeedToSyncro.cToleranceFeedBack = 178;
            }
            SyncDeviceToModuleEE syncDeviceToModuleEE = new SyncDeviceToModuleEE(BackInfoPilot.PortModuleNumber, BackInfoPilot.PortModuleSpeed, BackInfoPilot.Idioma, GetArrayOfStruct());
            syncDeviceToModuleEE.ShowDialog();
            bool result = syncDeviceToModuleEE.ResuOk;
            syncDeviceToModuleEE.Close();
            // A failed sync only shows a message, and the sensor check below still runs.
            if (!result)
            {
                Mensaje1.MostrarOK(BackInfoPilot.Idioma, 149, 197);
            }
            // Both enable fields are cast to int and passed as a two-entry array, and
            // FeedBackCheck below receives the same pair.
            VerifyAllSensor verifyAllSensor = new VerifyAllSensor(BackInfoPilot.PortModuleNumber, BackInfoPilot.PortModuleSpeed, BackInfoPilot.Idioma, new int[2]
            {
                (int)this.backInfoSeedToSyncro.lSetEnable0,
                (int)this.backInfoSeedToSyncro.lSetEnable1
            });
            verifyAllSensor.ShowDialog();
            verifyAllSensor.Close();
            if (BackInfoSeed.Feedback.EnableCheck)
            {
                FeedBackCheck feedBackCheck = new FeedBackCheck(BackInfoPilot.PortModuleNumber, BackInfoPilot.PortModuleSpeed, BackInfoPilot.Idioma, new int[2]
                {
                    (int)this.backInfoSeedToSyncro.lSetEnable0,
                    (int)this.backInfoSeedToSyncro.lSetEnable1
                }, (int)this.backInfoSeedToSyncro.cGlobalVoltajeRealimentado, (int)this.backInfoSeedToSyncro.cToleranceFeedBack, true);
                feedBackCheck.ShowDialog();
                feedBackCheck.Close();
            }
        }

        private void TecAuto(object sender, EventArgs e)
        {
            // The dialog opens with the current ModesJob, and its three result flags are read
            // before Close.
            ResetPower resetPower = new ResetPower(BackInfoPilot.PortModuleNumber, BackInfoPilot.PortModuleSpeed, BackInfoPilot.Idioma, backInfoSeedToSyncro.ModesJob);
            resetPower.ShowDialog();
            // Each of bits 0 to 2 is cleared before its test, so a disabled option turns its bit
            // off instead of keeping the old value. Other bits are left as they were. Example:
            // 0b1010, with the first and third options enabled and the second disabled, becomes
            // 0b1101.
            CFuncionesRS232.BitClear(ref backInfoSeedToSyncro.ModesJob, 0);
            if (resetPower.ResuPowerVQEnable)
            {
                CFuncionesRS232.BitSet(ref backInfoSeedToSyncro.ModesJob, 0);
            }
            CFuncionesRS232.BitClear(ref backInfoSeedToSyncro.ModesJob, 1);
            if (resetPower.ResuPowerPoliSwitchEnable)
            {
                CFuncionesRS232.BitSet(ref backInfoSeedToSyncro.ModesJob, 1);
            }
            CFuncionesRS232.BitClear(ref backInfoSeedToSyncro.ModesJob, 2);
            if (resetPower.ResuPowerTempreEnable)
            {
                CFuncionesRS232.BitSet(ref backInfoSeedToSyncro.ModesJob, 2);
            }
            resetPower.Close();
            // Saved right away because only a sync flag is raised here. Otherwise a later
            // GetInfoFromRegistry, as in TecCopyConf, would bring back the old bits.
            backInfoSeedToSyncro.SaveToRegistry();
            Resu.SeedSyncro = true;
        }

        private void TecPlayStop(object sender, EventArgs e)
        {
            // Only the in-memory flag changes here. It reaches the registry with the next
            // SaveToRegistry, for example when TeclaConfIbTdLight19 closes the menu.
            BackInfoPilot.PlayStopAutoEnable = !BackInfoPilot.PlayStopAutoEnable;
            if (BackInfoPilot.PlayStopAutoEnable)
            {
                TeclaConfIbTdLight_Idioma.Dato = "Language";
            }
            else
            {
                TeclaConfIbTdLight_Idioma.Dato = "Pause";
            }
        }

        /// <summary>
        /// Wired to TeclaConfIbTdLight10.
        /// </summary>
        private void TecCopyConf(object sender, EventArgs e)
        {
            // The two lists are parallel, pairing each registry key with the label at the same
            // index. Both must keep five entries in the same order.
            List<string> list = new List<string>();
            // This is the same StringTable key the pilot saves in this form use, so the backup
            // list and BackInfoPilot.SaveToRegistry point at the same registry entry.
            list.Add(StringTable.Get(-868259438));
            list.Add("LIGHTBAR");
            list.Add("HARDDEVICE");
            list.Add("CANSTEER");
            list.Add("FEEDBACK");
            List<string> list2 = new List<string>();
            list2.Add("Master pilot");
            list2.Add("Slave pilot1");
            list2.Add("Slave pilot2");
            list2.Add("Seed monitor");
            list2.Add("Control seed");
            BackupRegistry backupRegistry = new BackupRegistry(BackInfoPilot.Idioma, list.ToArray(), list2.ToArray(), "Maxiseed 10  V5.5.0 - Backup registry", "Maxiseed 10  V5.5.0");
            backupRegistry.ShowDialog();
            backupRegistry.Close();
            // Everything is reloaded after a possible restore, and both pilot and seed sync are
            // requested.
            BackInfoPilot.GetInfoFromRegistry(StringTable.Get(-868259438), ToResetValueBackInfoPilotNew: true);
            BackInfoSeed.GetInfoFromRegistry(ToResetValueBackInfoPilotNew: true);
            backInfoSeedToSyncro.GetInfoFromRegistry();
            Resu.SyncroPilot = true;
            Resu.SeedSyncro = true;
            UpdateTeclas();
        }

        /// <summary>
        /// Attached to MouseDown, not Click. Without the pilot licence this offers a licence
        /// request. On yes, it saves and closes the form with Resu.CreateLicense set.
        /// </summary>
        private void TecPonerActivo(object sender, MouseEventArgs e)
        {
            if (!License.Pilot)
            {
                Mensaje1.MostrarOK(BackInfoPilot.Idioma, 58, 494);
                if (Mensaje1.MostrarSiNo(BackInfoPilot.Idioma, 389, 11))
                {
                    Resu.CreateLicense = true;
                    BackInfoPilot.SaveToRegistry(StringTable.Get(-868259438));
                    Close();
                    return;
                }
                // Declining the prompt clears CreateLicense, even if an earlier handler set it.
                Resu.CreateLicense = false;
                return;
            }
            string @string = GetStringIdiomaLight.GetString(456);
            string[] items = new string[2]
            {
                "Lightbar",
                "Optional pilot 2"
            };
            int[] visibleItem = new int[2]
            {
                1,
                2
            };
            SelectItemFromList selectItemFromList = new SelectItemFromList(@string, items, visibleItem, (int)BackInfoPilot.Pilot.TypePilot1, 477, 55, 20f);
            selectItemFromList.ShowDialog();
            // The returned index is cast through byte and taken directly as the TypePilot value.
            BackInfoPilot.Pilot.TypePilot1 = (BackInfoPilot.Pilot.TypePilot)(byte)selectItemFromList.ResuSelected;
            selectItemFromList.Close();
            // The chosen type is stored only in memory until a later pilot save. TecVelocidad
            // compares it with PilotLightBar, so choosing Lightbar while pilot mode is on makes
            // width edits also go through SetWorkingWidth.
            switch (BackInfoPilot.Pilot.TypePilot1)
            {
                // Any other type leaves the key text as it was.
                default:
                    return;
                case BackInfoPilot.Pilot.TypePilot.None:
                    TeclaConfIbTdLightDat_RevVelocidad.Dato = "Setup";
                    return;
                case BackInfoPilot.Pilot.TypePilot.PilotAutoSteer:
                    TeclaConfIbTdLightDat_RevVelocidad.Dato = "Optional pilot 2";
                    return;
                case BackInfoPilot.Pilot.TypePilot.PilotLightBar:
                    TeclaConfIbTdLightDat_RevVelocidad.Dato = "Lightbar";
                    return;
            }
        }

        /// <summary>
        /// Wired to TeclaConfIbTd_SpeedModeSeed. The PlayStop dialog receives the same StringTable
        /// key that is used for the pilot save.
        /// </summary>
        private void TecModoCalkita(object sender, EventArgs e)
        {
            // Saved before and reloaded after, here with ToResetValueBackInfoPilotNew false,
            // unlike the other reloads in this form.
            BackInfoPilot.SaveToRegistry(StringTable.Get(-868259438));
            PlayStop playStop = new PlayStop(StringTable.Get(-868259438));
            playStop.ShowDialog();
            playStop.Close();
            BackInfoPilot.GetInfoFromRegistry(StringTable.Get(-868259438), ToResetValueBackInfoPilotNew: false);
        }

        private void TecSetVelocida(object sender, EventArgs e)
        {
            // Index order is 0 pilot, 1 monitor, 2 control, 3 sections. resuItemsSelected,
            // itemsList and bloqued all share it, and the results are read back in that order
            // below.
            bool[] resuItemsSelected = new bool[4]
            {
                BackInfoPilot.ModesWorkSystem.Pilot,
                BackInfoPilot.ModesWorkSystem.MonitorSeed,
                BackInfoPilot.ModesWorkSystem.ControlSeed,
                BackInfoPilot.ModesWorkSystem.SectionSeed
            };
            string content = GetStringIdiomaLight.GetString(456);
            string[] itemsList = new string[4]
            {
                GetStringIdiomaLight.GetString(539),
                GetStringIdiomaLight.GetString(536),
                GetStringIdiomaLight.GetString(537),
                GetStringIdiomaLight.GetString(538)
            };
            // Pilot and seed monitor receive their licence flags, while control and sections
            // always get false.
            bool[] bloqued = new bool[4]
            {
                License.Pilot,
                License.MonitorSeed,
                false,
                false
            };
            SetItemsFromList setItemsFromList = new SetItemsFromList(BackInfoPilot.Idioma, content, itemsList, resuItemsSelected, bloqued, 477, 55, 20f);
            setItemsFromList.ShowDialog();
            resuItemsSelected = setItemsFromList.ResuItemsSelected;
            // CreateLicense takes the dialog's answer, replacing any earlier value.
            Resu.CreateLicense = setItemsFromList.ResuCreateLicense;
            setItemsFromList.Close();
            // The chosen modes are written to memory even when the licence path closes the form
            // below. BackInfoPilot itself is saved only on that path, so otherwise they wait for a
            // later save.
            BackInfoPilot.ModesWorkSystem.Pilot = resuItemsSelected[0];
            BackInfoPilot.ModesWorkSystem.MonitorSeed = resuItemsSelected[1];
            BackInfoPilot.ModesWorkSystem.ControlSeed = resuItemsSelected[2];
            BackInfoPilot.ModesWorkSystem.SectionSeed = resuItemsSelected[3];
            if (Resu.CreateLicense)
            {
                // This MostrarSiNo overload takes the two texts already looked up, unlike the
                // numbered calls elsewhere in this form.
                if (Mensaje1.MostrarSiNo(GetStringIdiomaLight.GetString(389), GetStringIdiomaLight.GetString(11)))
                {
                    BackInfoPilot.SaveToRegistry(StringTable.Get(-868259438));
                    backInfoSeedToSyncro.SaveToRegistry();
                    // Close does not end this method, so UpdateModesWork and the save below still
                    // run after it.
                    Close();
                }
                else
                {
                    Resu.CreateLicense = false;
                }
            }
            UpdateModesWork();
            // SeedSyncro is raised and the struct copy saved on every exit from the list, whatever
            // was chosen.
            Resu.SeedSyncro = true;
            backInfoSeedToSyncro.SaveToRegistry();
        }

        /// <summary>
        /// Builds the short mode summary for TeclaConfIbTd_Ab_tj from the four ModesWorkSystem
        /// flags, in the same fixed order as TecSetVelocida.
        /// </summary>
        private void UpdateModesWork()
        {
            // Example: pilot and sections on gives " OP1 S", with a leading space. The sync flags
            // raised here mean every refresh with those modes on asks for a sync.
            string str = string.Empty;
            if (BackInfoPilot.ModesWorkSystem.Pilot)
            {
                str += " OP1";
                Resu.SyncroPilot = true;
            }
            if (BackInfoPilot.ModesWorkSystem.MonitorSeed)
            {
                str += " OP2";
                Resu.SeedSyncro = true;
            }
            if (BackInfoPilot.ModesWorkSystem.ControlSeed)
            {
                str += " C";
            }
            if (BackInfoPilot.ModesWorkSystem.SectionSeed)
            {
                str += " S";
            }
            TeclaConfIbTd_Ab_tj.Dato = str;
        }

        /// <summary>
        /// Wired to TeclaConfIbTdLight19. It is the only handler here that saves BackInfoPilot,
        /// BackInfoSeed and the struct copy together before closing.
        /// </summary>
        private void TeclaConfIbTdLight19_Click(object sender, EventArgs e)
        {
            // The page is saved before Close so UpdateTitle reopens on it next time.
            NumberOfPagesPage1 = TabControl1.SelectedIndex;
            BackInfoPilot.Menu.ConfMainPage = NumberOfPagesPage1;
            BackInfoPilot.SaveToRegistry(StringTable.Get(-868259438));
            BackInfoSeed.SaveToRegistry();
            // The sensibility is kept only in the struct, which MainForm reloads after the menu.
            backInfoSeedToSyncro.SaveToRegistry();
            Close();
        }

        private void TecOffsetAntena(object sender, EventArgs e)
        {
            // This uses the antenna port and speed, not the module port the other tools use.
            GetInfoAntennaMat getInfoAntennaMat = new GetInfoAntennaMat(BackInfoPilot.PortAntenaNumber, BackInfoPilot.PortAntenaSpeed, "AUF", AddChecksum: true, "DON", MsnsToOff: true, GetInfoAntennaMat.ActionOnMsns.Normal);
            getInfoAntennaMat.ShowDialog();
            // The result is read from the static GetInfoAntennaMat.Resu after ShowDialog returns.
            // On failure, strings 799 and 800 are shown instead of the list.
            if (GetInfoAntennaMat.Resu.InfoOK)
            {
                // Each comma-separated value gets a 1-based metre label, so "a,b" becomes "1 m =>
                // a" and "2 m => b".
                string[] array = GetInfoAntennaMat.Resu.InfoRequested.Split(',');
                // An empty reply still splits into one entry, so the list shows a single "1 m => "
                // line.
                for (int i = 0; i < array.Length; i++)
                {
                    array[i] = (i + 1).ToString() + " m => " + array[i];
                }
                SelectItemFromList selectItemFromList = new SelectItemFromList(GetStringIdiomaLight.GetString(799), array, 477, 55, 20f);
                selectItemFromList.ShowDialog();
                selectItemFromList.Close();
            }
            else
            {
                Mensaje1.MostrarOK(GetStringIdiomaLight.GetString(799), GetStringIdiomaLight.GetString(800));
            }
            getInfoAntennaMat.Close();
        }
    }
}
