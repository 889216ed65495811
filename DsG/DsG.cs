using System;

namespace DsG
{
	/// <summary>
	/// Seed-module request for one sensor's registers (InfoSensor): header, sensor index, command,
	/// checksum, terminator. The module answers `...,5PR,4JL,<10 registers>,...*HH`. The
	/// original values are not in the repository; these follow the module's `$PNS` frames.
	/// </summary>
	public static class GlobalStatic
	{
		public static string EncabezadoModulo = "$PNS5P,";
		public static string CmdPosicionSolicitud = ",4JL";
		public static string FinalNMEAMsg = "\r\n";
	}
}
