/*
 * Code-behind for the network settings window. The title is formatted with the view model's
 * hostname, and the view model becomes the DataContext. The OK and Cancel handlers record the
 * outcome in the view model's DialogResult and then close the window. OK also logs a usage event
 * listing each interface page's IPv4 request mode and adapter mode.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Input;
using NationalInstruments.Core;
using NationalInstruments.UsageDataLogging;

namespace NationalInstruments.SystemDiagram.Design
{
    internal partial class NetworkConfigurationDialog : BaseWindow
    {
        #region Constructors

        public NetworkConfigurationDialog(NetworkConfigurationViewModel viewModel)
        {
            // The title uses the constructor argument because DataContext is not assigned until
            // after InitializeComponent.
            Title = string.Format(CultureInfo.CurrentCulture, Restricted.SystemDesigner.Resources.LocalizedStrings.NetworkInterfaceCommands_NetworkSettingsDialogTitle, viewModel.Hostname);
            InitializeComponent();
            // The ViewModel property reads back this DataContext by cast, so it must hold a
            // NetworkConfigurationViewModel.
            DataContext = viewModel;
        }

        #endregion

        #region Properties

        public NetworkConfigurationViewModel ViewModel => (NetworkConfigurationViewModel)DataContext;
        
        #endregion

        #region Methods

        // Transfer focus off of the data grids and the hyperlink buttons on mouse clicks, so they are not in edit mode and
        // we properly update the model if the user closes the dialog soon afterward.
        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            MainGrid.Focus();
        }

        internal void Ok_OnClick(object sender, RoutedEventArgs e)
        {
            // Logging runs before DialogResult is set and the window closes, so it reads the
            // pages' current settings.
            LogCeipData();
            ViewModel.DialogResult = true;
            Close();
        }
        
        private void LogCeipData()
        {
            var configurations = new List<Dictionary<string, string>>();

            // One dictionary is built per page, keyed by IPv4RequestMode and AdapterMode; for
            // example, two interfaces yield a two-entry list under Configurations.
            var userAction = UserActionMetadataHelper.Create("NetworkConfigurationDialog:Ok", CommandSourceType.User, "NetworkConfiguration:Dialog");

            foreach (var networkInterfaceViewModel in ViewModel.Pages)
            {
                var configuration = new Dictionary<string, string>();
                configuration.Add("IPv4RequestMode", networkInterfaceViewModel.RequestMode.ToString());
                configuration.Add("AdapterMode", networkInterfaceViewModel.AdapterMode.ToString());

                configurations.Add(configuration);
            }

            userAction.AddCustomMetadata("Configurations", configurations);
            UserActionUsageEvent.LogUserAction(userAction);
        }

        private void Cancel_OnClick(object sender, RoutedEventArgs e)
        {
            // Cancel sets DialogResult to false without logging anything.
            ViewModel.DialogResult = false;
            Close();
        }

        #endregion
    }
}
