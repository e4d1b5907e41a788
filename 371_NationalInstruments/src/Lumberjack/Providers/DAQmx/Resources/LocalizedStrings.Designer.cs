// Written new: the DAQmx providers' string table (the files read it as Resources.LocalizedStrings; the tree holds
// neither the class nor its .resx). Only the strings the files read; texts written from their names.
namespace NationalInstruments.Lumberjack.Providers.DAQmx.Resources
{
    using System.Globalization;
    using System.Resources;

    internal class LocalizedStrings
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager => resourceMan ?? (resourceMan = new ResourceManager("NationalInstruments.Lumberjack.Providers.DAQmx.Resources.LocalizedStrings", typeof(LocalizedStrings).Assembly));

        internal static CultureInfo Culture { get; set; }

        internal static string Accept => ResourceManager.GetString("Accept", Culture);

        internal static string AccessoryAdded => ResourceManager.GetString("AccessoryAdded", Culture);

        internal static string InputTerminalHysteresis => ResourceManager.GetString("InputTerminalHysteresis", Culture);
        internal static string InputTerminalVoltageThreshold => ResourceManager.GetString("InputTerminalVoltageThreshold", Culture);
        internal static string ResetTerminalHysteresis => ResourceManager.GetString("ResetTerminalHysteresis", Culture);
        internal static string ResetTerminalVoltageThreshold => ResourceManager.GetString("ResetTerminalVoltageThreshold", Culture);
        internal static string VoltageThresholdType => ResourceManager.GetString("VoltageThresholdType", Culture);
        internal static string VoltageThresholdValue => ResourceManager.GetString("VoltageThresholdValue", Culture);
        internal static string DistancePerPulse => ResourceManager.GetString("DistancePerPulse", Culture);
        internal static string PulsesPerRevolution => ResourceManager.GetString("PulsesPerRevolution", Culture);
        internal static string AccessoryPosition => ResourceManager.GetString("AccessoryPosition", Culture);

        internal static string AccessoryDisconnectedMessage => ResourceManager.GetString("AccessoryDisconnectedMessage", Culture);

        internal static string AccessoryReplaced => ResourceManager.GetString("AccessoryReplaced", Culture);

        internal static string AccessoryUnsupported => ResourceManager.GetString("AccessoryUnsupported", Culture);

        internal static string AccessoryWarningMessage => ResourceManager.GetString("AccessoryWarningMessage", Culture);

        internal static string ActiveEdge => ResourceManager.GetString("ActiveEdge", Culture);

        internal static string ActualRate => ResourceManager.GetString("ActualRate", Culture);

        internal static string AdvancedTabName => ResourceManager.GetString("AdvancedTabName", Culture);

        internal static string ApplyAll => ResourceManager.GetString("ApplyAll", Culture);

        internal static string ApplyAllCalculatedShuntGains => ResourceManager.GetString("ApplyAllCalculatedShuntGains", Culture);

        internal static string BottomGroupName => ResourceManager.GetString("BottomGroupName", Culture);

        internal static string Bridge => ResourceManager.GetString("Bridge", Culture);

        internal static string BridgeConfiguration => ResourceManager.GetString("BridgeConfiguration", Culture);

        internal static string BridgeOffset => ResourceManager.GetString("BridgeOffset", Culture);

        internal static string BridgeOffsetLabel => ResourceManager.GetString("BridgeOffsetLabel", Culture);

        internal static string BridgeResistance => ResourceManager.GetString("BridgeResistance", Culture);

        internal static string BufferAllocationErrorString => ResourceManager.GetString("BufferAllocationErrorString", Culture);

        internal static string BufferAllocationSimulatedMessage => ResourceManager.GetString("BufferAllocationSimulatedMessage", Culture);

        internal static string CoercionWarningFormatString => ResourceManager.GetString("CoercionWarningFormatString", Culture);
        internal static string BufferAllocationWarningString => ResourceManager.GetString("BufferAllocationWarningString", Culture);

        internal static string Calculate => ResourceManager.GetString("Calculate", Culture);

        internal static string CalculateNChannels => ResourceManager.GetString("CalculateNChannels", Culture);

        internal static string CalculateShuntGain => ResourceManager.GetString("CalculateShuntGain", Culture);

        internal static string Calculated => ResourceManager.GetString("Calculated", Culture);

        internal static string Calculating => ResourceManager.GetString("Calculating", Culture);

