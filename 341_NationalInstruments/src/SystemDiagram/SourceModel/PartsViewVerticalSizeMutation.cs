/*
 * Passes every element, the root included, to a helper together with the Symbols element name, the
 * DocumentModel.PartsViewVerticalSize attribute name and the values "PortsOnly" and "Minimized".
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.SystemDiagram.SourceModel;

internal sealed class PartsViewVerticalSizeMutation : ForwardMutation
{
	public PartsViewVerticalSizeMutation(string version, DateTime dateAdded)
		: base(version, dateAdded)
	{
	}

	public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
	{
		addedNamespaces = null;
		bool result = false;
		XName xmlName = XName.Get("Symbols", "http://www.ni.com/SystemDesigner/SystemModelCore");
		XName xmlName2 = XName.Get("DocumentModel.PartsViewVerticalSize", "http://www.ni.com/SystemDesigner/SystemDiagram");
		foreach (XElement item in rootElement.DescendantsAndSelf())
		{
			// The results are OR-ed, so a change reported for any element makes the mutation
			// report one, and every element is still visited.
			result |= MutationHelpers.ReplaceAttributeValueIfFullMatch(item, xmlName, xmlName2, "PortsOnly", "Minimized");
		}
		return result;
	}
}
