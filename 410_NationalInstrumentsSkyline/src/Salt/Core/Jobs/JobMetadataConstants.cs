using System.Collections.Generic;

namespace NationalInstruments.Skyline.Salt.Core.Jobs
{
    /// <summary>
    /// Constants related to SaltStack functions used in the product.
    /// </summary>
    internal class JobMetadataConstants
    {
        /// <summary>
        /// Metadata key for Getting the functions
        /// </summary>
        internal const string GetFeedsFunctionName = "pkg.list_repos";

        /// <summary>
        /// Keyword arguments for the installed packages call: the __kwarg__ marker makes the
        /// dictionary go as named arguments, and attr lists which package fields are returned.
        /// </summary>
        internal static readonly List<object> GetInstalledPackagesArguments = new List<object>()
        {
            new Dictionary<string, object>()
            {
                { "__kwarg__", true },
                { "attr", new List<object>()
                    {
                        "description", "displayname", "displayversion", "group", "packager",
                        "priority", "url", "uservisible", "version", "wininsttype", "storeproduct"
                    }
                }
            }
        };

        /// <summary>
        /// Metadata key for Getting the functions
        /// </summary>
        internal const string GetGrainsFunctionName = "nisysmgmt.grains_items";

        /// <summary>
        /// Fetches a single grain, unlike GetGrainsFunctionName which returns all grains.
        /// </summary>
        internal const string GetGrainsItemFunctionName = "nisysmgmt.grains_item";

        /// <summary>
        /// Metadata key for Getting the functions
        /// </summary>
        internal const string GetInstalledPackagesFunctionName = "pkg.info_installed";

        /// <summary>
        /// Names of the SystemLink related packages
        /// </summary>
        internal static readonly string[] SystemLinkRelatedPackageNames =
        {
            "ni-sysmgmt-minionagent-x86",
            "ni-sysmgmt-salt-minion-support-x86",
            "ni-sysmgmt-minionagent",
            "ni-sysmgmt-salt-minion-support",
            "ni-systemlink-client"
        };

        /// <summary>
        /// Metadata key for Getting the functions
        /// </summary>
        internal const string NisysmgmtStateApplyFunctionName = "nisysmgmt.state_apply";

        /// <summary>
        /// Metadata key for Getting the functions
        /// </summary>
        internal const string SetPasswordFunctionName = "nisysmgmt.set_superuser_password";

        /// <summary>
        /// Metadata key for Getting the functions
        /// </summary>
        internal const string InstallPackageFunctionName = "pkg.install";

        /// <summary>
        /// Metadata key for Getting the functions
        /// </summary>
        internal const string RemovePackageFunctionName = "pkg.remove";

        /// <summary>
        /// Use this function to request the systemlink software on the minion to
        /// restart itself with the specified delay
        /// </summary>
        internal const string RestartFunctionName = "nisysmgmt.restart";

        /// <summary>
        /// Use this function to request the systemlink software on the minion to
        /// restart itself with the specified delay if restart has been requested.
        /// </summary>
        internal const string RestartIfRequiredFunctionName = "nisysmgmt.restart_if_required";

        /// <summary>
        /// Use this function to set the system date.
        /// </summary>
        internal const string SetSystemDateFunctionName = "system.set_system_date";

        /// <summary>
        /// Use this function to set the system time.
        /// </summary>
        internal const string SetSystemTimeFunctionName = "system.set_system_time";

        /// <summary>
        /// Use this function to set the system timezone.
        /// </summary>
        internal const string SetTimezoneFunctionName = "timezone.set_zone";

        /// <summary>
        /// Metadata key for Getting the functions
        /// </summary>
        internal const string RemovePackageFeedFunctionName = "pkg.del_repo";

        /// <summary>
        /// Use this function to unregister the minions
        /// </summary>
        internal const string UnregisterMinionFunctionName = "nisysmgmt.unregister";

