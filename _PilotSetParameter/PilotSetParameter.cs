using System;
using _GetStringIdioma;
using _GuruCom;

namespace _PilotSetParameter
{
	/// <summary>
	/// Sends one setting to the steering controller and waits until the controller gives it back.
	/// The setting is named by `name`: "WORK" is the working width (metres, sent in whole
	/// millimetres in the configure command frame 240, bytes 3-4, as MainForm's full
	/// SyncSteerConfiguration sends it). Every second the frame goes out again together with a
	/// request for the controller's configure frames; the dialog closes with ResuOk when frame 240
	/// comes back holding the value, or after five seconds without.
	/// </summary>
	public class PilotSetParameter : ModuleDialog
	{
		private const int TimeOutMs = 5000;

		private readonly byte[] frame;

		public PilotSetParameter(int id, int idioma, float value, string name)
			: base(50, 0, true, false)
		{
			Text = GetStringIdioma.GetString(idioma, id);
			if (name == "WORK")
			{
				frame = new byte[] { 240, 255, 255, 0, 0, 255, 255, 255 };
				// Cut toward zero like Max10SeedConfMain's SetWorkingWidth, so both hold the same millimetres.
				BitConverter.GetBytes((ushort)(value * 1000f)).CopyTo(frame, 3);
			}
			guruCom1.EventParameter += GuruCom1_EventParameter;
			try
			{
				guruCom1.OpenPort(1, 128, "");
			}
			catch
			{
				// No CAN adapter: the first tick ends the dialog without ResuOk.
			}
			Start();
		}

		protected override void SendTick()
		{
			// A name with no frame has nothing to send: the dialog ends without ResuOk.
			if (frame == null || !guruCom1.flexCAN.IsOpen)
			{
				Finish(false);
				return;
			}
			Ask(TimeOutMs, delegate
			{
				guruCom1.flexCAN.WriteFrame(GuruCom.CC.PGN_CONFIGURE_COMMAND, 8, frame);
				guruCom1.flexCAN.WriteFrame(GuruCom.CC.PGN_CONFIGURE_COMMAND, 255);
			});
		}

		private void GuruCom1_EventParameter(object sender, GuruCom.MyEventArgsFrame e)
		{
			if (e.Pgn != GuruCom.CC.PGN_CONFIGURE_COMMAND || e.Data.Length < 8 || e.Data[0] != frame[0]) return;
			if (e.Data[3] != frame[3] || e.Data[4] != frame[4]) return;
			Finish(true);
		}
	}
}