        internal static string CalculatingChannels => ResourceManager.GetString("CalculatingChannels", Culture);

        internal static string CalculationFailed => ResourceManager.GetString("CalculationFailed", Culture);

        internal static string CalculationSuccessful => ResourceManager.GetString("CalculationSuccessful", Culture);

        internal static string CalibrationOperationTimedOut => ResourceManager.GetString("CalibrationOperationTimedOut", Culture);

        internal static string ChannelNotConfiguredDeviceSubtext => ResourceManager.GetString("ChannelNotConfiguredDeviceSubtext", Culture);

        internal static string ChannelNotConfiguredFilteringSubtext => ResourceManager.GetString("ChannelNotConfiguredFilteringSubtext", Culture);

        internal static string ChannelSubsystemLabel_AnalogInput => ResourceManager.GetString("ChannelSubsystemLabel_AnalogInput", Culture);

        internal static string ChannelSubsystemLabel_AnalogOutput => ResourceManager.GetString("ChannelSubsystemLabel_AnalogOutput", Culture);

        internal static string ChannelSubsystemLabel_CounterInput => ResourceManager.GetString("ChannelSubsystemLabel_CounterInput", Culture);

        internal static string ChannelSubsystemLabel_DigitalIO => ResourceManager.GetString("ChannelSubsystemLabel_DigitalIO", Culture);

        internal static string ChannelSubsystemLabel_DigitalInput => ResourceManager.GetString("ChannelSubsystemLabel_DigitalInput", Culture);

        internal static string ChannelSubsystemLabel_DigitalOutput => ResourceManager.GetString("ChannelSubsystemLabel_DigitalOutput", Culture);

        internal static string ChannelSubsystemLabel_StaticDigitalIO => ResourceManager.GetString("ChannelSubsystemLabel_StaticDigitalIO", Culture);

        internal static string ChannelSubsystemLabel_StaticDigitalInput => ResourceManager.GetString("ChannelSubsystemLabel_StaticDigitalInput", Culture);

        internal static string ChannelSynchronizationError => ResourceManager.GetString("ChannelSynchronizationError", Culture);

        internal static string ChannelsFormatString => ResourceManager.GetString("ChannelsFormatString", Culture);

        internal static string CjcSource => ResourceManager.GetString("CjcSource", Culture);

        internal static string CjcTemperature => ResourceManager.GetString("CjcTemperature", Culture);

        internal static string ConfigurationTabName => ResourceManager.GetString("ConfigurationTabName", Culture);

        internal static string ControlWatermark_MixedValues => ResourceManager.GetString("ControlWatermark_MixedValues", Culture);

        internal static string Counter => ResourceManager.GetString("Counter", Culture);

        internal static string Coupling => ResourceManager.GetString("Coupling", Culture);

        internal static string CurrentOutput => ResourceManager.GetString("CurrentOutput", Culture);

        internal static string CustomUnit => ResourceManager.GetString("CustomUnit", Culture);

        internal static string CutoffBand => ResourceManager.GetString("CutoffBand", Culture);

        internal static string CutoffFrequenciesChangedAlert => ResourceManager.GetString("CutoffFrequenciesChangedAlert", Culture);

        internal static string CutoffFrequenciesHaveChanged => ResourceManager.GetString("CutoffFrequenciesHaveChanged", Culture);

        internal static string CutoffFrequency => ResourceManager.GetString("CutoffFrequency", Culture);

        internal static string DaqmxLoggingErrorFormatString => ResourceManager.GetString("DaqmxLoggingErrorFormatString", Culture);

        internal static string DecodingType => ResourceManager.GetString("DecodingType", Culture);

        internal static string Details => ResourceManager.GetString("Details", Culture);

        internal static string DetailsFormatThreeItems => ResourceManager.GetString("DetailsFormatThreeItems", Culture);

        internal static string DetailsFormatTwoItems => ResourceManager.GetString("DetailsFormatTwoItems", Culture);

        internal static string DigitalChannelCounterOwnersFormat => ResourceManager.GetString("DigitalChannelCounterOwnersFormat", Culture);

        internal static string DigitalFilter => ResourceManager.GetString("DigitalFilter", Culture);

        internal static string DigitalFilterMinimumPulseWidth => ResourceManager.GetString("DigitalFilterMinimumPulseWidth", Culture);

        internal static string DigitalFilterMinimumPulseWidthRange => ResourceManager.GetString("DigitalFilterMinimumPulseWidthRange", Culture);

