using NationalInstruments.Controls.SourceModel;
using NationalInstruments.PanelCommon.Design;

namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// The part of a tree control's view model that every panel's tree control shares (written new: no part held it):
    /// attached as a service to the view model (219's HTML tree control), it gives the tree control and its view model
    /// to whoever queries the view model for it.
    /// </summary>
    public class TreeControlCommonViewModel
    {
        /// <summary>
        /// Initializes a new <see cref="TreeControlCommonViewModel"/>.
        /// </summary>
        /// <param name="model">The tree control.</param>
        /// <param name="viewModel">The view model it is attached to.</param>
        public TreeControlCommonViewModel(TreeControlModel model, PanelControlViewModel viewModel)
        {
            Model = model;
            ViewModel = viewModel;
        }

        /// <summary>Gets the tree control.</summary>
        public TreeControlModel Model { get; }

        /// <summary>Gets the view model it is attached to.</summary>
        public PanelControlViewModel ViewModel { get; }
    }
}
