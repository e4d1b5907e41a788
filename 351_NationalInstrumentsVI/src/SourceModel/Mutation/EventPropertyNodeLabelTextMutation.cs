/*
 * Sets the label text of event data and event filter nodes to the names held in LocalizedStrings.
 * For each node with a Label attribute, SetLabelText finds the sibling NodeLabel with that Id. It
 * replaces the value of that label's p.Text child only when the text differs, so MutateForward
 * reports true only when some text changed.
 */
namespace NationalInstruments.VI.SourceModel.Mutation
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Xml.Linq;
	using NationalInstruments.DynamicProperties;
	using NationalInstruments.SourceModel.Mutation;
	using NationalInstruments.VI.Resources;

	internal class EventPropertyNodeLabelTextMutation : IXmlMutation
	{
		private readonly Version _version;
		private readonly DateTime _date;

		public EventPropertyNodeLabelTextMutation(Version version, DateTime dateAdded)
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
			var eventDataNodes = rootElement.Descendants(XName.Get(
				"EventStructure.EventData",
				"http://www.ni.com/LabVIEW.VI"));

			var mutatedDataNodes = this.MutateNodes(eventDataNodes, LocalizedStrings.EventDataNodeName);

			var eventFilterNodes = rootElement.Descendants(XName.Get(
				"EventStructure.EventFilter",
				"http://www.ni.com/LabVIEW.VI"));

			// The non-short-circuit | makes sure the filter nodes are processed even when the data
			// nodes already changed.
			return mutatedDataNodes | MutateNodes(eventFilterNodes, LocalizedStrings.EventFilterNodeName);
		}

		public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
		{
			throw new NotSupportedException();
		}

		private bool MutateNodes(IEnumerable<XElement> nodes, string targetValue)
		{
			var mutated = false;
			foreach (var node in nodes)
			{
				var labelAttribute = node.Attribute("Label");
				if (labelAttribute != null)
				{
					var id = labelAttribute.Value;
					mutated |= SetLabelText(node, id, targetValue);
				}
			}

			return mutated;
		}

		private bool SetLabelText(XElement node, string labelId, string text)
		{
			var mutated = false;
			// First throws if no sibling NodeLabel has the Id, and the matching label must have a
			// p.Text child.
			var textElement = node.Parent.Elements(XName.Get("NodeLabel", "http://www.ni.com/PlatformFramework"))
				.First(nl => nl.Attribute("Id").Value == labelId)
				.Element(XName.Get("p.Text", "http://www.ni.com/PlatformFramework"));

			// Because the target comes from LocalizedStrings, the text written is whatever those
			// properties return when the mutation runs.
			if (textElement.Value != text)
			{
				textElement.SetValue(text);
				mutated = true;
			}

			return mutated;
		}
	}
}
