/*
 * Reads one entry of the Functions Supported array through a parser shared with
 * StaticCapabilities, building every key from the entry's path prefix. Functions outside
 * Constants.MeasurementsNotSupportedInStandaloneMode get a default range, a range list and digits
 * of resolution, and Frequency and Period also get voltage ranges. Every range goes through
 * CreateRange. It combines the label, a [lower, upper] pair, the input resistance and the
 * auto-range mode, taking the base unit from the function name and the metric prefix from the
 * label.
 */
using NationalInstruments.InstrumentFramework.Converters;
using NationalInstruments.InstrumentFramework.Dmm;
using NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal;
using NationalInstruments.ModularInstruments.SelbeDor;
using NationalInstruments.ZalviLin.Internal;
using System;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.SelbeDor.Internal
{
	sealed class StaticMeasurementCapabilities
	{
		/// <summary>
		/// Only read while the constructor runs, through CreateRange and GetDmmRanges.
		/// </summary>
		private readonly IJsonParser jsonCapabilities;
		private readonly string measurementType;
		private readonly IRange defaultRange;
		private readonly IRange defaultFrequencyVoltageRange;
		/// <summary>
		/// These lists stay empty for a function excluded below and, for the voltage ranges, for
		/// any function other than Frequency and Period.
		/// </summary>
		private readonly IList<double> digitsOfResolution = new List<double>();
		private readonly IList<IRange> range = new List<IRange>();
		private readonly IList<IRange> frequencyVoltageRanges = new List<IRange>();

		/// <summary>
		/// Base unit for each function spelling; creating a range for a function name missing here
		/// throws KeyNotFoundException.
		/// </summary>
		private readonly IDictionary<string, Units> measurementTypeToUnit = new Dictionary<string, Units>
		{
			{ JsonConstants.FunctionDCVoltageValue, Units.Volts }, 
			{ JsonConstants.FunctionACVoltageValue, Units.Volts },
			{ JsonConstants.FunctionDCCurrentValue, Units.Amps }, 
			{ JsonConstants.FunctionACCurrentValue, Units.Amps },
			{ JsonConstants.Function2WireResistanceValue, Units.Ohms }, 
			{ JsonConstants.Function4WireResistanceValue, Units.Ohms },
			{ JsonConstants.FunctionDiodeValue, Units.Volts }, 
			{ JsonConstants.FunctionFrequencyValue, Units.Volts },
			{ JsonConstants.FunctionPeriodValue, Units.Volts }, 
			{ JsonConstants.FunctionACVoltageDCCoupledValue, Units.Volts }, 
			{ JsonConstants.FunctionCapacitanceValue, Units.F },
			{ JsonConstants.FunctionInductanceValue, Units.H }
		};

		/// <summary>
		/// Case-sensitive prefix letters, so "m" is milli and "M" is mega.
		/// </summary>
		private readonly IDictionary<string, MetricPrefix> measurementTypeToMetric = new Dictionary<string, MetricPrefix>
		{
			{ "p", MetricPrefix.Pico },
			{ "n", MetricPrefix.Nano },
			{ "u", MetricPrefix.Micro },
			{ "m", MetricPrefix.Milli },
			{ "k", MetricPrefix.Kilo },
			{ "M", MetricPrefix.Mega },
			{ "G", MetricPrefix.Giga }
		};

		/// <summary>
		/// Initializes a new instance of the <see cref="StaticMeasurementCapabilities"/> class.
		/// </summary>
		/// <param name="jsonCapabilities">Json parser</param>
		/// <param name="jsonKeyForMeasurementTypesSupported">The json key for measurement types supported.</param>
		public StaticMeasurementCapabilities(IJsonParser jsonCapabilities, string jsonKeyForMeasurementTypesSupported)
		{
			this.jsonCapabilities = jsonCapabilities;

			string measurementTypeSupportedKeyPath = jsonKeyForMeasurementTypesSupported + JsonConstants.FunctionProperty;
			// Left as an empty string when the entry has no Function key.
			measurementType = this.jsonCapabilities.TryGetValueForKeyOrDefault(measurementTypeSupportedKeyPath, string.Empty);

			if (!Constants.MeasurementsNotSupportedInStandaloneMode.Contains(measurementType))
			{
				// The trailing dot lets CreateRange append Label, Range and Input Resistance to
				// the path.
				string rootKey = JsonParser.CreateQualifiedString(JsonConstants.DefaultRangeProperty, jsonKeyForMeasurementTypesSupported) + ".";
				defaultRange = CreateRange(rootKey);
				range = GetDmmRanges(JsonConstants.RangesProperty, jsonKeyForMeasurementTypesSupported);
				string digitsOfResolutionPropKeyPath = JsonParser.CreateQualifiedString(JsonConstants.DigitsOfResolutionProperty, jsonKeyForMeasurementTypesSupported);
				digitsOfResolution = this.jsonCapabilities.TryGetValueForKeyOrDefault(digitsOfResolutionPropKeyPath, new List<double>());
			}

			// Checked independently of the exclusion above, so Frequency or Period gets voltage
			// ranges even if it is excluded there.
			if (measurementType == JsonConstants.FunctionFrequencyValue || measurementType == JsonConstants.FunctionPeriodValue)
			{
				string frequencyVoltageRangeKey = JsonParser.CreateQualifiedString(JsonConstants.DefaultFrequencyVoltageRangeProperty, jsonKeyForMeasurementTypesSupported) + ".";
				defaultFrequencyVoltageRange = CreateRange(frequencyVoltageRangeKey);
				frequencyVoltageRanges = GetDmmRanges(JsonConstants.FrequencyVoltageRangeProperty, jsonKeyForMeasurementTypesSupported);
				   
			}
		}

		public MeasurementType MeasurementType
		{
			get
			{
				string measurementTypeString = measurementType;
				if (measurementTypeString == JsonConstants.Function2WireResistanceValue)
				{
					// These JSON spellings start with a digit and a hyphen, so whitespace removal
					// alone cannot yield a member name; they are replaced before parsing.
					measurementTypeString = "TwoWireResistance";
				}
				else if(measurementTypeString == JsonConstants.Function4WireResistanceValue)
				{
					measurementTypeString = "FourWireResistance";
				}
				// Computed on every read. Enum.Parse is case-sensitive here and throws
				// ArgumentException when no member matches, such as for an empty measurementType.
				// "AC Voltage DC Coupled" becomes ACVoltageDCCoupled.
				return (MeasurementType)System.Enum.Parse(typeof(MeasurementType), StringUtilities.RemoveAllWhiteSpace(measurementTypeString));
			}
		}

		public IRange DefaultRange
		{
			get { return defaultRange; }
		}


		public IList<IRange> Ranges
		{
			get { return range; }
		}

		public IList<double> DigitsOfResolution
		{
			get { return digitsOfResolution; }
		}

		public IList<IRange> FrequencyVoltageRanges
		{
			get { return frequencyVoltageRanges; }
		}

		public IRange DefaultFrequencyVoltageRange
		{
			get { return defaultFrequencyVoltageRange; }
		}

		private List<IRange> GetDmmRanges(string rangeName, string jsonKeyForMeasurementTypesSupported)
		{
			List<IRange> tempRanges = new List<IRange>();
			string rangeKeyPath = JsonParser.CreateQualifiedString(rangeName, jsonKeyForMeasurementTypesSupported);
			// Ranges come back in JSON order, with each element path ending in a dot for
			// CreateRange.
			int rangesLength = jsonCapabilities.GetArrayLength(rangeKeyPath);
			for (int i = 0; i < rangesLength; ++i)
			{
				string keyForRange = JsonParser.CreateQualifiedStringForJson(rangeKeyPath, i) + ".";
				tempRanges.Add(CreateRange(keyForRange));
			}

			return tempRanges;
		}

		private IRange CreateRange(string jsonKeyForRange)
		{
			string labelKeyPath = jsonKeyForRange + JsonConstants.LabelProperty;
			string rangeKeyPath = jsonKeyForRange + JsonConstants.RangeProperty;

			string label = jsonCapabilities.TryGetValueForKeyOrDefault(labelKeyPath, string.Empty);
			List<double> rangePair = jsonCapabilities.TryGetValueForKeyOrDefault(rangeKeyPath, new List<double>());
			// The Range pair must hold at least two numbers; a missing key gives an empty list,
			// and indexing it throws ArgumentOutOfRangeException.
			double lowerLimit = rangePair[0];
			double upperLimit = rangePair[1];
			// Auto labels carry no unit text, so they use the unprefixed base unit; other labels
			// go through CreateUnitsForRanges.
			IUnits units = label.Equals("Auto") || label.Equals("Auto Once") ? 
				UnitsFactory.CreateMetricUnits(measurementTypeToUnit[measurementType]) : CreateUnitsForRanges(label);
			string inputResistanceKeyPath = jsonKeyForRange + JsonConstants.InputResistanceProperty;
			List<double> inputResistance = jsonCapabilities.TryGetValueForKeyOrDefault(inputResistanceKeyPath, new List<double>());

			DmmAuto autoRange;
			// Exact, case-sensitive label match: "Auto" is On, "Auto Once" is Once, and anything
			// else is Off.
			if(label.Equals("Auto"))
			{
				autoRange = DmmAuto.On;
			}
			else if(label.Equals("Auto Once"))
			{
				autoRange = DmmAuto.Once;
			}
			else
			{
				autoRange = DmmAuto.Off;
			}

			// The driver auto mode is translated with DriverOperations.AutoRangeValueConverter
			// before being stored in the range.
			return RangeFactory.CreateRange(lowerLimit, upperLimit, units, label, inputResistance, DriverOperations.AutoRangeValueConverter.ConvertValueFromDriver(autoRange));
		}

		/// <summary>
		/// Creates units for each range by converting the metric prefix in the label to a IUnit object.
		/// </summary>
		/// <param name="label">Units label for a measurement type.</param>
		/// <returns>A unit object.</returns>
		private IUnits CreateUnitsForRanges(string label)
		{
			Units unitsValue = measurementTypeToUnit[measurementType];
			// Takes the first character of the label's second space-separated word. For DC
			// Voltage, "10 mV" gives "m", so millivolts, while "100 V" gives "V", which is not a
			// prefix, so plain volts. A label without a space throws IndexOutOfRangeException.
			string metricString = System.Convert.ToString(label.Split(' ')[1])[0].ToString();

			if (measurementTypeToMetric.ContainsKey(metricString))
			{
				return UnitsFactory.CreateMetricUnits(measurementTypeToMetric[metricString], unitsValue);
			}
			return UnitsFactory.CreateMetricUnits(unitsValue);
		}
	}
}
