using System;
using System.Collections.Generic;
using System.IO;

namespace _FileFuntions
{
	// File helpers of the program: whole files as bytes (the steering controller's guide files,
	// PilotHelper), a patch at an offset (the guide file header), and text lists read by line.
	public static class FileFuntions
	{
		// A missing or unreadable file gives null: PilotHelper tests for null before using the
		// buffer.
		public static byte[] GetBytesFromFile(string path)
		{
			try
			{
				return File.ReadAllBytes(path);
			}
			catch
			{
				return null;
			}
		}

		public static void SaveBytesToFile(byte[] data, string path)
		{
			try
			{
				File.WriteAllBytes(path, data);
			}
			catch
			{
				// The callers do not check the write; a guide file that could not be written is
				// found missing when it is next loaded.
			}
		}

		// Overwrites data.Length bytes at offset, leaving the rest of the file as it was.
		public static void EditBytesInFile(byte[] data, int offset, string path)
		{
			try
			{
				using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Write))
				{
					fs.Seek(offset, SeekOrigin.Begin);
					fs.Write(data, 0, data.Length);
				}
			}
			catch
			{
				// MainForm passes an empty path for guide types without a device file.
			}
		}

		// One entry per line of a message file laid out like the language file (TeclaConfTextMin
		// ReadLanguageText): tab-separated columns, the text of language N in column N + 1. A missing
		// file leaves the list empty; a missing column gives an empty text.
		public static void GetListStringFromFile(ref string[] list, int idioma, string path)
		{
			list = GetListStringFromFile(path, idioma + 1);
		}

		// Column `column` of every line, in order (empty lines included, as the filter readers
		// convert each line).
		public static string[] GetListStringFromFile(string path, int column)
		{
			List<string> resu = new List<string>();
			if (!File.Exists(path))
			{
				return resu.ToArray();
			}
			foreach (string line in File.ReadAllLines(path))
			{
				string[] columns = line.Split('\t');
				resu.Add(column < columns.Length ? columns[column] : "");
			}
			return resu.ToArray();
		}
	}
}
