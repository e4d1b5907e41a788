/*
 * Turns a WizardLicenseInfo into the two strings a notification list shows: the license name and a
 * localized days-available text, left empty when activation is needed, the state is LicenseCost,
 * or the day count is negative.
 */
using NationalInstruments.LicenseManagement.UI.LocalizedResources;

namespace NationalInstruments.LicenseManagement.UI.Common
{
    internal class WizardLicenseInfoNotificaitonEntry
    {
        public WizardLicenseInfoNotificaitonEntry(WizardLicenseInfo wizardLicenseInfo)
        {
            LicenseDisplayName = wizardLicenseInfo.LicenseDisplayName;
            AvailableDays = wizardLicenseInfo.NotificationState == Engine.NotificationState.ActivationNeeded || wizardLicenseInfo.NotificationState == Engine.NotificationState.LicenseCost || wizardLicenseInfo.AvailableDays < 0
                ? string.Empty
                : GetAvailableDaysString(wizardLicenseInfo.AvailableDays);
        }

        public string LicenseDisplayName { get; }
        public string AvailableDays { get; }

        private string GetAvailableDaysString(int availableDays)
        {
            // Exactly one day uses its own resource, so 1 never goes through the format; 0 or 5
            // get the formatted text.
            if (availableDays == 1)
            {
                return LocalizedResources.LocalizedResources.Global_OneAvailableDay;
            }
            return string.Format(LocalizedResources.LocalizedResources.Global_AvailableDays, availableDays);
        }
    }
}
