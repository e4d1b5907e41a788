/*
 * Shows an inactive run panel whose buttons act on an InactiveRunPanelDataModel. The style picked
 * by DefaultStyleKey supplies a template, and OnApplyTemplate looks for the optional
 * PART_GoToButton and PART_TransferButton parts. It wires the go-to button's click and the
 * transfer button's command to the model. A windowed top-level instance is created disabled.
 */
using System.Diagnostics.Contracts;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.DynamicProperties;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    public class VIInactiveRunPanel : Control
    {
        public VIInactiveRunPanel(InactiveRunPanelDataModel dataModel) : this(dataModel, false) { }

        public VIInactiveRunPanel(InactiveRunPanelDataModel dataModel, bool forWindowedTopLevel)
        {
            // DefaultStyleKey selects the style whose template supplies the named button parts.
            DefaultStyleKey = typeof(VIInactiveRunPanel);
            ViewModel = dataModel;
            // When forWindowedTopLevel is true the control is disabled, and so are the template's
            // buttons that inherit IsEnabled.
            IsEnabled = !forWindowedTopLevel;
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The as cast and null check let the template leave out either button without an
            // exception.
            _goToButton = GetTemplateChild("PART_GoToButton") as Button;

            if (_goToButton != null)
            {
                // A click handler is attached to each newly applied go-to button.
                _goToButton.Click += (sender, args) =>
                {
                    ViewModel.GoToActivePanel();
                };
            }

            _transferButton = GetTemplateChild("PART_TransferButton") as Button;

            if(_transferButton != null)
            {
                // A null CanTransferToActivePanel counts as false, which disables the transfer
                // command.
                _transferButton.Command = new RelayCommand((obj) => ViewModel.TransferToActivePanel(), (obj) => ViewModel.CanTransferToActivePanel ?? false);
            }
        }

        private InactiveRunPanelDataModel ViewModel { get; }

        private Button? _goToButton;
        private Button? _transferButton;
    }
}
