// Stands in for GPS_Car.exe, the separate GPS car program on the SD card (`<DriveSD>\Tecla-GPScar\
// GPS_Car.exe`) that the seed menu's key starts (Max10SeedConfMain TecCalibrateMagnet) before the terminal
// program closes. It is not part of the terminal program: it is compiled on its own (mcs) into
// that folder by whoever needs it (tests, start script). It only records that it was started,
// a line "started <UTC time>" appended to GPS_Car.log next to itself, and ends.
using System;
using System.IO;
using System.Reflection;

static class GpsCar
{
	static int Main(string[] args)
	{
		string dir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
		File.AppendAllText(Path.Combine(dir, "GPS_Car.log"), "started " + DateTime.UtcNow.ToString("o") + Environment.NewLine);
		return 0;
	}
}
