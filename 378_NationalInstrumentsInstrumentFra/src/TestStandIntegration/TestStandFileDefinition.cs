/*
 * Gathers in one place the fixed strings and numbers that describe configuration files and their
 * contents: application name, file extensions, plugin identifiers, section and attribute key
 * names, driver names, instrument identifiers, and the allowed text values for scope and FGEN
 * settings. Every member is a const, so each use takes the literal value. Renaming a member leaves
 * the stored text unchanged, while changing a value changes it at every use. Several keys share
 * one string, such as "Name", "Source", "VoltsPerDivision" and "FileName", so they stay apart only
 * by the section in which they are used.
 */
using System;
namespace NationalInstruments.InstrumentFramework.TestStandIntegration
{
    /// <summary>
    /// Being static, the class cannot be instantiated. Being internal, it is visible only inside
    /// this assembly.
    /// </summary>
    internal static class TestStandFileDefinition
    {
        public const String InstrumentStudioApplicationName = "InstrumentStudio";
        /// <summary>
        /// Both extensions include the leading dot, matching the form Path.GetExtension returns;
        /// for example, Path.GetExtension("a.measconfig") gives ".measconfig".
        /// </summary>
        public const String ConfigurationFileExtension = ".instudioTask";
        public const String PinAwareConfigurationFileExtension = ".measconfig";

        /// <summary>
        /// Both plugin identifiers are fixed braced GUID strings, held here only as opaque text,
        /// one for each of the two file kinds named above.
        /// </summary>
        public const String ConfigurationPluginIdentifier = "{B6E2A126-04EB-4D58-998D-5C56B28D02F3}";
        public const String PinAwareConfigurationPluginIdentifier = "{0F5FF741-996D-4375-B943-7E751C9F058C}";

        public const String ApplicationNameKey = "ApplicationName";
        public const String ApplicationVersionKey = "ApplicationVersion";
        public const String VersionInformationKey = "VersionInformation";
        //Section Keys
        public const String VersionKey = "Version";
        public const String OldestCompatibleVersionKey = "OldestCompatibleVersion";
        public const String TimestampKey = "Timestamp";

        public const String PluginIdentifierKey = "PluginIdentifier";
        public const String FileNameKey = "FileName";
        public const String FileExtensionKey = "FileExtension";
        public const String FileContentKey = "File";

        public const String PotentialSessionsCountKey = "PotentialSessionsCount";
        public const String PotentialSessionsKey = "PotentialSessions";

        public const String InstrumentIdentifierKey = "InstrumentIdentifier";
        public const String InstrumentTypeKey = "InstrumentType";
        public const String DriverNameKey = "DriverName";
        public const String DriverVersionKey = "DriverVersion";
        public const String ResourceNameKey = "ResourceName";
        public const String RuntimeRegistryLocationKey = "RuntimeRegistryLocation";
        public const String LocationKey = "Location";
        public const String ModelNameKey = "ModelName";
        public const String SessionChannelsKey = "SessionChannels";
        public const String EnabledChannelsKey = "EnabledChannels";
        public const String DriverOptionStringKey = "DriverOptionString";
        /// <summary>
        /// The {0} placeholder takes the driver setup text through String.Format; for example,
        /// String.Format(SimulatedSessionDriverOptionStringFormat, "abc") yields "Simulate=1,
        /// DriverSetup=abc".
        /// </summary>
        public const String SimulatedSessionDriverOptionStringFormat = "Simulate=1, DriverSetup={0}";
        public const String DriverConfigurationKey = "DriverConfiguration";

        public const String AttributeListKey = "AttributeList";
        public const String AttributeFullNameKey = "FullName";
        public const String AttributeFormattedCurrentValueKey = "FormattedCurrentValue";
        public const String AttributeIsChannelBasedKey = "IsChannelBased";
        public const String AttributeChannelKey = "Channel";

        /// <summary>
        /// An unknown chassis number and an unknown slot are both the string "0", not an empty or
        /// null value.
        /// </summary>
        public const String UnknownChassisNumber = "0";
        public const String UnknownChassisSlot = "0";

        public const String InstrumentStudioRoundTripProjectName = "EditConfigurationFromTestStand";

        /// <summary>
        /// DriverNameScope holds the same text that ExportScopeErrorInformationProviderAttribute
        /// passes to its base attribute. Each driver name string is used exactly as it stands.
        /// </summary>
        public const String DriverNameDmm = "SELBEDOR";
        public const String DriverNameScope = "NI-SCOPE";
        public const String DriverNameDcPower = "NI-DCPower";
        public const String DriverNameFgen = "NI-FGEN";
        public const String DriverNameRFSigGen = "NI-RFSG";
        public const String DriverNameRmx410x = "NI-RMXPowerSupply";
        public const String DriverNameRmx400x = "NI-RMXElectronicLoad";

        public const String IsCustomPanelKey = "IsCustomPanel";

