using System;
using System.ComponentModel;
using System.Globalization;
using _FuncionesRS232;

namespace _MasterFlowRs232Com
{
	/// <summary>
	/// Link to the master/flow module (lines body*HH CR LF, fields: header, module 27, frame):
	///   27,01  $PMFST,27,01,&lt;master 0/1&gt;,&lt;inputs hex2&gt;,00   the master switch
	///   27,02  $PMFVC,27,02,&lt;board supply mV hex4&gt;,&lt;flow l/min*10 hex4&gt;,00
	/// TramaVccBoard asks for both ($PMFRQ,27,00) once every PollTicks calls. The receive handler only
	/// keeps the frames; ProcessMsn27_01/02 decode them on the main window's timer, and a change of
	/// the master switch raises ChangeMaster there.
	/// </summary>
	public class MasterFlowRs232Com : ComponenteRS232
	{
		private const int PollTicks = 10;

		public bool EnableModulo;

		public bool EnableUseMaster;

		public event EventHandler ChangeMaster;

		private int ticks;

		public MasterFlowRs232Com(IContainer container) : base(container, 9600)
		{
		}

		public static class Status
		{
			public static bool Master;
			public static int Inputs;
			public static float VccBoard;
			public static float Flow;
		}

		public static class Rs232
		{
			public static bool Frame_27_01_New, Frame_27_02_New;
			public static string Frame_27_01 = string.Empty, Frame_27_02 = string.Empty;
		}

		public void TramaVccBoard()
		{
			if (++ticks < PollTicks) return;
			ticks = 0;
			if (!serialPort1.IsOpen) return;
			string body = "$PMFRQ,27,00";
			serialPort1.Write(body + "*" + CFuncionesRS232.ChecksumNMEAGenerar(body) + "\r\n");
		}

		public void ProcessMsn27_01()
		{
			string[] f = Rs232.Frame_27_01.Split(',');
			bool master = f[3] == "1";
			Status.Inputs = int.Parse(f[4], NumberStyles.HexNumber);
			if (master == Status.Master) return;
			Status.Master = master;
			if (ChangeMaster != null) ChangeMaster(this, EventArgs.Empty);
		}

		public void ProcessMsn27_02()
		{
			string[] f = Rs232.Frame_27_02.Split(',');
			Status.VccBoard = int.Parse(f[3], NumberStyles.HexNumber) / 1000f;
			Status.Flow = int.Parse(f[4], NumberStyles.HexNumber) / 10f;
		}

		protected override void Linea(string line)
		{
			string[] f = line.Split('*')[0].Split(',');
			if (f.Length < 5 || f[1] != "27") return;
			if (f[2] == "01")
			{
				Rs232.Frame_27_01 = line.Split('*')[0];
				Rs232.Frame_27_01_New = true;
			}
			else if (f[2] == "02")
			{
				Rs232.Frame_27_02 = line.Split('*')[0];
				Rs232.Frame_27_02_New = true;
			}
		}
	}
}
