using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.LabVIEW.VI.Resources;

namespace NationalInstruments.VI.SourceModel.Mutation
{
    /// <summary>
    /// Represents a mutation that updates the text for event data and event filter node labels.
    /// </summary>
    internal class EventPropertyNodeLabelTextMutation : IXmlMutation
    {
        private const string LabVIEWNamespaceUri = "http://www.ni.com/LabVIEW.VI";
        private const string PlatformFrameworkNamespaceUri = "http://www.ni.com/PlatformFramework";
        private const string EventFilterNodeName = "EventStructure.EventFilter";
        private const string EventDataNodeName = "EventStructure.EventData";
        private const string NodeLabelName = "NodeLabel";
        private const string NodeLabelAttributeName = "Label";
        private const string NodeLabelIdPropertyName = "Id";
        private const string LabelTextName = "p.Text";

        private readonly Version _version;
        private readonly DateTime _date;

        /// <summary>
        /// Initializes a new instance of the <see cref="EventPropertyNodeLabelTextMutation" /> class.
        /// </summary>
        /// <param name="version">The version the mutation should be applied to.</param>
        /// <param name="dateAdded">The date that the mutation is added.</param>
        public EventPropertyNodeLabelTextMutation(Version version, DateTime dateAdded)
        {
            _version = version;
            _date = dateAdded;
        }

        /// <summary>
        /// Gets a value indicating whether this mutation is committable.
        /// </summary>
        /// <value><c>true</c> if this mutation is committable; otherwise, <c>false</c>.</value>
        public virtual MutationAttributes Attributes => MutationAttributes.IsCommittable | MutationAttributes.DisableAutoMutation;

        /// <summary>
        /// Gets the version the mutation should be applied to.
        /// </summary>
        public Version Version => _version;

        /// <summary>
        /// Gets the date this mutation is added.
        /// </summary>
        public DateTime DateAdded => _date;

        /// <summary>
        /// The mutation to apply the changes to an existing XML element.
        /// </summary>
        /// <param name="rootElement">The root element to mutate. The method will mutate this XML element and any descendants.</param>
        /// <param name="addedNamespaces">Outputs the URIs associated with the prefixed that are used by
        /// <paramref name="rootElement" /> if there are any. The dictionary is a set of the URIs and the associated version
        /// where that namespace has been added. This parameter can return null.</param>
        /// <returns>
        /// True if the mutation made changes.
        /// </returns>
        public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            var eventDataXName = XName.Get(EventDataNodeName, LabVIEWNamespaceUri);
            IEnumerable<XElement> eventData = rootElement.Descendants(eventDataXName);
            // Event data nodes are processed before filter nodes. The text comes from
            // LocalizedStrings rather than a literal.
            bool modifiedEventData = MutateNodes(eventData, LocalizedStrings.EventDataNodeName);

            var eventFilterNodeXName = XName.Get(EventFilterNodeName, LabVIEWNamespaceUri);
            IEnumerable<XElement> evenetFilters = rootElement.Descendants(eventFilterNodeXName);
            // The single | evaluates both sides, so filter nodes are updated even when event data
            // nodes already changed.
            return modifiedEventData | MutateNodes(evenetFilters, LocalizedStrings.EventFilterNodeName);
        }

        /// <summary>
        /// The mutation to un-apply the changes to an existing XML element.
        /// </summary>
        /// <param name="rootElement">The root element to mutate. The method will mutate this XML element and any descendants.</param>
        /// <param name="addedNamespaces">Outputs the URIs associated with the prefixed that are used by
        /// <paramref name="rootElement" /> if there are any. The dictionary is a set of the URIs and the associated version
        /// where that namespace has been added. This parameter can return null.
        /// If there are no namespace objects in <paramref name="rootElement" /> that were created after the specified
        /// <see cref="IXmlMutation.Version" />, then <paramref name="addedNamespaces" /> will be null.</param>
        /// <returns>
        /// True if the mutation made changes.
        /// </returns>
        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Performs the actual mutation to change the label text.
        /// </summary>
        /// <param name="nodes">The event filter or event data nodes.</param>
        /// <param name="targetValue">The text to apply to the labels.</param>
        private bool MutateNodes(IEnumerable<XElement> nodes, string targetValue)
        {
            bool mutated = false;
            foreach (var node in nodes)
            {
                var labelAttribute = node.Attribute(NodeLabelAttributeName);
                if (labelAttribute != null)
                {
                    // Uses |= so one changed label does not stop the remaining nodes from being
                    // processed.
                    mutated |= SetLabelText(node, labelAttribute.Value, targetValue);
                }
            }

            return mutated;
        }

        /// <summary>
        /// Sets the label text on the event filter and event data nodes.
        /// </summary>
        /// <param name="node">Any event filter or event data node.</param>
        /// <param name="labelId">The Id of the node label.</param>
        /// <param name="text">The text to apply to the label.</param>
        private bool SetLabelText(XElement node, string labelId, string text)
        {
            var modified = false;

            // The label is found among the node's siblings by Id. First throws when no sibling
            // matches or when a NodeLabel sibling has no Id attribute.
            var label = node.Parent.Elements(XName.Get(NodeLabelName, PlatformFrameworkNamespaceUri))
                .First(nl => nl.Attribute(NodeLabelIdPropertyName).Value == labelId);

            // The label must have a p.Text child; if it does not, reading Value below throws.
            var labelText = label.Element(XName.Get(LabelTextName, PlatformFrameworkNamespaceUri));

            // The comparison is ordinal. Equal text is left as is, so a rerun reports no change.
            if (labelText.Value != text)
            {
                labelText.SetValue(text);
                modified = true;
            }

            return modified;
        }
    }
}
