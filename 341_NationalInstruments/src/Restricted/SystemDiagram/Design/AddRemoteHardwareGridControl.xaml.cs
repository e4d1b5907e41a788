/*
 * Code-behind for the remote-hardware grid. It installs a view model built from the dialog model
 * as its DataContext and exposes the named XAML elements through read-only properties. Pressing
 * Enter in the address box or clicking Connect starts an unawaited connect on the view model. Add
 * starts add-and-close, and Close closes the open AddHardwareDialog.
 */
using System.CodeDom.Compiler;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemDiagram.Design;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// Interaction logic for AddRemoteHardwareGridControl.xaml
    /// </summary>
    internal partial class AddRemoteHardwareGridControl : Grid
    {
        #region Constructors
        public AddRemoteHardwareGridControl(NationalInstruments.SystemDiagram.SourceModel.AddHardwareDialogModel addHardwareDialogModel)
        {
            // This must run first, because the underscore-prefixed element fields are only
            // assigned by it.
            this.InitializeComponent();
            this.DataContext = new AddRemoteHardwareViewModel(addHardwareDialogModel);
            this.HelpButton = _helpButton;
            this.IpAddressTextBox = _ipAddressTextBox;
            this.ConnectButton = _connectButton;
            this.AddChosenHardwareGrid = _addChosenHardwareGrid;
            this.AddButton = _addButton;
            this.CloseButton = _closeButton;
        }
        #endregion

        #region Properties
        internal Button HelpButton { get; }

        internal ShellTextBox IpAddressTextBox { get; }

        internal ShellButton ConnectButton { get; }

        internal AddChosenHardwareGrid AddChosenHardwareGrid { get; }

        internal Button AddButton { get; }

        internal Button CloseButton { get; }
        #endregion

        /// <summary>
        /// The cast relies on DataContext still being the view model set in the constructor.
        /// </summary>
        private void ConnectToRemoteAddress()
        {
            ((AddRemoteHardwareViewModel)this.DataContext).ConnectToRemoteHardwareAddressAsync().IgnoreAwait();
        }

        private void IpAddressTextBox_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Focusing the box on load lets the user type an address straight away.
            Keyboard.Focus(sender as FrameworkElement);
        }

        private void IpAddressTextBox_OnKeyDown(object sender, KeyEventArgs e)
        {
            // Enter connects only while the Connect button is enabled, so the keyboard follows the
            // same gate as the click.
            if ((e.Key == Key.Return || e.Key == Key.Return) && ConnectButton.IsEnabled)
            {
                ConnectToRemoteAddress();
            }
        }

        private void ConnectButton_OnClick(object sender, RoutedEventArgs e)
        {
            ConnectToRemoteAddress();
        }

        private void AddButton_OnClick(object sender, RoutedEventArgs e)
        {
            ((AddRemoteHardwareViewModel)this.DataContext).AddHardwareAndCloseDialogAsync().IgnoreAwait();
        }

        private void CloseButton_OnClick(object sender, RoutedEventArgs e)
        {
            // This takes the first open AddHardwareDialog in the application; if none is open,
            // nothing is closed.
            var dialog = Application.Current.Windows.OfType<AddHardwareDialog>().FirstOrDefault();
            dialog?.Close();
        }
    }
}
