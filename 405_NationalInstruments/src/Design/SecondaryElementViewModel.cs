using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    /// <summary>
    /// The view model of an element that a designer shows beside another element's view model, its primary one (a
    /// text, image or shape on a panel next to the control it belongs to, a type definition's label, ...).
    /// </summary>
    public class SecondaryElementViewModel : ViewElementViewModel
    {
        /// <summary>Initializes a new instance of the <see cref="SecondaryElementViewModel"/> class.</summary>
        /// <param name="model">The element shown.</param>
        /// <param name="primaryViewModel">The view model the element is shown beside.</param>
        public SecondaryElementViewModel(Element model, IElementViewModel primaryViewModel)
            : base(model)
        {
            PrimaryViewModel = primaryViewModel;
        }

        /// <summary>Gets the view model the element is shown beside.</summary>
        public IElementViewModel PrimaryViewModel { get; }
    }
}
