/*
 * Adds a ResampledChannelOutputInfo to each ChannelAdapter under unidirectional and bidirectional
 * DAQmx module models, describing the channel at its module's sample rate.
 * GetSampleLevelToSampleRateDictionary first maps each SampleTiming level name to a rate, with
 * OnDemand set to NaN. MutateForward then looks up each module's SampleRateLevel and lowers the
 * scaled output's SampleRate to that rate when it is higher. It builds the resampled output from
 * the scaled output's alias, category, source and optional path, plus the unscaled output's units.
 * It expects adapters laid out as ChannelAdapterMutation produces them.
 */
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.SourceModel.Mutation;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security;
using System.Xml.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Mutations
{
	internal class ResamplerOutputMutation : ForwardMutation
	{
		/// <summary>
		/// Used when the scaled output has a path, and the path gains a _Resampled suffix like the
		/// alias. Category has no tag in the template because the caller copies it with its tag.
		/// </summary>
		private const string ResamplerOutputTemplateWithPath =
					@"<ResampledChannelOutputInfo 
                                                        Alias=""[string]{0}_Resampled""
                                                        Category=""{1}""
                                                        DataType=""[Type]Wfm(Double)""
                                                        SampleRate=""{2}""
                                                        Source=""[string]{3}""
                                                        Units=""[string]{4}""
                                                        Path=""[GroupPathData]{5}_Resampled""
                                                        xmlns=""http://www.ni.com/FlexLogger/DAQmx""/>";

		/// <summary>
		/// Identical to the template with a path, apart from the missing Path attribute.
		/// </summary>
		private const string ResamplerOutputTemplateWithoutPath =
					@"<ResampledChannelOutputInfo 
                                                        Alias=""[string]{0}_Resampled""
                                                        Category=""{1}""
                                                        DataType=""[Type]Wfm(Double)""
                                                        SampleRate=""{2}""
                                                        Source=""[string]{3}""
                                                        Units=""[string]{4}""
                                                        xmlns=""http://www.ni.com/FlexLogger/DAQmx""/>";

		public ResamplerOutputMutation() : base("6.2.0d3",
			new DateTime(2018, 7, 2))
		{
		}

		public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
		{
			addedNamespaces = null;
			var mutationApplied = false;

			var unidirXName = XName.Get("UnidirectionalDAQmxModuleModel", "http://www.ni.com/FlexLogger/DAQmx");
			var bidirXName = XName.Get("BidirectionalDAQmxModuleModel", "http://www.ni.com/FlexLogger/DAQmx");
			var unscaledOutputXName = XName.Get("UnscaledChannelOutputInfo", "http://www.ni.com/FlexLogger/DAQmx");
			var channelAdapterXName = XName.Get("ChannelAdapter", "http://www.ni.com/FlexLogger/DAQmx");

			var sampleLevelToSampleRate = GetSampleLevelToSampleRateDictionary(rootElement);

			foreach (var modelElement in rootElement.Descendants(unidirXName).Concat(rootElement.Descendants(bidirXName)))
			{
				string sampleRateLevel;
				MutationHelpers.ParseTagString(modelElement.Attribute("SampleRateLevel").Value, "SampleRateLevel", out sampleRateLevel);

				// Throws if the module's level matches no SampleTiming element and isn't OnDemand.
				var sampleRate = sampleLevelToSampleRate[sampleRateLevel];

				foreach (var channelAdapterElement in modelElement.Descendants(channelAdapterXName))
				{
					var unscaledOutputElement = channelAdapterElement.Elements()
						.SingleOrDefault(e => e.Name == unscaledOutputXName);

					// The scaled output is whichever child isn't the unscaled output.
					// SingleOrDefault throws if there is more than one, and adapters with none are
					// skipped.
					var scaledOutputElement = channelAdapterElement.Elements()
						.SingleOrDefault(e => e.Name != unscaledOutputXName);

					if (scaledOutputElement == null) continue;
					// When there is no unscaled output, the units are taken from the scaled output
					// itself.
					if (unscaledOutputElement == null) unscaledOutputElement = scaledOutputElement;

					string realAlias;
					string realCategory;
					MutationHelpers.ParseTagString(scaledOutputElement.Attribute("Alias").Value, "string", out realAlias);
					realCategory = scaledOutputElement.Attribute("Category").Value;

					double originalSampleRate;
					this.TryGetDouble(scaledOutputElement, "SampleRate", out originalSampleRate);
					// Only lowers the rate, never raises it. For OnDemand the rate is NaN, so the
					// comparison is false and the scaled rate stays as it was.
					if (originalSampleRate > sampleRate)
					{
						scaledOutputElement.SetAttributeValue("SampleRate", GetSampleRateString(sampleRate));
					}

					string channelSource;
					MutationHelpers.ParseTagString(scaledOutputElement.Attribute("Source").Value, "string", out channelSource);

					string unitsAbbreviation;
					MutationHelpers.ParseTagString(unscaledOutputElement.Attribute("Units").Value, "string", out unitsAbbreviation);

					var pathAttribute = scaledOutputElement.Attribute("Path");
					string channelPath = null;
					if (pathAttribute != null)
					{
						MutationHelpers.ParseTagString(scaledOutputElement.Attribute("Path").Value, "GroupPathData", out channelPath);
					}

					// The resampled output always gets the module rate, so an OnDemand module
					// writes [double]NaN.
					var resamplerOutputElement = CreateResamplerOutput(realAlias, realCategory, GetSampleRateString(sampleRate), channelSource,
						unitsAbbreviation, channelPath);

					channelAdapterElement.Add(resamplerOutputElement);

					mutationApplied = true;
				}
			}

			return mutationApplied;
		}

		private IDictionary<string, double> GetSampleLevelToSampleRateDictionary(XElement rootElement)
		{
			var mapping = new Dictionary<string, double>();

			var sampleTimingXName = XName.Get("SampleTiming", "http://www.ni.com/FlexLogger/DAQmx");
			foreach (var ste in rootElement.Descendants(sampleTimingXName))
			{
				string level;
				MutationHelpers.ParseTagString(ste.Attribute("Level").Value, "SampleRateLevel", out level);

				string unitString;
				MutationHelpers.ParseTagString(ste.Attribute("Units").Value, "Unit", out unitString);

				// Enum.Parse throws when the tagged unit name isn't a member of Unit.
				Unit unit = (Unit)System.Enum.Parse(typeof(Unit), unitString);

				double value;
				this.TryGetDouble(ste, "Value", out value);
				var baseValue = PrefixUnitConverter.Instance.Convert(unit, unit.GetBaseUnits(), value);

				// A timing whose base unit is seconds is a period, so it is inverted; 0.01 seconds
				// becomes a rate of 100.
				if (unit.GetBaseUnits() == Unit.Seconds)
				{
					baseValue = 1 / baseValue;
				}

				// A later SampleTiming with the same level overwrites an earlier one.
				mapping[level] = baseValue;
			}

			// Set after the loop, so it overrides any OnDemand entry that was parsed.
			mapping["OnDemand"] = double.NaN;
			return mapping;
		}

		private string GetSampleRateString(double sampleRate)
		{
			// The round-trip format keeps every significant digit of the double, and the prefix
			// matches the tag used by the document's other double values.
			return "[double]" + sampleRate.ToString("r", CultureInfo.InvariantCulture);
		}

		private static XElement CreateResamplerOutput(string realChannelAlias, string realChannelCategory, string sampleRateString,
			string channelSource, string unitsAbbreviation, string realChannelPath)
		{
			// A null or empty path selects the template without Path, which ignores the sixth
			// argument.
			return XElement.Parse(string.Format(
				CultureInfo.InvariantCulture,
				string.IsNullOrEmpty(realChannelPath) ? ResamplerOutputTemplateWithoutPath : ResamplerOutputTemplateWithPath,
				SecurityElement.Escape(realChannelAlias),
				SecurityElement.Escape(realChannelCategory),
				sampleRateString,
				SecurityElement.Escape(channelSource),
				SecurityElement.Escape(unitsAbbreviation),
				SecurityElement.Escape(realChannelPath)));
		}
	}
}
