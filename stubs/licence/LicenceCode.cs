// Stands in for the licence vendor's check of an access number against a storage-card ID. It lived
// in the licence library that is not in the repository (the vendor's tool issues each number for
// one card and the features it unlocks). This stand-in knows no valid number: it grants nothing,
// so every licence check that reaches it fails and the licence stays in force.
namespace _GetID
{
    public static class LicenceCode
    {
        // key: 0 the platform licence checked at start, 1-3 the feature keys (AppState.License).
        public static bool Grants(string cardId, string accessNumber, int key)
        {
            return false;
        }
    }
}
