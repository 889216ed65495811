using System.Collections.Generic;
using System.IO;
using _GetStringIdioma;

namespace _GetStringIdiomaLight
{
    // The light form of the language texts: UpdateList loads the texts of one language from the
    // same language file (line = text id, column = language + 1) and GetString serves them by
    // id. Until UpdateList runs, or for an id the file lacks, the text is empty.
    public static class GetStringIdiomaLight
    {
        static List<string> listTexts = new List<string>();

        public static void UpdateList(int idioma)
        {
            List<string> texts = new List<string>();
            try
            {
                using (StreamReader reader = new StreamReader(GetStringIdioma.PathFile))
                {
                    string row;
                    while ((row = reader.ReadLine()) != null)
                    {
                        string[] columns = row.Split('\t');
                        texts.Add(idioma >= 0 && idioma + 1 < columns.Length ? columns[idioma + 1] : string.Empty);
                    }
                }
            }
            catch
            {
            }
            listTexts = texts;
        }

        public static string GetString(int id)
        {
            List<string> texts = listTexts;
            if (id < 0 || id >= texts.Count)
            {
                return string.Empty;
            }
            return texts[id];
        }
    }
}
