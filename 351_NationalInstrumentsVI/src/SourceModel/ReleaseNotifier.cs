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
	/// Command the VI to release the notifier named by <paramref rel="reference"/>.
	/// </summary>
	public class ReleaseNotifier : Node, IDfirBuilderNodeProvider
	{
		/// <summary>
		/// LabVIEW's script name for this primitive.
		/// </summary>
		private const string ElementName = "ReleaseNotifier";
		/// <summary>
		/// Holds the six terminals in a fixed order; the public terminal properties, the hotspot
		/// assignments and the force-destroy default all read by position, so reordering this list
		/// changes every one of them.
		/// </summary>
		private readonly IReadOnlyList<NodeTerminal> _terminals;

		/// <summary>
		/// The Force destroy override string.
		/// </summary>
		private const string ForceDestroyOverrideString = "force destroy";

		/// <summary>
		/// The Error in override string
		/// </summary>
		private const string ErrorInOverrideString = "error in";

		/// <summary>
		/// Prevents a default instance of the <see cref="ReleaseNotifier"/> class from being created.
		/// </summary>
		private ReleaseNotifier()
		{
			// The notifier input is typed as a void notifier, so any notifier reference can be
			// wired regardless of its element type.
			var notifierTerminal = new NodeTerminal(
				Direction.Input,
				VITypes.VoidNotifier,
				"notifier") { };
			var forceDestroyTerminal = new NodeTerminal(
				Direction.Input,
				SolvaNia.Boolean, "force destroy");
			var errorInTerminal = new NodeTerminal(
				Direction.Input,
				SolvaNia.Error,
				"error in (no error)") { };
			var nameTerminal = new NodeTerminal(
				Direction.Output,
				SolvaNia.String,
				"notifier name");
			var valueOutTerminal = new NodeTerminal(
				Direction.Output,
				SolvaNia.String,
				"last notification");
			var errorOutTerminal = new NodeTerminal(
				Direction.Output,
				SolvaNia.Error,
				"error out");

			// Order here is the index contract: 0 notifier, 1 force destroy, 2 error in, 3 name, 4
			// last notification, 5 error out. Inputs come first, then outputs.
			_terminals = ReadOnlyList.Create(notifierTerminal,
				forceDestroyTerminal,
				errorInTerminal,
				nameTerminal,
				valueOutTerminal,
				errorOutTerminal);

			// Geometry is set during construction so a freshly created node already has icon
			// bounds and hotspots before any view hint arrives.
			SetIconViewGeometry();
		}

		/// <summary>
		/// Gets the input NodeTerminal that receives notifiers.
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
		/// Gets the output NodeTerminal that returns the name of the notifier.
		/// </summary>
		public NodeTerminal NameTerminal => _terminals[3];

		/// <summary>
		/// Gets the output NodeTerminal that returns the data associated with the notifier.
		/// </summary>
		public NodeTerminal ValueOutTerminal => _terminals[4];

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
		public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<ReleaseNotifier>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

		/// <summary>
		/// Get the default value to be associated with a terminal when this node is placed on the front panel.
		/// </summary>
		/// <param name="terminal">The terminal to get the default value for</param>
		/// <returns>The default value for this terminal</returns>
		public override object GetDefaultValueForTerminal(WireableTerminal terminal)
		{
			//Ask for default value for Force Destroy.
			if (terminal.Index == 1)
			{
				// Initial value - Force Destroy: False
				return false;
			}
			else
			{
				// Every terminal other than index 1 gets the base default; only force destroy is
				// given an explicit false.
				return base.GetDefaultValueForTerminal(terminal);
			}
		}

		/// <summary>
		///  Create a ReleaseNotifier instance.
		/// </summary>
		/// <param name="elementCreateInfo">
		/// The context of this node's creation.
		/// </param>
		/// <returns>
		/// The newly created ReleaseNotifier instance.
		/// </returns>
		[XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
		public static ReleaseNotifier Create(IElementCreateInfo elementCreateInfo)
		{
			ReleaseNotifier element = new ReleaseNotifier();
			element.Initialize(elementCreateInfo);

			return element;
		}

		/// <summary>
		/// This method creates the block diagram layout for this node if we are adding the node to the block diagram.
		/// </summary>
		/// <param name="hints">EnsureViewHints</param>
		public override void EnsureView(EnsureViewHints hints)
		{
			// A template change rebuilds the whole layout for the chosen template; a bounds-only
			// change just rearranges the list view outputs.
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
		/// Sets the geometric representation of a ReleaseNotifier node (when not expanded).
		/// </summary>
		private void SetIconViewGeometry()
		{
			// Icon is 40 by 40; inputs sit on the left edge (x = 0) and outputs on the right edge
			// (x = 40).
			Bounds = new SMRect(Left, Top, 40, 40);

			NodeTerminal[] terms = _terminals.OfType<NodeTerminal>().ToArray();

			// Rows are 10 apart at y = 5, 15, 25, 35; error in and error out share the bottom row
			// at y = 35, while force destroy takes y = 25, leaving y = 15 empty on the input side.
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
			return VIDfir.ReleaseNotifierPrimitive.Create(null);
		}

		/// <summary>
		/// Gets the specific kind for the given terminal.
		/// This implementation overrides the default behavior to distinguish the overridden terminals 'force destroy' and 'error in'
		/// from the generated terminals
		/// </summary>
		/// <param name="terminal">The terminal</param>
		/// <returns>The specific kind of the node</returns>
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "OverrideSpecificTerminalsId validates the parameter")]
		public override string TerminalSpecificKind(Terminal terminal)
		{
			// The two arrays are matched by position: force destroy maps to SpecificKind plus
			// ".force destroy" and error in maps to SpecificKind plus ".error in"; every other
			// terminal falls back to the base kind.
			var overrideTerminals = new[] { ForceDestroyTerminal, ErrorInTerminal };
			var specificOverrideTerminals = new[] { this.SpecificKind + "." + ForceDestroyOverrideString, this.SpecificKind + "." + ErrorInOverrideString };
			return OverrideTerminalId.OverrideSpecificTerminalsId(terminal, overrideTerminals, specificOverrideTerminals, base.TerminalSpecificKind);
		}
	}
}
