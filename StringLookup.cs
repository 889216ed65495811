/*
 * Static helpers for string and resource lookup. StringLookup holds an int-keyed string
 * dictionary, byte arrays, a stream reader, flags and counters; its static constructor sizes the
 * dictionary, adds to the counter and sets the Initialized flag once per type load.
 * ResourceAccessor builds a ResourceManager on first request, taking its base name from
 * StringLookup.GetString and its assembly from itself, and keeps a culture that callers get and
 * set.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Runtime.CompilerServices;

internal static partial class StringLookup
{
    private static Dictionary<int, string> entries;

    private static byte[] encodedData;

    private static StringLookup.BinaryStreamReader reader;

    private static short header;

    private static byte[] keyBytes;

    private static StringLookup.CacheFlags flags;

    private static int counter;

    private static int offsetA;

    private static int offsetB;

    [MethodImpl(MethodImplOptions.NoInlining)]
    static StringLookup()
    {
        int seed = 865502255;
        int offset = 1429254294 - seed;
        // The capacity is computed from the local constants at run time, so it only sets the
        // initial size and limits no entries.
        StringLookup.entries = new Dictionary<int, string>(302819345 ^ seed ^ offset);
        // The compound assignment adds to whatever the field already holds, which is zero unless
        // code elsewhere ran first.
        StringLookup.counter += ~-~-(-~~-~(344240512 - seed + offset));
        // ORing with the current value adds Initialized while keeping any flags that are already
        // set.
        StringLookup.flags = StringLookup.CacheFlags.Initialized | StringLookup.flags;
    }

    private sealed class BinaryStreamReader
    {
        private Stream stream;

        private byte[] buffer;

        public BinaryStreamReader(Stream stream)
        {
            this.stream = stream;
            // Four bytes, enough for one 32-bit value per read.
            this.buffer = new byte[4];
        }
    }
}

[DebuggerNonUserCode]
internal sealed class ResourceAccessor
{
    private static ResourceManager resourceManager;

    private static CultureInfo culture;

    internal ResourceAccessor()
    {
    }

    internal static ResourceManager GetResourceManager()
    {
        // The manager is created on the first call only, and later calls return the same instance.
        if (object.ReferenceEquals(ResourceAccessor.resourceManager, null))
        {
            ResourceAccessor.resourceManager = new ResourceManager(StringLookup.GetString(-1808179848), typeof(ResourceAccessor).Assembly);
        }
        return ResourceAccessor.resourceManager;
    }

    internal static CultureInfo GetCulture()
    {
        // Returns null until SetCulture has been called.
        return ResourceAccessor.culture;
    }

    internal static void SetCulture(CultureInfo value)
    {
        ResourceAccessor.culture = value;
    }
}
