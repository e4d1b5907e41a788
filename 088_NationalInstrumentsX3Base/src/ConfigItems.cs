using System.ComponentModel.Composition;


namespace NationalInstruments.X3.Base
{
    /// <summary>
    /// This instance is exported for the root catalog, and the shared ConfigItemsManager is
    /// supplied by import.
    /// </summary>
    [PartMetadata("ForRootCatalog", null)]
    [Export(typeof(ConfigItems))]
    public class ConfigItems
    {
        /// <summary>
        /// Gets or sets the configuration item manager.
        /// </summary>
        [Import]
        public ConfigItemsManager ConfigItemsManager { get; set; }


        /// <summary>
        /// Gets the Locale.
        /// </summary>
        public string Locale
        {
            get
            {
                // Every property here follows the same rule: a null or empty value in Config falls
                // back to SafeConfig. A deliberately blank entry can therefore never override the
                // fallback. Both Config and SafeConfig must be non-null before any getter is read.
                return string.IsNullOrEmpty(ConfigItemsManager.Config.Locale)? ConfigItemsManager.SafeConfig.Locale : ConfigItemsManager.Config.Locale;
            }

        }


        /// <summary>
        /// Gets the Software Latest Version.
        /// </summary>
        public string SoftwareLatestVersion
        {
            get
            {
                // The value is returned as text, and no comparison with the running version is
                // made here.
                return string.IsNullOrEmpty(ConfigItemsManager.Config.SoftwareLatestVersion) ? ConfigItemsManager.SafeConfig.SoftwareLatestVersion : ConfigItemsManager.Config.SoftwareLatestVersion;
            }
        }


        /// <summary>
        /// Gets the Software Update URL.
        /// </summary>
        public string SoftwareUpdateURL
        {
            get
            {
                return string.IsNullOrEmpty(ConfigItemsManager.Config.SoftwareUpdateURL) ? ConfigItemsManager.SafeConfig.SoftwareUpdateURL : ConfigItemsManager.Config.SoftwareUpdateURL;
            }
        }


        /// <summary>
        /// Gets the Firmware Latest Version.
        /// </summary>
        public string FirmwareLatestVersion
        {
            get
            {
                return string.IsNullOrEmpty(ConfigItemsManager.Config.FirmwareLatestVersion) ? ConfigItemsManager.SafeConfig.FirmwareLatestVersion : ConfigItemsManager.Config.FirmwareLatestVersion;
            }
        }


        /// <summary>
        /// Gets the Firmware Update URL.
        /// </summary>
        public string FirmwareUpdateURL
        {
            get
            {
                return string.IsNullOrEmpty(ConfigItemsManager.Config.FirmwareUpdateURL) ? ConfigItemsManager.SafeConfig.FirmwareUpdateURL : ConfigItemsManager.Config.FirmwareUpdateURL;
            }
        }


        /// <summary>
        /// Gets the Minimum Version.
        /// </summary>
        public string MinimumVersion
        {
            get
            {
                return string.IsNullOrEmpty(ConfigItemsManager.Config.MinimumVersion) ? ConfigItemsManager.SafeConfig.MinimumVersion : ConfigItemsManager.Config.MinimumVersion;
            }
        }


        /// <summary>
        /// Gets the Kill Switch.
        /// </summary>
        public string KillSwitch
        {
            get
            {
                // The kill switch setting stays a string; interpreting it is left to the caller.
                return string.IsNullOrEmpty(ConfigItemsManager.Config.KillSwitch) ? ConfigItemsManager.SafeConfig.KillSwitch : ConfigItemsManager.Config.KillSwitch;
            }
        }


        /// <summary>
        /// Gets the Minimum Version Messaging Text.
        /// </summary>
        public string MinimumVersionText
        {
            get
            {
                return string.IsNullOrEmpty(ConfigItemsManager.Config.MinimumVersionText) ? ConfigItemsManager.SafeConfig.MinimumVersionText : ConfigItemsManager.Config.MinimumVersionText;
            }
        }


        /// <summary>
        /// Gets the Kill Switch Messaging Text.
        /// </summary>
        public string KillSwitchText
        {
            get
            {
                return string.IsNullOrEmpty(ConfigItemsManager.Config.KillSwitchText) ? ConfigItemsManager.SafeConfig.KillSwitchText : ConfigItemsManager.Config.KillSwitchText;
            }
        }


        /// <summary>
        /// Gets the What's New Window Title.
        /// </summary>
        public string WhatsNewTitle
        {
            get
            {
                return string.IsNullOrEmpty(ConfigItemsManager.Config.WhatsNewTitle) ? ConfigItemsManager.SafeConfig.WhatsNewTitle : ConfigItemsManager.Config.WhatsNewTitle;
            }
        }

