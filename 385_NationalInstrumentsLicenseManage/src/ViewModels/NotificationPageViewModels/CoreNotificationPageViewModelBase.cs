// The base of the notification pages about the core licence, which no part holds: the pages give their texts
// either as the properties or through the Get methods.
using NationalInstruments.LicenseManagement.EngineInterface;
using NationalInstruments.LicenseManagement.UI.Models;

namespace NationalInstruments.LicenseManagement.UI.ViewModels.NotificationPageViewModels
{
    internal abstract class CoreNotificationPageViewModelBase : NotificationPageViewModelBase
    {
        protected CoreNotificationPageViewModelBase(IWizardModel model, IUserAccountService userAccountService)
            : base(model, userAccountService)
        {
        }

        public override string PageTitle => GetPageTitle();

        public override string PageBodyMessage => GetPageBodyMessage();

        public override string PageBodyWarning => GetPageBodyWarning();

        /// <summary>Whether the core licence's evaluation can still be extended.</summary>
        protected bool CanCoreExtendDemo => Model.BestCoreWizardLicenseInfo?.DemoInfo?.CanExtendDemo ?? false;

        protected virtual string GetPageTitle() => string.Empty;

        protected virtual string GetPageBodyMessage() => string.Empty;

        protected virtual string GetPageBodyWarning() => string.Empty;
    }
}
