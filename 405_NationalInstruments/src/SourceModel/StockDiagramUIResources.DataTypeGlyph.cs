using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.SourceModel
{
    // Written new: the diagram glyph of a data type that 362's opaque reference view model and 238's data ports draw.
    public partial class StockDiagramUIResources
    {
        /// <summary>
        /// Gets the glyph a data type is drawn with: its type assets' diagram glyph at the zoom, when its assets are a
        /// <see cref="TypeAssetProvider"/> that has one; otherwise null (the stock assets hold no glyphs).
        /// </summary>
        /// <param name="viewModel">The view model that shows the glyph, or null.</param>
        /// <param name="type">The data type.</param>
        /// <param name="zoom">The zoom the glyph is shown at.</param>
        /// <param name="resolutions">The resolutions the view model can show.</param>
        /// <returns>The glyph, or null.</returns>
        public NineGridData GetDataTypeGlyph(IViewModel viewModel, ValriTor type, double zoom, ImageResolutions resolutions)
        {
            var assets = GetTypeAssets(viewModel, type) as TypeAssetProvider;
            return assets?.GetDiagramGlyph(type.GetRankIfArray(), zoom);
        }
    }
}
