/*
 * Ensures the embedded definition reference named SystemDiagram lists both the drag-drop and
 * copy-paste opt-out binding names in its comma-separated Bindings attribute, appending whichever
 * is missing. The attribute is rewritten only when a name was added, so a second run on the same
 * XML finds both names, changes nothing and returns false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.SystemDiagram.SourceModel;

internal sealed class AddOptOutKeywordsToSystemDiagramMutation : ForwardMutation
{
	private const string CopyPasteOptOutBindingName = "ProjectDefaultCopyPasteServiceOptOut";

	private const string DragDropOptOutBindingName = "ProjectDefaultDragDropServiceOptOut";

	public AddOptOutKeywordsToSystemDiagramMutation(string version, DateTime dateAdded)
		: base(version, dateAdded)
	{
	}

	public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
	{
		addedNamespaces = null;
		// Only the first reference whose Name attribute is exactly "SystemDiagram" is updated; any
		// later match is left as it is.
		XElement xElement = rootElement.Descendants(MutationHelper.EmbeddedDefinitionReferenceXName).FirstOrDefault((XElement x) => x.Attribute(XName.Get("Name"))?.Value == "SystemDiagram");
		if (xElement == null)
		{
			return false;
		}
		bool result = false;
		// Empty entries are dropped when splitting, so an empty Bindings value yields only
		// the added names, for example "ProjectDefaultDragDropServiceOptOut,...".
		List<string> list = MutationHelper.Bindings(xElement).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList();
		if (!list.Contains("ProjectDefaultDragDropServiceOptOut"))
		{
			list.Add("ProjectDefaultDragDropServiceOptOut");
			result = true;
		}
		if (!list.Contains("ProjectDefaultCopyPasteServiceOptOut"))
		{
			list.Add("ProjectDefaultCopyPasteServiceOptOut");
			result = true;
		}
		if (result)
		{
			// The join keeps existing names in their original order, and new names go at the end.
			// For example, "A" becomes
			// "A,ProjectDefaultDragDropServiceOptOut,ProjectDefaultCopyPasteServiceOptOut".
			string value = string.Join(",", list);
			xElement.SetAttributeValue("Bindings", value);
			return true;
		}
		return false;
	}
}
