using NationalInstruments.MocCommon.Resources;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Contains stock <see cref="ITypeAssetProvider"/>'s for the types defined in the MocCommon schema.
    /// </summary>
    public static class MocCommonStockTypeAssets
    {
        /// <summary>
        /// This constant is not used in the shown initializer, which passes its own "GObject"
        /// literal.
        /// </summary>
        private const string GObjectHelpIdString = "GObject";

        /// <summary>
        /// The type assets for GObject.
        /// </summary>
        public static readonly ITypeAssetProvider GObjectAssets = new TypeAssetProvider(
            new TypeAssetProviderCreateInfo(
                typeof(MocCommonResource),
                "GObject",
                "Resources/GObject",
                StockTypeAssets.LabVIEWObjectTypeColor,
                LocalizedStrings.GObjectTypeAssets_GObjectTypeName) { PropertyName = LocalizedStrings.GObjectTypeAssets_GObjectPropertyName });
    }
}
