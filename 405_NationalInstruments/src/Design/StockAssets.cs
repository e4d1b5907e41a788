using NationalInstruments.Core;
using NationalInstruments.SourceModel;

// Written new: no part declares it. 351's and 381's node view models draw their primitives over these stock shapes
// (as other nodes of theirs write the same images out: ResourceUri(typeof(PlatformFrameworkResourceKey),
// "Resources/Diagram/Stock_Primitive_Triangle" / "Stock_PrimitiveRectangle" / "Stock_PrimitiveRectangle_40x10")). The
// tree holds none of the stock images; the names of the bullet, light and small rectangle follow the same pattern.
namespace NationalInstruments.Design
{
    /// <summary>
    /// The stock backgrounds of the diagram's primitive nodes, as the images of a view model (drawn below its icon).
    /// </summary>
    public static class StockAssets
    {
        private const string DiagramResources = "Resources/Diagram/";

        /// <summary>Gets the triangle background of a primitive.</summary>
        /// <param name="viewModel">The view model it is drawn for.</param>
        /// <returns>The image.</returns>
        public static NineGridData GetPrimitiveTriangle(IViewModel viewModel) => Create(viewModel, "Stock_Primitive_Triangle");

        /// <summary>Gets the rectangle background of a primitive.</summary>
        /// <param name="viewModel">The view model it is drawn for.</param>
        /// <returns>The image.</returns>
        public static NineGridData GetPrimitiveRectangle(IViewModel viewModel) => Create(viewModel, "Stock_PrimitiveRectangle");

        /// <summary>Gets the short (40 by 10) rectangle background of a primitive.</summary>
        /// <param name="viewModel">The view model it is drawn for.</param>
        /// <returns>The image.</returns>
        public static NineGridData GetPrimitiveShortRectangle(IViewModel viewModel) => Create(viewModel, "Stock_PrimitiveRectangle_40x10");

        /// <summary>Gets the small rectangle background of a primitive.</summary>
        /// <param name="viewModel">The view model it is drawn for.</param>
        /// <returns>The image.</returns>
        public static NineGridData GetPrimitiveSmallRectangle(IViewModel viewModel) => Create(viewModel, "Stock_PrimitiveRectangle_Small");

        /// <summary>Gets the light rectangle background of a primitive.</summary>
        /// <param name="viewModel">The view model it is drawn for.</param>
        /// <returns>The image.</returns>
        public static NineGridData GetLightPrimitiveRectangle(IViewModel viewModel) => Create(viewModel, "Stock_PrimitiveRectangle_Light");

        /// <summary>Gets the bullet (round) background of a primitive.</summary>
        /// <param name="viewModel">The view model it is drawn for.</param>
        /// <returns>The image.</returns>
        public static NineGridData GetPrimitiveBullet(IViewModel viewModel) => Create(viewModel, "Stock_Primitive_Bullet");

        private static NineGridData Create(IViewModel viewModel, string name)
        {
            return new ViewModelImageData(viewModel) { ImageUri = new ResourceUri(typeof(PlatformFrameworkResourceKey), DiagramResources + name) };
        }
    }
}