        internal static string DigitalFilterUpdateAffectsWholeModuleWarning => ResourceManager.GetString("DigitalFilterUpdateAffectsWholeModuleWarning", Culture);

        internal static string DigitalLineInput => ResourceManager.GetString("DigitalLineInput", Culture);

        internal static string DigitalLineOutput => ResourceManager.GetString("DigitalLineOutput", Culture);

        internal static string DigitalOutputNotSelectableForCounterInputTerminal => ResourceManager.GetString("DigitalOutputNotSelectableForCounterInputTerminal", Culture);

        internal static string DisplayInvalidShuntGainFormat => ResourceManager.GetString("DisplayInvalidShuntGainFormat", Culture);

        internal static string DisplayValidShuntGainFormat => ResourceManager.GetString("DisplayValidShuntGainFormat", Culture);

        internal static string DownsampledExact => ResourceManager.GetString("DownsampledExact", Culture);

        internal static string DownsampledNotExact => ResourceManager.GetString("DownsampledNotExact", Culture);

        internal static string EnablePullUpResistor => ResourceManager.GetString("EnablePullUpResistor", Culture);

        internal static string ExcitationFrequency => ResourceManager.GetString("ExcitationFrequency", Culture);

        internal static string ExcitationSource => ResourceManager.GetString("ExcitationSource", Culture);

        internal static string ExcitationValue => ResourceManager.GetString("ExcitationValue", Culture);

        internal static string ExternalShuntResistorValue => ResourceManager.GetString("ExternalShuntResistorValue", Culture);

        internal static string FeatureSetName => ResourceManager.GetString("FeatureSetName", Culture);

        internal static string FieldDAQBankDialogName => ResourceManager.GetString("FieldDAQBankDialogName", Culture);

        internal static string FieldDAQBankTableDisplayName => ResourceManager.GetString("FieldDAQBankTableDisplayName", Culture);

        internal static string FieldDAQDeviceLabel => ResourceManager.GetString("FieldDAQDeviceLabel", Culture);

        internal static string FilterConfigurationAffectsMaximumSampleRate => ResourceManager.GetString("FilterConfigurationAffectsMaximumSampleRate", Culture);

        internal static string FilterConfigurationAffectsMaximumSampleRate_MultiSelect => ResourceManager.GetString("FilterConfigurationAffectsMaximumSampleRate_MultiSelect", Culture);

        internal static string FilterDetailsFormatWithTypeAndProperties => ResourceManager.GetString("FilterDetailsFormatWithTypeAndProperties", Culture);

        internal static string FilterMode => ResourceManager.GetString("FilterMode", Culture);

        internal static string FilterType => ResourceManager.GetString("FilterType", Culture);

        internal static string FilterUpdateAffectsWholeModuleWarning => ResourceManager.GetString("FilterUpdateAffectsWholeModuleWarning", Culture);

        internal static string FilterUpdateAffectsWholeModuleWarning_MultiSelect => ResourceManager.GetString("FilterUpdateAffectsWholeModuleWarning_MultiSelect", Culture);

        internal static string FilteringConfigurationTabName => ResourceManager.GetString("FilteringConfigurationTabName", Culture);

        internal static string FullBridge => ResourceManager.GetString("FullBridge", Culture);

        internal static string GageFactor => ResourceManager.GetString("GageFactor", Culture);

        internal static string GageType => ResourceManager.GetString("GageType", Culture);

        internal static string GageTypeDeltaRosetteGrid1deg0 => ResourceManager.GetString("GageTypeDeltaRosetteGrid1deg0", Culture);

        internal static string GageTypeDeltaRosetteGrid2deg60 => ResourceManager.GetString("GageTypeDeltaRosetteGrid2deg60", Culture);

        internal static string GageTypeDeltaRosetteGrid3deg120 => ResourceManager.GetString("GageTypeDeltaRosetteGrid3deg120", Culture);

        internal static string GageTypeFourElementDualChevron => ResourceManager.GetString("GageTypeFourElementDualChevron", Culture);

        internal static string GageTypeFourElementPoissonOppositeSign => ResourceManager.GetString("GageTypeFourElementPoissonOppositeSign", Culture);

        internal static string GageTypeFourElementPoissonSameSign => ResourceManager.GetString("GageTypeFourElementPoissonSameSign", Culture);

        internal static string GageTypeFourUniaxialElements => ResourceManager.GetString("GageTypeFourUniaxialElements", Culture);

