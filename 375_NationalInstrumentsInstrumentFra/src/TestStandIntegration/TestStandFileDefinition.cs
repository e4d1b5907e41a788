/*
 * Holds only compile-time constants that define a JSON-based configuration file format: file
 * extensions and plugin identifier strings, property names for the root, version, session,
 * driver-attribute, scope and fgen tokens, supported driver names with integer instrument
 * identifiers, and the allowed string values for scope and measurement settings. There are no
 * methods or mutable state; callers read and write tokens by these names. Because the members are
 * const, each value is compiled into the code that uses it, and changing any string changes the
 * property name or value expected in a file.
 */
namespace NationalInstruments.InstrumentFramework.TestStandIntegration
{
    internal static class TestStandFileDefinition
    {
        public const string InstrumentStudioApplicationName = "InstrumentStudio";
        
        /// <summary>
        /// The extension includes the leading dot, the same form Path.GetExtension returns, so it
        /// can be compared with that result directly without adding a dot.
        /// </summary>
        public const string ConfigurationFileExtension = ".instudioTask";
        public const string PinAwareConfigurationFileExtension = ".measconfig";
        /// <summary>
        /// Each plugin identifier pairs by name with the extension above it. Both are GUIDs written
        /// in braces with uppercase hex digits, while Guid.ToString("B") yields lowercase, so
        /// compare them case-insensitively or parse them first.
        /// </summary>
        public const string ConfigurationPluginIdentifier = "{B6E2A126-04EB-4D58-998D-5C56B28D02F3}";
        public const string PinAwareConfigurationPluginIdentifier = "{0F5FF741-996D-4375-B943-7E751C9F058C}";

        // apply those key in JToken["Version"]
        public const string ApplicationNameKey = "ApplicationName";
        public const string ApplicationVersionKey = "ApplicationVersion";
        public const string VersionInformationKey = "VersionInformation";
        public const string VersionKey = "Version";
        public const string OldestCompatibleVersionKey = "OldestCompatibleVersion";

        // RootToken Key
        public const string TimestampKey = "Timestamp";
        public const string PluginIdentifierKey = "PluginIdentifier";
        /// <summary>
        /// FileNameKey has the same text, "FileName", as Fgen_ArbitraryWaveform_FileNameKey. They
        /// differ only by the token they are read from, so changing one constant does not rename
        /// the other.
        /// </summary>
        public const string FileNameKey = "FileName";
        public const string FileExtensionKey = "FileExtension";
        public const string FileContentKey = "File";

        // SessionInfo export Token Key
        public const string PotentialSessionsCountKey = "PotentialSessionsCount";
        public const string PotentialSessionsKey = "PotentialSessions";

        // Session export Token Key
        public const string InstrumentIdentifierKey = "InstrumentIdentifier";
        public const string InstrumentTypeKey = "InstrumentType";
        public const string DriverNameKey = "DriverName";
        public const string DriverVersionKey = "DriverVersion";
        public const string ResourceNameKey = "ResourceName";
        public const string RuntimeRegistryLocationKey = "RuntimeRegistryLocation";
        public const string LocationKey = "Location";
        public const string ModelNameKey = "ModelName";
        public const string SessionChannelsKey = "SessionChannels";
        public const string EnabledChannelsKey = "EnabledChannels";
        public const string DriverOptionStringKey = "DriverOptionString";
        /// <summary>
        /// Composite format string for string.Format with one placeholder. Formatting it with a
        /// driver setup text such as "Model:X" yields "Simulate=1, DriverSetup=Model:X".
        /// </summary>
        public const string SimulatedSessionDriverOptionStringFormat = "Simulate=1, DriverSetup={0}";
        public const string DriverConfigurationKey = "DriverConfiguration";
        public const string AttributeListKey = "AttributeList";
        public const string AttributeFullNameKey = "FullName";
        public const string AttributeFormattedCurrentValueKey = "FormattedCurrentValue";
        public const string AttributeIsChannelBasedKey = "IsChannelBased";
        public const string AttributeChannelKey = "Channel";
        /// <summary>
        /// This is used to represent unknown chassis number when session is initialzed using logical name.
        /// </summary>
        public const string UnknownChassisNumber = "0";
        /// <summary>
        /// This is used to represent unknown chassis slot number when session is initialzed using logical name.
        /// </summary>
        public const string UnknownChassisSlot = "0";

