// Stand-in for the lookup half of the hidden-string table StringLookup (its fields and static
// constructor are in LicenseMax's StringLookup.cs; PilotGetBufferSms calls it too). GetString returns a placeholder from the
// id; see Placeholder.cs. CacheFlags is the flags type LicenseMax's constructor ORs into its flags field.
internal static partial class StringLookup
{
    internal static string GetString(int id)
    {
        return HiddenStringPlaceholder.Make(id);
    }

    [System.Flags]
    internal enum CacheFlags
    {
        None = 0,
        Initialized = 1,
    }
}