        internal static string GageTypeRectangularRosetteGrid1deg0 => ResourceManager.GetString("GageTypeRectangularRosetteGrid1deg0", Culture);

        internal static string GageTypeRectangularRosetteGrid2deg45 => ResourceManager.GetString("GageTypeRectangularRosetteGrid2deg45", Culture);

        internal static string GageTypeRectangularRosetteGrid3deg90 => ResourceManager.GetString("GageTypeRectangularRosetteGrid3deg90", Culture);

        internal static string GageTypeSingleElement => ResourceManager.GetString("GageTypeSingleElement", Culture);

        internal static string GageTypeTeeRosetteGrid1deg0 => ResourceManager.GetString("GageTypeTeeRosetteGrid1deg0", Culture);

        internal static string GageTypeTeeRosetteGrid2deg90 => ResourceManager.GetString("GageTypeTeeRosetteGrid2deg90", Culture);

        internal static string GageTypeTwoElementChevron => ResourceManager.GetString("GageTypeTwoElementChevron", Culture);

        internal static string GageTypeTwoElementsOppositeSign => ResourceManager.GetString("GageTypeTwoElementsOppositeSign", Culture);

        internal static string GageTypeTwoElementsSameSign => ResourceManager.GetString("GageTypeTwoElementsSameSign", Culture);

        internal static string GageTypeTwoPoissonElements => ResourceManager.GetString("GageTypeTwoPoissonElements", Culture);

        internal static string GainAdjustmentFactor => ResourceManager.GetString("GainAdjustmentFactor", Culture);

        internal static string HalfBridge => ResourceManager.GetString("HalfBridge", Culture);

        internal static string HasError => ResourceManager.GetString("HasError", Culture);

        internal static string HeaderForCutoffFrequencyChangeDetailsModuleColumn => ResourceManager.GetString("HeaderForCutoffFrequencyChangeDetailsModuleColumn", Culture);

        internal static string HeaderForCutoffFrequencyChangeDetailsNewColumn => ResourceManager.GetString("HeaderForCutoffFrequencyChangeDetailsNewColumn", Culture);

        internal static string HeaderForCutoffFrequencyChangeDetailsPreviousColumn => ResourceManager.GetString("HeaderForCutoffFrequencyChangeDetailsPreviousColumn", Culture);

        internal static string HighResolution => ResourceManager.GetString("HighResolution", Culture);

        internal static string HighSpeed => ResourceManager.GetString("HighSpeed", Culture);

        internal static string IncrementPerPulse => ResourceManager.GetString("IncrementPerPulse", Culture);

        internal static string InitialAngle => ResourceManager.GetString("InitialAngle", Culture);

        internal static string InitialPosition => ResourceManager.GetString("InitialPosition", Culture);

        internal static string InitialValue => ResourceManager.GetString("InitialValue", Culture);

        internal static string InputTerminal => ResourceManager.GetString("InputTerminal", Culture);

        internal static string InputTerminalA => ResourceManager.GetString("InputTerminalA", Culture);

        internal static string InputTerminalB => ResourceManager.GetString("InputTerminalB", Culture);

        internal static string InputTerminalNotFound => ResourceManager.GetString("InputTerminalNotFound", Culture);

        internal static string InputTerminalZ => ResourceManager.GetString("InputTerminalZ", Culture);

        internal static string InvalidCalculatedShuntGain => ResourceManager.GetString("InvalidCalculatedShuntGain", Culture);

        internal static string InvalidInputTerminal => ResourceManager.GetString("InvalidInputTerminal", Culture);

        internal static string InvertLine => ResourceManager.GetString("InvertLine", Culture);

        internal static string IssueScanningForTeds => ResourceManager.GetString("IssueScanningForTeds", Culture);

        internal static string Level => ResourceManager.GetString("Level", Culture);

        internal static string LineDirectionLockedOnMultipleLines => ResourceManager.GetString("LineDirectionLockedOnMultipleLines", Culture);

        internal static string LineDirectionLockedOnSingleLine => ResourceManager.GetString("LineDirectionLockedOnSingleLine", Culture);

        internal static string LineDirectionTitleFormatString => ResourceManager.GetString("LineDirectionTitleFormatString", Culture);

        internal static string LoggingInterruptedErrorFormatString => ResourceManager.GetString("LoggingInterruptedErrorFormatString", Culture);

