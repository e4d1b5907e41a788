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
using NationalInstruments.VI.DataTypes;
using VIDfir = NationalInstruments.VI.Dfir;

namespace NationalInstruments.VI.SourceModel
{
	/// <summary>
	/// Command the VI to release the queue named by <paramref rel="reference"/>.
	/// </summary>
	public class ReleaseQueue : Node, IDfirBuilderNodeProvider
	{
		/// <summary>
		/// LabVIEW's script name for this primitive.
		/// </summary>
		private const string ElementName = "ReleaseQueue";
		/// <summary>
		/// Same fixed six-slot order as the notifier release: reference, force destroy, error in,
		/// name, remaining elements, error out. Properties and hotspots index into it directly.
		/// </summary>
		private readonly IReadOnlyList<NodeTerminal> _terminals;

		/// <summary>
		/// Prevents a default instance of the <see cref="ReleaseQueue"/> class from being created.
		/// </summary>
		private ReleaseQueue()
		{
			// Typed as a void queue so any queue reference can be wired without matching its
			// element type.
			var queueTerminal = new NodeTerminal(
				Direction.Input,
				VITypes.VoidQueue,
				"queue") { };
			var forceDestroyTerminal = new NodeTerminal(
				Direction.Input,
				SolvaNia.Boolean, "force destroy");
			var errorInTerminal = new NodeTerminal(
				Direction.Input,
				SolvaNia.Error,
				"error in") { };
			var queueNameTerminal = new NodeTerminal(
				Direction.Output,
				SolvaNia.String,
				"queue name");
			// Declared as void; the remaining elements output carries no concrete element type
			// here.
			var valuesTerminal = new NodeTerminal(
				Direction.Output,
				SolvaNia.Void,
				"remaining elements");
			var errorOutTerminal = new NodeTerminal(
				Direction.Output,
				SolvaNia.Error,
				"error out");

			// Indexes 0 to 2 are inputs and 3 to 5 are outputs; ValuesOutTerminal depends on
			// remaining elements staying at index 4.
			_terminals = ReadOnlyList.Create(queueTerminal,
				forceDestroyTerminal,
				errorInTerminal,
				queueNameTerminal,
				valuesTerminal,
				errorOutTerminal);

			// Set here so the node has icon geometry before the first EnsureView call.
			SetIconViewGeometry();
		}

		/// <summary>
		/// Gets the input NodeTerminal that receives queue references.
		/// </summary>
		public NodeTerminal ReferenceInTerminal => _terminals[0];

		/// <summary>
		/// Gets the input NodeTerminal to ForceDestroy Flag.
		/// </summary>
		public NodeTerminal ForceDestroyTerminal => _terminals[1];

		/// <summary>
		/// Gets the input NodeTerminal that receives errors.
		/// </summary>
		public NodeTerminal ErrorInTerminal => _terminals[2];

		/// <summary>
		/// Gets the output NodeTerminal that returns the name of the queue.
		/// </summary>
		public NodeTerminal NameTerminal => _terminals[3];

		/// <summary>
		/// Gets the output NodeTerminal that returns the remaining elements in the queue,
		/// after releasing it.
		/// </summary>
		public NodeTerminal ValuesOutTerminal => _terminals[4];

		/// <summary>
		/// Gets the output NodeTerminal that returns errors to the error-out of the VI instance.
		/// </summary>
		public NodeTerminal ErrorOutTerminal => _terminals[5];

		/// <summary>
		/// Gets our children's SourceElements.
		/// </summary>
		/// <value>Our children's SourceElements.</value>
		public override IEnumerable<Element> Components => _terminals;

		/// <summary>
		/// Gets the XName used to (de)serialize the element.
		/// </summary>
		/// <value>The name of the XML element.</value>
		public override XName XmlElementName =>
			XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

		/// <summary>
		/// The symbol used for property node customization.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "NodeTerminals is static and initialized already.")]
		public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<ReleaseQueue>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

		/// <summary>
		///  Create a ReleaseQueue instance.
		/// </summary>
		/// <param name="elementCreateInfo">
		/// The context of this node's creation.
		/// </param>
		/// <returns>
		/// The newly created ReleaseQueue instance.
		/// </returns>
		[XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
		public static ReleaseQueue Create(IElementCreateInfo elementCreateInfo)
		{
			ReleaseQueue element = new ReleaseQueue();
			element.Initialize(elementCreateInfo);

			return element;
		}

		/// <summary>
		/// This method creates the block diagram layout for this node if we are adding the node to the block diagram.
		/// </summary>
		/// <param name="hints">EnsureViewHints</param>
		public override void EnsureView(EnsureViewHints hints)
		{
			// Template hints re-lay out fully for the icon or list view; bounds hints only refresh
			// the list view outputs.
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
		/// Sets the geometric representation of a ReleaseQueue node (when not expanded).
		/// </summary>
		private void SetIconViewGeometry()
		{
			// A 40 by 40 icon with inputs on the left at x = 0 and outputs on the right at x = 40,
			// both lined up on rows y = 5, 15, 25, 35.
			Bounds = new SMRect(Left, Top, 40, 40);

			NodeTerminal[] terms = _terminals.OfType<NodeTerminal>().ToArray();

			// Error in and error out both sit at y = 35, so the error wires pass straight through
			// the bottom row.
			terms[0].Hotspot = new SMPoint(0, 5);
			terms[1].Hotspot = new SMPoint(0, 25);
			terms[2].Hotspot = new SMPoint(0, 35);
			terms[3].Hotspot = new SMPoint(40, 5);
			terms[4].Hotspot = new SMPoint(40, 15);
			terms[5].Hotspot = new SMPoint(40, 35);
		}

		/// <summary>
		/// Get the DFIR node for the given node
		/// </summary>
		/// <param name="terminalInfo">The terminal info</param>
		/// <param name="helper">An instance of <see cref="IPluginNodeDfirBuilderHelper"/></param>
		/// <returns>The DFIR node</returns>
		public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
		{
			return VIDfir.ReleaseQueuePrimitive.Create(null);
		}
	}
}
