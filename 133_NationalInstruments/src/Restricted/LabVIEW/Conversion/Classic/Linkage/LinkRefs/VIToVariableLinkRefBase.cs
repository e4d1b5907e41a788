using NationalInstruments.Conversion.Classic;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    /// <summary>
    /// Base for variable links; subclasses set the save info in their Unflatten.
    /// </summary>
    internal abstract class VIToVariableLinkRefBase : VIToContainerItemLinkRefShim
    {
        /// <summary>
        /// Gets or sets the data last parsed by Unflatten. 
        /// </summary>
        internal VIToVariableSaveInfo_BaseToCItemSaveInfo VariableSaveInfoImplementation { get; set; }
    }
}
