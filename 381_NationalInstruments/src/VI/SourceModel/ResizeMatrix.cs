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
	/// Provides the element name and parsing implementation for the ResizeMatrix node.
	/// </summary>
	public class ResizeMatrix : Node, IDfirBuilderNodeProvider
	{
		/// <summary>
		/// Defines the complete name (namespace:name) of this XML entity.
		/// </summary>
		public const string ElementName = "ResizeMatrix";

		/// <summary>
		/// Exposes the fixed node terminals of this node as a property.
		/// </summary>
		public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<ResizeMatrix>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

		/// <summary>
		/// The output comes first at index 0; the inputs are columns, rows and matrix at indices 1
		/// to 3.
		/// </summary>
		private readonly FourItemEnumerable<Element> _terminals;
		/// <summary>
		/// Protected ResizeMatrix constructor.
		/// </summary>
		/// <remarks>
		/// The constructor does not register terminals because in the case that the source model element is being loaded 
		/// by the document persistence engine the model data has not been correctly parsed. Registration waits until 
		/// the Init() function is called.
		/// </remarks>
		protected ResizeMatrix()
		{
			// Columns come before rows in index order, while the hotspots place rows in the middle
			// and columns lower down.
			_terminals = new FourItemEnumerable<Element>
			{
				Item0 = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.DoubleArray2D, @"resized matrix"),
				Item1 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Int32, @"number of columns"),
				Item2 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Int32, @"number of rows"),
				Item3 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.DoubleArray2D, @"matrix")
			};

			// Applies the 30 by 30 icon layout before Init runs.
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
			// Has to agree with the factory attribute on Create so saved files reload this node.
			get { return XName.Get(ResizeMatrix.ElementName, "http://www.ni.com/LabVIEW.VI");}
		}

		/// <summary>
		/// Called by the document model persistence engine to create a ResizeMatrix instance.
		/// </summary>
		/// <param name="elementCreateInfo">Specifies information for node creation.</param>
		[XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
		public static ResizeMatrix Create(IElementCreateInfo elementCreateInfo)
		{
			var node = new ResizeMatrix();
			// Init follows construction so loaded data is present before registration.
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
			// Only a template hint re-applies the icon geometry; a bounds hint re-arranges the
			// list-view outputs.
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

		// ResizeMatrix terminals are laid out on or just inside the edge of the icon
		private void SetIconViewGeometry()
		{
			// With a 30 by 30 icon, the output is on the right edge at y 15 and the inputs are on
			// the left edge at y 25, 15 and 5.
			Bounds = new SMRect(Left, Top, 30, 30);
			var terminals = _terminals.OfType<NodeTerminal>().ToArray();
			terminals[0].Hotspot = new SMPoint(30, 15);
			terminals[1].Hotspot = new SMPoint(0, 25);
			terminals[2].Hotspot = new SMPoint(0, 15);
			terminals[3].Hotspot = new SMPoint(0, 5);
		}

		#region IDfirBuilderNodeProvider Implementation
		public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
			// Terminal info and helper are unused, so every instance builds the same primitive.
			return ResizeMatrixPrimitive.Create(null);
		}
		#endregion
	}
}
#pragma warning restore 1591
#pragma warning restore 0618
#pragma warning restore 618
