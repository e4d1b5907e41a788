using NationalInstruments.Composition;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Resources;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View model for the GetSubMatrix Primitive.
    /// </summary>   
    public sealed class GetSubMatrixViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GetSubMatrixViewModel"/> class.
        /// </summary>
        public GetSubMatrixViewModel(GetSubMatrix element) : base(element)
        {
        }

        /// <summary>
        /// Gets foreground uri for this node.
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            get
            {
                // Looked up in the assembly holding VIModelResources; keep this path in step with
                // the embedded resource name or the icon disappears.
                return new ResourceUri(typeof(VIModelResources),
                    "Design/Resources/GetSubMatrix");
            }
        }
    }
}