        internal static string Maximum => ResourceManager.GetString("Maximum", Culture);

        internal static string MaximumOutsideTwoPointErrorMessage => ResourceManager.GetString("MaximumOutsideTwoPointErrorMessage", Culture);

        internal static string MiddleGroupName => ResourceManager.GetString("MiddleGroupName", Culture);

        internal static string MinMaxErrorHintAutoRange => ResourceManager.GetString("MinMaxErrorHintAutoRange", Culture);

        internal static string MinMaxErrorHintThermocouple => ResourceManager.GetString("MinMaxErrorHintThermocouple", Culture);

        internal static string MinMaxErrorStringFormat => ResourceManager.GetString("MinMaxErrorStringFormat", Culture);

        internal static string Minimum => ResourceManager.GetString("Minimum", Culture);

        internal static string MinimumOutsideTwoPointErrorMessage => ResourceManager.GetString("MinimumOutsideTwoPointErrorMessage", Culture);

        internal static string MixedIOErrorString => ResourceManager.GetString("MixedIOErrorString", Culture);

        internal static string ModuleAccessoryLabelFormat => ResourceManager.GetString("ModuleAccessoryLabelFormat", Culture);

        internal static string ModuleCutoffFrequencyChangeMessage => ResourceManager.GetString("ModuleCutoffFrequencyChangeMessage", Culture);

        internal static string ModuleDialogName => ResourceManager.GetString("ModuleDialogName", Culture);

        internal static string ModuleMismatchErrorMessage => ResourceManager.GetString("ModuleMismatchErrorMessage", Culture);

        internal static string MoreInformation => ResourceManager.GetString("MoreInformation", Culture);

        internal static string MultiselectChannelsCalibratedFormat => ResourceManager.GetString("MultiselectChannelsCalibratedFormat", Culture);

        internal static string NCalculationsFailed => ResourceManager.GetString("NCalculationsFailed", Culture);

        internal static string NetworkCompactDAQChassisLabel => ResourceManager.GetString("NetworkCompactDAQChassisLabel", Culture);

        internal static string NetworkCompactDAQChassisSubLabel => ResourceManager.GetString("NetworkCompactDAQChassisSubLabel", Culture);

        internal static string NoAccessory => ResourceManager.GetString("NoAccessory", Culture);

        internal static string NoActuatorDetails => ResourceManager.GetString("NoActuatorDetails", Culture);

        internal static string NoActuatorTitle => ResourceManager.GetString("NoActuatorTitle", Culture);

        internal static string NoBridgeOffsetApplied => ResourceManager.GetString("NoBridgeOffsetApplied", Culture);

        internal static string NoChannelOffsetApplied => ResourceManager.GetString("NoChannelOffsetApplied", Culture);

        internal static string NoCommonActuatorSelectedOrAvailableDetails => ResourceManager.GetString("NoCommonActuatorSelectedOrAvailableDetails", Culture);

        internal static string NoCommonActuatorSelectedOrAvailableTitle => ResourceManager.GetString("NoCommonActuatorSelectedOrAvailableTitle", Culture);

        internal static string NoCommonSensorSelectedOrAvailableDetails => ResourceManager.GetString("NoCommonSensorSelectedOrAvailableDetails", Culture);

        internal static string NoCommonSensorSelectedOrAvailableTitle => ResourceManager.GetString("NoCommonSensorSelectedOrAvailableTitle", Culture);

        internal static string NoInputTerminalsDescription => ResourceManager.GetString("NoInputTerminalsDescription", Culture);

        internal static string NoInputTerminalsMessage => ResourceManager.GetString("NoInputTerminalsMessage", Culture);

        internal static string NoSensorDetails => ResourceManager.GetString("NoSensorDetails", Culture);

        internal static string NoSensorTitle => ResourceManager.GetString("NoSensorTitle", Culture);

        internal static string NoShuntGainApplied => ResourceManager.GetString("NoShuntGainApplied", Culture);

        internal static string NoTedsSensorDetected => ResourceManager.GetString("NoTedsSensorDetected", Culture);

        internal static string None => ResourceManager.GetString("None", Culture);

        internal static string NotesTag => ResourceManager.GetString("NotesTag", Culture);

        internal static string NullOffsetCalibrationNotSupported => ResourceManager.GetString("NullOffsetCalibrationNotSupported", Culture);

        internal static string NullOffset_ConfigurationPopup => ResourceManager.GetString("NullOffset_ConfigurationPopup", Culture);

