/*
 * Builds the wording for a wizard notification page about a demo license nearing expiry, reading
 * the model's best core license info. The body picks one of two localized messages from
 * CanCoreExtendDemo and fills them with the expiration time and date, both formatted with the
 * engine locale. The title is chosen by the remaining day count, and no warning text is shown.
 */
using NationalInstruments.LicenseManagement.EngineInterface;
using NationalInstruments.LicenseManagement.UI.Common;
using NationalInstruments.LicenseManagement.UI.LocalizedResources;
using NationalInstruments.LicenseManagement.UI.Models;

namespace NationalInstruments.LicenseManagement.UI.ViewModels.NotificationPageViewModels
{
	/// <summary>
	/// View model representing <see cref="NationalInstruments.LicenseManagement.ServicesUI.Wizard.Pages.CoreDemoExpiringNotificationPage"/> 
	/// </summary>
	internal class CoreDemoExpiringNotificationPage : CoreNotificationPageViewModelBase
	{
		public CoreDemoExpiringNotificationPage(IWizardModel model, EngineInterface.IUserAccountService userAccountService)
			: base(model, userAccountService)
		{
		}

		/// <summary>
		/// Page body message
		/// </summary>
		public override string PageBodyMessage
		{
			get
			{
				// When CanCoreExtendDemo is true the initial-demo body is used, otherwise the
				// extended-demo body. The formatted time is passed before the date.
				return StringUtils.Format(CanCoreExtendDemo
				? LocalizedResources.LocalizedResources.NotificationPage_InitialDemoExpiringBody
				: LocalizedResources.LocalizedResources.NotificationPage_ExtendedDemoExpiringBody,
				Model.BestCoreWizardLicenseInfo.ExpirationDate.DateTime.ToString(LocalizedResources.LocalizedResources.Global_ExpirationTimeFormat, LicensingEngine.Locale),
				Model.BestCoreWizardLicenseInfo.ExpirationDate.DateTime.ToString(LocalizedResources.LocalizedResources.Global_ExpirationDateFormat, LicensingEngine.Locale));
			}
		}


		/// <summary>
		/// Page body warning
		/// </summary>
		public override string PageBodyWarning
		{
			get { return string.Empty; }
		}

		/// <summary>
		/// Page title
		/// </summary>
		public override string PageTitle
		{
			get
			{
				// For example, 0 days gives the "today" title, 1 gives the one-day title, and 5 or
				// a negative count falls to the general title.
				switch(Model.BestCoreWizardLicenseInfo.AvailableDays)
				{
					case 0:
						return StringUtils.Format(LocalizedResources.LocalizedResources.NotificationPage_DemoExpiringTodayTitle, Model.BestCoreWizardLicenseInfo.AvailableDays);
					case 1:
						return StringUtils.Format(LocalizedResources.LocalizedResources.NotificationPage_DemoExpiringInOneDayTitle, Model.BestCoreWizardLicenseInfo.AvailableDays);
					default:
						return StringUtils.Format(LocalizedResources.LocalizedResources.NotificationPage_DemoExpiringTitle, Model.BestCoreWizardLicenseInfo.AvailableDays);
				}
			}
		}
	}
}
