// Stands in for the GNSS receiver on the antenna port (NmeaUbloxComSms, GetInfoAntennaMat).
// Arguments: <lat> <lon> <heading deg> <speed km/h> [fix quality, default 4] [roll deg, default 0]
// It drives from <lat>,<lon> along <heading> at <speed> from the moment it starts and streams, each
// epoch, GGA then RMC (every 0.1 s) and GSA (every 1 s), with correct checksums, UTC time and date.
// Quality 0 sends the receiver's no-fix sentences (empty position, RMC status V).
// Commands it understands (lines ending in CR and/or LF, checksum not checked, as GetInfoAntennaMat sends wrong ones):
//   $EIGPQ,<ID>*cs           switch sentence <ID> off
//   $EIGPQ,<ID>,1,<period>   switch it on, one every <period> seconds
//   AUF<cs>                  answered "DON,<o1>,<o2>,<o3>,<o4>": the antenna's sideways offset in
//                            metres, from its roll, for a mast of 1, 2, 3 and 4 m (h * tan(roll)).
// Other lines are ignored, as a receiver ignores sentences it does not know.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;

public static class GpsDevice
{
	const double EarthRadius = 6378137.0;
	static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

	public static void Run(Stream port, string[] args)
	{
		double lat0 = double.Parse(args[0], Inv), lon0 = double.Parse(args[1], Inv);
		double heading = double.Parse(args[2], Inv), speedKmh = double.Parse(args[3], Inv);
		int quality = args.Length > 4 ? int.Parse(args[4], Inv) : 4;
		double roll = args.Length > 5 ? double.Parse(args[5], Inv) : 0;

		// sentence -> period in seconds (0 = off); the order is the order of one epoch
		var period = new Dictionary<string, double> { { "GGA", 0.1 }, { "RMC", 0.1 }, { "GSA", 1.0 } };
		var due = period.Keys.ToDictionary(k => k, k => DateTime.UtcNow);
		DateTime start = DateTime.UtcNow;

		var commands = new Thread(() => DeviceLine.ReadLines(port, line => Command(port, line, period, roll))) { IsBackground = true };
		commands.Start();
		while (commands.IsAlive)
		{
			DateTime now = DateTime.UtcNow;
			// where the vehicle is now: flat-earth step along the heading, fine for a field
			double d = speedKmh / 3.6 * (now - start).TotalSeconds, h = heading * Math.PI / 180;
			double lat = lat0 + d * Math.Cos(h) / EarthRadius * 180 / Math.PI;
			double lon = lon0 + d * Math.Sin(h) / (EarthRadius * Math.Cos(lat0 * Math.PI / 180)) * 180 / Math.PI;
			foreach (string id in period.Keys.ToArray())
			{
				double p;
				lock (period) p = period[id];
				if (p <= 0 || now < due[id]) continue;
				due[id] = due[id].AddSeconds(p) < now ? now.AddSeconds(p) : due[id].AddSeconds(p);
				DeviceLine.Send(port, Sentence(id, now, lat, lon, heading, speedKmh, quality));
			}
			Thread.Sleep(5);
		}
	}

	static void Command(Stream port, string line, Dictionary<string, double> period, double roll)
	{
		int s = line.IndexOf('$');
		if (s >= 0 && line.Substring(s).StartsWith("$EIGPQ,"))
		{
			string[] f = line.Substring(s).Split('*')[0].Split(',');
			if (!period.ContainsKey(f[1])) return; // TXT and the rest: this receiver sends none of them
			double p;
			lock (period)
			{
				if (f.Length == 2) period[f[1]] = 0;
				else if (f.Length >= 4 && f[2] == "1" && double.TryParse(f[3], NumberStyles.Float, Inv, out p) && p > 0) period[f[1]] = p;
			}
		}
		else if (line.StartsWith("AUF"))
		{
			double t = Math.Tan(roll * Math.PI / 180);
			DeviceLine.Send(port, "DON," + string.Join(",", new[] { 1, 2, 3, 4 }.Select(m => (m * t).ToString("0.000", Inv))) + "\r\n");
		}
	}

	static string Sentence(string id, DateTime t, double lat, double lon, double heading, double speedKmh, int quality)
	{
		bool fix = quality != 0;
		string time = t.ToString("HHmmss.ff", Inv);
		string pos = fix ? Angle(Math.Abs(lat), 2) + "," + (lat < 0 ? "S" : "N") + "," + Angle(Math.Abs(lon), 3) + "," + (lon < 0 ? "W" : "E") : ",,,";
		string body;
		if (id == "GGA")
			body = "GPGGA," + time + "," + pos + "," + quality + "," + (fix ? "12,0.8,100.0,M,0.0,M,," : "00,99.99,,,,,,");
		else if (id == "RMC")
			body = "GPRMC," + time + "," + (fix ? "A" : "V") + "," + pos + ","
				+ (fix ? (speedKmh / 1.852).ToString("0.000", Inv) + "," + heading.ToString("0.0", Inv) : ",")
				+ "," + t.ToString("ddMMyy", Inv) + ",,," + (fix ? "A" : "N");
		else
			body = "GPGSA,A," + (fix ? "3,02,05,07,09,13,15,18,20,24,27,29,30,1.4,0.8,1.1" : "1,,,,,,,,,,,,,99.99,99.99,99.99");
		return "$" + body + "*" + DeviceLine.Checksum(body) + "\r\n";
	}

	// degrees -> NMEA (d)ddmm.mmmmm with the given number of degree digits
	static string Angle(double deg, int degDigits)
	{
		int d = (int)deg;
		double m = (deg - d) * 60;
		if (Math.Round(m, 5) >= 60) { d++; m = 0; }
		return d.ToString(new string('0', degDigits), Inv) + m.ToString("00.00000", Inv);
	}
}
