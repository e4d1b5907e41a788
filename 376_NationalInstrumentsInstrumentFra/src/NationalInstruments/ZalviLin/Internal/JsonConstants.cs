/*
 * Holds the key names and value spellings used in a device's capabilities JSON. StaticCapabilities
 * reads top-level keys such as Driver Version directly and nests device keys behind
 * DeviceCapabilitiesProperty plus a dot. StaticMeasurementCapabilities appends function-level keys
 * to each array element's path. Value constants are compared with strings read from that JSON
 * using case-sensitive comparisons, so a spelling here must match the JSON exactly.
 */
namespace NationalInstruments.ZalviLin.Internal
{
    /// <summary>
    /// This class defines json tags and json values used to deserialize capabilities.
    /// </summary>
    internal static class JsonConstants
    {
        #region JsonTags
        /// <summary>
        /// An array of strings; StaticCapabilities parses each entry straight into AutoZeroMode
        /// without removing whitespace, so entries must match member names exactly.
        /// </summary>
        public const string AutoZeroProperty = "Auto Zero";
        /// <summary>
        /// An array whose entries have whitespace removed before being parsed into
        /// DCNoiseRejectionMode.
        /// </summary>
        public const string DcNoiseRejectionProperty = "DC Noise Rejection";
        /// <summary>
        /// Read as a string and parsed with double.TryParse; a missing or unparsable value leaves
        /// the maximum aperture time at zero.
        /// </summary>
        public const string MaxApertureTimeProperty = "Max Aperture Time";
        public const string SupportsOffsetCompensatedOhmsProperty = "Supports Offset Compensated Ohms";
        public const string DriverVersionProperty = "Driver Version";
        public const string FormatVersionProperty = "Format Version";
        public const string DriverTypeProperty = "Driver Type";
        public const string ProductNameProperty = "Product Name";
        public const string ProductIDProperty = "Product ID";
        /// <summary>
        /// Root object for every device-level key; callers append a dot and a child key, as in "DMM
        /// Device Capabilities.Functions Supported".
        /// </summary>
        public const string DeviceCapabilitiesProperty = "DMM Device Capabilities";
        public const string FunctionsSupportedProperty = "Functions Supported";
        public const string FunctionProperty = "Function";
        /// <summary>
        /// A two-element list read as [lower, upper]; CreateRange reads both positions.
        /// </summary>
        public const string RangeProperty = "Range";
        public const string RangesProperty = "Ranges";
        /// <summary>
        /// The labels "Auto" and "Auto Once" select auto ranging and the base unit; any other label
        /// supplies its metric prefix from the first character of its second word.
        /// </summary>
        public const string LabelProperty = "Label";
        public const string InputResistanceProperty = "Input Resistance";
        public const string DefaultRangeProperty = "Default Range";
        public const string DefaultFrequencyVoltageRangeProperty = "Default Frequency Voltage Range";
        public const string DigitsOfResolutionProperty = "Digits Of Resolution";
        public const string TemperatureOptionsProperty = "Temperature Options";
        public const string TransducerProperty = "Transducer";
        public const string InputFrequencyRangeProperty = "Input Frequency Range";
        public const string FrequencyVoltageRangeProperty = "Frequency Voltage Ranges";
        public const string SupportsADCCalibrationProperty = "Supports ADC Cal";
        public const string SupportsConfigurableDigitsDuringAutoRangeProperty = "Supports Configurable Digits During Auto Range";
        public const string SupportsFetchDuringAutoRangeProperty = "Supports Fetch During Auto Range";
        #endregion
                            
        #region AutoZeroValues                          
        public const string AutoZeroAutoValue = "Auto";
        public const string AutoZeroOffValue = "Off";
        public const string AutoZeroOnValue = "On";
        public const string AutoZeroOnceValue = "Once";
        #endregion
                            
        #region DCNoiseRejectionValues                  
        public const string NormalValue = "Normal";
        public const string SecondOrderValue = "Second Order";
        public const string HighOrderValue = "High Order";
        #endregion
                            
        #region FunctionValues                          
        public const string FunctionDCVoltageValue = "DC Voltage";
        public const string FunctionACVoltageValue = "AC Voltage";
        public const string FunctionDCCurrentValue = "DC Current";
        public const string FunctionACCurrentValue = "AC Current";
        /// <summary>
        /// These two spellings cannot become MeasurementType names by removing whitespace, so
        /// StaticMeasurementCapabilities substitutes TwoWireResistance and FourWireResistance.
        /// </summary>
        public const string Function2WireResistanceValue = "2-Wire Resistance";
        public const string Function4WireResistanceValue = "4-Wire Resistance";
        public const string FunctionDiodeValue = "Diode";
        /// <summary>
        /// Frequency and Period are the only functions that also read Default Frequency Voltage
        /// Range and Frequency Voltage Ranges.
        /// </summary>
        public const string FunctionFrequencyValue = "Frequency";
        public const string FunctionACVoltageDCCoupledValue = "AC Voltage DC Coupled";
        public const string FunctionCapacitanceValue = "Capacitance";
        public const string FunctionInductanceValue = "Inductance";
        public const string FunctionTemperatureValue = "Temperature";
        public const string FunctionPeriodValue = "Period";
        public const string FunctionWaveformVoltageValue = "Waveform Voltage";
        public const string FunctionWaveformCurrentValue = "Waveform Current";
        #endregion

        #region TransducerValues
        public const string TransducerThermocoupleValue = "Thermocouple";
        public const string TransducerThermistorValue = "Thermistor";
        public const string Transducer2WireRTDValue = "2-Wire RTD";
        public const string Transducer4WireRTDValue = "4-Wire RTD";
        #endregion
    }
}
