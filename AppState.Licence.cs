using System;
using _GetID;

// The licence members of the main window's state (its other members are in their own file).
// A licence is a file on a storage card holding the card's ID and the access number the vendor
// issued for that card; the number unlocks the platform (checked at start) and feature keys 1-3.
public static partial class AppState
{
	public static class LicenseInfo
	{
		public static string PathFile = string.Empty;
		// ID of the card whose licence passed the start check.
		public static string HaveKeyId = string.Empty;
	}

	public static class KeyState
	{
		public static bool HaveKeyValid;
	}

	public static class License
	{
		public static bool Key1;
		public static bool Key2;
		// Pilot (autosteer) key: handed to Max10SeedConfMain as licensePilot.
		public static bool Key3;
	}

	// The terminal the licence is for: its card, and the platform and model texts shown to the
	// user when a licence is bought from the configuration menu.
	public static class Device
	{
		public static string Id = string.Empty;
		public static string Product = string.Empty;
		public static string Model = string.Empty;
	}

	// Start check: true when a card present holds a platform licence issued for that very card.
	// It also lists the slots MainForm offers for loading a licence when it fails.
	public static bool DisplayLic()
	{
		GetID.GetListDsks();
		LicenseInfo.HaveKeyId = string.Empty;
		Device.Product = StorageCards.Product;
		Device.Model = StorageCards.Model;
		// Until a licence is found, the device is the card of the first slot.
		Device.Id = GetID.ListItemLic.Count > 0 ? GetID.ListItemLic[0].Key : string.Empty;
		foreach (GetID.ItemLic item in GetID.ListItemLic)
		{
			if (LicenseValid(item.PathFile, item.Key, 0))
			{
				LicenseInfo.PathFile = item.PathFile;
				LicenseInfo.HaveKeyId = item.Key;
				Device.Id = item.Key;
				return true;
			}
		}
		return false;
	}

	// Reads the feature keys of the licence found at start. The pilot runs over the CAN bus only
	// with key 3; without it MainForm switches the pilot off.
	public static bool SetCanMode()
	{
		License.Key1 = ReadKey1();
		License.Key2 = ReadKey2();
		License.Key3 = ReadKey3();
		return License.Key3;
	}

	public static bool ReadKey1()
	{
		return LicenseValid(LicenseInfo.PathFile, Device.Id, 1);
	}

	public static bool ReadKey2()
	{
		return LicenseValid(LicenseInfo.PathFile, Device.Id, 2);
	}

	public static bool ReadKey3()
	{
		return LicenseValid(LicenseInfo.PathFile, Device.Id, 3);
	}

	private static bool LicenseValid(string pathFile, string cardId, int key)
	{
		string id, number;
		if (!GetID.ReadLicense(pathFile, out id, out number))
			return false;
		// A licence file copied from another card is not valid here.
		if (cardId.Length == 0 || id != cardId)
			return false;
		return LicenceCode.Grants(cardId, number, key);
	}
}
