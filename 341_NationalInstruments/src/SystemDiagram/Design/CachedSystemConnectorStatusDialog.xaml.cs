using System.CodeDom.Compiler;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using NationalInstruments.Core;
using NationalInstruments.FuseControls;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Interaction logic for CachedSystemConnectorStatusDialog.xaml
    /// </summary>
    internal partial class CachedSystemConnectorStatusDialog
    {
        private readonly CachedSystemConnectorStatusViewModel _viewModel;

        public CachedSystemConnectorStatusDialog(CachedSystemConnectorStatusViewModel viewModel)
        {
            _viewModel = viewModel;
            DataContext = _viewModel;

            // Subscribed before the window loads so a close request raised by the work at any time
            // closes this dialog.
            _viewModel.CloseRequested += OnCloseRequested;

            InitializeComponent();
        }

        private void OnCloseRequested(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Sets the result to reconnect and closes the dialog.
        /// </summary>
        private void Reconnect_OnClick(object sender, EventArgs e)
        {
            // Changing the status here is what the connector reads after the dialog closes to
            // decide to retry.
            _viewModel.RequestReconnect();
        }

        /// <summary>
        /// Sets the result to remove and closes the dialog.
        /// </summary>
        private void Remove_OnClick(object sender, EventArgs e)
        {
            // The connector unregisters the system when it finds this status after the dialog
            // closes.
            _viewModel.RequestRemove();
        }
    }
}
