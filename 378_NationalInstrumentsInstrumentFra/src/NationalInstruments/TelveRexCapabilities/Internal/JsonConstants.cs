/*
 * Holds the exact text the capabilities JSON uses, split into key names (the Property constants)
 * and the string values found under them (the Value constants), plus four numeric impedance
 * values. Being plain string constants, they only work if they match the JSON text character for
 * character. Spacing, case and punctuation are part of each entry, so a changed literal quietly
 * stops matching instead of failing to compile.
 */
namespace NationalInstruments.TelveRexCapabilities.Internal
{
    // WARNING: Make sure this class stays in sync with the same class in the TelveRex Capabilities Importer.
    internal static class JsonConstants
    {
        // Global names
        public const string DriverVersionProperty = "Driver Version";

        public const string FormatVersionProperty = "Format Version";

        public const string DriverTypeProperty = "Driver Type";

        public const string ProductNameProperty = "Product Name";

        public const string ProductIDProperty = "Product ID";

        /// <summary>
        /// The key text begins with HSD, which the constant name leaves out, so search for the
        /// literal rather than the name when tracing it in JSON.
        /// </summary>
        public const string DeviceCapabilitiesProperty = "HSD Device Capabilities";

        // Channel names
        public const string ChannelListProperty = "Channel List";

        public const string VerticalCapabilitiesProperty = "Vertical Capabilities";

        /// <summary>
        /// The four uint constants below are the numeric values for this key, unlike the string
        /// Value constants used elsewhere in this class.
        /// </summary>
        public const string InputImpedanceProperty = "Input Impedance";

        /// <summary>
        /// Each impedance is a whole number of ohms matching its name: 50, 2250, 100K as 100000 and
        /// 1M as 1000000.
        /// </summary>
        public const uint Impedance50OhmsValue = 50;

        public const uint Impedance2250OhmsValue = 2250;

        public const uint Impedance100KOhmsValue = 100000;

        public const uint Impedance1MOhmValue = 1000000;

        public const string BandwidthsProperty = "Bandwidths";

        public const string DefaultBandwidthProperty = "Default Bandwidth";

        public const string FullBandwidthProperty = "Full Bandwidth";

        public const string VerticalRangesProperty = "Vertical Ranges";

        public const string VerticalOffsetsProperty = "Vertical Offsets";

        public const string CouplingsProperty = "Couplings";

        public const string MinTimebaseDivisorProperty = "Min Timebase Divisor";

        public const string MaxTimebaseDivisorProperty = "Max Timebase Divisor";

        public const string MaxRealTimeSampleRateProperty = "Max Real-Time Sample Rate";

        public const string MaxRISSampleRateProperty = "Max RIS Sample Rate";

        /// <summary>
        /// The single-channel key is singular while the multi-channel key below ends in Rates, and
        /// that final s must match.
        /// </summary>
        public const string SingleChannelTISSampleRateProperty = "Single Channel TIS Sample Rate";

        public const string MultiChannelTISSampleRatesProperty = "Multi Channel TIS Sample Rates";

        /// <summary>
        /// The key text reverses the constant name's word order: Channels Enabled, not Enabled
        /// Channels.
        /// </summary>
        public const string EnabledChannelsProperty = "Channels Enabled";

        // Clocking names
        public const string ReferenceClockInputSourcesProperty = "Reference Clock Input Sources";

        /// <summary>
        /// Sample Rate is a separate, shorter key from the Max Real-Time and Max RIS sample-rate
        /// keys above, and exact matching means it does not stand in for them.
        /// </summary>
        public const string SampleRateProperty = "Sample Rate";

        // Triggering names
        public const string TriggersProperty = "Triggers";

        public const string TriggerTypeProperty = "Trigger Type";

        public const string TriggerSourcesProperty = "Trigger Sources";

        public const string TriggerCouplingsProperty = "Trigger Couplings";

        public const string TriggerDelayAddsPostTriggerSamplesProperty = "Trigger Delay Adds Post Trigger Samples";

        public const string DigitalTriggerSourcesSupportingRISProperty = "Digital Trigger Sources Supporting RIS";

        public const string ExternalTriggerChannelCapabilitiesProperty = "External Trigger Channel Capabilities";

        public const string ResolutionProperty = "Resolution";

        /// <summary>
        /// Unlike its neighbours, this constant has no Property suffix, yet it still holds a key
        /// name, Onboard Memory, not a value.
        /// </summary>
        public const string OnboardMemorySize = "Onboard Memory";

        public const string InputCapabilitiesProperty = "Input Capabilities";

        // Coupling names
        public const string CouplingACValue = "AC";

        public const string CouplingDCValue = "DC";