        internal static string NullOffset_ToolbarButton => ResourceManager.GetString("NullOffset_ToolbarButton", Culture);

        internal static string NullOffset_ToolbarLabel => ResourceManager.GetString("NullOffset_ToolbarLabel", Culture);

        internal static string Offset => ResourceManager.GetString("Offset", Culture);

        internal static string OnBoardCounters => ResourceManager.GetString("OnBoardCounters", Culture);

        internal static string OnDemandSampleMode => ResourceManager.GetString("OnDemandSampleMode", Culture);

        internal static string Order => ResourceManager.GetString("Order", Culture);

        internal static string Output => ResourceManager.GetString("Output", Culture);

        internal static string PXIChassisLabel => ResourceManager.GetString("PXIChassisLabel", Culture);

        internal static string PXIChassisSubLabel => ResourceManager.GetString("PXIChassisSubLabel", Culture);

        internal static string PXIChassisWithControllerLabel => ResourceManager.GetString("PXIChassisWithControllerLabel", Culture);

        internal static string PXIChassisWithControllerSubLabel => ResourceManager.GetString("PXIChassisWithControllerSubLabel", Culture);

        internal static string PXIUnsupportedChassisLabel => ResourceManager.GetString("PXIUnsupportedChassisLabel", Culture);

        internal static string PhysicalGeneration => ResourceManager.GetString("PhysicalGeneration", Culture);

        internal static string PhysicalMeasurement => ResourceManager.GetString("PhysicalMeasurement", Culture);

        internal static string PhysicalMeasurementUnsupportedByDeviceChannelError => ResourceManager.GetString("PhysicalMeasurementUnsupportedByDeviceChannelError", Culture);

        internal static string PhysicalUnits => ResourceManager.GetString("PhysicalUnits", Culture);

        internal static string Pinout => ResourceManager.GetString("Pinout", Culture);

        internal static string PoissonRatio => ResourceManager.GetString("PoissonRatio", Culture);

        internal static string PortLabel => ResourceManager.GetString("PortLabel", Culture);

        internal static string PropertiesFormatString => ResourceManager.GetString("PropertiesFormatString", Culture);

        internal static string PropertyValueRangeUnsupportedByDeviceChannelError => ResourceManager.GetString("PropertyValueRangeUnsupportedByDeviceChannelError", Culture);

        internal static string PropertyValueUnsupportedByDeviceChannelError => ResourceManager.GetString("PropertyValueUnsupportedByDeviceChannelError", Culture);

        internal static string QuarterBridge => ResourceManager.GetString("QuarterBridge", Culture);

        internal static string R0ErrorStringFormat => ResourceManager.GetString("R0ErrorStringFormat", Culture);

        internal static string RateChangeRequiredAffectedModules => ResourceManager.GetString("RateChangeRequiredAffectedModules", Culture);

        internal static string RateChangeRequiredMessage1 => ResourceManager.GetString("RateChangeRequiredMessage1", Culture);

        internal static string RateChangeRequiredMessage2 => ResourceManager.GetString("RateChangeRequiredMessage2", Culture);

        internal static string RateChangeRequiredTitle => ResourceManager.GetString("RateChangeRequiredTitle", Culture);

        internal static string ReassignEnumLabel => ResourceManager.GetString("ReassignEnumLabel", Culture);

        internal static string Remove => ResourceManager.GetString("Remove", Culture);

        internal static string ResetLinesToInput => ResourceManager.GetString("ResetLinesToInput", Culture);

        internal static string ResetTerminal => ResourceManager.GetString("ResetTerminal", Culture);

        internal static string RestartCounters => ResourceManager.GetString("RestartCounters", Culture);

        internal static string RightGroupName => ResourceManager.GetString("RightGroupName", Culture);

        internal static string ScaleType => ResourceManager.GetString("ScaleType", Culture);

        internal static string ScanProjectForTeds => ResourceManager.GetString("ScanProjectForTeds", Culture);

        internal static string ScanningForTeds => ResourceManager.GetString("ScanningForTeds", Culture);

        internal static string ScanForTeds => ResourceManager.GetString("ScanForTeds", Culture);

        internal static string Sensitivity => ResourceManager.GetString("Sensitivity", Culture);

        internal static string SensorClass => ResourceManager.GetString("SensorClass", Culture);

        internal static string SensorClassUnsupportedByDeviceChannelError => ResourceManager.GetString("SensorClassUnsupportedByDeviceChannelError", Culture);

