using System.Xml.Linq;

using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.SystemModel
{
    /// <summary>
    /// The catalog item for a <see cref="VI"/>.
    /// </summary>
    [ExportItemToCatalog(typeof(VICatalogItem), AccessModifier = CatalogAccessModifier.Private)]
    [WithSoftwareMetadata(@"NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument", "Function.gvi", false)]
    public class VICatalogItem : ICatalogItemExport<VIKind>
    {
        /// <summary>
        /// The name of this catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName, VISystemModelNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// The local name also forms VIKind.Name, so changing it changes the registered kind name.
        /// </summary>
        private const string LocalName = "Process.Vi";

        /// <summary>
        /// The display name of this item.
        /// </summary>
        public const string DisplayName = "VI";

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            ICatalogTree catalogTree = builder.CreateCatalogItem(LocalName);
            IProcess viProcess = builder.CreateRootProcess<VIKind>(catalogTree, LocalName);
            // Links this process to virtual instrument documents, matching the
            // WithSoftwareMetadata keyword above.
            builder.SetValue(viProcess, Symbols.DocumentType, VirtualInstrument.ModelDefinitionTypeKeyword);
        }
    }
}
