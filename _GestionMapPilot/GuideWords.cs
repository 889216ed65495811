namespace _GestionMapPilot
{
	// Captions of the guide keys in the operator's language, set from the language file when the
	// main window loads (MainForm.Configuration).
	public static class GuideWords
	{
		public static string Word1001 = "";
		public static string Word1002 = "";
		public static string Word1003 = "";
		public static string Word1004 = "";
		public static string Word1005 = "";
		public static string Word1006 = "";
		public static string Word1007 = "";
		public static string Word1008 = "";
	}

	// Captions of the map configuration keys in the operator's language, set with GuideWords.
	public static class CKMapConfigureGl
	{
		public static string Word1 = "";
		public static string Word2 = "";
		public static string Word3 = "";
		public static string Word4 = "";
		public static string Word5 = "";
		public static string Word6 = "";
		public static string Word7 = "";
		public static string Word8 = "";
		public static string Word9 = "";
	}
}
