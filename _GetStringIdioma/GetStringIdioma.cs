using System.IO;
using System.Reflection;

namespace _GetStringIdioma
{
    // Texts of the user interface in the user's language. They come from the tab-separated
    // language file, read as TeclaConfTextMin.ReadLanguageText reads it: line = text id,
    // column = language + 1. A missing file, line or column gives an empty text.
    public static class GetStringIdioma
    {
        // The language file sits next to the program.
        public static string PathFile = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Idioma.txt");

        public static string GetString(int idioma, int id)
        {
            string text = string.Empty;
            int line = 0;
            try
            {
                using (StreamReader reader = new StreamReader(PathFile))
                {
                    string row;
                    while ((row = reader.ReadLine()) != null)
                    {
                        if (line == id)
                        {
                            string[] columns = row.Split('\t');
                            if (idioma + 1 < columns.Length && idioma >= 0)
                            {
                                text = columns[idioma + 1];
                            }
                            break;
                        }
                        line++;
                    }
                }
            }
            catch
            {
                text = string.Empty;
            }
            return text;
        }
    }
}
