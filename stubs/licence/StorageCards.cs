// Stands in for the Windows CE storage manager and the storage-card ID that GetID reads on the
// terminal (FindFirstStore/FindNextStore and IOCTL_DISK_GET_STORAGEID through coredll), and for the
// platform and OEM texts (SystemParametersInfo SPI_GETPLATFORMTYPE / SPI_GETOEMINFO).
// Here a storage card is a folder: the SD card and pendrive folders the terminal's settings name
// (HKLM\Software\LannoFen\ModuleCommunication\ FileNameSDCard and FileNamePendrive, the values
// LicenseMax.Status reads), as DSK1: and DSK2: when they exist. A card's ID is made from this
// machine's id and the folder: the same card on the same machine always has the same ID, and two
// cards differ. Nothing here knows or makes a licence.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Win32;

namespace _GetID
{
    public static class StorageCards
    {
        private const string cKeyModule = @"Software\LannoFen\ModuleCommunication\";

        public class Card
        {
            public string Dsk;
            public string Folder;
            public string Id;
        }

        public static List<Card> List()
        {
            List<Card> cards = new List<Card>();
            Add(cards, "FileNameSDCard");
            Add(cards, "FileNamePendrive");
            return cards;
        }

        public static string Product { get { return Environment.OSVersion.Platform.ToString(); } }

        public static string Model { get { return Environment.MachineName; } }

        private static void Add(List<Card> cards, string valueName)
        {
            string folder = _RegistryHelper.RegistryHelper.GetInfoOfKey(Registry.LocalMachine, cKeyModule, valueName);
            if (folder == string.Empty || !Directory.Exists(folder))
                return;
            Card card = new Card();
            card.Dsk = "DSK" + (cards.Count + 1) + ":";
            card.Folder = folder;
            card.Id = CardId(folder);
            cards.Add(card);
        }

        // 32 hex digits, the length of a CE storage ID (manufacturer and serial number).
        private static string CardId(string folder)
        {
            string machine = Environment.MachineName;
            foreach (string file in new[] { "/etc/machine-id", "/var/lib/dbus/machine-id" })
            {
                if (File.Exists(file))
                {
                    machine = File.ReadAllText(file).Trim();
                    break;
                }
            }
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(machine + "|" + Path.GetFullPath(folder)));
                return BitConverter.ToString(hash).Replace("-", string.Empty);
            }
        }
    }
}
