using System;
using System.Drawing;
using System.Windows.Forms;
using _GetStringIdioma;

namespace CMensajesFP
{
    // Modal message box of the terminal: a title, a text and an OK key (or Yes and No keys when
    // the caller asks a question). Callers show it with ShowDialog, so it blocks until a key is
    // pressed.
    public class CMensajeOK : Form
    {
        // True when the user answered Yes (or pressed OK).
        internal bool Resu;

        public CMensajeOK(string title, string text)
            : this(title, text, false, 12f)
        {
        }

        internal CMensajeOK(string title, string text, bool siNo, float fontSize)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ControlBox = false;
            ClientSize = new Size(480, 220);

            Label labelTitle = new Label();
            labelTitle.Text = title;
            labelTitle.Font = new Font("Arial", 14f, FontStyle.Bold);
            labelTitle.TextAlign = ContentAlignment.MiddleCenter;
            labelTitle.SetBounds(10, 10, 460, 40);
            Controls.Add(labelTitle);

            Label labelText = new Label();
            labelText.Text = text;
            labelText.Font = new Font("Arial", fontSize);
            labelText.TextAlign = ContentAlignment.MiddleCenter;
            labelText.SetBounds(10, 55, 460, 100);
            Controls.Add(labelText);

            if (siNo)
            {
                // The yes and no keys carry no text of their own: the captions are the language
                // file's, which the callers already put in title and text.
                Controls.Add(NewKey("Si", 90, DialogResult.Yes));
                Controls.Add(NewKey("No", 270, DialogResult.No));
            }
            else
            {
                Controls.Add(NewKey("OK", 180, DialogResult.OK));
            }
        }

        Button NewKey(string caption, int x, DialogResult result)
        {
            Button key = new Button();
            key.Text = caption;
            key.SetBounds(x, 165, 120, 45);
            key.Click += delegate
            {
                Resu = result != DialogResult.No;
                DialogResult = result;
                Close();
            };
            return key;
        }
    }

    // Message boxes by text id: the title and the text are read from the language file.
    public class Mensaje
    {
        public void MostrarOK(int idioma, int title, int text)
        {
            using (CMensajeOK box = new CMensajeOK(GetStringIdioma.GetString(idioma, title), GetStringIdioma.GetString(idioma, text)))
            {
                box.ShowDialog();
            }
        }

        public bool MostrarSiNo(int idioma, int title, int text)
        {
            using (CMensajeOK box = new CMensajeOK(GetStringIdioma.GetString(idioma, title), GetStringIdioma.GetString(idioma, text), true, 12f))
            {
                box.ShowDialog();
                return box.Resu;
            }
        }
    }

    // Asks for one value: shows the title and the current value, which the user edits.
    // Resu tells whether the user accepted; ResuValue holds the value then.
    public class CEnterValue : Form
    {
        public bool Resu;
        public string ResuValue = string.Empty;

        TextBox textValue = new TextBox();

        public CEnterValue(string title, string value)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ControlBox = false;
            ClientSize = new Size(480, 180);

            Label labelTitle = new Label();
            labelTitle.Text = title;
            labelTitle.Font = new Font("Arial", 12f, FontStyle.Bold);
            labelTitle.SetBounds(10, 10, 460, 40);
            Controls.Add(labelTitle);

            textValue.Text = value;
            textValue.Font = new Font("Arial", 16f);
            textValue.SetBounds(10, 60, 460, 40);
            Controls.Add(textValue);

            Button keyOk = new Button();
            keyOk.Text = "OK";
            keyOk.SetBounds(90, 120, 120, 45);
            keyOk.Click += delegate
            {
                Resu = true;
                ResuValue = textValue.Text;
                DialogResult = DialogResult.OK;
                Close();
            };
            Controls.Add(keyOk);

            Button keyCancel = new Button();
            keyCancel.Text = "X";
            keyCancel.SetBounds(270, 120, 120, 45);
            keyCancel.Click += delegate
            {
                Resu = false;
                DialogResult = DialogResult.Cancel;
                Close();
            };
            Controls.Add(keyCancel);
        }
    }
}
