/*
 * Collects the fixed strings and numbers used as keys, option values and identifiers in
 * InstrumentStudio configuration files. All of them are const, so changing a value changes every
 * place that reads or writes it. Several keys share the same text, for example Name, Source,
 * VoltsPerDivision, FileName and Channel. Such keys are told apart only by the element they appear
 * in, and renaming one constant leaves the others with the old text.
 */
namespace NationalInstruments.InstrumentFramework.TestStandIntegration
{
    internal static class TestStandFileDefinition
    {
        public const string InstrumentStudioApplicationName = @"InstrumentStudio";
        /// <summary>
        /// Both extensions include the leading dot, the form Path.GetExtension returns. Appending
        /// one to a base name gives, for example, task.instudioTask.
        /// </summary>
        public const string ConfigurationFileExtension = @".instudioTask";
        public const string PinAwareConfigurationFileExtension = @".measconfig";

        /// <summary>
        /// These are braced GUID text held as plain strings. Ordinary string equality on them
        /// depends on letter case and braces, while parsing both sides with Guid.Parse compares the
        /// values themselves.
        /// </summary>
        public const string ConfigurationPluginIdentifier = @"{B6E2A126-04EB-4D58-998D-5C56B28D02F3}";
        public const string PinAwareConfigurationPluginIdentifier = @"{0F5FF741-996D-4375-B943-7E751C9F058C}";

        public const string ApplicationNameKey = @"ApplicationName";
        public const string ApplicationVersionKey = @"ApplicationVersion";
        public const string VersionInformationKey = @"VersionInformation";
        public const string VersionKey = @"Version";
        public const string OldestCompatibleVersionKey = @"OldestCompatibleVersion";
        public const string TimestampKey = @"Timestamp";
        public const string PluginIdentifierKey = @"PluginIdentifier";
        /// <summary>
        /// FileNameKey's text, FileName, is the same as Fgen_ArbitraryWaveform_FileNameKey's.
        /// FileContentKey's text is File, not FileContent.
        /// </summary>
        public const string FileNameKey = @"FileName";
        public const string FileExtensionKey = @"FileExtension";
        public const string FileContentKey = @"File";

        /// <summary>
        /// The count and the list are separate keys, so a count value and the list it counts can
        /// appear as two entries.
        /// </summary>
        public const string PotentialSessionsCountKey = @"PotentialSessionsCount";
        public const string PotentialSessionsKey = @"PotentialSessions";
        public const string InstrumentIdentifierKey = @"InstrumentIdentifier";
        public const string InstrumentTypeKey = @"InstrumentType";
        public const string DriverNameKey = @"DriverName";
        public const string DriverVersionKey = @"DriverVersion";
        public const string ResourceNameKey = @"ResourceName";
        public const string RuntimeRegistryLocationKey = @"RuntimeRegistryLocation";
        public const string LocationKey = @"Location";
        public const string ModelNameKey = @"ModelName";
        public const string SessionChannelsKey = @"SessionChannels";
        public const string EnabledChannelsKey = @"EnabledChannels";
        public const string DriverOptionStringKey = @"DriverOptionString";
        /// <summary>
        /// The {0} placeholder takes one argument through string.Format. For example, the argument
        /// abc gives Simulate=1, DriverSetup=abc.
        /// </summary>
        public const string SimulatedSessionDriverOptionStringFormat = @"Simulate=1, DriverSetup={0}";
        public const string DriverConfigurationKey = @"DriverConfiguration";
        public const string AttributeListKey = @"AttributeList";
        public const string AttributeFullNameKey = @"FullName";
        public const string AttributeFormattedCurrentValueKey = @"FormattedCurrentValue";
        public const string AttributeIsChannelBasedKey = @"IsChannelBased";
        public const string AttributeChannelKey = @"Channel";

