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
    /// View model for the GetComponentDirectory Primitive.
    /// </summary>   
    public sealed class GetComponentDirectoryViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GetComponentDirectoryViewModel"/> class.
        /// </summary>
        public GetComponentDirectoryViewModel(GetComponentDirectory element) : base(element)
        {
        }

        /// <summary>
        /// Gets foreground uri for this node.
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            // The path is looked up in the assembly holding VIModelResources, so the resource must
            // be embedded there under exactly this name for the node to show its icon.
            get { return new ResourceUri(typeof(VIModelResources), "Design/Resources/GetComponentDirectory"); }
        }
    }
}
