/*
 * For every element, the root included, whose local name is SystemHardwareGroupDiagram in any
 * namespace, adds a GroupUniqueId attribute copied from GroupName. This happens when GroupUniqueId
 * is missing and GroupName is present.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.SystemDiagram.SourceModel;

internal sealed class UpdateSystemHardwareGroupUniqueId : ForwardMutation
{
	public UpdateSystemHardwareGroupUniqueId(string version, DateTime dateAdded)
		: base(version, dateAdded)
	{
	}

	public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
	{
		addedNamespaces = null;
		bool result = false;
		foreach (XElement item in rootElement.DescendantsAndSelf().Where((XElement x) => x.Name.LocalName == "SystemHardwareGroupDiagram"))
		{
			XAttribute xAttribute = item.Attribute(XName.Get("GroupName"));
			// An existing GroupUniqueId is never overwritten, so a second run changes nothing and
			// returns false.
			if (item.Attribute(XName.Get("GroupUniqueId")) == null && xAttribute != null)
			{
				item.Add(new XAttribute("GroupUniqueId", xAttribute.Value));
				result = true;
			}
		}
		return result;
	}
}
