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
    /// View model for the GetNotifierStatus Primitive.
    /// </summary>   
    public sealed class GetNotifierStatusViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GetNotifierStatusViewModel"/> class.
        /// </summary>
        public GetNotifierStatusViewModel(GetNotifierStatus element) : base(element)
        {
        }

        /// <summary>
        /// Gets foreground uri for this node.
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            // Resolved against VIModelResources; the path must name an existing embedded resource
            // there, or the notifier status node renders without an icon.
            get { return new ResourceUri(typeof(VIModelResources), "Design/Resources/GetNotifierStatus"); }
        }
    }
}
