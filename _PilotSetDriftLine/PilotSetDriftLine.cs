using System;
using _GetStringIdioma;
using _GuruCom;

namespace _PilotSetDriftLine
{
	/// <summary>
	/// Takes the drift of the guide line from the steering controller: asks for it every second
	/// (autoguide command 27) until the controller's drift message arrives or the time given runs
	/// out. The drift comes packed as MainForm.ModuleEvents OnSteeringMessageReceived unpacks it: high 16 bits
	/// north, low 16 bits east, each count * 0.005 - 160 m.
	/// </summary>
	public class PilotSetDriftLine : ModuleDialog
	{
		public const byte CommandDriftRequest = 27;

		public float ResufDrift_East;

		public float ResufDrift_North;

		private readonly int timeOutMs;

		public PilotSetDriftLine(int id, int idioma, int timeOutMs, string fileFilter)
			: base(50, 0, true, false)
		{
			Text = GetStringIdioma.GetString(idioma, id);
			this.timeOutMs = timeOutMs;
			guruCom1.EventAgcFFF8P30 += new EventHandler<GuruCom.MyEventArgs>(GuruCom1_EventAgcFFF8P30);
			guruCom1.OpenPort(1, 128, fileFilter);
			Start();
		}

		protected override void SendTick()
		{
			Ask(timeOutMs, delegate
			{
				guruCom1.flexCAN.WriteFrame(GuruCom.AgcCommands.PGN_AUTOGUIDE_COMMAND, CommandDriftRequest, 255, 255, uint.MaxValue);
			});
		}

		private void GuruCom1_EventAgcFFF8P30(object sender, GuruCom.MyEventArgs e)
		{
			if (e.AGC_MESSAGES_E1 != GuruCom.AgcCommands.AGC_MESSAGES_E.OPENSESAME_CONFIG_MESSAGE) return;
			ResufDrift_East = -160.0f + (e.LongParam & 0xFFFF) * 0.005f;
			ResufDrift_North = -160.0f + ((e.LongParam >> 16) & 0xFFFF) * 0.005f;
			Finish(true);
		}
	}
}
