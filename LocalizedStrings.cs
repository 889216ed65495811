/*
 * Holds a lazily created ResourceManager for this assembly's resources, plus a culture value that
 * callers can read and replace.
 */
using System.Diagnostics;
using System.Globalization;
using System.Resources;

[DebuggerNonUserCode]
internal sealed class LocalizedStrings
{
	private static ResourceManager resourceManager;

	private static CultureInfo resourceCulture;

	internal LocalizedStrings()
	{
	}

	internal static ResourceManager GetResourceManager()
	{
		// Built on the first call and reused afterwards; the resource base name comes from
		// StringLookup.
		if (object.ReferenceEquals(resourceManager, null))
		{
			ResourceManager manager = new ResourceManager(StringLookup.GetString(-1086562359), typeof(LocalizedStrings).Assembly);
			resourceManager = manager;
		}
		return resourceManager;
	}

	internal static CultureInfo GetResourceCulture()
	{
		return resourceCulture;
	}

	internal static void SetResourceCulture(CultureInfo value)
	{
		resourceCulture = value;
	}
}
