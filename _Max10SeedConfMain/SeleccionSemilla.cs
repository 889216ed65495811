/*
 * Shows a fixed window with sixteen seed-type buttons and one exit button, and stores the picked
 * seed type in the seed settings. The constructor builds the controls, centres the window, loads
 * pilot and seed settings, then copies the loaded language into each seed button. A seed button
 * click writes its Tag, as an integer, into BackInfoSeed.Seed.TypeSeed, saves the settings and
 * closes; the exit button only closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using _BackInfoPilot;
using _BackInfoSeed;
using _TeclaConfIbTdSemilla;
using _TeclaFPSimple;

namespace _Max10SeedConfMain
{
    public class SeleccionSemilla : Form
    {
        private IContainer components;

        private TeclaFPSimple teclaFin;

        /// <summary>
        /// The seed buttons form a 4 by 4 grid of 190 by 55 cells, at x 3, 203, 403 or 603 and y 4,
        /// 65, 126 or 187; the exit button sits below them at (3, 248).
        /// </summary>
        private TeclaConfIbTdSemilla teclaSemillaTD;

        private TeclaConfIbTdSemilla teclaSemillaLightChw;

        private TeclaConfIbTdSemilla teclaSemillaLightV2;

        private TeclaConfIbTdSemilla teclaSemillaLightV3;

        private TeclaConfIbTdSemilla teclaSemillaLight20;

        private TeclaConfIbTdSemilla teclaSemillaLight15;

        private TeclaConfIbTdSemilla teclaSemillaLight10;

        private TeclaConfIbTdSemilla teclaSemillaLightV4;

        private TeclaConfIbTdSemilla teclaSemillaLight30G;

        private TeclaConfIbTdSemilla teclaSemillaLight20G;

        private TeclaConfIbTdSemilla teclaSemillaLight15G;

        private TeclaConfIbTdSemilla teclaSemillaLight10G;

        private TeclaConfIbTdSemilla teclaSemillaLightV5_30G;

        private TeclaConfIbTdSemilla teclaSemillaLightV5_20G;

        private TeclaConfIbTdSemilla teclaSemillaLightV5_15G;

        private TeclaConfIbTdSemilla teclaSemillaLightV5_10G;

        public SeleccionSemilla()
        {
            InitializeComponent();
            // Runs after InitializeComponent so the final Width and Height are used for centring.
            base.Location = new Point((Screen.PrimaryScreen.Bounds.Width - base.Width) / 2, (Screen.PrimaryScreen.Bounds.Height - base.Height) / 2);
            BackInfoPilot.GetInfoFromRegistry(StringTable.Get(-868259438), true);
            // Both settings loads must run before ApplyIdioma, which reads BackInfoPilot.Idioma.
            BackInfoSeed.GetInfoFromRegistry(true);
            ApplyIdioma();
        }

        /// <summary>
        /// The stored type comes only from the Tag, so moving or renaming a button leaves its
        /// stored value unchanged.
        /// </summary>
        private void TeclaSemilla_Click(object sender, EventArgs e)
        {
            // Every seed button shares this handler, so only its Tag tells them apart; a Tag that
            // is not an integer string throws here.
            BackInfoSeed.Seed.TypeSeed = Convert.ToInt32(((TeclaConfIbTdSemilla)sender).Tag.ToString());
            // Saved before Close so the choice is stored even if the form is disposed right after.
            BackInfoSeed.SaveToRegistry();
            Close();
        }

        private void ApplyIdioma()
        {
            // Only walks direct children, replacing the -1 Idioma each button gets at design time.
            foreach (Control control in base.Controls)
            {
                // The type test skips teclaFin, which is a TeclaFPSimple and has no Idioma to set.
                if (control is TeclaConfIbTdSemilla)
                {
                    ((TeclaConfIbTdSemilla)control).Idioma = BackInfoPilot.Idioma;
                }
            }
        }

        private void TeclaFin_Click(object sender, EventArgs e)
        {
            // Closes without saving anything.
            Close();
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
        /// All controls are created first and configured inside SuspendLayout, then added to
        /// Controls before ResumeLayout(false) ends the suspension.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(SeleccionSemilla));
            teclaFin = new TeclaFPSimple();
            teclaSemillaTD = new TeclaConfIbTdSemilla();
            teclaSemillaLightChw = new TeclaConfIbTdSemilla();
            teclaSemillaLightV2 = new TeclaConfIbTdSemilla();
            teclaSemillaLightV3 = new TeclaConfIbTdSemilla();
            teclaSemillaLight20 = new TeclaConfIbTdSemilla();
            teclaSemillaLight15 = new TeclaConfIbTdSemilla();
            teclaSemillaLight10 = new TeclaConfIbTdSemilla();
            teclaSemillaLightV4 = new TeclaConfIbTdSemilla();
            teclaSemillaLight30G = new TeclaConfIbTdSemilla();
            teclaSemillaLight20G = new TeclaConfIbTdSemilla();
            teclaSemillaLight15G = new TeclaConfIbTdSemilla();
            teclaSemillaLight10G = new TeclaConfIbTdSemilla();
            teclaSemillaLightV5_30G = new TeclaConfIbTdSemilla();
            teclaSemillaLightV5_20G = new TeclaConfIbTdSemilla();
            teclaSemillaLightV5_15G = new TeclaConfIbTdSemilla();
            teclaSemillaLightV5_10G = new TeclaConfIbTdSemilla();
            base.SuspendLayout();
            teclaFin.BackColor = Color.FromArgb(255, 255, 192);
            teclaFin.ImageBack0 = (Image)componentResourceManager.GetObject("TeclaFin0");
            teclaFin.ImageBack1 = (Image)componentResourceManager.GetObject("TeclaFin1");
            teclaFin.Location = new Point(3, 248);
            teclaFin.Name = "TeclaFin";
            teclaFin.Size = new Size(70, 70);
            teclaFin.TabIndex = 6;
            teclaFin.Click += new EventHandler(TeclaFin_Click);
            teclaSemillaTD.BackColor = Color.FromArgb(255, 255, 192);
            teclaSemillaTD.Idioma = -1;
            teclaSemillaTD.ImageBack0 = (Image)componentResourceManager.GetObject("TeclaSemillaLight0");
            teclaSemillaTD.Location = new Point(3, 4);
            teclaSemillaTD.MargenDatoUnit = 2;
            teclaSemillaTD.Name = "TeclaSemilla_TD";
            teclaSemillaTD.Size = new Size(190, 55);
            teclaSemillaTD.TabIndex = 7;
            teclaSemillaTD.Tag = StringTable.av(-276048227);
            teclaSemillaTD.Title0Color = Color.White;
            teclaSemillaTD.Title0Font = new Font("Cooper Black", 14f, FontStyle.Bold);
            teclaSemillaTD.Title0Num = 176;
            teclaSemillaTD.Title0Text = "Seed with tapered";
            teclaSemillaTD.Title0Y = 12;
            teclaSemillaTD.Title1Color = Color.White;
            teclaSemillaTD.Title1Enabled = false;
            teclaSemillaTD.Title1Font = new Font("Cooper Black", 14f, FontStyle.Bold);
            teclaSemillaTD.Title1Num = 1;
            teclaSemillaTD.Title1Text = string.Empty;
            teclaSemillaTD.Title1Y = 5;
            teclaSemillaTD.Click += new EventHandler(TeclaSemilla_Click);
            teclaSemillaLightChw.BackColor = Color.FromArgb(255, 255, 192);
            teclaSemillaLightChw.Idioma = -1;
            teclaSemillaLightChw.ImageBack0 = (Image)componentResourceManager.GetObject("TeclaSemillaLight1");
            teclaSemillaLightChw.Location = new Point(203, 4);
            teclaSemillaLightChw.MargenDatoUnit = 2;
            teclaSemillaLightChw.Name = "TeclaSemilla_Light_CHW";
            teclaSemillaLightChw.Size = new Size(190, 55);
            teclaSemillaLightChw.TabIndex = 8;
            teclaSemillaLightChw.Tag = StringTable.av(-276048137);
            teclaSemillaLightChw.Title0Color = Color.White;
            teclaSemillaLightChw.Title0Font = new Font("Cooper Black", 14f, FontStyle.Bold);
            teclaSemillaLightChw.Title0Num = 177;
            teclaSemillaLightChw.Title0Text = "Seed with chwll";
            teclaSemillaLightChw.Title0Y = 12;
            teclaSemillaLightChw.Title1Color = Color.White;
            teclaSemillaLightChw.Title1Enabled = false;
            teclaSemillaLightChw.Title1Font = new Font("Cooper Black", 14f, FontStyle.Bold);
            teclaSemillaLightChw.Title1Num = 1;
            teclaSemillaLightChw.Title1Text = string.Empty;
            teclaSemillaLightChw.Title1Y = 5;
            teclaSemillaLightChw.Click += new EventHandler(TeclaSemilla_Click);
            teclaSemillaLightV2.BackColor = Color.FromArgb(255, 255, 192);
            teclaSemillaLightV2.Idioma = -1;
            teclaSemillaLightV2.ImageBack0 = (Image)componentResourceManager.GetObject("TeclaSemillaLight2");
            teclaSemillaLightV2.Location = new Point(403, 4);
            teclaSemillaLightV2.MargenDatoUnit = 2;
            teclaSemillaLightV2.Name = "TeclaSemilla_LightV2";
            teclaSemillaLightV2.Size = new Size(190, 55);
            teclaSemillaLightV2.TabIndex = 9;
            teclaSemillaLightV2.Tag = StringTable.av(-276048311);
            teclaSemillaLightV2.Title0Color = Color.White;
            teclaSemillaLightV2.Title0Font = new Font("Cooper Black", 14f, FontStyle.Bold);
            teclaSemillaLightV2.Title0Num = 178;
            teclaSemillaLightV2.Title0Text = "Seed with light";
            teclaSemillaLightV2.Title0Y = 12;
            teclaSemillaLightV2.Title1Color = Color.White;
            teclaSemillaLightV2.Title1Enabled = false;
            teclaSemillaLightV2.Title1Font = new Font("Cooper Black", 14f, FontStyle.Bold);
            teclaSemillaLightV2.Title1Num = 1;
            teclaSemillaLightV2.Title1Text = string.Empty;
            teclaSemillaLightV2.Title1Y = 5;
            teclaSemillaLightV2.Click += new EventHandler(TeclaSemilla_Click);
            teclaSemillaLightV3.BackColor = Color.FromArgb(255, 255, 192);
            teclaSemillaLightV3.Idioma = -1;
            teclaSemillaLightV3.ImageBack0 = (Image)componentResourceManager.GetObject("TeclaSemillaLight3");
            teclaSemillaLightV3.Location = new Point(603, 4);
            teclaSemillaLightV3.MargenDatoUnit = 2;
            teclaSemillaLightV3.Name = "TeclaSemilla_LightV3";
            teclaSemillaLightV3.Size = new Size(190, 55);
            teclaSemillaLightV3.TabIndex = 10;
            teclaSemillaLightV3.Tag = StringTable.av(-276049502);
            teclaSemillaLightV3.Title0Color = Color.White;
            teclaSemillaLightV3.Title0Font = new Font("Cooper Black", 14f, FontStyle.Bold);
            teclaSemillaLightV3.Title0Num = 179;
            teclaSemillaLightV3.Title0Text = "Seed with light 30\"";
            teclaSemillaLightV3.Title0Y = 12;
            teclaSemillaLightV3.Title1Color = Color.White;
            teclaSemillaLightV3.Title1Enabled = false;
            teclaSemillaLightV3.Title1Font = new Font("Cooper Black", 14f, FontStyle.Bold);
            teclaSemillaLightV3.Title1Num = 1;
            teclaSemillaLightV3.Title1Text = string.Empty;
            teclaSemillaLightV3.Title1Y = 5;
            teclaSemillaLightV3.Click += new EventHandler(TeclaSemilla_Click);
            teclaSemillaLight20.BackColor = Color.FromArgb(255, 255, 192);
            teclaSemillaLight20.Idioma = -1;
            teclaSemillaLight20.ImageBack0 = (Image)componentResourceManager.GetObject("TeclaSemillaLight7");
            teclaSemillaLight20.Location = new Point(603, 65);
            teclaSemillaLight20.MargenDatoUnit = 2;
            teclaSemillaLight20.Name = "TeclaSemilla_Light20";
            teclaSemillaLight20.Size = new Size(190, 55);
            teclaSemillaLight20.TabIndex = 14;
            teclaSemillaLight20.Tag = StringTable.av(-276049415);
            teclaSemillaLight20.Title0Color = Color.White;
            teclaSemillaLight20.Title0Font = new Font("Cooper Black", 14f, FontStyle.Bold);
            teclaSemillaLight20.Title0Num = 183;
            teclaSemillaLight20.Title0Text = "Seed with light 20\"";
            teclaSemillaLight20.Title0Y = 12;
            teclaSemillaLight20.Title1Color = Color.White;
            teclaSemillaLight20.Title1Enabled = false;
            teclaSemillaLight20.Title1Font = new Font("Cooper Black", 14f, FontStyle.Bold);
            teclaSemillaLight20.Title1Num = 1;
            teclaSemillaLight20.Title1Text = string.Empty;
            teclaSemillaLight20.Title1Y = 5;
            teclaSemillaLight20.Click += new EventHandler(TeclaSemilla_Click);
            teclaSemillaLight15.BackColor = Color.FromArgb(255, 255, 192);
            teclaSemillaLight15.Idioma = -1;
            teclaSemillaLight15.ImageBack0 = (Image)componentResourceManager.GetObject("TeclaSemillaLight6");
            teclaSemillaLight15.Location = new Point(403, 65);
            teclaSemillaLight15.MargenDatoUnit = 2;
            teclaSemillaLight15.Name = "TeclaSemilla_Light15";
            teclaSemillaLight15.Size = new Size(190, 55);
            teclaSemillaLight15.TabIndex = 13;
            teclaSemillaLight15.Tag = StringTable.av(-276049584);
            teclaSemillaLight15.Title0Color = Color.White;
            teclaSemillaLight15.Title0Font = new Font("Cooper Black", 14f, FontStyle.Bold);
            teclaSemillaLight15.Title0Num = 182;
            teclaSemillaLight15.Title0Text = "Seed with light 15\"";
            teclaSemillaLight15.Title0Y = 12;
            teclaSemillaLight15.Title1Color = Color.White;
            teclaSemillaLight15.Title1Enabled = false;
            teclaSemillaLight15.Title1Font = new Font("Cooper Black", 14f, FontStyle.Bold);
            teclaSemillaLight15.Title1Num = 1;
            teclaSemillaLight15.Title1Text = string.Empty;
            teclaSemillaLight15.Title1Y = 5;
            teclaSemillaLight15.Click += new EventHandler(TeclaSemilla_Click);
            teclaSemillaLight10.BackColor = Color.FromArgb(255, 255, 192);
            teclaSemillaLight10.Idioma = -1;
            teclaSemillaLight10.ImageBack0 = (Image)componentResourceManager.GetObject("TeclaSemillaLight5");
            teclaSemillaLight10.Location = new Point(203, 65);
            teclaSemillaLight10.MargenDatoUnit = 2;
            teclaSemillaLight10.Name = "TeclaSemilla_Light10";
            teclaSemillaLight10.Size = new Size(190, 55);
            teclaSemillaLight10.TabIndex = 12;
            teclaSemillaLight10.Tag = StringTable.av(-276049752);
            teclaSemillaLight10.Title0Color = Color.White;
            teclaSemillaLight10.Title0Font = new Font("Cooper Black", 14f, FontStyle.Bold);
            teclaSemillaLight10.Title0Num = 181;
            teclaSemillaLight10.Title0Text = "Seed with light 10\"";
            teclaSemillaLight10.Title0Y = 12;
            teclaSemillaLight10.Title1Color = Color.White;
            teclaSemillaLight10.Title1Enabled = false;
            teclaSemillaLight10.Title1Font = new Font("Cooper Black", 14f, FontStyle.Bold);
            teclaSemillaLight10.Title1Num = 1;
            teclaSemillaLight10.Title1Text = string.Empty;
            teclaSemillaLight10.Title1Y = 5;
            teclaSemillaLight10.Click += new EventHandler(TeclaSemilla_Click);
            teclaSemillaLightV4.BackColor = Color.FromArgb(255, 255, 192);
            teclaSemillaLightV4.Idioma = -1;
            teclaSemillaLightV4.ImageBack0 = (Image)componentResourceManager.GetObject("TeclaSemillaLightv4");
            teclaSemillaLightV4.Location = new Point(3, 65);
            teclaSemillaLightV4.MargenDatoUnit = 2;
            teclaSemillaLightV4.Name = "TeclaSemilla_Lightv4";
            teclaSemillaLightV4.Size = new Size(190, 55);
            teclaSemillaLightV4.TabIndex = 11;
            teclaSemillaLightV4.Tag = StringTable.av(-276049914);
            teclaSemillaLightV4.Title0Color = Color.White;
            teclaSemillaLightV4.Title0Font = new Font("Cooper Black", 14f, FontStyle.Bold);
            teclaSemillaLightV4.Title0Num = 180;
            teclaSemillaLightV4.Title0Text = "Seed with light 5\"";
            teclaSemillaLightV4.Title0Y = 12;
            teclaSemillaLightV4.Title1Color = Color.White;
            teclaSemillaLightV4.Title1Enabled = false;
            teclaSemillaLightV4.Title1Font = new Font("Cooper Black", 14f, FontStyle.Bold);
            teclaSemillaLightV4.Title1Num = 1;
            teclaSemillaLightV4.Title1Text = string.Empty;
            teclaSemillaLightV4.Title1Y = 5;
            teclaSemillaLightV4.Click += new EventHandler(TeclaSemilla_Click);
            teclaSemillaLight30G.BackColor = Color.FromArgb(255, 255, 192);
            teclaSemillaLight30G.Idioma = -1;
            teclaSemillaLight30G.ImageBack0 = (Image)componentResourceManager.GetObject("TeclaSemillaLight9");
            teclaSemillaLight30G.Location = new Point(603, 126);
            teclaSemillaLight30G.MargenDatoUnit = 2;
            teclaSemillaLight30G.Name = "TeclaSemilla_Light30G";
            teclaSemillaLight30G.Size = new Size(190, 55);
            teclaSemillaLight30G.TabIndex = 18;
            teclaSemillaLight30G.Tag = StringTable.av(-276049825);
            teclaSemillaLight30G.Title0Color = Color.White;
            teclaSemillaLight30G.Title0Font = new Font("Cooper Black", 14f, FontStyle.Bold);
            teclaSemillaLight30G.Title0Num = 187;
            teclaSemillaLight30G.Title0Text = "Seed with light 30\"G";
            teclaSemillaLight30G.Title0Y = 12;
            teclaSemillaLight30G.Title1Color = Color.White;
            teclaSemillaLight30G.Title1Enabled = false;
            teclaSemillaLight30G.Title1Font = new Font("Cooper Black", 14f, FontStyle.Bold);
            teclaSemillaLight30G.Title1Num = 1;
            teclaSemillaLight30G.Title1Text = string.Empty;
            teclaSemillaLight30G.Title1Y = 5;
            teclaSemillaLight30G.Click += new EventHandler(TeclaSemilla_Click);
            teclaSemillaLight20G.BackColor = Color.FromArgb(255, 255, 192);
            teclaSemillaLight20G.Idioma = -1;
            teclaSemillaLight20G.ImageBack0 = (Image)componentResourceManager.GetObject("TeclaSemillaLight8");
            teclaSemillaLight20G.Location = new Point(403, 126);
            teclaSemillaLight20G.MargenDatoUnit = 2;
            teclaSemillaLight20G.Name = "TeclaSemilla_Light20G";
            teclaSemillaLight20G.Size = new Size(190, 55);
            teclaSemillaLight20G.TabIndex = 17;
            teclaSemillaLight20G.Tag = StringTable.av(-276048549);
            teclaSemillaLight20G.Title0Color = Color.White;
            teclaSemillaLight20G.Title0Font = new Font("Cooper Black", 14f, FontStyle.Bold);
            teclaSemillaLight20G.Title0Num = 186;
            teclaSemillaLight20G.Title0Text = "Seed with light 20\"G";
            teclaSemillaLight20G.Title0Y = 12;
            teclaSemillaLight20G.Title1Color = Color.White;
            teclaSemillaLight20G.Title1Enabled = false;
            teclaSemillaLight20G.Title1Font = new Font("Cooper Black", 14f, FontStyle.Bold);
            teclaSemillaLight20G.Title1Num = 1;
            teclaSemillaLight20G.Title1Text = string.Empty;
            teclaSemillaLight20G.Title1Y = 5;
            teclaSemillaLight20G.Click += new EventHandler(TeclaSemilla_Click);
            teclaSemillaLight15G.BackColor = Color.FromArgb(255, 255, 192);
            teclaSemillaLight15G.Idioma = -1;
            teclaSemillaLight15G.ImageBack0 = (Image)componentResourceManager.GetObject("TeclaSemillaLight7G");
            teclaSemillaLight15G.Location = new Point(203, 126);
            teclaSemillaLight15G.MargenDatoUnit = 2;
            teclaSemillaLight15G.Name = "TeclaSemilla_Light15G";
            teclaSemillaLight15G.Size = new Size(190, 55);
            teclaSemillaLight15G.TabIndex = 16;
            teclaSemillaLight15G.Tag = StringTable.av(-276049147);
            teclaSemillaLight15G.Title0Color = Color.White;
            teclaSemillaLight15G.Title0Font = new Font("Cooper Black", 14f, FontStyle.Bold);
            teclaSemillaLight15G.Title0Num = 185;
            teclaSemillaLight15G.Title0Text = "Seed with light 15\"G";
            teclaSemillaLight15G.Title0Y = 12;
            teclaSemillaLight15G.Title1Color = Color.White;
            teclaSemillaLight15G.Title1Enabled = false;
            teclaSemillaLight15G.Title1Font = new Font("Cooper Black", 14f, FontStyle.Bold);
            teclaSemillaLight15G.Title1Num = 1;
            teclaSemillaLight15G.Title1Text = string.Empty;
            teclaSemillaLight15G.Title1Y = 5;
            teclaSemillaLight15G.Click += new EventHandler(TeclaSemilla_Click);
            teclaSemillaLight10G.BackColor = Color.FromArgb(255, 255, 192);
            teclaSemillaLight10G.Idioma = -1;
            teclaSemillaLight10G.ImageBack0 = (Image)componentResourceManager.GetObject("TeclaSemillaLight6G");
            teclaSemillaLight10G.Location = new Point(3, 126);
            teclaSemillaLight10G.MargenDatoUnit = 2;
            teclaSemillaLight10G.Name = "TeclaSemilla_Light10G";
            teclaSemillaLight10G.Size = new Size(190, 55);
            teclaSemillaLight10G.TabIndex = 15;
            teclaSemillaLight10G.Tag = StringTable.av(-276049055);
            teclaSemillaLight10G.Title0Color = Color.White;
            teclaSemillaLight10G.Title0Font = new Font("Cooper Black", 14f, FontStyle.Bold);
            teclaSemillaLight10G.Title0Num = 184;
            teclaSemillaLight10G.Title0Text = "Seed with light 10\"G";
            teclaSemillaLight10G.Title0Y = 12;
            teclaSemillaLight10G.Title1Color = Color.White;
            teclaSemillaLight10G.Title1Enabled = false;
            teclaSemillaLight10G.Title1Font = new Font("Cooper Black", 14f, FontStyle.Bold);
            teclaSemillaLight10G.Title1Num = 1;
            teclaSemillaLight10G.Title1Text = string.Empty;
            teclaSemillaLight10G.Title1Y = 5;
            teclaSemillaLight10G.Click += new EventHandler(TeclaSemilla_Click);
            teclaSemillaLightV5_30G.BackColor = Color.FromArgb(255, 255, 192);
            teclaSemillaLightV5_30G.Idioma = -1;
            teclaSemillaLightV5_30G.ImageBack0 = (Image)componentResourceManager.GetObject("TeclaSemillaLightV5_30G");
            teclaSemillaLightV5_30G.Location = new Point(603, 187);
            teclaSemillaLightV5_30G.MargenDatoUnit = 2;
            teclaSemillaLightV5_30G.Name = "TeclaSemilla_s1";
            teclaSemillaLightV5_30G.Size = new Size(190, 55);
            teclaSemillaLightV5_30G.TabIndex = 22;
            teclaSemillaLightV5_30G.Tag = StringTable.av(-276049217);
            teclaSemillaLightV5_30G.Title0Color = Color.White;
            teclaSemillaLightV5_30G.Title0Font = new Font("Cooper Black", 14f, FontStyle.Bold);
            teclaSemillaLightV5_30G.Title0Num = 191;
            teclaSemillaLightV5_30G.Title0Text = string.Empty;
            teclaSemillaLightV5_30G.Title0Y = 12;
            teclaSemillaLightV5_30G.Title1Color = Color.White;
            teclaSemillaLightV5_30G.Title1Enabled = false;
            teclaSemillaLightV5_30G.Title1Font = new Font("Cooper Black", 14f, FontStyle.Bold);
            teclaSemillaLightV5_30G.Title1Num = 1;
            teclaSemillaLightV5_30G.Title1Text = string.Empty;
            teclaSemillaLightV5_30G.Title1Y = 5;
            teclaSemillaLightV5_30G.Click += new EventHandler(TeclaSemilla_Click);
            teclaSemillaLightV5_20G.BackColor = Color.FromArgb(255, 255, 192);
            teclaSemillaLightV5_20G.Idioma = -1;
            teclaSemillaLightV5_20G.ImageBack0 = (Image)componentResourceManager.GetObject("TeclaSemillaLightV5_20G");
            teclaSemillaLightV5_20G.Location = new Point(403, 187);
            teclaSemillaLightV5_20G.MargenDatoUnit = 2;
            teclaSemillaLightV5_20G.Name = "TeclaSemilla_s2";
            teclaSemillaLightV5_20G.Size = new Size(190, 55);
            teclaSemillaLightV5_20G.TabIndex = 21;
            teclaSemillaLightV5_20G.Tag = StringTable.av(-276049382);
            teclaSemillaLightV5_20G.Title0Color = Color.White;
            teclaSemillaLightV5_20G.Title0Font = new Font("Cooper Black", 14f, FontStyle.Bold);
            teclaSemillaLightV5_20G.Title0Num = 190;
            teclaSemillaLightV5_20G.Title0Text = string.Empty;
            teclaSemillaLightV5_20G.Title0Y = 12;
            teclaSemillaLightV5_20G.Title1Color = Color.White;
            teclaSemillaLightV5_20G.Title1Enabled = false;
            teclaSemillaLightV5_20G.Title1Font = new Font("Cooper Black", 14f, FontStyle.Bold);
            teclaSemillaLightV5_20G.Title1Num = 1;
            teclaSemillaLightV5_20G.Title1Text = string.Empty;
            teclaSemillaLightV5_20G.Title1Y = 5;
            teclaSemillaLightV5_20G.Click += new EventHandler(TeclaSemilla_Click);
            teclaSemillaLightV5_15G.BackColor = Color.FromArgb(255, 255, 192);
            teclaSemillaLightV5_15G.Idioma = -1;
            teclaSemillaLightV5_15G.ImageBack0 = (Image)componentResourceManager.GetObject("TeclaSemillaLightV5_15G");
            teclaSemillaLightV5_15G.Location = new Point(203, 187);
            teclaSemillaLightV5_15G.MargenDatoUnit = 2;
            teclaSemillaLightV5_15G.Name = "TeclaSemilla_s3";
            teclaSemillaLightV5_15G.Size = new Size(190, 55);
            teclaSemillaLightV5_15G.TabIndex = 20;
            teclaSemillaLightV5_15G.Tag = StringTable.av(-276049308);
            teclaSemillaLightV5_15G.Title0Color = Color.White;
            teclaSemillaLightV5_15G.Title0Font = new Font("Cooper Black", 14f, FontStyle.Bold);
            teclaSemillaLightV5_15G.Title0Num = 189;
            teclaSemillaLightV5_15G.Title0Text = string.Empty;
            teclaSemillaLightV5_15G.Title0Y = 12;
            teclaSemillaLightV5_15G.Title1Color = Color.White;
            teclaSemillaLightV5_15G.Title1Enabled = false;
            teclaSemillaLightV5_15G.Title1Font = new Font("Cooper Black", 14f, FontStyle.Bold);
            teclaSemillaLightV5_15G.Title1Num = 1;
            teclaSemillaLightV5_15G.Title1Text = string.Empty;
            teclaSemillaLightV5_15G.Title1Y = 5;
            teclaSemillaLightV5_15G.Click += new EventHandler(TeclaSemilla_Click);
            teclaSemillaLightV5_10G.BackColor = Color.FromArgb(255, 255, 192);
            teclaSemillaLightV5_10G.Idioma = -1;
            teclaSemillaLightV5_10G.ImageBack0 = (Image)componentResourceManager.GetObject("TeclaSemillaLightV5_10G");
            teclaSemillaLightV5_10G.Location = new Point(3, 187);
            teclaSemillaLightV5_10G.MargenDatoUnit = 2;
            teclaSemillaLightV5_10G.Name = StringTable.av(-276046437);
            teclaSemillaLightV5_10G.Size = new Size(190, 55);
            teclaSemillaLightV5_10G.TabIndex = 19;
            teclaSemillaLightV5_10G.Tag = StringTable.av(-276046410);
            teclaSemillaLightV5_10G.Title0Color = Color.White;
            teclaSemillaLightV5_10G.Title0Font = new Font("Cooper Black", 14f, FontStyle.Bold);
            teclaSemillaLightV5_10G.Title0Num = 188;
            teclaSemillaLightV5_10G.Title0Text = string.Empty;
            teclaSemillaLightV5_10G.Title0Y = 12;
            teclaSemillaLightV5_10G.Title1Color = Color.White;
            teclaSemillaLightV5_10G.Title1Enabled = false;
            teclaSemillaLightV5_10G.Title1Font = new Font("Cooper Black", 14f, FontStyle.Bold);
            teclaSemillaLightV5_10G.Title1Num = 1;
            teclaSemillaLightV5_10G.Title1Text = string.Empty;
            teclaSemillaLightV5_10G.Title1Y = 5;
            teclaSemillaLightV5_10G.Click += new EventHandler(TeclaSemilla_Click);
            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.Navy;
            base.ClientSize = new Size(798, 326);
            base.ControlBox = false;
            base.Controls.Add(teclaSemillaLightV5_30G);
            base.Controls.Add(teclaSemillaLightV5_20G);
            base.Controls.Add(teclaSemillaLightV5_15G);
            base.Controls.Add(teclaSemillaLightV5_10G);
            base.Controls.Add(teclaSemillaLight30G);
            base.Controls.Add(teclaSemillaLight20G);
            base.Controls.Add(teclaSemillaLight15G);
            base.Controls.Add(teclaSemillaLight10G);
            base.Controls.Add(teclaSemillaLight20);
            base.Controls.Add(teclaSemillaLight15);
            base.Controls.Add(teclaSemillaLight10);
            base.Controls.Add(teclaSemillaLightV4);
            base.Controls.Add(teclaSemillaLightV3);
            base.Controls.Add(teclaSemillaLightV2);
            base.Controls.Add(teclaSemillaLightChw);
            base.Controls.Add(teclaSemillaTD);
            base.Controls.Add(teclaFin);
            base.Name = "SeleccionSemilla";
            this.Text = "Seleccion tipo semilla";
            base.ResumeLayout(false);
        }
    }
}
