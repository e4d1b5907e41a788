using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;
using NationalInstruments;
using Node = NationalInstruments.SourceModel.Node;

namespace NationalInstruments.VI.SourceModel
{
	/// <summary>
	/// The PathToString Node.
	/// </summary>
	public class PathToString : Node, IDfirBuilderNodeProvider
	{
		private const string ElementName = "PathToString";
		private const string ParsableNamespaceName = "http://www.ni.com/LabVIEW.VI";

		private readonly IReadOnlyList<NodeTerminal> _terminals;

		private PathToString()
		{
			// Terminal index 0 is the string output and index 1 is the path input, which the
			// properties and the icon hotspots rely on.
			var stringOutTerminal = new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, SolvaNia.String, "string");
			var pathInTerminal = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, SolvaNia.Path, "path");

			// Keep the order since the enumeration of terminals is the order the arguments will be presented
			// to the block or function.
			_terminals = ReadOnlyList.Create(
				stringOutTerminal,
				pathInTerminal);

			// Icon geometry is set at construction, so the node has valid bounds and hotspots
			// before Initialize runs.
			SetIconViewGeometry();
		}

		#region Public Properties

		/// <summary>
		/// The string output terminal, for the output string.
		/// </summary>
		public NodeTerminal StringOutTerminal => _terminals[0];

		/// <summary>
		/// The path input terminal, for the path to be converted into a string.
		/// </summary>
		public NodeTerminal PathInTerminal => _terminals[1];

		/// <summary>
		/// The NodeTerminalsPropertySymbol. This is need to support serialization
		/// of the Node and other features like navigation and navigation sources.
		/// </summary>
		public static readonly PropertySymbol NodeTerminalsPropertySymbol =
			Node.ExposeFixedNodeTerminalsProperty<PathToString>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

		#endregion

		#region Element Overrides

		/// <inheritdoc/>
		public override IEnumerable<Element> Components => _terminals;

		/// <inheritdoc/>
		public override XName XmlElementName => XName.Get(ElementName, ParsableNamespaceName);

		#endregion

		#region Node Overrides
		/// <inheritdoc/>
		[XmlParserFactoryMethod(ElementName, ParsableNamespaceName)]
		public static PathToString Create(IElementCreateInfo elementCreateInfo)
		{
			// The parser creates the node through this method; Initialize applies the create info
			// after the terminals exist.
			var node = new PathToString();
			node.Initialize(elementCreateInfo);
			return node;
		}
    
		/// <inheritdoc/>
		public override void EnsureView(EnsureViewHints hints)
		{
			// A template change rebuilds the whole view. A plain bounds change only rearranges the
			// list-view outputs.
			if (hints.HasTemplateHint())
			{
				switch (Template)
				{
					case ViewElementTemplate.Icon:
						SetIconViewGeometry();
						break;
					default:
						ArrangeListView();
						break;
				}
			}
			else if (hints.HasBoundsHint())
			{
				ArrangeListViewOutputs();
			}
		}

		#endregion

		private void SetIconViewGeometry()
		{
			// The icon is 30 by 30 at the current position.
			Bounds = new SMRect(Left, Top, 30, 30);

			var terminalArray = _terminals.OfType<NodeTerminal>().ToArray();
			// The output hotspot sits at the middle of the right edge and the input at the middle
			// of the left edge.
			terminalArray[0].Hotspot = new SMPoint(30, Bounds.Height * 0.5f);
			terminalArray[1].Hotspot = new SMPoint(0, Bounds.Height * 0.5f);
		}

		#region DFIR Generation

		/// <summary>
		/// Here we build the Dfir node.
		/// </summary>
		/// <param name="terminalInfo">Describes Hardware IO locations.</param>
		/// <param name="helper">provides Primitives that aren't easily expressed with regular functions or blocks.</param>
		/// <returns></returns>
		public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
		{
			// Primitives are how Manual Code Generators generate diagrams. The diagrams are called DFIR (Data Flow Intermediate Representation),
			// and sometimes aren't expressible in regular VI code. 
			// The Primitive represents the Simulation functionality from the PIL Node Prototype.

			return PathToStringPrimitive.Create(null);
		}

		#endregion
	}

	/// <summary>
	/// The PathToArrayOfStrings Node.
	/// </summary>
	public class PathToArrayOfStrings : Node, IDfirBuilderNodeProvider
	{
		private const string ElementName = "PathToArrayOfStrings";
		private const string ParsableNamespaceName = "http://www.ni.com/LabVIEW.VI";

		private readonly IReadOnlyList<NodeTerminal> _terminals;

		private PathToArrayOfStrings()
		{
			// Index order is path input, relative output, then array output. The properties below
			// depend on this order.
			var pathInTerminal = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, SolvaNia.Path, "path");
			var relativeInTerminal = new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, SolvaNia.Boolean, "relative");
			var arrayOutTerminal = new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, SolvaNia.StringArray1D, "array of strings");

			// Keep the order since the enumeration of terminals is the order the arguments will be presented
			// to the block or function.
			_terminals = ReadOnlyList.Create(
				pathInTerminal,
				relativeInTerminal,
				arrayOutTerminal);

			// Icon geometry is set at construction, so the hotspots exist before Initialize runs.
			SetIconViewGeometry();
		}

		#region Public Properties

		/// <summary>
		/// The path input terminal, used to input the path.
		/// </summary>
		public NodeTerminal PathInTerminal => _terminals[0];

		/// <summary>
		/// The is relative terminal for output which returns true if the path is relative in the string array.
		/// </summary>
		public NodeTerminal IsRelativeTerminal => _terminals[1];

		/// <summary>
		/// The Array Out output terminal for the returned string array.
		/// </summary>
		public NodeTerminal ArrayOutTerminal => _terminals[2];

		#endregion

		#region Element Overrides

		/// <inheritdoc/>
		public override IEnumerable<Element> Components => _terminals;

		/// <inheritdoc/>
		public override XName XmlElementName => XName.Get(ElementName, ParsableNamespaceName);

		#endregion

		#region Public Properties

		/// <summary>
		/// The NodeTerminalsPropertySymbol. This is need to support serialization
		/// of the Node and other features like navigation and navigation sources.
		/// </summary>
		public static readonly PropertySymbol NodeTerminalsPropertySymbol =
			Node.ExposeFixedNodeTerminalsProperty<PathToArrayOfStrings>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

		#endregion

		#region Node Overrides

		/// <inheritdoc/>
		[XmlParserFactoryMethod(ElementName, ParsableNamespaceName)]
		public static PathToArrayOfStrings Create(IElementCreateInfo elementCreateInfo)
		{
			// Initialize runs after construction so the create info is applied to a node whose
			// terminals already exist.
			var node = new PathToArrayOfStrings();
			node.Initialize(elementCreateInfo);
			return node;
		}

		/// <inheritdoc/>
		public override void EnsureView(EnsureViewHints hints)
		{
			// A template change rebuilds the whole view. A plain bounds change only rearranges the
			// list-view outputs.
			if (hints.HasTemplateHint())
			{
				switch (Template)
				{
					case ViewElementTemplate.Icon:
						SetIconViewGeometry();
						break;
					default:
						ArrangeListView();
						break;
				}
			}
			else if (hints.HasBoundsHint())
			{
				ArrangeListViewOutputs();
			}
		}

		private void SetIconViewGeometry()
		{
			Bounds = new SMRect(Left, Top, 30, 30);

			var terminalArray = _terminals.OfType<NodeTerminal>().ToArray();
			// The path enters at the middle of the left edge, the relative flag leaves at the
			// middle of the top edge, and the array leaves at the middle of the right edge at x
			// 30.
			terminalArray[0].Hotspot = new SMPoint(0, Bounds.Height * 0.5f);
			terminalArray[1].Hotspot = new SMPoint(Bounds.Width * 0.5f, 0);
			terminalArray[2].Hotspot = new SMPoint(30, Bounds.Height * 0.5f);
		}

		#endregion

		#region DFIR Generation

		/// <summary>
		/// Here we build the Dfir node.
		/// </summary>
		/// <param name="terminalInfo">Describes Hardware IO locations.</param>
		/// <param name="helper">provides Primitives that aren't easily expressed with regular functions or blocks.</param>
		/// <returns></returns>
		public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
		{
			// Primitives are how Manual Code Generators generate diagrams. The diagrams are called DFIR (Data Flow Intermediate Representation),
			// and sometimes aren't expressible in regular VI code. 
			// The Primitive represents the Simulation functionality from the PIL Node Prototype.
			return PathToArrayOfStringsPrimitive.Create(null);
		}

		#endregion
	}

	/// <summary>
	/// The PathType Node.
	/// </summary>
	public class PathType : Node, IDfirBuilderNodeProvider
	{
		private const string ElementName = "PathType";
		private const string ParsableNamespaceName = "http://www.ni.com/LabVIEW.VI";

		private readonly IReadOnlyList<NodeTerminal> _terminals;

		private PathType()
		{
			// Index 0 is the type output and index 1 is the path input, the same layout as
			// PathToString.
			var typeOutTerminal = new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, PFTypes.PathTypeEnum, "type");
			var pathInTerminal = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, SolvaNia.Path, "path");

			// Keep the order since the enumeration of terminals is the order the arguments will be presented
			// to the block or function.
			_terminals = ReadOnlyList.Create(
				typeOutTerminal,
				pathInTerminal);

			// Icon geometry is set at construction, so the hotspots exist before Initialize runs.
			SetIconViewGeometry();
		}

		#region Public Properties

		/// <summary>
		/// The output terminal for the path type.
		/// </summary>
		public NodeTerminal OutputTerminal => _terminals[0];

		/// <summary>
		/// The input terminal for the path to be analyzed.
		/// </summary>
		public NodeTerminal InputTerminal => _terminals[1];

		#endregion

		#region  Element Overrides

		/// <inheritdoc/>
		public override IEnumerable<Element> Components => _terminals;

		/// <inheritdoc/>
		public override XName XmlElementName => XName.Get(ElementName, ParsableNamespaceName);

		#endregion

		#region Node Overrides

		/// <inheritdoc/>
		[XmlParserFactoryMethod(ElementName, ParsableNamespaceName)]
		public static PathType Create(IElementCreateInfo elementCreateInfo)
		{
			// Initialize runs after construction so the create info is applied to a node whose
			// terminals already exist.
			var node = new PathType();
			node.Initialize(elementCreateInfo);
			return node;
		}

		/// <inheritdoc/>
		public override void EnsureView(EnsureViewHints hints)
		{
			// A template change rebuilds the whole view. A plain bounds change only rearranges the
			// list-view outputs.
			if (hints.HasTemplateHint())
			{
				switch (Template)
				{
					case ViewElementTemplate.Icon:
						SetIconViewGeometry();
						break;
					default:
						ArrangeListView();
						break;
				}
			}
			else if (hints.HasBoundsHint())
			{
				ArrangeListViewOutputs();
			}
		}

		private void SetIconViewGeometry()
		{
			Bounds = new SMRect(Left, Top, 30, 30);

			var terminalArray = _terminals.OfType<NodeTerminal>().ToArray();
			// The type output sits at the middle of the right edge at x 30, and the path input at
			// the middle of the left edge.
			terminalArray[0].Hotspot = new SMPoint(30, Bounds.Height * 0.5f);
			terminalArray[1].Hotspot = new SMPoint(0, Bounds.Height * 0.5f);
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// The NodeTerminalsPropertySymbol. This is need to support serialization
		/// of the Node and other features like navigation and navigation sources.
		/// </summary>
		public static readonly PropertySymbol NodeTerminalsPropertySymbol =
			Node.ExposeFixedNodeTerminalsProperty<PathType>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

		#endregion

		#region DFIR Generation

		/// <summary>
		/// Here we build the Dfir node.
		/// </summary>
		/// <param name="terminalInfo">Describes Hardware IO locations.</param>
		/// <param name="helper">provides Primitives that aren't easily expressed with regular functions or blocks.</param>
		/// <returns></returns>
		public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
		{
			// Primitives are how Manual Code Generators generate diagrams. The diagrams are called DFIR (Data Flow Intermediate Representation),
			// and sometimes aren't expressible in regular VI code. 
			// The Primitive represents the Simulation functionality from the PIL Node Prototype.
			return PathTypePrimitive.Create(null);
		}

		#endregion
	}
}
