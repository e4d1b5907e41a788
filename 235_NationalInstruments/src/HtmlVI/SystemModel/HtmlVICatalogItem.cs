using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.LabVIEW.HtmlVI;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.HtmlVI.SystemModel
{
    /// <summary>
    /// Exports the Html VI top-level catalog item
    /// </summary>
    [ExportItemToCatalog(typeof(HtmlVICatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [WithSoftwareMetadata("NationalInstruments.LabVIEW.VI.Modeling.HTMLVirtualInstrument", "Function.gviweb", false)]
    public class HtmlVICatalogItem : ICatalogItemExport<HtmlVIKind>
    {
        /// <summary>
        /// Name of nvtl for this export.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName, HtmlVISystemModelNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Builds a catalog item top-level catalog item for Html VIs.
        /// </summary>
        /// <param name="builder">Item builder.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // LocalName is both the catalog item name and the local part of Name, so changing it
            // changes both.
            ICatalogTree catalogItem = builder.CreateCatalogItem(LocalName);
            IProcess topLevelItem = builder.CreateRootProcess<HtmlVIKind>(catalogItem, catalogItem.Name);
            // This document type string matches the WithSoftwareMetadata attribute above and the
            // model definition type used by the display info and envoy exports.
            builder.SetValue(topLevelItem, Symbols.DocumentType, "NationalInstruments.LabVIEW.VI.Modeling.HTMLVirtualInstrument");
            // Marks the root process as top-level.
            builder.SetValue(topLevelItem, Symbols.TopLevel, true);
        }

        private const string LocalName = "TopLevelHTMLViCatalogItem";
    }
}
