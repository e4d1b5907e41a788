using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Provides the view model for the <see cref="NationalInstruments.VI.SourceModel.MatchFirstString"/> model class.
    /// </summary>
    public sealed class MatchFirstStringViewModel : NationalInstruments.Design.NodeViewModel
    {
        /// <summary>Initializes a new instance of the MatchFirstStringViewModel class. </summary>
        /// <param name="element"> The primary source element for this view model.</param>
        public MatchFirstStringViewModel(NationalInstruments.VI.SourceModel.MatchFirstString element)
           : base(element)
        {
        }

        /// <inheritdoc/>
        protected override ResourceUri ForegroundUri
        {
            get
            {
                // Icon resource path for this node, relative to the assembly holding
                // VIModelResources; the name must match the embedded resource.
                return new ResourceUri(typeof(Resources.VIModelResources), "Design/Resources/MatchFirstString");
            }
        }
    }
}
