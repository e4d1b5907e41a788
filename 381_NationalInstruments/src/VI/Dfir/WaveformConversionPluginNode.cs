using System;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using System.Threading.Tasks;
using NationalInstruments.Core;

namespace NationalInstruments.VI.Dfir
{
	/// <summary>
	/// Provides primitive functionality for type converting an analog  waveform type.
	/// </summary>
	public abstract class WaveformConversionPluginNode : WaveformUnaryPluginNode
	{
		/// <summary>
		/// Element type to convert to, taken from the first terminal info at construction; it must
		/// be an analog waveform.
		/// </summary>
		private readonly ValriTor _outputType;

		/// <summary>
		/// Terminal ID for the input terminal.
		/// </summary>
		public const string InputTerminalId = "number";

		/// <summary>
		/// Creates a new WaveformConversionPluginNode
		/// </summary>
		/// <param name="parentNode">New node's parent node</param>
		/// <param name="terminalInfo">PluginNodeTerminalInfo to initialize the node's terminals.</param>
		protected WaveformConversionPluginNode(Node parentNode, PluginNodeTerminalInfo terminalInfo)
			: base(parentNode, terminalInfo)
		{
			// First() throws on an empty terminal list; the first entry is read as the output
			// type, which is how CreateTerminalData's list is taken here.
			_outputType = terminalInfo.TerminalInfos.First().DataType;
			if (!_outputType.IsAnalogWaveform())
			{
				// The check runs at construction, so a subclass passing a non-waveform type fails
				// at once instead of at type propagation.
				throw new ArgumentException("WaveformConversionPluginNode must convert to an analog waveform.");
			}
		}

		/// <summary>
		/// Creates a new WaveformConversionPluginNode.
		/// </summary>
		/// <param name="parentNode">New node's parent node</param>
		/// <param name="nodeToCopy">The node to copy the properties from.</param>
		/// <param name="nodeCopyInfo">Provides useful information about the copy that is in process.</param>
		protected WaveformConversionPluginNode(Node parentNode, WaveformConversionPluginNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
			: base(parentNode, nodeToCopy, nodeCopyInfo)
		{
			// Copies keep the conversion target without repeating the waveform check.
			_outputType = nodeToCopy._outputType;
		}

		/// <summary>
		/// Checks the input type of the node to determine if the type is valid.
		/// </summary>
		/// <param name="inputType">The node's input terminal type</param>
		/// <param name="outputType">The node's resolved output terminal type</param>
		/// <returns>True if the input type is valid, false otherwise.</returns>
		protected override bool CheckInputType(ValriTor inputType, out ValriTor outputType)
		{
			// Any analog waveform element is accepted; an array input gives an array of the target
			// type with the same shape.
			if (inputType.GetElementTypeIfArray().IsAnalogWaveform())
			{
				outputType = _outputType.MakeArrayUsingEphemeralFromTemplate(inputType);
				return true;
			}
			else
			{
				// On an invalid input the scalar target type is still set so the output has a
				// type.
				outputType = _outputType;
				return false;
			}
		}

		/// <summary>
		/// This node does not do simulation execution.
		/// Instead, it decomposes into a coercion node.
		/// </summary>
		/// <param name="diagram">The diagram of the node.</param>
		/// <param name="inputTerminal">The input terminal.</param>
		/// <param name="outputTerminal">The output terminal.</param>
		protected sealed override void ScriptPrimitiveCode(
			Diagram diagram,
			Terminal inputTerminal,
			out Terminal outputTerminal)
		{
			// Decomposition replaces this node before code scripting, so reaching this call is an
			// error.
			throw new System.InvalidOperationException(nameof(ScriptPrimitiveCode) + " should not be called on a WaveformConversionPluginNode.");
		}

		/// <summary>
		/// Transforms the primitive into another local clump of dataflow, removes the primitives and around it.
		/// </summary>
		/// <param name="diagram">The diagram.</param>
		/// <param name="terminalAssociator">The terminal associator.</param>
		/// <param name="targetInfo">The target info.</param>
		/// <param name="cancellationToken">
		/// Cancellation token with which this operation may be cancelled.
		/// </param>
		/// <returns>A Task representing this operation.</returns>
		public override Task DecomposeAsync(
			Diagram diagram,
			DecompositionTerminalAssociator terminalAssociator,
			ISemanticAnalysisTargetInfo targetInfo,
			CompileCancellationToken cancellationToken)
		{
			// One coercion node handles scalars and arrays alike, since the terminal types already
			// carry any array shape.
			var coercionNode = CoercionNode.Create(
				diagram,
				InputTerminal.DataType,
				OutputTerminal.DataType,
				InplacenessMode.PreferNonInPlace);

			// The input is matched by its fixed ID and the output by its current name.
			terminalAssociator.AssociateTerminalByName(InputTerminalId, coercionNode.InputTerminal);
			terminalAssociator.AssociateTerminalByName(OutputTerminal.Name, coercionNode.OutputTerminal);
			return AsyncHelpers.CompletedTask;
		}
	}
}