        internal static string SensorNotes => ResourceManager.GetString("SensorNotes", Culture);

        internal static string SensorPower => ResourceManager.GetString("SensorPower", Culture);

        internal static string SensorPowerDisabled => ResourceManager.GetString("SensorPowerDisabled", Culture);

        internal static string SensorPowerEnabled => ResourceManager.GetString("SensorPowerEnabled", Culture);

        internal static string SensorPowerRangeStringFormat => ResourceManager.GetString("SensorPowerRangeStringFormat", Culture);

        internal static string SensorPowerType => ResourceManager.GetString("SensorPowerType", Culture);

        internal static string SensorPowerValue => ResourceManager.GetString("SensorPowerValue", Culture);

        internal static string SensorProperties => ResourceManager.GetString("SensorProperties", Culture);

        internal static string SensorSerialNumber => ResourceManager.GetString("SensorSerialNumber", Culture);

        internal static string SensorTedsProperties => ResourceManager.GetString("SensorTedsProperties", Culture);

        internal static string SensorTypeUnsupportedByFlexLoggerError => ResourceManager.GetString("SensorTypeUnsupportedByFlexLoggerError", Culture);

        internal static string SensorTypeUnsupportedByFlexLoggerError_Legacy => ResourceManager.GetString("SensorTypeUnsupportedByFlexLoggerError_Legacy", Culture);

        internal static string SerialNumberTag => ResourceManager.GetString("SerialNumberTag", Culture);

        internal static string SetDirectionToInput => ResourceManager.GetString("SetDirectionToInput", Culture);

        internal static string SetDirectionToOutput => ResourceManager.GetString("SetDirectionToOutput", Culture);

        internal static string SetLineDirection => ResourceManager.GetString("SetLineDirection", Culture);

        internal static string ShowInMax => ResourceManager.GetString("ShowInMax", Culture);

        internal static string ShuntCalibrate_ToolBarButton => ResourceManager.GetString("ShuntCalibrate_ToolBarButton", Culture);

        internal static string ShuntCalibrate_ToolBarLabel => ResourceManager.GetString("ShuntCalibrate_ToolBarLabel", Culture);

        internal static string ShuntCalibration => ResourceManager.GetString("ShuntCalibration", Culture);

        internal static string ShuntCalibrationLocation_LabelTitle => ResourceManager.GetString("ShuntCalibrationLocation_LabelTitle", Culture);

        internal static string ShuntCalibrationNotSupported => ResourceManager.GetString("ShuntCalibrationNotSupported", Culture);

        internal static string ShuntCalibrationSource_Accessory => ResourceManager.GetString("ShuntCalibrationSource_Accessory", Culture);

        internal static string ShuntCalibrationSource_BuiltIn => ResourceManager.GetString("ShuntCalibrationSource_BuiltIn", Culture);

        internal static string ShuntCalibrationSource_LabelTitle => ResourceManager.GetString("ShuntCalibrationSource_LabelTitle", Culture);

        internal static string ShuntCalibrationSource_UserProvided => ResourceManager.GetString("ShuntCalibrationSource_UserProvided", Culture);

        internal static string SignalRange => ResourceManager.GetString("SignalRange", Culture);

        internal static string SimulatedChassisLabel => ResourceManager.GetString("SimulatedChassisLabel", Culture);

        internal static string SimulatedModuleLabel => ResourceManager.GetString("SimulatedModuleLabel", Culture);

        internal static string Slope => ResourceManager.GetString("Slope", Culture);

        internal static string SlotFormat => ResourceManager.GetString("SlotFormat", Culture);

        internal static string SoftwareTimedSampleRateLevel => ResourceManager.GetString("SoftwareTimedSampleRateLevel", Culture);

        internal static string SomeIncompatibleChannelsSelectedDeviceSubtext => ResourceManager.GetString("SomeIncompatibleChannelsSelectedDeviceSubtext", Culture);

        internal static string SomeIncompatibleChannelsSelectedFilteringSubtext => ResourceManager.GetString("SomeIncompatibleChannelsSelectedFilteringSubtext", Culture);

        internal static string SpecifiedRateTooHighErrorFormatString => ResourceManager.GetString("SpecifiedRateTooHighErrorFormatString", Culture);

        internal static string StepsizeErrorStringFormat => ResourceManager.GetString("StepsizeErrorStringFormat", Culture);

