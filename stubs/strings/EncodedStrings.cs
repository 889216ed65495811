// Stand-in for the hidden-string lookup EncodedStrings.Get (LocalizedResources). Returns a placeholder from the
// id; see Placeholder.cs.
internal static class EncodedStrings
{
    internal static string Get(int id)
    {
        return HiddenStringPlaceholder.Make(id);
    }
}
