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
    /// View model for the GetCommandLineArguments Primitive.
    /// </summary>   
    public sealed class GetCommandLineArgumentsViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GetCommandLineArgumentsViewModel"/> class.
        /// </summary>
        public GetCommandLineArgumentsViewModel(GetCommandLineArguments element) : base(element)
        {
        }

        /// <summary>
        /// Gets foreground uri for this node.
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            // The icon path is resolved against the VIModelResources assembly; renaming or moving
            // the resource there without updating this string leaves the node without a foreground
            // image.
            get { return new ResourceUri(typeof(VIModelResources), "Design/Resources/GetCommandLineArguments"); }
        }
    }
}
