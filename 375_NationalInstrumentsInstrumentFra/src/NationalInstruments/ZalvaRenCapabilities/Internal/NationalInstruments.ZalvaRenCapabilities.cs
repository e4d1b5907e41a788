using System;

namespace NationalInstruments.ZalvaRenCapabilities.Internal
{
	/// <summary>Defines string constants used in the JSON capabilities file.</summary>
	static class JsonConstants
	{
		/// <summary>Defines the property driver version.</summary>
		public const string DriverVersionProperty = "Driver Version";

		/// <summary>Defines the property format version.</summary>
		public const string FormatVersionProperty = "Format Version";

		/// <summary>Defines the property driver type.</summary>
		public const string DriverTypeProperty = "Driver Type";

		/// <summary>Defines the property product name.</summary>
		public const string ProductNameProperty = "Product Name";

		/// <summary>Defines the property product ID.</summary>
		public const string ProductIDProperty = "Product ID";

		/// <summary>Defines the device capabilities property used to describe individual device capabilities.</summary>
		public const string DeviceCapabilitiesProperty = "DCPower Device Capabilities";

		/// <summary>Defines the output functions property found within the Device Capabilities portion of the JSON file.</summary>
		public const string OutputFunctionsProperty = "Output Functions";

		/// <summary>Defines the channels property.</summary>
		public const string ChannelsProperty = "Channels";

		/// <summary>Defines the property channel number.</summary>
		public const string ChannelNumberProperty = "Channel Number";

		/// <summary>Defines the remote sense property found within the Channels portion of the JSON file.</summary>
		public const string RemoteSenseProperty = "Remote Sense";

		/// <summary>Defines the transient response property found within the Channels portion of the JSON file.</summary>
		public const string TransientResponseProperty = "Transient Response";

		/// <summary>Defines the transient response modes property found within the Channels portion of the JSON file.</summary>
		public const string TransientResponseModesProperty = "Transient Response Modes";

		/// <summary>Defines the mode property used by the remote sense and transient response modes properties found in the Channels portion of the JSON file.</summary>
		public const string ModeProperty = "Mode";

		/// <summary>Defines the default voltage gain bandwidth property found within the Channels portion of the JSON file.</summary>
		public const string DefaultVoltageGainBandwidthProperty = "Default Voltage Gain Bandwidth";

		/// <summary>Defines the default voltage compensation frequency property found within the Channels portion of the JSON file.</summary>
		public const string DefaultVoltageCompensationFrequencyProperty = "Default Voltage Compensation Frequency";

		/// <summary>Defines the default voltage pole zero ratio property found within the Channels portion of the JSON file.</summary>
		public const string DefaultVoltagePoleZeroRatioProperty = "Default Voltage Pole Zero Ratio";

		/// <summary>Defines the default amperage gain bandwidth property found within the Channels portion of the JSON file.</summary>
		public const string DefaultAmperageGainBandwidthProperty = "Default Amperage Gain Bandwidth";

		/// <summary>Defines the default amperage compensation frequency property found within the Channels portion of the JSON file.</summary>
		public const string DefaultAmperageCompensationFrequencyProperty = "Default Amperage Compensation Frequency";

		/// <summary>Defines the default amperage pole zero ratio property found within the Channels portion of the JSON file.</summary>
		public const string DefaultAmperagePoleZeroRatioProperty = "Default Amperage Pole Zero Ratio";

		/// <summary>Defines the custom transient response capabilities property that comes from the Channels portion of the JSON file.</summary>
		public const string CustomTransientResponseCapabilitiesProperty = "Custom Transient Response Capabilities";

		/// <summary>Defines the compensation frequency range property found within the Custom Transient Response Capabilities portion of the Channels portion of the JSON file.</summary>
		public const string CompensationFrequencyRangeProperty = "Compensation Frequency Range";

		/// <summary>Defines the amperage gain bandwidth range property found within the Custom Transient Response Capabilities portion of the Channels portion of the JSON file.</summary>
		public const string AmperageGainBandwidthRangeProperty = "Amperage Gain Bandwidth Range";

		/// <summary>Defines the pole zero ratio range property found within the Custom Transient Response Capabilities portion of the Channels portion of the JSON file.</summary>
		public const string PoleZeroRatioRangeProperty = "Pole Zero Ratio Range";

		/// <summary>Defines the voltage gain bandwidth range property found within the Custom Transient Response Capabilities portion of the Channels portion of the JSON file.</summary>
		public const string VoltageGainBandwidthRangeProperty = "Voltage Gain Bandwidth Range";

		/// <summary>Defines the default voltage level property used in the Channels portion of the JSON file.</summary>
		public const string DefaultVoltageLevelProperty = "Default Voltage Level";

