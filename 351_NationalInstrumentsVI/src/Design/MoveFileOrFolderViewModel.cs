using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Provides the view model for the <see cref="NationalInstruments.VI.SourceModel.MoveFileOrFolder"/> model class.
    /// </summary>
    public sealed class MoveFileOrFolderViewModel : NationalInstruments.Design.NodeViewModel
    {
        /// <summary>Initializes a new instance of the MoveFileOrFolderViewModel class. </summary>
        /// <param name="element"> The primary source element for this view model.</param>
        public MoveFileOrFolderViewModel(NationalInstruments.VI.SourceModel.MoveFileOrFolder element)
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
                return new ResourceUri(typeof(Resources.VIModelResources), "Design/Resources/MoveFileOrFolder");
            }
        }
    }
}
