/*
 * Forward mutation that gives each DAQmxProcessingElement three SampleTiming children in Hertz,
 * one each for the Slow, Medium and Fast levels. Each rate comes from the old Slow, Medium or Fast
 * AcquisitionRate attribute, which is then removed, or falls back to 1, 100 or 1000 respectively.
 * Any processing element at all marks the document as mutated, even if none of the old attributes
 * were present.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Linq;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Timing;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Mutations
{
    /// <summary>
    /// Upgrades the file to the 5.1.0f0 format by replacing the acquisition rate attributes with sample timing elements.
    /// </summary>
    internal class SampleTimingMutation : ForwardMutation
    {
        /// <summary>
        /// Level is filled with the enum name, such as Slow, and Value with the round-trip
        /// formatted rate, so a rate of 250 gives Value="[double]250".
        /// </summary>
        private const string TimingContentTemplate = @"<SampleTiming Level=""[SampleRateLevel]{0}"" Units=""[Unit]Hertz"" Value=""[double]{1}"" xmlns=""http://www.ni.com/FlexLogger/DAQmx"" />";

        /// <summary>
        /// Constructor.
        /// </summary>
        public SampleTimingMutation() : base("5.1.0f0", new System.DateTime(2017, 9, 27))
        {
        }

        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;

            var wasMutated = false;

            foreach (var element in rootElement.Descendants(XName.Get("DAQmxProcessingElement", "http://www.ni.com/FlexLogger/DAQmx")))
            {
                // Add the slow elements.
                var rate = GetRateAndRemoveAttribute(element, "SlowAcquisitionRate", 1d);
                var content = CreateTimingContent(SampleRateLevel.Slow, rate);
                element.Add(content);
                // Add the medium elements.
                rate = GetRateAndRemoveAttribute(element, "MediumAcquisitionRate", 100d);
                content = CreateTimingContent(SampleRateLevel.Medium, rate);
                element.Add(content);
                // Add the fast elements.
                rate = GetRateAndRemoveAttribute(element, "FastAcquisitionRate", 1000d);
                content = CreateTimingContent(SampleRateLevel.Fast, rate);
                element.Add(content);

                wasMutated = true;
            }

            return wasMutated;
        }

        /// <summary>
        /// The attribute is removed before parsing, so an unreadable value is dropped and the
        /// default is used instead.
        /// </summary>
        private static double GetRateAndRemoveAttribute(XElement element, string attributeName, double defaultValue)
        {
            var rateAttribute = element.Attribute(XName.Get(attributeName));

            if (rateAttribute == null)
            {
                return defaultValue;
            }

            var rateContent = rateAttribute.Value;

            rateAttribute.Remove();

            double rateNumber;

            // Keeps the text after the last ']', so "[double]250" gives "250"; with no ']' at all,
            // LastIndexOf returns -1 and the whole value is parsed.
            var unitAndValue =
                rateContent.Substring(rateContent.LastIndexOf(']') + 1);

            if (double.TryParse(unitAndValue, NumberStyles.Float, CultureInfo.InvariantCulture,
                out rateNumber))
            {
                return rateNumber;
            }

            return defaultValue;
        }

        private static XElement CreateTimingContent(SampleRateLevel level, double rate)
        {
            // "R" formatting keeps the double's full precision, so the stored value reads back
            // unchanged.
            var content = string.Format(CultureInfo.InvariantCulture, TimingContentTemplate, level,
                rate.ToString("R", CultureInfo.InvariantCulture));

            var element = XElement.Parse(content);

            return element;
        }
    }
}
