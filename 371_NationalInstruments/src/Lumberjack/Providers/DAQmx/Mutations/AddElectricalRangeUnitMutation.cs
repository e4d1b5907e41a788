/*
 * Rewrites the ElectricalRange attribute of each recognized DAQmx analog input so that it carries
 * a unit after its low and high values, and retags it from IRange to ValueAndUnit:Range:double.
 * MutateForward walks each ModuleModel that has an integer ProductIdentifier and finds the one
 * recognized input element in each AnalogInputChannel. It then calls the resolver that the
 * constructor registered for that element's name. Voltage, IEPE, RTD and thermocouple inputs get
 * fixed units. Current inputs depend on the shunt resistor location, and bridge and strain inputs
 * combine the sensor's bridge configuration with the module's datasheet.
 */
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.SourceModel.Mutation;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Mutations
{
	internal class AddElectricalRangeUnitMutation : ForwardMutation
	{
		/// <summary>
		/// Writes the low value, the high value and the unit, each followed by a comma and a space.
		/// ChannelAdapterMutation depends on that separator when it takes the unit from after the
		/// last comma.
		/// </summary>
		private const string UnitAndValueTemplate = "[ValueAndUnit:Range:double]{0}, {1}, {2}";
		/// <summary>
		/// Keyed by input element name. The keys also decide which descendant of a channel counts
		/// as its input element, so adding an entry both recognizes a new input type and supplies
		/// its unit.
		/// </summary>
		private readonly Dictionary<XName, Func<int, XElement, string>> _getUnitForInputMap;

		/// <summary>
		/// Turns the datasheet's range unit for a bridge configuration into the unit name written
		/// to the document. Only bridge resolution reads it, and a UnitsPreScaled value missing
		/// here makes the indexer throw.
		/// </summary>
		private static readonly IDictionary<UnitsPreScaled, string> _driverUnitConverter = new Dictionary<UnitsPreScaled, string>()
		{
			{UnitsPreScaled.Volts, "Volts"},
			{UnitsPreScaled.Amps, "Amps"},
			{UnitsPreScaled.DegreesF, "DegreesFahrenheit"},
			{UnitsPreScaled.DegreesC, "DegreesCelsius"},
			{UnitsPreScaled.DegreesR, "DegreesRankine"},
			{UnitsPreScaled.Kelvins, "Kelvin"},
			{UnitsPreScaled.Strain, "Strain"},
			{UnitsPreScaled.Ohms, "Ohms"},
			{UnitsPreScaled.Hertz, "Hertz"},
			{UnitsPreScaled.Seconds, "Seconds"},
			{UnitsPreScaled.Meters, "Meters"},
			{UnitsPreScaled.Inches, "Inches"},
			{UnitsPreScaled.Degrees, "AngleDegrees"},
			{UnitsPreScaled.Radians, "Radians"},
			{UnitsPreScaled.Ticks, "Ticks"},
			{UnitsPreScaled.RPM, "RevolutionsPerMinute"},
			{UnitsPreScaled.RadiansPerSecond, "RadiansPerSecond"},
			{UnitsPreScaled.DegreesPerSecond, "DegreesPerSecond"},
			{UnitsPreScaled.G, "Gravity"},
			{UnitsPreScaled.MetersPerSecondSquared, "MetersPerSecondSquared"},
			{UnitsPreScaled.InchesPerSecondSquared, "InchesPerSecondSquared"},
			{UnitsPreScaled.MetersPerSecond, "MetersPerSecond"},
			{UnitsPreScaled.InchesPerSecond, "InchesPerSecond"},
			{UnitsPreScaled.Pascals, "Pascals"},
			{UnitsPreScaled.Newtons, "Newtons" },
			{UnitsPreScaled.Pounds, "Pounds" },
			{UnitsPreScaled.KilogramForce, "KilogramForce" },
			{UnitsPreScaled.PoundsPerSquareInch, "PoundsPerSquareInch" },
			{UnitsPreScaled.Bar, "Bar" },
			{UnitsPreScaled.NewtonMeters, "NewtonMeter" },
			{UnitsPreScaled.InchOunces, "OunceInch" },
			{UnitsPreScaled.InchPounds, "PoundInch" },
			{UnitsPreScaled.FootPounds, "PoundFoot" },
			{UnitsPreScaled.VoltsPerVolt, "VoltsOverVolts" },
			{UnitsPreScaled.MillivoltsPerVolt, "MillivoltsPerVolt" },
			{UnitsPreScaled.Coulombs, "Coulombs" },
			{UnitsPreScaled.PicoCoulombs, "Picocoulombs" },
			{UnitsPreScaled.FromTeds, "FromCustomScale"}
		};

		public AddElectricalRangeUnitMutation() : base(
				"5.3.0d1",
				new DateTime(2017, 10, 20))
		{
			var driverNamespace = "http://www.ni.com/FlexLogger/DAQmx";
			// Bridge and strain inputs share one resolver and current inputs depend on the shunt
			// location. The rest return a constant whatever the product or channel.
			_getUnitForInputMap = new Dictionary<XName, Func<int, XElement, string>> {
				{ XName.Get("DAQmxBridgeInput", driverNamespace), GetRangeUnitForBridge },
				{ XName.Get("DAQmxStrainInput", driverNamespace), GetRangeUnitForBridge },
				{ XName.Get("DAQmxCurrentInput", driverNamespace), GetRangeUnitForCurrent },
				{ XName.Get("DAQmxIepeInput", driverNamespace), (int i, XElement element) => { return "Volts" ; } },
				{ XName.Get("DAQmxRtdInput", driverNamespace), (int i, XElement element) => { return "Ohms" ; } },
				{ XName.Get("DAQmxThermocoupleInput", driverNamespace), (int i, XElement element) => { return "None" ; } },
				{ XName.Get("DAQmxVoltageInput", driverNamespace), (int i, XElement element) => { return "Volts" ; } }
			};
		}

		public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
		{
			addedNamespaces = null;
			var mutationApplied = false;

			var moduleModelsXName = XName.Get("ModuleModel", "http://www.ni.com/FlexLogger/DAQmx");

			foreach (var moduleModelElement in rootElement.Descendants(moduleModelsXName))
			{
				int productIdentifier;
				// The bridge resolver needs the product identifier for its datasheet lookup, so
				// modules without a readable integer identifier are left untouched.
				if (!this.TryGetInteger(moduleModelElement, "ProductIdentifier", out productIdentifier)) continue;

				var analogInputsXName = XName.Get("AnalogInputChannel", "http://www.ni.com/FlexLogger/DAQmx");
				foreach (var analogInputElement in moduleModelElement.Descendants(analogInputsXName))
				{
					// SingleOrDefault throws if a channel holds more than one recognized input
					// element, and channels with none are skipped.
					var inputElement = analogInputElement.Descendants().SingleOrDefault(x => _getUnitForInputMap.Keys.Contains(x.Name));
					if (inputElement == null) continue;

					var electricalRangeAttribute = inputElement.Attribute(XName.Get("ElectricalRange"));
					if (electricalRangeAttribute == null) continue;

					string range;
					MutationHelpers.ParseTagString(electricalRangeAttribute.Value, "IRange", out range);

					// Only the first two comma-separated parts are used, so the range must have at
					// least two. For -10,10 on a voltage input, the attribute becomes
					// [ValueAndUnit:Range:double]-10, 10, Volts.
					var parsedRange = range.Split(',');

					var getUnitForInput = _getUnitForInputMap[inputElement.Name];

					// The channel element is passed rather than the input element because the
					// resolvers search the channel's descendants for sensor and current input
					// elements.
					var unit = getUnitForInput(productIdentifier, analogInputElement);
					var updatedRange = string.Format(CultureInfo.InvariantCulture, UnitAndValueTemplate, parsedRange[0], parsedRange[1], unit);

					electricalRangeAttribute.Value = updatedRange;

					mutationApplied = true;
				}
			}

			// True once any attribute has been rewritten; no namespaces are ever added.
			return mutationApplied;
		}

		/// <summary>
		/// Returns None when no bridge configuration can be read. If the datasheet says the
		/// configuration doesn't affect the range, the unit is VoltsOverVolts when bridge ranges
		/// exist and Volts otherwise. Otherwise the configuration picks the quarter, half or full
		/// bridge unit, and any other configuration falls through to None.
		/// </summary>
		private string GetRangeUnitForBridge(int productIdentifier, XElement channelElement)
		{
			const string none = "None";
			string bridgeConfiguration;
			var result = TryGetBridgeConfiguration(channelElement, out bridgeConfiguration);
			if (!result) return none;

			// Reached only after a configuration was found, so channels without a sensor never
			// trigger a datasheet lookup.
			var analogInput = this.GetAnalogInputDatasheet(channelElement, productIdentifier);

			if (!analogInput.BridgeConfigurationAffectsRange && analogInput.BridgeRanges.Any())
			{
				return "VoltsOverVolts";
			}
			else if (!analogInput.BridgeConfigurationAffectsRange)
			{
				return "Volts";
			}
			else
			{
				if (bridgeConfiguration.Equals("QuarterBridge"))
				{
					return _driverUnitConverter[analogInput.QuarterBridgeRangeUnits];
				}
				else if (bridgeConfiguration.Equals("HalfBridge"))
				{
					return _driverUnitConverter[analogInput.HalfBridgeRangeUnits];
				}
				else if (bridgeConfiguration.Equals("FullBridge"))
				{
					return _driverUnitConverter[analogInput.FullBridgeRangeUnits];
				}
			}

			return none;
		}

		private bool TryGetBridgeConfiguration(XElement channelElement, out string bridgeConfiguration)
		{
			var driverNamespace = "http://www.ni.com/FlexLogger/DAQmx";
			var strainSensorName = XName.Get("BridgeSensor", driverNamespace);
			var bridgeSensorName = XName.Get("StrainSensor", driverNamespace);
			// Matches either a BridgeSensor or a StrainSensor element anywhere under the channel,
			// and SingleOrDefault throws if there is more than one such element.
			var sensorElement = channelElement.Descendants().SingleOrDefault(x => x.Name.Equals(strainSensorName)
				|| x.Name.Equals(bridgeSensorName));
			if (sensorElement == null)
			{
				bridgeConfiguration = string.Empty;
				return false;
			}

			return this.TryGetValueAsString(sensorElement, "BridgeConfiguration", "BridgeConfiguration", out bridgeConfiguration);
		}

		/// <summary>
		/// Internal shunts yield Amps and external ones yield Volts, while a missing or different
		/// location yields None. The comparisons are ordinal and case-sensitive.
		/// </summary>
		private string GetRangeUnitForCurrent(int productIdentifier, XElement channelElement)
		{
			const string none = "None";
			string currentShuntResistorLocation;
			var result = TryGetCurrentShuntResistorLocation(channelElement, out currentShuntResistorLocation);
			if (!result) return none;

			if (currentShuntResistorLocation.Equals("Internal"))
			{
				return "Amps";
			}
			else if (currentShuntResistorLocation.Equals("External"))
			{
				return "Volts";
			}

			return none;
		}

		private bool TryGetCurrentShuntResistorLocation(XElement channelElement, out string currentShuntLocation)
		{
			var driverNamespace = "http://www.ni.com/FlexLogger/DAQmx";
			// Searches the channel's descendants rather than reusing the input element found by
			// MutateForward, and treats a missing current input as having no location.
			var currentInput = channelElement.Descendants(XName.Get("DAQmxCurrentInput", driverNamespace)).SingleOrDefault();
			if (currentInput == null)
			{
				currentShuntLocation = string.Empty;
				return false;
			}

			return this.TryGetValueAsString(currentInput, "ShuntResistorLocation", "CurrentShuntResistorLocation", out currentShuntLocation);
		}
	}
}
