using System;
using System.ComponentModel;
using _FuncionesRS232;

namespace _SwicherRs232Com
{
	/// <summary>
	/// Link to the switch box. The box sends its switches by itself (lines body*HH CR LF):
	///   28,01  $PSWBX,28,01,&lt;master 0/1&gt;,&lt;plus 0/1&gt;,&lt;minus 0/1&gt;,00
	/// The receive handler only keeps the frame; ProcessMsn28_01 decodes it on the main window's
	/// timer and raises ChangeMaster when the master switch changes and ChangePressure when the
	/// plus or minus key changes.
	/// </summary>
	public class SwicherRs232Com : ComponenteRS232
	{
		public static bool EnableModulo;

		public event EventHandler ChangeMaster;

		public event EventHandler ChangePressure;

		public SwicherRs232Com(IContainer container) : base(container, 9600)
		{
		}

		public static class Status
		{
			public static bool Master, Plas, Minus;
		}

		public static class Rs232
		{
			public static bool Frame_28_01_New;
			public static string Frame_28_01 = string.Empty;
		}

		public void ProcessMsn28_01()
		{
			string[] f = Rs232.Frame_28_01.Split(',');
			bool master = f[3] == "1", plus = f[4] == "1", minus = f[5] == "1";
			bool masterChanged = master != Status.Master;
			bool pressureChanged = plus != Status.Plas || minus != Status.Minus;
			Status.Master = master;
			Status.Plas = plus;
			Status.Minus = minus;
			if (masterChanged && ChangeMaster != null) ChangeMaster(this, EventArgs.Empty);
			if (pressureChanged && ChangePressure != null) ChangePressure(this, EventArgs.Empty);
		}

		protected override void Linea(string line)
		{
			string[] f = line.Split('*')[0].Split(',');
			if (f.Length >= 6 && f[1] == "28" && f[2] == "01")
			{
				Rs232.Frame_28_01 = line.Split('*')[0];
				Rs232.Frame_28_01_New = true;
			}
		}
	}
}
