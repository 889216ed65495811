// Stand-in for the program's hidden-string table StringTable (MainForm pieces, Max10SeedConfMain): Get and fu
// take the same ids, av another range. Returns a placeholder from the id; see Placeholder.cs.
internal static class StringTable
{
    internal static string Get(int id)
    {
        return HiddenStringPlaceholder.Make(id);
    }

    internal static string fu(int id)
    {
        return HiddenStringPlaceholder.Make(id);
    }

    internal static string av(int id)
    {
        return HiddenStringPlaceholder.Make(id);
    }
}
