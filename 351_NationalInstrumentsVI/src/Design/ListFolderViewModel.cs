using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Provides the view model for the <see cref="NationalInstruments.VI.SourceModel.ListFolder"/> model class.
    /// </summary>
    public sealed class ListFolderViewModel : NationalInstruments.Design.NodeViewModel
    {
        /// <summary>Initializes a new instance of the ListFolderViewModel class. </summary>
        /// <param name="element"> The primary source element for this view model.</param>
        public ListFolderViewModel(NationalInstruments.VI.SourceModel.ListFolder element)
           : base(element)
        {
        }

        /// <inheritdoc/>
        protected override ResourceUri ForegroundUri
        {
            get
            {
                // Icon resource for this node, resolved against the assembly holding
                // VIModelResources.
                return new ResourceUri(typeof(Resources.VIModelResources), "Design/Resources/ListFolder");
            }
        }
    }
}