        /// <summary>
        /// Gets the Software Version for the What's New Window.
        /// </summary>
        public string WhatsNewUpdateVersion
        {
            get
            {
                return string.IsNullOrEmpty(ConfigItemsManager.Config.WhatsNewUpdateVersion) ? ConfigItemsManager.SafeConfig.WhatsNewUpdateVersion : ConfigItemsManager.Config.WhatsNewUpdateVersion;
            }
        }


        /// <summary>
        /// Gets the Messaging to the 'Don't Show Again' button in the What's New Window.
        /// </summary>
        public string WhatsNewDontShowAgainText
        {
            get
            {
                return string.IsNullOrEmpty(ConfigItemsManager.Config.WhatsNewDontShowAgainText) ? ConfigItemsManager.SafeConfig.WhatsNewDontShowAgainText : ConfigItemsManager.Config.WhatsNewDontShowAgainText;
            }
        }


        /// <summary>
        /// Gets the What's New URL.
        /// </summary>
        public string WhatsNewURL
        {
            get
            {
                return string.IsNullOrEmpty(ConfigItemsManager.Config.WhatsNewURL) ? ConfigItemsManager.SafeConfig.WhatsNewURL : ConfigItemsManager.Config.WhatsNewURL;
            }
        }


        /// <summary>
        /// Gets the Show Teacher Only
        /// </summary>
        public string WhatsNewShowTeacherOnly
        {
            get
            {
                // This is a string flag as well, and an empty setting yields the SafeConfig value
                // rather than false.
                return string.IsNullOrEmpty(ConfigItemsManager.Config.WhatsNewShowTeacherOnly) ? ConfigItemsManager.SafeConfig.WhatsNewShowTeacherOnly : ConfigItemsManager.Config.WhatsNewShowTeacherOnly;
            }
        }


        /// <summary>
        /// Gets the Help Contents URL.
        /// </summary>
        public string HelpContents
        {
            get
            {
                return string.IsNullOrEmpty(ConfigItemsManager.Config.HelpContents) ? ConfigItemsManager.SafeConfig.HelpContents : ConfigItemsManager.Config.HelpContents;
            }
        }


        /// <summary>
        /// Gets the Help Support URL.
        /// </summary>
        public string HelpSupport
        {
            get
            {
                return string.IsNullOrEmpty(ConfigItemsManager.Config.HelpSupport) ? ConfigItemsManager.SafeConfig.HelpSupport : ConfigItemsManager.Config.HelpSupport;
            }
        }


        /// <summary>
        /// Gets the User Guide URL.
        /// </summary>
        public string UserGuideURL
        {
            get
            {
                return string.IsNullOrEmpty(ConfigItemsManager.Config.UserGuideURL) ? ConfigItemsManager.SafeConfig.UserGuideURL : ConfigItemsManager.Config.UserGuideURL;
            }
        }


        /// <summary>
        /// Gets the Cookie Policy URL.
        /// </summary>
        public string CookiePolicy
        {
            get
            {
                return string.IsNullOrEmpty(ConfigItemsManager.Config.CookiePolicy) ? ConfigItemsManager.SafeConfig.CookiePolicy : ConfigItemsManager.Config.CookiePolicy;
            }
        }


        /// <summary>
        /// Gets the Privacy Policy URL.
        /// </summary>
        public string PrivacyPolicy
        {
            get
            {
                return string.IsNullOrEmpty(ConfigItemsManager.Config.PrivacyPolicy) ? ConfigItemsManager.SafeConfig.PrivacyPolicy : ConfigItemsManager.Config.PrivacyPolicy;
            }
        }


        /// <summary>
        /// Gets the Community Share URL.
        /// </summary>
        public string CommunityShareURL
        {
            get
            {
                return string.IsNullOrEmpty(ConfigItemsManager.Config.CommunityShareURL) ? ConfigItemsManager.SafeConfig.CommunityShareURL : ConfigItemsManager.Config.CommunityShareURL;
            }
        }


        /// <summary>
        /// Gets the Give Feedback URL.
        /// </summary>
        public string GiveFeedbackURL
        {
            get
            {
                return string.IsNullOrEmpty(ConfigItemsManager.Config.GiveFeedbackURL) ? ConfigItemsManager.SafeConfig.GiveFeedbackURL : ConfigItemsManager.Config.GiveFeedbackURL;
            }
        }

    }
}