		/// <summary>Defines the default voltage level range property used in the Channels portion of the JSON file.</summary>
		public const string DefaultVoltageLevelRangeProperty = "Default Voltage Level Range";

		/// <summary>Defines the default voltage limit property used in the Channels portion of the JSON file.</summary>
		public const string DefaultVoltageLimitProperty = "Default Voltage Limit";

		/// <summary>Defines the default voltage limit range property used in the Channels portion of the JSON file.</summary>
		public const string DefaultVoltageLimitRangeProperty = "Default Voltage Limit Range";

		/// <summary>Defines the default current level property used in the Channels portion of the JSON file.</summary>
		public const string DefaultCurrentLevelProperty = "Default Current Level";

		/// <summary>Defines the default current level range property used in the Channels portion of the JSON file.</summary>
		public const string DefaultCurrentLevelRangeProperty = "Default Current Level Range";

		/// <summary>Defines the default current limit property used in the Channels portion of the JSON file.</summary>
		public const string DefaultCurrentLimitProperty = "Default Current Limit";

		/// <summary>Defines the default current limit range property used in the Channels portion of the JSON file.</summary>
		public const string DefaultCurrentLimitRangeProperty = "Default Current Limit Range";

		/// <summary>Defines the voltage level ranges property used in the Channels portion of the JSON file.</summary>
		public const string VoltageLevelRangesProperty = "Voltage Level Ranges";

		/// <summary>Defines the voltage limit ranges property used in the Channels portion of the JSON file.</summary>
		public const string VoltageLimitRangesProperty = "Voltage Limit Ranges";

		/// <summary>Defines the current level ranges property used in the Channels portion of the JSOn file.</summary>
		public const string CurrentLevelRangesProperty = "Current Level Ranges";

		/// <summary>Defines the current limit ranges property used in the Channels portion of the JSON file.</summary>
		public const string CurrentLimitRangesProperty = "Current Limit Ranges";

		/// <summary>Defines the label property used by ranges in the Channels portion of the JSON file.</summary>
		public const string LabelProperty = "Label";

		/// <summary>Defines the range type property used by ranges in the Channels portion of the JSON file.</summary>
		public const string RangeTypeProperty = "Range Type";

		/// <summary>Defines the overranging disabled range property used by ranges in the Channels portion of the JSON file.</summary>
		public const string OverrangingDisabledRangeProperty = "Overranging Disabled Range";

		/// <summary>Defines the overranging enabled range property used by ranges in the Channels portion of the JSON file.</summary>
		public const string OverrangingEnabledRangeProperty = "Overranging Enabled Range";

		/// <summary>Defines the internal power maximum property used by ranges in the Channels portion of the JSON file.</summary>
		public const string InternalPowerMaximumProperty = "Internal Power Maximum";

		/// <summary>Defines the pulsing only property used by ranges in the Channels portion of the JSON file.</summary>
		public const string PulsingOnlyProperty = "Pulsing Only";

		/// <summary>Defines the Trigger Capabilities property.</summary>
		public const string TriggerCapabilitiesProperty = "Trigger Capabilities";

		/// <summary>Defines the Input Triggers property.</summary>
		public const string InputTriggersProperty = "Input Triggers";

		/// <summary>Defines the Output Triggers property.</summary>
		public const string OutputTriggersProperty = "Output Triggers";

		/// <summary>Defines the Types property for Input Triggers.</summary>
		public const string TriggerTypesProperty = "Types";

		/// <summary>Defines the Source property for Input Triggers.</summary>
		public const string TriggerSourceProperty = "Source";

		/// <summary>Defines the Destination property for Output Triggers.</summary>
		public const string TriggerDestinationProperty = "Destination";

		/// <summary>Defines the Sources property for Output Triggers.</summary>
		public const string TriggerSourcesProperty = "Sources";

		/// <summary>Defines the Polarity property for Input Triggers.</summary>
		public const string TriggerPolarityProperty = "Polarity";

		/// <summary>Defines the Minimum Pulse Width property.</summary>
		public const string MinimumPulseWidthProperty = "Minimum Pulse Width";

		/// <summary>Defines the Maximum Pulse Width property.</summary>
		public const string MaximumPulseWidthProperty = "Maximum Pulse Width";

		/// <summary>Defines the Pulsing Capabilities property.</summary>
		public const string PulsingCapabilitiesProperty = "Pulsing Capabilities";

		/// <summary>Defines the Pulse On Time Range property.</summary>
		public const string PulseOnTimeRangeProperty = "Pulse On Time Range";

		/// <summary>Defines the Pulse Off Time Range property.</summary>
		public const string PulseOffTimeRangeProperty = "Pulse Off Time Range";

