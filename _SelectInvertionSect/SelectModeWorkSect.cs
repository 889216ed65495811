/*
 * Presents a dialog that lets the user turn an inversion flag on or off for each of eight sectors
 * and for one regulator, showing Y or N on a button beside each label. The eight sector flags live
 * as bits 0 to 7 of one byte, and the regulator flag is a separate bool. Both start from the
 * constructor's arguments and stay in public fields after the form closes. Every click changes a
 * field and then calls ShowTextIdioma, which rebuilds all labels and button texts from those
 * fields. Clicking the exit picture closes the form.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using _FuncionesRS232;
using _GetStringIdioma;

#endregion

namespace _SelectInvertionSect
{
    public class SelectModeWorkSect : Form
    {
        #region Variables

        /// <summary>
        /// Button btnSectorN shows this byte's bit N-1, and its Tag holds the same index, so sector
        /// 1 is bit 0 and sector 8 is bit 7.
        /// </summary>
        public byte ResuInvertSections;
        public bool ResuInvertRegulator;
        private int wLanguage;
        private string ResuTextSectors;
        private string ResuTextRegulator;

        #endregion

        #region Constructor

        public SelectModeWorkSect(int Idioma, byte invertSections, bool invertRegulator)
        {
            InitializeComponent();
            // Centers the form on the primary screen using its size after InitializeComponent; for
            // example, a 1024-pixel-wide screen and a 640-pixel form give X = 192.
            Location = new Point((Screen.PrimaryScreen.Bounds.Width - Width)/2,
                (Screen.PrimaryScreen.Bounds.Height - Height)/2);
            ResuTextSectors = string.Empty;
            ResuTextRegulator = string.Empty;
            ResuInvertSections = invertSections;
            ResuInvertRegulator = invertRegulator;
            wLanguage = Idioma;
            // The sector label prefix and the regulator label come from the language table for
            // Idioma. ShowTextIdioma must run after both are set, because it appends the sector
            // numbers to the prefix.
            ResuTextSectors = GetStringIdioma.GetString(Idioma, 390);
            ResuTextRegulator = GetStringIdioma.GetString(Idioma, 351);
            // Replaces the designer's placeholder "Y" texts with the real state passed in.
            ShowTextIdioma();
        }

        #endregion

        #region Component Designer generated code

        private IContainer components;
        private PictureBox picSalida;
        private Panel pnlSector1;
        private Button btnSector1;
        private Label lblSector1;
        private Panel pnlSector2;
        private Button btnSector2;
        private Label lblSector2;
        private Panel pnlSector3;
        private Button btnSector3;
        private Label lblSector3;
        private Panel pnlSector4;
        private Button btnSector4;
        private Label lblSector4;
        private Panel pnlSector5;
        private Button btnSector5;
        private Label lblSector5;
        private Panel pnlSector6;
        private Button btnSector6;
        private Label lblSector6;
        private Panel pnlSector7;
        private Button btnSector7;
        private Label lblSector7;
        private Panel pnlSector8;
        private Button btnSector8;
        private Label lblSector8;
        private Panel pnlRegulator;
        private Button btnRegulator;
        private Label lblRegulator;

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the component container is released here; base.Dispose takes care of the child
            // controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof (SelectModeWorkSect));
            picSalida = new System.Windows.Forms.PictureBox();
            pnlSector1 = new System.Windows.Forms.Panel();
            btnSector1 = new System.Windows.Forms.Button();
            lblSector1 = new System.Windows.Forms.Label();
            pnlSector2 = new System.Windows.Forms.Panel();
            btnSector2 = new System.Windows.Forms.Button();
            lblSector2 = new System.Windows.Forms.Label();
            pnlSector3 = new System.Windows.Forms.Panel();
            btnSector3 = new System.Windows.Forms.Button();
            lblSector3 = new System.Windows.Forms.Label();
            pnlSector4 = new System.Windows.Forms.Panel();
            btnSector4 = new System.Windows.Forms.Button();
            lblSector4 = new System.Windows.Forms.Label();
            pnlSector5 = new System.Windows.Forms.Panel();
            btnSector5 = new System.Windows.Forms.Button();
            lblSector5 = new System.Windows.Forms.Label();
            pnlSector6 = new System.Windows.Forms.Panel();
            btnSector6 = new System.Windows.Forms.Button();
            lblSector6 = new System.Windows.Forms.Label();
            pnlSector7 = new System.Windows.Forms.Panel();
            btnSector7 = new System.Windows.Forms.Button();
            lblSector7 = new System.Windows.Forms.Label();
            pnlSector8 = new System.Windows.Forms.Panel();
            btnSector8 = new System.Windows.Forms.Button();
            lblSector8 = new System.Windows.Forms.Label();
            pnlRegulator = new System.Windows.Forms.Panel();
            btnRegulator = new System.Windows.Forms.Button();
            lblRegulator = new System.Windows.Forms.Label();
            pnlSector1.SuspendLayout();
            pnlSector2.SuspendLayout();
            pnlSector3.SuspendLayout();
            pnlSector4.SuspendLayout();
            pnlSector5.SuspendLayout();
            pnlSector6.SuspendLayout();
            pnlSector7.SuspendLayout();
            pnlSector8.SuspendLayout();
            pnlRegulator.SuspendLayout();
            SuspendLayout();
            // 
            // picSalida
            // 
            picSalida.Image = ((System.Drawing.Image) (resources.GetObject("picSalida.Image")));
            picSalida.Location = new System.Drawing.Point(554, 246);
            picSalida.Name = "picSalida";
            picSalida.Size = new System.Drawing.Size(65, 65);
            picSalida.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FullExit);
            // 
            // pnlSector1
            // 
            pnlSector1.BackColor = System.Drawing.Color.White;
            pnlSector1.Controls.Add(btnSector1);
            pnlSector1.Controls.Add(lblSector1);
            pnlSector1.Location = new System.Drawing.Point(3, 3);
            pnlSector1.Name = "pnlSector1";
            pnlSector1.Size = new System.Drawing.Size(307, 54);
            // 
            // btnSector1
            // 
            btnSector1.BackColor = System.Drawing.Color.Navy;
            btnSector1.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            btnSector1.ForeColor = System.Drawing.Color.White;
            btnSector1.Location = new System.Drawing.Point(255, 2);
            btnSector1.Name = "btnSector1";
            btnSector1.Size = new System.Drawing.Size(50, 50);
            btnSector1.TabIndex = 1;
            btnSector1.Tag = "0";
            btnSector1.Text = "Y";
            btnSector1.Click += new System.EventHandler(this.ButtonSectorClick);
            // 
            // lblSector1
            // 
            lblSector1.Font = new System.Drawing.Font("Microsoft Sans Serif", 28F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            lblSector1.ForeColor = System.Drawing.Color.Navy;
            lblSector1.Location = new System.Drawing.Point(5, 6);
            lblSector1.Name = "lblSector1";
            lblSector1.Size = new System.Drawing.Size(236, 41);
            lblSector1.Text = "Sector1";
            // 
            // pnlSector2
            // 
            pnlSector2.BackColor = System.Drawing.Color.White;
            pnlSector2.Controls.Add(btnSector2);
            pnlSector2.Controls.Add(lblSector2);
            pnlSector2.Location = new System.Drawing.Point(3, 63);
            pnlSector2.Name = "pnlSector2";
            pnlSector2.Size = new System.Drawing.Size(307, 54);
            // 
            // btnSector2
            // 
            btnSector2.BackColor = System.Drawing.Color.Navy;
            btnSector2.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            btnSector2.ForeColor = System.Drawing.Color.White;
            btnSector2.Location = new System.Drawing.Point(255, 2);
            btnSector2.Name = "btnSector2";
            btnSector2.Size = new System.Drawing.Size(50, 50);
            btnSector2.TabIndex = 1;
            btnSector2.Tag = "1";
            btnSector2.Text = "Y";
            btnSector2.Click += new System.EventHandler(this.ButtonSectorClick);
            // 
            // lblSector2
            // 
            lblSector2.Font = new System.Drawing.Font("Microsoft Sans Serif", 28F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            lblSector2.ForeColor = System.Drawing.Color.Navy;
            lblSector2.Location = new System.Drawing.Point(5, 6);
            lblSector2.Name = "lblSector2";
            lblSector2.Size = new System.Drawing.Size(236, 41);
            lblSector2.Text = "Sector2";
            // 
            // pnlSector3
            // 
            pnlSector3.BackColor = System.Drawing.Color.White;
            pnlSector3.Controls.Add(btnSector3);
            pnlSector3.Controls.Add(lblSector3);
            pnlSector3.Location = new System.Drawing.Point(3, 123);
            pnlSector3.Name = "pnlSector3";
            pnlSector3.Size = new System.Drawing.Size(307, 54);
            // 
            // btnSector3
            // 
            btnSector3.BackColor = System.Drawing.Color.Navy;
            btnSector3.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            btnSector3.ForeColor = System.Drawing.Color.White;
            btnSector3.Location = new System.Drawing.Point(255, 2);
            btnSector3.Name = "btnSector3";
            btnSector3.Size = new System.Drawing.Size(50, 50);
            btnSector3.TabIndex = 1;
            btnSector3.Tag = "2";
            btnSector3.Text = "Y";
            btnSector3.Click += new System.EventHandler(this.ButtonSectorClick);
            // 
            // lblSector3
            // 
            lblSector3.Font = new System.Drawing.Font("Microsoft Sans Serif", 28F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            lblSector3.ForeColor = System.Drawing.Color.Navy;
            lblSector3.Location = new System.Drawing.Point(5, 6);
            lblSector3.Name = "lblSector3";
            lblSector3.Size = new System.Drawing.Size(236, 41);
            lblSector3.Text = "Sector3";
            // 
            // pnlSector4
            // 
            pnlSector4.BackColor = System.Drawing.Color.White;
            pnlSector4.Controls.Add(btnSector4);
            pnlSector4.Controls.Add(lblSector4);
            pnlSector4.Location = new System.Drawing.Point(3, 183);
            pnlSector4.Name = "pnlSector4";
            pnlSector4.Size = new System.Drawing.Size(307, 54);
            // 
            // btnSector4
            // 
            btnSector4.BackColor = System.Drawing.Color.Navy;
            btnSector4.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            btnSector4.ForeColor = System.Drawing.Color.White;
            btnSector4.Location = new System.Drawing.Point(255, 2);
            btnSector4.Name = "btnSector4";
            btnSector4.Size = new System.Drawing.Size(50, 50);
            btnSector4.TabIndex = 1;
            btnSector4.Tag = "3";
            btnSector4.Text = "Y";
            btnSector4.Click += new System.EventHandler(this.ButtonSectorClick);
            // 
            // lblSector4
            // 
            lblSector4.Font = new System.Drawing.Font("Microsoft Sans Serif", 28F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            lblSector4.ForeColor = System.Drawing.Color.Navy;
            lblSector4.Location = new System.Drawing.Point(5, 6);
            lblSector4.Name = "lblSector4";
            lblSector4.Size = new System.Drawing.Size(236, 41);
            lblSector4.Text = "Sector4";
            // 
            // pnlSector5
            // 
            pnlSector5.BackColor = System.Drawing.Color.White;
            pnlSector5.Controls.Add(btnSector5);
            pnlSector5.Controls.Add(lblSector5);
            pnlSector5.Location = new System.Drawing.Point(316, 3);
            pnlSector5.Name = "pnlSector5";
            pnlSector5.Size = new System.Drawing.Size(307, 54);
            // 
            // btnSector5
            // 
            btnSector5.BackColor = System.Drawing.Color.Navy;
            btnSector5.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            btnSector5.ForeColor = System.Drawing.Color.White;
            btnSector5.Location = new System.Drawing.Point(255, 2);
            btnSector5.Name = "btnSector5";
            btnSector5.Size = new System.Drawing.Size(50, 50);
            btnSector5.TabIndex = 1;
            btnSector5.Tag = "4";
            btnSector5.Text = "Y";
            btnSector5.Click += new System.EventHandler(this.ButtonSectorClick);
            // 
            // lblSector5
            // 
            lblSector5.Font = new System.Drawing.Font("Microsoft Sans Serif", 28F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            lblSector5.ForeColor = System.Drawing.Color.Navy;
            lblSector5.Location = new System.Drawing.Point(5, 6);
            lblSector5.Name = "lblSector5";
            lblSector5.Size = new System.Drawing.Size(236, 41);
            lblSector5.Text = "Sector5";
            // 
            // pnlSector6
            // 
            pnlSector6.BackColor = System.Drawing.Color.White;
            pnlSector6.Controls.Add(btnSector6);
            pnlSector6.Controls.Add(lblSector6);
            pnlSector6.Location = new System.Drawing.Point(314, 63);
            pnlSector6.Name = "pnlSector6";
            pnlSector6.Size = new System.Drawing.Size(307, 54);
            // 
            // btnSector6
            // 
            btnSector6.BackColor = System.Drawing.Color.Navy;
            btnSector6.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            btnSector6.ForeColor = System.Drawing.Color.White;
            btnSector6.Location = new System.Drawing.Point(255, 2);
            btnSector6.Name = "btnSector6";
            btnSector6.Size = new System.Drawing.Size(50, 50);
            btnSector6.TabIndex = 1;
            btnSector6.Tag = "5";
            btnSector6.Text = "Y";
            btnSector6.Click += new System.EventHandler(this.ButtonSectorClick);
            // 
            // lblSector6
            // 
            lblSector6.Font = new System.Drawing.Font("Microsoft Sans Serif", 28F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            lblSector6.ForeColor = System.Drawing.Color.Navy;
            lblSector6.Location = new System.Drawing.Point(5, 6);
            lblSector6.Name = "lblSector6";
            lblSector6.Size = new System.Drawing.Size(236, 41);
            lblSector6.Text = "Sector6";
            // 
            // pnlSector7
            // 
            pnlSector7.BackColor = System.Drawing.Color.White;
            pnlSector7.Controls.Add(btnSector7);
            pnlSector7.Controls.Add(lblSector7);
            pnlSector7.Location = new System.Drawing.Point(314, 123);
            pnlSector7.Name = "pnlSector7";
            pnlSector7.Size = new System.Drawing.Size(307, 54);
            // 
            // btnSector7
            // 
            btnSector7.BackColor = System.Drawing.Color.Navy;
            btnSector7.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            btnSector7.ForeColor = System.Drawing.Color.White;
            btnSector7.Location = new System.Drawing.Point(255, 2);
            btnSector7.Name = "btnSector7";
            btnSector7.Size = new System.Drawing.Size(50, 50);
            btnSector7.TabIndex = 1;
            btnSector7.Tag = "6";
            btnSector7.Text = "Y";
            btnSector7.Click += new System.EventHandler(this.ButtonSectorClick);
            // 
            // lblSector7
            // 
            lblSector7.Font = new System.Drawing.Font("Microsoft Sans Serif", 28F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            lblSector7.ForeColor = System.Drawing.Color.Navy;
            lblSector7.Location = new System.Drawing.Point(5, 6);
            lblSector7.Name = "lblSector7";
            lblSector7.Size = new System.Drawing.Size(236, 41);
            lblSector7.Text = "Sector7";
            // 
            // pnlSector8
            // 
            pnlSector8.BackColor = System.Drawing.Color.White;
            pnlSector8.Controls.Add(btnSector8);
            pnlSector8.Controls.Add(lblSector8);
            pnlSector8.Location = new System.Drawing.Point(314, 183);
            pnlSector8.Name = "pnlSector8";
            pnlSector8.Size = new System.Drawing.Size(307, 54);
            // 
            // btnSector8
            // 
            btnSector8.BackColor = System.Drawing.Color.Navy;
            btnSector8.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            btnSector8.ForeColor = System.Drawing.Color.White;
            btnSector8.Location = new System.Drawing.Point(255, 2);
            btnSector8.Name = "btnSector8";
            btnSector8.Size = new System.Drawing.Size(50, 50);
            btnSector8.TabIndex = 1;
            btnSector8.Tag = "7";
            btnSector8.Text = "Y";
            btnSector8.Click += new System.EventHandler(this.ButtonSectorClick);
            // 
            // lblSector8
            // 
            lblSector8.Font = new System.Drawing.Font("Microsoft Sans Serif", 28F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            lblSector8.ForeColor = System.Drawing.Color.Navy;
            lblSector8.Location = new System.Drawing.Point(5, 6);
            lblSector8.Name = "lblSector8";
            lblSector8.Size = new System.Drawing.Size(236, 41);
            lblSector8.Text = "Sector8";
            // 
            // pnlRegulator
            // 
            pnlRegulator.BackColor = System.Drawing.Color.White;
            pnlRegulator.Controls.Add(btnRegulator);
            pnlRegulator.Controls.Add(lblRegulator);
            pnlRegulator.Location = new System.Drawing.Point(3, 257);
            pnlRegulator.Name = "pnlRegulator";
            pnlRegulator.Size = new System.Drawing.Size(307, 54);
            // 
            // btnRegulator
            // 
            btnRegulator.BackColor = System.Drawing.Color.Navy;
            btnRegulator.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            btnRegulator.ForeColor = System.Drawing.Color.White;
            btnRegulator.Location = new System.Drawing.Point(255, 2);
            btnRegulator.Name = "btnRegulator";
            btnRegulator.Size = new System.Drawing.Size(50, 50);
            btnRegulator.TabIndex = 1;
            btnRegulator.Text = "Y";
            btnRegulator.Click += new System.EventHandler(this.ButtonRegulatorClick);
            // 
            // lblRegulator
            // 
            lblRegulator.Font = new System.Drawing.Font("Microsoft Sans Serif", 28F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            lblRegulator.ForeColor = System.Drawing.Color.Navy;
            lblRegulator.Location = new System.Drawing.Point(5, 6);
            lblRegulator.Name = "lblRegulator";
            lblRegulator.Size = new System.Drawing.Size(244, 41);
            lblRegulator.Text = "Regulador del film";
            // 
            // SelectModeWorkSect
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            AutoScroll = true;
            BackColor = System.Drawing.Color.Navy;
            ClientSize = new System.Drawing.Size(627, 314);
            ControlBox = false;
            Controls.Add(pnlRegulator);
            Controls.Add(pnlSector8);
            Controls.Add(pnlSector7);
            Controls.Add(pnlSector6);
            Controls.Add(pnlSector5);
            Controls.Add(pnlSector4);
            Controls.Add(pnlSector3);
            Controls.Add(pnlSector2);
            Controls.Add(pnlSector1);
            Controls.Add(picSalida);
            Name = "SelectModeWorkSect";
            Text = "Seleccionar Modo de Funcionamiento de los Sectores";
            pnlSector1.ResumeLayout(false);
            pnlSector2.ResumeLayout(false);
            pnlSector3.ResumeLayout(false);
            pnlSector4.ResumeLayout(false);
            pnlSector5.ResumeLayout(false);
            pnlSector6.ResumeLayout(false);
            pnlSector7.ResumeLayout(false);
            pnlSector8.ResumeLayout(false);
            pnlRegulator.ResumeLayout(false);
            ResumeLayout(false);

        }

        #endregion

        #region Métodos

        /// <summary>
        /// Rebuilds every label and Y/N button from the current fields. ButtonSectorClick reads the
        /// button text to decide which way to toggle, so this must run after each change.
        /// </summary>
        private void ShowTextIdioma()
        {
            lblSector1.Text = ResuTextSectors + "1";
            lblSector2.Text = ResuTextSectors + "2";
            lblSector3.Text = ResuTextSectors + "3";
            lblSector4.Text = ResuTextSectors + "4";
            lblSector5.Text = ResuTextSectors + "5";
            lblSector6.Text = ResuTextSectors + "6";
            lblSector7.Text = ResuTextSectors + "7";
            lblSector8.Text = ResuTextSectors + "8";
            lblRegulator.Text = ResuTextRegulator;

            // The index passed here matches the button's Tag; btnSector3 uses index 2, so the
            // display and the toggle act on the same bit.
            if (CFuncionesRS232.IsBitSet(ResuInvertSections, 0))
            {
                btnSector1.Text = "Y";
            }
            else
            {
                btnSector1.Text = "N";
            }
            if (CFuncionesRS232.IsBitSet(ResuInvertSections, 1))
            {
                btnSector2.Text = "Y";
            }
            else
            {
                btnSector2.Text = "N";
            }
            if (CFuncionesRS232.IsBitSet(ResuInvertSections, 2))
            {
                btnSector3.Text = "Y";
            }
            else
            {
                btnSector3.Text = "N";
            }
            if (CFuncionesRS232.IsBitSet(ResuInvertSections, 3))
            {
                btnSector4.Text = "Y";
            }
            else
            {
                btnSector4.Text = "N";
            }
            if (CFuncionesRS232.IsBitSet(ResuInvertSections, 4))
            {
                btnSector5.Text = "Y";
            }
            else
            {
                btnSector5.Text = "N";
            }
            if (CFuncionesRS232.IsBitSet(ResuInvertSections, 5))
            {
                btnSector6.Text = "Y";
            }
            else
            {
                btnSector6.Text = "N";
            }
            if (CFuncionesRS232.IsBitSet(ResuInvertSections, 6))
            {
                btnSector7.Text = "Y";
            }
            else
            {
                btnSector7.Text = "N";
            }
            if (CFuncionesRS232.IsBitSet(ResuInvertSections, 7))
            {
                btnSector8.Text = "Y";
            }
            else
            {
                btnSector8.Text = "N";
            }
            // The regulator is not part of the byte, so it is tested directly.
            if (ResuInvertRegulator)
            {
                btnRegulator.Text = "Y";
            }
            else
            {
                btnRegulator.Text = "N";
            }
        }

        #endregion

        #region Eventos

        /// <summary>
        /// Closing does not restore the starting values, so any toggles made remain in the public
        /// fields.
        /// </summary>
        private void FullExit(object sender, MouseEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The button text, not the byte, decides the direction: "Y" clears the bit named by Tag
        /// ("0" to "7"), and anything else sets it. If the sender is not a Button, nothing changes,
        /// but the display is still redrawn.
        /// </summary>
        private void ButtonSectorClick(object sender, EventArgs e)
        {
            var boton = sender as Button;
            if (boton != null)
            {
                if (boton.Text == "Y")
                {
                    CFuncionesRS232.BitClear(ref ResuInvertSections, Convert.ToInt32(boton.Tag));
                }
                else
                {
                    CFuncionesRS232.BitSet(ref ResuInvertSections, Convert.ToInt32(boton.Tag));
                } 
            }
            // Updates the clicked button to Y or N so that its next click toggles the other way.
            ShowTextIdioma();
        }

        private void ButtonRegulatorClick(object sender, EventArgs e)
        {
            // Flips the regulator flag; the redraw that follows updates btnRegulator to match.
            ResuInvertRegulator = !ResuInvertRegulator;
            ShowTextIdioma();
        }

        #endregion
    }
}
