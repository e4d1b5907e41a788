using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;

namespace NationalInstruments.VI.Dfir
{
	/// <summary>
	/// Provides overloading for the Complex To Real Imaginary function with analog waveforms
	/// </summary>
	/// <remarks>
	/// This Dfir describes the decomposion, which takes an existing node within the Dfir and
	/// replaces it with an equivalent set of node and wires.
	/// </remarks>
	// !!! Must have NIAnalysisOnlyAttribute -- we are already running in the BuiltInCompileCycle.
	//     If we create another one and run it again we will end up in an infinite loop. !!!
	[NIAnalysisOnly]
	public class WaveformComplexToRealImaginaryPluginNode : PluginNode, IOverloadGroup
	{
		/// <summary>
		/// Copy constructor used by CopyNodeInto.
		/// </summary>
		private WaveformComplexToRealImaginaryPluginNode(Node parentNode, PluginNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
			: base(parentNode, nodeToCopy, nodeCopyInfo)
		{
		}

		/// <summary>
		/// Used only by Create, whose list puts the input before the x and y outputs.
		/// </summary>
		private WaveformComplexToRealImaginaryPluginNode(Node parentNode, PluginNodeTerminalInfo terminalInfos)
			: base(parentNode, terminalInfos)
		{
		}

		/// <inheritdoc />
		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			return new WaveformComplexToRealImaginaryPluginNode(newParentNode, this, copyInfo);
		}

		/// <summary>
		/// Factory method to instantiate this plugin node type.
		/// </summary>
		/// <param name="diagram">Diagram in which to instantiate the plugin node.</param>
		/// <returns>Newly created plugin node.</returns>
		public static WaveformComplexToRealImaginaryPluginNode Create(Diagram diagram)
		{
			// Create all the common data for the node in an easier to use form.
			var terminalInfos = new List<CommonPluginNodeTerminalInfo>
			{
				new CommonPluginNodeTerminalInfo()
				{
					// Placeholder input type; type propagation replaces it from the wired input.
					DataType = PFTypes.ComplexDoubleAnalogWaveform,
					Direction = Direction.Input,
					Name = "x + iy",
				},
				new CommonPluginNodeTerminalInfo()
				{
					DataType = PFTypes.DoubleAnalogWaveform,
					Direction = Direction.Output,
					Name = "x",
				},
				new CommonPluginNodeTerminalInfo()
				{
					DataType = PFTypes.DoubleAnalogWaveform,
					Direction = Direction.Output,
					Name = "y",
				},
			};

			// Terminal order here is what XPlusIYTerminal, XTerminal and YTerminal index by.
			return new WaveformComplexToRealImaginaryPluginNode(diagram, new PluginNodeTerminalInfo(terminalInfos));
		}

		/// <summary>
		/// Accessor for the X+IY terminal.
		/// </summary>
		public Terminal XPlusIYTerminal => Terminals[0];

		/// <summary>
		/// Accessor for the X terminal.
		/// </summary>
		public Terminal XTerminal => Terminals[1];

		/// <summary>
		/// Accessor for the Y terminal.
		/// </summary>
		public Terminal YTerminal => Terminals[2];

		/// <inheritdoc />
		public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
		{
			// In all scenarios, we are going to decompose in CompilationState.ExecutableDataspace.
			return DecomposeStrategy.AtDfirBuilding;
		}

		/// <inheritdoc />
		public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
		{
			// Typing matches the polar node, so real waveforms are promoted to complex and x and y
			// share one type.
			return WaveformComplexToPolarPluginNode.TypePropagationHelper((PluginNode)node);
		}