        /// <summary>
        /// The chassis number and slot are the text 0, not the integer 0, so comparisons against
        /// them need the string form.
        /// </summary>
        public const string UnknownChassisNumber = @"0";
        public const string UnknownChassisSlot = @"0";
        public const string InstrumentStudioRoundTripProjectName = @"EditConfigurationFromTestStand";
        /// <summary>
        /// Driver name texts. DriverNameFgen has the same text as the literal the FGen error
        /// provider attribute passes to its base, but the two are separate literals, so changing
        /// one does not change the other.
        /// </summary>
        public const string DriverNameDmm = @"SELBEDOR";
        public const string DriverNameScope = @"NI-SCOPE";
        public const string DriverNameDcPower = @"NI-DCPower";
        public const string DriverNameFgen = @"NI-FGEN";
        public const string DriverNameRFSigGen = @"NI-RFSG";
        public const string DriverNameRmx410x = @"NI-RMXPowerSupply";
        public const string DriverNameRmx400x = @"NI-RMXElectronicLoad";

        /// <summary>
        /// Numeric instrument type codes. Each value here differs from every other one, and the set
        /// has gaps: there is no 5, Rmx410x is 99999 and the custom panel is 314.
        /// </summary>
        public const int InstrumentIdentifierScope = 1;
        public const int InstrumentIdentifierDcPower = 2;
        public const int InstrumentIdentifierDmm = 3;
        public const int InstrumentIdentifierFgen = 4;
        public const int InstrumentIdentifierRmx410x = 99999;
        public const int InstrumentIdentifierRmx400x = 6;
        public const int InstrumentIdentifierCustomPanel = 314; // Pi
        /// <summary>
        /// Joining a and b with this separator gives a, b. Splitting a joined string must use the
        /// full two-character separator, or every item after the first keeps a leading space.
        /// </summary>
        public const string ExportItemSeparator = ", ";

        public const string ChannelStringKey = @"ChannelString";
        public const string SessionDescriptionKey = @"SessionDescription";
        public const string IsCxpSessionKey = @"IsCxpSession";

        public const string DriverSessionPluginIdentifierKey = @"DriverSessionPluginIdentifier";
        public const string SessionIdentifierKey = @"SessionIdentifier";
        public const string AttributesKey = @"Attributes";

        /// <summary>
        /// Id, Name and Value are short keys for a driver attribute. Name is the same text as the
        /// FFT channel, math channel and measurement name keys.
        /// </summary>
        public const string DriverAttributeIdKey = @"Id";
        public const string DriverAttributeNameKey = @"Name";
        public const string DriverAttributeValueKey = @"Value";
        public const string ValueContainsPinNameKey = @"ValueContainsPinName";

        public const string PinNamesKey = @"PinNames";
        public const string PinsKey = @"Pins";
        public const string SessionsKey = @"Sessions";
        public const string DriverConfigurationsKey = @"DriverConfigurations";
        /// <summary>
        /// Its text is DriverConfigurationsJson, which differs from DriverConfigurationsKey only by
        /// the Json suffix.
        /// </summary>
        public const string DriverConfigurationJsonKey = @"DriverConfigurationsJson";
        /// <summary>
        /// These driver format version keys are separate from the file-level Version and
        /// OldestCompatibleVersion keys, so the two kinds of version can sit side by side.
        /// </summary>
        public const string DriverFormatVersionKey = @"DriverFormatVersion";
        public const string DriverOldestCompatibleFormatVersionKey = @"DriverOldestCompatibleFormatVersion";

        /// <summary>
        /// ScopeMeasurementSettingsKey's text is MeasurementSettings, without the Scope prefix that
        /// its constant name carries.
        /// </summary>
        public const string ScopeMeasurementSettingsKey = @"MeasurementSettings";
        public const string ScopeMeasurementsKey = @"Measurements";
        public const string ScopeFFTChannelsKey = @"FFTChannels";
        public const string ScopeMathChannelsKey = @"MathChannels";

        // FFT channel keys
        public const string FFTChannel_NameKey = @"Name";
        /// <summary>
        /// The Source and VoltsPerDivision texts recur among the math channel and measurement keys
        /// below.
        /// </summary>
        public const string FFTChannel_SourceKey = @"Source";
        public const string FFTChannel_WindowKey = @"Window";
        public const string FFTChannel_AveragingKey = @"Averaging";
        public const string FFTChannel_NumberOfAveragesKey = @"NumberOfAverages";
        public const string FFTChannel_VoltsPerDivisionKey = @"VoltsPerDivision";

