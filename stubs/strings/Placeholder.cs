// Stand-in helper for the hidden-string lookups of the program (the encoded string tables that are
// not in the repository). No text is decoded: every lookup returns a placeholder made only from
// its id, the same text for the same id, so what is saved under an id is read back under it.
// The placeholder holds no '{', '}', '\', '/' or ':' so that it can serve as a format string, a
// file name or a registry name.
internal static class HiddenStringPlaceholder
{
    internal static string Make(int id)
    {
        return "str" + id.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }
}
