using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Defines a behavior for <see cref="IViewElement"/>s that allows them to update their bounds
    /// from the html model instead of via direct property panel editing.
    /// </summary>
    public interface IUpdateBoundsFromHtmlBehavior
    {
        /// <summary>
        /// Determines if the reflect from html model updates should be allowed to modify the <see cref="IBoundedViewElement.Size"/> in the <see cref="IViewElement"/> model
        /// </summary>
        /// <param name="viewElement">The view element whose size would be updated.</param>
        /// <returns>True if the html model updates should modify the <see cref="IBoundedViewElement.Size"/>, false otherwise</returns>
        bool ShouldApplySizeUpdatesToModel(IViewElement viewElement);

        /// <summary>
        /// Determines if the reflect from html model updates should be allowed to modify the <see cref="IBoundedViewElement.Position"/> in the <see cref="IViewElement"/> model
        /// </summary>
        /// <param name="viewElement">The view element whose position would be updated.</param>
        /// <returns>True if the html model updates should modify the <see cref="IBoundedViewElement.Position"/>, false otherwise</returns>
        bool ShouldApplyPositionUpdatesToModel(IViewElement viewElement);
    }
}
