using System;

namespace _TemporalConstant
{
	/// <summary>
	/// Frames of the seed module's power-protection settings (ResetPower). The original values are not
	/// in the repository; these follow the module's `$PNS` frames. A set is
	/// `$PNSRP,SET,<mode hex>*HH`, a status request `$PNSRP,GET*HH`, a reset `$PNSRP,RST*HH`; the
	/// module answers `$PNSRP,RF,RPW,<resets>,<status bits>,<0>,<applied mode>,<0>*HH`.
	/// </summary>
	public static class Constant
	{
		public static string MsgSetResetPower = "$PNSRP,SET,";
		public static string MsgSetResetPowerData = "{0:X2}";
		// Ends the body, so the checksum that follows covers the text up to it.
		public static string MsgEndString = "*";
		public static string MsgEndStringCRLF = "\r\n";
		public static string MsgGetResetPower = "$PNSRP,GET*";
		public static string MsgReset = "$PNSRP,RST*";
		public static string PacketIDRF = "RF";
		public static string PacketFunctionResetPowerResult = "RPW";
	}
}
