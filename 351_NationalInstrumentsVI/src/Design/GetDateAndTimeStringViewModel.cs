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
    /// View model for the GetDateAndTimeString Primitive.
    /// </summary>   
    public sealed class GetDateAndTimeStringViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GetDateAndTimeStringViewModel"/> class.
        /// </summary>
        public GetDateAndTimeStringViewModel(GetDateAndTimeString element) : base(element)
        {
        }

        /// <summary>
        /// Gets foreground uri for this node.
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            // Resolved against VIModelResources; the string must match the embedded resource name
            // exactly, otherwise the node draws with no foreground image.
            get { return new ResourceUri(typeof(VIModelResources), "Design/Resources/GetDateAndTimeString"); }
        }
    }
}
