using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new (no part holds it): the base the panel parts' view models of non-visual UI components derive from.

    /// <summary>
    /// The view model of a <see cref="UIComponentModel"/>: a part of a panel control that is not placed on its own (a
    /// plot, a scale, a column); the control's view shows it.
    /// </summary>
    public class NonVisualUIViewModel : ElementViewModel
    {
        /// <summary>Initializes a new instance of the <see cref="NonVisualUIViewModel"/> class.</summary>
        /// <param name="model">The component shown.</param>
        public NonVisualUIViewModel(Element model)
            : base(model)
        {
        }
    }
}
