/*
 * Turns a device's JSON capability document into per-channel function-generator limits and
 * computes value constraints for offset, amplitude, duty cycle and output buffer on request. The
 * constructor reads the supported functions, load impedance modes, output impedances, terminal
 * configurations and arb-mode flag, then builds one FunctionCapabilities per supported function.
 * Each FunctionCapabilities parses its function's JSON block into Constraint lists, one per
 * attribute. A Calculate call picks the function's list, takes the first Constraint whose
 * frequency range matches, and turns that constraint's JSON value into an
 * AttributeValueConstraints holding either a range or a set of discrete values.
 */
using Newtonsoft.Json.Linq;
using NationalInstruments.InstrumentFramework.Fgen;
using NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.DrateMex.Internal
{
    internal sealed class StaticSourceCapabilities
    {
        public StaticSourceCapabilities(IJsonParser jsonCapabilities, string channelName)
        {
            this.jsonCapabilities = jsonCapabilities;
            this.channelName = channelName;
            PopulateSupportedFunctions();
            PopulateSupportedLoadImpedanceModesList();
            PopulateSupportedOutputImpedancesList();
            PopulateSupportedTerminalConfigurationsList();
            var supportsArbKey = CreateQualifiedString("Supports Arb Mode");
            supportsArbMode = this.jsonCapabilities.GetValueForKey<bool>(supportsArbKey);
            capabilitiesForFunction = supportedFunctions
                .ToDictionary(function => function, function => new FunctionCapabilities(function, this));
            // Copies each function's frequency range out of its FunctionCapabilities, so this
            // dictionary has exactly the keys of capabilitiesForFunction.
            frequencyRangeForFunction = capabilitiesForFunction
                .ToDictionary(kvp => kvp.Key, kvp => kvp.Value.FrequencyRange);
        }

        public IDictionary<Function, IRange> FrequencyRangeForFunction => frequencyRangeForFunction;

        public string ChannelName => channelName;

        public IEnumerable<double> SupportedOutputImpedances => supportedOutputImpedances;

        public IEnumerable<Function> SupportedFGenFunctions => supportedFunctions;

        public IEnumerable<LoadImpedanceMode> SupportedLoadImpedanceModes => supportedLoadImpedanceModes;

        public IEnumerable<TerminalConfiguration> SupportedTerminalConfigurations => supportedTerminalConfigurations;

        public bool SupportsArbMode => supportsArbMode;
        

        /// <summary>
        /// Builds a new dictionary on every get, holding only the supported modes that have a
        /// driver value. Custom has none, so it is always left out even when supported.
        /// </summary>
        public IDictionary<LoadImpedanceMode, double> ValueForLoadImpedanceMode
        {
            get
            {
                return supportedLoadImpedanceModes.Where(mode => DriverValueForLoadImpedanceMode.ContainsKey(mode))
                    .ToDictionary(mode => mode, mode => DriverValueForLoadImpedanceMode[mode]);
            }
        }
        
        /// <summary>
        /// Passing a function that was not in the supported list throws KeyNotFoundException; the
        /// same holds for the other Calculate methods.
        /// </summary>
        public IAttributeValueConstraints CalculateOffsetConstraints(Function function, TerminalConfiguration terminalConfiguration, double amplitude, double loadImpedance, double outputImpedance)
        {
            return capabilitiesForFunction[function].GetOffsetConstraints(terminalConfiguration, amplitude, loadImpedance, outputImpedance);
        }

        public IAttributeValueConstraints CalculateAmplitudeConstraints(Function function, TerminalConfiguration terminalConfiguration, double loadImpedance, double outputImpedance, double frequency, double offset)
        {
            return capabilitiesForFunction[function].GetAmplitudeConstraints(terminalConfiguration, loadImpedance, outputImpedance, frequency, offset);
        }

        public IAttributeValueConstraints CalculateDutyCycleConstraints(Function function, double frequency)
        {
            return capabilitiesForFunction[function].GetDutyCycleConstraints(frequency);
        }

        public IAttributeValueConstraints CalculateOutputBufferConstraints(Function function)
        {
            return capabilitiesForFunction[function].GetOutputBufferConstraints();
        }

        /// <summary>
        /// Only the first two elements are used, as minimum and maximum; extra elements are ignored
        /// and fewer than two throws IndexOutOfRangeException.
        /// </summary>
        private static IRange CreateRange(IUnits units, params double[] array)
        {
            return RangeFactory.CreateDoubleRange(array[0], array[1], units);
        }

        /// <summary>
        /// Duplicate values in the source dictionary make ToDictionary throw ArgumentException, so
        /// the inverted table requires one-to-one mappings.
        /// </summary>
        private static IDictionary<TValueType, TKeyType> InvertDictionary<TKeyType, TValueType>(IDictionary<TKeyType, TValueType> dictionary)
        {
            return dictionary.ToDictionary(kvp => kvp.Value, kvp => kvp.Key);
        }

        private static IRange CalculateStaticOffsetRange(double[] rangeArray)
        {
            return CreateRange(UnitsFactory.CreateMetricUnits(Units.Volts), rangeArray);
        }

        /// <summary>
        /// Joins the root name and the given segments with ".", e.g. ("Function Capabilities",
        /// "Sine") gives "FGen Device Capabilities.Function Capabilities.Sine".
        /// </summary>
        private string CreateQualifiedString(params string[] propertyChain)
        {
            return "FGen Device Capabilities" + PropertyDelimiter + String.Join(PropertyDelimiter, propertyChain);
        }
        
        /// <summary>
        /// Clearing first lets the list be rebuilt without keeping stale entries. Because the
        /// target is a HashSet, a function listed twice in the JSON is kept once, and set order
        /// drives the order of SupportedFGenFunctions.
        /// </summary>
        private void PopulateSupportedFunctions()
        {
            supportedFunctions.Clear();
            string supportedFunctionsKey = CreateQualifiedString("Supported Functions");
            string[] supportedFunctionsStrings = jsonCapabilities.GetValueForKey<string[]>(supportedFunctionsKey);
            foreach(var jsonKey in supportedFunctionsStrings)
            {
                supportedFunctions.Add(FunctionForJsonKey[jsonKey]);
            }
        }

        /// <summary>
        /// JSON entries are the long names such as "Single-Ended Terminal Configuration", mapped
        /// back to the enum through the inverted table.
        /// </summary>
        private void PopulateSupportedTerminalConfigurationsList()
        {
            supportedTerminalConfigurations.Clear();
            string supportedTerminalConfigurationsKey = CreateQualifiedString("Supported Terminal Configurations");
            IEnumerable<TerminalConfiguration>  terminalConfigurations = jsonCapabilities
                .GetValueForKey<string[]>(supportedTerminalConfigurationsKey)
                .Select(json => TerminalConfigurationForValue[json]);
            supportedTerminalConfigurations.AddRange(terminalConfigurations);
        }

        private void PopulateSupportedOutputImpedancesList()
        {
            supportedOutputImpedances.Clear();
            string supportedOutputImpedancesKey = CreateQualifiedString("Supported Output Impedances");
            double[] outputImpedances = jsonCapabilities.GetValueForKey<double[]>(supportedOutputImpedancesKey);
            supportedOutputImpedances.AddRange(outputImpedances);
        }

        /// <summary>
        /// Values are mapped through JsonValueForLoadImpedanceMode; a duplicate JSON entry is kept
        /// twice because this is a list, not a set.
        /// </summary>
        private void PopulateSupportedLoadImpedanceModesList()
        {
            supportedLoadImpedanceModes.Clear();
            string supportedLoadImpedanceModesKey = CreateQualifiedString("Supported Load Impedance Modes");
            IEnumerable<LoadImpedanceMode> modes = jsonCapabilities
                .GetValueForKey<string[]>(supportedLoadImpedanceModesKey)
                .Select(json => JsonValueForLoadImpedanceMode[json]);
            supportedLoadImpedanceModes.AddRange(modes);
        }
        
        /// <summary>
        /// Holds one function's frequency range and its four constraint lists, read from the
        /// "Function Capabilities" block keyed by the function's JSON name.
        /// </summary>
        private class FunctionCapabilities
        {
            private readonly IEnumerable<Constraint> amplitudeConstraints;
            private readonly IEnumerable<Constraint> offsetConstraints;
            private readonly IEnumerable<Constraint> dutyCycleConstraints;
            private readonly IEnumerable<Constraint> outputBufferConstraints;

            /// <summary>
            /// Looks up the function's JSON block once and parses each attribute section from that
            /// token. A missing "Frequency Range" key makes the indexer return null and the
            /// ToObject call throw.
            /// </summary>
            public FunctionCapabilities(Function function, StaticSourceCapabilities owner)
            {
                var key = JsonKeyForFunction[function];
                var key2 = owner.CreateQualifiedString("Function Capabilities", key);
                JToken functionCapabilitiesToken = owner.jsonCapabilities.GetValueForKey<JToken>(key2);
                double[] capabilities = functionCapabilitiesToken["Frequency Range"].ToObject<double[]>();
                FrequencyRange = CreateRange(UnitsFactory.CreateMetricUnits(Units.Hertz), capabilities);
                amplitudeConstraints = ParseConstraints(functionCapabilitiesToken, "Amplitude Constraints", Units.VoltsPeakToPeak);
                offsetConstraints = ParseConstraints(functionCapabilitiesToken, "Offset Constraints", Units.Volts);
                dutyCycleConstraints = ParseConstraints(functionCapabilitiesToken, "Duty Cycle Constraints", Units.Percent);
                if (owner.jsonCapabilities.IsKeyPathValid(key2))
                {
                    outputBufferConstraints = ParseConstraints(functionCapabilitiesToken, "Output Buffer Constraints", Units.Samples);
                }
            }

            public IRange FrequencyRange { get; private set; }

            public IAttributeValueConstraints GetAmplitudeConstraints(TerminalConfiguration terminalConfiguration, double loadImpedance, double outputImpedance, double frequency, double offset)
            {
                return GetConstraints(amplitudeConstraints, outputImpedance: outputImpedance, loadImpedance: loadImpedance, terminalConfiguration: terminalConfiguration, frequency: frequency, offset: offset);
            }

            public IAttributeValueConstraints GetOffsetConstraints(TerminalConfiguration terminalConfiguration, double amplitude, double loadImpedance, double outputImpedance)
            {
                return GetConstraints(offsetConstraints, terminalConfiguration: terminalConfiguration, amplitude: amplitude, outputImpedance: outputImpedance, loadImpedance: loadImpedance);
            }

            public IAttributeValueConstraints GetDutyCycleConstraints(double frequency)
            {
                return GetConstraints(dutyCycleConstraints, frequency: frequency);
            }

            public IAttributeValueConstraints GetOutputBufferConstraints()
            {
                return GetConstraints(outputBufferConstraints);
            }

            /// <summary>
            /// Load impedance is resolved before matching, so a load equal to the "same as output"
            /// driver value is replaced by the output impedance; outputImpedance must then be
            /// non-null. First throws InvalidOperationException when no constraint matches,
            /// including when the list is empty. With frequency null, only constraints without a
            /// frequency range can match, since lifted comparisons against null are false.
            /// </summary>
            private static IAttributeValueConstraints GetConstraints(IEnumerable<Constraint> constraints, double? amplitude = null, double? outputImpedance = null, double? loadImpedance = null, TerminalConfiguration? terminalConfiguration = null, double? frequency = null, double? offset = null)
            {
                if (loadImpedance != null)
                    loadImpedance = GetRealLoadImpedance(loadImpedance.Value, outputImpedance.Value);
                return constraints.Where(constraint => constraint.Matches(frequency)).First()
                    .CreateConstraintsForInstrumentPlugin(amplitude, outputImpedance, loadImpedance, frequency, terminalConfiguration, offset);
            }
            
            /// <summary>
            /// An absent section yields an empty list, which later makes GetConstraints throw
            /// rather than return null. Select is deferred, so Constraint objects are rebuilt from
            /// the JSON each time the list is enumerated, and parse errors appear at query time.
            /// </summary>
            private static IEnumerable<Constraint> ParseConstraints(JToken functionCapabilitiesToken, string constraintsKey, Units units)
            {
                if (functionCapabilitiesToken[constraintsKey] == null)
                    return Enumerable.Empty<Constraint>();

                return functionCapabilitiesToken[constraintsKey]
                    .ToObject<IEnumerable<JToken>>()
                    .Select(constraintJson => new Constraint(constraintJson, units ));
            }

            /// <summary>
            /// Compares with the SameAsOutput driver value, -1: load -1 with output 50 gives 50,
            /// while load 1000 stays 1000.
            /// </summary>
            private static double GetRealLoadImpedance(double loadImpedance, double outputImpedance)
            {
                return (DriverValueForLoadImpedanceMode[LoadImpedanceMode.SameAsOutput] == loadImpedance) ? outputImpedance : loadImpedance;
            }
            
            /// <summary>
            /// One entry of a constraint list: an optional frequency range that selects it, a type
            /// name that chooses the formula, and a raw JSON value that the formula reads.
            /// </summary>
            private class Constraint
            {
                private readonly IRange frequencyRange;
                private readonly string constraintType;
                private readonly JToken constraintValueJToken;
                private readonly Units units;

                public Constraint(JToken constraintJToken, Units units)
                {
                    this.units = units;
                    var frequencyRangeJson = constraintJToken["Frequency Range"];
                    // Without a frequency range the field stays null and Matches treats the
                    // constraint as valid at any frequency.
                    if (frequencyRangeJson != null)
                    {
                        var frequencyRangeArray = frequencyRangeJson.ToObject<double[]>();
                        var metricUnits = UnitsFactory.CreateMetricUnits(Units.Hertz);
                        frequencyRange = CreateRange(metricUnits, frequencyRangeArray);
                    }
                    constraintType = constraintJToken["Constraint Type"].ToObject<string>();
                    constraintValueJToken = constraintJToken["Constraint Value"];
                }

                /// <summary>
                /// Bounds are inclusive: a range of [0, 1000] matches 1000 but not 1000.5.
                /// </summary>
                public bool Matches(double? frequency)
                {
                    return frequencyRange == null || (frequency >= frequencyRange.Minimum && frequency <= frequencyRange.Maximum);
                }

                /// <summary>
                /// Type names are compared exactly, case included, and an unrecognized type returns
                /// null. Each branch reads only the arguments its formula needs, and the nullable
                /// ones it uses must hold values or .Value throws.
                /// </summary>
                public IAttributeValueConstraints CreateConstraintsForInstrumentPlugin(double? amplitude, double? outputImpedance, double? loadImpedance, double? frequency, TerminalConfiguration? terminalConfiguration, double? offset)
                {
                    if (constraintType == "Constant Range")
                    {
                        return CreateConstantRangeConstraints();
                    }

                    if (constraintType == "Fraction Of Amplitude Range")
                    {
                        return CreateFractionOfAmplitudeRangeConstraints(amplitude);
                    }

                    if ((constraintType == "Discrete"))
                    {
                        return CreateDiscreteConstraints();
                    }

                    if ((constraintType == "Voltage Divider"))
                    {
                        return CreateVoltageDividerConstraints(outputImpedance, loadImpedance, terminalConfiguration);
                    }
                    
                    if(constraintType == "Munich Duty Cycle Formula")
                    {
                        return CreateMunichDutyCycleConstraints(frequency);
                    }
                    
                    // Lowers the divider maximum by twice the offset magnitude so the waveform
                    // fits: a maximum of 10 with offset -1.5 gives 10 - 3 = 7, and the minimum is
                    // kept.
                    if(constraintType == "Voltage Divider Including Offset")
                    {
                        var constraints = CreateVoltageDividerConstraints(outputImpedance, loadImpedance, terminalConfiguration);
                        if(offset != null)
                        {
                            var max = constraints.Range.Maximum - 2 * Math.Abs(offset.Value);
                            return AttributeValueConstraints.CreateRangeConstraints(units, constraints.Range.Minimum, max);
                        }
                        return constraints;

                    }
                    
                    // Centers the allowed offset so offset plus half the amplitude stays within
                    // the divider maximum: maximum 10 and amplitude 4 give (10 - 4) / 2 = 3, so
                    // the range is -3 to 3.
                    if (constraintType == "Voltage Divider Including Amplitude")
                    {
                        var attributeValueConstraints = CreateVoltageDividerConstraints(outputImpedance, loadImpedance, terminalConfiguration);

                        if (amplitude != null)
                        {
                            var zero = (attributeValueConstraints.Range.Maximum - amplitude.Value) / 2;
                            var negative = -zero;
                            attributeValueConstraints = AttributeValueConstraints.CreateRangeConstraints(units, negative, zero);
                        }

                        return attributeValueConstraints;
                    }

                    return null;
                }

                /// <summary>
                /// Scales the source voltage by the load's share of the series impedance, halved
                /// unless differential: vin 10, output 50, load 50, single-ended gives 50/100 × 10
                /// × 0.5 = 2.5.
                /// </summary>
                private static double CalculateVoltageDivider(double vin, double outputImpedance, double loadImpedance, TerminalConfiguration terminalConfiguration)
                {
                    var differentialFactor = terminalConfiguration == TerminalConfiguration.Differential ? 1.0 : 0.5;
                    return (loadImpedance/(loadImpedance + outputImpedance)) * vin * differentialFactor;
                }

                private IAttributeValueConstraints CreateConstantRangeConstraints()
                {
                    var rangeValues = constraintValueJToken.ToObject<double[]>();
                    return AttributeValueConstraints.CreateRangeConstraints(units, rangeValues);
                }
                
                /// <summary>
                /// A fraction of 0.5 with amplitude 2 gives the range -1 to 1; amplitude must be
                /// non-null.
                /// </summary>
                private IAttributeValueConstraints CreateFractionOfAmplitudeRangeConstraints(double? amplitude)
                {
                    double fractionOfAmplitude = constraintValueJToken.ToObject<double>();
                    double lowerBound = amplitude.Value * -fractionOfAmplitude;
                    double upperBound = amplitude.Value * fractionOfAmplitude;
                    return AttributeValueConstraints.CreateRangeConstraints(units, lowerBound, upperBound);
                }

                /// <summary>
                /// The JSON value is a two-element source range; both ends go through the same
                /// divider formula, so the result keeps their order.
                /// </summary>
                private IAttributeValueConstraints CreateVoltageDividerConstraints(double? outputImpedance, double? loadImpedance, TerminalConfiguration? terminalConfiguration)
                {
                    var analogRange = constraintValueJToken.ToObject<double[]>();
                    double calculatedMinValue = CalculateVoltageDivider(analogRange[0], outputImpedance.Value, loadImpedance.Value, terminalConfiguration.Value);
                    double calculatedMaxValue = CalculateVoltageDivider(analogRange[1], outputImpedance.Value, loadImpedance.Value, terminalConfiguration.Value);
                    return AttributeValueConstraints.CreateRangeConstraints(units, calculatedMinValue, calculatedMaxValue);
                }

                /// <summary>
                /// Divides the limit by the period 1/frequency and scales to percent, giving a
                /// symmetric range: limit 0.000001 at frequency 10000 gives a minimum of 1 and a
                /// maximum of 99.
                /// </summary>
                private IAttributeValueConstraints CreateMunichDutyCycleConstraints(double? frequency)
                {
                    var dutyCycleLimit = constraintValueJToken.ToObject<double>();

                    var minimum = 100* dutyCycleLimit / (1.0 / frequency.Value);
                    var maximum = 100 - minimum;
                    return AttributeValueConstraints.CreateRangeConstraints(units, minimum, maximum);
                }

                /// <summary>
                /// Values are passed through as read from JSON, in their order and with any
                /// duplicates.
                /// </summary>
                private IAttributeValueConstraints CreateDiscreteConstraints()
                {
                    var discreteArray = constraintValueJToken.ToObject<double[]>();
                    return AttributeValueConstraints.CreateDiscreteConstraints(units, discreteArray);
                }

                /// <summary>
                /// Exactly one of Range or DiscreteValues is set, by whichever factory built the
                /// instance; the other stays null. The private constructor forces creation through
                /// those factories.
                /// </summary>
                private class AttributeValueConstraints : IAttributeValueConstraints
                {
                    private AttributeValueConstraints()
                    {
                    }

                    public IRange Range { get; private set; }

                    public IEnumerable<double> DiscreteValues { get; private set; }

                    public IUnits Units { get; private set; }

                    /// <summary>
                    /// The range takes the first two values as minimum and maximum, with the units
                    /// converted once and shared by Range and Units.
                    /// </summary>
                    public static AttributeValueConstraints CreateRangeConstraints(Units units, params double[] rangeValues)
                    {
                        var metricUnits = UnitsFactory.CreateMetricUnits(units);
                        return new AttributeValueConstraints
                        {
                            Range = CreateRange(metricUnits, rangeValues),
                            Units = metricUnits
                        };
                    }

                    public static AttributeValueConstraints CreateDiscreteConstraints(Units units, params double[] discreteValues)
                    {
                        return new AttributeValueConstraints
                        {
                            DiscreteValues = discreteValues,
                            Units = UnitsFactory.CreateMetricUnits(units)
                        };
                    }
                }
            }
        }

        private const string PropertyDelimiter = ".";
        private const string OpenSquareBracket = "[";
        private const string ClosingSquareBracket = "]";

        private static readonly IDictionary<Function, string> JsonKeyForFunction = new Dictionary<Function, string>()
        { 
            { Function.InvertedSawtooth, "Inverted Sawtooth" },
            { Function.Sawtooth, "Sawtooth" },
            { Function.Sine, "Sine" },
            { Function.Square, "Square" },
            { Function.Triangle, "Triangle" },
            { Function.Noise, "Noise" },
            { Function.DCVoltage, "DC Voltage" },
            { Function.UserDefined, "User-defined" } 
        };

        private static readonly IDictionary<string, Function> FunctionForJsonKey = new Dictionary<string, Function>()
        { 
            { "Sawtooth", Function.Sawtooth },
            { "Inverted Sawtooth", Function.InvertedSawtooth },
            { "Sine", Function.Sine },
            { "Square", Function.Square },
            { "Triangle", Function.Triangle },
            { "Noise", Function.Noise },
            { "DC Voltage", Function.DCVoltage },
            { "User-defined", Function.UserDefined },
        };

        private static readonly IDictionary<string, LoadImpedanceMode> JsonValueForLoadImpedanceMode = new Dictionary<string, LoadImpedanceMode>()
        { 
            { "Same As Output", LoadImpedanceMode.SameAsOutput },
            { "Open", LoadImpedanceMode.Open },
            { "Custom", LoadImpedanceMode.Custom },
        };

        /// <summary>
        /// Only SameAsOutput and Open have driver numbers; -1 is the marker that
        /// GetRealLoadImpedance looks for when it swaps in the output impedance.
        /// </summary>
        private static readonly IDictionary<LoadImpedanceMode, double> DriverValueForLoadImpedanceMode = new Dictionary<LoadImpedanceMode, double>() 
        { 
            { LoadImpedanceMode.SameAsOutput, -1 },
            { LoadImpedanceMode.Open, 9.999999999E+9 },
        };

        private static readonly IDictionary<TerminalConfiguration, string> JsonKeyForTerminalConfiguration = new Dictionary<TerminalConfiguration, string>()
        { 
            { TerminalConfiguration.SingleEnded, "Single-Ended Terminal Configuration"},
            { TerminalConfiguration.Differential, "Differential Terminal Configuration"}
        };

        /// <summary>
        /// Static initializers run in textual order, so JsonKeyForTerminalConfiguration is already
        /// filled when it is inverted here.
        /// </summary>
        private static readonly IDictionary<string, TerminalConfiguration> TerminalConfigurationForValue = InvertDictionary(JsonKeyForTerminalConfiguration);
        private readonly string channelName;
        private readonly IJsonParser jsonCapabilities;
        /// <summary>
        /// This initial empty dictionary is replaced in the constructor by the one derived from
        /// capabilitiesForFunction.
        /// </summary>
        private readonly IDictionary<Function, IRange> frequencyRangeForFunction = new Dictionary<Function, IRange>();
        private readonly IList<double> supportedOutputImpedances = new List<double>();
        private readonly ISet<Function> supportedFunctions = new HashSet<Function>();
        private readonly IList<LoadImpedanceMode> supportedLoadImpedanceModes = new List<LoadImpedanceMode>();
        private readonly IList<TerminalConfiguration> supportedTerminalConfigurations = new List<TerminalConfiguration>();
        private readonly IDictionary<Function, FunctionCapabilities> capabilitiesForFunction;
        private readonly bool supportsArbMode;
    }
}