        public const string InstrumentStudioRoundTripProjectName = "EditConfigurationFromTestStand";

        #region SUPPORTED_DRIVERS
        /// <summary>
        /// The DC power value "NI-DCPower" is the same text that
        /// ExportDcPowerErrorInformationProviderAttribute passes to its base. That attribute uses
        /// its own literal, so the two must be changed together.
        /// </summary>
        public const string DriverNameDmm = "SELBEDOR";
        public const string DriverNameScope = "NI-SCOPE";
        public const string DriverNameDcPower = "NI-DCPower";
        public const string DriverNameFgen = "NI-FGEN";
        public const string DriverNameRFSigGen = "NI-RFSG";

        public const string DriverNameRmx410x = "NI-RMXPowerSupply";
        public const string DriverNameRmx400x = "NI-RMXElectronicLoad";
        
        /// <summary>
        /// This key applies to the custom plugins.
        /// </summary>
        public const string IsCustomPanelKey = "IsCustomPanel";
        /// <summary>
        /// This key applies to the custom plugins.
        /// </summary>
        public const string CustomPluginDescriptionKey = "Description";
        /// <summary>
        /// This key applies to the custom plugins.
        /// </summary>
        public const string CustomPluginLongDescriptionKey = "LongDescription";
        /// <summary>
        /// This key applies to the custom plugins.
        /// </summary>
        public const string CustomPluginPanelNameKey = "PanelName";
        /// <summary>
        /// This key applies to the custom plugins.
        /// </summary>
        public const string CustomPluginPanelRuntimeConfigurationKey = "PanelRuntimeConfiguration";

        /// <summary>
        /// Instrument identifiers are distinct integers but not a contiguous range (1, 2, 3, 4, 6,
        /// 314, 99999). Code must not treat them as array indexes or loop over 1..n, and a new kind
        /// needs a value not already in this set.
        /// </summary>
        public const int InstrumentIdentifierScope = 1;
        public const int InstrumentIdentifierDcPower = 2;
        public const int InstrumentIdentifierDmm = 3;
        public const int InstrumentIdentifierFgen = 4;
        public const int InstrumentIdentifierRmx410x = 99999;
        public const int InstrumentIdentifierRmx400x = 6;
        public const int InstrumentIdentifierCustomPanel = 314;
        #endregion SUPPORTED_DRIVERS

        /// <summary>
        /// Joining "ch0" and "ch1" with string.Join and this separator yields "ch0, ch1". Splitting
        /// such text back requires the same two-character separator, including the space.
        /// </summary>
        public const string ExportItemSeparator = ", ";
        public const string ChannelStringKey = "ChannelString";
        public const string SessionDescriptionKey = "SessionDescription";
        public const string IsCxpSessionKey = "IsCxpSession";
        public const string DriverSessionPluginIdentifierKey = "DriverSessionPluginIdentifier";
        public const string SessionIdentifierKey = "SessionIdentifier";
        public const string AttributesKey = "Attributes";

        /// <summary>
        /// Id, Name and Value are the keys of one driver attribute. "Name" here is also the text of
        /// the FFT channel, math channel and scope measurement name keys, which stay separate only
        /// by the object they sit in.
        /// </summary>
        public const string DriverAttributeIdKey = "Id";
        public const string DriverAttributeNameKey = "Name";
        public const string DriverAttributeValueKey = "Value";
        public const string ValueContainsPinNameKey = "ValueContainsPinName";
        public const string PinNamesKey = "PinNames";
        public const string PinsKey = "Pins";
        public const string SessionsKey = "Sessions";
        /// <summary>
        /// DriverConfigurationKey ("DriverConfiguration"), this key ("DriverConfigurationsJson")
        /// and DriverConfigurationsKey ("DriverConfigurations") differ only by plural and suffix.
        /// This constant's name is singular but its text is plural, so check the value, not the
        /// name, when matching files.
        /// </summary>
        public const string DriverConfigurationJsonKey = "DriverConfigurationsJson";
        public const string DriverConfigurationsKey = "DriverConfigurations";
        /// <summary>
        /// These per-driver format version keys are separate from the file-level Version and
        /// OldestCompatibleVersion keys above.
        /// </summary>
        public const string DriverFormatVersionKey = "DriverFormatVersion";
        public const string DriverOldestCompatibleFormatVersionKey = "DriverOldestCompatibleFormatVersion";

