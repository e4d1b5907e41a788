using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.ViewModel
{
    /// <summary>
    /// The view model for the Multirate Reverse operation by dimension
    /// </summary>
    public class ReverseStreamViewModel : NodeViewModel
    {
        /// <summary>
        /// ReverseStreamViewModel
        /// </summary>
        public ReverseStreamViewModel(Node node)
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
                // The key ReverseStream selects this node's composite image. Changing it changes
                // the icon that is loaded.
                return Base.ViewModel.ViewModelUtilities.LoadCompositeNodeImage(this,"ReverseStream");
            }
        }
    }
}
