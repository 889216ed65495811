using System;
using Xunit;
public class FixtureSmokeTests
{
	[Fact]
	public void Opens()
	{
		using (var w = new MainWindow())
		{
			for (int i = 0; i < 20; i++) w.Call("OnRefreshTimerTick", w.Form, EventArgs.Empty);
			Assert.False(w.Form.IsDisposed);
		}
	}
}
