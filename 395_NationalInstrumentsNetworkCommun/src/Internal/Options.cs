/*
 * Holds process-wide settings read once from LogosXT.ini, found in a "Logos XT" folder under the
 * common application data directory, using the "logosXT" section name passed to IniFileManager.
 * The static constructor fills a fixed array of ConfigEntry values, each with a type, an ini key
 * name and a default string, and then ProcessConfigFile reads every key from the file into its
 * entry. Typed properties then read the parsed int, string or bool from the array by index, some
 * converting seconds to milliseconds. SilverlightPortRange also checks the configured publisher
 * ports against fixed bounds.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;

using NationalInstruments.NetworkCommunication.LogosXT.DSC;
using NationalInstruments.NetworkCommunication.LogosXT.DSC.OSDependencies;

namespace NationalInstruments.NetworkCommunication.LogosXT.Internal
{
    internal static class Options
    {
        #region constants

        /// <summary>
        /// Each constant is an index into _configEntries and must be unique and below
        /// NumConfigKeys.
        /// </summary>
        private const int ReceiverPrimaryBufferSizeKey = 0;
        private const int TransmitterMaxBytesToEnqueueKey = 1;
        private const int XmitBufferFactoryBufferSizeKey = 2;
        private const int XmitBufferFactoryBuffersToCacheKey = 3;
        private const int XmitBufferFactoryPruningTimerSecsKey = 4;
        private const int XmitBufferFactoryInitialReserveCountKey = 5;
        private const int LogosXTNumWorkerThreadsKey = 6;
        private const int LogosXTPortBaseKey = 7;
        private const int LogosXTNumPortsToCheckKey = 8;
        private const int LogosXTBindAddressKey = 9;
        private const int NewConnectionInactivityTimeoutKey = 10;
        private const int ReceiverMaxBigBuffersToCacheKey = 11;
        private const int TransmitterFlushTimerMsecsKey = 12;
        private const int ReceiverCachBigBuffersKey = 13;
        private const int HeartbeatSendTimeoutSecsKey = 14;
        private const int HeartbeatAbsenceDetectCountKey = 15;
        private const int HeartbeatResetPingTimeOnSendKey = 16;
        private const int ConnectionAuthMessageInactivityTimeoutKey = 17;
        private const int DnsLookupRetryTimeoutSecsKey = 18;
        private const int ServiceQueryRetryTimeoutMinSecsKey = 19;
        private const int ServiceQueryRetryTimeoutMaxSecsKey = 20;
        private const int SilverlightPublisherEnableKey = 21;
        private const int SilverlightPublisherFirstPortKey = 22;
        private const int SilverlightPublisherLastPortKey = 23;
        private const int ConnectionDialoutInactivityTimeoutKey = 24;
        private const int HeartbeatEnableForLocalhostKey = 25;

        /// <summary>
        /// Length of the entry array. A new key needs an index below this count and an initializer
        /// in the static constructor; an index left without one holds a default ConfigEntry with a
        /// null key name and Undefined type.
        /// </summary>
        private const int NumConfigKeys = 26;
        /// <summary>
        /// These bounds supply the default publisher ports and are the valid range that
        /// SilverlightPortRange enforces.
        /// </summary>
        private const int FirstSilverlightPort = 4502;
        private const int LastSilverlightPort = 4534;
        #endregion

        #region ConfigEntry structure / enum
        /// <summary>
        /// A mutable struct kept in an array: SetValue called through an array index changes the
        /// stored entry, but a copy taken into a local or a foreach variable changes only the copy.
        /// </summary>
        internal struct ConfigEntry
        {
            // Meyers, Item 30.  Protect data members via member function interface
            private string _stringValue;
            private int _intValue;
            private bool _boolValue;
            private ValueType _valueType;
            private string _keyName;
            private string _defaultValue;

            /// <summary>
            /// Until SetValue runs, the entry reads as an empty string, 0 and true; the static
            /// constructor calls SetValue or SetDefaultValue on every entry before any property can
            /// be read.
            /// </summary>
            internal ConfigEntry(ValueType valueType, string keyName, string defaultVale)
            {
                _valueType = valueType;
                _keyName = keyName;
                _defaultValue = defaultVale;
                _stringValue = string.Empty;
                _intValue = 0;
                _boolValue = true;
            }

            /// <summary>
            /// String entries keep the raw text. Int entries keep it only if it parses as an
            /// invariant-culture integer; otherwise both the string and the int become the default,
            /// so "abc" for Receiver_PrimaryBufferSize gives "8192" and 8192. Bool entries are true
            /// only for a case-insensitive "True", so "yes", "1", an empty string or null give
            /// false.
            /// </summary>
            internal void SetValue(string value)
            {
                _stringValue = value;
                if (ValueType.Int == ValueType)
                {
                    // A non-numeric or out-of-range ini value falls back to the default value.
                    int parsedValue;
                    if (int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out parsedValue))
                    {
                        _intValue = parsedValue;
                    }
                    else
                    {
                        _stringValue = _defaultValue;
                        // Every Int entry's default string must be a valid integer, or int.Parse
                        // throws here and the static constructor fails.
                        _intValue = int.Parse(_defaultValue, CultureInfo.InvariantCulture);
                    }
                }
                else if (ValueType.Bool == ValueType)
                {
                    if (0 == StringComparer.InvariantCultureIgnoreCase.Compare(value, "True"))
                    {
                        _boolValue = true;
                    }
                    else
                    {
                        _boolValue = false;
                    }
                }
            }

            /// <summary>
            /// Uses the same parsing as a file value, so an Int default is parsed into IntValue and
            /// a Bool default such as "False" becomes false.
            /// </summary>
            internal void SetDefaultValue()
            {
                SetValue(DefaultValue);
            }

            public string StringValue
            {
                get { return _stringValue; }
            }

            public int IntValue
            {
                get { return _intValue; }
            }

            public bool BoolValue
            {
                get { return _boolValue; }
            }

            public ValueType ValueType
            {
                get { return _valueType; }
            }

            public string KeyName
            {
                get { return _keyName; }
            }

            public string DefaultValue
            {
                get { return _defaultValue; }
            }

            /// <summary>
            /// Shows the current string value, which is the default when an Int value from the file
            /// was rejected.
            /// </summary>
            public override string ToString()
            {
                return _keyName + "=" + _stringValue;
            }
        }

        /// <summary>
        /// Undefined is only the value of a default-initialized ConfigEntry; every constructed
        /// entry uses String, Int or Bool.
        /// </summary>
        internal enum ValueType
        {
            Undefined = 0,
            String,
            Int,
            Bool
        }

        #endregion

        #region Config Entries array

        // Make sure this static initializer runs immediately so that any array accesses will return pool defaults
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Non-trivial initialization")]
        static Options()
        {
            // Array has a dual view: exposed to the outside world, its index is fixed by the constant declarations.
            // Additionally, the static class has accessors that return particular values from the array.
            // The accesors should be the only means of accessing the array.
            _configEntries = new ConfigEntry[NumConfigKeys];

            _configEntries[ReceiverPrimaryBufferSizeKey] = new ConfigEntry(ValueType.Int, "Receiver_PrimaryBufferSize", "8192");
            _configEntries[TransmitterMaxBytesToEnqueueKey] = new ConfigEntry(ValueType.Int, "Xmitter_MaxBytesToEnqueue", "16777216");
            _configEntries[XmitBufferFactoryBufferSizeKey] = new ConfigEntry(ValueType.Int, "XmitBufferFactory_BufferSize", "8192");
            _configEntries[XmitBufferFactoryBuffersToCacheKey] = new ConfigEntry(ValueType.Int, "XmitBufferFactory_BuffersToCache", "5");
            _configEntries[XmitBufferFactoryPruningTimerSecsKey] = new ConfigEntry(ValueType.Int, "XmitBufferFactory_PruningTimerSecs", "5");
            _configEntries[XmitBufferFactoryInitialReserveCountKey] = new ConfigEntry(ValueType.Int, "XmitBufferFactory_InitialReserveCount", "1024");
            _configEntries[LogosXTNumWorkerThreadsKey] = new ConfigEntry(ValueType.Int, "LogosXT_NumWorkerThreads", "1");
            _configEntries[LogosXTPortBaseKey] = new ConfigEntry(ValueType.Int, "LogosXT_PortBase", "59110");
            _configEntries[LogosXTNumPortsToCheckKey] = new ConfigEntry(ValueType.Int, "LogosXT_NumPortsToCheck", "100");
            // The only String entry; its default is an empty string, and it is stored as is
            // without parsing.
            _configEntries[LogosXTBindAddressKey] = new ConfigEntry(ValueType.String, "LogosXT_BindAddress", string.Empty);
            _configEntries[NewConnectionInactivityTimeoutKey] = new ConfigEntry(ValueType.Int, "Connection_NewConnectionInactivityTimeout", "60");
            // The ini key string, not the constant's name, is what ProcessConfigFile looks up, so
            // key text must match the file exactly as spelled here.
            _configEntries[ReceiverMaxBigBuffersToCacheKey] = new ConfigEntry(ValueType.Int, "Receiver_MaxBigBufferToCache", "16384");
            _configEntries[TransmitterFlushTimerMsecsKey] = new ConfigEntry(ValueType.Int, "Xmitter_FlushTimerMsecs", "10");
            _configEntries[ReceiverCachBigBuffersKey] = new ConfigEntry(ValueType.Bool, "Receiver_CacheBigBuffers", "True");
            _configEntries[HeartbeatSendTimeoutSecsKey] = new ConfigEntry(ValueType.Int, "Heartbeat_SendTimeoutSecs", "2");
            _configEntries[HeartbeatAbsenceDetectCountKey] = new ConfigEntry(ValueType.Int, "Heartbeat_AbsenceDetectCount", "5");
            _configEntries[HeartbeatResetPingTimeOnSendKey] = new ConfigEntry(ValueType.Bool, "Heartbeat_ResetPingTimeOnSend", "True");
            _configEntries[ConnectionAuthMessageInactivityTimeoutKey] = new ConfigEntry(ValueType.Int, "Connection_AuthMessageInactivitityTimeout", "60");
            _configEntries[DnsLookupRetryTimeoutSecsKey] = new ConfigEntry(ValueType.Int, "DNSLookup_RetryTimeout_Seconds", "60");
            _configEntries[ServiceQueryRetryTimeoutMinSecsKey] = new ConfigEntry(ValueType.Int, "ServiceQuery_RetryTimeout_Min_Seconds", "2");
            _configEntries[ServiceQueryRetryTimeoutMaxSecsKey] = new ConfigEntry(ValueType.Int, "ServiceQuery_RetryTimeout_Max_Seconds", "30");
            _configEntries[SilverlightPublisherEnableKey] = new ConfigEntry(ValueType.Bool, "SilverlightPublisher_Enable", "False");
            // The first and last port defaults are the range bounds converted to invariant-culture
            // strings, so the default range always passes SilverlightPortRange's check.
            _configEntries[SilverlightPublisherFirstPortKey] = new ConfigEntry(ValueType.Int, "SilverlightPublisher_First_Port", FirstSilverlightPort.ToString(CultureInfo.InvariantCulture));
            _configEntries[SilverlightPublisherLastPortKey] = new ConfigEntry(ValueType.Int, "SilverlightPublisher_Last_Port", LastSilverlightPort.ToString(CultureInfo.InvariantCulture));
            _configEntries[ConnectionDialoutInactivityTimeoutKey] = new ConfigEntry(ValueType.Int, "Connection_DialoutInactivityTimeoutSeconds", "240");
            _configEntries[HeartbeatEnableForLocalhostKey] = new ConfigEntry(ValueType.Bool, "Heartbeat_EnableForLocalhost", "True");
            // Must run after every entry is constructed, because parsing reads each entry's
            // KeyName and DefaultValue.
            ProcessConfigFile();
        }

        internal static int ReceiverPrimaryBufferSize
        {
            get { return _configEntries[ReceiverPrimaryBufferSizeKey].IntValue; }
        }

        internal static int TransmitterMaxBytesToEnqueue
        {
            get { return _configEntries[TransmitterMaxBytesToEnqueueKey].IntValue; }
        }

        internal static int XmitBufferFactoryBufferSize
        {
            get { return _configEntries[XmitBufferFactoryBufferSizeKey].IntValue; }
        }

        internal static int XmitBufferFactoryBuffersToCache
        {
            get { return _configEntries[XmitBufferFactoryBuffersToCacheKey].IntValue; }
        }

        internal static int XmitBufferFactoryPruningTimerSecs
        {
            get { return _configEntries[XmitBufferFactoryPruningTimerSecsKey].IntValue; }
        }

        internal static int XmitBufferFactoryInitialReserveCount
        {
            get { return _configEntries[XmitBufferFactoryInitialReserveCountKey].IntValue; }
        }

        internal static int LogosXTNumWorkerThreads
        {
            get { return _configEntries[LogosXTNumWorkerThreadsKey].IntValue; }
        }

        internal static int LogosXTPortBase
        {
            get { return _configEntries[LogosXTPortBaseKey].IntValue; }
        }

        internal static int LogosXTNumPortsToCheck
        {
            get { return _configEntries[LogosXTNumPortsToCheckKey].IntValue; }
        }

        internal static string LogosXTBindAddress
        {
            get { return _configEntries[LogosXTBindAddressKey].StringValue; }
        }

        /// <summary>
        /// The file value is in seconds, so the default 60 gives 60000; a value above int.MaxValue
        /// divided by 1000 does not fit in the int result.
        /// </summary>
        internal static int ConnectionNewConnectionInactivityTimeoutMsecs
        {
            get { return _configEntries[NewConnectionInactivityTimeoutKey].IntValue * 1000; }
        }

        internal static int ConnectionAuthMessageInactivityTimeoutMsecs
        {
            get { return _configEntries[ConnectionAuthMessageInactivityTimeoutKey].IntValue * 1000; }
        }

        internal static int ReceiverMaxBigBufferToCache
        {
            get { return _configEntries[ReceiverMaxBigBuffersToCacheKey].IntValue; }
        }

        internal static int XmitterFlushTimerMSecs
        {
            get { return _configEntries[TransmitterFlushTimerMsecsKey].IntValue; }
        }

        internal static bool ReceiverCacheBigBuffers
        {
            get { return _configEntries[ReceiverCachBigBuffersKey].BoolValue; }
        }

        internal static int HeartbeatSendTimeoutSecs
        {
            get { return _configEntries[HeartbeatSendTimeoutSecsKey].IntValue; }
        }

        internal static int HeartbeatAbsenceDetectCount
        {
            get { return _configEntries[HeartbeatAbsenceDetectCountKey].IntValue; }
        }

        internal static bool HeartbeatResetPingTimeOnSend
        {
            get { return _configEntries[HeartbeatResetPingTimeOnSendKey].BoolValue; }
        }

        internal static int DNSLookupRetryTimeoutSecs
        {
            get { return _configEntries[DnsLookupRetryTimeoutSecsKey].IntValue; }
        }

        internal static int ServiceQueryRetryTimeoutMinSecs
        {
            get { return _configEntries[ServiceQueryRetryTimeoutMinSecsKey].IntValue; }
        }

        internal static int ServiceQueryRetryTimeoutMaxSecs
        {
            get { return _configEntries[ServiceQueryRetryTimeoutMaxSecsKey].IntValue; }
        }

        internal static bool SilverlightPublisherEnable
        {
            get { return _configEntries[SilverlightPublisherEnableKey].BoolValue; }
        }

        internal static int SilverlightPublisherFirstPort
        {
            get { return _configEntries[SilverlightPublisherFirstPortKey].IntValue; }
        }

        internal static int SilverlightPublisherLastPort
        {
            get { return _configEntries[SilverlightPublisherLastPortKey].IntValue; }
        }

        internal static int ConnectionDialoutInactivityTimeoutMsecs
        {
            get { return _configEntries[ConnectionDialoutInactivityTimeoutKey].IntValue * 1000; }
        }

        internal static bool HeartbeatEnableForLocalhost
        {
            get { return _configEntries[HeartbeatEnableForLocalhostKey].BoolValue; }
        }

        /// <summary>
        /// Returns the live array rather than a copy, so a write through it changes what every
        /// property returns.
        /// </summary>
        internal static ConfigEntry[] OptionsArray
        {
            get { return _configEntries; }
        }

        /// <summary>
        /// Both ends are replaced if the range is reversed or either end falls outside 4502 through
        /// 4534. For example, a first port of 4600 with a last port of 4510 is rejected and yields
        /// 4502 through 4534. The check and its error trace repeat on every read.
        /// </summary>
        internal static PortRange SilverlightPortRange
        {
            get
            {
                int first = SilverlightPublisherFirstPort;
                int last = SilverlightPublisherLastPort;
                if (first > last ||
                    first < FirstSilverlightPort || first > LastSilverlightPort ||
                    last < FirstSilverlightPort || last > LastSilverlightPort)
                {
                    TraceTags.Error("SilverlightPortRange",
                        "Invalid port range [{0}, {1}]; using standard range [{2}, {3}]",
                        first, last, FirstSilverlightPort, LastSilverlightPort);
                    first = FirstSilverlightPort;
                    last = LastSilverlightPort;
                }
                return new PortRange(first, last);
            }
        }
        #endregion

        #region private replace loop iteration with individual parse calls at each index
        /// <summary>
        /// idx must be a valid index whose entry already has its key name and default set.
        /// </summary>
        private static void ParseOptionValue(IniFileManager iniFile, int idx)
        {
            string value;
            // A key missing from the file, or a missing file as far as Read reports it, gets the
            // default value. A key that is present but empty goes through SetValue, and an empty
            // Int value falls back to the default.
            if (iniFile.Read(_configEntries[idx].KeyName, out value))
            {
                _configEntries[idx].SetValue(value);
            }
            else
            {
                _configEntries[idx].SetDefaultValue();
            }
        }
        #endregion

        #region ProcessConfigFile private method
        /// <summary>
        /// One IniFileManager instance serves all keys, and entries are parsed in index order.
        /// </summary>
        private static void ProcessConfigFile()
        {
            string configFileSpec = Path.Combine(Functions.CommonAppDataDirectory, "Logos XT");
            configFileSpec = Path.Combine(configFileSpec, "LogosXT.ini");
            IniFileManager iniFile = new IniFileManager(configFileSpec, "logosXT");

            for (int i = 0; i < _configEntries.Length; i++)
            {
                ParseOptionValue(iniFile, i);
            }
        }
        #endregion

        /// <summary>
        /// Assigned once by the static constructor and written again only through SetValue and
        /// SetDefaultValue calls on its elements.
        /// </summary>
        private static ConfigEntry[] _configEntries;
    }
}
