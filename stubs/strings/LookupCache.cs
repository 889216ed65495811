// Stand-in for the hidden-string lookup LookupCache.av (SeedConfModulo). Returns a placeholder from the id;
// see Placeholder.cs.
internal static class LookupCache
{
    internal static string av(int id)
    {
        return HiddenStringPlaceholder.Make(id);
    }
}
