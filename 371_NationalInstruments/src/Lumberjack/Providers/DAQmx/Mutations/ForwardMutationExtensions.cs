/*
 * Extension helpers for forward mutations that read typed values out of tagged XML attributes and
 * look up DAQmx datasheets. Each TryGet method finds the attribute by its unqualified name and
 * returns false with a default output when it is absent. Otherwise it passes the raw text and a
 * type tag to MutationHelpers.ParseTagString and converts the result using invariant culture. The
 * datasheet lookups build a HardwareIdentifier from a product identifier, plus a channel source
 * and accessory identifier where given, and ask the shared DatasheetFactoryManager instance for
 * the datasheet. GetModuleElements collects the three kinds of module element for mutations to
 * walk.
 */
using NationalInstruments.Controls;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.SourceModel.Mutation;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Mutations
{
    internal static class ForwardMutationExtensions
    {
        /// <summary>
        /// Device-level lookup: the source is the empty string, so no channel is named.
        /// </summary>
        public static AnalogInput GetAnalogInputDatasheet(this ForwardMutation mutation, int productIdentifier)
        {
            var identifier = new HardwareIdentifier((uint)productIdentifier, string.Empty);

            return (AnalogInput)DatasheetFactoryManager.Instance.DatasheetFactory.CreateAnalogInputDatasheet(identifier);
        }

        /// <summary>
        /// Channel-level lookup. A missing Source attribute returns null without calling the
        /// factory, while a missing or unparsable AccessoryIdentifier leaves it at 0, which selects
        /// the identifier form without an accessory.
        /// </summary>
        public static AnalogInput GetAnalogInputDatasheet(this ForwardMutation mutation, XElement channelElement, int productIdentifier)
        {
            int accessoryIdentifier;

            if (!mutation.TryGetInteger(channelElement, "AccessoryIdentifier", out accessoryIdentifier))
            {
                // Zero is the marker for "no accessory" in the choice below, so it is set
                // explicitly when the attribute is absent.
                accessoryIdentifier = 0;
            }

            string source;

            if (!mutation.TryGetString(channelElement, "Source", out source))
            {
                return null;
            }

            // Because 0 means no accessory, an accessory identifier whose real value is 0 takes
            // the two-argument form.
            var identifier = accessoryIdentifier == 0
                                 ? new HardwareIdentifier((uint)productIdentifier, source)
                                 : new HardwareIdentifier((uint)productIdentifier, source, (uint)accessoryIdentifier);

            return (AnalogInput)DatasheetFactoryManager.Instance.DatasheetFactory.CreateAnalogInputDatasheet(identifier);
        }

        /// <summary>
        /// Same device-level lookup as GetAnalogInputDatasheet, but it asks for the counter input
        /// datasheet.
        /// </summary>
        public static CounterInput GetCounterInputDatasheet(this ForwardMutation mutation, int productIdentifier)
        {
            var identifier = new HardwareIdentifier((uint)productIdentifier, string.Empty);

            return (CounterInput)DatasheetFactoryManager.Instance.DatasheetFactory.CreateCounterInputDatasheet(identifier);
        }

        /// <summary>
        /// Returns true whenever the attribute exists, whatever ParseTagString yields; the caller
        /// chooses the tag, unlike the fixed-tag methods below.
        /// </summary>
        public static bool TryGetValueAsString(this ForwardMutation mutation, XElement element, string attributeName, string tag, out string parsedValue)
        {
            var xAttribute = element.Attribute(XName.Get(attributeName));

            if (xAttribute == null)
            {
                parsedValue = string.Empty;
                return false;
            }

            MutationHelpers.ParseTagString(xAttribute.Value, tag, out parsedValue);
            
            return true;
        }

        /// <summary>
        /// A missing attribute and text that bool.TryParse rejects both give false with parsedValue
        /// false, so the output alone can't tell the two cases apart.
        /// </summary>
        public static bool TryGetBoolean(this ForwardMutation mutation, XElement element, string attributeName, out bool parsedValue)
        {
            var xAttribute = element.Attribute(XName.Get(attributeName));

            if (xAttribute == null)
            {
                parsedValue = false;
                return false;
            }

            var returnValue = xAttribute.Value;

            MutationHelpers.ParseTagString(returnValue, "bool", out returnValue);

            if (!bool.TryParse(returnValue, out parsedValue))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Parsed with NumberStyles.Float and invariant culture, so "1.5" reads as 1.5 under any
        /// machine locale and exponent forms such as "1e3" are accepted.
        /// </summary>
        public static bool TryGetDouble(this ForwardMutation mutation, XElement element, string attributeName, out double parsedValue)
        {
            var xAttribute = element.Attribute(XName.Get(attributeName));

            if (xAttribute == null)
            {
                parsedValue = 0;
                return false;
            }

            var returnValue = xAttribute.Value;

            MutationHelpers.ParseTagString(returnValue, "double", out returnValue);

            return double.TryParse(returnValue, NumberStyles.Float, CultureInfo.InvariantCulture, out parsedValue);
        }

        /// <summary>
        /// Uses the "ulong" tag but parses into int, so values above int.MaxValue make it return
        /// false with parsedValue 0.
        /// </summary>
        public static bool TryGetInteger(this ForwardMutation mutation, XElement element, string attributeName, out int parsedValue)
        {
            var xAttribute = element.Attribute(XName.Get(attributeName));

            if (xAttribute == null)
            {
                parsedValue = 0;
                return false;
            }

            var returnValue = xAttribute.Value;

            MutationHelpers.ParseTagString(returnValue, "ulong", out returnValue);

            return int.TryParse(returnValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out parsedValue);
        }

        /// <summary>
        /// Behaves like TryGetValueAsString with the "string" tag: true whenever the attribute
        /// exists.
        /// </summary>
        public static bool TryGetString(this ForwardMutation mutation, XElement element, string attributeName, out string parsedValue)
        {
            var xAttribute = element.Attribute(XName.Get(attributeName));

            if (xAttribute == null)
            {
                parsedValue = string.Empty;
                return false;
            }

            MutationHelpers.ParseTagString(xAttribute.Value, "string", out parsedValue);
            
            return true;
        }

        /// <summary>
        /// The parsed text is split on commas without trimming, so "a, b" gives "a" and " b", and
        /// an empty value gives a single empty string.
        /// </summary>
        public static bool TryGetStringEnumeration(this ForwardMutation mutation, XElement element, string attributeName, out IEnumerable<string> parsedValue)
        {
            var xAttribute = element.Attribute(XName.Get(attributeName));

            if (xAttribute == null)
            {
                parsedValue = Enumerable.Empty<string>();
                return false;
            }

            var returnValue = xAttribute.Value;

            MutationHelpers.ParseTagString(returnValue, "IEnumerable:string", out returnValue);

            parsedValue = returnValue.Split(',');

            return true;
        }

        /// <summary>
        /// Attribute-name overload; once the attribute is found it delegates to the XAttribute
        /// overload.
        /// </summary>
        public static bool TryGetRange(
            this ForwardMutation mutation,
            XElement element,
            string attributeName,
            out Range<double> parsedValue)
        {
            var xAttribute = element.Attribute(XName.Get(attributeName));

            if (xAttribute == null)
            {
                parsedValue = default(Range<double>);
                return false;
            }

            return TryGetRange(mutation, xAttribute, out parsedValue);
        }

        /// <summary>
        /// Only the first two comma-separated parts are read, so a trailing type name is ignored,
        /// and leading spaces are allowed by NumberStyles.Float. If the tag-parsed text is "-10,
        /// 10, System.Double", the result is min -10 and max 10.
        /// </summary>
        public static bool TryGetRange(
            this ForwardMutation mutation,
            XAttribute rangeAttribute,
            out Range<double> parsedValue)
        {
            var returnValue = rangeAttribute.Value;

            MutationHelpers.ParseTagString(returnValue, "IRange", out returnValue);

            var minMax = returnValue.Split(',');

            double min, max;

            // If either bound fails to parse, the output is reset to default and false is
            // returned; min and max are not compared, so a reversed pair goes to the Range
            // constructor unchanged.
            if (!double.TryParse(minMax[0], NumberStyles.Float, CultureInfo.InvariantCulture, out min)
                || !double.TryParse(minMax[1], NumberStyles.Float, CultureInfo.InvariantCulture, out max))
            {
                parsedValue = default(Range<double>);
                return false;
            }

            parsedValue = new Range<double>(min, max);
            return true;
        }

        /// <summary>
        /// Results come in a fixed order: all bidirectional modules, then all unidirectional ones,
        /// then plain DAQmxModuleModel elements, each group in document order. Descendants is lazy,
        /// so the tree is read only when the caller enumerates.
        /// </summary>
        public static IEnumerable<XElement> GetModuleElements(this ForwardMutation mutation, XElement parent,
            string daqNamespace)
        {
            var bidirectionalDaqModuleModels = parent.Descendants(XName.Get("BidirectionalDAQmxModuleModel",
                daqNamespace));

            var unidirectionalDaqModuleModels = parent.Descendants(XName.Get("UnidirectionalDAQmxModuleModel",
                daqNamespace));

            var daqModuleModels = parent.Descendants(XName.Get("DAQmxModuleModel",
                daqNamespace));

            return bidirectionalDaqModuleModels.Concat(unidirectionalDaqModuleModels).Concat(daqModuleModels);
        }

        /// <summary>
        /// The TryGetBoolean result is ignored, so a missing or unparsable IsFieldDaq attribute
        /// counts as false.
        /// </summary>
        public static bool ModuleElementIsFieldDaq(this ForwardMutation mutation, XElement daqModuleElement)
        {
            bool returnValue;

            mutation.TryGetBoolean(daqModuleElement, "IsFieldDaq", out returnValue);

            return returnValue;
        }
    }
}
