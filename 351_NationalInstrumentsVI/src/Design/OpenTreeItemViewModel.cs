using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Provides the view model for the <see cref="NationalInstruments.VI.SourceModel.OpenTreeItem"/> model class.
    /// </summary>
    public sealed class OpenTreeItemViewModel : NationalInstruments.Design.NodeViewModel
    {
        /// <summary>Initializes a new instance of the OpenTreeItemViewModel class. </summary>
        /// <param name="element"> The primary source element for this view model.</param>
        public OpenTreeItemViewModel(NationalInstruments.VI.SourceModel.OpenTreeItem element)
           : base(element)
        {
        }

        /// <inheritdoc/>
        protected override ResourceUri ForegroundUri
        {
            get
            {
                // Unlike the sibling node icons, this one lives under the
                // Designer/Resources/BlockDiagram folder, not Design/Resources.
                return new ResourceUri(typeof(Resources.VIModelResources), "Designer/Resources/BlockDiagram/OpenTreeItem");
            }
        }
    }
}
