using CMensajesFP;
using _GetStringIdioma;

namespace _MensajeMinV0
{
    // The small message box of the seed dialogs (FeedBackCheck, VerifyAllSensor): title and text by id from the
    // language file, modal, one OK key.
    public class Mensaje
    {
        public void MostrarOK(int idioma, int title, int text)
        {
            using (CMensajeOK box = new CMensajeOK(GetStringIdioma.GetString(idioma, title), GetStringIdioma.GetString(idioma, text), false, 10f))
            {
                box.ShowDialog();
            }
        }
    }
}
