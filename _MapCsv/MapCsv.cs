using System;
using System.IO;

namespace _MapCsv
{
	// The CSV log of the job: one file per job in the job folder, <job>.csv. MainForm writes the
	// two header lines when it creates the job and then one row per new point of the worked map.
	public static class MapCsv
	{
		public static string PathWorks = "";

		private static string fileWork;

		// Starts the job's log empty; a log left by an earlier job of the same name is replaced.
		public static void CreateNewWork(string job)
		{
			fileWork = PathWorks + "\\" + job + ".csv";
			File.WriteAllText(fileWork, "");
		}

		// Reopening a job (MainForm OpenJob) appends to its existing log.
		public static void OpenWork(string job)
		{
			fileWork = PathWorks + "\\" + job + ".csv";
		}

		// Rows go to the log of the last job created; before any job there is no log to add to.
		public static void AddLine(string line)
		{
			if (fileWork == null)
			{
				return;
			}
			File.AppendAllText(fileWork, line + "\r\n");
		}
	}
}
