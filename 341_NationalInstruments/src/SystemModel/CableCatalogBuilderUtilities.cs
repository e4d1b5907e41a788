/*
 * Shared by the cable catalog items: creates a catalog tree, roots it with a channel of the given
 * cable kind, and sets its alias to the display name.
 */
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Provides utility methods for building general cable catalog items.
    /// </summary>
    internal static class CableCatalogBuilderUtilities
    {
        public static void Build<TKind>(ICatalogItemBuilder builder, string localName, string displayName)
            where TKind : CableKind
        {
            var tree = builder.CreateCatalogItem(localName);
            var channel = builder.CreateRootChannel<TKind>(tree, localName);
            builder.SetValue(channel, Symbols.AliasName, displayName);
        }
    }
}
