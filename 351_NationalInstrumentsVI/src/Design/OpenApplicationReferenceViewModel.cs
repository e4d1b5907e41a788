using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Provides the view model for the <see cref="NationalInstruments.VI.SourceModel.OpenApplicationReference"/> model class.
    /// </summary>
    public sealed class OpenApplicationReferenceViewModel : NationalInstruments.Design.NodeViewModel
    {
        /// <summary>Initializes a new instance of the OpenApplicationReferenceViewModel class. </summary>
        /// <param name="element"> The primary source element for this view model.</param>
        public OpenApplicationReferenceViewModel(NationalInstruments.VI.SourceModel.OpenApplicationReference element)
           : base(element)
        {
        }

        /// <inheritdoc/>
        protected override ResourceUri ForegroundUri
        {
            get
            {
                // Icon resource for this node, resolved against the assembly holding
                // VIModelResources; the path must match an embedded resource file.
                return new ResourceUri(typeof(Resources.VIModelResources), "Design/Resources/OpenApplicationReference");
            }
        }
    }
}
