using System;
using System.Linq;
using NationalInstruments.NetworkCommunication.LogosXT.DSC;
using NationalInstruments.NetworkCommunication.LogosXT.DSC.OSDependencies;
using System.Globalization;
using System.Diagnostics.CodeAnalysis;


namespace NationalInstruments.NetworkCommunication.LogosXT.Tracing.Internal
{
    /// <summary>
    /// Static singleton object that contains the options for the TraceLog application.
    /// </summary>

    internal static class Options
    {
        internal enum ValueType 
        {
            String,
            Integer,
            Boolean
        }

        /// <summary>
        /// Internal private object used to store the options read from the configuration file.
        /// </summary>
        internal struct ConfigEntry
        {
            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="valueType">Stores hints on how to convert the string to a real value when parsing</param>
            /// <param name="keyName">The section heading in the ini file to find the property</param>
            /// <param name="defaultVale">If the option cannot be found this is the default value</param>
            internal ConfigEntry(ValueType valueType, string keyName, string defaultVale) 
            {
                // The default is stored as text and parsed by SetValue just like a value read from
                // the ini file.
                _valueType = valueType;
                _keyName = keyName;
                _defaultValue = defaultVale;
                _stringValue = string.Empty;
                _intValue = 0;
                // Booleans start as true until SetValue runs; the static constructor sets every
                // entry, so the starting value is never read.
                _boolValue = true;
            }

            /// <summary>
            /// Sets the textual explicit value and converts that value to the underlying type dictated
            /// by ValueType.
            /// </summary>
            internal void SetValue(string value)
            {
                _stringValue = value;

                if (_valueType == ValueType.Integer)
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
                        _intValue = int.Parse(_defaultValue, CultureInfo.InvariantCulture);
                    }
                } 
                else if (_valueType == ValueType.Boolean)
                {
                    // Only "true", in any case, gives true; any other text, including "1" or
                    // "yes", gives false.
                    if (StringComparer.InvariantCultureIgnoreCase.Compare(value, "True") == 0)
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
            /// Resets the value to its default value
            /// </summary>
            internal void SetDefaultValue()
            {
                // Defaults are trusted to parse; a bad default string would throw.
                SetValue(_defaultValue);
            }
            
            /// <summary>
            /// Public Accesors.
            /// </summary>
            public string StringValue { get { return _stringValue; } }
            public int IntValue { get { return _intValue; } }
            public bool BoolValue { get { return _boolValue; } }
            public ValueType ValueType { get { return _valueType; } }
            public string KeyName { get { return _keyName; } }
            public string DefaultValue { get { return _defaultValue; } }

            /// <summary>
            /// Useful for debugging/logging this object, this returns a string
            /// that contains the actual value being pointed by this config entry.
            /// </summary>
            public override string ToString()
            {
                return _keyName + "=" + _stringValue;
            }

            // Private Fields
            private string _stringValue;
            private int _intValue;
            private bool _boolValue;
            private ValueType _valueType;
            private string _keyName;
            private string _defaultValue;
        }

        // Valid keys used to index into the option structure.

        internal const int TraceLogLogTagNamesKey = 0;
        /// <summary>
        /// These keys are array indexes and must match the order the static constructor fills
        /// _configEntries.
        /// </summary>
        internal const int TraceLogBufferFactoryBuffersToCacheKey = 1;
        internal const int TraceLogBufferFactoryPruningTimerSecsKey = 2;
        internal const int TraceLogBufferFactoryInitialReserveCountKey = 3;
        internal const int TraceLogWriteLogHeaderFooterKey = 4;
        internal const int TraceLogMaxAllocatedBytesKey = 5;
        internal const int TraceLogMaxFileSizeBytesKey = 6;
        internal const int TraceLogFlushAfterEveryWriteKey = 7;
        internal const int NumConfigKeys = 8;
       
        // array of options - this array implements the singleton

        private static ConfigEntry[] _configEntries;

