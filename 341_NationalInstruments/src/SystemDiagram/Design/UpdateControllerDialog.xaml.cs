/*
 * Dialog that either changes the current controller's hostname or switches to a different
 * controller. The user makes that choice with two options, and RequestedHostname returns either
 * the typed hostname or the selected combo box entry. The combo box lists connected systems
 * registered to the current system. It is refreshed as a scheduled UI activity whenever the remote
 * systems collection changes, and that subscription is removed in OnClosed. Typing a hostname or
 * choosing a controller checks the matching option automatically.
 */
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Restricted.SystemDiagram.Design;

namespace NationalInstruments.SystemDiagram.Design
{
    internal partial class UpdateControllerDialog : BaseHostnameDialog
    {
        public UpdateControllerDialog(ICompositionHost host, ISystemModelContent diagramContent, string hostname)
            : base(host, diagramContent, hostname)
        {
            InitializeComponent();
            // This call must follow InitializeComponent because it uses the combo box created
            // there.
            InitializeDifferentControllerComboBox();
            RegisterDialogControls(HostnameTextBox, WarningMessageTextBlock, UpdateButton);
            AddHardwareButton.Command = AddHardwareDialogCommands.ShowAddHardwareDialog;
        }

        public override string RequestedHostname
        {
            get
            {
                // If the change-hostname option is checked, the typed text from the base class is
                // used. Otherwise the combo box selection is used, which is null when nothing is
                // selected.
                if (ShouldDeployHostnameChange)
                {
                    return base.RequestedHostname;
                }
                else
                {
                    return DifferentControllerComboBox.SelectedItem as string;
                }
            }
        }

        /// <summary>
        /// A null (indeterminate) check state counts as false, so the dialog falls back to the
        /// different-controller path.
        /// </summary>
        public override bool ShouldDeployHostnameChange => ChangeControllerHostnameOption.IsChecked.GetValueOrDefault();

        protected override string DefaultWarningText => LocalizedStrings.UpdateControllerDialog_ChangingHostnameWillRestartMessage;

        private void InitializeDifferentControllerComboBox()
        {
            UpdateAvailableControllersHostname();
            // The original hostname is preselected so the dialog starts on the current controller.
            DifferentControllerComboBox.SelectedItem = OriginalHostname;
            // This subscription is balanced by the unsubscription in OnClosed, so the dialog is
            // not kept alive by the manager's collection.
            RemoteSystemsManager.RemoteSystems.CollectionChanged += HandleRemoteSystemsCollectionChanged;
        }

        protected override void OnClosed(EventArgs e)
        {
            RemoteSystemsManager.RemoteSystems.CollectionChanged -= HandleRemoteSystemsCollectionChanged;
            base.OnClosed(e);
        }

        private void HandleRemoteSystemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
            => AsyncHelpers.IgnoreAwait(HandleRemoteSystemsCollectionChangedAsync());

        private Task HandleRemoteSystemsCollectionChangedAsync()
            => ScheduledActivityManager.RunUIActivityAsync("Update available controller host names in combobox.", UpdateAvailableControllersHostname);

        private void UpdateAvailableControllersHostname()
        {
            var remoteSystemList = RemoteSystemsManager?.RemoteSystems;
            // If the manager or its collection is missing, the combo box keeps whatever items it
            // already has.
            if (remoteSystemList == null)
            {
                return;
            }

            // Only systems that are connected and registered to the current system are offered.
            // Assigning a new list replaces the combo box contents on every refresh.
            DifferentControllerComboBox.ItemsSource = remoteSystemList
                .Where(x => x.IsConnected() && x.RegistrationState == RegistrationState.RegisteredToCurrentSystem)
                .Select(x => x.Hostname)
                .ToList();
        }

        private void Option_Checked(object sender, RoutedEventArgs e)
        {
            UpdateValidationState();
        }

        protected override void HostnameTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The change-hostname option is checked before base validation runs, so validation
            // sees the mode that matches the edited text.
            ChangeControllerHostnameOption.IsChecked = true;
            base.HostnameTextBox_TextChanged(sender, e);
        }

        private void DifferentControllerComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Choosing a controller switches to the different-controller mode and then
            // revalidates.
            UseDifferentControllerOption.IsChecked = true;
            UpdateValidationState();
        }

        private void AddHardwareButton_Click(object sender, RoutedEventArgs e)
        {
            // The button's command opens the add-hardware dialog, and this click closes the
            // current dialog with a false result.
            DialogResult = false;
        }
    }
}
