/*
 * Ensures every AnalogOutputChannel element lists Double among its supported data types.
 * MutateForward collects the channels and builds one SupportedDataType element with
 * SupportedType="Double". It appends that element to each channel that has no matching entry, and
 * returns whether any channel changed.
 */
using NationalInstruments.SourceModel.Mutation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Mutations
{
    [System.ComponentModel.Composition.Export(typeof(ForwardMutation))]
    public class AnalogOutputChannelSupportedDataTypeMutation : ForwardMutation
    {
        private readonly XName _analogOutputChannelXName =
            XName.Get("AnalogOutputChannel", "http://www.ni.com/FlexLogger/DAQmx");

        private readonly XName _supportedDataTypeXName =
            XName.Get("SupportedDataType", "http://www.ni.com/Lumberjack.Core");

        private readonly XName _supportedTypeXName =
            XName.Get("SupportedType", "http://www.ni.com/Lumberjack.Core");

        public AnalogOutputChannelSupportedDataTypeMutation()
            : base("8.3.0f0", new DateTime(2020, 9, 23))
        {
        }

        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            var mutated = false;
            // ToList takes a snapshot before any element is added, so adding to the tree inside
            // the loop does not disturb the enumeration.
            var analogOutputChannels = rootElement.Descendants(_analogOutputChannelXName).ToList();
            var supportedDataTypeElement = new XElement(_supportedDataTypeXName);
            var doubleSupportedTypeAttribute = new XAttribute("SupportedType", nameof(Double));
            supportedDataTypeElement.Add(doubleSupportedTypeAttribute);

            foreach (var analogOutputChannel in analogOutputChannels)
            {
                // Descendants searches the channel's whole subtree, so a SupportedDataType nested
                // below a direct child also counts.
                var supportedDataTypes = analogOutputChannel.Descendants(_supportedDataTypeXName).ToList();
                // Attributes are compared by name and value, so a Double attribute read from the
                // file matches this newly made one.
                var supportsDouble = supportedDataTypes.Any(supportedDataType =>
                    supportedDataType.Attributes().Any(attribute =>
                        (attribute.Name == _supportedTypeXName || attribute.Name == doubleSupportedTypeAttribute.Name)
                        && attribute.Value == doubleSupportedTypeAttribute.Value));
                if (!supportsDouble)
                {
                    // The same element instance is passed for every channel. LINQ to XML copies an
                    // element that already has a parent, so each later channel gets its own copy.
                    analogOutputChannel.Add(supportedDataTypeElement);
                    mutated = true;
                }
            }

            // This is false when there are no channels or all of them already support Double.
            return mutated;
        }
    }
}
