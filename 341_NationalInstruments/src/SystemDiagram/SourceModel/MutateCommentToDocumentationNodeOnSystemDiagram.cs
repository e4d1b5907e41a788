/*
 * Converts each MocCommon Comment element under the first SystemDiagram element of a project file
 * into a DocumentationNode instance in the mapping manager, then deletes the comment. Each new
 * instance gets a fresh Id above the largest content id already in the diagram. It stores the
 * comment text as its description, with the title, subtitle and image hidden. It is registered
 * through a Superimpose entry that points at that Id. The mutation needs a
 * SystemDiagramRootDiagram and an EnvoyFacadeManager under the diagram, and returns false without
 * changes when either is missing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.SystemModel;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.SystemDiagram.SourceModel;

internal sealed class MutateCommentToDocumentationNodeOnSystemDiagram : ForwardMutation
{
	private const string MocCommonNamespace = "http://www.ni.com/MocCommon";

	private const string PathPropertyName = "Path";

	private const string DescriptionPropertyName = "DocumentationNode.Description";

	private const string IsTitleVisiblePropertyName = "DocumentationNode.IsTitleVisible";

	private const string IsSubtitleVisiblePropertyName = "DocumentationNode.IsSubtitleVisible";

	private const string IsImageVisiblePropertyName = "DocumentationNode.IsImageVisible";

	/// <summary>
	/// The Path attribute lives in the parsable proxy dynamic-property namespace, unlike the
	/// DocumentationNode properties, which share the decoration system-model namespace.
	/// </summary>
	private static readonly XName PathAttributeName = XName.Get("Path", ParsableProxyDynamicPropertyNamespace.XmlNamespace.ToString());

	private static readonly XName DescriptionAttributeName = XName.Get("DocumentationNode.Description", "http://www.ni.com/SystemDesigner/Common/Decoration/SystemModel");

	private static readonly XName IsTitleVisibleAttributeName = XName.Get("DocumentationNode.IsTitleVisible", "http://www.ni.com/SystemDesigner/Common/Decoration/SystemModel");

	private static readonly XName IsSubtitleVisibleAttributeName = XName.Get("DocumentationNode.IsSubtitleVisible", "http://www.ni.com/SystemDesigner/Common/Decoration/SystemModel");

	private static readonly XName IsImageVisibleAttributeName = XName.Get("DocumentationNode.IsImageVisible", "http://www.ni.com/SystemDesigner/Common/Decoration/SystemModel");

	private readonly XName _commentXName = XName.Get("Comment", "http://www.ni.com/MocCommon");

	private readonly XName _systemDiagramXName = XName.Get("SystemDiagram", "http://www.ni.com/SystemDesigner/SystemDiagram");

	private readonly XName _systemDiagramRootDiagramXName = XName.Get("SystemDiagramRootDiagram", "http://www.ni.com/SystemDesigner/SystemDiagram");

	private readonly XName _superimpositionXName = XName.Get("Superimposition", "http://www.ni.com/SystemDesigner/SystemModelCore");

	private readonly XName _superimposeXName = XName.Get("Superimpose", "http://www.ni.com/SystemDesigner/SystemModelCore");

	private readonly XName _mappingManagerXName = XName.Get("MappingManager", "http://www.ni.com/SystemDesigner/SystemModelCore");

	private readonly XName _instanceXName = XName.Get("Instance", "http://www.ni.com/SystemDesigner/SystemModelCore");

	private readonly XName _symbolsXName = XName.Get("Symbols", "http://www.ni.com/SystemDesigner/SystemModelCore");

	private readonly XName _envoyFacadeManagerXName = XName.Get("EnvoyFacadeManager", "http://www.ni.com/SystemDesigner/EnvoyManagement");

	public MutateCommentToDocumentationNodeOnSystemDiagram(string version, DateTime dateAdded)
		: base(version, dateAdded)
	{
	}

	public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
	{
		addedNamespaces = null;
		if (!rootElement.IsProjectFile())
		{
			return false;
		}
		bool result = false;
		XElement xElement = rootElement.Descendants(_systemDiagramXName).FirstOrDefault();
		if (xElement == null)
		{
			return false;
		}
		if (xElement.Descendants(_systemDiagramRootDiagramXName).FirstOrDefault() == null)
		{
			return false;
		}
		XElement xElement2 = xElement.Descendants(_envoyFacadeManagerXName).FirstOrDefault();
		if (xElement2 == null)
		{
			return false;
		}
		// First throws InvalidOperationException if the envoy facade manager has no
		// MappingManager, or the MappingManager has no Superimposition.
		XElement xElement3 = xElement2.Descendants(_mappingManagerXName).First();
		XElement xElement4 = xElement3.Descendants(_superimpositionXName).First();
		// Ids start one past the largest existing content id. For example, with a maximum of 41,
		// the first converted comment gets 42 and the next gets 43.
		uint num = MutationHelpers.FindMaxContentId_DoNotCallInNewMutations(xElement) + 1;
		// The descendants are copied to a list because each comment is removed inside the loop. A
		// result of true means at least one comment was converted.
		foreach (XElement item in xElement.Descendants(_commentXName).ToList())
		{
			result = true;
			// Value joins all text inside the comment, including the text of nested elements.
			string value = item.Value;
			XElement xElement5 = new XElement(_instanceXName);
			xElement5.SetAttributeValue(XName.Get("Id"), num);
			xElement5.SetAttributeValue(XName.Get("Source"), XName.Get("DocumentationNode", "http://www.ni.com/SystemDesigner/Common/Decoration/SystemModel"));
			XElement xElement6 = new XElement(_symbolsXName);
			xElement6.SetAttributeValue(PathAttributeName, "[{" + DecorationSystemModelNamespaceSchema.XmlNamespace?.ToString() + "}DocumentationNode]DocumentationNode");
			xElement6.SetAttributeValue(DescriptionAttributeName, value);
			xElement6.SetAttributeValue(IsTitleVisibleAttributeName, "False");
			xElement6.SetAttributeValue(IsSubtitleVisibleAttributeName, "False");
			xElement6.SetAttributeValue(IsImageVisibleAttributeName, "False");
			xElement5.Add(xElement6);
			// AddFirst puts each new instance at the front of the mapping manager, so when there
			// are several comments the last one converted ends up first.
			xElement3.AddFirst(xElement5);
			XElement content = new XElement(_superimposeXName);
			content.SetAttributeValue(XName.Get("Source"), num);
			// The Superimpose entry's Source holds the same Id as the instance, which ties the two
			// together.
			xElement4.Add(content);
			item.Remove();
			num++;
		}
		return result;
	}
}
