/*
 * Moves the ShowInPalette attribute on Symbols elements from the SystemDiagram namespace to the
 * MetaDiagram namespace, keeping its value. Only Symbols elements that are grandchildren of the
 * first MappingManager are visited. Each move records the MetaDiagram namespace and a version in
 * addedNamespaces.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.SystemDiagram.SourceModel;

internal sealed class UpdateNamespaceOfShowInPalette : ForwardMutation
{
	private const string SystemModelCoreNamespaceString = "http://www.ni.com/SystemDesigner/SystemModelCore";

	public UpdateNamespaceOfShowInPalette(string version, DateTime dateAdded)
		: base(version, dateAdded)
	{
	}

	public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
	{
		bool result = false;
		// Unlike the mutations that return null, this one always returns a dictionary, which stays
		// empty when nothing moved.
		addedNamespaces = new Dictionary<string, Version>();
		XElement xElement = rootElement.Descendants(XName.Get("MappingManager", "http://www.ni.com/SystemDesigner/SystemModelCore")).FirstOrDefault();
		if (xElement != null)
		{
			foreach (XElement item in xElement.Elements())
			{
				foreach (XElement item2 in from e in item.Elements()
					where e.Name == XName.Get("Symbols", "http://www.ni.com/SystemDesigner/SystemModelCore")
					select e)
				{
					XName oldShowInPaletteSymbolXName = XName.Get("ShowInPalette", "http://www.ni.com/SystemDesigner/SystemDiagram");
					XAttribute xAttribute = item2.Attributes().FirstOrDefault((XAttribute att) => att.Name.Equals(oldShowInPaletteSymbolXName));
					if (xAttribute != null)
					{
						string value = xAttribute.Value;
						// The old attribute is removed and a new one is added, so the moved
						// attribute ends up last among the element's attributes.
						xAttribute.Remove();
						XAttribute content = new XAttribute("{http://www.ni.com/SystemDesigner/MetaDiagram}ShowInPalette", value);
						item2.Add(content);
						addedNamespaces["http://www.ni.com/SystemDesigner/MetaDiagram"] = "5.0.0f0".Parse();
						result = true;
					}
				}
			}
		}
		return result;
	}
}
