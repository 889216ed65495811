using System;
using System.Collections.Generic;
using _GetStringIdioma;
using _GuruCom;

namespace _PilotSyncroInfo
{
	/// <summary>
	/// Writes the configuration frames of the CAN steering controller (configure and autoguide
	/// groups) and reads them back: every round writes the frames not yet confirmed and requests
	/// the groups of ListRequest; a frame is confirmed when the controller answers it unchanged.
	/// </summary>
	public class PilotSyncroInfo : ModuleDialog
	{
		public List<ItemParameter> ListItems = new List<ItemParameter>();

		public List<ItemRequest> ListRequest = new List<ItemRequest>();

		public PilotSyncroInfo(int id, int idioma, string title)
			: base(300, 10, true, true)
		{
			Text = title + " " + GetStringIdioma.GetString(idioma, id);
			guruCom1.EventParameter += new EventHandler<GuruCom.MyEventArgsFrame>(GuruCom1_EventParameter);
			guruCom1.OpenPort(1, 128, title);
			Start();
		}

		public class ItemParameter
		{
			public uint Pgn;

			public byte[] Data;

			public bool Confirmed;

			public ItemParameter(uint pgn, int page, byte[] data)
				: this(pgn, page, 0, data)
			{
			}

			// page and subPage only name the frame at the call: a frame is confirmed by its bytes.
			// The caller reuses one buffer for every frame, so it is copied here.
			public ItemParameter(uint pgn, int page, int subPage, byte[] data)
			{
				Pgn = pgn;
				Data = (byte[])data.Clone();
			}
		}

		public class ItemRequest
		{
			public uint Pgn;

			public ItemRequest(uint pgn)
			{
				Pgn = pgn;
			}
		}

		// A round every 300 ms, 20 at the most.
		protected override void SendTick()
		{
			int confirmed = 0;
			foreach (ItemParameter item in ListItems)
			{
				if (item.Confirmed) confirmed++;
			}
			NextRound(ListItems.Count, confirmed, delegate
			{
				foreach (ItemParameter item in ListItems)
				{
					if (!item.Confirmed) guruCom1.flexCAN.WriteFrame(item.Pgn, 8, item.Data);
				}
				foreach (ItemRequest request in ListRequest)
				{
					guruCom1.flexCAN.WriteFrame(request.Pgn, 255);
				}
			});
		}

		private void GuruCom1_EventParameter(object sender, GuruCom.MyEventArgsFrame e)
		{
			foreach (ItemParameter item in ListItems)
			{
				if (item.Pgn == e.Pgn && SameBytes(item.Data, e.Data)) item.Confirmed = true;
			}
		}
	}
}
