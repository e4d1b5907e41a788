/*
 * Declares the read-only set of string settings the app reads from its web configuration.
 * LegoAppConfig fills them from an XML document, and SafeLegoAppConfig answers each one by falling
 * back from a primary implementation to a secondary one.
 */
namespace NationalInstruments.X3.Base
{
    public interface ILegoAppConfig
    {
        string Locale { get; }
        string SoftwareLatestVersion { get; }
        string SoftwareUpdateURL { get; }
        string FirmwareLatestVersion { get; }
        string FirmwareUpdateURL { get; }
        string MinimumVersion { get; }
        string KillSwitch { get; }
        string MinimumVersionText { get; }
        string KillSwitchText { get; }
        string WhatsNewTitle { get; }
        string WhatsNewUpdateVersion { get; }
        string WhatsNewDontShowAgainText { get; }
        string WhatsNewURL { get; }
        string WhatsNewShowTeacherOnly { get; }
        string HelpContents { get; }
        string CookiePolicy { get; }
        string PrivacyPolicy { get; }
        string CommunityShareURL { get; }
        string GiveFeedbackURL { get; }
    }
}