        // Math channel keys
        public const string MathChannel_NameKey = @"Name";
        /// <summary>
        /// SourceA and SourceB differ only by their last letter. MathChannel_VoltsPerDivision has
        /// the same text as FFTChannel_VoltsPerDivisionKey, even though its constant name lacks the
        /// Key suffix.
        /// </summary>
        public const string MathChannel_SourceA = @"SourceA";
        public const string MathChannel_SourceB = @"SourceB";
        public const string MathChannel_OperationKey = @"Operation";
        public const string MathChannel_VerticalPositionKey = @"VerticalPosition";
        public const string MathChannel_VoltsPerDivision = @"VoltsPerDivision";

        // Scope measurement keys
        public const string Scope_Measurement_NameKey = @"Name";
        public const string Scope_Measurement_SourceKey = @"Source";
        /// <summary>
        /// OtherSource is a second key beside Source. SourceNamesKey's text is just Names and
        /// SourceTypeKey's is just Type.
        /// </summary>
        public const string Scope_Measurement_OtherSourceKey = @"OtherSource";
        public const string Scope_Measurement_SourceNamesKey = @"Names";
        public const string Scope_Measurement_SourceTypeKey = @"Type";

        // Scope measurement settings keys
        public const string Scope_MeasurementSettings_CustomGatingPosition1Key = @"CustomGatingPosition1";
        public const string Scope_MeasurementSettings_CustomGatingPosition2Key = @"CustomGatingPosition2";
        public const string Scope_MeasurementSettings_GatingKey = @"Gating";
        public const string Scope_MeasurementSettings_HighLowMethodKey = @"HighLowMethod";
        /// <summary>
        /// The high, mid and low reference levels each have a percentage key and a volts key. The
        /// reference level unit option texts below are Percentage and Volts.
        /// </summary>
        public const string Scope_MeasurementSettings_HighReferenceLevelPercentageKey = @"HighReferenceLevelPercentage";
        public const string Scope_MeasurementSettings_MidReferenceLevelPercentageKey = @"MidReferenceLevelPercentage";
        public const string Scope_MeasurementSettings_LowReferenceLevelPercentageKey = @"LowReferenceLevelPercentage";
        public const string Scope_MeasurementSettings_HighReferenceLevelVoltsKey = @"HighReferenceLevelVolts";
        public const string Scope_MeasurementSettings_MidReferenceLevelVoltsKey = @"MidReferenceLevelVolts";
        public const string Scope_MeasurementSettings_LowReferenceLevelVoltsKey = @"LowReferenceLevelVolts";
        public const string Scope_MeasurementSettings_ReferenceLevelUnitKey = @"ReferenceLevelUnit";
        public const string Scope_MeasurementSettings_AcquisitionModeKey = @"AcquisitionMode";
        public const string Scope_MeasurementSettings_FFTUnitsKey = @"FFTUnits";
        /// <summary>
        /// Pin, FFTChannel and MathChannel are option texts, not keys, even though they sit among
        /// the key constants.
        /// </summary>
        public const string Scope_MeasurementSource_PinType = @"Pin";
        public const string Scope_MeasurementSource_FFTChannelType = @"FFTChannel";
        public const string Scope_MeasurementSource_MathChannelType = @"MathChannel";

        // FFT channel windows
        public const string FFTWindow_Rectangular = @"Rectangular";
        /// <summary>
        /// Window options are plain strings, so default C# string equality on them is
        /// case-sensitive. For example, BlackmanHarris, FourTermBHarris and SevenTermBHarris are
        /// three distinct values.
        /// </summary>
        public const string FFTWindow_Hanning = @"Hanning";
        public const string FFTWindow_Hamming = @"Hamming";
        public const string FFTWindow_BlackmanHarris = @"BlackmanHarris";
        public const string FFTWindow_ExactBlackman = @"ExactBlackman";
        public const string FFTWindow_Blackman = @"Blackman";
        public const string FFTWindow_FlatTop = @"FlatTop";
        public const string FFTWindow_FourTermBHarris = @"FourTermBHarris";
        public const string FFTWindow_SevenTermBHarris = @"SevenTermBHarris";
        public const string FFTWindow_LowSidelobe = @"LowSidelobe";