		/// <summary>Defines the Pulse Bias Delay Range property.</summary>
		public const string PulseBiasDelayRangeProperty = "Pulse Bias Delay Range";

		/// <summary>Defines the Aperture Time Range property.</summary>
		public const string ApertureTimeRangeProperty = "Aperture Time Range";

		/// <summary>Defines the Supports Power Line Frequency property.</summary>
		public const string SupportsPowerLineFrequencyProperty = "Supports Power Line Frequency";

		/// <summary>Defines the Supports Source Adapt property.</summary>
		public const string SupportsSourceAdaptProperty = "Supports Source Adapt";

		/// <summary>Defines the Supports Sequence Mode property.</summary>
		public const string SupportsSequenceModeProperty = "Supports Sequence Mode";

		/// <summary>Defines the Supports Self Calibration property.</summary>
		public const string SupportsSelfCalibrationProperty = "Supports Self-Calibration";

		/// <summary>Defines the Supports Fetch property.</summary>
		public const string SupportsFetchProperty = "Supports Fetch";

		/// <summary>Defines the Supports Auto Range property.</summary>
		public const string SupportsAutoRangeProperty = "Supports Auto Range";

		/// <summary>Defines the output function for a DC Voltage output.</summary>
		public const string OutputFunctionsDCVoltageValue = "DC Voltage";

		/// <summary>Defines the output function for a DC Current output.</summary>
		public const string OutputFunctionsDCCurrentValue = "DC Current";

		/// <summary>Defines the output function for a Pulse Voltage output.</summary>
		public const string OutputFunctionPulseVoltageValue = "Pulse Voltage";

		/// <summary>Defines the output function for a Pulse Current output.</summary>
		public const string OutputFunctionPulseCurrentValue = "Pulse Current";

		/// <summary>Defines the remote sense mode Local.</summary>
		public const string RemoteSenseLocalValue = "Local";

		/// <summary>Defines the remote sense mode Remote.</summary>
		public const string RemoteSenseRemoteValue = "Remote";

		/// <summary>Defines the transient response mode Normal.</summary>
		public const string ModeNormalValue = "Normal";

		/// <summary>Defines the transient response mode Slow.</summary>
		public const string ModeSlowValue = "Slow";

		/// <summary>Defines the transient response mode Fast.</summary>
		public const string ModeFastValue = "Fast";

		/// <summary>Defines the transient response mode Custom.</summary>
		public const string ModeCustomValue = "Custom";

		/// <summary>Defines the range label for Unipolar Positive.</summary>
		public const string RangeTypeUnipolarPositiveLabel = "Unipolar Positive";

		/// <summary>Defines the range label for Unipolar Negative.</summary>
		public const string RangeTypeUnipolarNegativeLabel = "Unipolar Negative";

		/// <summary>Defines the range label for Bipolar Symmetric.</summary>
		public const string RangeTypeBipolarSymmetricLabel = "Bipolar Symmetric";

		/// <summary>Defines the Start trigger type.</summary>
		public const string TriggerTypeStartValue = "Start";

		/// <summary>Defines the Source trigger type.</summary>
		public const string TriggerTypeSourceValue = "Source";

		/// <summary>Defines the Sequence Advance trigger type.</summary>
		public const string TriggerTypeSequenceAdvanceValue = "Sequence Advance";

		/// <summary>Defines the Measure trigger type.</summary>
		public const string TriggerTypeMeasureValue = "Measure";

		/// <summary>Defines the Pulse trigger type.</summary>
		public const string TriggerTypePulseValue = "Pulse";

		/// <summary>Defines the Source Complete type.</summary>
		public const string TriggerTypeSourceCompleteValue = "Source Complete";

		/// <summary>Defines the Sequence Iteration Complete type.</summary>
		public const string TriggerTypeSequenceIterationCompleteValue = "Sequence Iteration Complete";

		/// <summary>Defines the Sequence Engine Done type.</summary>
		public const string TriggerTypeSequenceEngineDoneValue = "Sequence Engine Done";

		/// <summary>Defines the Measure Complete type.</summary>
		public const string TriggerTypeMeasureCompleteValue = "Measure Complete";

		/// <summary>Defines the Pulse Complete type.</summary>
		public const string TriggerTypePulseCompleteValue = "Pulse Complete";

		/// <summary>Defines the Ready for Pulse type.</summary>
		public const string TriggerTypeReadyForPulseValue = "Ready for Pulse";

		/// <summary>Defines the Active High polarity.</summary>
		public const string PolarityActiveHighValue = "Active High";

		/// <summary>Defines the Configurable polarity.</summary>
		public const string PolarityConfigurableValue = "Configurable";
	}
}