        public const string ScopeMeasurementSettingsKey = "MeasurementSettings";
        public const string ScopeMeasurementsKey = "Measurements";
        public const string ScopeFFTChannelsKey = "FFTChannels";
        public const string ScopeMathChannelsKey = "MathChannels";

        #region Scope/fft_channel
        /// <summary>
        /// FFTChannel_VoltsPerDivisionKey and MathChannel_VoltsPerDivision share the text
        /// "VoltsPerDivision". The same text in different channel objects does not collide.
        /// </summary>
        public const string FFTChannel_NameKey = "Name";
        public const string FFTChannel_SourceKey = "Source";
        public const string FFTChannel_WindowKey = "Window";
        public const string FFTChannel_AveragingKey = "Averaging";
        public const string FFTChannel_NumberOfAveragesKey = "NumberOfAverages";
        public const string FFTChannel_VoltsPerDivisionKey = "VoltsPerDivision";
        #endregion

        #region Scope/math_channel
        public const string MathChannel_NameKey = "Name";
        public const string MathChannel_SourceA = "SourceA";
        public const string MathChannel_SourceB = "SourceB";
        public const string MathChannel_OperationKey = "Operation";
        public const string MathChannel_VerticalPositionKey = "VerticalPosition";
        public const string MathChannel_VoltsPerDivision = "VoltsPerDivision";
        #endregion

        #region Scope/measurement
        public const string Scope_Measurement_NameKey = "Name";
        public const string Scope_Measurement_SourceKey = "Source";
        public const string Scope_Measurement_OtherSourceKey = "OtherSource";
        /// <summary>
        /// Names and Type sit with Source and OtherSource in the measurement group. The type
        /// strings this class defines for them are Pin, FFTChannel and MathChannel.
        /// </summary>
        public const string Scope_Measurement_SourceNamesKey = "Names";
        public const string Scope_Measurement_SourceTypeKey = "Type";
        #endregion

        #region Scope/measurement_settings
        public const string Scope_MeasurementSettings_CustomGatingPosition1Key = "CustomGatingPosition1";
        public const string Scope_MeasurementSettings_CustomGatingPosition2Key = "CustomGatingPosition2";
        public const string Scope_MeasurementSettings_GatingKey = "Gating";
        public const string Scope_MeasurementSettings_HighLowMethodKey = "HighLowMethod";
        /// <summary>
        /// The high, mid and low reference levels each have both a percentage key and a volts key.
        /// The ReferenceLevelUnit value strings defined below are Percentage and Volts, one for
        /// each set.
        /// </summary>
        public const string Scope_MeasurementSettings_HighReferenceLevelPercentageKey = "HighReferenceLevelPercentage";
        public const string Scope_MeasurementSettings_MidReferenceLevelPercentageKey = "MidReferenceLevelPercentage";
        public const string Scope_MeasurementSettings_LowReferenceLevelPercentageKey = "LowReferenceLevelPercentage";
        public const string Scope_MeasurementSettings_HighReferenceLevelVoltsKey = "HighReferenceLevelVolts";
        public const string Scope_MeasurementSettings_MidReferenceLevelVoltsKey = "MidReferenceLevelVolts";
        public const string Scope_MeasurementSettings_LowReferenceLevelVoltsKey = "LowReferenceLevelVolts";
        public const string Scope_MeasurementSettings_ReferenceLevelUnitKey = "ReferenceLevelUnit";
        public const string Scope_MeasurementSettings_AcquisitionModeKey = "AcquisitionMode";
        public const string Scope_MeasurementSettings_FFTUnitsKey = "FFTUnits";
        #endregion

