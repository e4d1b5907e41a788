using System.Xml.Linq;

using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.VI.SystemModel
{
    /// <summary>
    /// The catalog item for a <see cref="GType"/>.
    /// </summary>
    [ExportItemToCatalog(typeof(GTypeCatalogItem), AccessModifier = CatalogAccessModifier.Private)]
    [WithSoftwareMetadata(@"NationalInstruments.MocCommon.Modeling.TypeDefinition", "Type.gtype", false)]
    public class GTypeCatalogItem : ICatalogItemExport<GTypeKind>
    {
        /// <summary>
        /// The name of this catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName, VISystemModelNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// The local name also forms GTypeKind.Name, so changing it changes the registered kind
        /// name.
        /// </summary>
        private const string LocalName = "Process.GType";

        /// <summary>
        /// The display name of this item.
        /// </summary>
        public const string DisplayName = "GType";

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            // The catalog item and its root process share the same local name.
            ICatalogTree catalogTree = builder.CreateCatalogItem(LocalName);
            IProcess GTypeProcess = builder.CreateRootProcess<GTypeKind>(catalogTree, LocalName);
            // Links this process to documents whose model definition is a type definition,
            // matching the WithSoftwareMetadata keyword above.
            builder.SetValue(GTypeProcess, Symbols.DocumentType, (BindingKeyword)"NationalInstruments.MocCommon.Modeling.TypeDefinition");
        }
    }
}
