namespace NationalInstruments.Skyline.Salt.Core.Minions
{
    /// <summary>
    /// Constants related to minions internal dictionaries
    /// used to store data
    /// </summary>
    internal class MinionMetadataConstants
    {
        /// <summary>
        /// The feeds minion cache key used in the dictionary that saves
        /// information about the minion caches
        /// </summary>
        internal const string FeedsMinionCache = "feeds.data";

        /// <summary>
        /// The the grains minion cache key used in the dictionary that saves
        /// information about the minion caches
        /// </summary>
        internal const string GrainsMinionCache = "grains.data";

        /// <summary>
        /// The packages minion cache key used in the dictionary that saves
        /// information about the minion caches
        /// </summary>
        internal const string PackagesMinionCache = "packages.data";

        /// <summary>
        /// The sysapi minion cache key used in the dictionary that saves
        /// information about the minion caches
        /// </summary>
        internal const string SysapiMinionCache = "sysapi.data";

        /// <summary>
        /// The feeds property key used in the dictionary that saves
        /// information about the minion caches
        /// </summary>
        internal const string FeedsMinionProperty = "feeds";

        /// <summary>
        /// The grains cache property key used in the dictionary that saves
        /// information about the minion caches
        /// </summary>
        internal const string GrainsMinionProperty = "grains";

        /// <summary>
        /// The packages property key used in the dictionary that saves
        /// information about the minion caches
        /// </summary>
        internal const string PackagesMinionProperty = "packages";

        /// <summary>
        /// The sysapi property key used in the dictionary that saves
        /// information about the minion caches
        /// </summary>
        internal const string SysapiMinionProperty = "sysapi";

        /// <summary>
        /// Key for the connection information entry of a minion; its data holds the state read by
        /// IsConnectedAndRefreshedSuccessfully.
        /// </summary>
        internal const string ConnectionInfoMinionProperty = "connected";

        /// <summary>
        /// The minion boot time grain key in minion grains dictionary that saves
        /// the information about the boot time.
        /// </summary>
        internal const string MinionBootTimeGrainKey = "boottime";

        /// <summary>
        /// The minion system image installed time grain key in minion grains dictionary that saves
        /// the information about the system image installed time.
        /// </summary>
        internal const string MinionSystemImageInstalledTimeGrainKey = "nilrt_system_image_installed_time";

        /// <summary>
        /// The Minion Blackout Grain key used in the dictionary that saves
        /// information about the minion grains
        /// </summary>
        internal const string BlackoutGrainKey = "minion_blackout";

        /// <summary>
        /// The Network Settings Grain key used in the dictionary that saves
        /// information about the minion grains
        /// </summary>
        internal const string NetworkSettingsGrainKey = "network_settings";

        /// <summary>
        /// Constants related to the structure of the MinionEntry documents
        /// for loading data from the MongoDb database.
        /// </summary>
        internal const string ActivationMinionProperty = "activation";

        /// <summary>
        /// Keys of the user-editable sections of a MinionEntry document, each stored under its own
        /// name.
        /// </summary>
        internal const string KeywordsMinionProperty = "keywords";
        internal const string PropertiesMinionProperty = "properties";
        internal const string GroupsMinionProperty = "groups";

        /// <summary>
        /// Creation and last update times kept on the minion document; they are separate from the
        /// per-entry timestamp key below.
        /// </summary>
        internal const string CreatedTimestampKey = "created_timestamp";
        internal const string LastUpdatedTimestampKey = "last_updated_timestamp";

        /// <summary>
        /// Field names inside each cache or connection entry: when it was written, its state, and
        /// the payload itself.
        /// </summary>
        internal const string TimestampKey = "timestamp";
        internal const string StateKey = "state";
        internal const string DataKey = "data";
        /// <summary>
        /// Activation entry fields; the activated flag sits beside the license name and version it
        /// was granted under.
        /// </summary>
        internal const string ActivatedKey = "activated";
        internal const string LicenseNameKey = "license_name";
        internal const string LicenseVersionKey = "license_version";
        /// <summary>
        /// Key for the user-facing alias of a minion.
        /// </summary>
        internal const string AliasKey = "alias";
    }
}
