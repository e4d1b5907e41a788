using NationalInstruments.LicenseManagement.EngineInterface;
using NationalInstruments.LicenseManagement.UI.Models;
using NationalInstruments.LicenseManagement.UI.LocalizedResources;

namespace NationalInstruments.LicenseManagement.UI.ViewModels.NotificationPageViewModels
{
  /// <summary>
  /// NotificationPage template for the situation where a user is viewing a core trial license that is about to expire.
  /// </summary>
  internal class CoreTrialExpiringNotificationPage : CoreNotificationPageViewModelBase
  {
    /// <summary>
    /// Constructor
    /// </summary>
    public CoreTrialExpiringNotificationPage(IWizardModel model, IUserAccountService userAccountService)
      : base(model, userAccountService) { }

    /// <summary>
    /// Gets the message for the body of the notification page
    /// </summary>
    protected override string GetPageBodyMessage()
    {
      // When the demo can no longer be extended, the body shows the end date of the extended
      // trial. Otherwise it shows the initial-trial text.
      if (!CanCoreExtendDemo)
      {
        // The date is formatted with the localized expiration-date pattern.
        return string.Format(LocalizedResources.LocalizedResources.NotificationPage_ExtendedTrialExpiringBody, Model.BestCoreWizardLicenseInfo.ExpirationDate.DateTime.ToString(LocalizedResources.LocalizedResources.Global_ExpirationDateFormat));
      }
      else
      {
        return LocalizedResources.LocalizedResources.NotificationPage_InitialTrialExpiringBody;
      }
    }

    /// <summary>
    /// Gets the warning for the body of the notification page
    /// </summary>
    protected override string GetPageBodyWarning()
    {
      // This page never shows a warning.
      return string.Empty;
    }
    
    /// <summary>
    /// Gets the page title
    /// </summary>
    protected override string GetPageTitle()
    {
      // Zero available days selects the "tomorrow" title and one day its own singular title; every
      // other count uses the general title. The count is always passed as the format argument.
      switch (Model.BestCoreWizardLicenseInfo.AvailableDays)
      {
        case 0:
          return string.Format(LocalizedResources.LocalizedResources.NotificationPage_TrialExpiringTomorrowTitle, Model.BestCoreWizardLicenseInfo.AvailableDays);
        case 1:
          return string.Format(LocalizedResources.LocalizedResources.NotificationPage_TrialExpiringInOneDayTitle, Model.BestCoreWizardLicenseInfo.AvailableDays);
        default:
          return string.Format(LocalizedResources.LocalizedResources.NotificationPage_TrialExpiringTitle, Model.BestCoreWizardLicenseInfo.AvailableDays);
      }
    }
  }
}
