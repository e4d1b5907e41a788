/*
 * Backs the wizard page where a user picks license server groups to request membership in, reading
 * groups and user and computer info from the permission request model it is given. The constructor
 * subscribes to each group's property changes, so a membership status change re-raises the
 * aggregate selection property, and Dispose removes those handlers. Next goes to the custom fields
 * page when the model carries user or computer info, and otherwise submits the requests directly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using NationalInstruments.LicenseManagement.Engine;
using NationalInstruments.LicenseManagement.EngineInterface;
using NationalInstruments.LicenseManagement.UI.Common;
using NationalInstruments.LicenseManagement.UI.LocalizedResources;
using NationalInstruments.LicenseManagement.UI.Models;

namespace NationalInstruments.LicenseManagement.UI.ViewModels
{
    internal class PermissionRequestGroupsPageViewModel : PermissionRequestServerInfoPageViewModelBase
    {
        public PermissionRequestGroupsPageViewModel(IWizardModel model,
            IUserAccountService userAccountService,
            IPermissionRequestModel permissionRequestModel)
            : base(model, userAccountService, permissionRequestModel)
        {
            // Each handler added here is removed by Dispose, which walks the same model
            // collection.
            foreach (var group in PermissionRequestModel.GroupInfo)
            {
                AddPropertyChangedObserver(group);
            }
        }

        #region Commands

        /// <summary>
        /// The Edit Server button.
        /// </summary>
        public ICommand EditServerCommand => new RelayCommand(async _ =>
        {
            // While the flag is set, CanExecute is false for both commands; ConfigureAwait(true)
            // resumes on the captured UI context, so the flag and the notifications are updated
            // there.
            IsExecutingTask = true;
            var navigationParameter =
                CreateActivationPageParameters(null, typeof(VolumeLicenseServerConfigurationPageViewModel));
            await Navigator.NavigateToAsync(NavigationTarget.CoreActivationPage, navigationParameter).ConfigureAwait(true);
            IsExecutingTask = false;
            NotifyCommandPropertiesChanged();
        }, _ => !IsExecutingTask);

        #endregion

        public bool?  AreAllSelectableDisplayGroupsSelected
        {
            get
            {
                // Joined and Ineligible groups are ignored, and the distinct statuses of the rest
                // decide the result: more than one status gives null for a mixed state, and a
                // single status gives true only when it is AvailableOnServer. For example, Joined,
                // AvailableOnServer, AvailableOnServer leaves one distinct status, so the result
                // is true.
                var displayGroupStatuses = GroupInfo
                    .Where(IsSelectableGroup)
                    .Select(x => x.MembershipStatus)
                    .Distinct();
                if (displayGroupStatuses.Count() > 1)
                {
                    return null;
                }
                else
                {
                    return displayGroupStatuses.FirstOrDefault() == GroupMembershipStatus.AvailableOnServer;
                }
            }
        }

        public ICommand NextCommand => new RelayCommand(async _ =>
        {
            ShouldCleanupPermissionRequestModel = false;
            // With user or computer info, the same model is passed to the custom fields page;
            // otherwise the requests are submitted here after the error banner is hidden.
            if (HasCustomFields)
            {
                Navigator.NavigateTo(NavigationTarget.PermissionRequestCustomFieldsPage, PermissionRequestModel);
            }
            else
            {
                ErrorBanner.IsVisible = false;
                IsExecutingTask = true;
                await TrySubmitPermissionRequestsAndNavigateAsync().ConfigureAwait(true);
                IsExecutingTask = false;
                NotifyCommandPropertiesChanged();
            }
        }, _ => !IsExecutingTask);

        public bool HasCustomFields => PermissionRequestModel.UserInfo.Any() || PermissionRequestModel.ComputerInfo.Any();

        public string Title => 
            $"{LocalizedResources.LocalizedResources.PermissionRequestGroupsPage_GroupRequestTitle}" +
            $" ({PermissionRequestModel.ServerDisplayName})";

        public IEnumerable<DisplayGroup> GroupInfo => PermissionRequestModel.GroupInfo;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (var group in GroupInfo)
                {
                    group.PropertyChanged -= DisplayGroupsPropertyChanged;
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Each command getter builds a new RelayCommand, so raising these changes makes bindings
        /// fetch a fresh command whose CanExecute sees the current flag.
        /// </summary>
        protected override void NotifyCommandPropertiesChanged()
        {
            OnPropertyChanged(nameof(NextCommand));
            OnPropertyChanged(nameof(EditServerCommand));
        }

        private void AddPropertyChangedObserver(DisplayGroup group) => group.PropertyChanged += DisplayGroupsPropertyChanged;

        /// <summary>
        /// Only MembershipStatus affects the aggregate, so changes to any other group property are
        /// ignored.
        /// </summary>
        private void DisplayGroupsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(DisplayGroup.MembershipStatus))
            {
                OnPropertyChanged(nameof(AreAllSelectableDisplayGroupsSelected));
            }
        }

        private bool IsSelectableGroup(DisplayGroup group) => group.MembershipStatus != GroupMembershipStatus.Joined && group.MembershipStatus != GroupMembershipStatus.Ineligible;
    }
}