        public const string CouplingGNDValue = "GND";

        public const string CouplingHFRejectValue = "HFReject";

        public const string CouplingLFRejectValue = "LFReject";

        /// <summary>
        /// Coupling values are written without spaces, as in ACPlusHFReject, while the trigger type
        /// values below use spaced words such as Analog Edge.
        /// </summary>
        public const string CouplingACPlusHFRejectValue = "ACPlusHFReject";

        // Trigger type names
        public const string TriggerTypeAnalogEdgeValue = "Analog Edge";

        public const string TriggerTypeAnalogWindowValue = "Analog Window";

        public const string TriggerTypeImmediateValue = "Immediate";

        public const string TriggerTypeSoftwareValue = "Software";

        public const string TriggerTypeDigitalEdgeValue = "Digital Edge";

        public const string TriggerTypeVideoValue = "Video";

        public const string TriggerTypeHysteresisValue = "Hysteresis";

        // Trigger source names
        public const string TriggerSourceExternalValue = "TRIG";

        /// <summary>
        /// Channel sources are lower-case ch with a space before the index, ch 0 through ch 7, and
        /// the external source is the bare text TRIG.
        /// </summary>
        public const string TriggerSourceChannel0Value = "ch 0";

        public const string TriggerSourceChannel1Value = "ch 1";

        public const string TriggerSourceChannel2Value = "ch 2";

        public const string TriggerSourceChannel3Value = "ch 3";

        public const string TriggerSourceChannel4Value = "ch 4";

        public const string TriggerSourceChannel5Value = "ch 5";

        public const string TriggerSourceChannel6Value = "ch 6";

        public const string TriggerSourceChannel7Value = "ch 7";

        /// <summary>
        /// RTSI and PXI_Trig sources also put a space before the index, and PXI_Trig joins its
        /// words with an underscore rather than a space.
        /// </summary>
        public const string TriggerSourceRTSI0Value = "RTSI 0";

        public const string TriggerSourceRTSI1Value = "RTSI 1";

        public const string TriggerSourceRTSI2Value = "RTSI 2";

        public const string TriggerSourceRTSI3Value = "RTSI 3";

        public const string TriggerSourceRTSI4Value = "RTSI 4";

        public const string TriggerSourceRTSI5Value = "RTSI 5";

        public const string TriggerSourceRTSI6Value = "RTSI 6";

        public const string TriggerSourceRTSI7Value = "RTSI 7";

        public const string TriggerSourcePXITrig0Value = "PXI_Trig 0";

        public const string TriggerSourcePXITrig1Value = "PXI_Trig 1";

        public const string TriggerSourcePXITrig2Value = "PXI_Trig 2";

        public const string TriggerSourcePXITrig3Value = "PXI_Trig 3";

        public const string TriggerSourcePXITrig4Value = "PXI_Trig 4";

        public const string TriggerSourcePXITrig5Value = "PXI_Trig 5";

        public const string TriggerSourcePXITrig6Value = "PXI_Trig 6";

        public const string TriggerSourcePXITrig7Value = "PXI_Trig 7";

        public const string TriggerSourcePFI0Value = "PFI 0";

        public const string TriggerSourcePFI1Value = "PFI 1";

        public const string TriggerSourcePFI2Value = "PFI 2";

        public const string TriggerSourceAUX0PFI0Value = "AUX 0/PFI 0";

        public const string TriggerSourceAUX0PFI1Value = "AUX 0/PFI 1";

        public const string TriggerSourceAUX0PFI2Value = "AUX 0/PFI 2";

        public const string TriggerSourceAUX0PFI3Value = "AUX 0/PFI 3";

        public const string TriggerSourceAUX0PFI4Value = "AUX 0/PFI 4";

        public const string TriggerSourceAUX0PFI5Value = "AUX 0/PFI 5";

        public const string TriggerSourceAUX0PFI6Value = "AUX 0/PFI 6";

        public const string TriggerSourceAUX0PFI7Value = "AUX 0/PFI 7";

        public const string TriggerSourcePXIStarValue = "PXI Star";

        // Clock source names
        public const string ClockSourceNoSourceValue = "None";

        /// <summary>
        /// The None constant above is a literal value to match like these, not a null or a missing
        /// entry.
        /// </summary>
        public const string ClockSourceAux0ClockInValue = "AUX 0/CLK IN";

        public const string ClockSourceClockInValue = "CLK IN";

        public const string ClockSourcePXIClockValue = "PXI CLK";

        /// <summary>
        /// RTSI CLK and PXI CLK use a space, unlike the underscore in the PXI_Trig trigger sources.
        /// </summary>
        public const string ClockSourceRTSIClockValue = "RTSI CLK";
    }
}
