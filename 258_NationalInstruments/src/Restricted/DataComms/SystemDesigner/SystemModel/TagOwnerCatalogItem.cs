using System.Xml.Linq;
using NationalInstruments.DataComms.SystemModel;
using NationalInstruments.DataComms.VI.Dfir;
using NationalInstruments.Restricted.DataComms.Resources;
using NationalInstruments.Restricted.DataComms.SystemModel;
using NationalInstruments.SharedResourceCollections.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.DataComms.SystemDesigner.SystemModel
{
    /// <summary>
    /// Catalog item for creating a static tag.
    /// </summary>
    [ExportItemToCatalog(typeof(TagOwnerCatalogItem), AccessModifier = CatalogAccessModifier.Friend)]
    public class TagOwnerCatalogItem : ICatalogItemExport<TagOwnerKind>
    {
        /// <summary>
        /// This is used both as the catalog item name and as the local part of Name, so changing it
        /// changes both.
        /// </summary>
        private const string LocalName = "Tag";

        /// <summary>
        /// The fully-qualified element name for XML export of System Diagram element or for item with its own configuration UI.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName, DataCommsSystemModelNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Defines the content of the catalog item.
        /// </summary>
        /// <param name="builder">The catalog item builder.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            var tag = builder.CreateCatalogItem(LocalName);
            // The root process takes the catalog item's name.
            var process = builder.CreateRootProcess<TagOwnerKind>(tag, tag.Name);
            builder.SetValue(process, Symbols.AliasName, LocalizedStrings.DataCommsCatalogConstants_TagDisplayName);
            builder.SetValue(process, Symbols.DataType, TagBaseNode.ElementDataType);
            builder.SetValue(process, SharedResourceSymbols.UseInitialValueDefault, true);
            // New tags start unexported, without timestamps and without deterministic access. This
            // matches the validated symbols, so a new tag's signature has only read and write
            // access.
            builder.SetValue(process, DataCommsResourceSymbols.IsExported, false);
            builder.SetValue(process, DataCommsResourceSymbols.HasTimestamps, false);
            builder.SetValue(process, DataCommsResourceSymbols.HasDeterministicAccess, false);
            // The initial values source object and its id are set together.
            builder.SetValue<object>(process, DataCommsResourceSymbols.TagInitialValuesSource, null);
            builder.SetValue(process, DataCommsResourceSymbols.TagInitialValuesSourceId, NationalInstruments.Core.ContentId.EmptyId);
        }
    }
}
