/*
 * Adds an internally accessible tag proxy entry to the catalog. Build creates the item, gives it a
 * root process of the tag proxy kind, and writes that process's default property values.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataComms.VI.Dfir;
using NationalInstruments.DataComms.SystemModel;
using NationalInstruments.Restricted.DataComms.Resources;
using NationalInstruments.Restricted.DataComms.SystemModel;
using NationalInstruments.SharedResourceCollections.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;

////////////////////////////////////////////////////////////////////////////////////////////////
// Stay organized please, and in alphabetical order!
////////////////////////////////////////////////////////////////////////////////////////////////

namespace NationalInstruments.Restricted.DataComms.SystemDesigner.SystemModel
{
    [ExportItemToCatalog(typeof(TagProxyCatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    public class TagProxyCatalogItem : ICatalogItemExport<TagProxyKind>
    {
        private const string LocalName = "TagProxy";
        /// <summary>
        /// Qualified name in the DataComms system model schema namespace, built from the same local
        /// name that Build passes to CreateCatalogItem.
        /// </summary>
        public static readonly XName Name = DataCommsSystemModelNamespaceSchema.XmlNamespace.GetName(LocalName);

        public void Build(ICatalogItemBuilder builder)
        {
            ITree item = builder.CreateCatalogItem(LocalName);
            // Every default below is written to this root process, which takes the item's name.
            IProcess process = builder.CreateRootProcess<TagProxyKind>(item, item.Name);
            builder.SetValue(process, NationalInstruments.SystemModel.Symbols.AliasName, LocalizedStrings.DataCommsCatalogConstants_TagProxyDisplayName);
            builder.SetValue(process, NationalInstruments.SystemModel.Symbols.DataType, TagBaseNode.ElementDataType);
            builder.SetValue(process, NationalInstruments.SharedResourceCollections.SystemModel.SharedResourceSymbols.UseInitialValueDefault, true);
            builder.SetValue(process, DataCommsResourceSymbols.HasTimestamps, false);
            builder.SetValue(process, DataCommsResourceSymbols.HasDeterministicAccess, false);
            // A tag proxy starts with the localized "no plugin" display name rather than a real
            // plugin.
            builder.SetValue(process, DataCommsResourceSymbols.PluginName, LocalizedStrings.DataCommsCatalogConstants_NoPluginDisplayName);
            builder.SetValue(process, DataCommsResourceSymbols.Scope, Scope.Local);
            builder.SetValue(process, DataCommsResourceSymbols.SupportsRemoteWrite, false);
            // The type argument is spelled out because a bare null gives no type for T to be
            // inferred from.
            builder.SetValue<object>(process, DataCommsResourceSymbols.TagInitialValuesSource, null);
            // Cleared together with the source above, because the tag symbol service treats
            // content as having an initial value source when either one is set.
            builder.SetValue(process, DataCommsResourceSymbols.TagInitialValuesSourceId, ContentId.EmptyId);
            builder.SetValue(process, DataCommsResourceSymbols.Url, string.Empty);
        }
    }
}
