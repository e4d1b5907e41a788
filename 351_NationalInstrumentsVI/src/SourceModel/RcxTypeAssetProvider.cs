using System.Xml.Linq;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// The type assets of the resource classes an rcx file describes. Written new with the one member 351 uses (381 holds
    /// the older, fuller provider): the palette leaf the rcx parser keeps on a class's property when it has no front panel
    /// palette to take the property's control from.
    /// </summary>
    internal static class RcxTypeAssetProvider
    {
        /// <summary>
        /// The palette leaf of a property, attached to it while the program runs; never written.
        /// </summary>
        public static readonly PropertySymbol PaletteLeafSymbol = new PropertySymbol(
            XName.Get("RcxTypeAssetProviderPropertyPaletteLeaf", VirtualInstrumentNamespaceSchema.ParsableNamespaceName),
            null,
            typeof(string),
            typeof(RcxTypeAssetProvider),
            PropertySymbolAttributes.Transient | PropertySymbolAttributes.DoNotPersist | PropertySymbolAttributes.SupportsAttachment);
    }
}
