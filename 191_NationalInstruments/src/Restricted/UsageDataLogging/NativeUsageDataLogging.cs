using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using System.ComponentModel.Composition;
using NationalInstruments.UsageDataLogging;

namespace NationalInstruments.Restricted.UsageDataLogging
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Export(typeof(IUsageDataLogging)), PartCreationPolicy(CreationPolicy.Shared)]
    [PartMetadata("RootContainer", "")]
    public class NativeUsageDataLogging : UsageDataLoggingBase
    {
        private const string _valueFormatVersionPrefix = "JSON.V1::";
        private const string ReadableVersionString = "6.2.2f622";

        private string _clientId = string.Empty;
        private string _clientDisplayString = string.Empty;

        private UsageDataLoggingMechanism _usageDataLoggingMechanism;

        /// <summary>
        /// The type of UDL being used.
        /// </summary>
        public UsageDataLoggingMechanism UsageDataLoggingMechanism => _usageDataLoggingMechanism;

        private string _componentName = LocalizationHelpers.NotLocalized("CEIP");

        private bool _isStarted;
        private static bool _loggingStopped;

        /// <summary>
        /// True if the native part is installed.
        /// </summary>
        public override bool IsInstalled => UsageDataLoggingHelper.IsInstalled(_componentName);

        /// <summary>
        /// True if the native part is initialized.
        /// </summary>
        public bool IsInitialized()
        {
            bool componentInitialized = false;
            SafeCeipNativeCall(() =>
            {
                componentInitialized = (NativeMethods.IsUDCInitialized() == 1);
            });
            return componentInitialized;
        }

        private static bool? _isEnabled;

        /// <summary>
        /// True if CEIP is installed and enabled.
        /// </summary>
        public override bool IsEnabled
        {
            get
            {
                if (!_isEnabled.HasValue)
                {
                    // only want to call the native UDC IsEnabled function the first time
                    _isEnabled = false;
                    SafeCeipNativeCall(() =>
                    {
                        _isEnabled = _usageDataLoggingMechanism == UsageDataLoggingMechanism.Custom ? NativeMethods.IsUDCEnabled() == 1
                            : NativeMethods.IsUDCEnabledForClient(_clientId) == 1;                        
                    });
                }
                return _isEnabled ?? false;
            }
        }

        /// <summary>
        /// True if CEIP status is enabled from registry.
        /// </summary>
        public bool StatusFromRegistry()
        {
            bool ceipEnabled = false;
            SafeCeipNativeCall(() =>
            {
                ceipEnabled = _usageDataLoggingMechanism == UsageDataLoggingMechanism.Custom ? NativeMethods.GetUDCStatusFromRegistry() == 1
                    : NativeMethods.IsUDCEnabledForClient(_clientId) == 1;
            });

            return ceipEnabled;
        }

        /// <summary>
        /// Starts the logging.
        /// </summary>
        /// <param name="clientId">Client identifier.</param>
        /// <param name="config">Configuration value.</param>
        public override void StartDataLogging(string clientId, string config)
        {
            StartLogging(clientId, config);
        }

        internal void StartDataLogging(IApplicationFeatureSet featureSet, string config)
        {
            var ideLanguageSetting = featureSet.LanguagePreference;
            
            StartLogging(featureSet.ApplicationNameIdentifier, config, featureSet.VersionString, ideLanguageSetting,
                featureSet.FindClosestMatchingUICultureNameOrDefault(ideLanguageSetting));
        }

        /// <summary>
        /// Logs a message to the UDC.
        ///</summary>
        /// <param name="key">Event name that can be used to filter results in the web portal.</param>
        /// <param name="value">Object that contains the data to be logged. Only scalar types are supported.</param>
        /// <param name="uniqueIdentifier">A Windows UUID in ANSI string format. This identifier makes it easy to change the stored event name in the CEIP infrastructure. Nothing is stored in this parameter. If the uniqueIdentifier is set to an empty string, the normal EventName is used. The spelling of this parameter is intentional. No space exists between unique and identifier.</param>
        /// <param name="metadata">Specify the usage and frequency of the logMessage so the UDC boss can impose data collection limits if necessary. This can aid in process and thread data collection.</param>
        public override void LogMessage(string key, object value, string uniqueIdentifier, UsageLogMetadata metadata)
        {
            // conver the value object to string using the xml converter
            string serializedValue = string.Empty;

            if (UsageDataSerializer.TrySerializeUsageDataEventValue(value, out serializedValue))
            {
                if (!string.IsNullOrEmpty(serializedValue))
                {
                    serializedValue = _valueFormatVersionPrefix + serializedValue;
                }
            }
            else
            {
                // The original value object is not serializable, i.e. it contains serializable 
                // complex types or indirect members, normal CEIP messages would be dropped by 
                // the aggregation service. It is the responsibility of the caller to 
                // unfold the value object and try to make all messages serializable.
#if DEBUG
                CoreExtendedTrace.Trace(CoreTrace.Warning, CoreExtendedTrace.CoreWarningCustomMessage,
                    string.Format("CEIP message with key {0} contains non serializabale value, it will be logged as an error message.", key));
#endif
            }

            using (var converter = UTF8Converter.GetStringToUTF8IntPtrConverter(serializedValue))
            {
                SafeCeipNativeCall(() => NativeMethods.UDCLogUsageDataEx(key, converter.NullTerminatedUTF8Bytes,
                    uniqueIdentifier, metadata.MessageFrequency, metadata.MessageSize, 0, null, null));
            }
        }

        /// <summary>Sends a request to the UsageDataCollection boss so that the boss can launch its settings UI window.</summary>
        public override void LaunchSettingsWindow()
        {
            if (_usageDataLoggingMechanism == UsageDataLoggingMechanism.Custom)
            {
                SafeCeipNativeCall(() => NativeMethods.UDCLaunchLocalizedSettingsWindow(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName));
            }
            else if (_usageDataLoggingMechanism != UsageDataLoggingMechanism.None)
            {
                SafeCeipNativeCall(() => NativeMethods.UDCLaunchLocalizedSettingsWindowForClient(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName, _clientId, _clientDisplayString));
            }
        }

        private void SetMaxNumberOfSelectionItemsToLog()
        {
            int value;
            bool parsed = int.TryParse(ReadSetting(_clientId, "MaxNoOfSelectedItems"), out value);
            this.SetPropertyValue(UsageDataLoggingExtensions.MaxNumberOfSelectionItemsToLogSymbol, parsed ? value : 5);
        }

        /// <summary>
        /// Stop logging.
        /// </summary>
        public override void StopDataLogging()
        {
            base.StopDataLogging();

            lock (_countUsageDictionary)
            {
                if (!_loggingStopped)
                {
                    FlushUsageCounters();
                    _countUsageDictionary.Clear();
                }
            }

            SafeCeipNativeCall(() => NativeMethods.UDCStop());

            _loggingStopped = true;
        }

        /// <summary>
        /// Increments the usage counter with the given name.
        /// </summary>
        /// <param name="counterName">Name of the counter.</param>
        public override void CountUsage(string counterName)
        {
            lock (_countUsageDictionary)
            {
                if (_countUsageDictionary.ContainsKey(counterName))
                {
                    _countUsageDictionary[counterName]++;
                    return;
                }
                _countUsageDictionary.Add(counterName, 1);
            }
        }

        /// <summary>
        /// Removes a recorded usage counter.
        /// </summary>
        /// <param name="eventName">Name of the counter to remove.</param>
        public override void UdcRemoveRecordedEvent(string eventName)
        {
            lock (_countUsageDictionary)
            {
                if (_countUsageDictionary.ContainsKey(eventName))
                {
                    _countUsageDictionary.Remove(eventName);
                }
            }
        }

        /// <summary>
        /// This API can be called when the user wants to skip the data logging, like within a video conference.
        /// Pass a 1 for pause, and a 0 to resume logging.
        /// </summary>
        /// <param name="pause"></param>
        public void PauseDataLogging(bool pause)
        {
            SafeCeipNativeCall(() => NativeMethods.UDCPause(pause ? 1 : 0));
        }

        /// <summary>
        /// Read the specific setting for the computer for whatever client ID is provided. 
        /// </summary>
        /// <param name="clientId">The client Id of the program being used.</param>
        /// <param name="name">The specific field that you are requesting the value for.</param>
        /// <returns>A string containing the value of the field.</returns>
        public string ReadSetting(string clientId, string name)
        {
            int settingsLength = 0;
            if (SafeCeipNativeCall(() => settingsLength = NativeMethods.UDCReadSetting(clientId, name, null, 0)))
            {
                StringBuilder data = new StringBuilder(settingsLength + 1);
                if (SafeCeipNativeCall(() => settingsLength = NativeMethods.UDCReadSetting(clientId, name, data, data.Capacity)))
                {
                    return data.ToString();
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Write the specified field for the clientId and the specific name with the specigic value. 
        /// </summary>
        public void WriteSetting(string clientId, string name, string value)
        {
            SafeCeipNativeCall(() => NativeMethods.UDCWriteSetting(clientId, name, value));
        }

        internal void Initialize(IApplicationFeatureSet applicationFeatureSet, IUsageDataLoggingClient usageDataLoggingClient)
        {
            _clientId = applicationFeatureSet.ApplicationNameIdentifier;
            _clientDisplayString = applicationFeatureSet.ApplicationDisplayName;
            _usageDataLoggingMechanism = usageDataLoggingClient.UsageDataLoggingMechanism;

            TryForceEnableCeipForClient(applicationFeatureSet.VersionString);

            if (IsEnabled)
            {
                StartDataLogging(applicationFeatureSet, string.Empty);
            }
        }

        private void TryForceEnableCeipForClient(string applicationVersionString)
        {
            if (_usageDataLoggingMechanism == UsageDataLoggingMechanism.Custom && IsPrerelease(applicationVersionString))
            {
                _usageDataLoggingMechanism = UsageDataLoggingMechanism.CustomCeipOptInDefault;
            }
            if (_usageDataLoggingMechanism == UsageDataLoggingMechanism.CustomCeipOptInDefault 
                && !string.IsNullOrEmpty(_clientId))
            {
                var doNotSendKey = ReadSetting(_clientId, "DoNotSend"); // see UsageDataLoggingCustomClient constructor for more info
                if (doNotSendKey != "1" && doNotSendKey != "0")
                {
                    SafeCeipNativeCall(() => NativeMethods.EnableUDCForClient(_clientId, 1));
                }
            }
        }

        /// <summary>
        /// Get the location Id.
        /// </summary>
        /// <param name="clientId">Client identifier.</param>
        /// <returns>The location identifier.</returns>
        public static string GetLocationId(string clientId)
        {
            var directory = AssemblyExtensions.ApplicationDirectory;
            var locationId = PreferencesHelper.GetPreference<string>(null, clientId + @"_" + directory + @"_LocationID", string.Empty);
            
            if (string.IsNullOrEmpty(locationId))
            {
                locationId = Guid.NewGuid().ToString();
                PreferencesHelper.SetPreference(null, clientId + @"_" + directory + @"_LocationID", locationId);
            }

            return locationId;
        }

        private void CurrentDomainOnProcessExit(object sender, EventArgs eventArgs)
        {
            StopDataLogging();    
        }

        /// <summary>
        /// Stop logging and release resources
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                AppDomain.CurrentDomain.ProcessExit -= CurrentDomainOnProcessExit;

                if (!_loggingStopped)
                {
                    StopDataLogging();
                }
            }
            base.Dispose(disposing);
        }

        private void StartLogging(string clientId, string config, string version = null, string ideLanguageSetting = null, string ideActualLanguage = null)
        {
            lock (this)
            {
                if (_isStarted)
                {
                    return;
                }
                _isStarted = true;
            }

            _clientId = clientId;

            SafeCeipNativeCall(() => NativeMethods.UDCStart(clientId, GetLocationId(clientId), config, 0));

            AppDomain.CurrentDomain.ProcessExit += CurrentDomainOnProcessExit;

            SafeCeipNativeCall(() => version = version ?? Assembly.GetExecutingAssembly().GetName().Version.ToString());

            // Log these two events just after the UDC start so that they can be used to identify the program
            CoreEventSource.Log.LogUsage("LV_ASSEMBLY_VERSION", version, "[]KbZO\\IVh]OaZS^U", UsageLogMetadata.CreateMetadata());
            CoreEventSource.Log.LogUsage("NXG_READABLE_FILE_VERSION", ReadableVersionString, "]_QaLKSHL[LPXSOeL\\bPY]", UsageLogMetadata.CreateMetadata());

            // IDE Language
            ideLanguageSetting = ideLanguageSetting ?? "Languagenotfound";
            CoreEventSource.Log.LogUsage("LV_IDE_LANGUAGE", ideLanguageSetting, "[]SSLVPUQdHQT", UsageLogMetadata.CreateMetadata());

            // Language Used
            var actualLanguage = ideActualLanguage ?? "Languagenotfound";
            CoreEventSource.Log.LogUsage("LANGUAGE_USED", actualLanguage, "[HXV\\KVL_bLN", UsageLogMetadata.CreateMetadata());

            SetMaxNumberOfSelectionItemsToLog();
        }

        private readonly Dictionary<string, int> _countUsageDictionary = new Dictionary<string, int>();

        private class UTF8Converter : Disposable
        {
            private IntPtr _ptr = IntPtr.Zero;

            private UTF8Converter(string s)
            {
                int byteCt = System.Text.Encoding.UTF8.GetByteCount(s);
                byte[] utf8bytes = new byte[byteCt + 1]; // add a terminating 0.
                System.Text.Encoding.UTF8.GetBytes(s, 0, s.Length, utf8bytes, 0);
                utf8bytes[byteCt] = 0;

                _ptr = Marshal.AllocCoTaskMem(byteCt + 1);
                Marshal.Copy(utf8bytes, 0, _ptr, byteCt + 1);
            }

            public IntPtr NullTerminatedUTF8Bytes
            {
                get { return _ptr; }
            }

            protected override void DisposeManagedResources()
            {
                if (_ptr != IntPtr.Zero)
                {
                    Marshal.FreeCoTaskMem(_ptr);
                    _ptr = IntPtr.Zero;
                }
            }

            /// <summary>
            /// A factory method for constructing the converter.
            /// </summary>
            /// <param name="s"> The string</param>
            /// <returns>A converter</returns>
            public static UTF8Converter GetStringToUTF8IntPtrConverter(string s) => new UTF8Converter(s);
        }

        /// <summary>
        /// Sends the collected usage counters as a single bulk event, so that the counter names
        /// do not each need their own unique identifier.
        /// </summary>
        private void FlushUsageCounters()
        {
            if (_countUsageDictionary.Any())
            {
                var counterData = new Dictionary<string, int>(_countUsageDictionary);
                var metadata = UsageLogMetadata.CreateMetadata(LogMessageFrequency.Normal, LogMessageSize.Bulk);
                CoreEventSource.Log.LogUsage("NG_COUNTER_USAGE", counterData, "]NM^\\XcL\\dZKVL", metadata);
            }
        }

        private bool IsPrerelease(string versionString)
        {
            return CodeReadinessSupport.ReadinessLevel != CodeReadiness.Release ||
                   versionString.IndexOf("Beta", StringComparison.OrdinalIgnoreCase) >= 0 ||
                   versionString.IndexOf("Pre", StringComparison.OrdinalIgnoreCase) >= 0 ||
                   VersionStringHasNonreleaseBuildNumber(ReadableVersionString);
        }

        // Development builds have 'd' in the build number; other automated builds have 'b' or 'a'.
        private bool VersionStringHasNonreleaseBuildNumber(string versionString)
        {
            var subStrings = versionString.Split('.');
            var buildNumberString = subStrings.Length > 2 ? subStrings[2] : string.Empty;
            return buildNumberString.Contains('d') || buildNumberString.Contains('b') ||
                   buildNumberString.Contains('a');
        }

        /// <summary>
        /// SafeCeipNativeCall catches exceptions around the call to the CEIP C library. The goal of this is to make
        /// CEIP as close to "no impact" to the client as possible, in case of bugs in the library, network
        /// disconnection, a shared network folder community being shut down, or any other issue.
        /// </summary>
        /// <param name="nativeAction">A delegate, possibly containing a call to a method in the CEIP library.</param>
        /// <returns>True if the call was successful</returns>
        private bool SafeCeipNativeCall(Action nativeAction)
        {
            try
            {
                nativeAction();
            }
            catch (Exception e) when (e.ShouldExceptionBeCaught())
            {
#if DEBUG
                const string proper = "Using native CEIP, but it was not installed to Program Files [Common Files]";
                var text = e is DllNotFoundException
                    ? proper
                    : ("CEIP encountered an exception: " + e.Message);
                CoreExtendedTrace.Trace(CoreTrace.Warning, CoreExtendedTrace.CoreWarningCustomMessage, text);
#endif
                return false;
            }
            return true;
        }
    }
}
