using System.Collections.Generic;
using _GetStringIdioma;
using _GuruCom;

namespace _PilotSyncroInfoSms
{
	/// <summary>
	/// Writes the parameter pages of the SMS steering controller and reads them back: every round
	/// writes the pages not yet confirmed and requests the group; a page is confirmed when the
	/// controller answers it with the same 8 bytes. The caller wires guruCom1.EventCcFFC0Pxx to
	/// pilotCom1_EventCcFFC0P00 and reads ResuOk after the dialog closes.
	/// </summary>
	public class PilotSyncroInfoSms : ModuleDialog
	{
		public List<ItemPgn> ListPgns = new List<ItemPgn>();

		public PilotSyncroInfoSms(int id, int idioma, string FileFilter)
			: base(300, 10, true, true)
		{
			Text = GetStringIdioma.GetString(idioma, id);
			GuruCom.Setup.AdaptToSms = true;
			guruCom1.OpenPort(1, 128, FileFilter);
			Start();
		}

		public class ItemPgn
		{
			public uint Pgn;

			public List<ItemPage> ListPages = new List<ItemPage>();

			public ItemPgn(uint pgn)
			{
				Pgn = pgn;
			}
		}

		public class ItemPage
		{
			public int Page;

			public byte[] Data;

			public bool Confirmed;

			// The caller reuses one buffer for every page, so it is copied here.
			public ItemPage(int page, byte[] data)
			{
				Page = page;
				Data = (byte[])data.Clone();
			}
		}

		// A round every 300 ms, 20 at the most.
		protected override void SendTick()
		{
			int total = 0, confirmed = 0;
			foreach (ItemPgn pgn in ListPgns)
			{
				foreach (ItemPage page in pgn.ListPages)
				{
					total++;
					if (page.Confirmed) confirmed++;
				}
			}
			NextRound(total, confirmed, delegate
			{
				foreach (ItemPgn pgn in ListPgns)
				{
					foreach (ItemPage page in pgn.ListPages)
					{
						if (!page.Confirmed) guruCom1.flexCAN.WriteFrame(pgn.Pgn, 8, page.Data);
					}
					guruCom1.flexCAN.WriteFrame(pgn.Pgn, 255);
				}
			});
		}

		/// <summary>A page read back: confirmed when it equals the page written.</summary>
		public void pilotCom1_EventCcFFC0P00(object sender, GuruCom.MyEventArgsBuffer e)
		{
			foreach (ItemPgn pgn in ListPgns)
			{
				if (pgn.Pgn != GuruCom.PGN_SMS_CONFIG) continue;
				foreach (ItemPage page in pgn.ListPages)
				{
					if (page.Page == e.Buffer[0] && SameBytes(page.Data, e.Buffer)) page.Confirmed = true;
				}
			}
		}
	}
}
