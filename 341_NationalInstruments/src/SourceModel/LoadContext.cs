using System;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel;

/// <summary>
/// Stores shared state during the parsing of a whole system.
/// </summary>
internal sealed class LoadContext
{
    /// <summary>
    /// This flag is only written here; nothing in this class reads it.
    /// </summary>
    private bool _hasInstancesWithChangedDefinitions;
    private UnknownCatalogItemSourceTrees? _unknownItemSourceTrees;

    /// <summary>
    /// Sets the <see cref="UnknownCatalogItemSourceTrees" /> in the given <see cref="IElementCreateInfo" />
    /// </summary>
    /// <param name="info">The <see cref="IElementCreateInfo" /> to attach the catalog map to</param>
    /// <param name="trees">The <see cref="UnknownCatalogItemSourceTrees" /> to attach to the <paramref name="info" /></param>
    public static void SetUnknownItemSourceTree(IElementCreateInfo info, UnknownCatalogItemSourceTrees trees)
    {
        // Null is rejected so the tree store can never be cleared by passing null.
        if (info is null)
        {
            throw new ArgumentNullException(nameof(info));
        }

        if (trees is null)
        {
            throw new ArgumentNullException(nameof(trees));
        }

        GetLoadContext(info)._unknownItemSourceTrees = trees;
    }

    /// <summary>
    /// There is one context per create-info service scope, created and attached on first access, so
    /// later calls share the same state.
    /// </summary>
    private static LoadContext GetLoadContext(IElementCreateInfo info)
    {
        var ctx = info.QueryService<LoadContext>().FirstOrDefault();
        if (ctx == null)
        {
            ctx = new LoadContext();
            info.AttachService(ctx);
        }
        return ctx;
    }

    private static UnknownCatalogItemSourceTrees? GetUnknownItemSourceTree(IElementCreateInfo info)
    {
        return GetLoadContext(info)._unknownItemSourceTrees;
    }

    /// <summary>
    /// Creates a <see cref="Tree" /> from an unrecognized <see cref="CatalogItem" /> stored in the current <see cref="LoadContext" />.
    /// </summary>
    /// <param name="info">
    /// The <see cref="IElementCreateInfo" /> that will be attached to the content of the <see cref="Tree" />
    /// created from the unrecognized <see cref="CatalogItem" />
    /// </param>
    /// <param name="catalogItemName">The catalog item name of the recreated CatalogItem</param>
    /// <returns>
    /// Tree if successfully created from an unrecognized CatalogItem
    /// <see langword="null" /> if no <see cref="UnknownCatalogItemSourceTrees" /> was set on the
    /// <see cref="LoadContext" />
    /// </returns>
    public static Tree? ResolveMissingCatalogItem(
        IElementCreateInfo info,
        string catalogItemName)
    {
        // Only names that unescape as catalog paths are resolved; any other name yields null.
        if (ContentReferenceHelpers.TryUnescapeCatalogPath(
            catalogItemName,
            out var idSegmentName,
            out var catalogItemIdentity))
        {
            // The tree is built while a scratch identifier dictionary is active, so ids created by
            // GetItem stay apart from the main dictionary until the using block ends.
            using (NullRecruiter.Current.SwitchToScratchIdentifierDictionary())
            {
                // Null when no source trees were set on this load context, or when GetItem finds
                // nothing.
                return GetUnknownItemSourceTree(info)?.GetItem(idSegmentName);
            }
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Records that the definition of an instance of this <paramref name="info"/> catalog item is not an expected definition
    /// for the explicit type of both.  This <see cref="IElementCreateInfo"/> does not necessarily need to be the primary
    /// catalog item.  Standard practice is to record this information during the normal creation function of sub-content.
    /// </summary>
    /// <param name="info">The create info whose load context records the change.</param>
    public static void RecordCatalogItemDefinitionIsChanged(IElementCreateInfo info)
    {
        GetLoadContext(info)._hasInstancesWithChangedDefinitions = true;
    }
}
