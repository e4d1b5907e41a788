/*
 * Right-aligns the labels of EventStructure.EventFilter nodes. MutateNodes takes each filter node
 * that has a Label attribute and finds the sibling NodeLabel whose Id matches it.
 * RightAlignNodeLabel then sets that label's ViewAlignment to AlignRight and moves its Bounds so
 * the label's right edge lines up with the node's right edge. Labels that are already
 * right-aligned are left untouched, bounds included.
 */
namespace NationalInstruments.VI.SourceModel.Mutation
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Linq;
	using System.Xml.Linq;
	using NationalInstruments.DynamicProperties;
	using NationalInstruments.SourceModel.Mutation;

	internal class EventFilterNodeLabelAlignmentMutation : IXmlMutation
	{
		private readonly Version _version;
		private readonly DateTime _date;

		public EventFilterNodeLabelAlignmentMutation(Version version, DateTime dateAdded)
		{
			_version = version;
			_date = dateAdded;
		}

		public virtual MutationAttributes Attributes => MutationAttributes.DoesNotSupportSourceFileSaving | MutationAttributes.Subdiagram;

		public Version Version => _version;

		public DateTime DateAdded => _date;

		public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
		{
			addedNamespaces = null;
			var eventFilterNodes = rootElement.Descendants(XName.Get(
				"EventStructure.EventFilter",
				"http://www.ni.com/LabVIEW.VI"));

			return this.MutateNodes(eventFilterNodes);
		}

		public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
		{
			throw new NotSupportedException();
		}

		private bool MutateNodes(IEnumerable<XElement> nodes)
		{
			var mutated = false;
			foreach (var node in nodes)
			{
				var labelAttribute = node.Attribute("Label");
				if (labelAttribute != null)
				{
					var id = labelAttribute.Value;
					// The |= evaluates the call for every node, so all labels are processed even
					// after one has changed.
					mutated |= this.RightAlignNodeLabel(node, id);
				}
			}

			return mutated;
		}

		private bool RightAlignNodeLabel(XElement node, string labelId)
		{
			// The label is searched among the node's siblings under its parent. First throws if
			// none matches, and every NodeLabel it tests must have an Id.
			var nodeLabel = node.Parent.Elements(XName.Get("NodeLabel", "http://www.ni.com/PlatformFramework"))
				.First(nl => nl.Attribute("Id").Value == labelId);
			var alignAttibute = nodeLabel.Attribute("ViewAlignment");
			if (alignAttibute == null || alignAttibute.Value != "AlignRight")
			{
				nodeLabel.SetAttributeValue("ViewAlignment", "AlignRight");
				// Bounds are moved only when the alignment changed, so a second run changes
				// nothing.
				this.RightAlignNodeLabelBounds(nodeLabel, node);
				return true;
			}

			return false;
		}

		private void RightAlignNodeLabelBounds(XElement nodeLabel, XElement node)
		{
			var labelBoundsAttribute = nodeLabel.Attribute("Bounds");
			var nodeBoundsAttribute = node.Attribute("Bounds");
			// If either element lacks Bounds, only the alignment changes.
			if (labelBoundsAttribute != null && nodeBoundsAttribute != null)
			{
				var label = this.GetUpdatedLabelBoundsString(nodeBoundsAttribute, labelBoundsAttribute);
				labelBoundsAttribute.SetValue(label);
			}
		}

		private string GetUpdatedLabelBoundsString(XAttribute nodeBounds, XAttribute labelBounds)
		{
			// Bounds are space-separated "x y width height" values in invariant culture. For
			// example, node "10 20 40 15" and label "5 40 30 12" give updatedX = 10 + 40 - 30 =
			// 20, so the label becomes "20 40 30 12".
			var allNodeBounds = nodeBounds.Value.Split(' ');
			var x = float.Parse(allNodeBounds[0], CultureInfo.InvariantCulture);
			var width = float.Parse(allNodeBounds[2], CultureInfo.InvariantCulture);

			var allLabelBounds = labelBounds.Value.Split(' ');
			var y = float.Parse(allLabelBounds[1], CultureInfo.InvariantCulture);
			var originalWidth = float.Parse(allLabelBounds[2], CultureInfo.InvariantCulture);
			var height = float.Parse(allLabelBounds[3], CultureInfo.InvariantCulture);

			var updatedX = x + width - originalWidth;

			return string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3}", new object[] { updatedX, y, originalWidth, height });
		}
	}
}
