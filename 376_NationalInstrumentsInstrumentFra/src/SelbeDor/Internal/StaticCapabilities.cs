/*
 * Parses one device's capabilities JSON in the constructor and exposes the results through
 * read-only properties. Top-level keys are read directly, and device keys are read under "DMM
 * Device Capabilities.". Each element of the Functions Supported array is handed to
 * StaticMeasurementCapabilities along with the same parser and that element's path. Missing keys
 * mostly fall back to defaults rather than failing. A JsonReaderException ends parsing early,
 * keeping whatever was read before it.
 */
using NationalInstruments.InstrumentFramework.Dmm;
using NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal;
using NationalInstruments.ZalviLin.Internal;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.SelbeDor.Internal
{
	sealed class StaticCapabilities
	{
		private readonly string driverVersion;
		private readonly double formatVersion;
		private readonly string driverType;
		private readonly string productName;
		private readonly IRange inputFrequency;
		private readonly bool supportsConfigurableDigitsDuringAutoRange;
		private readonly bool supportsFetchDuringAutoRange;
		private readonly bool supportsOffsetCompensatedOhms;
		private readonly bool supportsADCCalibration;
		/// <summary>
		/// Stays zero unless Max Aperture Time parses as a double.
		/// </summary>
		private readonly double maximumApertureTime;
		
		/// <summary>
		/// Kept in the order of the Functions Supported array; MeasurementCapabilities picks an
		/// entry by that position.
		/// </summary>
		private readonly IList<StaticMeasurementCapabilities> staticMeasurementCapabilities =
			new List<StaticMeasurementCapabilities>();
		private readonly IList<AutoZeroMode> supportedAutoZeroModes =
			new List<AutoZeroMode>();
		private readonly IList<DCNoiseRejectionMode> supportedDcNoiseRejectionModes =
			new List<DCNoiseRejectionMode>();
		
		/// <summary>
		/// Initializes a new instance of the StaticCapabilities class.
		/// </summary>
		/// <param name="capabilities">The JSON string containing the capabilities of the device.</param>
		public StaticCapabilities(string capabilities)
		{
			// A JsonReaderException partway through leaves later fields at their type defaults:
			// null strings and range, zero numbers, false flags, and lists holding only the
			// entries already added.
			try
			{
				JsonParser parser = new JsonParser(capabilities);
				driverVersion = parser.TryGetValueForKeyOrDefault(JsonConstants.DriverVersionProperty, string.Empty);
				formatVersion = parser.TryGetValueForKeyOrDefault(JsonConstants.FormatVersionProperty, 0.0);
				driverType = parser.TryGetValueForKeyOrDefault(JsonConstants.DriverTypeProperty, string.Empty);
				productName = parser.TryGetValueForKeyOrDefault(JsonConstants.ProductNameProperty, string.Empty);

				string rootKey = JsonConstants.DeviceCapabilitiesProperty + ".";
				string functionsSupportedKeyPath = rootKey + JsonConstants.FunctionsSupportedProperty;
				int measurementsSupported = parser.GetArrayLength(functionsSupportedKeyPath);
				for (int i = 0; i < measurementsSupported; ++i)
				{
					// The element path gets a trailing dot so the child can append keys such as
					// Function and Ranges.
					string keyForMeasurement = JsonParser.CreateQualifiedStringForJson(functionsSupportedKeyPath, i) + ".";
					staticMeasurementCapabilities.Add(new StaticMeasurementCapabilities(parser, keyForMeasurement));
				}

				string dmmInputFrequencyRangeKeyPath = rootKey + JsonConstants.InputFrequencyRangeProperty;
				string supportsFetchDuringAutoRangeKeyPath = rootKey + JsonConstants.SupportsFetchDuringAutoRangeProperty;
				supportsFetchDuringAutoRange = parser.TryGetValueForKeyOrDefault(supportsFetchDuringAutoRangeKeyPath, false);
				List<double> freqRange = parser.TryGetValueForKeyOrDefault(dmmInputFrequencyRangeKeyPath, new List<double>());
				// Only exactly two values form the input frequency range, read as lower and upper
				// limits in hertz; [1, 300000] gives 1 Hz to 300 kHz. Any other count, including
				// the empty default, leaves InputFrequency null.
				if(freqRange.Count == 2)
				{
					inputFrequency = RangeFactory.CreateDoubleRange(freqRange[0], freqRange[1], UnitsFactory.CreateMetricUnits(Units.Hertz), null);
				}

				string supportsOffsetCompensatedOhmsKeyPath = rootKey + JsonConstants.SupportsOffsetCompensatedOhmsProperty;
				supportsOffsetCompensatedOhms = parser.TryGetValueForKeyOrDefault(supportsOffsetCompensatedOhmsKeyPath, false);

				string supportsConfigurableDigitsDuringAutoRangeKeyPath = rootKey + JsonConstants.SupportsConfigurableDigitsDuringAutoRangeProperty;
				supportsConfigurableDigitsDuringAutoRange = parser.TryGetValueForKeyOrDefault(supportsConfigurableDigitsDuringAutoRangeKeyPath, false);

				string autoZeroKeyPath = rootKey + JsonConstants.AutoZeroProperty;
				int autoZeroLength = parser.GetArrayLength(autoZeroKeyPath);
				for (int i = 0; i < autoZeroLength; ++i)
				{
					string keyForAutoZero = JsonParser.CreateQualifiedStringForJson(autoZeroKeyPath, i);
					AutoZeroMode autoZero;
					string autoZeroModeTypeString = parser.TryGetValueForKeyOrDefault(keyForAutoZero, string.Empty);

					// Case-sensitive with whitespace kept, so entries that do not name an
					// AutoZeroMode member exactly are skipped; Enum.TryParse also accepts a
					// numeric string. Duplicate entries are added twice.
					if (System.Enum.TryParse(autoZeroModeTypeString, false, out autoZero))
					{
						supportedAutoZeroModes.Add(autoZero);
					}
				}

				string msgKeyPath = rootKey + JsonConstants.DcNoiseRejectionProperty;
				int msgLength = parser.GetArrayLength(msgKeyPath);
				for (int i = 0; i < msgLength; ++i)
				{
					string keyForDcNrm = JsonParser.CreateQualifiedStringForJson(msgKeyPath, i);
					DCNoiseRejectionMode nrm;
					string nrmTypeString = parser.TryGetValueForKeyOrDefault(keyForDcNrm, string.Empty);

					// The parse is case-sensitive against DCNoiseRejectionMode names once whitespace
					// is removed ("Second Order" is SecondOrder). Strings that do not match are skipped.
					if (System.Enum.TryParse(StringUtilities.RemoveAllWhiteSpace(nrmTypeString), false, out nrm))
					{
						supportedDcNoiseRejectionModes.Add(nrm);
					}
				}

				string supportsADCCalibrationKeyPath = rootKey + JsonConstants.SupportsADCCalibrationProperty;
				supportsADCCalibration = parser.TryGetValueForKeyOrDefault(supportsADCCalibrationKeyPath, false);

				string maxAperatureKeyPath = rootKey + JsonConstants.MaxApertureTimeProperty;
				double time;
				// Parses with the current culture; a missing key gives an empty string, which
				// fails to parse and leaves the value at zero.
				if(double.TryParse(parser.TryGetValueForKeyOrDefault(maxAperatureKeyPath, string.Empty), out time))
				{
					maximumApertureTime = time;
				}
			}
				// This is confusing to catch here, but it is really only what could be validly throw. 
			catch (JsonReaderException)
			{
			}
		}

		public string DriverVersion
		{
			get { return driverVersion; }
		}

		public double FormatVersion
		{
			get { return formatVersion; }
		}

		public string DriverType
		{
			get { return driverType; }
		}

		public string ProductName
		{
			get { return productName; }
		}

		public IRange InputFrequency
		{
			get { return inputFrequency; }
		}

		/// <summary>
		/// Fixed at 1 and not read from the JSON, as is NumberOfLcMeasurementsToAverage.
		/// </summary>
		public int NumberOfAverages
		{
			get { return 1; }
		}

		public int NumberOfLcMeasurementsToAverage
		{
			get { return 1; }
		}

		public IEnumerable<StaticMeasurementCapabilities> StaticMeasurementCapabilities
		{
			// Returns the internal list itself, typed as IEnumerable and in parse order.
			get { return staticMeasurementCapabilities; }
		}

		public bool SupportsConfigurableDigitsDuringAutoRange
		{
			get { return supportsConfigurableDigitsDuringAutoRange; }
		}

		public bool SupportsFetchDuringAutoRange
		{
			get { return supportsFetchDuringAutoRange; }
		}

		public bool SupportsOffsetCompensatedOhms
		{
			get { return supportsOffsetCompensatedOhms; }
		}

		public IEnumerable<AutoZeroMode> SupportedAutoZeroModes
		{
			get { return supportedAutoZeroModes; }
		}

		public IEnumerable<DCNoiseRejectionMode> SupportedDcNoiseRejectionModes
		{
			get { return supportedDcNoiseRejectionModes; }
		}

		public bool SupportsADCCalibration
		{
			get { return supportsADCCalibration; }
		}

		public double MaximumApertureTime
		{
			get { return maximumApertureTime; }
		}
	}
}