        /// <summary>
        /// Static constructor. Reads options from ini file, otherwise sets defaults.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Non-trivial initialization")]
        static Options()
        {
            _configEntries = new ConfigEntry[NumConfigKeys];

            // Index 0 must match TraceLogLogTagNamesKey, and so on for each entry below.
            _configEntries[0] = new ConfigEntry(ValueType.Boolean,
                "TraceLog_LogTagNames", "False");

            _configEntries[1] = new ConfigEntry(ValueType.Integer,
                "TraceLogBufferFactory_BuffersToCache", "5");

            _configEntries[2] = new ConfigEntry(ValueType.Integer,
                "TraceLogBufferFactory_PruningTimerSecs", "10");

            _configEntries[3] = new ConfigEntry(ValueType.Integer,
                "TraceLogBufferFactory_InitialReserveCount", "128");

            _configEntries[4] = new ConfigEntry(ValueType.Boolean,
                "TraceLog_WriteLogHeaderFooter", "False");

            _configEntries[5] = new ConfigEntry(ValueType.Integer,
                "TraceLog_MaxAllocatedBytes", "512000");    // should be a constant, but nice to override

            _configEntries[6] = new ConfigEntry(ValueType.Integer,
                "TraceLog_MaxFileSizeBytes", "65536");    // should be a constant, but nice to override

            _configEntries[7] = new ConfigEntry(ValueType.Boolean,
                "TraceLog_FlushAfterEveryWrite", "False");    

            // This creates the trace log folder when it is missing, so the ini file is looked for
            // in the same folder as the logs.
            string iniFilePath = System.IO.Path.Combine(TraceEngine.StaticGetLogFilePath(), "traceengine.ini");
            IniFileManager iniFile = new IniFileManager(iniFilePath, "TraceEngine");

            // status starts as success and nothing here sets it, so every entry is parsed.
            StatusChain status = new StatusChain(0);

            for (int i = 0; i < _configEntries.Length; i++)
            {
                ParseOptionValue(iniFile, i, ref status);
            }
        }

        // Accessors for static singleton options object...

        internal static bool TraceLogLogTagNames
        {
            get { return _configEntries[TraceLogLogTagNamesKey].BoolValue; }
        }

        internal static int TraceLogBufferFactoryBuffersToCache 
        {
            get { return _configEntries[TraceLogBufferFactoryBuffersToCacheKey].IntValue; }
        }

        internal static int TraceLogBufferFactoryPruningTimerSecs
        {
            get { return _configEntries[TraceLogBufferFactoryPruningTimerSecsKey].IntValue; }
        }

        internal static int TraceLogBufferFactoryInitialReserveCount
        {
            get { return _configEntries[TraceLogBufferFactoryInitialReserveCountKey].IntValue; }
        }

        internal static bool TraceLogWriteLogHeaderFooter
        {
            get { return _configEntries[TraceLogWriteLogHeaderFooterKey].BoolValue; }
        }

        internal static int TraceLogMaxAllocatedBytes
        {
            get { return _configEntries[TraceLogMaxAllocatedBytesKey].IntValue; }
        }

        internal static int TraceLogMaxFileSizeBytes
        {
            get { return _configEntries[TraceLogMaxFileSizeBytesKey].IntValue; }
        }

        internal static bool TraceLogFlushAfterEveryWrite
        {
            get { return _configEntries[TraceLogFlushAfterEveryWriteKey].BoolValue; }
        }

    
        // helper...

        private static void ParseOptionValue(IniFileManager iniFile, int idx, ref StatusChain status)
        {
            if (status.IsError)
            {
                return;
            }

            string optionValue;
            // A missing key sets the default, so each entry ends up with a parsed value.
            if (iniFile.Read(_configEntries[idx].KeyName, out optionValue))
            {
                _configEntries[idx].SetValue(optionValue);
            }
            else
            {
                _configEntries[idx].SetDefaultValue();
            }
        }
    }
}
