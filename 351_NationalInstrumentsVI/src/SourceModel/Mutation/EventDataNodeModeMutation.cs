/*
 * Sets the Mode attribute to "InstanceProperties" on every EventStructure.EventData element that
 * has a Mode attribute, and skips project files entirely. MutateForward reports true only if at
 * least one value changed. MutateBackward is not supported.
 */
namespace NationalInstruments.VI.SourceModel.Mutation
{
	using System;
	using System.Collections.Generic;
	using System.Xml.Linq;
	using NationalInstruments.DynamicProperties;
	using NationalInstruments.SourceModel.Mutation;

	internal class EventDataNodeModeMutation : IXmlMutation
	{
		private static readonly string _modeAttributeName = "Mode";

		private readonly Version _version;
		private readonly DateTime _date;

		public EventDataNodeModeMutation(Version version, DateTime dateAdded)
		{
			_version = version;
			_date = dateAdded;
		}

		/// <summary>
		/// Along with the no-saving flag, this declares the Subdiagram flag, which the event filter
		/// and label text mutations here also declare.
		/// </summary>
		public virtual MutationAttributes Attributes => MutationAttributes.DoesNotSupportSourceFileSaving | MutationAttributes.Subdiagram;

		public Version Version => _version;

		public DateTime DateAdded => _date;

		public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
		{
            addedNamespaces = null;
            // A project file is returned untouched with false before any element is searched.
            if (MutationHelpers.IsProjectFile(rootElement))
            {
                return false;
            }

            bool mutated = false;
			var eventDataNodes = rootElement.Descendants(XName.Get(
				"EventStructure.EventData", 
				"http://www.ni.com/LabVIEW.VI"));

			foreach (var eventDataNode in eventDataNodes)
			{
				// Nodes without Mode keep their default; the flag is set only when the value
				// actually changes.
				var modeAttribute = eventDataNode.Attribute(_modeAttributeName);
				if (modeAttribute != null && modeAttribute.Value != "InstanceProperties")
				{
					// SetAttributeValue replaces the existing attribute's value, so the attribute
					// keeps its place on the element.
					eventDataNode.SetAttributeValue(_modeAttributeName, "InstanceProperties");
					mutated = true;
				}
			}

			return mutated;
		}

		public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
		{
			throw new NotSupportedException();
		}
	}
}
