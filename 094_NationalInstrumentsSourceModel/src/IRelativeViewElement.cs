using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// An element that is positioned relative to another view element.
    /// </summary>
    public interface IRelativeViewElement
    {
        /// <summary>
        /// Gets the view element this element is relative to.
        /// </summary>
        /// <returns>The view element this element is relative to.</returns>
        IViewElement RelativeTo();
    }
}
