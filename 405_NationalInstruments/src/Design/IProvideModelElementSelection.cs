using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new (094 holds the older generation's form over its own ElementSelection): part 318's LabelViewModel adds its
    // owner to the selection it is selected in.

    /// <summary>A view model that adds model elements to the selection it joins.</summary>
    public interface IProvideModelElementSelection
    {
        /// <summary>Adds the elements that go with this view model's element to a selection.</summary>
        /// <param name="selection">The selection.</param>
        void AddToSelection(ElementSelection selection);
    }
}
