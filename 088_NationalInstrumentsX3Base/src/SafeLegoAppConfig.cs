/*
 * Merges two configurations setting by setting. Each property returns the primary value unless it
 * is null or empty, and otherwise the fallback. The primary may be null and is then skipped, while
 * the secondary is read directly. For the minimum-version and kill-switch values and their texts,
 * the fallback is whatever PreferencesHelper.GetPreference returns for a named preference, given
 * the secondary value as its last argument. Every other setting falls back straight to the
 * secondary config.
 */
using NationalInstruments.Core;

namespace NationalInstruments.X3.Base
{
    public class SafeLegoAppConfig : ILegoAppConfig
    {
        /// <summary>
        /// In LegoWebConfigManager this is the downloaded config, which is null when none has been
        /// loaded.
        /// </summary>
        private ILegoAppConfig _primaryConfig;
        /// <summary>
        /// Every getter reads a property of this config, so a null value here makes each getter
        /// throw NullReferenceException.
        /// </summary>
        private ILegoAppConfig _secondaryConfig;

        public SafeLegoAppConfig(ILegoAppConfig primaryConfig, ILegoAppConfig secondaryConfig)
        {
            _primaryConfig = primaryConfig;
            _secondaryConfig = secondaryConfig;
        }

        /// <summary>
        /// Only the primary is tested, and the secondary is returned as it is, even if empty. For
        /// example, primary "" with secondary "x" gives "x", primary "y" gives "y", and primary ""
        /// with a null secondary gives null.
        /// </summary>
        private string AvailableSetting(string primary, string secondary)
        {
            //return the first non-null, non-empty value or return null
            if (string.IsNullOrEmpty(primary))
                return secondary;
            return primary;
        }

        public string Locale
        {
            get
            {
                // The null check on _primaryConfig lets the manager pass no downloaded config and
                // still get the default locale.
                return AvailableSetting(_primaryConfig == null ? null : _primaryConfig.Locale, _secondaryConfig.Locale);
            }
        }

        public string SoftwareLatestVersion
        {
            get
            {
                return AvailableSetting(_primaryConfig == null ? null : _primaryConfig.SoftwareLatestVersion, _secondaryConfig.SoftwareLatestVersion);
            }
        }

        public string SoftwareUpdateURL
        {
            get
            {
                return AvailableSetting(_primaryConfig == null ? null : _primaryConfig.SoftwareUpdateURL, _secondaryConfig.SoftwareUpdateURL);
            }
        }

        public string FirmwareLatestVersion
        {
            get
            {
                return AvailableSetting(_primaryConfig == null ? null : _primaryConfig.FirmwareLatestVersion, _secondaryConfig.FirmwareLatestVersion);
            }
        }

        public string FirmwareUpdateURL
        {
            get
            {
                // A non-empty primary value wins here; otherwise the secondary
                // value is returned.
                return AvailableSetting(_primaryConfig == null ? null : _primaryConfig.FirmwareUpdateURL, _secondaryConfig.FirmwareUpdateURL);
            }
        }

        public string MinimumVersion
        {
            get
            {
                // GetPreference runs on every read because arguments are evaluated first, but its
                // result matters only when the primary value is null or empty.
                return AvailableSetting(_primaryConfig == null ? null : _primaryConfig.MinimumVersion, PreferencesHelper.GetPreference(typeof(string), "MinimumVersion", _secondaryConfig.MinimumVersion));                
            }
        }

        public string KillSwitch
        {
            get
            {
                // Uses PreferencesManager.KillSwitchPreferenceName as the key, while the other
                // three preference lookups in this class use string literals.
                return AvailableSetting(_primaryConfig == null ? null : _primaryConfig.KillSwitch, PreferencesHelper.GetPreference(typeof(string), PreferencesManager.KillSwitchPreferenceName, _secondaryConfig.KillSwitch));
            }
        }

        public string MinimumVersionText
        {
            get
            {
                // Falls back to the preference named MinimumVersionLoadError. LegoWebConfigManager
                // sets PreferencesManager.MinimumVersionLoadError after each successful download.
                return AvailableSetting(_primaryConfig == null ? null : _primaryConfig.MinimumVersionText, PreferencesHelper.GetPreference(typeof(string), "MinimumVersionLoadError", _secondaryConfig.MinimumVersionText));
            }
        }

        public string KillSwitchText
        {
            get
            {
                return AvailableSetting(_primaryConfig == null ? null : _primaryConfig.KillSwitchText, PreferencesHelper.GetPreference(typeof(string), "KillSwitchLoadError", _secondaryConfig.KillSwitchText));
            }
        }

        public string WhatsNewTitle
        {
            get
            {
                // From here on, each setting falls back straight to the secondary config with no
                // preference lookup.
                return AvailableSetting(_primaryConfig == null ? null : _primaryConfig.WhatsNewTitle, _secondaryConfig.WhatsNewTitle);
            }
        }

        public string WhatsNewUpdateVersion
        {
            get
            {
                return AvailableSetting(_primaryConfig == null ? null : _primaryConfig.WhatsNewUpdateVersion, _secondaryConfig.WhatsNewUpdateVersion);
            }
        }

        public string WhatsNewDontShowAgainText
        {
            get
            {
                return AvailableSetting(_primaryConfig == null ? null : _primaryConfig.WhatsNewDontShowAgainText, _secondaryConfig.WhatsNewDontShowAgainText);
            }
        }

        public string WhatsNewURL
        {
            get
            {
                return AvailableSetting(_primaryConfig == null ? null : _primaryConfig.WhatsNewURL, _secondaryConfig.WhatsNewURL);
            }
        }

        public string WhatsNewShowTeacherOnly
        {
            get
            {
                return AvailableSetting(_primaryConfig == null ? null : _primaryConfig.WhatsNewShowTeacherOnly, _secondaryConfig.WhatsNewShowTeacherOnly);
            }
        }

        public string HelpContents
        {
            get
            {
                return AvailableSetting(_primaryConfig == null ? null : _primaryConfig.HelpContents, _secondaryConfig.HelpContents);
            }
        }

        public string CookiePolicy
        {
            get
            {
                return AvailableSetting(_primaryConfig == null ? null : _primaryConfig.CookiePolicy, _secondaryConfig.CookiePolicy);
            }
        }

        public string PrivacyPolicy
        {
            get
            {
                return AvailableSetting(_primaryConfig == null ? null : _primaryConfig.PrivacyPolicy, _secondaryConfig.PrivacyPolicy);
            }
        }

        public string CommunityShareURL
        {
            get
            {
                return AvailableSetting(_primaryConfig == null ? null : _primaryConfig.CommunityShareURL, _secondaryConfig.CommunityShareURL);
            }
        }

        public string GiveFeedbackURL
        {
            get
            {
                return AvailableSetting(_primaryConfig == null ? null : _primaryConfig.GiveFeedbackURL, _secondaryConfig.GiveFeedbackURL);
            }
        }
    }
}
