using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Viewmodel class for a Control DotNet Invoke node
    /// </summary>
    public class ControlDotNetInvokeNodeViewModel : NodeViewModel
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="node">The Control DotNet Invoke node</param>
        public ControlDotNetInvokeNodeViewModel(ControlDotNetInvokeNode node) : base(node)
        {
        }

        /// <summary>
        /// Gets the foreground uri
        /// </summary>
        protected override ResourceUri ForegroundUri => new ResourceUri
        (
            Element.GetType(),
            $"/Designer/Resources/BlockDiagram/{Element.GetType().Name}"
        );
    }
}
