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
using NationalInstruments.Restricted.DataComms.VI.CommonModel;
using NationalInstruments.Restricted.DataComms.VI.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Direction = NationalInstruments.SourceModel.Direction;
using Node = NationalInstruments.SourceModel.Node;

namespace NationalInstruments.DataComms.VI.SourceModel
{
	/// <summary>
	/// Represents the UDP Read IPv6 primitive.
	/// </summary>
	public class UdpReadIPv6Binary : Node, IDfirBuilderNodeProvider
	{
		private const string ElementName = "UdpReadIPv6Binary";

		private readonly OwnerComponentCollection _terminals;

		/// <summary>
		/// This constructor should only be called by the ClassFactoryMethod
		/// </summary>
		protected UdpReadIPv6Binary()
		{
			// The order of this list sets each terminal's Index and its position in
			// SetIconViewGeometry. Indices 0-4 are outputs and 5-8 are inputs. Reordering entries
			// means changing the default-value cases and the hotspot assignments too.
			_terminals = new OwnerComponentCollection(this)
						 {
							 new NodeTerminal(Direction.Output, PFTypes.Error, "error out"),
							 new NodeTerminal(Direction.Output, PFTypes.UInt8Array1D, "data out"),
							 new NodeTerminal(Direction.Output, TcpUdp.UdpNetworkConnectionRefnum, "connection ID out"),
							 new NodeTerminal(Direction.Output, PFTypes.UInt16, "port"),
							 new NodeTerminal(Direction.Output, PFTypes.String, "address"),
							 new NodeTerminal(Direction.Input, PFTypes.Error, "error in"),
							 new NodeTerminal(Direction.Input, PFTypes.Int32, "timeout ms"),
							 new NodeTerminal(Direction.Input, PFTypes.Int32, "max size"),
							 new NodeTerminal(Direction.Input, TcpUdp.UdpNetworkConnectionRefnum, "connection ID")
						 };
			// The icon layout is set here so a new node has bounds and hotspots before Init or any
			// EnsureView call.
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
			// The cases are indices in the constructor list: 6 is "timeout ms" and 7 is "max
			// size". Other terminals fall back to the base default.
			switch (terminal.Index)
			{
				case 6: // timeout ms
					// This is milliseconds, so the default timeout is 25 seconds.
					return 25000;
				case 7: // max size
					return 548;
				default:
					return base.GetDefaultValueForTerminal(terminal);
			}
		}

		[XmlParserFactoryMethod(ElementName, NationalInstruments.Restricted.DataComms.DataTypes.DataCommsNamespaceSchema.ParsableNamespaceName)]
		public static UdpReadIPv6Binary Create(IElementCreateInfo elementCreateInfo)
		{
			var udpReadBinary = new UdpReadIPv6Binary();
			udpReadBinary.Init(elementCreateInfo);
			return udpReadBinary;
		}

		/// <summary>
		/// Get the default position and bounds of the NodeTerminals when the Node is placed on the diagram.
		/// </summary>
		public override void EnsureView(EnsureViewHints hints)
		{
			// ElementInitialized is checked first, so when both flags are set the DataLoaded
			// branch does not run.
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
				// After loading saved data, only the outputs are re-arranged and the stored input
				// positions are kept.
				ArrangeListViewOutputs();
			}
		}

		/// <summary>
		/// Set the layout of Node terminals and node for the icon template
		/// </summary>
		private void SetIconViewGeometry()
		{
			this.Bounds = new SMRect(Left, Top, 40, 40);

			// Every component is a NodeTerminal, so the array indices match the constructor order.
			// x = 40 is the right edge (outputs), x = 0 is the left edge (inputs), and y = 40 is
			// the bottom edge, which holds port and address.
			var terms = _terminals.OfType<NodeTerminal>().ToArray();
			terms[0].Hotspot = new SMPoint(40, 35);
			terms[1].Hotspot = new SMPoint(40, 15);
			terms[2].Hotspot = new SMPoint(40, 5);
			terms[3].Hotspot = new SMPoint(25, 40);
			terms[4].Hotspot = new SMPoint(15, 40);
			terms[5].Hotspot = new SMPoint(0, 35);
			terms[6].Hotspot = new SMPoint(0, 25);
			terms[7].Hotspot = new SMPoint(0, 15);
			terms[8].Hotspot = new SMPoint(0, 5);
		}

		public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
			// AddressOutputType.String matches the String type of the "address" output terminal.
			return UdpReadBinaryNode.Create(null, terminalInfo, AddressOutputType.String);
		}

		/// <summary>
		///  Gets a string representation of what class of element this is.
		///  This is used by the user interface at times to disambiguate between different elements of the same editing kind in different collections.
		///  For example, the UI uses this to distinguish between Switch and Select when filtering and sorting the context search.
		/// </summary>
		public override string SpecificKind
		{
			// The element name inside the base kind is swapped, so "UdpReadIPv6Binary" becomes
			// "UdpReadBinaryIPv6". If the base kind lacks the element name, it is returned
			// unchanged.
			get { return base.SpecificKind.Replace(ElementName, "UdpReadBinaryIPv6"); }
		}

		public static readonly PropertySymbol NodeTerminalsPropertySymbol =
			Node.ExposeFixedNodeTerminalsProperty<UdpReadIPv6Binary>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
	}
}
