using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new (no part declares it; 309's literal view models and MocCommonResource, 267's variable and node view
    // models make it): the nine-grid image of a view model, named by a resource of an assembly. The image is not loaded
    // here: the resource is referenced by its address and resolved when the view model is drawn.

    /// <summary>
    /// A view model's nine-grid image, named by the address of a resource.
    /// </summary>
    public class ViewModelImageData : NineGridData
    {
        /// <summary>Creates the image data of a view model.</summary>
        /// <param name="viewModel">The view model the image is drawn for.</param>
        public ViewModelImageData(IViewModel viewModel)
        {
            ViewModel = viewModel;
        }

        /// <summary>Gets the view model the image is drawn for.</summary>
        public IViewModel ViewModel { get; }

        /// <summary>Gets or sets the address of the image's resource.</summary>
        public ResourceUri ImageUri { get; set; }

        /// <summary>
        /// Resolves a color of a view model's image: the resource of that name seen from the view model's view (a color
        /// or a brush its editor's resources define), else the color string itself, as a nine grid resolves it.
        /// </summary>
        /// <param name="viewModel">The view model the color is drawn for.</param>
        /// <param name="color">The resource name or color string.</param>
        /// <returns>The brush.</returns>
        public static PlatformBrush ResolveBrush(IViewModel viewModel, string color)
        {
            var brush = PlatformBrush.CastToBrush(viewModel?.TryFindResource(color));
            return brush != PlatformBrush.NullBrush ? brush : PlatformBrush.Parse(color);
        }
    }
}
