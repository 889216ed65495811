// Stands in for the service-password check of the keypad (`_CargarNum.CargarNum` with
// PasswordEnabled). The password belongs to a part of the product that is not in the
// repository; this stand-in knows none, so it accepts no entry and the password-protected
// menus stay closed.
namespace _CargarNum
{
	public static class ServicePassword
	{
		public static bool Check(string entry)
		{
			return false;
		}
	}
}