        // FFT averaging
        public const string FFTAveraging_ModeDisabled = @"Disabled";
        public const string FFTAveraging_ModeMax = @"Max";
        public const string FFTAveraging_ModeRMS = @"RMS";

        // Math operations options
        public const string MathOperation_Addition = @"Addition";
        public const string MathOperation_Subtraction = @"Subtraction";
        public const string MathOperation_Multiplication = @"Multiplication";
        public const string MathOperation_Division = @"Division";
        /// <summary>
        /// AdditionOverTwo and SubtractionOverTwo are option texts separate from Addition and
        /// Subtraction.
        /// </summary>
        public const string MathOperation_AdditionOverTwo = @"AdditionOverTwo";
        public const string MathOperation_SubtractionOverTwo = @"SubtractionOverTwo";

        // Measurement settings options
        public const string MeasurementSettings_GatingScreen = @"Screen";
        public const string MeasurementSettings_GatingRecord = @"Record";
        public const string MeasurementSettings_GatingCustom = @"Custom";
        public const string MeasurementSettings_HighLowMethodAutoSelect = @"AutoSelect";
        public const string MeasurementSettings_HighLowMethodHistogram = @"Histogram";
        public const string MeasurementSettings_HighLowMethodPeak = @"Peak";
        public const string MeasurementSettings_ReferenceLevelUnitPercentage = @"Percentage";
        public const string MeasurementSettings_ReferenceLevelUnitVolts = @"Volts";
        public const string MeasurementSettings_AcquisitionMode_Sample = @"Sample";
        public const string MeasurementSettings_AcquisitionMode_PeakDetect = @"PeakDetect";
        public const string MeasurementSettings_AcquisitionMode_Average = @"Average";
        public const string MeasurementSettings_FFTUnits_VoltsRMS = @"VoltsRMS";
        public const string MeasurementSettings_FFTUnits_DbV = @"DbV";
        public const string MeasurementSettings_FFTUnits_DbmV = @"DbmV";
        public const string MeasurementSettings_FFTUnits_Dbm = @"Dbm";
        /// <summary>
        /// Its text is DbFS, without the Volts part that its constant name contains.
        /// </summary>
        public const string MeasurementSettings_FFTUnits_VoltsDbFS = @"DbFS";
        public const string MeasurementSettings_FFTUnits_VoltsPerRootHertz = @"VoltsPerRootHertz";
        public const string MeasurementSettings_FFTUnits_DbmPerHertz = @"DbmPerHertz";

        // custom panel
        public const string IsCustomPanelKey = @"IsCustomPanel";
        public const string CustomPluginDescriptionKey = @"Description";
        public const string CustomPluginLongDescriptionKey = @"LongDescription";
        public const string CustomPluginPanelNameKey = @"PanelName";
        public const string CustomPluginPanelRuntimeConfigurationKey = @"PanelRuntimeConfiguration";

        // FGen
        public const string Fgen_ArbitraryWaveformsKey = @"ArbitraryWaveforms";
        /// <summary>
        /// These four texts, together with ArbitraryWaveforms, match the literals that
        /// TestStandArbitraryWaveform and TestStandSessionConfiguration write. Those types use
        /// their own literals, so both places must be changed together. The JSON driver
        /// configuration parser uses camelCase keys instead.
        /// </summary>
        public const string Fgen_ArbitraryWaveform_HandleKey = @"Handle";
        public const string Fgen_ArbitraryWaveform_FileNameKey = @"FileName";
        public const string Fgen_ArbitraryWaveform_ByteOrderKey = @"ByteOrder";
        public const string Fgen_ArbitraryWaveform_FileTypeKey = @"FileType";
    }
}
