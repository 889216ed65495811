// Stands in for _Utility.UtilityJr, the wrapper of the Windows CE calls GetCurrentThread and
// CeSetThreadAffinity that pinned MainForm's render and aux threads to cores (when
// BackInfoPilot.MyThreads.MultiCoreEnable is set). Here threads run where the OS puts them.
using System;

namespace _Utility
{
	public static class UtilityJr
	{
		public static IntPtr GetCurrentThread()
		{
			return IntPtr.Zero;
		}

		public static void CeSetThreadAffinity(IntPtr thread, uint cores)
		{
		}
	}
}
