using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.Restricted.Pxi.Platform.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Pxi.Platform.Resources;
using NationalInstruments.MetaDiagram.SourceModel;

namespace NationalInstruments.Pxi.Platform.SystemModel
{
    /// <summary>
    /// Describes the general Pxi chassis.
    /// </summary>
    [ExportItemToCatalog(typeof(PxiGenericChassisCatalogItem))]
    [WithContextHelpMetadata("PxiGenericChassis", "Model")]
    public class PxiGenericChassisCatalogItem : PxiChassisCatalogItemExport<PxiGenericChassisKind>
    {
        /// <summary>
        /// The name of the model that a chassis catalog item represents.
        /// </summary>
        protected override string ModelName => LocalizedStrings.PxiGenericChassisAliasName;

        /// <summary>
        /// The formal name for the PxiGenericChassis catalog item.
        /// </summary>
        public static readonly XName Name = CreatePxiPlatformName("PxiGenericChassis");

        /// <summary>
        /// The generic chassis has only the controller slot here; a new array is built on each
        /// read, so callers never share or alter one list.
        /// </summary>
        private protected override IReadOnlyList<IPxiChassisSlotBuilder> Slots => new[] { PxiChassisSlotTypes.PxiController };
    }
}
