using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    /// <summary>
    /// The view model of a view element that can hold view elements (a diagram, a cluster, a layout control): the parent
    /// its children's view models are found or made under. The panel's visual view models derive from it (part 318's
    /// ClusterViewModel hands itself on as one to its binding manager).
    /// </summary>
    public class ViewElementParentViewModel : ViewElementViewModel
    {
        /// <summary>Initializes a new instance of the <see cref="ViewElementParentViewModel"/> class for a model.</summary>
        /// <param name="model">The model.</param>
        public ViewElementParentViewModel(Element model)
            : base(model)
        {
        }
    }
}
