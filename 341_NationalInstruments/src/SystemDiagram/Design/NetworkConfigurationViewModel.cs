/*
 * View model for the network settings dialog. It wraps each given interface in a page view model
 * and titles the dialog with the first interface's hardware alias. It also listens to every page
 * so that CanSave becomes true once any page reports dirty. CommitChangesAsync gathers resource
 * changes from the dirty pages into one parent descriptor. If at least one child exists, it
 * deploys them behind a spinning progress dialog and then shows the outcome.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// View model for the network configuration dialog. 
    /// </summary>
    internal class NetworkConfigurationViewModel : NotifyPropertyChangedBase
    {
        #region Constructors

        public NetworkConfigurationViewModel(IEnumerable<ISystemModelContent> networkInterfaces)
        {
            // At least one interface is required, because First throws on an empty sequence here
            // and again when choosing SelectedPage.
            Pages = networkInterfaces.Select(nic => new NetworkInterfaceViewModel(nic)).ToArray();
            Hostname = GetContentNameForTitle(networkInterfaces.First());

            foreach (var page in Pages)
            {
                // Subscribing lets any page's change to IsDirty turn on CanSave.
                page.PropertyChanged += Page_PropertyChanged;
            }

            // The first page starts selected; the setter raises change notification through
            // SetPropertyValue.
            SelectedPage = Pages.First();
        }
        
        #endregion

        #region Properties

        /// <summary>
        /// Gets the collection of sub-view models to display.
        /// </summary>
        public IReadOnlyCollection<NetworkInterfaceViewModel> Pages { get; }

        /// <summary>
        /// Gets or sets the selection view model.
        /// </summary>
        public NetworkInterfaceViewModel SelectedPage
        {
            get => _selectedPage;
            set => SetPropertyValue(ref _selectedPage, value);
        }

        /// <summary>
        /// Gets or sets whether the model is valid for saving.
        /// </summary>
        public bool CanSave
        {
            get => _canSave;
            set => SetPropertyValue(ref _canSave, value);
        }
        
        public string Hostname { get; }
        
        /// <summary>
        /// Set to true by the dialog's OK handler and to false by Cancel.
        /// </summary>
        public bool DialogResult { get; set; }
        
        private NetworkInterfaceViewModel _selectedPage;
        private bool _canSave;
        #endregion

        #region Methods
        
        internal virtual Task CommitChangesAsync(DocumentEditSite? editSite)
        {
            // Nothing is deployed until some page has reported dirty.
            if (!CanSave)
            {
                return AsyncHelpers.CompletedTask;
            }

            var hasChanges = false;
            // The parent descriptor has mode None and acts as a container for the per-page child
            // descriptors.
            var descriptorBuilder = ResourceChangeDescriptor.CreateBuilder().WithMode(ResourceChangeMode.None);
            foreach (var page in Pages.Where(p => p.IsDirty))
            {
                var childModifyDescriptor = page.GetResourceChanges();
                // A dirty page may return null, which adds nothing; with two dirty pages where one
                // returns null, the built descriptor has one child and hasChanges is true.
                if (childModifyDescriptor != null)
                {
                    descriptorBuilder.WithChild(childModifyDescriptor);
                    hasChanges = true;
                }
            }

            // When no child was added, an already-completed task is returned and no deployment
            // starts.
            return hasChanges ? DeployNetworkResourceChangesAsync(descriptorBuilder.Build(), editSite) : AsyncHelpers.CompletedTask;
        }

        private void Page_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var page = ((NetworkInterfaceViewModel)sender);
            // Only a change to dirty sets CanSave, and a page becoming clean again leaves it true.
            if (e.PropertyName == nameof(NetworkInterfaceViewModel.IsDirty) && page.IsDirty)
            {
                CanSave = true;
            }
        }

        private static string GetContentNameForTitle(ISystemModelContent discoveredInterface)
        {
            HardwareAliasService aliasService = discoveredInterface.QueryService<HardwareAliasService>().FirstOrDefault();
            // A missing alias service, or a null alias, gives an empty hostname in every caption
            // built from it.
            return aliasService?.GetHardwareAliasValue(discoveredInterface) ?? string.Empty;
        }

        private async Task DeployNetworkResourceChangesAsync(ResourceChangeDescriptor descriptor, DocumentEditSite? site)
        {
            // The descriptor has at least one child here because this method is called only when
            // hasChanges is true; that first child's content decides how deployment proceeds.
            var firstChild = descriptor.Children.First().Content;
            // Content that is not rooted gets tracking info for a disconnected failure instead of
            // starting a deployment.
            OperationTrackingInfo trackingInfo = firstChild.IsRooted() ?
                DeploymentManagerUtilities.BeginDeployResourceChanges(firstChild, descriptor, ResourceDependencyMode.IncludeDependencies) :
                DeploymentManagerUtilities.CreateDisconnectedFailureTrackingInfo(firstChild);
            // The using declaration disposes progressInfo when the method ends, after any result
            // has been shown.
            using var progressInfo = new ResourceChangeDeploymentProgressInfo(trackingInfo);

            progressInfo.ProgressCaption = string.Format(CultureInfo.CurrentCulture, Restricted.SystemDesigner.Resources.LocalizedStrings.NetworkInterfaceCommands_ApplyNetworkSettingsProgressDialogTitle, Hostname);
            progressInfo.ProgressMessage = string.Format(CultureInfo.CurrentCulture, Restricted.SystemDesigner.Resources.LocalizedStrings.OperationInProgressMessage, Restricted.SystemDesigner.Resources.LocalizedStrings.NetworkInterfaceCommands_ApplyNetworkSettingsInProgressMessage);
            progressInfo.SuccessCaption = string.Format(CultureInfo.CurrentCulture, Restricted.SystemDesigner.Resources.LocalizedStrings.NetworkInterfaceCommands_ApplyNetworkSettingsSuccessDialogTitle, Hostname);
            progressInfo.SuccessMessage = Restricted.SystemDesigner.Resources.LocalizedStrings.SystemDiagramCommands_UpdatingPropertiesSuccessMessage;
            progressInfo.FailureCaption = string.Format(CultureInfo.CurrentCulture, Restricted.SystemDesigner.Resources.LocalizedStrings.NetworkInterfaceCommands_ApplyNetworkSettingsFailureDialogTitle, Hostname);
            progressInfo.FailureMessage = Restricted.SystemDesigner.Resources.LocalizedStrings.SystemDiagramCommands_UpdatePropertiesFailureMessage;
            progressInfo.EditSite = site;

            await OperationProgressUtilities.ShowSpinningProgressAsync(progressInfo);
            // This check runs after the spinner completes and before ShowOperationResultIfNeeded,
            // so if it throws, no result dialog follows.
            progressInfo.ThrowIfUnauthorized();
            OperationProgressUtilities.ShowOperationResultIfNeeded(progressInfo);
        }

        #endregion
    }
}
