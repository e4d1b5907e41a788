using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.VI.SourceModel.Mutation
{
    /// <summary>
    /// Represents a mutation that right aligns Event Filter node labels.
    /// </summary>
    internal class EventFilterNodeLabelAlignmentMutation : IXmlMutation
    {
        private const string LabVIEWNamespaceUri = "http://www.ni.com/LabVIEW.VI";
        private const string PlatformFrameworkNamespaceUri = "http://www.ni.com/PlatformFramework";
        private const string ViewAlignmentPropertyName = "ViewAlignment";
        private const string EventFilterNodeName = "EventStructure.EventFilter";
        private const string NodeLabelName = "NodeLabel";
        private const string NodeLabelAttributeName = "Label";
        private const string NodeLabelIdPropertyName = "Id";

        private readonly Version _version;
        private readonly DateTime _date;

        /// <summary>
        /// Initializes a new instance of the <see cref="EventFilterNodeLabelAlignmentMutation" /> class.
        /// </summary>
        /// <param name="version">The version the mutation should be applied to.</param>
        /// <param name="dateAdded">The date that the mutation is added.</param>
        public EventFilterNodeLabelAlignmentMutation(Version version, DateTime dateAdded)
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
            var eventFilterNodeXName = XName.Get(EventFilterNodeName, LabVIEWNamespaceUri);
            // Descendants is evaluated lazily inside MutateNodes. Only attributes change during
            // the loop, so the set of elements it walks stays the same.
            IEnumerable<XElement> evenetFilters = rootElement.Descendants(eventFilterNodeXName);
            return MutateNodes(evenetFilters);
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
        /// Performs the actual mutation to set the ViewAlignment of the event filter node label to AlignRight.
        /// </summary>
        /// <param name="nodes">The event filter nodes.</param>
        /// <returns>True if any node label was modified.</returns>
        private bool MutateNodes(IEnumerable<XElement> nodes)
        {
            bool mutated = false;
            foreach (var node in nodes)
            {
                var labelAttribute = node.Attribute(NodeLabelAttributeName);
                // A filter node with no Label attribute has no label to align and is skipped.
                if (labelAttribute != null)
                {
                    // Uses |= rather than || so every node is visited even after one has reported
                    // a change.
                    mutated |= RightAlignNodeLabel(node, labelAttribute.Value);
                }
            }

            return mutated;
        }

        /// <summary>
        /// Right aligns the node label.
        /// </summary>
        /// <param name="node">The node whose label will be right aligned.</param>
        /// <param name="labelId">The id of the node label.</param>
        /// <returns>True if the node label was modified.</returns>
        private bool RightAlignNodeLabel(XElement node, string labelId)
        {
            // The label is looked up among the node's siblings by matching its Id to the node's
            // Label value. First throws if no sibling matches. It also throws if a NodeLabel
            // sibling lacks an Id attribute, or if the node has no parent.
            var label = node.Parent.Elements(XName.Get(NodeLabelName, PlatformFrameworkNamespaceUri))
                .First(nl => nl.Attribute(NodeLabelIdPropertyName).Value == labelId);
            var alignmentAttribute = label.Attribute(ViewAlignmentPropertyName);
            // A label that is already right-aligned keeps its bounds untouched. This makes a rerun
            // a no-op that returns false.
            if (alignmentAttribute == null || alignmentAttribute.Value != "AlignRight")
            {
                label.SetAttributeValue(ViewAlignmentPropertyName, "AlignRight");
                // Bounds are shifted only when the alignment actually changed. Otherwise a label
                // that is already aligned would be moved again.
                RightAlignNodeLabelBounds(label, node);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Right aligns the node label's bounds.
        /// </summary>
        /// <param name="nodeLabel">The XElement for the label.</param>
        /// <param name="node">The XElement for the node.</param>
        private void RightAlignNodeLabelBounds(XElement nodeLabel, XElement node)
        {
            var labelBoundsAttribute = nodeLabel.Attribute("Bounds");
            var nodeBoundsAttribute = node.Attribute("Bounds");
            // If either bounds attribute is missing, only the alignment attribute changes and the
            // label stays where it was.
            if (labelBoundsAttribute != null && nodeBoundsAttribute != null)
            {
                var updatedLabelBoundsString = GetUpdatedLabelBoundsString(nodeBoundsAttribute, labelBoundsAttribute);
                labelBoundsAttribute.SetValue(updatedLabelBoundsString);
            }
        }

        /// <summary>
        /// Gets an updated Bounds string for the node label based on the node's bounds.
        /// </summary>
        /// <param name="nodeBounds">The node's bounds XAttribute.</param>
        /// <param name="labelBounds">The label's bounds XAttribute</param>
        /// <returns>The updated bounds string.</returns>
        private string GetUpdatedLabelBoundsString(XAttribute nodeBounds, XAttribute labelBounds)
        {
            // Bounds are "left top width height", separated by single spaces and written in
            // invariant culture. Fewer than four parts throws IndexOutOfRangeException, and a
            // non-number throws FormatException.
            var boundsArray = nodeBounds.Value.Split(' ');
            var widthNode = float.Parse(boundsArray[2], CultureInfo.InvariantCulture);
            var leftNode = float.Parse(boundsArray[0], CultureInfo.InvariantCulture);
            
            var labelBoundsArray = labelBounds.Value.Split(' ');
            var labelTop = float.Parse(labelBoundsArray[1], CultureInfo.InvariantCulture);
            var labelWidth = float.Parse(labelBoundsArray[2], CultureInfo.InvariantCulture);
            var labelHeight = float.Parse(labelBoundsArray[3], CultureInfo.InvariantCulture);

            // The node's left plus its width is where we want the right bound of the label to be.
            // We know the label width, so we just subtract the width from the right bound to calculate the new left bound.
            var labelLeft = leftNode + widthNode - labelWidth;
            // Top, width and height are kept. For example, node "10 20 40 16" and label "0 5 30
            // 12" give 10 + 40 - 30 = 20, so the result is "20 5 30 12".
            return string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3}", labelLeft, labelTop, labelWidth, labelHeight);
        }
    }
}
