using System.Collections.Generic;
using System.Linq;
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
	/// Provides overloading of complex number functions for all analog waveform types.
	/// </summary>
	// !!! Must have NIAnalysisOnlyAttribute -- we are already running in the BuiltInCompileCycle.
	//     If we create another one and run it again we will end up in an infinite loop. !!!
	[NIAnalysisOnly]
	public class WaveformComplexToPolarPluginNode : PluginNode, IOverloadGroup
	{
		/// <summary>
		/// Terminal ID for the complex input terminal.
		/// </summary>
		public const string ComplexTerminalId = "z";

		/// <summary>
		/// Copy constructor used by CopyNodeInto; terminals and their types come from the node
		/// being copied.
		/// </summary>
		private WaveformComplexToPolarPluginNode(Node parentNode, PluginNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
			: base(parentNode, nodeToCopy, nodeCopyInfo)
		{
		}

		/// <summary>
		/// Used only by Create, which supplies the input terminal first and the two outputs after
		/// it, the order the terminal accessors index by.
		/// </summary>
		private WaveformComplexToPolarPluginNode(Node parentNode, PluginNodeTerminalInfo terminalInfos)
			: base(parentNode, terminalInfos)
		{
		}

		/// <inheritdoc />
		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			return new WaveformComplexToPolarPluginNode(newParentNode, this, copyInfo);
		}

		/// <summary>
		/// Factory method to instantiate this plugin node type.
		/// </summary>
		/// <param name="diagram">Diagram in which to instantiate the plugin node.</param>
		/// <returns>Newly created plugin node.</returns>
		public static WaveformComplexToPolarPluginNode Create(Diagram diagram)
		{
			// Create all the common data for the node in an easier to use form.
			var terminalInfos = new List<CommonPluginNodeTerminalInfo>
			{
				new CommonPluginNodeTerminalInfo()
				{
					// Default input type; type propagation replaces it with the wired type, so
					// this only matters before anything is connected.
					DataType = PFTypes.ComplexDoubleAnalogWaveform,
					Direction = Direction.Input,
					Name = ComplexTerminalId,
				},
				new CommonPluginNodeTerminalInfo()
				{
					DataType = PFTypes.DoubleAnalogWaveform,
					Direction = Direction.Output,
					Name = "r",
				},
				new CommonPluginNodeTerminalInfo()
				{
					DataType = PFTypes.DoubleAnalogWaveform,
					Direction = Direction.Output,
					Name = "theta",
				},
			};

			// The terminal order here fixes Terminals[0], [1] and [2] for the accessors below;
			// reordering the list would swap them.
			return new WaveformComplexToPolarPluginNode(diagram, new PluginNodeTerminalInfo(terminalInfos));
		}

		/// <summary>
		/// Accessor for the R*EToTheITimesTheta terminal.
		/// </summary>
		public Terminal RTimesEToTheITimesThetaTerminal => Terminals[0];

		/// <summary>
		/// Accessor for the R terminal.
		/// </summary>
		public Terminal RTerminal => Terminals[1];

		/// <summary>
		/// Accessor for the Theta terminal.
		/// </summary>
		public Terminal ThetaTerminal => Terminals[2];

		/// <inheritdoc />
		public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
		{
			// In all scenarios, we are going to decompose in CompilationState.ExecutableDataspace.
			return DecomposeStrategy.AtDfirBuilding;
		}

		/// <inheritdoc />
		public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
		{
			// Shared with WaveformComplexToRealImaginaryPluginNode, which has the same one-input,
			// two-output shape.
			return TypePropagationHelper((PluginNode)node);
		}

		/// <summary>
		/// Types a node with one input and two outputs of the same type. Input must be wired; array
		/// inputs keep their array shape on the outputs.
		/// </summary>
		internal static Task TypePropagationHelper(PluginNode node)
		{
			// Get the input terminal. Let the base PluginNode throw an exception if it isn't connected.
			var inputTerminal = node.InputTerminals[0];
			// This call comes before PullInputTypes, so an unwired input is reported before any
			// type is read from it.
			SemanticAnalysisTools.TestRequiredTerminalConnected(inputTerminal);

			// Propagate the input terminal type.
			SemanticAnalysisTools.PullInputTypes(node);

			// Pick the output type.
			ValriTor outputType;

			// Arrays are unwrapped so the element decides the overload; an array of complex double
			// waveforms yields arrays of double waveforms.
			var inputType = inputTerminal.DataType.GetElementTypeIfArray();
			if (!inputType.IsAnalogWaveform())
			{
				// If the input type is not an analog waveform, this node is not valid.
				// We will default to sniiping polar coordinates from a double waveform
				// instead of a complex double waveform.
				node.SetTerminalTypes();
				// On a non-waveform input, the terminals fall back to their default types and no
				// output type is picked, so the outputs are never set from an invalid input.
				return AsyncHelpers.CompletedTask;
			}
			else if (inputType.IsComplexDoubleAnalogWaveform())
			{
				// Complex input is read as is; only the precision carries to the real-valued
				// outputs.
				outputType = PFTypes.DoubleAnalogWaveform;
			}
			else if (inputType.IsComplexSingleAnalogWaveform())
			{
				outputType = PFTypes.SingleAnalogWaveform;
			}
			else if (inputType.IsSingleAnalogWaveform())
			{
				outputType = PFTypes.SingleAnalogWaveform;
				// A real single waveform is retyped as complex single at the terminal so the
				// decomposed primitive always receives complex data.
				inputTerminal.DataType = PFTypes.ComplexSingleAnalogWaveform.MakeArrayUsingEphemeralFromTemplate(inputTerminal.DataType);
			}
			else
			{
				outputType = PFTypes.DoubleAnalogWaveform;
				// Any other real waveform, including integer ones, is widened to complex double,
				// so both outputs are double waveforms.
				inputTerminal.DataType = PFTypes.ComplexDoubleAnalogWaveform.MakeArrayUsingEphemeralFromTemplate(inputTerminal.DataType);
			}

			// Set the output terminal types.
			node.OutputTerminals[0].DataType = outputType.MakeArrayUsingEphemeralFromTemplate(inputTerminal.DataType);
			// Both outputs share one type, which must agree with the element coercion built in
			// DecomposeAsync.
			node.OutputTerminals[1].DataType = node.OutputTerminals[0].DataType;

			return AsyncHelpers.CompletedTask;
		}

		/// <inheritdoc />
		public override Task DecomposeAsync(
			Diagram diagram,
			DecompositionTerminalAssociator terminalAssociator,
			ISemanticAnalysisTargetInfo targetInfo,
			CompileCancellationToken cancellationToken)
		{
			// Optimization: If neither output terminal is connected, skip decomposition.
			if (!RTerminal.IsConnected && !ThetaTerminal.IsConnected)
			{
				// With no output wired there is nothing to compute, so no loops or primitives are
				// created.
				return AsyncHelpers.CompletedTask;
			}

			// All type rank overloads should be the same.
			var rank = RTimesEToTheITimesThetaTerminal.DataType.GetRankIfArray();

			// The helper takes care of setting up the loops and getting the input and output terminals of the innermost loop.
			Terminal[] insideTerminals, outsideTerminal;
			// Rank 0 gives no loops, and insideTerminals comes back null; rank 1 or higher nests
			// that many loops with 1 input and 2 outputs.
			diagram = WaveformPluginNodeHelpers.CreateNestedIndexingForLoops(diagram, rank, 1, 2, out insideTerminals, out outsideTerminal);

			// The input waveform's value field is read, and its attributes travel to the outputs
			// through the instance terminals.
			var rTimeEToTheITimesThetaPropertyNode = diagram.CreateWaveformPropertyNode(NIFieldAccessPolicies.Read);
			var rPropertyNode = diagram.CreateWaveformPropertyNode(NIFieldAccessPolicies.Write);
			var thetaPropertyNode = diagram.CreateWaveformPropertyNode(NIFieldAccessPolicies.Write);

			// Works on the waveform's data field, not the waveform itself, so the property nodes
			// unpack and repack around it.
			var complexToPolarPrimitive = ComplexToPolarPrimitive.Create(diagram);

			// The input's instance is coerced to the real output type so the output waveforms keep
			// the input's timing data with the real element type.
			var inputCoercionNode = CoercionNode.Create(
				diagram,
				RTimesEToTheITimesThetaTerminal.DataType.GetElementTypeIfArray(),
				RTerminal.DataType.GetElementTypeIfArray());

			// Hook up all my wires using WiringHelper wire together.
			WiringHelpers.WireTogether(rTimeEToTheITimesThetaPropertyNode.PropertyItems[0].Terminal, complexToPolarPrimitive.RTimesEToTheITimesThetaTerminal);
			// Each output waveform gets its data written from one primitive output.
			WiringHelpers.WireTogether(rPropertyNode.PropertyItems[0].Terminal, complexToPolarPrimitive.RTerminal);
			WiringHelpers.WireTogether(thetaPropertyNode.PropertyItems[0].Terminal, complexToPolarPrimitive.ThetaTerminal);

			WiringHelpers.WireTogether(rTimeEToTheITimesThetaPropertyNode.InstanceOutTerminal, inputCoercionNode.InputTerminal);
			WiringHelpers.WireTogether(inputCoercionNode.OutputTerminal, rPropertyNode.InstanceInTerminal);
			// One coerced instance feeds both writers, so r and theta carry identical timing data.
			WiringHelpers.WireTogether(inputCoercionNode.OutputTerminal, thetaPropertyNode.InstanceInTerminal);

			// Associate the terminals of the new decomposed node with the terminals of "this" node.
			if (insideTerminals == null)
			{
				// Scalar case: this node's terminals map straight onto the property nodes.
				terminalAssociator.AssociateTerminalByName(RTimesEToTheITimesThetaTerminal.Name, rTimeEToTheITimesThetaPropertyNode.InstanceInTerminal);
				terminalAssociator.AssociateTerminalByName(RTerminal.Name, rPropertyNode.InstanceOutTerminal);
				terminalAssociator.AssociateTerminalByName(ThetaTerminal.Name, thetaPropertyNode.InstanceOutTerminal);
			}
			else
			{
				// Array case: the outer terminals map to the loop tunnels, and each loop's element
				// terminals are wired to the property nodes, index for index.
				terminalAssociator.AssociateTerminalByName(RTimesEToTheITimesThetaTerminal.Name, insideTerminals[0]);
				terminalAssociator.AssociateTerminalByName(RTerminal.Name, insideTerminals[1]);
				terminalAssociator.AssociateTerminalByName(ThetaTerminal.Name, insideTerminals[2]);

				WiringHelpers.WireTogether(outsideTerminal[0], rTimeEToTheITimesThetaPropertyNode.InstanceInTerminal);
				WiringHelpers.WireTogether(outsideTerminal[1], rPropertyNode.InstanceOutTerminal);
				WiringHelpers.WireTogether(outsideTerminal[2], thetaPropertyNode.InstanceOutTerminal);
			}

			return AsyncHelpers.CompletedTask;
		}

		#region IOverloadGroup Implementation
		/// <inheritdoc/>
		public string OverloadGroup => "NI:ComplexToPolar";

		/// <inheritdoc/>
		public string OverloadGroupSubId => typeof(WaveformComplexToPolarPluginNode).ToString();

		/// <inheritdoc/>
		public Node OriginalNode { get; set; }

		/// <inheritdoc/>
		public SideIndex GetSideIndexFromTerminal(Terminal terminal)
		{
			// The default side mapping assumes the Create terminal order.
			return OverloadHelpers.GetSideIndexFromTerminalDefault(Terminals, terminal);
		}

		#endregion
	}
}
