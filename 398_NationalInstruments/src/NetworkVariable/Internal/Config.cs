/*
 * Holds constant category name strings in a nested static class for shared use.
 */
namespace NationalInstruments.NetworkVariable.Internal
{
    static class Config
    {
        internal static class Categories
        {
            public const string NetworkBrowsing = @"Network Browsing";
            public const string Appearance = @"Appearance";
        }
    }
}
