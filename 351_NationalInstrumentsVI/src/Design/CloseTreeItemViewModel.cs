using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Provides the view model for the <see cref="NationalInstruments.VI.SourceModel.CloseTreeItem"/> model class.
    /// Written new (no part holds it): the counterpart of <see cref="OpenTreeItemViewModel"/>, which VIViewModelProvider registers beside it.
    /// </summary>
    public sealed class CloseTreeItemViewModel : NationalInstruments.Design.NodeViewModel
    {
        /// <summary>Initializes a new instance of the CloseTreeItemViewModel class. </summary>
        /// <param name="element"> The primary source element for this view model.</param>
        public CloseTreeItemViewModel(NationalInstruments.VI.SourceModel.CloseTreeItem element)
           : base(element)
        {
        }

        /// <inheritdoc/>
        protected override ResourceUri ForegroundUri
        {
            get
            {
                return new ResourceUri(typeof(Resources.VIModelResources), "Designer/Resources/BlockDiagram/CloseTreeItem");
            }
        }
    }
}
