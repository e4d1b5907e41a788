using System;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.DataComms.DataTypes;
using NationalInstruments.Restricted.DataComms.VI.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Direction = NationalInstruments.SourceModel.Direction;
using Node = NationalInstruments.SourceModel.Node;

namespace NationalInstruments.DataComms.VI.SourceModel
{
	/// <summary>
	/// Represents the UDP Write primitive.
	/// </summary>
	public class UdpWrite : Node, IDfirBuilderNodeProvider
	{
		public const string ElementName = "UdpWrite";

		private readonly OwnerComponentCollection _terminals;

		/// <summary>
		/// This constructor should only be called by the ClassFactoryMethod
		/// </summary>
		protected UdpWrite()
		{
			// Add order sets each terminal's Index, which GetDefaultValueForTerminal and
			// SetIconViewGeometry both use. Indices 0-1 are outputs and 2-7 are inputs.
			_terminals = new OwnerComponentCollection(this);
			_terminals.Add(new NodeTerminal(Direction.Output, PFTypes.Error, "error out"));
			_terminals.Add(new NodeTerminal(Direction.Output, TcpUdp.UdpNetworkConnectionRefnum, "connection ID out"));
			_terminals.Add(new NodeTerminal(Direction.Input, PFTypes.UInt16, "port or service name"));
			_terminals.Add(new NodeTerminal(Direction.Input, PFTypes.String, "address"));
			_terminals.Add(new NodeTerminal(Direction.Input, PFTypes.Error, "error in"));
			_terminals.Add(new NodeTerminal(Direction.Input, PFTypes.Int32, "timeout ms"));
			_terminals.Add(new NodeTerminal(Direction.Input, PFTypes.String, "data in"));
			_terminals.Add(new NodeTerminal(Direction.Input, TcpUdp.UdpNetworkConnectionRefnum, "connection ID"));
			SetIconViewGeometry();
		}

		/// <summary>
		/// Gets the component elements.
		/// </summary>
		/// <value>An enumerable collection of the component elements.</value>
		public override System.Collections.Generic.IEnumerable<Element> Components
		{
			get { return _terminals; }
		}

		/// <summary>
		/// Gets the XName of this Element.
		/// </summary>
		public override XName XmlElementName
		{
			get { return XName.Get(ElementName, NationalInstruments.Restricted.DataComms.DataTypes.DataCommsNamespaceSchema.ParsableNamespaceName); }
		}

		/// <summary>
		/// Returns the default value for the supplied Terminal, if applicable.
		/// </summary>
		/// <param name="terminal"> The terminal for which a default value is to be returned </param>
		/// <returns> The default value, or null if none exists. </returns>
		public override object GetDefaultValueForTerminal(WireableTerminal terminal)
		{
			// Index 5 is "timeout ms" in the constructor order. Every other terminal, including
			// "data in", gets the base default.
			switch (terminal.Index)
			{
				case 5: // timeout ms
					// This is milliseconds, so the default timeout is 25 seconds.
					return 25000;
				default:
					return base.GetDefaultValueForTerminal(terminal);
			}
		}

		[XmlParserFactoryMethod(ElementName, NationalInstruments.Restricted.DataComms.DataTypes.DataCommsNamespaceSchema.ParsableNamespaceName)]
		public static UdpWrite Create(IElementCreateInfo elementCreateInfo)
		{
			var udpWrite = new UdpWrite();
			udpWrite.Init(elementCreateInfo);
			return udpWrite;
		}

		/// <summary>
		/// Get the default position and bounds of the NodeTerminals when the Node is placed on the diagram.
		/// </summary>
		public override void EnsureView(EnsureViewHints hints)
		{
			// ElementInitialized takes precedence, so when both flags are set only the first
			// branch runs.
			if (hints.HasFlag(EnsureViewHints.Initialize))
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
			else if (hints.HasFlag(EnsureViewHints.DataLoaded))
			{
				// When data is loaded, only outputs are re-arranged so stored input positions
				// survive.
				ArrangeListViewOutputs();
			}
		}

		/// <summary>
		/// Sets the position and size of the icon terminals.
		/// </summary>
		private void SetIconViewGeometry()
		{
			this.Bounds = new SMRect(Left, Top, 40, 40);

			// The indices follow the Add order above. Port and address sit on the top edge (y =
			// 0), unlike the read node, which puts its port and address outputs on the bottom.
			var terms = _terminals.OfType<NodeTerminal>().ToArray();
			terms[0].Hotspot = new SMPoint(40, 35);
			terms[1].Hotspot = new SMPoint(40, 5);
			terms[2].Hotspot = new SMPoint(25, 0);
			terms[3].Hotspot = new SMPoint(15, 0);
			terms[4].Hotspot = new SMPoint(0, 35);
			terms[5].Hotspot = new SMPoint(0, 25);
			terms[6].Hotspot = new SMPoint(0, 15);
			terms[7].Hotspot = new SMPoint(0, 5);
		}

		public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
			return UdpWriteNode.Create(null);
		}

		/// <summary>
		///  Gets a string representation of what class of element this is.
		///  This is used by the user interface at times to disambiguate between different elements of the same editing kind in different collections.
		///  For example, the UI uses this to distinguish between Switch and Select when filtering and sorting the context search.
		/// </summary>
		public override string SpecificKind
		{
			// The kind string becomes "UdpWriteText" wherever the base kind contains "UdpWrite".
			get { return base.SpecificKind.Replace(ElementName, "UdpWriteText"); }
		}

		public static readonly PropertySymbol NodeTerminalsPropertySymbol =
			Node.ExposeFixedNodeTerminalsProperty<UdpWrite>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
	}
}
