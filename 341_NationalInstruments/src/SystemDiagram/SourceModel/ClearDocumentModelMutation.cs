/*
 * In a project file, strips from the first SystemDiagramRootDiagram element each direct child that
 * has an attribute with the local name SystemModelContent. This happens when the parent's
 * SystemDiagramVersion is missing or parses to a number below the version given to the
 * constructor. A change is reported whenever that version test passes, even if no child was
 * removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.SystemDiagram.SourceModel;

internal sealed class ClearDocumentModelMutation : ForwardMutation
{
	private readonly int _currentSystemDiagramVersion;

	public ClearDocumentModelMutation(int currentSystemDiagramVersion, string version, DateTime dateAdded)
		: base(version, dateAdded)
	{
		_currentSystemDiagramVersion = currentSystemDiagramVersion;
	}

	public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
	{
		addedNamespaces = null;
		if (!rootElement.IsProjectFile())
		{
			return false;
		}
		bool flag = false;
		XElement xElement = rootElement.Descendants(XName.Get("SystemDiagramRootDiagram", "http://www.ni.com/SystemDesigner/SystemDiagram")).FirstOrDefault();
		if (xElement != null)
		{
			int result = 0;
			XAttribute xAttribute = xElement.Parent.Attributes().FirstOrDefault((XAttribute att) => att.Name.LocalName.Equals("SystemDiagramVersion"));
			// A version that does not parse as an integer skips the clearing. For example, with a
			// current version of 3, "2" clears the diagram, while "3" or "x" leaves it alone.
			if (xAttribute == null || (int.TryParse(xAttribute.Value, out result) && result < _currentSystemDiagramVersion))
			{
				// The children are copied to an array first because removing elements while
				// walking Elements() directly would change the sequence being enumerated.
				XElement[] array = xElement.Elements().ToArray();
				foreach (XElement xElement2 in array)
				{
					if (xElement2 != null && xElement2.Attributes().Any((XAttribute att) => att.Name.LocalName.Equals("SystemModelContent")))
					{
						xElement2.Remove();
					}
				}
				flag = true;
			}
		}
		return flag;
	}
}
