using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.VI.Resources;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View model class for ReleaseQueue node element.
    /// </summary>
    public sealed class ReleaseQueueViewModel : NodeViewModel
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="element"><see cref="ReleaseQueue"/> element.</param>
        public ReleaseQueueViewModel(ReleaseQueue element) : base(element) { }
        
        /// <inheritdoc/>
        protected override ResourceUri ForegroundUri
        {
            // The path is resolved against VIModelResources, so it keeps the "Design/Resources/"
            // prefix. A new ResourceUri is built on every read; anything that compares icons must
            // compare values rather than instances.
            get { return new ResourceUri(typeof(VIModelResources), "Design/Resources/ReleaseQueue");}
        }
    }
}
