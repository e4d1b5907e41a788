using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>Represents the view model for a network configuration dialog.</summary>
    internal class NetworkConfigurationDialogViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// HRESULT-style status code compared against the deployment result; unchecked is needed
        /// because the hex value exceeds Int32.MaxValue and is reinterpreted as a negative number.
        /// </summary>
        internal const Int32 UnauthorizedAccessErrorCode = unchecked((Int32)0x8004037D);
        private NetworkConfigurationPageViewModel _selectedPage;
        private Boolean _canSave;

        /// <summary>
        /// Constructor for the NetworkConfigurationDialogViewModel.
        /// </summary>
        /// <param name="networkInterfaces">A collection of network interface nodes</param>
        public NetworkConfigurationDialogViewModel(IEnumerable<ISystemModelContent> networkInterfaces)
        {
            // One page per interface, materialized once so the same instances get subscribed below
            // and are later queried for changes; an empty sequence makes First() below throw.
            Pages = networkInterfaces.Select(nic => new NetworkInterfaceViewModel(nic)).ToArray();
            // The hostname is resolved from the first interface only, so all interfaces passed in
            // are assumed to belong to the same target.
            this.Hostname = GetHostname(networkInterfaces.First());
            foreach (var page in Pages)
            {
                // Subscribing before setting SelectedPage lets any later edit on any page enable
                // saving.
                page.PropertyChanged += this.Page_PropertyChanged;
            }
            this.SelectedPage = Pages.First();
        }

        /// <summary>Gets pages collection.</summary>
        public IReadOnlyCollection<NetworkConfigurationPageViewModel> Pages { get; }

        /// <summary>Gets or sets the selected page.</summary>
        public NetworkConfigurationPageViewModel SelectedPage
        {
            get => _selectedPage;
            set => SetPropertyValue(ref _selectedPage, value);
        }

        /// <summary>
        /// Gets or sets whether or not the network configuration dialog
        /// can commit its changes.
        /// </summary>
        public Boolean CanSave
        {
            get => _canSave;
            set => SetPropertyValue(ref _canSave, value);
        }

        /// <summary>
        /// Gets the hostname of the target machine whose network configuration
        /// is being managed.
        /// </summary>
        public String Hostname { get; }

        /// <summary>
        /// Gets or sets whether or not the dialog completed sucessfully.
        /// </summary>
        public bool DialogResult { get; set; }

        /// <inheritdoc/>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Commits any changes to the network configuration
        /// </summary>
        /// <param name="editSite">The document edit site.</param>
        internal virtual Task CommitChangesAsync(DocumentEditSite editSite)
        {
            // Nothing is deployed until some page has reported a dirty state, even if pages were
            // edited back to their original values.
            if (!CanSave)
            {
                return AsyncHelpers.CompletedTask;
            }

            var isAnyPageDirty = false;
            // The root descriptor carries no change of its own (mode None); it only groups the
            // per-page children.
            var builder = ResourceChangeDescriptor.CreateBuilder().WithMode(ResourceChangeMode.None);

            foreach (var page in Pages.Where(p => p.IsDirty))
            {
                var pageBuilder = page.GetResourceChanges();
                // A dirty page may still yield no builder; such pages are skipped and do not count
                // toward deploying.
                if (pageBuilder != null)
                {
                    builder.WithChild(pageBuilder);
                    isAnyPageDirty = true;
                }
            }

            if (isAnyPageDirty)
            {
                return DeployNetworkResourceChangesAsync(builder.Build(), editSite);
            }

            return AsyncHelpers.CompletedTask;
        }

        private void Page_PropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            var viewModel = (NetworkConfigurationPageViewModel)sender;
            // CanSave only ever turns on here; a page becoming clean again never turns it off.
            if (e.PropertyName == nameof(viewModel.IsDirty) && viewModel.IsDirty)
            {
                CanSave = true;
            }
        }

        private static String GetHostname(ISystemModelContent discoveredInterface)
        {
            // The configuration dialog should only be shown for discovered nodes, but there is a slim chance
            // that the discovered network interface is actually the system controller itself.
            var discoveredHardware = (IDiscoveredHardwareCollection)(discoveredInterface.Curator.Host).GetSharedExportedValue<IDiscoveryCatalog>();
            // The controller's alias is used only when the interface belongs to a remote system,
            // not the local controller.
            var system = DiscoveredHardwareCollection.GetControllerOfSystem(discoveredHardware, discoveredInterface);
            if ((system != null) && !DiscoveryUtilities.IsLocalSystemController(system) && system.TryGetValue<String>(DiscoverySymbols.HardwareAlias, out var hardwareAlias))
            {
                return hardwareAlias;
            }

            // There are network configuration dialogs that are not associated with hardware, such as VMs and Linux RT, in
            // which case we defer to the ConnectionHostname symbol. Unfortunately that symbol is generally not set on
            // the nodes themselves, but occasionally you can find a parent connection node that has the symbol set.
            var ancestorConnectionNode = discoveredInterface.AncestorContent.FirstOrDefault(c => c.IsValueSet(DiscoverySymbols.ConnectionHostname));
            // Nearest ancestor first, so the closest node carrying ConnectionHostname wins.
            if (ancestorConnectionNode != null)
            {
                return ancestorConnectionNode.GetValue<String>(DiscoverySymbols.ConnectionHostname);
            }

            // All network interfaces should have at least one (often two) ancestor nodes that contain the ConnectionHostname symbol;
            // so this should never resolve to empty. If it ever does, then something is wrong with the discovered resource presentation
            // or the user is trying to configure something that is not discovered.
            return String.Empty;
        }

        private async Task DeployNetworkResourceChangesAsync(ResourceChangeDescriptor descriptor, DocumentEditSite site)
        {
            // The first child's content represents the whole deployment; tracking and the
            // disconnected check both use it.
            var resource = descriptor.Children.First().Content;

            // An unrooted resource is not deployed; a failure tracking result is created so the
            // same dialogs report it.
            var opTrackingInfo = resource.IsRooted()
                ? DeploymentManagerUtilities.BeginDeployResourceChanges(resource, descriptor, ResourceDependencyMode.IncludeDependencies)
                : DeploymentManagerUtilities.CreateDisconnectedFailureTrackingInfo(resource);

            // progressInfo is disposed even when the unauthorized exception below is thrown.
            using (var progressInfo = new ResourceChangeDeploymentProgressInfo(opTrackingInfo))
            {
                progressInfo.ProgressCaption = String.Format(CultureInfo.CurrentCulture, LocalizedStrings.NetworkInterfaceCommands_ApplyNetworkSettingsProgressDialogTitle, Hostname);
                progressInfo.ProgressMessage = String.Format(CultureInfo.CurrentCulture, LocalizedStrings.OperationInProgressMessage, LocalizedStrings.NetworkInterfaceCommands_ApplyNetworkSettingsInProgressMessage);
                progressInfo.SuccessCaption = String.Format(CultureInfo.CurrentCulture, LocalizedStrings.NetworkInterfaceCommands_ApplyNetworkSettingsSuccessDialogTitle, Hostname);
                progressInfo.SuccessMessage = LocalizedStrings.SystemDiagramCommands_UpdatingPropertiesSuccessMessage;
                progressInfo.FailureCaption = String.Format(CultureInfo.CurrentCulture, LocalizedStrings.NetworkInterfaceCommands_ApplyNetworkSettingsFailureDialogTitle, Hostname);
                progressInfo.FailureMessage = LocalizedStrings.SystemDiagramCommands_UpdatePropertiesFailureMessage;
                progressInfo.EditSite = site;
                await OperationProgressUtilities.ShowSpinningProgressAsync(progressInfo);

                // UnauthorizedAccessException is thrown by the Editor/applications when the user is unauthorized to change network settings.
                // We need to return the exception, because this is not unhandled.
                // Sending progressInfo.Result.Exception to ShowOperationResultIfNeeded will thrown an error dialog.
                if (progressInfo.GetImmediateResult()?.StatusCode == UnauthorizedAccessErrorCode)
                {
                    throw new UnauthorizedAccessException();
                }

                // Shows the success or failure dialog depending on the outcome captured by
                // progressInfo.
                OperationProgressUtilities.ShowOperationResultIfNeeded(progressInfo);
            }
        }

        private Boolean SetPropertyValue<T>(ref T member, T value, [CallerMemberName] String propertyName = null)
        {
            // Equal values raise no PropertyChanged, so re-selecting the same page or re-setting
            // CanSave is silent.
            if (EqualityComparer<T>.Default.Equals(member, value))
            {
                return false;
            }

            member = value;
            NotifyPropertyChanged(propertyName);
            return true;
        }

        private void NotifyPropertyChanged([CallerMemberName] String name = null) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
    }
}
