using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View model for the Delete Control node.
    /// </summary>
    /// <seealso cref="NationalInstruments.Design.NodeViewModel" />
    public class DeleteControlNodeViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DeleteControlNodeViewModel"/> class.
        /// </summary>
        /// <param name="node">The Delete Control node.</param>
        public DeleteControlNodeViewModel(DeleteControlNode node) : base(node)
        {
        }

        /// <summary>
        /// Gets the ForegroundUri
        /// </summary>
        protected override ResourceUri ForegroundUri => new ResourceUri(this, "/Designer/Resources/BlockDiagram/DeleteControl");
    }
}
