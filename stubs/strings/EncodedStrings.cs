// Stand-in for the hidden-string lookup EncodedStrings.Get (014). Returns a placeholder from the
// id; see Placeholder.cs.
internal static class EncodedStrings
{
    internal static string Get(int id)
    {
        return HiddenStringPlaceholder.Make(id);
    }
}
