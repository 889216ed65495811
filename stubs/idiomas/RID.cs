// Stands in for `Idiomas.RID`, the program's resource-string class (the texts of ResetPower's
// "on"/"off" values and its port-error title). Its resource file is not in the repository:
// each text is a stable placeholder made from its resource name.
namespace Idiomas
{
	public static class RID
	{
		public static string RIDOKCMD { get { return "RIDOKCMD"; } }
		public static string RIDKOCMD { get { return "RIDKOCMD"; } }
		public static string RCLangChng_1_2_3_KO { get { return "RCLangChng_1_2_3_KO"; } }
	}
}
