/*
 * Code-behind for a hardware connection grid that exposes its named XAML parts as read-only
 * properties and forwards user actions to the AddChosenHardwareViewModel found in its DataContext.
 * Password text flows from the PasswordBox into the view model on each change. The box is cleared
 * when the view model reports its Password as null or empty. The continue handlers start
 * asynchronous connect or add operations without waiting for them.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    internal partial class AddChosenHardwareGrid
    {
        public AddChosenHardwareGrid()
        {
            InitializeComponent();
            AddHardwareDeviceDetailsGrid = _addHardwareDeviceDetailsGrid;
            ContinueButton = _continueButton;
            ConnectionStatusTextBox = _connectionStatusTextBox;
            PasswordTextBox = _passwordTextBox;
            // The view model is reachable only through DataContext, so the subscription is made
            // whenever DataContext changes.
            DataContextChanged += RegisterForPasswordPropertyChanged;
        }

        public AddHardwareDeviceDetailsGrid AddHardwareDeviceDetailsGrid { get; }

        public Controls.Shell.ShellButton ContinueButton { get; }

        public Controls.Shell.ShellTextBlock ConnectionStatusTextBox { get; }

        public PasswordBox PasswordTextBox { get; }

        public AddChosenHardwareViewModel AddChosenHardwareViewModel => DataContext as AddChosenHardwareViewModel;

        private void RegisterForPasswordPropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (AddChosenHardwareViewModel != null)
            {
                AddChosenHardwareViewModel.PropertyChanged += HandlePasswordPropertyChanged;
            }
        }

        private void HandlePasswordPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // PasswordBox.Password is not bindable, so a reset in the view model has to be pushed
            // to the box by hand; only an empty or null value clears it.
            if (e.PropertyName == nameof(AddChosenHardwareViewModel.Password) && string.IsNullOrEmpty(AddChosenHardwareViewModel.Password))
            {
                PasswordTextBox.Clear();
            }
        }

        private void OnPasswordChanged(object sender, RoutedEventArgs e)
        {
            AddChosenHardwareViewModel.Password = ((PasswordBox)sender).Password;
        }

        private void ContinueOnClick(object sender, RoutedEventArgs e)
        {
            // With no discovered systems selected, only a connection is attempted; otherwise the
            // call also tries to add the hardware.
            if (AddChosenHardwareViewModel.SelectedDiscoveredSystems == null)
            {
                // The task is started and not awaited, so the click handler returns at once.
                AddChosenHardwareViewModel.ConnectToNetworkHardwareAsync().IgnoreAwait();
            }
            else
            {
                AddChosenHardwareViewModel.ConnectToNetworkHardwareAndTryToAddAsync().IgnoreAwait();
            }
        }

        private void DiscoveredTabContinue_OnClick(object sender, RoutedEventArgs e)
        {
            AddChosenHardwareViewModel.AddHardwareAndCloseDialogAsync().IgnoreAwait();
        }
    }
}
