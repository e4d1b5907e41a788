/*
 * Collects the literal JSON key texts and string values used by the FGen capabilities parsers, so
 * every lookup uses one shared spelling of each element. Names ending in Property hold key texts,
 * and names ending in Value hold the text of values. A few constants follow neither pattern and
 * must be read by their string. Editing a string changes the text that is matched, while renaming
 * a constant changes only the C# identifier.
 */
using System;

namespace NationalInstruments.DrateMexCapabilities.Internal
{
    /// <summary>
    /// Defines the list of constants used in Fgen capabilities parsers
    /// </summary>
    internal static class JsonConstants
    {
        #region FGen Capabilities Element Constants

        /// <summary>
        /// The strings keep their spaces, capitals and hyphens exactly, and any change to them
        /// changes which JSON text is compared.
        /// </summary>
        public const string SupportsSelfCalibrationProperty = "Supports Self-Calibration";
        public const string DriverVersionProperty = "Driver Version";
        public const string FormatVersionProperty = "Format Version";
        /// <summary>
        /// DDS and Software carry no Property or Value suffix, so their role depends only on where
        /// a parser compares them.
        /// </summary>
        public const string DDS = "DDS";
        public const string Software = "Software";
        public const string DriverTypeProperty = "Driver Type";
        public const string ProductNameProperty = "Product Name";
        public const string ProductIDProperty = "Product ID";
        public const string SupportsChannelBasedSessionsProperty = "Supports Channel Based Sessions";
        /// <summary>
        /// This key text starts with FGen, which its constant name leaves out.
        /// </summary>
        public const string DeviceCapabilitiesProperty = "FGen Device Capabilities";
        public const string ChannelListProperty = "Channel List";
        public const string FrequencyRangeProperty = "Frequency Range";
        public const string DCVoltageProperty = "DC Voltage";

        /// <summary>
        /// User-defined keeps its hyphen and lowercase d, unlike the other waveform names.
        /// </summary>
        public const string SineProperty = "Sine";
        public const string SquareProperty = "Square";
        public const string TriangleProperty = "Triangle";
        public const string NoiseProperty = "Noise";
        public const string SawtoothProperty = "Sawtooth";
        public const string InvertedSawtoothProperty = "Inverted Sawtooth";
        public const string UserDefinedProperty = "User-defined";

        /// <summary>
        /// The two impedance key texts are followed by three load impedance mode strings marked
        /// with the Value suffix.
        /// </summary>
        public const string SupportedLoadImpedanceModesProperty = "Supported Load Impedance Modes";
        public const string SupportedOutputImpedancesProperty = "Supported Output Impedances";
        public const string LoadImpedanceModeSameAsOutputValue = "Same As Output";
        public const string LoadImpedanceModeOpenValue = "Open";
        public const string LoadImpedanceModeCustomValue = "Custom";
        /// <summary>
        /// ConstraintTypeProperty is the key text, and the ConstraintType strings here and further
        /// down are value texts.
        /// </summary>
        public const string AmplitudeConstraintsProperty = "Amplitude Constraints";
        public const string ConstraintTypeProperty = "Constraint Type";
        public const string ConstraintTypeDiscreteValue = "Discrete";
        public const string OffsetConstraintsProperty = "Offset Constraints";

        /// <summary>
        /// ConstraintTypeConstantRange has no Value suffix, unlike the constraint-type strings
        /// around it.
        /// </summary>
        public const string ConstraintTypeFractionOfAmplitudeRangeValue = "Fraction Of Amplitude Range";
        public const string ConstraintTypeConstantRange = "Constant Range";

        public const string SupportedFunctionsProperty = "Supported Functions";
        public const string DutyCycleConstraintsProperty = "Duty Cycle Constraints";
        public const string OutputBufferConstraintsProperty = "Output Buffer Constraints";
        public const string SupportedTerminalConfigurationsProperty = "Supported Terminal Configurations";
        /// <summary>
        /// Both terminal configuration values contain the words Terminal Configuration inside the
        /// value text itself.
        /// </summary>
        public const string SingleEndedTerminalConfigurationValue = "Single-Ended Terminal Configuration";
        public const string DifferentialTerminalConfigurationValue = "Differential Terminal Configuration";
        public const string ConstraintValueProperty = "Constraint Value";
        public const string FunctionCapabilitiesProperty = "Function Capabilities";
        public const string TerminalConfigurationProperty = "Terminal Configuration";
        public const string LoadImpedanceProperty = "Load Impedance";
        /// <summary>
        /// StandardFunctionMode and MaxSampleRate have no Property suffix, unlike the key constants
        /// next to them.
        /// </summary>
        public const string StandardFunctionMode = "Standard Function Mode Implementation";
        public const string SupportsArbModeProperty = "Supports Arb Mode";
        public const string SupportsAnalogFilterProperty = "Supports Analog Filter";
        public const string SupportsDigitalFilterProperty = "Supports Digital Filter";
        public const string MaxSampleRate = "Max Sample Rate";
        public const string ConstraintTypeMunichDutyCycleFormulaValue = "Munich Duty Cycle Formula";
        /// <summary>
        /// The three voltage divider strings differ only in their Including Offset or Including
        /// Amplitude endings.
        /// </summary>
        public const string ConstraintTypeVoltageDividerValue = "Voltage Divider";
        public const string ConstraintTypeVoltageDividerIncludingOffsetValue = "Voltage Divider Including Offset";
        public const string ConstraintTypeVoltageDividerIncludingAmplitudeValue = "Voltage Divider Including Amplitude";

        #endregion FGen Capabilities Element Constants
    }
}
