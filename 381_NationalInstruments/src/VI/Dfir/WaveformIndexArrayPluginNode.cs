using System.Threading.Tasks;

using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;

namespace NationalInstruments.VI.Dfir
{
	/// <summary>
	/// Plugin node implementation for alternate in and out versions that we need for overloading.
	/// </summary>
	internal class WaveformIndexArrayPluginNode : PluginNode, IOverloadGroup
	{
		/// <summary>
		/// Gets the <see cref="Terminal"/> for the element output.
		/// </summary>
		public Terminal ElementTerminal
		{
			get
			{
				// Terminal order is fixed by Create: 0 element out, 1 waveform in, 2 index in.
				return Terminals[0];
			}
		}

		/// <summary>
		/// Gets the <see cref="Terminal"/> for the waveform input.
		/// </summary>
		public Terminal WaveformTerminal
		{
			get
			{
				return Terminals[1];
			}
		}

		/// <summary>
		/// Gets the <see cref="Terminal"/> for the index input.
		/// </summary>
		public Terminal IndexTerminal
		{
			get
			{
				return Terminals[2];
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="WaveformIndexArrayPluginNode"/> class.
		/// </summary>
		/// <param name="parentNode">
		/// The parent node of this plugin node.
		/// </param>
		/// <param name="terminalInfo">
		/// Data definition structures of the terminals that should be built for this node.
		/// </param>
		WaveformIndexArrayPluginNode(Node parentNode, PluginNodeTerminalInfo terminalInfo) : base(parentNode, terminalInfo)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="WaveformIndexArrayPluginNode"/> class.
		/// </summary>
		/// <param name="parentNode">
		/// The parent node of this plugin node.
		/// </param>
		/// <param name="nodeToCopy">
		/// The node to copy.
		/// </param>
		/// <param name="nodeCopyInfo">
		/// Information about the specific copy operation taking place.
		/// </param>
		WaveformIndexArrayPluginNode(Node parentNode, PluginNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
		{
		}

		/// <summary>
		/// Function that creates an instance of this object.
		/// </summary>
		/// <param name="diagram">
		/// The diagram to which the node will be added.
		/// </param>
		/// <returns>
		/// A new instance of the chosen PluginNode type.
		/// </returns>
		public static WaveformIndexArrayPluginNode Create(Diagram diagram)
		{
			// Terminal order here must match the index properties above.
			PluginNodeTerminalInfo terminalInfo = new PluginNodeTerminalInfo(new[]
			{
				new CommonPluginNodeTerminalInfo
				{
					// These names are the keys used by AssociateTerminalByName during
					// decomposition, so renaming them breaks the association.
					Name = "c0out".NotLocalized(),
					Direction = Direction.Source,
					DataType = PFTypes.Double
				},
				new CommonPluginNodeTerminalInfo
				{
					Name = "array".NotLocalized(),
					Direction = Direction.Sink,
					DataType = PFTypes.DoubleAnalogWaveform
				},
				new CommonPluginNodeTerminalInfo
				{
					Name = "c0t0v".NotLocalized(),
					Direction = Direction.Sink,
					DataType = PFTypes.Int32
				}
			});

			return new WaveformIndexArrayPluginNode(diagram, terminalInfo);
		}

		/// <summary>
		/// Called when a copy of this node is required.  This is a virtual method, so if this method does not suit your needs,
		/// you may override it.  If you do override it, there are some obligations that must be met by your method:
		/// <list type="number">
		/// <item>You must use the passed in parent node, not the current parent node.</item>
		/// <item>You must copy all valid terminal data using the TerminalUserData copy constructor</item>
		/// <item>You must remap your terminal data using the <paramref name="copyInfo"/></item>
		/// <item>You must propogate your node's hasUnsupportedTypes flag</item>
		/// </list>
		/// </summary>
		/// <param name="newParentNode">
		/// The parent node for the new node.
		/// </param>
		/// <param name="copyInfo">
		/// Information about the specific copy operation taking place.
		/// </param>
		/// <returns>A copy of the node.</returns>
		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			return new WaveformIndexArrayPluginNode(newParentNode, this, copyInfo);
		}

		/// <summary>
		/// Called to perform type propagation on that a node.  This is a virtual method, so if this method does not suit your needs,
		/// you may override it.
		/// </summary>
		/// <param name="node">
		/// The node on which type propagation will be performed.
		/// </param>
		/// <param name="typePropagationAccessor">
		/// ITypePropagationAccessor interface to the compile context.
		/// </param>
		/// <param name="cancellationToken">
		/// Will have its <see cref="CompileCancellationToken.ThrowIfCancellationRequested"/> called at appropriate places to
		/// support cancellation during type propagation.  <seealso cref="CompileCancellationToken"/>.
		/// </param>
		/// <seealso cref="PluginNode.SetTerminalTypes()"/>
		public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
		{
			SemanticAnalysisTools.TestRequiredTerminalConnected(WaveformTerminal);
			SemanticAnalysisTools.PullInputType(WaveformTerminal);
			// Any non-waveform input is replaced by the double waveform so the element type can
			// still be derived.
			if (!WaveformTerminal.DataType.IsAnalogWaveform())
			{
				WaveformTerminal.DataType = PFTypes.DoubleAnalogWaveform;
			}
			// The index is always Int32, whatever is wired to it.
			IndexTerminal.DataType = PFTypes.Int32;
			// The element type follows the waveform's sample type, for example Double for a double
			// analog waveform.
			ElementTerminal.DataType = WaveformTerminal.DataType.GetAnalogWaveformSampleType();

			return AsyncHelpers.CompletedTask;
		}

		/// <summary>
		/// Returns a bitmask describing when to decompose the node. This is a virtual method, so if this method
		/// does not suit your needs, you may override it.
		/// </summary>
		/// <param name="targetInfo">Target information for which we are compiling.</param>
		public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
		{
			return DecomposeStrategy.DecomposeBeforeOptimization;
		}

		/// <summary>
		/// Called to perform decomposition on this node.  This is a virtual method, so if this method does not suit your needs,
		/// you may override it.
		/// </summary>
		/// <param name="diagram">Diagram after which the decomposed node will be added.</param>
		/// <param name="terminalAssociator">
		/// Terminal-to-terminal associator, which will take care of associating terminals
		/// from the decomposed Node with newly created Nodes during decomposition.
		/// <seealso cref="DecompositionTerminalAssociator"/>.
		/// </param>
		/// <param name="targetInfo">Target Information for which we are compiling.</param>
		/// <param name="cancellationToken">
		/// Will have its <see cref="CompileCancellationToken.ThrowIfCancellationRequested"/> called at appropriate places to
		/// support cancellation during decomposition.  <seealso cref="CompileCancellationToken"/>.
		/// </param>
		/// <returns>The decomposed node.</returns>
		/// <seealso cref="PluginNode.DecomposeWhen()"/>
		public override Task DecomposeAsync(
			Diagram diagram,
			DecompositionTerminalAssociator terminalAssociator,
			ISemanticAnalysisTargetInfo targetInfo,
			CompileCancellationToken cancellationToken)
		{
			// With no consumer of the element, nothing is built and no terminals are associated.
			if (!ElementTerminal.IsConnected)
			{
				return AsyncHelpers.CompletedTask;
			}

			// PullInstanceTypeFromConnectedTerminal lets the property node take the wired waveform
			// type instead of the declared double waveform.
			PropertyNode getDoubleArray = PropertyNode.Create(diagram, PFTypes.DoubleAnalogWaveform, false);
			getDoubleArray.PullInstanceTypeFromConnectedTerminal = true;

			// Only the Y samples are read; the element is taken from that 1D array.
			getDoubleArray.AddPropertyItem(NIFieldAccessPolicies.Read, PFTypes.DoubleArray1D, "Y");

			// A 1D array index node with one index, so index 0 and element 0 are the only
			// terminals used.
			ArrayIndexNode arrayIndex = ArrayIndexNode.Create(diagram, 1, 1);

			terminalAssociator.AssociateTerminalByName(WaveformTerminal.Name, getDoubleArray.InstanceInTerminal);
			terminalAssociator.AssociateTerminalByName(IndexTerminal.Name, arrayIndex.GetIndexTerminal(0, 0));

			WiringHelpers.WireTogether(
				getDoubleArray.PropertyItems[0].Terminal,
				arrayIndex.ArrayInTerminal,
				SourceModelIdSource.BlockDiagram);

			terminalAssociator.AssociateTerminalByName(
				ElementTerminal.Name,
				arrayIndex.GetElementTerminal(0));

			return AsyncHelpers.CompletedTask;
		}

		/// <summary>
		/// Gets the identifier for the overload group.
		/// </summary>
		public string OverloadGroup
		{
			// All members of the NI:IndexArray group are chosen among by type; this node is the
			// waveform member.
			get { return "NI:IndexArray"; }
		}

		/// <summary>
		/// Gets the identifier for the overload group member.
		/// </summary>
		public string OverloadGroupSubId
		{
			get
			{
				// The full type name keeps the sub-id unique within the group.
				return typeof(WaveformIndexArrayPluginNode).ToString();
			}
		}

		/// <summary>
		/// Gets the node this node's been copied from.
		/// </summary>
		/// <remarks>The compiler transfers this information through copies and decompositions.</remarks>
		public Node OriginalNode { get; set; }

		/// <summary>
		/// Gets the side index from the given terminal.
		/// </summary>
		/// <param name="terminal">The terminal.</param>
		/// <returns>The side index from the given terminal.</returns>
		public SideIndex GetSideIndexFromTerminal(Terminal terminal)
		{
			return OverloadHelpers.GetSideIndexFromTerminalDefault(Terminals, terminal);
		}
	}
}
