using System.Diagnostics;
using System.Globalization;
using System.Resources;

[DebuggerNonUserCode]
internal sealed class LocalizedResources
{
  private static ResourceManager resourceManager;
  private static CultureInfo culture;

  internal LocalizedResources()
  {
  }

  internal static ResourceManager GetResourceManager()
  {
    if (object.ReferenceEquals(resourceManager, null))
    {
      ResourceManager manager = new ResourceManager(EncodedStrings.Get(-710057580), typeof(LocalizedResources).Assembly);
      resourceManager = manager;
    }
    return resourceManager;
  }

  internal static CultureInfo GetCulture()
  {
    return culture;
  }

  internal static void SetCulture(CultureInfo value)
  {
    culture = value;
  }
}