        /// <summary>
        /// Function that reads sysapi properties from the minion for the sysapi cache.
        /// </summary>
        internal const string GetSysapiPropertiesFunctionName = "norvolin.get_props";

        /// <summary>
        /// Use this function to set the minion blackout. During minion blackout, SystemLink Enterprise
        /// restricts the deployment of software updates to minions.
        /// </summary>
        internal const string SetMinionBlackoutFunctionName = "nisysmgmt.set_blackout";

        /// <summary>
        /// Use this function to unset the minion blackout. When the blackout is unset, SystemLink Enterprise can deploy software updates
        /// to the minion.
        /// </summary>
        internal const string UnsetMinionBlackoutFunctionName = "nisysmgmt.unset_blackout";

        /// <summary>
        /// Use this function to set the minion network settings
        /// </summary>
        internal const string SetNetworkSettingsFunctionName = "nisysmgmt.set_network_address";

        /// <summary>
        /// Use this function to install a system image.
        /// </summary>
        internal const string InstallSystemImageFunctionName = "nilrt_system_image.install";

        /// <summary>
        /// The sysapi minion cache response key used in determining
        /// whether the job response contains sysapi information.
        /// </summary>
        internal const string SysapiMinionCacheResponseKey = "resources";

        /// <summary>
        /// The cache type job metadata key used to generate the target collection in the database
        /// in which to store the resulting responses of the job.
        /// </summary>
        internal const string UpdateMinionCacheKey = "_update_minion_db_col_root";

        /// <summary>
        /// Metadata keys telling where inside the result the cached data starts, and whether to
        /// strip the data from the stored job once the cache is updated.
        /// </summary>
        internal const string UpdateMinionDatabaseDataRootKey = "_update_minion_db_data_root";
        internal const string UpdateMinionDatabaseStripOnSuccessKey = "_update_minion_db_strip_data_on_success";

        /// <summary>
        /// The Functions metadata key required to populate the associated functions a job will
        /// need in accomplishing its task.
        /// </summary>
        internal const string FunctionsMetadataKey = "fun";

        /// <summary>
        /// The timeout value in seconds that needs to be set in the job metadata for a job's
        /// local response timeout. Jobs returning response after the timeout will result in
        /// a timeout status.
        /// </summary>
        internal const string TimeoutMetadataKey = "timeout";

        /// <summary>
        /// Minus one which means Infinite <see href="https://docs.saltstack.com/en/latest/ref/cli/salt.html#cmdoption-salt-t"/>
        /// </summary>
        internal const long InfiniteTimeoutMetadataValue = -1;

        /// <summary>
        /// Metadata key to control if a Job is queued or not supported as of 2021.
        /// </summary>
        internal const string QueuedMetadataKey = "queued";

        /// <summary>
        /// Adds a solution or specific action minion_boot_time to the return result 
        /// </summary>
        internal const string MinionBootTimeMetadataKey = "minion_boot_time";

        /// <summary>
        /// Adds a solution or specific action nilrt_system_image_installed_time to the return result 
        /// </summary>
        internal const string MinionSystemImageInstalledTimeMetadataKey = "nilrt_system_image_installed_time";

        /// <summary>
        /// Specifies different cache types to be used in a job to cache the information 
        /// related to the minion.
        /// </summary>
        internal const string RefreshMinionCacheMetadataKey = "refresh_minion_cache";

        /// <summary>
        /// This holds the same string as MinionBootTimeMetadataKey, so both keys address the same
        /// metadata entry.
        /// </summary>
        internal const string MinionNetworkSettingsMetadataKey = "minion_boot_time";

        /// <summary>
        /// The feeds minion cache refresh key required for setting up
        /// the refresh job and a job action metadata refresh_minion_cache
        /// </summary>
        internal const string RefreshFeedsMinionCacheKey = "feeds";

