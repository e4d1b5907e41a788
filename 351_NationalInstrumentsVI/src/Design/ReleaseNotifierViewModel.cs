using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.VI.Resources;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View model class for ReleaseNotifier node element.
    /// </summary>
    public sealed class ReleaseNotifierViewModel : NodeViewModel
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="element"><see cref="ReleaseNotifier"/> element.</param>
        public ReleaseNotifierViewModel(ReleaseNotifier element) : base(element) { }
        
        /// <inheritdoc/>
        protected override ResourceUri ForegroundUri
        {
            // This node uses VIModelResources with the "Design/Resources/" prefix, unlike the
            // session nodes. The path must stay matched to that owning type, or the
            // ReleaseNotifier icon will not be found.
            get { return new ResourceUri(typeof(VIModelResources), "Design/Resources/ReleaseNotifier"); }
        }
    }
}
