// Stand-in for the hidden-string lookup Resources.av (ZalratixMsnListGl). Returns a placeholder from the id;
// see Placeholder.cs.
internal static class Resources
{
    internal static string av(int id)
    {
        return HiddenStringPlaceholder.Make(id);
    }
}
