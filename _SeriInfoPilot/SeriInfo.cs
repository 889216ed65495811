using System;
using System.Globalization;
using System.IO;

namespace _SeriInfoPilot
{
	// The job's meters (area, hours, fertiliser, dose, top speed) and the machine totals copied
	// from them, kept per job in <job>.csv under the CSV folder given at creation.
	public class SeriInfo
	{
		public class InfoLote
		{
			public float Hectareas;
			public double Tiempo;		// hours with a fraction
			public float Fertilizante;
			public float DosisManual;
			public float SpeedMaxima;

			public void Reset()
			{
				Hectareas = 0f;
				Tiempo = 0d;
				Fertilizante = 0f;
				DosisManual = 0f;
				SpeedMaxima = 0f;
			}

			public void CopyFrom(InfoLote other)
			{
				Hectareas = other.Hectareas;
				Tiempo = other.Tiempo;
				Fertilizante = other.Fertilizante;
				DosisManual = other.DosisManual;
				SpeedMaxima = other.SpeedMaxima;
			}
		}

		public class InfoCompu
		{
			public InfoLote LoteMap = new InfoLote();	// meters of the open job
			public InfoLote Compu = new InfoLote();		// totals handed to the seed module
			public string NameRange = "";
		}

		public InfoCompu MainInfoCompu = new InfoCompu();

		private readonly string pathCsv;

		public SeriInfo(string dirAppCsv)
		{
			pathCsv = dirAppCsv;
		}

		public void ResetInfoMap()
		{
			MainInfoCompu.LoteMap.Reset();
		}

		public void ResetInfoCompu()
		{
			MainInfoCompu.Compu.Reset();
		}

		public void CopyLoteMapToInfoCompu()
		{
			MainInfoCompu.Compu.CopyFrom(MainInfoCompu.LoteMap);
		}

		public void SetNameRange(string name)
		{
			MainInfoCompu.NameRange = name;
		}

		// The totals as the seed module takes them: five little-endian floats (ha, h, fertiliser,
		// dose, top speed).
		public byte[] GetArrayCompuModule()
		{
			InfoLote c = MainInfoCompu.Compu;
			byte[] resu = new byte[20];
			BitConverter.GetBytes(c.Hectareas).CopyTo(resu, 0);
			BitConverter.GetBytes((float)c.Tiempo).CopyTo(resu, 4);
			BitConverter.GetBytes(c.Fertilizante).CopyTo(resu, 8);
			BitConverter.GetBytes(c.DosisManual).CopyTo(resu, 12);
			BitConverter.GetBytes(c.SpeedMaxima).CopyTo(resu, 16);
			return resu;
		}

		private string FileOf(string job)
		{
			return pathCsv + "\\" + job + ".csv";
		}

		// A header line and one line of values, separated by ';', numbers in the invariant culture.
		public void Save(string job)
		{
			InfoLote l = MainInfoCompu.LoteMap;
			InfoLote c = MainInfoCompu.Compu;
			string[] values = new string[]
			{
				job, MainInfoCompu.NameRange,
				F(l.Hectareas), F(l.Tiempo), F(l.Fertilizante), F(l.DosisManual), F(l.SpeedMaxima),
				F(c.Hectareas), F(c.Tiempo), F(c.Fertilizante), F(c.DosisManual), F(c.SpeedMaxima)
			};
			Directory.CreateDirectory(pathCsv);
			File.WriteAllText(FileOf(job),
				"Trabajo;Rango;Hectareas;Tiempo;Fertilizante;DosisManual;SpeedMaxima;CompuHectareas;CompuTiempo;CompuFertilizante;CompuDosisManual;CompuSpeedMaxima\r\n"
				+ string.Join(";", values) + "\r\n");
		}

		// Reopening a job (MainForm OpenJob) reads its meters back; a job without a file starts
		// from zero.
		public void Load(string job)
		{
			ResetInfoMap();
			ResetInfoCompu();
			MainInfoCompu.NameRange = "";
			string file = FileOf(job);
			if (!File.Exists(file))
			{
				return;
			}
			string[] lines = File.ReadAllLines(file);
			if (lines.Length < 2)
			{
				return;
			}
			string[] v = lines[1].Split(';');
			if (v.Length < 12)
			{
				return;
			}
			MainInfoCompu.NameRange = v[1];
			Read(MainInfoCompu.LoteMap, v, 2);
			Read(MainInfoCompu.Compu, v, 7);
		}

		private static void Read(InfoLote info, string[] v, int i)
		{
			info.Hectareas = P(v[i]);
			info.Tiempo = double.Parse(v[i + 1], CultureInfo.InvariantCulture);
			info.Fertilizante = P(v[i + 2]);
			info.DosisManual = P(v[i + 3]);
			info.SpeedMaxima = P(v[i + 4]);
		}

		private static float P(string s)
		{
			return float.Parse(s, CultureInfo.InvariantCulture);
		}

		private static string F(double d)
		{
			return d.ToString("R", CultureInfo.InvariantCulture);
		}
	}
}
