/*
 * Lets the user either rename the controller's host name in a text box or pick another connected
 * controller, registered to the current system, from a combo box, and reports the choice through
 * RequestedHostName. The combo box list is rebuilt from the remote systems collection at
 * construction and whenever that collection changes. The change handler is scheduled as a UI
 * activity and is unsubscribed when the dialog closes. Typing a host name or changing the combo
 * selection checks the matching option and revalidates.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.Restricted.SystemDesigner.Resources;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// Interaction logic for UpdateControllerDialog.xaml.
    /// </summary>
    internal partial class UpdateControllerDialog : BaseHostNameDialog
    {
        /// <summary>
        /// Initializes a new instance of the UpdateControllerDialog class.
        /// </summary>
        public UpdateControllerDialog(ICompositionHost host, ISystemModelContent diagramContent)
            : base(host, diagramContent)
        {
            // InitializeComponent must run first so the named controls exist before the combo box
            // and the validation controls are set up.
            InitializeComponent();

            InitializeDifferentControllerComboBox();
            RegisterDialogControls(HostNameTextBox, WarningMessageTextBlock, UpdateButton);
            AddHardwareButton.Command = ToolbarCommands.ShowAddHardwareDialog;
        }

        /// <inheritdoc cref="BaseHostNameDialog.RequestedHostName"/>
        public override string RequestedHostName
        {
            get
            {
                {
                    // With the rename option checked, the base class's text box value is returned;
                    // otherwise the combo selection, which is null when nothing is selected.
                    return ShouldDeployHostNameChange switch
                    {
                        true => base.RequestedHostName,
                        false => DifferentControllerComboBox.SelectedItem as string
                    };
                }
            }
        }

        /// <inheritdoc cref="BaseHostNameDialog.ShouldDeployHostNameChange"/>
        public override bool ShouldDeployHostNameChange => ChangeControllerHostNameOption.IsChecked ?? false;

        /// <inheritdoc cref="BaseHostNameDialog.DefaultWarningText"/>
        protected override string DefaultWarningText =>
            LocalizedStrings.UpdateControllerDialog_ChangingHostnameWillRestartMessage;

        private void InitializeDifferentControllerComboBox()
        {
            UpdateAvailableControllerHostNames();
            // Preselects the original host name so the combo box starts at the current controller.
            DifferentControllerComboBox.SelectedItem = OriginalHostName;

            // Paired with the unsubscribe in OnClosed so the collection stops calling into a
            // closed dialog.
            RemoteSystemsManager.RemoteSystems.CollectionChanged += HandleRemoteSystemsCollectionChanged;
        }

        /// <inheritdoc />
        protected override void OnClosed(EventArgs e)
        {
            RemoteSystemsManager.RemoteSystems.CollectionChanged -= HandleRemoteSystemsCollectionChanged;
            base.OnClosed(e);
        }

        private void HandleRemoteSystemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Event handlers cannot await, so the task is started and deliberately not awaited.
            AsyncHelpers.IgnoreAwait(HandleRemoteSystemsCollectionChangedAsync());
        }

        private Task HandleRemoteSystemsCollectionChangedAsync()
        {
            // The list is rebuilt through a UI activity because it assigns ItemsSource on a
            // control.
            return ScheduledActivityManager.RunUIActivityAsync("Update available controller host names in combobox.", () => UpdateAvailableControllerHostNames());
        }

        private void UpdateAvailableControllerHostNames()
        {
            // ToList takes a snapshot, so later collection changes reach the combo box only
            // through the change handler.
            DifferentControllerComboBox.ItemsSource = RemoteSystemsManager.RemoteSystems.Where(x => x.IsConnected() && x.RegistrationState == RegistrationState.RegisteredToCurrentSystem).Select(x => x.HostName).ToList();
        }

        private void Option_Checked(object sender, RoutedEventArgs e)
        {
            // Switching options changes which name RequestedHostName returns, so validation must
            // be rerun.
            UpdateValidationState();
        }

        /// <inheritdoc/>
        protected override void HostNameTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Even if this was set to false before, if the host name has been changed, activate Change host name option.
            ChangeControllerHostNameOption.IsChecked = true;
            // The option is checked before the base handler runs, so its validation sees the
            // rename option as active.
            base.HostNameTextBox_TextChanged(sender, e);
        }

        private void DifferentControllerComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Checking this option makes RequestedHostName read the combo box instead of the text
            // box.
            UseDifferentControllerOption.IsChecked = true;
            UpdateValidationState();
        }

        private void AddHardwareButton_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes the dialog with a false result.
            DialogResult = false;
        }
    }
}
