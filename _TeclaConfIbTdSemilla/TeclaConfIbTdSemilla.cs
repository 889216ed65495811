using System;

namespace _TeclaConfIbTdSemilla
{
	/// <summary>
	/// Seed-type key of the seed picker: a picture and its titles, which Idioma reloads from the
	/// language texts. The picker tells the keys apart by their Tag.
	/// </summary>
	public class TeclaConfIbTdSemilla : _TeclaConfIbTd.TeclaConfIbTd
	{
	}
}
