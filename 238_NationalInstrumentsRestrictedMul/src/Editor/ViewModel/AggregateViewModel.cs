using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.ViewModel
{
    /// <summary>
    /// The view model for the Multirate Aggregate node
    /// </summary>
    public class AggregateViewModel : NodeViewModel
    {
        /// <summary>
        /// AggregateViewModel
        /// </summary>
        public AggregateViewModel(Node node)
            : base(node)
        {
        }

        /// <summary>
        /// The set of render data used to render the node's icon
        /// </summary>
        /// <value>The render data.</value>
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                // The key Aggregate selects this node's composite image. Changing it changes the
                // icon that is loaded.
                return Base.ViewModel.ViewModelUtilities.LoadCompositeNodeImage(this, "Aggregate");
            }
        }
    }
}
