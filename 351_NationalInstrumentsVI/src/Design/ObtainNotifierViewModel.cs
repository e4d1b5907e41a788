using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Provides the view model for the <see cref="NationalInstruments.VI.SourceModel.ObtainNotifier"/> model class.
    /// </summary>
    public sealed class ObtainNotifierViewModel : NationalInstruments.Design.NodeViewModel
    {
        /// <summary>Initializes a new instance of the ObtainNotifierViewModel class. </summary>
        /// <param name="element"> The primary source element for this view model.</param>
        public ObtainNotifierViewModel(NationalInstruments.VI.SourceModel.ObtainNotifier element)
           : base(element)
        {
        }

        /// <inheritdoc/>
        protected override ResourceUri ForegroundUri
        {
            get
            {
                // Icon resource path for this node within the assembly holding VIModelResources;
                // it must match the embedded resource name.
                return new ResourceUri(typeof(Resources.VIModelResources), "Design/Resources/ObtainNotifier");
            }
        }
    }
}