		/// <inheritdoc />
		public override Task DecomposeAsync(
			Diagram diagram,
			DecompositionTerminalAssociator terminalAssociator,
			ISemanticAnalysisTargetInfo targetInfo,
			CompileCancellationToken cancellationToken)
		{
			// Optimization: If neither output terminal is connected, skip decomposition.
			if (!XTerminal.IsConnected && !YTerminal.IsConnected)
			{
				// Nothing is scripted when neither x nor y is wired.
				return AsyncHelpers.CompletedTask;
			}

			// All type rank overloads should be the same.
			var rank = XPlusIYTerminal.DataType.GetRankIfArray();

			// The helper takes care of setting up the loops and getting the input and output terminals of the innermost loop.
			Terminal[] insideTerminals, outsideTerminal;
			// A null insideTerminals means rank 0 and no loops.
			diagram = WaveformPluginNodeHelpers.CreateNestedIndexingForLoops(diagram, rank, 1, 2, out insideTerminals, out outsideTerminal);

			var xIYPropertyNode = diagram.CreateWaveformPropertyNode(NIFieldAccessPolicies.Read);
			var xPropertyNode = diagram.CreateWaveformPropertyNode(NIFieldAccessPolicies.Write);
			var yPropertyNode = diagram.CreateWaveformPropertyNode(NIFieldAccessPolicies.Write);

			// Acts on the waveform data field; property nodes unpack and repack it.
			var complexToReIm = ComplexToReOrImPrimitive.Create(diagram);

			var inputCoercionNode = CoercionNode.Create(
				diagram,
				XPlusIYTerminal.DataType.GetElementTypeIfArray(),
				XTerminal.DataType.GetElementTypeIfArray());

			// Hook up all my wires using WiringHelper wire together.
			WiringHelpers.WireTogether(xIYPropertyNode.PropertyItems[0].Terminal, complexToReIm.XPlusIyTerminal);
			// Each output waveform's data is written from one primitive output.
			WiringHelpers.WireTogether(xPropertyNode.PropertyItems[0].Terminal, complexToReIm.XTerminal);
			WiringHelpers.WireTogether(yPropertyNode.PropertyItems[0].Terminal, complexToReIm.YTerminal);

			WiringHelpers.WireTogether(xIYPropertyNode.InstanceOutTerminal, inputCoercionNode.InputTerminal);
			WiringHelpers.WireTogether(inputCoercionNode.OutputTerminal, xPropertyNode.InstanceInTerminal);
			// The coerced instance carries the input timing into both output waveforms with the
			// real element type.
			WiringHelpers.WireTogether(inputCoercionNode.OutputTerminal, yPropertyNode.InstanceInTerminal);

			// Associate the terminals of the new decomposed node with the terminals of "this" node.
			if (insideTerminals == null)
			{
				// Scalar case: direct mapping to the property nodes.
				terminalAssociator.AssociateTerminalByName(XPlusIYTerminal.Name, xIYPropertyNode.InstanceInTerminal);
				terminalAssociator.AssociateTerminalByName(XTerminal.Name, xPropertyNode.InstanceOutTerminal);
				terminalAssociator.AssociateTerminalByName(YTerminal.Name, yPropertyNode.InstanceOutTerminal);
			}
			else
			{
				// Array case: outer terminals go to the loop tunnels, and the inner element
				// terminals are wired to the property nodes.
				terminalAssociator.AssociateTerminalByName(XPlusIYTerminal.Name, insideTerminals[0]);
				terminalAssociator.AssociateTerminalByName(XTerminal.Name, insideTerminals[1]);
				terminalAssociator.AssociateTerminalByName(YTerminal.Name, insideTerminals[2]);

				WiringHelpers.WireTogether(outsideTerminal[0], xIYPropertyNode.InstanceInTerminal);
				WiringHelpers.WireTogether(outsideTerminal[1], xPropertyNode.InstanceOutTerminal);
				WiringHelpers.WireTogether(outsideTerminal[2], yPropertyNode.InstanceOutTerminal);
			}

			return AsyncHelpers.CompletedTask;
		}

		#region IOverloadGroup Implementation
		/// <inheritdoc/>
		public string OverloadGroup => "NI:ComplexToRealImaginary";

		/// <inheritdoc/>
		public string OverloadGroupSubId => typeof(WaveformComplexToRealImaginaryPluginNode).ToString();

		/// <inheritdoc/>
		public Node OriginalNode { get; set; }

		/// <inheritdoc/>
		public SideIndex GetSideIndexFromTerminal(Terminal terminal)
		{
			// Relies on the terminal order from Create.
			return OverloadHelpers.GetSideIndexFromTerminalDefault(Terminals, terminal);
		}

		#endregion
	}
}
