using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Provides the view model for the <see cref="NationalInstruments.VI.SourceModel.ObtainQueue"/> model class.
    /// </summary>
    public sealed class ObtainQueueViewModel : NationalInstruments.Design.NodeViewModel
    {
        /// <summary>Initializes a new instance of the ObtainQueueViewModel class. </summary>
        /// <param name="element"> The primary source element for this view model.</param>
        public ObtainQueueViewModel(NationalInstruments.VI.SourceModel.ObtainQueue element)
           : base(element)
        {
        }

        /// <inheritdoc/>
        protected override ResourceUri ForegroundUri
        {
            get
            {
                // Icon resource for this node, looked up in the assembly holding VIModelResources;
                // renaming the resource breaks it.
                return new ResourceUri(typeof(Resources.VIModelResources), "Design/Resources/ObtainQueue");
            }
        }
    }
}
