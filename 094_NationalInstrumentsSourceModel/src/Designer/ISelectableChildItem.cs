using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Interface to be used if the selectable item can also provide information about the element
    /// that is father for the selectable item.
    /// </summary>
    public interface ISelectableChildItem
    {
        /// <summary>
        /// Gets <see cref="SourceModel.Modeling.Element"/> of the parent for given <see cref="ISelectableItem"/>.
        /// </summary>
        Element SelectableParentElement { get; }
    }
}