        /// <summary>
        /// The grains minion cache refresh key required for setting up
        /// the refresh job and a job action metadata refresh_minion_cache
        /// </summary>
        internal const string RefreshGrainsMinionCacheKey = "grains";

        /// <summary>
        /// The grains item minion cache refresh key required for setting up
        /// the refresh job and a job action metadata refresh_minion_cache
        /// </summary>
        internal const string RefreshGrainsItemMinionCacheKey = "grains_item";

        /// <summary>
        /// The packages minion cache refresh key required for setting up
        /// the refresh job and a job action metadata refresh_minion_cache
        /// </summary>
        internal const string RefreshPackagesMinionCacheKey = "packages";

        /// <summary>
        /// The sysapi minion cache refresh key required for setting up
        /// the refresh job and a job action metadata refresh_minion_cache
        /// </summary>
        internal const string RefreshSysapiMinionCacheKey = "sysapi";

        /// <summary>
        /// The all minion caches refresh key required for setting up
        /// the refresh job and a job action metadata refresh_minion_cache
        /// </summary>
        internal const string RefreshAllMinionCachesKey = "all";

        /// <summary>
        /// Shown in place of sensitive values such as passwords when job data is returned.
        /// </summary>
        internal const string SensitiveDataPlaceholder = "********";

        /// <summary>
        /// A Solution could set a custom action to be executed upon the connection of the
        /// minion and thus it is required to set <see cref="OnConnectMetadataKey"/> to true.
        /// These action will get executed upon a minion connection.
        /// </summary>
        internal const string OnConnectMetadataKey = "_on_connect";

        /// <summary>
        /// A Solution could set this metadata to delete a job result once its complete including it being
        /// in failure which is by default false.
        /// </summary>
        internal const string DeleteOnSuccessMetadataKey = "_delete_on_success";

        /// <summary>
        /// Hidden attribute if set to true, will be set on command execution
        /// 1. SyncCall/AsyncCall does not work - https://github.com/saltstack/salt/issues/9394
        /// 2. AsyncCall for non blocking calls.
        /// 3. Hidden jobs api could be used to fetch hidden jobs.
        /// 4. in Job Specific info.
        /// </summary>
        internal const string HiddenMetadataKey = "_hidden";

        /// <summary>
        /// Value set to 60 as this is used to refresh the cache which could have a lot of information
        /// but also could take a while to refresh that is why 60 was chosen over 30 as there have been
        /// issues where 30 was not enough.
        /// </summary>
        internal const int RefreshJobTimeout = 60;

        /// <summary>
        /// Keeps a tab on the number of attempts of a job.
        /// </summary>
        internal const string AttemptCountMetadataKey = "_attempt_count";

        /// <summary>
        /// Use this function to unregister minions. This function is accessible from the
        /// Master Minion, providing the names of the targetted minions as an argument.
        /// </summary>
        internal const string UnregisterMinionsFunctionName = "nisysmgmt.unregister_minions";

        /// <summary>
        /// Keys for the salt grain user credentials
        /// </summary>
        internal const string RemoteUserIdKey = "ws_userid";
        /// <summary>
        /// Grain key holding the user name, paired with the user id key above.
        /// </summary>
        internal const string RemoteUserKey = "ws_user";

        /// <summary>
        /// Contains a list of the systemlink related packages
        /// </summary>
        internal const string MinionSystemLinkPackagesMetadataKey = "systemlink_packages";

        /// <summary>
        /// The state apply function name.
        /// </summary>
        internal const string StateApplyFunctionName = "state.apply";

        /// <summary>
        /// Hidden Metadata for observability purpose
        /// </summary>
        internal const string SaltUtilRunningFunctionName = "saltutil.running";

        /// <summary>
        /// Functions that change installed packages; pkg.upgrade has no named constant of its own.
        /// </summary>
        internal static readonly string[] PkgFunctionNames = { JobMetadataConstants.InstallPackageFunctionName, "pkg.upgrade" };
    }
}
