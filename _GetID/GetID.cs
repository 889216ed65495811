using System;
using System.Collections.Generic;
using System.IO;

namespace _GetID
{
    /// <summary>
    /// Licence slots of the terminal: one per storage card present (the SD card and the pendrive,
    /// so one or two), each with the ID of its card, which a licence is issued for, and the licence
    /// file on that card. MainForm loads a licence into one of them; LicenseMax lists them.
    /// </summary>
    public static class GetID
    {
        // The platform licence on a card: the same file LicenseMax.Status reports as the Mapeador
        // licence, so the service tool shows the file that the start check reads.
        private const string cFileLicense = @"1.mapeadorLic";

        public class ItemLic
        {
            public string Dsk;          //Disco ("DSK1:")
            public string Key;          //Identificador de la tarjeta de ese disco
            public string PathFile;     //Archivo de licencia en esa tarjeta
        }

        public static List<ItemLic> ListItemLic = new List<ItemLic>();

        //Obtiene el listado de discos presentes
        public static void GetListDsks()
        {
            List<ItemLic> lista = new List<ItemLic>();
            foreach (StorageCards.Card card in StorageCards.List())
            {
                ItemLic item = new ItemLic();
                item.Dsk = card.Dsk;
                item.Key = card.Id;
                item.PathFile = card.Folder + cFileLicense;
                lista.Add(item);
            }
            ListItemLic = lista;
        }

        //Identificador de la tarjeta del disco; vacio si no hay tarjeta en ese disco
        public static string GetStringCardID(string dsk)
        {
            foreach (StorageCards.Card card in StorageCards.List())
            {
                if (card.Dsk == dsk)
                    return card.Id;
            }
            return string.Empty;
        }

        // True when the card a licence was issued for is present now: a licence stays tied to its
        // card and does not count once the card is gone.
        public static bool CheckIDValided(string id)
        {
            if (string.IsNullOrEmpty(id))
                return false;
            foreach (StorageCards.Card card in StorageCards.List())
            {
                if (card.Id == id)
                    return true;
            }
            return false;
        }

        // A licence file holds the ID of the card it was issued for and the access number, one a
        // line. False when the file is missing or not in that form.
        public static bool ReadLicense(string pathFile, out string id, out string number)
        {
            id = string.Empty;
            number = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(pathFile) || !File.Exists(pathFile))
                    return false;
                string[] lines = File.ReadAllLines(pathFile);
                if (lines.Length < 2)
                    return false;
                id = lines[0].Trim();
                number = lines[1].Trim();
                return id.Length > 0 && number.Length > 0;
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }

        public static bool SaveLicense(string pathFile, string id, string number)
        {
            try
            {
                File.WriteAllLines(pathFile, new[] { id, number });
                return true;
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }
    }
}
