using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.VI;
using NationalInstruments.VI.Resources;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View model for the GetQueueStatus Primitive.
    /// </summary>   
    public sealed class GetQueueStatusViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GetQueueStatusViewModel"/> class.
        /// </summary>
        public GetQueueStatusViewModel(GetQueueStatus element) : base(element)
        {
        }

        /// <summary>
        /// Gets foreground uri for this node.
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            // Looked up in the assembly holding VIModelResources; keep this path in step with the
            // embedded resource name or the icon disappears.
            get { return new ResourceUri(typeof(VIModelResources), "Design/Resources/GetQueueStatus"); }
        }
    }
}
