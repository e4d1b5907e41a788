/*
 * Wraps one wizard license as a notification entry holding its display name and a localized
 * available-days text, both fixed at construction from the license's current state.
 */
using NationalInstruments.LicenseManagement.UI.LocalizedResources;

namespace NationalInstruments.LicenseManagement.UI.Common
{
    using Engine = NationalInstruments.LicenseManagement.EngineInterface.LicensingEngine;
    using WizardLicenceInfoStatus = NationalInstruments.LicenseManagement.Engine.NotificationState;

    internal class WizardLicenseInfoNotificationEntry
    {
        public WizardLicenseInfoNotificationEntry(IWizardLicenseInfo wizardLicenseInfo)
        {
            this.LicenseDisplayName = wizardLicenseInfo.LicenseDisplayName;
            // The days text is left empty when the license is Activated, when its state is
            // DemoDaysLeft, or when the day count is negative; a count of zero still gets a text.
            this.AvailableDays = wizardLicenseInfo.NotificationState == WizardLicenceInfoStatus.Activated
                                    || wizardLicenseInfo.NotificationState == WizardLicenceInfoStatus.DemoDaysLeft
                                    || wizardLicenseInfo.AvailableDays < 0
                ? string.Empty
                : GetAvailableDaysString(wizardLicenseInfo.AvailableDays);
        }

        public string LicenseDisplayName { get; }

        public string AvailableDays { get; }

        private static string GetAvailableDaysString(int availableDays)
        {
            // Exactly one day takes the singular resource; any other count, such as 5, is inserted
            // into the plural format string.
            var retVal = availableDays == 1 ? LocalizedResources.LocalizedResources.Global_OneAvailableDay 
                                            : StringUtils.Format(LocalizedResources.LocalizedResources.Global_AvailableDays, availableDays);
            return retVal;
        }
    }
}
