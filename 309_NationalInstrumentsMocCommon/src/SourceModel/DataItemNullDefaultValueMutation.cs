/*
 * Upgrades persisted XML by giving each DataItem element whose DataType attribute is "Path" an
 * explicit p.DefaultValue child with the text "null" when it has none. The presence check looks in
 * both the current and the legacy namespace, so an element that already holds either form is left
 * untouched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.MocCommon.SourceModel
{
    internal sealed class DataItemNullDefaultValueMutation : IXmlMutation
    {
        public MutationAttributes Attributes { get { return MutationAttributes.AddedNamespaces; } }
        public DateTime DateAdded { get { return _dateAdded; } }
        public Version Version { get { return _version; } }

        public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            // This mutation adds no namespaces, so the out dictionary is always null.
            addedNamespaces = null;

            var didMutate = false;
            var dataItemElements = rootElement.Descendants(_dataItemXName)
                .Where(element => element.Attribute(XName.Get("DataType")).Value == "Path");

            foreach (var element in dataItemElements)
            {
                if (!element.Elements(_defaultValueXName).Any() &&
                    !element.Elements(_legacyDefaultValueXName).Any())
                {
                    // The new element always uses the current namespace, never the legacy one.
                    var nullDefaultValueElement = new XElement(_defaultValueXName)
                    {
                        Value = "null"
                    };
                    element.Add(nullDefaultValueElement);
                    didMutate = true;
                }
            }

            // True only when at least one element gained a default value, which signals that the
            // document changed.
            return didMutate;
        }

        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            throw new NotSupportedException();
        }

        private static readonly Version _version = VersionExtensions.Parse("4.5.0f0");
        private static readonly DateTime _dateAdded = new DateTime(2016, 3, 8);
        private static readonly XName _dataItemXName = XName.Get("DataItem", "http://www.vendor.example/MocCommon");
        private static readonly XName _defaultValueXName = XName.Get("p.DefaultValue", "http://www.vendor.example/MocCommon");
        private static readonly XName _legacyDefaultValueXName = XName.Get("p.DefaultValue", "http://www.vendor.example/LabVIEW.VI");
    }
}
