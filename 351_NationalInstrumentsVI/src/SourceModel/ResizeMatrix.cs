using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using VIDfir = NationalInstruments.VI.Dfir;
using SolvaNia = NationalInstruments.DataTypes.SolvaNia;

namespace NationalInstruments.VI.SourceModel
{
	/// <summary>
	///Resize Matrix operation
	///</summary>
	public class ResizeMatrix : Node, IDfirBuilderNodeProvider
	{
		/// <summary>
		/// LabVIEW's script name for this primitive.
		/// </summary>
		private const string ElementName = "ResizeMatrix";

		/// <summary>
		/// Output first, then three inputs; the accessors and hotspots rely on index 0 being the
		/// resized matrix.
		/// </summary>
		private readonly IReadOnlyList<NodeTerminal> _terminals;

		/// <summary>
		/// Prevents a default instance of the <see cref="ResizeMatrix"/> class from being created.
		/// </summary>
		private ResizeMatrix()
		{
			// Input and output are both 2D double arrays, so this node is typed for double
			// matrices only.
			var matrixOutTerminal = new NodeTerminal(
				Direction.Output,
				SolvaNia.DoubleArray2D,
				"resized matrix");
			var numberOfColumnsTerminal = new NodeTerminal(
				Direction.Input,
				SolvaNia.Int32,
				"number of columns");
			var numberOfRowsTerminal = new NodeTerminal(
				Direction.Input,
				SolvaNia.Int32,
				"number of rows");
			var matrixInTerminal = new NodeTerminal(
				Direction.Input,
				SolvaNia.DoubleArray2D,
				"matrix");

			// Index order: 0 resized matrix, 1 number of columns, 2 number of rows, 3 matrix.
			_terminals = ReadOnlyList.Create(matrixOutTerminal,
				numberOfColumnsTerminal,
				numberOfRowsTerminal,
				matrixInTerminal);

			// Called here so the node is placed with its 30 by 30 icon before any view hint.
			SetIconViewGeometry();
		}

		/// <summary>
		/// Gets the output NodeTerminal "resized matrix".
		/// </summary>
		public NodeTerminal MatrixOutTerminal => _terminals[0];

		/// <summary>
		/// Gets the input NodeTerminal "number of columns".
		/// </summary>
		public NodeTerminal NumberOfColumnsTerminal => _terminals[1];

		/// <summary>
		/// Gets the input NodeTerminal "number of rows".
		/// </summary>
		public NodeTerminal NumberOfRowsTerminal => _terminals[2];

		/// <summary>
		/// Gets the input NodeTerminal "matrix".
		/// </summary>
		public NodeTerminal MatrixInTerminal => _terminals[3];

		/// <summary>
		/// Gets the XName used to (de)serialize the element.
		/// </summary>
		/// <value>The name of the XML element.</value>
		public override XName XmlElementName
		{
			get { return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
		}

		/// <summary>
		/// Gets our children's SourceElements.
		/// </summary>
		/// <value>Our children's SourceElements.</value>
		public override IEnumerable<Element> Components
		{
			get { return _terminals; }
		}

		/// <summary>
		/// The symbol used for property node customization.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "NodeTerminals is static and initialized already.")]
		public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<ResizeMatrix>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

		/// <summary>
		///  Create a ResizeMatrix instance.
		/// </summary>
		/// <param name="elementCreateInfo">
		/// The context of this node's creation.
		/// </param>
		/// <returns>
		/// The newly created ResizeMatrix instance.
		/// </returns>
		[XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
		public static ResizeMatrix Create(IElementCreateInfo elementCreateInfo)
		{
			var element = new ResizeMatrix();
			element.Initialize(elementCreateInfo);

			return element;
		}

		/// <summary>
		/// This method creates the block diagram layout for this node if we are adding the node to the block diagram.
		/// </summary>
		/// <param name="hints">EnsureViewHints</param>
		public override void EnsureView(EnsureViewHints hints)
		{
			// Template hints rebuild the layout for the icon or list template; bounds-only hints
			// refresh the list view outputs.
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
				// If we are just reacting to a change of one or more of our terminal's connectivity
				ArrangeListViewOutputs();
			}
		}

		/// <summary>
		/// Sets the geometric representation of a ResizeMatrix (when not expanded).
		/// </summary>
		private void SetIconViewGeometry()
		{
			// This icon is smaller than the 40 by 40 nodes, so the hotspots use x = 30 for the
			// right edge and rows at y = 5, 15, 25.
			Bounds = new SMRect(Left, Top, 30, 30);

			NodeTerminal[] terms = _terminals.OfType<NodeTerminal>().ToArray();

			// The single output is vertically centred at y = 15 of the 30-high icon.
			terms[0].Hotspot = new SMPoint(30, 15);
			// Inputs stack upward from the bottom: columns at y = 25, rows at 15, matrix at the
			// top at y = 5.
			terms[1].Hotspot = new SMPoint(0, 25);
			terms[2].Hotspot = new SMPoint(0, 15);
			terms[3].Hotspot = new SMPoint(0, 5);
		}

		/// <summary>
		/// Get the DFIR node for the given node
		/// </summary>
		/// <param name="terminalInfo">The terminal info</param>
		/// <param name="helper">An instance of <see cref="IPluginNodeDfirBuilderHelper"/></param>
		/// <returns>The DFIR node</returns>
		public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
		{
			// Ignores both arguments and always returns a new resize matrix primitive.
			return VIDfir.ResizeMatrixPrimitive.Create(null);
		}
	}
}
