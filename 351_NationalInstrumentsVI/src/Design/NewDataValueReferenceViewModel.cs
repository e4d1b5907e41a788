using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Provides the view model for the <see cref="NationalInstruments.VI.SourceModel.NewDataValueReference"/> model class.
    /// </summary>
    public sealed class NewDataValueReferenceViewModel : NationalInstruments.Design.NodeViewModel
    {
        /// <summary>Initializes a new instance of the NewDataValueReferenceViewModel class. </summary>
        /// <param name="element"> The primary source element for this view model.</param>
        public NewDataValueReferenceViewModel(NationalInstruments.VI.SourceModel.NewDataValueReference element)
           : base(element)
        {
        }

        /// <inheritdoc/>
        protected override ResourceUri ForegroundUri
        {
            get
            {
                // Icon resource for this node, resolved against the assembly holding
                // VIModelResources; the path must match an embedded resource.
                return new ResourceUri(typeof(Resources.VIModelResources), "Design/Resources/NewDataValueReference");
            }
        }
    }
}
