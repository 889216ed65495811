// Stand-in for the lookup half of the hidden-string pool StringPool (its fields and static
// constructor are in PanelSeedTopGl's StringPool.Designer.cs). av returns a placeholder from the id; see
// Placeholder.cs. ReadMode is the flags type PanelSeedTopGl's constructor ORs into its mode field.
internal static partial class StringPool
{
    internal static string av(int id)
    {
        return HiddenStringPlaceholder.Make(id);
    }
}

[System.Flags]
internal enum ReadMode
{
    None = 0,
}
