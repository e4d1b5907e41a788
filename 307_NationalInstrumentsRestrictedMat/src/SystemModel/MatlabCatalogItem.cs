using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.Restricted.Matlab.SourceModel;
using NationalInstruments.ExternalCode.SourceModel;

namespace NationalInstruments.Restricted.Matlab.SystemModel
{
    /// <summary>
    /// Defines a catalog item for Matlab.
    /// </summary>
    [ExportItemToCatalog(typeof(MatlabCatalogItem), AccessModifier = CatalogAccessModifier.Friend)]
    [WithSoftwareMetadata(MatlabDefinition.ModelDefinitionTypeLocalName, "http://www.ni.com/Matlab", "MatlabFunction.mli", false)]
    internal class MatlabCatalogItem : ICatalogItemExport<MatlabKind>
    {
        /// <summary>
        /// The Xml name for this panel.
        /// </summary>
        public static readonly XName Name = XName.Get(MatlabKind.LocalName, MatlabSystemModelNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Builds the hierarchy related to this catalog item.
        /// </summary>
        /// <param name="builder">The <see cref="T:NationalInstruments.SourceModel.CatalogTree" /> builder instance.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The catalog item and its root process both use MatlabKind.LocalName as their name.
            var ct = builder.CreateCatalogItem(MatlabKind.LocalName);
            var root = builder.CreateRootProcess<MatlabKind>(ct, ct.Name);
            // Tags the root with the MatlabDefinition binding keyword as its document type. That
            // keyword is the same one MatlabDefinition uses as its ModelDefinitionType.
            builder.SetValue(root, Symbols.DocumentType, MatlabDefinition.ModelDefinitionTypeKeyword);
        }
    }
}