        internal static string TedsPropertiesTag => ResourceManager.GetString("TedsPropertiesTag", Culture);

        internal static string TedsPropertyParseError => ResourceManager.GetString("TedsPropertyParseError", Culture);

        internal static string TedsScanInProgressPopup_Message => ResourceManager.GetString("TedsScanInProgressPopup_Message", Culture);

        internal static string TedsScanInProgressPopup_Title => ResourceManager.GetString("TedsScanInProgressPopup_Title", Culture);

        internal static string TerminalConfiguration => ResourceManager.GetString("TerminalConfiguration", Culture);

        internal static string TerminalPropertyUpdateAffectsWholeModuleWarning => ResourceManager.GetString("TerminalPropertyUpdateAffectsWholeModuleWarning", Culture);

        internal static string ThermocoupleType => ResourceManager.GetString("ThermocoupleType", Culture);

        internal static string ThermocoupleTypeFormatted => ResourceManager.GetString("ThermocoupleTypeFormatted", Culture);

        internal static string TimestampLastApplied => ResourceManager.GetString("TimestampLastApplied", Culture);

        internal static string TimestampLastTedsScan => ResourceManager.GetString("TimestampLastTedsScan", Culture);

        internal static string TwoPointCalibrationFromAverage => ResourceManager.GetString("TwoPointCalibrationFromAverage", Culture);

        internal static string USBCompactDAQChassisLabel => ResourceManager.GetString("USBCompactDAQChassisLabel", Culture);

        internal static string Unconfigured => ResourceManager.GetString("Unconfigured", Culture);

        internal static string UnexpectedPhysicalMeasurandUnits => ResourceManager.GetString("UnexpectedPhysicalMeasurandUnits", Culture);

        internal static string UnexpectedTedsPropertyValue => ResourceManager.GetString("UnexpectedTedsPropertyValue", Culture);

        internal static string UnknownChassisLabel => ResourceManager.GetString("UnknownChassisLabel", Culture);

        internal static string UnscaledOutputSuffix => ResourceManager.GetString("UnscaledOutputSuffix", Culture);

        internal static string UsbCompactDAQChassisSubLabel => ResourceManager.GetString("UsbCompactDAQChassisSubLabel", Culture);

        internal static string Value => ResourceManager.GetString("Value", Culture);

        internal static string VoltageOutput => ResourceManager.GetString("VoltageOutput", Culture);

        internal static string ZPhase => ResourceManager.GetString("ZPhase", Culture);

        internal static string ZValue => ResourceManager.GetString("ZValue", Culture);

        internal static string ZeroCalibrationNotSupported => ResourceManager.GetString("ZeroCalibrationNotSupported", Culture);

        internal static string ZeroChannel => ResourceManager.GetString("ZeroChannel", Culture);

        internal static string ZeroSlopeErrorMessage => ResourceManager.GetString("ZeroSlopeErrorMessage", Culture);
    
        internal static string MinMaxErrorHintElectricalRange => ResourceManager.GetString("MinMaxErrorHintElectricalRange", Culture);
    
        internal static string MinEqualsMaxError => ResourceManager.GetString("MinEqualsMaxError", Culture);
    
        internal static string ResetValue => ResourceManager.GetString("ResetValue", Culture);
    
        internal static string ResistanceConfiguration => ResourceManager.GetString("ResistanceConfiguration", Culture);
    
        internal static string AlphaCoefficient => ResourceManager.GetString("AlphaCoefficient", Culture);
    
        internal static string ScaledMinimum => ResourceManager.GetString("ScaledMinimum", Culture);
    
        internal static string ScaledMaximum => ResourceManager.GetString("ScaledMaximum", Culture);
    
        internal static string PrescaledMinimum => ResourceManager.GetString("PrescaledMinimum", Culture);
    
        internal static string PrescaledMaximum => ResourceManager.GetString("PrescaledMaximum", Culture);
    
        internal static string ElectricalRange => ResourceManager.GetString("ElectricalRange", Culture);
    
        internal static string AutoRange => ResourceManager.GetString("AutoRange", Culture);
    
        internal static string ElectricalRangeFormat => ResourceManager.GetString("ElectricalRangeFormat", Culture);
    
        internal static string ConfigureSampleRates => ResourceManager.GetString("ConfigureSampleRates", Culture);
    
        internal static string ReassignModule => ResourceManager.GetString("ReassignModule", Culture);
    }
}
