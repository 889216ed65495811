using System;

namespace _MicroSoport
{
	/// <summary>
	/// Clock of the seed module's microcontroller; module timer counts are scaled by it. The
	/// module reports it by number. Numbering starts at 1 so that a version never read (0)
	/// matches no clock and the timers it scales are not shown or stored.
	/// </summary>
	public enum TClock
	{
		cClock29_491 = 1,
		cClock29_491Sim = 2,
		cClock8 = 3,
		cClock12 = 4
	}

	/// <summary>What the seed module reports about itself.</summary>
	public class Version
	{
		public string Number = string.Empty;
		public TClock Clock;
	}
}
