/*
 * Wraps each direct child of every ModuleModel, other than existing ChannelAdapter elements, in a
 * new ChannelAdapter and adds an UnscaledChannelOutputInfo beside it for the same channel. The
 * unscaled output copies the child's alias and category with an _Unscaled suffix, along with its
 * sample rate and source. Its unit abbreviation comes from the DAQmx input's ElectricalRange, or
 * from the child's Units for thermocouples. It expects ranges in the comma-separated form that
 * AddElectricalRangeUnitMutation writes.
 */
using NationalInstruments.SourceModel.Mutation;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security;
using System.Xml.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Mutations
{
	internal class ChannelAdapterMutation : ForwardMutation
	{
		/// <summary>
		/// Alias and category get the _Unscaled suffix inside the string tag, while SampleRate is
		/// inserted exactly as read, tag included.
		/// </summary>
		private const string UnscaledOutputTemplate = @"<UnscaledChannelOutputInfo
                                                        Alias=""[string]{0}_Unscaled""
                                                        Category=""[string]{1}_Unscaled""
                                                        DataType=""[Type]Wfm(Double)""
                                                        SampleRate=""{2}""
                                                        Source=""[string]{3}""
                                                        Units=""[string]{4}""
                                                        xmlns=""http://www.ni.com/FlexLogger/DAQmx""/>";

		/// <summary>
		/// Covers only these unit names, so any other range unit makes the indexer lookup throw.
		/// </summary>
		private static readonly IDictionary<string, string> _unitStringToAbbreviationString = new Dictionary<string, string>()
		{
			{"Volts", "V"},
			{"Amps", "A"},
			{"DegreesFahrenheit", "°F"},
			{"DegreesCelsius", "°C"},
			{"DegreesRankine", "°R"},
			{"Kelvin", "K"},
			{"Strain", "ε"},
			{"Ohms", "Ω"},
			{"VoltsOverVolts", "V/V"},
			{"MillivoltsPerVolt", "mV/V"}
		};

		public ChannelAdapterMutation() : base("5.3.0d3",
			new DateTime(2017, 10, 26))
		{
		}

		public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
		{
			addedNamespaces = null;
			var mutationApplied = false;

			var modelXName = XName.Get("ModuleModel", "http://www.ni.com/FlexLogger/DAQmx"); 
			var channelAdapterXName = XName.Get("ChannelAdapter", "http://www.ni.com/FlexLogger/DAQmx");

			foreach (var modelElement in rootElement.Descendants(modelXName))
			{
				// ToList takes a snapshot of the children before they are moved, and leaving out
				// ChannelAdapter elements keeps already wrapped outputs from being wrapped again.
				var children = modelElement.Elements().Where(n => n.Name != channelAdapterXName).ToList();
				foreach (var scaledOutputElement in children)
				{
					// Removing first moves this same element into the adapter; adding an element
					// that still has a parent would attach a copy and leave the original in place.
					scaledOutputElement.Remove();
					var channelAdapter = new XElement(channelAdapterXName);
					channelAdapter.Add(scaledOutputElement);

					string scaledChannelAlias;
					MutationHelpers.ParseTagString(scaledOutputElement.Attribute("Alias").Value, "string", out scaledChannelAlias);

					string scaledChannelCategory;
					MutationHelpers.ParseTagString(scaledOutputElement.Attribute("Category").Value, "string", out scaledChannelCategory);

					var sampleRateValue = scaledOutputElement.Attribute("SampleRate").Value;

					string channelSource;
					MutationHelpers.ParseTagString(scaledOutputElement.Attribute("Source").Value, "string", out channelSource);

					string electricalRangeUnit = string.Empty;
					var daqChannel = scaledOutputElement.Descendants().SingleOrDefault(e =>
						e.Name.LocalName.StartsWith("DAQmx") && e.Name.LocalName.EndsWith("Input"));
					if (daqChannel != null)
					{
						// Thermocouple ranges carry the unit None, which has no abbreviation, so
						// the scaled output's own Units are used instead.
						if (daqChannel.Name == XName.Get("DAQmxThermocoupleInput", "http://www.ni.com/FlexLogger/DAQmx"))
						{
							MutationHelpers.ParseTagString(scaledOutputElement.Attribute("Units").Value, "string", out electricalRangeUnit);
						}
						else
						{
							string electricalRange;
							MutationHelpers.ParseTagString(daqChannel.Attribute("ElectricalRange").Value, "ValueAndUnit:Range:double", out electricalRange);
							// Skips the comma and the space after it, so -10, 10, Volts yields
							// Volts and then V.
							string electricalRangeUnitString = electricalRange.Substring(electricalRange.LastIndexOf(',') + 2);
							electricalRangeUnit = _unitStringToAbbreviationString[electricalRangeUnitString];
						}
					}

					var unscaledOutputElement = CreateUnscaledOutputElement(
						scaledChannelAlias,
						scaledChannelCategory,
						sampleRateValue,
						channelSource,
						electricalRangeUnit);
					
					channelAdapter.Add(unscaledOutputElement);

					// Each adapter is appended at the end of the model, so the wrapped outputs
					// keep their original order after any untouched children.
					modelElement.Add(channelAdapter);
					mutationApplied = true;
				}
			}

			return mutationApplied;
		}

		private static XElement CreateUnscaledOutputElement(string scaledChannelAlias, string scaledChannelCategory,
			string sampleRateString, string channelSource, string unitsAbbreviation)
		{
			// Every value is escaped before it is placed in the attribute text, and a channel
			// without a DAQmx input gets an empty Units value.
			return XElement.Parse(string.Format(
				CultureInfo.InvariantCulture,
				UnscaledOutputTemplate,
				SecurityElement.Escape(scaledChannelAlias),
				SecurityElement.Escape(scaledChannelCategory),
				SecurityElement.Escape(sampleRateString),
				SecurityElement.Escape(channelSource),
				SecurityElement.Escape(unitsAbbreviation)));
		}
	}
}
