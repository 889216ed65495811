using CMensajesFP;
using _GetStringIdioma;

namespace _MensajesPro
{
    // Message boxes of the main program: by text id (title and text from the language file)
    // or with the texts given. All are modal.
    public class Mensaje
    {
        public void MostrarOK(int idioma, int title, int text)
        {
            MostrarOK(GetStringIdioma.GetString(idioma, title), GetStringIdioma.GetString(idioma, text));
        }

        public void MostrarOK(string title, string text)
        {
            MostrarOK(title, text, 12f);
        }

        // fontSize: size of the text, for long texts (LicenseMax).
        public void MostrarOK(string title, string text, float fontSize)
        {
            using (CMensajeOK box = new CMensajeOK(title, text, false, fontSize))
            {
                box.ShowDialog();
            }
        }

        public bool MostrarSiNo(int idioma, int title, int text)
        {
            return MostrarSiNo(GetStringIdioma.GetString(idioma, title), GetStringIdioma.GetString(idioma, text));
        }

        public bool MostrarSiNo(string title, string text)
        {
            using (CMensajeOK box = new CMensajeOK(title, text, true, 12f))
            {
                box.ShowDialog();
                return box.Resu;
            }
        }
    }
}
