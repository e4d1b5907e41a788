/*
 * Builds the text for a notification page warning that the best core license will expire soon: the
 * title depends on the days left, the body shows the expiration date, and there is no warning
 * text. Each property reads the model's best core license info anew on every access.
 */
using System;
using NationalInstruments.LicenseManagement.UI.Models;
using NationalInstruments.LicenseManagement.EngineInterface;
using NationalInstruments.LicenseManagement.UI.Common;
using NationalInstruments.LicenseManagement.UI.LocalizedResources;

namespace NationalInstruments.LicenseManagement.UI.ViewModels.NotificationPageViewModels
{
    internal class CoreLicenseExpiringNotificationPage : CoreNotificationPageViewModelBase
    {
        public CoreLicenseExpiringNotificationPage(IWizardModel model, IUserAccountService userAccountService) : base(model, userAccountService)
        {

        }

        /// <summary>
        /// The expiration date is formatted with the localized date pattern and the licensing
        /// engine's locale, which sets how the date appears on the page.
        /// </summary>
        public override string PageBodyMessage => StringUtils.Format(LocalizedResources.LocalizedResources.NotificationPage_LicenseExpiringBody, Model.BestCoreWizardLicenseInfo.ExpirationDate.DateTime.ToString(LocalizedResources.LocalizedResources.Global_ExpirationDateFormat, LicensingEngine.Locale));

        public override string PageBodyWarning => string.Empty;

        public override string PageTitle
        {
            get
            {
                // Zero days gives the "today" title and one gives the singular title; any other
                // count, such as 5 or a negative value, uses the general title, with the count
                // passed as the argument.
                switch (Model.BestCoreWizardLicenseInfo.AvailableDays)
                {
                    case 0:
                        return StringUtils.Format(LocalizedResources.LocalizedResources.NotificationPage_LicenseExpiringTodayTitle, Model.BestCoreWizardLicenseInfo.AvailableDays);
                    case 1:
                        return StringUtils.Format(LocalizedResources.LocalizedResources.NotificationPage_LicenseExpiringInOneDayTitle, Model.BestCoreWizardLicenseInfo.AvailableDays);
                }
                return StringUtils.Format(LocalizedResources.LocalizedResources.NotificationPage_LicenseExpiringTitle, Model.BestCoreWizardLicenseInfo.AvailableDays);
            }
        }
    }
}
