using System;
using System.Threading.Tasks;

using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;

namespace NationalInstruments.VI.Dfir
{
	/// <summary>
	/// WaveformUnaryPluginNode is a wrapper for plugin primitives with one input and an output of the same type.
	/// Users must override ScriptPrimitiveCode to build up the primitive code that will perform the opperation.
	/// </summary>
	public abstract class WaveformUnaryPluginNode : PluginNode
	{
		/// <summary>
		/// Lets the subclass script the code that is executed in the primitive that this node represents.
		/// </summary>
		protected abstract void ScriptPrimitiveCode(Diagram diagram, Terminal inputTerminal, out Terminal outputTerminal);

		/// <summary>
		/// Gets the <see cref="Terminal"/> for the output.
		/// </summary>
		public Terminal OutputTerminal
		{
			get
			{
				// Terminal order is fixed by CreateTerminalData: 0 output, 1 input.
				return Terminals[0];
			}
		}

		/// <summary>
		/// Gets the <see cref="Terminal"/> for the input.
		/// </summary>
		public Terminal InputTerminal
		{
			get
			{
				return Terminals[1];
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="WaveformUnaryPluginNode"/> class.
		/// </summary>
		/// <param name="parentNode">
		/// The parent node of this plugin node.
		/// </param>
		/// <param name="terminalInfo">
		/// Data definition structures of the terminals that should be built for this node.
		/// </param>
		protected WaveformUnaryPluginNode(Node parentNode, PluginNodeTerminalInfo terminalInfo) : base(parentNode, terminalInfo)
		{
			// The second terminal info is the input, so this enforces a waveform default input
			// type.
			if (!terminalInfo.TerminalInfos[1].DataType.IsAnalogWaveform())
			{
				throw new ArgumentException("Default input datatype for WaveformUnaryPluginNode must be a waveform.");
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="WaveformUnaryPluginNode"/> class.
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
		protected WaveformUnaryPluginNode(Node parentNode, PluginNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
		{
		}


		/// <summary>
		/// This helper encapsulates terminal data creation for WaveformUnaryPluginNodes.
		/// Override this if you'd like to do something else for your node.
		/// </summary>
		/// <param name="inputTerminalName">The input terminal name.</param>
		/// <param name="outputTerminalName">The output terminal name.</param>
		/// <returns> A new <see cref="PluginNodeTerminalInfo"/> with a DoubleAnalogWave input and output.</returns>
		protected static PluginNodeTerminalInfo CreateTerminalData(string inputTerminalName, string outputTerminalName)
		{
			// Both ends default to the double analog waveform.
			return CreateTerminalData(inputTerminalName, outputTerminalName, PFTypes.DoubleAnalogWaveform, PFTypes.DoubleAnalogWaveform);
		}


		/// <summary>
		/// This helper encapsulates terminal data creation for WaveformUnaryPluginNodes.
		/// Override this if you'd like to do something else for your node.
		/// </summary>
		/// <param name="inputTerminalName">The input terminal name.</param>
		/// <param name="outputTerminalName">The output terminal name.</param>
		/// <param name="inputType">The desired input terminal type.</param>
		/// <param name="outputType">The desired output terminal type.</param>
		/// <returns> A new <see cref="PluginNodeTerminalInfo"/> with appropriate input and output types.</returns>
		protected static PluginNodeTerminalInfo CreateTerminalData(
			string inputTerminalName,
			string outputTerminalName,
			ValriTor inputType,
			ValriTor outputType)
		{
			return new PluginNodeTerminalInfo(new[]
				{
					new CommonPluginNodeTerminalInfo
					{
						// The output comes first so it lands at index 0, as OutputTerminal
						// expects.
						Name = outputTerminalName,
						Direction = Direction.Source,
						DataType = outputType
					},
					new CommonPluginNodeTerminalInfo
					{
						Name = inputTerminalName,
						Direction = Direction.Sink,
						DataType = inputType
					}
				});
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
			SemanticAnalysisTools.TestRequiredTerminalConnected(InputTerminal);
			SemanticAnalysisTools.PullInputTypes(this);

			ValriTor outputType;
			// A valid input passes its own type, array rank included, straight to the output.
			if (CheckInputType(InputTerminal.DataType, out outputType))
			{
				OutputTerminal.DataType = outputType;
			}
			else
			{
				// On a bad input the declared default types are restored instead.
				this.SetTerminalTypes();
			}

			return AsyncHelpers.CompletedTask;
		}

		/// <summary>
		/// Returns a bitmask describing when to decompose the node.
		/// </summary>
		/// <param name="targetInfo">Target information for which we are compiling.</param>
		public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
		{
			return DecomposeStrategy.DecomposeBeforeOptimization;
		}

		/// <summary>
		/// Called to decompose the node.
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
		/// <seealso cref="PluginNode.DecomposeWhen()"/>
		public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
		{
			// With nothing wired to the output, decomposition builds nothing.
			if (!OutputTerminal.IsConnected)
			{
				return AsyncHelpers.CompletedTask;
			}

			// Rank 0 means a single waveform; a rank of N nests N indexing loops so the operation
			// runs per element.
			int inputRank = InputTerminal.DataType.GetRankIfArray();

			Terminal[] loopOut;
			Terminal[] shiftRegisterOutput;
			Diagram innerMostDiagram = WaveformPluginNodeHelpers.CreateNestedIndexingForLoops(
				diagram,
				inputRank,
				1,
				1,
				out loopOut,
				out shiftRegisterOutput);

			// Do Operation
			Terminal waveformIn, resultOut;
			ScriptUnaryOperation(innerMostDiagram, out waveformIn, out resultOut);

			// With no loops the inner terminals are the node's own boundary; otherwise the loop
			// tunnels are.
			if (inputRank == 0)
			{
				terminalAssociator.AssociateTerminalByName(InputTerminal.Name, waveformIn);
				terminalAssociator.AssociateTerminalByName(OutputTerminal.Name, resultOut);
			}
			else
			{
				// Shift register 0 carries the input element and 1 receives the result.
				WiringHelpers.WireTogether(shiftRegisterOutput[0], waveformIn);
				WiringHelpers.WireTogether(resultOut, shiftRegisterOutput[1]);

				terminalAssociator.AssociateTerminalByName(InputTerminal.Name, loopOut[0]);
				terminalAssociator.AssociateTerminalByName(OutputTerminal.Name, loopOut[1]);
			}

			return AsyncHelpers.CompletedTask;
		}

		/// <summary>
		/// Creates waveform version of unary operator.
		/// </summary>
		private void ScriptUnaryOperation(Diagram diagram, out Terminal waveformIn, out Terminal resultOut)
		{
			PropertyNode getWaveformDoArray = WaveformPluginNodeHelpers.CreateWaveformPropertyNode(
				diagram,
				NIFieldAccessPolicies.Read);

			Terminal outputY = getWaveformDoArray.PropertyItems[0].Terminal;
			waveformIn = getWaveformDoArray.InstanceInTerminal;

			// The subclass sees only the Y array and returns the terminal carrying its result.
			ScriptPrimitiveCode(diagram, outputY, out resultOut);

			// The derived class may either update the waveform data with the new value, or use the incoming
			// waveform unmodified.
			if (UpdateWaveformData)
			{
				// The result is written back into the same waveform instance, so the output keeps
				// the input's other waveform fields.
				PropertyNode setWaveformDoArray = WaveformPluginNodeHelpers.CreateWaveformPropertyNode(diagram, NIFieldAccessPolicies.Write);

				WiringHelpers.WireTogether(getWaveformDoArray.InstanceOutTerminal, setWaveformDoArray.InstanceInTerminal, SourceModelIdSource.BlockDiagram);

				WiringHelpers.WireTogether(resultOut, setWaveformDoArray.PropertyItems[0].Terminal, SourceModelIdSource.StructureBoundary);
				// Output becomes the updated waveform, not the bare array.
				resultOut = setWaveformDoArray.InstanceOutTerminal;
			}
		}

		/// <summary>
		/// Gets the side index from the given terminal.
		/// </summary>
		/// <param name="terminal">The terminal.</param>
		/// <returns>The side index from the given terminal.</returns>
		public SideIndex GetSideIndexFromTerminal(Terminal terminal)
		{
			return OverloadHelpers.GetSideIndexFromTerminalDefault(Terminals, terminal);
		}

		/// <summary>
		/// Validates the input type of the unary plugin node. This method is called before type propogation. If
		/// input type is invalid, output type will be set to generic analog waveform.
		/// Override this if you'd like to customize type checking.
		/// </summary>
		/// <param name="inputType">The input terminal type.</param>
		/// <param name="outputType">The resultant type of the input type following type checks.</param>
		/// <returns> Returns true if the input type passes a type check. Returns false and sets the output type to
		/// the default if the type is incorrect.</returns>
		protected virtual bool CheckInputType(ValriTor inputType, out ValriTor outputType)
		{
			// Waveforms and arrays of waveforms of any rank pass the check.
			if (inputType.GetElementTypeIfArray().IsAnalogWaveform())
			{
				outputType = inputType;
				return true;
			}

			outputType = PFTypes.DoubleAnalogWaveform;
			return false;
		}

		/// <summary>
		/// Override this property to customize whether or not the waveform's output will be different from
		/// its input.
		/// </summary>
		protected virtual bool UpdateWaveformData
		{
			// True by default, so results replace the Y data of the input waveform.
			get { return true; }
		}
	}
}
