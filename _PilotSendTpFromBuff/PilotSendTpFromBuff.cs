using System;
using _GetStringIdioma;
using _GuruCom;

namespace _PilotSendTpFromBuff
{
	/// <summary>
	/// Sends a buffer of 69-byte guide records to the steering controller, one transport-protocol
	/// transfer per record. A record counts as delivered when the controller acknowledges its
	/// size and the XOR of its bytes; a record not acknowledged after 3 tries sets ResuError.
	/// A trailing part shorter than a record is not sent.
	/// </summary>
	public class PilotSendTpFromBuff : ModuleDialog
	{
		private const int RecordSize = 69;

		public bool ResuError;

		private readonly uint pgn;

		private readonly byte[] data;

		public PilotSendTpFromBuff(int id, int idioma, uint pgn, byte[] data, string name)
			: base(50, 0, true, true)
		{
			Text = GetStringIdioma.GetString(idioma, id);
			this.pgn = pgn;
			this.data = data ?? new byte[0];
			progressBar.Maximum = Math.Max(this.data.Length / RecordSize, 1);
			guruCom1.EventTpAck += new EventHandler<GuruCom.MyEventArgsFrame>(GuruCom1_EventTpAck);
			guruCom1.OpenPort(1, 128, name);
			Start();
		}

		// One block a record.
		protected override void SendTick()
		{
			guruCom1.UpdateEvent();
			NextBlock(data.Length / RecordSize, delegate { guruCom1.TpSend(pgn, 255, Record(block)); });
		}

		private byte[] Record(int index)
		{
			byte[] r = new byte[RecordSize];
			Array.Copy(data, index * RecordSize, r, 0, RecordSize);
			return r;
		}

		// [19, size (2), packets, XOR of the bytes received, group (3)]
		private void GuruCom1_EventTpAck(object sender, GuruCom.MyEventArgsFrame e)
		{
			if (block >= data.Length / RecordSize) return;
			uint ackPgn = (uint)(e.Data[5] | e.Data[6] << 8 | e.Data[7] << 16);
			byte x = 0;
			foreach (byte b in Record(block)) x ^= b;
			if (BitConverter.ToUInt16(e.Data, 1) == RecordSize && e.Data[4] == x && ackPgn == pgn)
			{
				acknowledged = true;
			}
		}

		protected override void Finish(bool ok)
		{
			ResuError = !ok;
			base.Finish(ok);
		}
	}
}
