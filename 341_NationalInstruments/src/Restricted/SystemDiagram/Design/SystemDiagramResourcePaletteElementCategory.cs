using NationalInstruments.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.SystemDiagram.Design;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// Palette element representing a category only visible on the System Diagram.
    /// </summary>
    public sealed class SystemDiagramResourcePaletteElementCategory : PaletteElementCategory
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SystemDiagramResourcePaletteElementCategory"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="image">The image.</param>
        /// <param name="tooltip">The tooltip.</param>
        /// <param name="uniqueId">The unique id.</param>
        /// <param name="weight">The weight.</param>
        public SystemDiagramResourcePaletteElementCategory(string name, string image, string tooltip, string uniqueId, double weight)
            : base(name, image, uniqueId, weight)
        {
            // Categories list their children alphabetically and cannot be collapsed; the tooltip
            // argument is not passed to the base class.
            this.SortingDisplayMethod = SortingMethod.Alphabetically;
            this.Collapsible = false;
            // The help id is derived from the unique id, so two categories sharing a unique id
            // share one context help entry.
            this.ElementId = ContextHelpHelper.CategoryHelpId(uniqueId);
        }

        /// <summary>
        /// Creates the image that represents this element on the palette.
        /// </summary>
        /// <param name="destination">The IViewModel where this element will be rendered.</param>
        /// <param name="renderSize">Size to render the element in.</param>
        /// <returns>
        /// An image representing this category.
        /// </returns>
        public override PlatformImage CreatePaletteImage(IViewModel destination, NationalInstruments.Composition.ICompositionHost host, SMSize renderSize)
        {
            // The renderSize argument is ignored; the image size comes from the background image
            // alone.
            return (PlatformImage)CreateCategoryPaletteImage(destination, this.BackgroundImagePath, this.ImagePath);
        }

        /// <summary>
        /// Generates a palette item image by combining the specified background image and image - the image looks like a block
        /// with the specified image in the middle of the block.
        /// </summary>
        /// <param name="destination">The view model on which the image will be rendered.</param>
        /// <param name="backgroundImagePath">The background image path.</param>
        /// <param name="foregroundImagePath">The foreground image path.</param>
        /// <returns>An image that can be used on a palette item.</returns>
        public static System.Windows.Media.ImageSource CreateCategoryPaletteImage(IViewModel destination, string backgroundImagePath, string foregroundImagePath)
        {
            System.Collections.Generic.List<NineGridData> images = new System.Collections.Generic.List<NineGridData>();
            // Stays 0 x 0 when the background cannot be loaded, and that empty size is still
            // passed to the renderer.
            System.Windows.Size backgroundSize = new System.Windows.Size();
            PaletteNineGridData paletteNineGrid = new PaletteNineGridData(destination);
            // A null uri skips the background entirely; the foreground is still tried below.
            var uri = NationalInstruments.ResourceHelpers.MakeResourceUri(null, backgroundImagePath);
            if (uri != null)
            {
                try
                {
                    // The background is added before the foreground, so list order puts the block
                    // behind the centred icon.
                    paletteNineGrid.LoadImage(uri);
                    // The composed image takes its size from the background, so the foreground is
                    // centred inside these bounds.
                    backgroundSize = new System.Windows.Size(paletteNineGrid.ImageSize.Width, paletteNineGrid.ImageSize.Height);
                    images.Add(paletteNineGrid);
                }
                catch (System.Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
                {
                    // The image file may be missing. Just go with no image.
                }
            }
            var paletteDefiningBlock = new PaletteNineGridData(destination);
            // Unlike the background, this uri is not checked for null; a failing load is left to
            // the catch below.
            uri = NationalInstruments.ResourceHelpers.MakeResourceUri(null, foregroundImagePath);
            try
            {
                paletteDefiningBlock.LoadImage(uri);
                paletteDefiningBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                paletteDefiningBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                images.Add(paletteDefiningBlock);
            }
            catch (System.Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                // The image file may be missing. Just go with no image.
            }

            // When neither image loaded, callers get null rather than an empty image.
            if (images.Count == 0)
            {
                return null;
            }
            return RenderData.NineGridToImage(images, backgroundSize);
        }
    }
}