        //Instrument Identifier used for Custom Panel
        public const Int32 InstrumentIdentifierScope = 1;
        /// <summary>
        /// The identifiers are distinct but do not form a contiguous range; for example, Rmx410x is
        /// 99999 while Rmx400x is 6. A check against them therefore has to test each constant
        /// rather than a span of numbers.
        /// </summary>
        public const Int32 InstrumentIdentifierDcPower = 2;
        public const Int32 InstrumentIdentifierDmm = 3;
        public const Int32 InstrumentIdentifierFgen = 4;
        public const Int32 InstrumentIdentifierRmx410x = 99999;
        public const Int32 InstrumentIdentifierRmx400x = 6;
        public const Int32 InstrumentIdentifierCustomPanel = 314;

        public const String CustomPluginDescriptionKey = "Description";
        public const String CustomPluginLongDescriptionKey = "LongDescription";
        public const String CustomPluginPanelNameKey = "PanelName";
        public const String CustomPluginPanelRuntimeConfigurationKey = "PanelRuntimeConfiguration";

        /// <summary>
        /// Joining "A" and "B" with String.Join(ExportItemSeparator, ...) gives "A, B". Splitting
        /// back must use the full two-character separator, or every later item keeps a leading
        /// space.
        /// </summary>
        public const String ExportItemSeparator = ", ";


        //Shared Section Keys
        public const String ChannelStringKey = "ChannelString";
        public const String SessionDescriptionKey = "SessionDescription";
        public const String IsCxpSessionKey = "IsCxpSession";
        public const String DriverSessionPluginIdentifierKey = "DriverSessionPluginIdentifier";
        public const String SessionIdentifierKey = "SessionIdentifier";

        //Shared Attribute Keys
        public const String AttributesKey = "Attributes";
        public const String DriverAttributeIdKey = "Id";
        public const String DriverAttributeNameKey = "Name";
        public const String DriverAttributeValueKey = "Value";
        public const String ValueContainsPinNameKey = "ValueContainsPinName";
        public const String PinNamesKey = "PinNames";
        public const String PinsKey = "Pins";

        //Driver Sections
        public const String SessionsKey = "Sessions";
        public const String DriverConfigurationsKey = "DriverConfigurations";

        /// <summary>
        /// The stored text is "DriverConfigurationsJson", with a plural s that the member name
        /// lacks.
        /// </summary>
        public const String DriverConfigurationJsonKey = "DriverConfigurationsJson";
        public const String DriverFormatVersionKey = "DriverFormatVersion";
        public const String DriverOldestCompatibleFormatVersionKey = "DriverOldestCompatibleFormatVersion";

        //Scope
        public const String ScopeMeasurementSettingsKey = "MeasurementSettings";
        public const String ScopeMeasurementsKey = "Measurements";
        
        public const String ScopeFFTChannelsKey = "FFTChannels";
        public const String FFTChannel_NameKey = "Name";
        public const String FFTChannel_SourceKey = "Source";
        public const String FFTChannel_WindowKey = "Window";
        public const String FFTChannel_AveragingKey = "Averaging";
        public const String FFTChannel_NumberOfAveragesKey = "NumberOfAverages";
        public const String FFTChannel_VoltsPerDivisionKey = "VoltsPerDivision";

        public const String ScopeMathChannelsKey = "MathChannels";
        public const String MathChannel_NameKey = "Name";
        public const String MathChannel_SourceA = "SourceA";
        public const String MathChannel_SourceB = "SourceB";
        public const String MathChannel_OperationKey = "Operation";
        public const String MathChannel_VerticalPositionKey = "VerticalPosition";
        public const String MathChannel_VoltsPerDivision = "VoltsPerDivision";

        public const String Scope_Measurement_NameKey = "Name";
        public const String Scope_Measurement_SourceKey = "Source";
        public const String Scope_Measurement_OtherSourceKey = "OtherSource";

        /// <summary>
        /// These keys hold "Names" and "Type". The three Scope_MeasurementSource_* constants
        /// further down are the type texts defined here: "Pin", "FFTChannel" and "MathChannel".
        /// </summary>
        public const String Scope_Measurement_SourceNamesKey = "Names";
        public const String Scope_Measurement_SourceTypeKey = "Type";

        public const String Scope_MeasurementSettings_CustomGatingPosition1Key = "CustomGatingPosition1";
        public const String Scope_MeasurementSettings_CustomGatingPosition2Key = "CustomGatingPosition2";
        public const String Scope_MeasurementSettings_GatingKey = "Gating";
        public const String Scope_MeasurementSettings_HighLowMethodKey = "HighLowMethod";
        /// <summary>
        /// Reference levels are kept as two triples, percentages and volts. The ReferenceLevelUnit
        /// texts "Percentage" and "Volts" below name the two units.
        /// </summary>
        public const String Scope_MeasurementSettings_HighReferenceLevelPercentageKey = "HighReferenceLevelPercentage";
        public const String Scope_MeasurementSettings_MidReferenceLevelPercentageKey = "MidReferenceLevelPercentage";
        public const String Scope_MeasurementSettings_LowReferenceLevelPercentageKey = "LowReferenceLevelPercentage";
        public const String Scope_MeasurementSettings_HighReferenceLevelVoltsKey = "HighReferenceLevelVolts";
        public const String Scope_MeasurementSettings_MidReferenceLevelVoltsKey = "MidReferenceLevelVolts";
        public const String Scope_MeasurementSettings_LowReferenceLevelVoltsKey = "LowReferenceLevelVolts";
        public const String Scope_MeasurementSettings_ReferenceLevelUnitKey = "ReferenceLevelUnit";
        public const String Scope_MeasurementSettings_AcquisitionModeKey = "AcquisitionMode";
        public const String Scope_MeasurementSettings_FFTUnitsKey = "FFTUnits";

