/*
 * Exports one shared MEF instance of the hardware identifier map, built from the metadata of the
 * imported catalog when the part is first created.
 */
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Represents the catalog item map for the hw catalog
    /// </summary>
    [Export(typeof(HardwareIdentifierToCatalogItemMap))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal sealed class HardwareIdentifierToCatalogItemMapExport : HardwareIdentifierToCatalogItemMap
    {
        /// <summary>
        /// The lazy Select only re-types each catalog metadata pair to IMetadataDictionary values;
        /// the base constructor enumerates it at once, so lookups reflect the catalog's contents at
        /// construction.
        /// </summary>
        [ImportingConstructor]
        public HardwareIdentifierToCatalogItemMapExport(ICatalog catalog)
            : base(catalog.GetMetadata().Select(p => new System.Collections.Generic.KeyValuePair<System.Xml.Linq.XName, NationalInstruments.SourceModel.IMetadataDictionary>(p.Key, (NationalInstruments.SourceModel.IMetadataDictionary)p.Value)))
        {
        }
    }
}
