using System;

namespace _CargarNumMin
{
	/// <summary>The same numeric keypad with smaller keys, opened by the small text key (TeclaConfTextMin).</summary>
	public class CargarNumMin : _CargarNum.CargarNum
	{
		public CargarNumMin(string title, string value) : base(title, value, "789456123-0.", 3, 56, 48)
		{
		}
	}
}
