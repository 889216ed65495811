using System;
using System.Drawing;
using System.Windows.Forms;
using _GetID;

namespace _LicenseLoadSpecial
{
    /// <summary>
    /// Licence loader: shows the card ID a licence is issued for, takes the access number the
    /// vendor gave for it and, when the number is valid for that card, writes the licence file.
    /// The callers use it two ways, told apart by the fourth argument:
    ///   modo 0  (start, MainForm.cs):    (idioma, licence file of the slot, card ID of the slot, 0, disk)
    ///   modo -1 (config menu, MainForm.ModuleEvents):    (idioma, Device.Product, Device.Model, -1, Device.Id)
    /// </summary>
    public class LicenseLoadSpecial : Form
    {
        //Constantes de mensajes (como en LicenseMax)
        private const int cMsgLicencia = 389;
        private const int cMsgNoValida = 14;
        private const int cMsgSaveFile = 394;

        private _MensajesPro.Mensaje ClassMens = new _MensajesPro.Mensaje();
        private int Idioma;
        private int Modo;
        private string StrPathFile;
        private string StrCardID;
        private string StrDsk;
        private Label labNumAcceso;

        public LicenseLoadSpecial(int idioma, string pathFileOrProduct, string keyOrModel, int modo, string dskOrId)
        {
            Idioma = idioma;
            Modo = modo;
            string linea1, linea2;
            if (modo < 0)
            {
                // The licence bought for the device goes into the slot of the device's card.
                StrCardID = dskOrId;
                StrDsk = string.Empty;
                StrPathFile = string.Empty;
                GetID.GetListDsks();
                foreach (GetID.ItemLic item in GetID.ListItemLic)
                {
                    if (item.Key == StrCardID)
                    {
                        StrPathFile = item.PathFile;
                        StrDsk = item.Dsk;
                    }
                }
                linea1 = pathFileOrProduct + " " + keyOrModel;
            }
            else
            {
                StrPathFile = pathFileOrProduct;
                StrCardID = keyOrModel;
                StrDsk = dskOrId;
                linea1 = StrDsk;
            }
            linea2 = FormatID(StrCardID);

            Text = _GetStringIdioma.GetStringIdioma.GetString(idioma, cMsgLicencia);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            BackColor = Color.Navy;
            ClientSize = new Size(460, 300);
            Controls.Add(NewLabel(Text, 10, 14f));
            Controls.Add(NewLabel(linea1, 50, 14f));
            Controls.Add(NewLabel(linea2, 90, 14f));
            labNumAcceso = NewLabel(string.Empty, 140, 18f);
            labNumAcceso.BackColor = Color.White;
            labNumAcceso.ForeColor = Color.Black;
            Controls.Add(labNumAcceso);
            Controls.Add(NewKey(@"...", 10, ButNumero_Click));
            Controls.Add(NewKey(@"Accept", 160, ButAccept_Click));
            Controls.Add(NewKey(@"Exit", 310, ButExit_Click));
        }

        // Card IDs are shown in groups of four, as LicenseMax shows them.
        internal static string FormatID(string id)
        {
            string StrAux = string.Empty;
            for (int i = 0; i < id.Length; i++)
            {
                if (i != 0 && i % 4 == 0)
                    StrAux += @"-";
                StrAux += id[i];
            }
            return StrAux;
        }

        private Label NewLabel(string text, int y, float size)
        {
            Label label = new Label();
            label.Text = text;
            label.ForeColor = Color.White;
            label.Font = new Font("Arial", size, FontStyle.Bold);
            label.TextAlign = ContentAlignment.MiddleCenter;
            label.SetBounds(10, y, 440, 36);
            return label;
        }

        private Button NewKey(string text, int x, EventHandler click)
        {
            Button key = new Button();
            key.Text = text;
            key.Font = new Font("Arial", 14f, FontStyle.Bold);
            key.BackColor = Color.FromArgb(255, 255, 192);
            key.SetBounds(x, 230, 140, 56);
            key.Click += click;
            return key;
        }

        //Numero de acceso, con el teclado hexadecimal como en LicenseMax
        private void ButNumero_Click(object sender, EventArgs e)
        {
            _CargarNumHexa.CargarNumHexa cargarNum = new _CargarNumHexa.CargarNumHexa("Load License", string.Empty);
            cargarNum.ShowDialog();
            if (cargarNum.Resu)
                labNumAcceso.Text = cargarNum.ResuValue;
            cargarNum.Close();
        }

        private void ButAccept_Click(object sender, EventArgs e)
        {
            //Se quitan los guiones del numero de acceso
            string strCadNum = labNumAcceso.Text.Replace("-", string.Empty);
            // The card must still be there: at start the card in the chosen disk, from the menu
            // the device's card.
            bool cardOk = Modo < 0 ? GetID.CheckIDValided(StrCardID) : GetID.GetStringCardID(StrDsk) == StrCardID;
            if (strCadNum.Length > 0 && cardOk && StrPathFile.Length > 0 && LicenceCode.Grants(StrCardID, strCadNum, 0)
                && GetID.SaveLicense(StrPathFile, StrCardID, strCadNum))
            {
                ClassMens.MostrarOK(Idioma, cMsgLicencia, cMsgSaveFile);
                Close();
                return;
            }
            ClassMens.MostrarOK(Idioma, cMsgLicencia, cMsgNoValida);
        }

        private void ButExit_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
