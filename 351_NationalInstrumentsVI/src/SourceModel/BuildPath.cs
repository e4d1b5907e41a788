/*
 * Defines a diagram node with two inputs, a base path and a name or relative path string, and one
 * path output. Its three terminals are created once, in a fixed order that starts with the output.
 * The typed accessors and the icon layout find them by that position. Create is the XML parser
 * entry point. EnsureView switches between icon and list layout, and compiling produces a
 * BuildPathPrimitive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;
using NationalInstruments.Restricted;
using System.Xml.Linq;
using System.IO;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.VI.SourceModel
{
	public class BuildPath : NationalInstruments.SourceModel.Node, IDfirBuilderNodeProvider
	{
		private BuildPath()
		{
			var pathOutTerminal = new NodeTerminal(Direction.Output, SolvaNia.Path,  "appended path");
			var nameTerminal = new NodeTerminal(Direction.Input, SolvaNia.String, "name or relative path");
			var pathInTerminal = new NodeTerminal(Direction.Input, SolvaNia.Path, "base path");

			// The output comes first here, unlike the input-first order of similar nodes.
			// PathOutTerminal, NameTerminal, PathInTerminal and the hotspot indices all depend on
			// this order.
			_terminals = ReadOnlyList.Create(pathOutTerminal, nameTerminal, pathInTerminal);

			// Gives the new node its 30x30 icon geometry before Initialize runs.
			SetIconViewGeometry();
		}

		private const string ElementName = "BuildPath";
		private readonly IReadOnlyList<NodeTerminal> _terminals;

		public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<BuildPath>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

		public NodeTerminal PathOutTerminal => _terminals[0];
		public NodeTerminal NameTerminal => _terminals[1];
		public NodeTerminal PathInTerminal => _terminals[2];

		public override IEnumerable<Element> Components => _terminals;
		public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

		[XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
		public static BuildPath Create(IElementCreateInfo elementCreateInfo)
		{
			var node = new BuildPath();
			node.Initialize(elementCreateInfo);
			return node;
		}

		public override void EnsureView(EnsureViewHints hints)
		{
			if (hints.HasTemplateHint())
			{
				if (Template == ViewElementTemplate.Icon)
				{
					SetIconViewGeometry();
				}
				else
				{
					ArrangeListView();
				}
			}
			else if (hints.HasBoundsHint())
			{
				// A bounds-only hint rearranges just the list-view outputs.
				ArrangeListViewOutputs();
			}
		}

		private void SetIconViewGeometry()
		{
			const float iconWidth = 30;
			const float iconHeight = 30;

			Bounds = new SMRect(Left, Top, iconWidth, iconHeight);
			var terminals = _terminals.OfType<NodeTerminal>().ToArray();
			// On the 30x30 icon the output is at the top right (30,5), the base path is at the top
			// left (0,5), and the name is lower on the left at (0,20).
			terminals[0].Hotspot = new SMPoint(iconWidth, 5);
			terminals[1].Hotspot = new SMPoint(0, 20);
			terminals[2].Hotspot = new SMPoint(0, 5);
		}

		#region Dfir node creation
		public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
		{
			// Neither the terminal infos nor the helper is used. The primitive is created with a
			// null argument.
			return BuildPathPrimitive.Create(null);
		}
		#endregion		
	}
}
