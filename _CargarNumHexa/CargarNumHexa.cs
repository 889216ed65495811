using System;

namespace _CargarNumHexa
{
	/// <summary>
	/// Hexadecimal keypad for licence access numbers: 0-9, A-F and '-' to group the digits
	/// (the caller drops the dashes).
	/// </summary>
	public class CargarNumHexa : _CargarNum.CargarNum
	{
		public CargarNumHexa(string title, string value) : base(title, value, "0123456789ABCDEF-", 6, 60, 54)
		{
		}

		// Room for 16 digits in groups of four.
		protected override int MaxLength { get { return 19; } }

		protected override bool Accepts(string entry, char key)
		{
			return true;
		}
	}
}
