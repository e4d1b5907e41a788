using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Internal;
using NationalInstruments.Restricted.UsageDataLogging;

namespace NationalInstruments.UsageDataLogging
{
    /// <summary>
    /// A <see cref="T:NationalInstruments.UsageDataLogging.IUsageDataLogging" /> implementation that uses the CEIP NativeMethod library to control usage data logging.
    /// This module isn't intended for use outside of DiagramSdk.
    /// </summary>
    [Export(typeof(IUsageDataLogging))]
    [PartMetadata("RootContainer", "")] // so that there only exists one Logger for an executable, not one for every container
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class NativeUsageDataLogging : UsageDataLoggingBase
    {
        /// <summary>
        /// These flags are static, so start, stop and engagement each run once per process, shared
        /// by every instance even though parts are NonShared.
        /// </summary>
        static int _isStarted;
        static int _isStopped;
        static int _isEngagementStarted;
        string _clientId = string.Empty;
        string _clientDisplayString = string.Empty;
        readonly Dictionary<string, int> _countUsageDictionary = new Dictionary<string, int>();
        private UsageDataLoggingMechanism _usageDataLoggingMechanism;

        /// <summary>
        /// Mechanism upon which to rely on to perform the usage data logging.
        /// </summary>
        public UsageDataLoggingMechanism UsageDataLoggingMechanism =>
            _usageDataLoggingMechanism;

        /// <summary>
        /// Used to check whether CEIP is installed.
        /// </summary>
        /// <value>True if CEIP is installed; False if CEIP can't be located.</value>
        public override bool IsInstalled
        {
            get
            {
                return UsageDataLoggingHelper.IsInstalled();
            }
        }

        /// <summary>
        /// Used to check whether CEIP is initialized.
        /// </summary>
        /// <returns>True if CEIP is initialized; False if CEIP is uninitialized.</returns>
        public bool IsInitialized()
        {
            bool componentInitialized = false;
            SafeCeipNativeCall(() => { componentInitialized = NativeMethods.IsUDCInitialized() == 1; });
            return componentInitialized;
        }

        /// <summary>
        /// The enabled state is cached statically on first read; later changes to the mechanism or
        /// client ID, or to the user's choice, are not seen. StatusFromRegistry reads it fresh.
        /// </summary>
        static bool? _isEnabled;

        /// <summary>
        /// Queries if CEIP logging is enabled for the application.
        /// </summary>
        public override bool IsEnabled
        {
            get
            {
                if (!_isEnabled.HasValue)
                {
                    // False is cached before the native call, so a failed call leaves logging
                    // disabled for the rest of the process.
                    _isEnabled = false;

                    SafeCeipNativeCall(() =>
                    {
                        // The Ceip mechanism uses the global opt-in; every other mechanism checks
                        // the opt-in for _clientId.
                        _isEnabled = _usageDataLoggingMechanism == UsageDataLoggingMechanism.Ceip ?
                                     NativeMethods.IsUDCEnabled() == 1 :
                                     NativeMethods.IsUDCEnabledForClient(_clientId) == 1;
                    });
                }
                return _isEnabled.GetValueOrDefault();
            }
        }

        /// <summary>
        /// Reads the opt-in status from the registry. This is not cached in memory, so it should always
        /// be up-to-date.
        /// </summary>
        /// <returns>True if the opt-in status is true, false otherwise.</returns>
        public bool StatusFromRegistry()
        {
            bool ceipEnabled = false;

            SafeCeipNativeCall(() =>
            {
                ceipEnabled = _usageDataLoggingMechanism == UsageDataLoggingMechanism.Ceip ?
                              NativeMethods.GetUDCStatusFromRegistry() == 1 :
                              NativeMethods.IsUDCEnabledForClient(_clientId) == 1;
            });

            return ceipEnabled;
        }

        /// <summary>
        /// Default signature for initializing the usage data logging.
        /// </summary>
        public override void StartDataLogging(string clientId, string configuration)
        {
            StartDataLogging(clientId, configuration, null, null, null);
        }

        /// <summary>
        /// Log a message with one uniqueIdentifier
        /// </summary>
        /// <param name="key">A name identifying the logging message. This name is specific to the CEIP group.</param>
        /// <param name="value">The object to log as usage data</param>
        /// <param name="uniqueIdentifier">Identifier indicating the category under which the message will be logged.</param>
        /// <param name="metadata">Hint about how large and frequently the user expects the logging message to be.</param>
        public override void LogMessage(string key, object value, string uniqueIdentifier, UsageLogMetadata metadata)
        {
            var serializedValue = string.Empty;
            // The return value is ignored, so a value that fails to serialize is still sent, with
            // whatever serializedValue holds.
            UsageDataSerializer.TrySerializeUsageDataEventValue(value, out serializedValue, true);
            SafeCeipNativeCall(() =>
            {
                NativeMethods.UDCLogUsageData(key, serializedValue, uniqueIdentifier, metadata.MessageFrequency, metadata.MessageSize);
            });
        }

        /// <summary>
        /// Logs the parameters as one message, keyed by its unique identifier.
        /// </summary>
        public override void LogMessage(string uniqueIdentifier, Dictionary<string, object> parameters)
        {
            LogMessage(uniqueIdentifier, parameters, uniqueIdentifier, UsageLogMetadata.CreateMetadata());
        }

        /// <summary>
        /// Launches the CEIP settings window that allows the user to opt-in to data logging.
        /// </summary>
        public override void LaunchSettingsWindow()
        {
            if (UsageDataLoggingMechanism.Ceip == _usageDataLoggingMechanism)
            {
                SafeCeipNativeCall(() => NativeMethods.UDCLaunchLocalizedSettingsWindow(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName));
            }
            else if (_usageDataLoggingMechanism != default(UsageDataLoggingMechanism))
            {
                SafeCeipNativeCall(() => NativeMethods.UDCLaunchLocalizedSettingsWindowForClient(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName, _clientId, _clientDisplayString));
            }
        }

        /// <summary>
        /// Sets the number of items to log when counting usage for controls.
        /// </summary>
        void SetMaxNumberOfSelectionItemsToLog()
        {
            bool maxSelectedItemsProvided = int.TryParse(ReadSetting(_clientId, "MaxNoOfSelectedItems"), out int maxSelectedItems);
            // If the setting is missing or not an integer, five items are used.
            this.SetPropertyValue(UsageDataLoggingExtensions.MaxNumberOfSelectionItemsToLogSymbol, maxSelectedItemsProvided ? maxSelectedItems : 5);
        }

        /// <summary>
        /// Stops data logging.
        /// </summary>
        public override void StopDataLogging()
        {
            // Later calls return at once. Counts added after this point are kept in memory but
            // never flushed.
            if (0 == Interlocked.Exchange(ref _isStopped, 1))
            {
                base.StopDataLogging();
                // Counters are flushed while logging is still live, before UDCStop, so they are
                // included in this session.
                FlushUsageCounters();
                _countUsageDictionary.Clear();
                SafeCeipNativeCall(() => NativeMethods.UDCStop());
            }
        }

        /// <summary>
        /// Log that a particular user action occurred.
        /// </summary>
        /// <param name="counterName">Name of the user action that occurred</param>
        public override void CountUsage(string counterName)
        {
            // The lock serializes counting with removal and flushing. FlushUsageCounters copies
            // the dictionary without this lock, so a count racing with stop may be lost.
            lock (_countUsageDictionary)
            {
                _countUsageDictionary.TryGetValue(counterName, out int count);
                _countUsageDictionary[counterName] = count + 1;
            }
        }

        /// <summary>
        /// Remove counter from dictionary. All counts of that event will be lost.
        /// </summary>
        /// <param name="eventName">Name of the user action that occurred</param>
        public override void UdcRemoveRecordedEvent(string eventName)
        {
            lock (_countUsageDictionary)
            {
                _countUsageDictionary.Remove(eventName);
            }
        }

        /// <summary>
        /// Pause and resume data logging
        /// </summary>
        /// <param name="pause">Specify <c>true</c> to pause logging and false to resume logging.</param>
        public void PauseDataLogging(bool pause)
        {
            SafeCeipNativeCall(() => NativeMethods.UDCPause(pause ? 1 : 0));
        }

        /// <summary>
        /// Reads persisted setting at the location specified by the client name and setting name.
        /// The value will be "true" or "false" if the setting was created with WriteSetting().
        /// </summary>
        /// <returns>A human-readable string representing the setting value.</returns>
        public string ReadSetting(string clientId, string name)
        {
            int settingsLength = 0;
            // The first read, with a null buffer and zero length, returns the needed length; the
            // buffer gets one more slot, and its capacity is passed as the size.
            if (SafeCeipNativeCall(() => settingsLength = NativeMethods.UDCReadSetting(clientId, name, null, 0)))
            {
                StringBuilder data = new StringBuilder(settingsLength + 1);
                if (SafeCeipNativeCall(() => settingsLength = NativeMethods.UDCReadSetting(clientId, name, data, data.Capacity)))
                    return data.ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// Writes a user-settable setting corresponding to the client name and setting name.
        /// Use a value of "true" or "false".
        /// </summary>
        public void WriteSetting(string clientId, string name, string value)
        {
            SafeCeipNativeCall(() => NativeMethods.UDCWriteSetting(clientId, name, value));
        }

        /// <summary>
        /// Initializes CEIP with the specific clientId, clientDisplayString, IDE language, information about the software location and correct usage data logging mechanism.
        /// </summary>
        /// <param name="clientId">The client id</param>
        /// <param name="clientDisplayString">A user-friendly string description of the client</param>
        /// <param name="versionString">A string representing the version of the client</param>
        /// <param name="ideLanguage">A string representing the language setting in the IDE</param>
        /// <param name="ideActualLanguage">A string representing which language was used based on the preferences</param>
        /// <param name="usageDataLoggingMechanism">Selected mechanism upon which to rely on to perform the usage data logging.</param>
        public void Initialize(string clientId, string clientDisplayString, string versionString, string ideLanguage, string ideActualLanguage, UsageDataLoggingMechanism usageDataLoggingMechanism)
        {
            _clientId = clientId;
            _clientDisplayString = clientDisplayString;
            _usageDataLoggingMechanism = usageDataLoggingMechanism;

            // Forcing is done before the IsEnabled check, so that a forced client is already
            // enabled when IsEnabled is first read and cached.
            TryForceEnableCeipForClient(versionString);

            if (IsEnabled)
            {
                StartDataLogging(clientId, string.Empty, versionString, ideLanguage, ideActualLanguage);
            }
        }

        private void TryForceEnableCeipForClient(string applicationVersionString)
        {
            if (_usageDataLoggingMechanism == UsageDataLoggingMechanism.Ceip &&
                IsPrerelease(applicationVersionString))
            {
                // Any prerelease build switches from the global opt-in to per-client logging that
                // is turned on by force.
                _usageDataLoggingMechanism = UsageDataLoggingMechanism.ForceEnabledCeipForClient;
            }

            if (_usageDataLoggingMechanism == UsageDataLoggingMechanism.ForceEnabledCeipForClient &&
                !string.IsNullOrEmpty(_clientId))
            {
                // With an empty client ID nothing is enabled by force, and the mechanism stays
                // ForceEnabledCeipForClient.
                SafeCeipNativeCall(() => NativeMethods.EnableUDCForClient(_clientId, 1));
            }
        }

        /// <summary>
        /// Gets location id for clientId, creating a new one if doesn't already exist
        /// </summary>
        /// <param name="clientId">client id</param>
        /// <returns>location id</returns>
        public static string GetLocationId(string clientId)
        {
            string applicationDirectory = AssemblyExtensions.ApplicationDirectory;

            string locationId = PreferencesHelper.GetPreference<string>(null, clientId + "_" + applicationDirectory + "_LocationID", string.Empty);

            // A new GUID is stored only the first time, so the ID stays the same across sessions
            // for the same client and directory.
            if (string.IsNullOrEmpty(locationId))
            {
                locationId = System.Guid.NewGuid().ToString();
                PreferencesHelper.SetPreference(null, clientId + "_" + applicationDirectory + "_LocationID", locationId);
            }
            return locationId;
        }

        private void CurrentDomainOnProcessExit(object sender, EventArgs eventArgs)
        {
            StopDataLogging();
        }

        /// <summary>
        /// Releases unmanaged resources, if <paramref name="disposing"/> is true also releases managed resources.
        /// </summary>
        /// <param name="disposing">False when being called from the finalizer</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                AppDomain.CurrentDomain.ProcessExit -= CurrentDomainOnProcessExit;
                StopDataLogging();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Starts CEIP data logging for the specified version of an application.
        /// </summary>
        /// <param name="clientId">Identifies the application for which to start usage data logging.</param>
        /// <param name="version">The version of the application for which to start usage data logging.</param>
        /// <param name="configuration">Configuration that is specific to this instance of CEIP</param>
        /// <param name="ideLanguageSetting">A string representing the language setting in the IDE</param>
        /// <param name="ideActualLanguage">A string representing which language was used based on the preferences</param>
        public void StartDataLogging(string clientId, string configuration, string version, string ideLanguageSetting, string ideActualLanguage)
        {
            // Only the first start in the process runs; its clientId wins, even if another
            // instance calls this later.
            if (0 == Interlocked.Exchange(ref _isStarted, 1))
            {
                _clientId = clientId;
                SafeCeipNativeCall(() => NativeMethods.UDCStart(clientId, GetLocationId(clientId), configuration, 0));
                // The handler is registered only after UDCStart has been attempted, so exit always
                // tries to stop a started session.
                AppDomain.CurrentDomain.ProcessExit += CurrentDomainOnProcessExit;

                SafeCeipNativeCall(() => version = version ?? Assembly.GetExecutingAssembly().GetName().Version.ToString());
                CoreEventSource.Log.LogUsage("LV_ASSEMBLY_VERSION", version);
                CoreEventSource.Log.LogUsage("NXG_READABLE_FILE_VERSION", LansaRel.ReadableFileVersion);

                ideLanguageSetting = ideLanguageSetting ?? "Languagenotfound";
                CoreEventSource.Log.LogUsage("LV_IDE_LANGUAGE", ideLanguageSetting);

                string ideActualUsedLanguage = ideActualLanguage ?? "Languagenotfound";
                CoreEventSource.Log.LogUsage("LANGUAGE_USED", ideActualUsedLanguage);

                SetMaxNumberOfSelectionItemsToLog();
            }
        }

        /// <summary>
        /// Enables out-of-process engagements.
        /// </summary>
        /// <param name="host">
        /// Local <see cref="ICompositionHost"/> of the hosting application.
        /// </param>
        /// <param name="productKey">
        /// Product key.
        /// </param>
        /// <param name="productName">
        /// Product name.
        /// </param>
        /// <param name="productVersion">
        /// Product version
        /// </param>
        /// <param name="productLocale">
        /// Product locale.
        /// </param>
        /// <param name="flags">
        /// Container for various flags.
        /// </param>
        public void EnableOutOfProcessEngagements(ICompositionHost host, string productKey, string productName, string productVersion, string productLocale, int flags)
        {
            if (0 == Interlocked.Exchange(ref _isEngagementStarted, 1))
            {
                host.GetSharedExportedValue<ScheduledActivityManager>().RunBackgroundActivityAsync("Enable out of process engagements", () =>
                {
                    SafeCeipNativeCall(() =>
                    {
                        NativeMethods.UDCEnableLocalizedEngagements(productKey, productName, productVersion, productLocale, flags);
                    });
                }).IgnoreAwait();
            }
        }

        /// <summary>
        /// This method logs the total number of times each user action for a given client has occurred
        /// between the time that CEIP began initialization and the time CEIP began exiting. This means that
        /// every user action that occurs after the logging has exited will not be logged until the next session.
        /// </summary>
        void FlushUsageCounters()
        {
            if (_countUsageDictionary.Any())
            {
                Dictionary<string, int> tempCount = new Dictionary<string, int>(_countUsageDictionary);
                var logMetadataForCount = UsageLogMetadata.CreateMetadata(LogMessageFrequency.OncePerSession, LogMessageSize.Medium);
                CoreEventSource.Log.LogUsage("NG_COUNTER_USAGE", tempCount, logMetadataForCount);
            }
        }

        /// <summary>
        /// Determines whether or not the current application version is a prerelease
        /// </summary>
        /// <param name="versionString">The complete version string for the application</param>
        /// <returns>True if the application contains keywords indicating that this version is a prerelease. False otherwise</returns>
        bool IsPrerelease(string versionString)
        {
            versionString = versionString ?? string.Empty;
            // A readiness level other than Release counts as prerelease whatever the version; "Pre"
            // also matches any text containing it, such as "Preview" or "Express".
            return CodeReadinessSupport.ReadinessLevel != CodeReadiness.Release ||
                versionString.Contains(@"Beta", StringComparison.OrdinalIgnoreCase) ||
                versionString.Contains(@"Pre", StringComparison.OrdinalIgnoreCase) ||
                VersionStringHasNonreleaseBuildNumber(LansaRel.ReadableFileVersion);
        }

        /// <summary>
        /// This method parses the version string and checks the build number for any of the lowercase letters
        /// d, b, or a which indicate nonrelease builds
        /// </summary>
        /// <param name="versionString">The string to parse. This should be formatted like "9.3.0f48d0"</param>
        /// <returns>True if this version string has a build number indicating a nonrelease version. False Otherwise.</returns>
        bool VersionStringHasNonreleaseBuildNumber(string versionString)
        {
            const string versionSeparator = ".";
            var individualVersionStrings = versionString.Split(versionSeparator.ToCharArray());

            // The expected version format is Major.Minor.Build.Revision for the current date.
            // Grab the build index.
            const int buildVersionIndex = 2;

            // "9.11.0f353" splits into ["9","11","0f353"], so the build part is "0f353"; it has no
            // 'd', 'b' or 'a', so this returns false. With fewer than three parts, the result is
            // false.
            var buildVersion = individualVersionStrings.Length > buildVersionIndex ? individualVersionStrings[buildVersionIndex] : string.Empty;

            return buildVersion.Contains('d') || buildVersion.Contains('b') || buildVersion.Contains('a');
        }

        /// <summary>
        /// Safely call native method, returning true if the call succeeded, false otherwise.
        /// </summary>
        /// <param name="nativeAction">Native method call to make.  This just handles native exeptions, the calling method is responsible for setting non-zero return values.</param>
        bool SafeCeipNativeCall(Action nativeAction)
        {
            try
            {
                nativeAction();
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                return false;
            }
            return true;
        }
    }
}
