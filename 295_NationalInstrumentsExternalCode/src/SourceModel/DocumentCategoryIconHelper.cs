using NationalInstruments.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Draws the palette image of a category that stands for a document (an external library, a MATLAB file): the
    /// document's own icon.
    /// </summary>
    public static class DocumentCategoryIconHelper
    {
        /// <summary>
        /// Creates the palette image of a document's category from the panel of the document's icon.
        /// </summary>
        /// <param name="iconModel">The panel of the document's icon, or null.</param>
        /// <param name="host">The composition host of the document.</param>
        /// <returns>The icon's image, or <see cref="PlatformImage.NullImage"/> without a panel.</returns>
        public static PlatformImage CreateCategoryPaletteImage(IconPanelModel iconModel, ICompositionHost host)
        {
            return iconModel == null ? PlatformImage.NullImage : PlatformImage.CreateFromDrawing(iconModel.ToDrawingGroup());
        }
    }
}
