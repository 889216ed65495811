using _SelectColor;
using CMensajesFP;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace _SeedSelectRangeColor
{
    public partial class SeedSelectRangeColor : Form
    {
        Mensaje MostrarMensaje = new Mensaje();

        public string ResuStringColor;
        public bool ResuIsOk = false;

        public SeedSelectRangeColor()
        {
            InitializeComponent();
            // Centers the dialog on an 800x480 screen.
            Location = new Point((int)((800 - this.Width) / 2), (int)((480 - this.Height) / 2));
            // Registry values must be loaded before the panels and buttons read them.
            _BackInfoSeedMax.BackInfoSeedMax.GetInfoFromRegistry();
            CargarPaneles();
            CargarColores();
        }


        private void salir(object sender, EventArgs e)
        {
            _BackInfoSeedMax.BackInfoSeedMax.SaveToRegistry();
            Close();
        }
        private void aceptar(object sender, EventArgs e)
        {
            ResuIsOk = true;
            Close();
        }

        private void configPorcent(object sender, EventArgs e)
        {
            // Button text is read as space-separated words: the fourth holds the percentage and
            // the first three and the fifth are kept around it.
            string[] s = ((Button)sender).Text.Split(' ');
            CEnterValue MyCEnterValue = new CEnterValue("Limite de Tolerancia de la Codificación del Color:", s[3]);

            MyCEnterValue.ShowDialog();

            if (MyCEnterValue.Resu && MyCEnterValue.ResuValue != String.Empty)
            {
                try
                {
                    // The button Tag is the range index. Non-numeric or out-of-range input makes
                    // Convert.ToInt32 throw, and the stored percentage stays unchanged.
                    _BackInfoSeedMax.BackInfoSeedMax.SeedMapRangePorcent[Convert.ToInt32(((Button)sender).Tag)] = Convert.ToInt32(MyCEnterValue.ResuValue);
                }
                catch
                {
                    MostrarMensaje.MostrarOK(_BackInfoSeedMax.BackInfoSeedMax.Idioma, 151, 152);
                    MyCEnterValue.Close();
                }
                ((Button)sender).Text = s[0] + " " + s[1] + " " + s[2] + " " + _BackInfoSeedMax.BackInfoSeedMax.SeedMapRangePorcent[Convert.ToInt32(((Button)sender).Tag)].ToString() + " " + s[4];
            }
            MyCEnterValue.Close();
        }
        private void configColor(object sender, EventArgs e)
        {
            SelectColor MyC = new SelectColor(_BackInfoSeedMax.BackInfoSeedMax.SeedMapRangeColor[Convert.ToInt32(((Button)sender).Tag)]);
            MyC.ShowDialog();
            if (MyC.ResuIsOk)
            {
                _BackInfoSeedMax.BackInfoSeedMax.SeedMapRangeColor[Convert.ToInt32(((Button)sender).Tag)] = MyC.ResuColor;
            }
            MyC.Close();
            // All panels are repainted so the chosen color shows at once.
            CargarColores();
        }

        private void CargarPaneles()
        {
            foreach (var control in Controls)
            {
                if (control is Panel)
                {
                    foreach (var cntrl in ((Panel)control).Controls)
                    {
                        if (cntrl is Button)
                        {
                            string TextB = ((Button)cntrl).Text;
                            char[] charSeparatorButton = new char[] { ' ' };
                            String[] Cadena = TextB.Split(charSeparatorButton);
                            // Only texts of five or more words are rewritten, so the one-word
                            // "Color" buttons are skipped.
                            if (Cadena.Length > 4)
                            {
                                ((Button)cntrl).Text = Cadena[0] + " " + Cadena[1] + " " + Cadena[2] + " " + _BackInfoSeedMax.BackInfoSeedMax.SeedMapRangePorcent[Convert.ToInt32(((Button)cntrl).Tag)].ToString() + " " + Cadena[4];
                            }
                        }
                    }
                }
            }
        }
        private void CargarColores()
        {
            foreach (var control in Controls)
            {
                // The panel Tag indexes the same range as its buttons, and the stored value is a
                // 32-bit ARGB integer.
                if (control is Panel)
                {
                    ((Panel)control).BackColor = Color.FromArgb(_BackInfoSeedMax.BackInfoSeedMax.SeedMapRangeColor[Convert.ToInt32(((Panel)control).Tag)]);
                }
            }
        }

    }
}
