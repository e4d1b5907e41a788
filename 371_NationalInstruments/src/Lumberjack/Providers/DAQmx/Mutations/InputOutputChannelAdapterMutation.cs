/*
 * Upgrades channel-adapter markup in two passes over the document. First, every ChannelAdapter
 * element in the namespace is renamed in place to InputChannelAdapter. Then every analog or
 * digital output channel element is detached and wrapped in a new OutputChannelAdapter, together
 * with a generated OutputChannelOutputInfo sibling built from the channel's Alias, Category,
 * Source and Units. The wrapper is appended to the original parent. The flag is true if either
 * pass touched any element.
 */
using NationalInstruments.SourceModel.Mutation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Mutations
{
    internal class InputOutputChannelAdapterMutation : ForwardMutation
    {
        private const string DAQmxNamespace = "http://www.ni.com/FlexLogger/DAQmx";

        public InputOutputChannelAdapterMutation()
            : base("6.3.0d2", new DateTime(2018, 10, 3))
        {
        }

        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            bool mutated = false;

            var channelAdapterXName = XName.Get("ChannelAdapter", DAQmxNamespace);
            // Renaming adds and removes no nodes, so this pass can enumerate Descendants lazily.
            foreach (var oldInputChannelAdapterNode in rootElement.Descendants(channelAdapterXName))
            {
                oldInputChannelAdapterNode.Name = XName.Get("InputChannelAdapter", DAQmxNamespace);
                mutated = true;
            }
            var outputChannelAdapterXName = XName.Get("OutputChannelAdapter", DAQmxNamespace);
            var analogChannelXName = XName.Get("AnalogOutputChannel", DAQmxNamespace);
            var digitalChannelXName = XName.Get("DigitalOutputChannel", DAQmxNamespace);
            var xNamesToReparent = new XName[] { analogChannelXName, digitalChannelXName };
            // ToList takes a snapshot of the matches first, because the loop detaches and
            // re-inserts nodes; the reparented channels sit inside new wrappers and are not
            // visited twice. Descendants excludes the root, so every match has a parent.
            foreach (var reparentedNode in rootElement.Descendants().Where(node =>
                xNamesToReparent.Contains(node.Name)).ToList())
            {
                var parentNode = reparentedNode.Parent;
                reparentedNode.Remove();
                var newNode = new XElement(outputChannelAdapterXName);
                newNode.Add(reparentedNode);
                this.TryGetValueAsString(reparentedNode, "Alias", "string", out string alias);
                this.TryGetValueAsString(reparentedNode, "Category", "string", out string category);
                this.TryGetValueAsString(reparentedNode, "Source", "string", out string source);
                this.TryGetValueAsString(reparentedNode, "Units", "string", out string units);
                var outputInfoNode = CreateOutputInfoElement(alias, category, source, units);
                newNode.Add(outputInfoNode);
                // Add appends, so the wrapped channel moves to the end of its parent's children
                // instead of keeping its old position.
                parentNode.Add(newNode);
                mutated = true;
            }
            return mutated;
        }

        private static XElement CreateOutputInfoElement(string outputChannelAlias, string outputChannelCategory, string outputChannelSource, string unitsAbbreviation)
        {
            var node = new XElement(XName.Get("OutputChannelOutputInfo", DAQmxNamespace));
            // The alias gets a _Written suffix; for example, alias Pump becomes
            // [string]Pump_Written. Category gets the same suffix when it is non-empty.
            node.SetAttributeValue("Alias", $"[string]{outputChannelAlias}_Written");
            // If source is null, SetAttributeValue adds no Source attribute.
            node.SetAttributeValue("Source", outputChannelSource);
            node.SetAttributeValue("DataType", "[Type]Wfm(Double)");
            if (!String.IsNullOrEmpty(outputChannelCategory))
            {
                node.SetAttributeValue("Category", $"[string]{outputChannelCategory}_Written");
            }
            // Null or empty units and category are left out rather than written as empty
            // attributes.
            if (!String.IsNullOrEmpty(unitsAbbreviation))
            {
                node.SetAttributeValue("Units", $"[string]{unitsAbbreviation}");
            }
            return node;
        }
    }
}
