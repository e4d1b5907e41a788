using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Function node view model for the ControlDotNetInvokeNode shown in the Diagram.
    /// </summary> 
    public class ControlDotNetInvokeNodeViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of ControlDotNetInvokeNodeViewModel
        /// </summary>
        /// <param name="node">Associated ControlDotNetInvokeNode</param>
        public ControlDotNetInvokeNodeViewModel(ControlDotNetInvokeNode node)
            : base(node)
        {
        }

        /// <summary>
        /// Gets the ResourceUri for the image to use in the foreground of the node galaxy
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            // The image path is built from the element's runtime type name, so a subclass looks
            // for its own resource name in the element type's assembly.
            get { return new ResourceUri(Element.GetType(), "/Designer/Resources/BlockDiagram/" + Element.GetType().Name); }
        }
    }
}
