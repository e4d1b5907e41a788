// The pages that ask a licence server for permission, which no part holds: their base, and the page of the
// server's custom fields, with the members the pages and views call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.LicenseManagement.EngineInterface;
using NationalInstruments.LicenseManagement.UI.Common;
using NationalInstruments.LicenseManagement.UI.Models;

namespace NationalInstruments.LicenseManagement.UI.ViewModels
{
    public enum CustomFieldsKind
    {
        UserInfo,
        ComputerInfo,
    }

    internal abstract class PermissionRequestServerInfoPageViewModelBase : WizardPageViewModelBase
    {
        protected PermissionRequestServerInfoPageViewModelBase(IWizardModel model, IUserAccountService userAccountService, IPermissionRequestModel permissionRequestModel)
            : base(model, userAccountService, true)
        {
            PermissionRequestModel = permissionRequestModel;
        }

        public ErrorBannerViewModel ErrorBanner { get; } = new ErrorBannerViewModel();

        /// <summary>The request and its server connection; they go with the page unless it hands them on to the next one.</summary>
        protected IPermissionRequestModel PermissionRequestModel { get; }

        protected bool ShouldCleanupPermissionRequestModel { get; set; } = true;

        /// <summary>The parameter of the core activation page: its heading, and the activation page to show.</summary>
        protected static Tuple<string, Type> CreateActivationPageParameters(string title, Type activationPageViewModelType)
        {
            return new Tuple<string, Type>(title, activationPageViewModelType);
        }

        /// <summary>Sends the request; the page moves on once the server took it, and shows the error when it didn't.</summary>
        protected async Task TrySubmitPermissionRequestsAndNavigateAsync()
        {
            await PermissionRequestModel.TrySubmitPermissionRequestsAsync().ConfigureAwait(true);
            if (PermissionRequestModel.RequestSubmitted)
            {
                ShouldCleanupPermissionRequestModel = false;
                Navigator.NavigateTo(NavigationTarget.PermissionRequestSubmittedPage, PermissionRequestModel);
            }
            else
            {
                ErrorBanner.Show(LocalizedResources.LocalizedResources.PermissionRequest_AllPages_RequestSubmissionError, false, null);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && ShouldCleanupPermissionRequestModel)
            {
                PermissionRequestModel.Dispose();
            }

            base.Dispose(disposing);
        }
    }

    /// <summary>The page where the user fills in the fields the server asks of the user or the computer.</summary>
    internal class CustomFieldsForPermissionRequestWizardSharedProperties : PermissionRequestServerInfoPageViewModelBase
    {
        public CustomFieldsForPermissionRequestWizardSharedProperties(IWizardModel model, IUserAccountService userAccountService, IPermissionRequestModel permissionRequestModel)
            : base(model, userAccountService, permissionRequestModel)
        {
        }

        public IList<ICustomField> UserInfo => PermissionRequestModel.UserInfo.ToList();

        public IList<ICustomField> ComputerInfo => PermissionRequestModel.ComputerInfo.ToList();

        public CustomFieldsKind CustomFieldsKind { get; set; }
    }
}