        public const String Scope_MeasurementSource_PinType = "Pin";
        public const String Scope_MeasurementSource_FFTChannelType = "FFTChannel";
        public const String Scope_MeasurementSource_MathChannelType = "MathChannel";

        /// <summary>
        /// "Blackman" is a prefix of "BlackmanHarris" and a suffix of "ExactBlackman", so telling
        /// window texts apart needs a whole-string comparison, not a prefix or contains test.
        /// </summary>
        public const String FFTWindow_Rectangular = "Rectangular";
        public const String FFTWindow_Hanning = "Hanning";
        public const String FFTWindow_Hamming = "Hamming";
        public const String FFTWindow_BlackmanHarris = "BlackmanHarris";
        public const String FFTWindow_ExactBlackman = "ExactBlackman";
        public const String FFTWindow_Blackman = "Blackman";
        public const String FFTWindow_FlatTop = "FlatTop";
        public const String FFTWindow_FourTermBHarris = "FourTermBHarris";
        public const String FFTWindow_SevenTermBHarris = "SevenTermBHarris";
        public const String FFTWindow_LowSidelobe = "LowSidelobe";

        /// <summary>
        /// Three averaging texts; "Disabled" is one of the modes rather than an absent value.
        /// </summary>
        public const String FFTAveraging_ModeDisabled = "Disabled";
        public const String FFTAveraging_ModeMax = "Max";
        public const String FFTAveraging_ModeRMS = "RMS";

        /// <summary>
        /// "Addition" and "Subtraction" are prefixes of "AdditionOverTwo" and "SubtractionOverTwo",
        /// so matching an operation must compare the whole text.
        /// </summary>
        public const String MathOperation_Addition = "Addition";
        public const String MathOperation_Subtraction = "Subtraction";
        public const String MathOperation_Multiplication = "Multiplication";
        public const String MathOperation_Division = "Division";
        public const String MathOperation_AdditionOverTwo = "AdditionOverTwo";
        public const String MathOperation_SubtractionOverTwo = "SubtractionOverTwo";

        /// <summary>
        /// Gating has three texts. "Custom" is the one named to pair with the CustomGatingPosition1
        /// and CustomGatingPosition2 keys above.
        /// </summary>
        public const String MeasurementSettings_GatingScreen = "Screen";
        public const String MeasurementSettings_GatingRecord = "Record";
        public const String MeasurementSettings_GatingCustom = "Custom";
        public const String MeasurementSettings_HighLowMethodAutoSelect = "AutoSelect";
        public const String MeasurementSettings_HighLowMethodHistogram = "Histogram";
        public const String MeasurementSettings_HighLowMethodPeak = "Peak";
        public const String MeasurementSettings_ReferenceLevelUnitPercentage = "Percentage";
        public const String MeasurementSettings_ReferenceLevelUnitVolts = "Volts";
        public const String MeasurementSettings_AcquisitionMode_Sample = "Sample";
        public const String MeasurementSettings_AcquisitionMode_PeakDetect = "PeakDetect";
        public const String MeasurementSettings_AcquisitionMode_Average = "Average";
        public const String MeasurementSettings_FFTUnits_VoltsRMS = "VoltsRMS";
        public const String MeasurementSettings_FFTUnits_DbV = "DbV";
        public const String MeasurementSettings_FFTUnits_DbmV = "DbmV";
        public const String MeasurementSettings_FFTUnits_Dbm = "Dbm";
        /// <summary>
        /// The stored text is "DbFS" without the "Volts" that the member name carries, while every
        /// other FFT unit text matches its name. "Dbm" is also a prefix of "DbmV" and
        /// "DbmPerHertz", so these texts need whole-string comparison.
        /// </summary>
        public const String MeasurementSettings_FFTUnits_VoltsDbFS = "DbFS";
        public const String MeasurementSettings_FFTUnits_VoltsPerRootHertz = "VoltsPerRootHertz";
        public const String MeasurementSettings_FFTUnits_DbmPerHertz = "DbmPerHertz";

        //FGEN
        public const String Fgen_ArbitraryWaveformsKey = "ArbitraryWaveforms";

        /// <summary>
        /// These are the four FGEN arbitrary-waveform keys; the FileName key repeats the text of
        /// FileNameKey.
        /// </summary>
        public const String Fgen_ArbitraryWaveform_HandleKey = "Handle";
        public const String Fgen_ArbitraryWaveform_FileNameKey = "FileName";
        public const String Fgen_ArbitraryWaveform_ByteOrderKey = "ByteOrder";
        public const String Fgen_ArbitraryWaveform_FileTypeKey = "FileType";
    }
}
