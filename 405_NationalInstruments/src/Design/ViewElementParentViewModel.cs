using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    /// <summary>
    /// The view model of an element that holds view elements (a diagram, a cluster, a layout control): the parent its
    /// children's view models are found or made under.
    /// </summary>
    public class ViewElementParentViewModel : ElementViewModel
    {
        /// <summary>Initializes a new instance of the <see cref="ViewElementParentViewModel"/> class for a model.</summary>
        /// <param name="model">The model.</param>
        public ViewElementParentViewModel(Element model)
            : base(model)
        {
        }
    }
}
