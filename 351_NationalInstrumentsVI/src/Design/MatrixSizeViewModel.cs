using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Provides the view model for the <see cref="NationalInstruments.VI.SourceModel.MatrixSize"/> model class.
    /// </summary>
    public sealed class MatrixSizeViewModel : NationalInstruments.Design.NodeViewModel
    {
        /// <summary>Initializes a new instance of the MatrixSizeViewModel class. </summary>
        /// <param name="element"> The primary source element for this view model.</param>
        public MatrixSizeViewModel(NationalInstruments.VI.SourceModel.MatrixSize element)
           : base(element)
        {
        }

        /// <inheritdoc/>
        protected override ResourceUri ForegroundUri
        {
            get
            {
                // Icon resource for this node, looked up in the assembly holding VIModelResources;
                // renaming the resource breaks the icon.
                return new ResourceUri(typeof(Resources.VIModelResources), "Design/Resources/MatrixSize");
            }
        }
    }
}
