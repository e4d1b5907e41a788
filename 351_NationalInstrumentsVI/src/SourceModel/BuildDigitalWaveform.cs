/*
 * Defines a diagram node that takes a digital table, a dt value, a t0 timestamp and a variant of
 * attributes, and outputs a digital waveform. Its five terminals live in an owner collection in a
 * fixed order, and the typed accessors and the icon layout both find terminals by that position.
 * If dt is left unwired it defaults to 1. Create is the XML parser entry point. For compiling, the
 * node builds a BuildWaveformNode from the terminal infos.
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
using Terminal = NationalInstruments.SourceModel.Terminal;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.VI.SourceModel
{
	public class BuildDigitalWaveform : NationalInstruments.SourceModel.Node, IDfirBuilderNodeProvider
	{
		private BuildDigitalWaveform()
		{
			// The collection is owned by this node. The order Y, dt, t0, attributes, output must
			// match the index-based accessors below and the hotspot assignments in
			// SetIconViewGeometry.
			_terminals = new OwnerComponentCollection(this)
			{
			    new NodeTerminal(Direction.Input, SolvaNia.DigitalTable, "Y"),
				new NodeTerminal(Direction.Input, SolvaNia.Double, DeltaTimeTerminalIdentifier),
				new NodeTerminal(Direction.Input, SolvaNia.Timestamp, "t0"),
				new NodeTerminal(Direction.Input, SolvaNia.Variant, "attributes"),
			    new NodeTerminal(Direction.Output, SolvaNia.DigitalWaveform, "output waveform")
			};

            SetIconViewGeometry();
		}

		private const string ElementName = "BuildDigitalWaveform";
		private readonly OwnerComponentCollection _terminals;
		/// <summary>
		/// Value returned for an unwired dt terminal. It is matched by identifier in
		/// GetDefaultValueForTerminal.
		/// </summary>
		private const double DeltaTimeDefaultValue = 1;
		private const string DeltaTimeTerminalIdentifier = "dt";
		public static readonly PropertySymbol NodeTerminalsPropertySymbol =
			ExposeFixedNodeTerminalsProperty<BuildDigitalWaveform>(
				PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

		/// <summary>
		/// Each accessor casts a fixed slot, so inserting a terminal in the constructor shifts
		/// every accessor after it.
		/// </summary>
		public NodeTerminal DigitalTableInTerminal => (NodeTerminal)_terminals[0];
		public NodeTerminal DeltaTimeTerminal => (NodeTerminal)_terminals[1];
		public NodeTerminal StartTimeTerminal => (NodeTerminal)_terminals[2];
		public NodeTerminal AttributesTerminal => (NodeTerminal)_terminals[3];
		public NodeTerminal WaveformOutTerminal => (NodeTerminal)_terminals[4];

		public override IEnumerable<Element> Components => _terminals;
		public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

		[XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
		public static BuildDigitalWaveform Create(IElementCreateInfo elementCreateInfo)
		{
            var node = new BuildDigitalWaveform();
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
				ArrangeListViewOutputs();
			}
		}

		private void SetIconViewGeometry()
		{
			const float iconWidth = 40;
			const float iconHeight = 40;

			Bounds = new SMRect(Left, Top, iconWidth, iconHeight);
			var terminals = _terminals.OfType<NodeTerminal>().ToArray();
			// The four inputs run down the left edge 10 units apart (y = 5, 15, 25, 35). The
			// output sits mid-right at (40,20).
			terminals[0].Hotspot = new SMPoint(0, 5);
			terminals[1].Hotspot = new SMPoint(0, 15);
			terminals[2].Hotspot = new SMPoint(0, 25);
			terminals[3].Hotspot = new SMPoint(0, 35);
			terminals[4].Hotspot = new SMPoint(iconWidth, 0.5F * iconHeight);
		}

		public override object GetDefaultValueForTerminal(WireableTerminal terminal)
		{
			// Matches on the terminal identifier rather than the position. Every other terminal
			// falls through to the base default.
			if(((Terminal) terminal).TerminalIdentifier == DeltaTimeTerminalIdentifier)
			{
				return DeltaTimeDefaultValue;
			}

			return base.GetDefaultValueForTerminal(terminal);
		}

		#region Dfir node creation
		NationalInstruments.Dfir.Node IDfirBuilderNodeProvider.BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
		{
			// Only the terminal infos are forwarded, and the helper is unused.
			return new Dfir.BuildWaveformNode(null, terminalInfo.TerminalInfos);
		}
		#endregion		
	}
}
