/*
 * Lets the user edit seven range entries of the shared seed settings through modal dialogs: a
 * tolerance percentage and a colour for each. Each panel and its two buttons carry the same Tag, 0
 * to 6, which indexes both _BackInfoSeed.BackInfoSeed.Seed.MapRangePorcent and MapRangeColor. The
 * constructor loads the settings from the registry before CargarPaneles and CargarColores read
 * them. Edits change the shared arrays in place until salir writes them back.
 */
using _SelectColor;
using CMensajesFP;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace _SeedSelectRangeColor
{
    public partial class SeedSelectRangeColor : Form
    {
        /// <summary>
        /// Message helper that reports a percentage entry that cannot be parsed.
        /// </summary>
        Mensaje MostrarMensaje = new Mensaje();

        public string ResuStringColor;
        public bool ResuIsOk = false;

        public SeedSelectRangeColor()
        {
            InitializeComponent();
            // Centres the form in an 800 by 480 area using integer division. For a form 320 wide,
            // x = (800 - 320) / 2 = 240. A form larger than that area gets a negative coordinate.
            Location = new Point((int)((800 - this.Width) / 2), (int)((480 - this.Height) / 2));
            // Must run before CargarPaneles and CargarColores, because both read the values it
            // loads.
            _BackInfoSeed.BackInfoSeed.GetInfoFromRegistry(false);
            CargarPaneles();
            CargarColores();
        }


        private void salir(object sender, EventArgs e)
        {
            // Saves every change made through the dialogs; aceptar closes without saving.
            _BackInfoSeed.BackInfoSeed.SaveToRegistry();
            Close();
        }
        private void aceptar(object sender, EventArgs e)
        {
            ResuIsOk = true;
            Close();
        }

        private void configPorcent(object sender, EventArgs e)
        {
            // Button text is read as space-separated words: the four words of the range name, then
            // the percentage that CargarPaneles appended as the fifth.
            string[] s = ((Button)sender).Text.Split(' ');
            // The dialog starts from the percentage currently shown on the button.
            CEnterValue MyCEnterValue = new CEnterValue("Limite de Tolerancia de la Codificación del Color:", s[4]);

            MyCEnterValue.ShowDialog();

            if (MyCEnterValue.Resu && MyCEnterValue.ResuValue != String.Empty)
            {
                try
                {
                    // The Tag selects the range, so Tag "3" writes MapRangePorcent[3]. A
                    // non-integer entry throws here and leaves the stored value unchanged.
                    _BackInfoSeed.BackInfoSeed.Seed.MapRangePorcent[Convert.ToInt32(((Button)sender).Tag)] = Convert.ToInt32(MyCEnterValue.ResuValue);
                }
                catch
                {
                    // After this message the button text is still rebuilt from the array, so it
                    // shows the old percentage again.
                    MostrarMensaje.MostrarOK(_BackInfoPilot.BackInfoPilot.Idioma, 151, 152);
                    MyCEnterValue.Close();
                }
                ((Button)sender).Text = s[0] + " " + s[1] + " " + s[2] + " " + s[3] + " " + _BackInfoSeed.BackInfoSeed.Seed.MapRangePorcent[Convert.ToInt32(((Button)sender).Tag)].ToString();
            }
            MyCEnterValue.Close();
        }
        private void configColor(object sender, EventArgs e)
        {
            // The picker opens on the range's currently stored colour.
            SelectColor MyC = new SelectColor(_BackInfoSeed.BackInfoSeed.Seed.MapRangeColor[Convert.ToInt32(((Button)sender).Tag)]);
            MyC.ShowDialog();
            if (MyC.ResuIsOk)
            {
                // The colour is stored only when the picker reports OK, so cancelling keeps the
                // old colour.
                _BackInfoSeed.BackInfoSeed.Seed.MapRangeColor[Convert.ToInt32(((Button)sender).Tag)] = MyC.ResuColor;
            }
            MyC.Close();
            // Repaints every panel so that the edited range shows its new colour.
            CargarColores();
        }

        private void CargarPaneles()
        {
            // Only panels placed directly on the form are scanned, so the picture box is skipped.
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
                            // Only the four-word range names get their percentage appended, so the
                            // one-word "Color" buttons are skipped.
                            if (Cadena.Length > 3)
                            {
                                ((Button)cntrl).Text = Cadena[0] + " " + Cadena[1] + " " + Cadena[2] + " " + Cadena[3] + " " + _BackInfoSeed.BackInfoSeed.Seed.MapRangePorcent[Convert.ToInt32(((Button)cntrl).Tag)].ToString();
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
                // The panel Tag indexes the same range as its buttons. The stored value is an RGB
                // integer whose alpha byte may be 0 (the factory values), so it is shown opaque.
                if (control is Panel)
                {
                    ((Panel)control).BackColor = Color.FromArgb(255, Color.FromArgb(_BackInfoSeed.BackInfoSeed.Seed.MapRangeColor[Convert.ToInt32(((Panel)control).Tag)]));
                }
            }
        }

    }
}