        #region Scope/measurement_source types
        public const string Scope_MeasurementSource_PinType = "Pin";
        public const string Scope_MeasurementSource_FFTChannelType = "FFTChannel";
        public const string Scope_MeasurementSource_MathChannelType = "MathChannel";
        #endregion

        #region scope/fft_channel_window values
        /// <summary>
        /// These are value strings rather than keys. Changing the text of one alters the value
        /// expected for that setting, independent of the constant's name.
        /// </summary>
        public const string FFTWindow_Rectangular = "Rectangular";
        public const string FFTWindow_Hanning = "Hanning";
        public const string FFTWindow_Hamming = "Hamming";
        public const string FFTWindow_BlackmanHarris = "BlackmanHarris";
        public const string FFTWindow_ExactBlackman = "ExactBlackman";
        public const string FFTWindow_Blackman = "Blackman";
        public const string FFTWindow_FlatTop = "FlatTop";
        public const string FFTWindow_FourTermBHarris = "FourTermBHarris";
        public const string FFTWindow_SevenTermBHarris = "SevenTermBHarris";
        public const string FFTWindow_LowSidelobe = "LowSidelobe";
        #endregion 

        #region scope/fft_channel_averaging values
        public const string FFTAveraging_ModeDisabled = "Disabled";
        public const string FFTAveraging_ModeMax = "Max";
        public const string FFTAveraging_ModeRMS = "RMS";
        #endregion 

        #region scope/math_channel_operation values
        public const string MathOperation_Addition = "Addition";
        public const string MathOperation_Subtraction = "Subtraction";
        public const string MathOperation_Multiplication = "Multiplication";
        public const string MathOperation_Division = "Division";
        public const string MathOperation_AdditionOverTwo = "AdditionOverTwo";
        public const string MathOperation_SubtractionOverTwo = "SubtractionOverTwo";
        #endregion 

        #region scope/measurement_settings values
        public const string MeasurementSettings_GatingScreen = "Screen";
        public const string MeasurementSettings_GatingRecord = "Record";
        public const string MeasurementSettings_GatingCustom = "Custom";
        public const string MeasurementSettings_HighLowMethodAutoSelect = "AutoSelect";
        public const string MeasurementSettings_HighLowMethodHistogram = "Histogram";
        public const string MeasurementSettings_HighLowMethodPeak = "Peak";
        public const string MeasurementSettings_ReferenceLevelUnitPercentage = "Percentage";
        public const string MeasurementSettings_ReferenceLevelUnitVolts = "Volts";
        public const string MeasurementSettings_AcquisitionMode_Sample = "Sample";
        public const string MeasurementSettings_AcquisitionMode_PeakDetect = "PeakDetect";
        public const string MeasurementSettings_AcquisitionMode_Average = "Average";
        public const string MeasurementSettings_FFTUnits_VoltsRMS = "VoltsRMS";
        public const string MeasurementSettings_FFTUnits_DbV = "DbV";
        public const string MeasurementSettings_FFTUnits_DbmV = "DbmV";
        public const string MeasurementSettings_FFTUnits_Dbm = "Dbm";
        /// <summary>
        /// The constant is named VoltsDbFS, but its text is "DbFS", and code matching stored values
        /// sees only that text.
        /// </summary>
        public const string MeasurementSettings_FFTUnits_VoltsDbFS = "DbFS";
        public const string MeasurementSettings_FFTUnits_VoltsPerRootHertz = "VoltsPerRootHertz";
        public const string MeasurementSettings_FFTUnits_DbmPerHertz = "DbmPerHertz";
        #endregion

        #region fgen
        /// <summary>
        /// Handle, FileName, ByteOrder and FileType are grouped with ArbitraryWaveforms in the fgen
        /// region as the per-waveform keys.
        /// </summary>
        public const string Fgen_ArbitraryWaveformsKey = "ArbitraryWaveforms";
        public const string Fgen_ArbitraryWaveform_HandleKey = "Handle";
        public const string Fgen_ArbitraryWaveform_FileNameKey = "FileName";
        public const string Fgen_ArbitraryWaveform_ByteOrderKey = "ByteOrder";
        public const string Fgen_ArbitraryWaveform_FileTypeKey = "FileType";
        #endregion
    }
}
