using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;


#pragma warning disable 618
#pragma warning disable 1591
#pragma warning disable 0618
namespace NationalInstruments.VI.SourceModel
{
	/// <summary>
	/// Provides the element name and parsing implementation for the MatrixSize node.
	/// </summary>
	public class MatrixSize : Node, IDfirBuilderNodeProvider
	{
		/// <summary>
		/// Defines the complete name (namespace:name) of this XML entity.
		/// </summary>
		public const string ElementName = "MatrixSize";

		/// <summary>
		/// Exposes the fixed node terminals of this node as a property.
		/// </summary>
		public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<MatrixSize>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

		/// <summary>
		/// Item order sets the indices: 0 is the input matrix, and 1 and 2 are the row and column
		/// outputs.
		/// </summary>
		private readonly ThreeItemEnumerable<Element> _terminals;
		/// <summary>
		/// Protected MatrixSize constructor.
		/// </summary>
		/// <remarks>
		/// The constructor does not register terminals because in the case that the source model element is being loaded 
		/// by the document persistence engine the model data has not been correctly parsed. Registration waits until 
		/// the Init() function is called.
		/// </remarks>
		protected MatrixSize()
		{
			_terminals = new ThreeItemEnumerable<Element>
			{
				Item0 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.DoubleArray2D, @"matrix"),
				Item1 = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.Int32, @"number of rows"),
				Item2 = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.Int32, @"number of columns")
			};

			// Applies the 30 by 30 icon layout before Init.
			SetIconViewGeometry();
		}

		// This property is hooked by the persistence layers to persist the terminals.
		/// <inheritdoc />
		public override IEnumerable<Element> Components
		{
			get { return _terminals; }
		}

		/// <summary>
		/// Gets the name of the <see cref="XName"/> corresponding to the rootmost XML element in the persistence representation of the element.
		/// </summary>
		public override XName XmlElementName 
		{
			// Must match the XmlParserFactoryMethod attribute so saved nodes reload as this class.
			get { return XName.Get(MatrixSize.ElementName, "http://www.ni.com/LabVIEW.VI");}
		}

		/// <summary>
		/// Called by the document model persistence engine to create a MatrixSize instance.
		/// </summary>
		/// <param name="elementCreateInfo">Specifies information for node creation.</param>
		[XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
		public static MatrixSize Create(IElementCreateInfo elementCreateInfo)
		{
			var node = new MatrixSize();
			// Init runs after construction so persisted data is applied first.
			node.Init(elementCreateInfo);
			return node;
		}

		
		/// <inheritdoc />
		/// <summary>
		///  Ensures that the block diagram node view model's view reflects the current state of the block diagram node.
		///  The block diagram node's bounds may be set to the default bounds based on the given <paramref name="hints."/>
		/// </summary>
		/// <param name="hints">Displays which aspect of the view should be ensured.</param>
		public override void EnsureView(EnsureViewHints hints)
		{
			// A template hint rebuilds the layout; a bounds hint only moves the list-view outputs.
			if (hints.HasTemplateHint())
			{
				if (Template == ViewElementTemplate.IconView)
					SetIconViewGeometry();
				else
					ArrangeListView();
			}
			else if (hints.HasBoundsHint())
				ArrangeListViewOutputs();
		}

		// MatrixSize terminals are laid out on or just inside the edge of the icon
		private void SetIconViewGeometry()
		{
			// The icon is 30 by 30, so x 0 is the left edge and x 30 the right edge.
			Bounds = new SMRect(Left, Top, 30, 30);
			var terminals = _terminals.OfType<NodeTerminal>().ToArray();
			// The matrix enters mid-left at y 15; rows leave at y 10 and columns at y 20 on the
			// right.
			terminals[0].Hotspot = new SMPoint(0, 15);
			terminals[1].Hotspot = new SMPoint(30, 10);
			terminals[2].Hotspot = new SMPoint(30, 20);
		}

		#region IDfirBuilderNodeProvider Implementation
		public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
			// Builds the same primitive for every instance without using the terminal info.
			return MatrixSizePrimitive.Create(null);
		}
		#endregion
	}
}
#pragma warning restore 1591
#pragma warning restore 0618
#pragma warning restore 618
