using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace _SeedSelectRangeColor
{
    public partial class SeedSelectRangeColor : Form
    {
        private System.ComponentModel.IContainer components;
        private PictureBox Sele1;
        private Button Botonp1;
        private Panel PanelB11;
        private Button Color3;
        private Panel PanelB12;
        private Button Porcent3;
        private Button Porcent2;
        private Panel PanelB7;
        private Button Color4;
        private Button Porcent4;
        private Panel PanelB8;
        private Button Color2;
        private Button Porcent5;
        private Panel PanelB9;
        private Button Color5;
        private Button Porcent1;
        private Panel PanelB10;
        private Button Color1;
        private Button Porcent6;
        private Panel PanelB13;
        private Button Color6;
        private Button Porcent7;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SeedSelectRangeColor));
            Sele1 = new PictureBox();
            Botonp1 = new Button();
            PanelB11 = new Panel();
            Color3 = new Button();
            PanelB12 = new Panel();
            Porcent3 = new Button();
            Porcent2 = new Button();
            PanelB7 = new Panel();
            Color4 = new Button();
            Porcent4 = new Button();
            PanelB8 = new Panel();
            Color2 = new Button();
            Porcent5 = new Button();
            PanelB9 = new Panel();
            Color5 = new Button();
            Porcent1 = new Button();
            PanelB10 = new Panel();
            Color1 = new Button();
            Porcent6 = new Button();
            PanelB13 = new Panel();
            Color6 = new Button();
            Porcent7 = new Button();

            PanelB11.SuspendLayout();
            PanelB12.SuspendLayout();
            PanelB7.SuspendLayout();
            PanelB8.SuspendLayout();
            PanelB9.SuspendLayout();
            PanelB10.SuspendLayout();
            PanelB13.SuspendLayout();

            SuspendLayout();

            // sele1
            Sele1.Image = (Image)resources.GetObject("sele1.Image");
            Sele1.Location = new Point(3, 298);
            Sele1.Name = "sele1";
            Sele1.Size = new Size(50, 50);
            Sele1.SizeMode = PictureBoxSizeMode.StretchImage;
            Sele1.Click += new System.EventHandler(salir);
            // 
            // Botonp1
            // 
            Botonp1.Location = new Point(3, 3);
            Botonp1.Name = "Botonp1";
            Botonp1.Size = new Size(156, 29);
            Botonp1.TabIndex = 2;
            Botonp1.Tag = "0";
            Botonp1.Text = "Mapa Color Seed SII";
            Botonp1.Click += new System.EventHandler(configPorcent);

            PanelB11.Controls.Add(Color3);
            PanelB11.Controls.Add(Botonp1);
            PanelB11.Location = new Point(3, 172);
            PanelB11.Name = "PanelB11";
            PanelB11.Size = new Size(305, 36);
            PanelB11.Tag = "0";
            // 
            // color3
            // 
            Color3.Location = new Point(160, 3);
            Color3.Name = "color3";
            Color3.Size = new Size(55, 29);
            Color3.TabIndex = 3;
            Color3.Tag = "0";
            Color3.Text = "Color";
            Color3.Click += new System.EventHandler(configColor);
            // 
            // PanelB12
            // 
            PanelB12.Controls.Add(Porcent3);
            PanelB12.Controls.Add(Porcent2);
            PanelB12.Location = new Point(3, 88);
            PanelB12.Name = "PanelB12";
            PanelB12.Size = new Size(305, 36);
            PanelB12.Tag = "1";
            // 
            // porcent3
            // 
            Porcent3.Location = new Point(160, 3);
            Porcent3.Name = "porcent3";
            Porcent3.Size = new Size(55, 29);
            Porcent3.TabIndex = 3;
            Porcent3.Tag = "1";
            Porcent3.Text = "Color";
            Porcent3.Click += new System.EventHandler(configColor);
            // porcent2
            Porcent2.Location = new Point(3, 3);
            Porcent2.Name = "porcent2";
            Porcent2.Size = new Size(156, 29);
            Porcent2.TabIndex = 2;
            Porcent2.Tag = "1";
            Porcent2.Text = "Mapa Color Seed C_5";
            Porcent2.Click += new System.EventHandler(configPorcent);
            // 
            // PanelB7
            // 
            PanelB7.Controls.Add(Color4);
            PanelB7.Controls.Add(Porcent4);
            PanelB7.Location = new Point(3, 214);
            PanelB7.Name = "PanelB7";
            PanelB7.Size = new Size(305, 36);
            PanelB7.Tag = "2";
            // 
            // color4
            // 
            Color4.Location = new Point(160, 3);
            Color4.Name = "color4";
            Color4.Size = new Size(55, 29);
            Color4.TabIndex = 3;
            Color4.Tag = "2";
            Color4.Text = "Color";
            Color4.Click += new System.EventHandler(configColor);
            // 
            // porcent4
            // 
            Porcent4.Location = new Point(3, 3);
            Porcent4.Name = "porcent4";
            Porcent4.Size = new Size(156, 29);
            Porcent4.TabIndex = 2;
            Porcent4.Tag = "2";
            Porcent4.Text = "Mapa Color Seed C_4";
            Porcent4.Click += new System.EventHandler(configPorcent);
            // 
            // PanelB8
            // 
            PanelB8.Controls.Add(Color2);
            PanelB8.Controls.Add(Porcent5);
            PanelB8.Location = new Point(3, 46);
            PanelB8.Name = "PanelB8";
            PanelB8.Size = new Size(305, 36);
            PanelB8.Tag = "3";
            // 
            // color2
            // 
            Color2.Location = new Point(160, 3);
            Color2.Name = "color2";
            Color2.Size = new Size(55, 29);
            Color2.TabIndex = 3;
            Color2.Tag = "3";
            Color2.Text = "Color";
            Color2.Click += new System.EventHandler(configColor);
            // 
            // porcent5
            // 
            Porcent5.Location = new Point(3, 3);
            Porcent5.Name = "porcent5";
            Porcent5.Size = new Size(156, 29);
            Porcent5.TabIndex = 2;
            Porcent5.Tag = "3";
            Porcent5.Text = "Mapa Color Seed BS";
            Porcent5.Click += new System.EventHandler(configPorcent);
            // 
            // PanelB9
            // 
            PanelB9.Controls.Add(Color5);
            PanelB9.Controls.Add(Porcent1);
            PanelB9.Location = new Point(3, 256);
            PanelB9.Name = "PanelB9";
            PanelB9.Size = new Size(305, 36);
            PanelB9.Tag = "4";
            // 
            // color5
            // 
            Color5.Location = new Point(160, 3);
            Color5.Name = "color5";
            Color5.Size = new Size(55, 29);
            Color5.TabIndex = 3;
            Color5.Tag = "4";
            Color5.Text = "Color";
            Color5.Click += new System.EventHandler(configColor);
            // 
            // porcent1
            // 
            Porcent1.Location = new Point(3, 3);
            Porcent1.Name = "porcent1";
            Porcent1.Size = new Size(156, 29);
            Porcent1.TabIndex = 2;
            Porcent1.Tag = "4";
            Porcent1.Text = "Mapa Color Monton SII";
            Porcent1.Click += new System.EventHandler(configPorcent);
            // 
            // PanelB10
            // 
            PanelB10.Controls.Add(Color1);
            PanelB10.Controls.Add(Porcent6);
            PanelB10.Location = new Point(3, 4);
            PanelB10.Name = "PanelB10";
            PanelB10.Size = new Size(305, 36);
            PanelB10.Tag = "5";
            // 
            // color1
            // 
            Color1.Location = new Point(160, 3);
            Color1.Name = "color1";
            Color1.Size = new Size(55, 29);
            Color1.TabIndex = 3;
            Color1.Tag = "5";
            Color1.Text = "Color";
            Color1.Click += new System.EventHandler(configColor);
            // 
            // porcent6
            // 
            Porcent6.Location = new Point(3, 3);
            Porcent6.Name = "porcent6";
            Porcent6.Size = new Size(156, 29);
            Porcent6.TabIndex = 2;
            Porcent6.Tag = "5";
            Porcent6.Text = "Mapa Color Rango 6";
            Porcent6.Click += new System.EventHandler(configPorcent);
            // 
            // PanelB13
            // 
            PanelB13.Controls.Add(Color6);
            PanelB13.Controls.Add(Porcent7);
            PanelB13.Location = new Point(3, 130);
            PanelB13.Name = "PanelB13";
            PanelB13.Size = new Size(305, 36);
            PanelB13.Tag = "6";
            // 
            // color6
            // 
            Color6.Location = new Point(160, 3);
            Color6.Name = "color6";
            Color6.Size = new Size(55, 29);
            Color6.TabIndex = 3;
            Color6.Tag = "6";
            Color6.Text = "Color";
            Color6.Click += new System.EventHandler(configColor);
            // 
            // porcent7
            // 
            Porcent7.Location = new Point(3, 3);
            Porcent7.Name = "porcent7";
            Porcent7.Size = new Size(156, 29);
            Porcent7.TabIndex = 2;
            Porcent7.Tag = "6";
            Porcent7.Text = "Mapa Color Rango 7";
            Porcent7.Click += new System.EventHandler(configPorcent);
            // 
            // SeedSelectRangeColor
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            AutoScroll = true;
            BackColor = Color.Navy;
            ClientSize = new Size(311, 353);
            ControlBox = false;

            Controls.Add(PanelB13);
            Controls.Add(PanelB10);
            Controls.Add(PanelB9);
            Controls.Add(PanelB8);
            Controls.Add(PanelB7);
            Controls.Add(PanelB12);
            Controls.Add(PanelB11);
            Controls.Add(Sele1);
            Name = "SeedSelectRangeColorForm";
            Text = "Selección de Color por rangos";

            PanelB11.ResumeLayout(false);
            PanelB12.ResumeLayout(false);
            PanelB7.ResumeLayout(false);
            PanelB8.ResumeLayout(false);
            PanelB9.ResumeLayout(false);
            PanelB10.ResumeLayout(false);
            PanelB13.ResumeLayout(false);
            ResumeLayout(false);
        }
    }

}
