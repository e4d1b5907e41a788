using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Provides the view model for the <see cref="NationalInstruments.VI.SourceModel.OneButtonDialog"/> model class.
    /// </summary>
    public sealed class OneButtonDialogViewModel : NationalInstruments.Design.NodeViewModel
    {
        /// <summary>Initializes a new instance of the OneButtonDialogViewModel class. </summary>
        /// <param name="element"> The primary source element for this view model.</param>
        public OneButtonDialogViewModel(NationalInstruments.VI.SourceModel.OneButtonDialog element)
           : base(element)
        {
        }

        /// <inheritdoc/>
        protected override ResourceUri ForegroundUri
        {
            get
            {
                // Icon resource path for this node within the assembly holding VIModelResources;
                // the name must match the embedded resource.
                return new ResourceUri(typeof(Resources.VIModelResources), "Design/Resources/OneButtonDialog");
            }
        }
    }
}
