/*
 * Builds a flat, settable set of configuration strings from one XML document. The constructor
 * reads the locale from config/defaults/locale. Every other setting is read by key from the
 * children of config/app-specifics, which ConfigItemsUtility first turns into a dictionary.
 * LegoWebConfigManager parses both downloaded and default files into this type and then checks the
 * locale it finds.
 */
using System.Xml.Linq;
using NationalInstruments.X3.Shared;


namespace NationalInstruments.X3.Base
{
    public class LegoAppConfig : ILegoAppConfig
    {
        public string Locale { get; set; }
        public string SoftwareLatestVersion { get; set; }
        public string SoftwareUpdateURL { get; set; }
        public string FirmwareLatestVersion { get; set; }
        public string FirmwareUpdateURL { get; set; }
        public string MinimumVersion { get; set; }
        public string KillSwitch { get; set; }
        public string MinimumVersionText { get; set; }
        public string KillSwitchText { get; set; }
        public string WhatsNewTitle { get; set; }
        public string WhatsNewUpdateVersion { get; set; }
        public string WhatsNewDontShowAgainText { get; set; }
        public string WhatsNewURL { get; set; }
        public string WhatsNewShowTeacherOnly { get; set; }
        public string HelpContents { get; set; }
        public string CookiePolicy { get; set; }
        public string PrivacyPolicy { get; set; }
        public string CommunityShareURL { get; set; }
        public string GiveFeedbackURL { get; set; }

        /// <summary>
        /// Requires a root element named config that holds app-specifics and defaults/locale. If
        /// any of these is absent, a chained Element call returns null and the next member access
        /// throws NullReferenceException.
        /// </summary>
        public LegoAppConfig(XDocument xDocument)
        {
            // The dictionary is built once, and every GetItemForKey call below reads from it
            // instead of walking the XML again.
            var appSpecifics = ConfigItemsUtility.CreateDictionaryFromXElementKeyValuePairs(xDocument.Element("config").Element("app-specifics").Elements());

            Locale = xDocument.Element("config").Element("defaults").Element("locale").Value;

            // Keys are spelled as in the XML and can differ from the property names. For example,
            // whatsNewTeacherOnly feeds WhatsNewShowTeacherOnly, helpcontents is all lower case,
            // and share and feedback feed the two community URLs.
            SoftwareLatestVersion = ConfigItemsUtility.GetItemForKey("availableAppVersion", appSpecifics);
            SoftwareUpdateURL = ConfigItemsUtility.GetItemForKey("appUpdateURL", appSpecifics);
            FirmwareLatestVersion = ConfigItemsUtility.GetItemForKey("availableFirmwareVersion", appSpecifics);
            FirmwareUpdateURL = ConfigItemsUtility.GetItemForKey("firmwareUpdateURL", appSpecifics);
            MinimumVersion = ConfigItemsUtility.GetItemForKey("minimumVersion", appSpecifics);
            KillSwitch = ConfigItemsUtility.GetItemForKey("killSwitch", appSpecifics);
            MinimumVersionText = ConfigItemsUtility.GetItemForKey("minimumVersionText", appSpecifics);
            KillSwitchText = ConfigItemsUtility.GetItemForKey("killSwitchText", appSpecifics);

            WhatsNewTitle = ConfigItemsUtility.GetItemForKey("whatsNewTitle", appSpecifics);
            WhatsNewUpdateVersion = ConfigItemsUtility.GetItemForKey("whatsNewUpdateVersion", appSpecifics);
            WhatsNewDontShowAgainText = ConfigItemsUtility.GetItemForKey("whatsNewDontShowAgainText", appSpecifics);
            WhatsNewURL = ConfigItemsUtility.GetItemForKey("whatsNewURL", appSpecifics);
            WhatsNewShowTeacherOnly = ConfigItemsUtility.GetItemForKey("whatsNewTeacherOnly", appSpecifics);

            HelpContents = ConfigItemsUtility.GetItemForKey("helpcontents", appSpecifics);

            CookiePolicy = ConfigItemsUtility.GetItemForKey("cookiePolicy", appSpecifics);
            PrivacyPolicy = ConfigItemsUtility.GetItemForKey("privacyPolicy", appSpecifics);

            CommunityShareURL = ConfigItemsUtility.GetItemForKey("share", appSpecifics);
            GiveFeedbackURL = ConfigItemsUtility.GetItemForKey("feedback", appSpecifics);
        }
    }
}
