using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.VI.UI;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Notifies user that some other front panel is executing and provides a button to switch the front 
    /// panel that is currently executing to the front panel that was closed.
    /// </summary>
    public class VIInactiveRunPanel : Control
    {
        private InactiveRunPanelDataModel ViewModel { get; }
        private Button _goToButton;
        private Button _transferButton;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dataModel"> View model that represents the source model.</param>
        public VIInactiveRunPanel(InactiveRunPanelDataModel dataModel) : this (dataModel, false)
        {
        }

         /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dataModel"> View model that represents the source model.</param>
        /// <param name="forWindowedTopLevel">True if the panel is being shown on a windowed VI</param>
        public VIInactiveRunPanel(InactiveRunPanelDataModel dataModel, bool forWindowedTopLevel)
        {
            // Points style lookup at this type so the template holding the PART_ buttons is
            // applied.
            DefaultStyleKey = typeof(VIInactiveRunPanel);
            ViewModel = dataModel;

            // Disable the panel when it is shown on a windowed VI
            IsEnabled = !forWindowedTopLevel;
        }

        /// <inheritdoc />
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Template parts are optional; a template without a button simply leaves that action
            // unwired.
            _goToButton = GetTemplateChild("PART_GoToButton") as Button;
            if (_goToButton != null)
            {
                _goToButton.Click += (sender, args) => ViewModel.GoToActivePanel();
            }

            _transferButton = GetTemplateChild("PART_TransferButton") as Button;
            if (_transferButton != null)
            {
                // Transfer is enabled only while CanTransferToActivePanel is exactly true, so a
                // null value also disables it.
                _transferButton.Command = new RelayCommand(_ => ViewModel.TransferToActivePanel(),
                                                           _ => ViewModel.CanTransferToActivePanel == true);
            }
        }
    }
}
