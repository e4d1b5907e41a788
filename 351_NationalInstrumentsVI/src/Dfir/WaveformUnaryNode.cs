using System;
using System.Collections.Generic;
using System.Linq;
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
    /// DFIR Node for the 'Waveform' MathStudio function palette group
    /// </summary>
    public abstract class WaveformUnaryNode : PluginNode
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the WaveformUnaryNode class.
        /// </summary>
        /// <param name="parentNode">The parent diagram for the new node.</param>
        /// <param name="terminalInfo">A collection of terminal creation parameters.</param>
        protected WaveformUnaryNode(Node parentNode, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo)
            : base(parentNode, terminalInfo)
        {
            // Index 1 is the input terminal, because CreateTerminalData puts the output first; a
            // terminal list in any other order fails this check or checks the wrong terminal.
            if (!terminalInfo[1].DataType.IsAnalogWaveform())
            {
                throw new ArgumentException("Default input datatype for WaveformUnaryNode must be a waveform.");
            }
        }

        /// <summary>
        /// Initializes a new instance of the WaveformUnaryNode class.
        /// </summary>
        /// <param name="parentNode">The parent disgram for the new node.</param>
        /// <param name="nodeToCopy">The node to copy.</param>
        /// <param name="nodeCopyInfo">Object defines how to copy the node.</param>
        protected WaveformUnaryNode(Node parentNode, PluginNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        #endregion

        #region Private and Protected Methods

        /// <summary>
        /// Default terminal data for children of this node, containing the terminal
        /// info for the input terminal and output terminal
        /// </summary>
        /// <param name="inputTerminalIdentifier">The identifier of the input
        /// terminal.</param>
        /// <param name="outputTerminalIdentifier">The identifier of the output
        /// terminal.</param>
        /// <returns>The default terminal data.</returns>
        protected static IReadOnlyList<CommonPluginNodeTerminalInfo> CreateTerminalData(string inputTerminalIdentifier, string outputTerminalIdentifier)
        {
            // Both terminals default to the Double analog waveform; type propagation later narrows
            // or widens them from the wired input.
            return CreateTerminalData(inputTerminalIdentifier, outputTerminalIdentifier, SolvaNia.DoubleAnalogWaveform, SolvaNia.DoubleAnalogWaveform);
        }

        /// <summary>
        /// Default terminal data for children of this node, containing the terminal
        /// info for the input terminal and output terminal
        /// </summary>
        /// <param name="inputTerminalIdentifier">The identifier of the input
        /// terminal.</param>
        /// <param name="outputTerminalIdentifier">The identifier of the output
        /// terminal.</param>
        /// <param name="inputType">Data type of the input terminal</param>
        /// <param name="outputType">Data type of the output terminal</param>
        /// <returns>The default terminal data.</returns>
        protected static IReadOnlyList<CommonPluginNodeTerminalInfo> CreateTerminalData(
            string inputTerminalIdentifier,
            string outputTerminalIdentifier,
            ValriTor inputType,
            ValriTor outputType)
        {
            // Order matters: the output goes at index 0 and the input at index 1, matching
            // OutputTerminal, InputTerminal and the constructor check.
            return new[]
                {
                    new CommonPluginNodeTerminalInfo
                    {
                        Name = outputTerminalIdentifier,
                        Direction = Direction.Output,
                        DataType = outputType
                    },
                    new CommonPluginNodeTerminalInfo
                    {
                        Name = inputTerminalIdentifier,
                        Direction = Direction.Input,
                        DataType = inputType
                    }
                };
        }

        #endregion

        #region Semantic Methods

        /// <summary>
        /// This is the output terminal
        /// </summary>
        public Terminal OutputTerminal
        {
            // Index 0 relies on the order fixed in CreateTerminalData.
            get { return Terminals[0]; }
        }

        /// <summary>
        /// This is the input terminal
        /// </summary>
        public Terminal InputTerminal
        {
            get { return Terminals[1]; }
        }

        /// <summary>
        /// Performs type propagation on the terminals within one node.
        /// </summary>
        /// <param name="typePropagationAccessor">
        /// The type propagation accessor interface to work with when processing dependencies
        /// </param>
        /// <param name="cancellationToken">A cancellation token to for cancel the semantic analysis operation.</param>
        public override Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The input is tested for a connection before types are pulled, so an unwired input is
            // reported instead of propagating a void type.
            SemanticAnalysisTools.TestRequiredTerminalConnected(InputTerminal);
            SemanticAnalysisTools.PullInputTypes(this);
            ValriTor outputType;
            // On success the output takes the type CheckInputType derived, so a waveform of
            // another element type or an array of waveforms flows through unchanged.
            if (CheckInputType(InputTerminal.DataType, out outputType))
            {
                //allow for automatic type propagation from input waveform to
                //output waveform, typically used to distiguish between 
                //Waveform<DBL> and Waveform<FXP>
                OutputTerminal.DataType = outputType;
            }
            else
            {
                //not an array of waveforms, set to default data types
                this.SetTerminalTypes();
            }

            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Overridden to return DecomposeStrategy.BeforeSemanticAnalysis.
        /// </summary>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            return DecomposeStrategy.BeforeSemanticAnalysis;
        }

        /// <summary>
        /// Decomposes the node into a diagram of simpler essential nodes.
        /// </summary>
        /// <param name="diagram">The diagram to decompose into.</param>
        /// <param name="terminalAssociator">Maps composite terminals to terminals in the decomposed
        /// diagram used to decompose a simpler version.</param>
        /// <param name="targetInfo">The target information which may be referred to by the node in order to
        /// decompose its diagram.</param>
        /// <param name="cancellationToken">A cancellation token to for cancel the decomposition operation.</param>
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // An unwired output leaves the decomposed diagram empty; no terminals are associated,
            // so nothing from this node runs.
            if (!OutputTerminal.IsConnected)
            {
                //no need to run function if output is not connected
                return AsyncHelpers.CompletedTask;
            }

            // Rank 0 means a scalar waveform; for example, a 2D array of waveforms gives rank 2,
            // and that many nested indexing loops are built.
            var arrayRank = InputTerminal.DataType.GetRankIfArray();

            Terminal[] indexTerminals;
            Terminal[] borderTunnels;
            // The two trailing 1s ask for one input and one output tunnel; index 0 is the input
            // and index 1 the output in both arrays.
            var destinationDiagram = WaveformNodeHelpers.CreateNestedIndexingForLoops(diagram, arrayRank, 1, 1, out indexTerminals, out borderTunnels);

            Terminal currentInputTerminal, currentOutputTerminal;
            ScriptUnaryOperation(destinationDiagram, out currentInputTerminal, out currentOutputTerminal);

            // With no loops the scripted terminals map straight onto the node's terminals;
            // otherwise the node's terminals map to the outer loop terminals and the innermost
            // tunnels feed the operation.
            if (arrayRank == 0)
            {
                terminalAssociator.AssociateTerminalByIdentifier(InputTerminal.Identifier, currentInputTerminal);
                terminalAssociator.AssociateTerminalByIdentifier(OutputTerminal.Identifier, currentOutputTerminal);
            }
            else
            {
                WiringHelpers.WireTogether(borderTunnels[0], currentInputTerminal, SourceModelIdSource.Primitive);

                WiringHelpers.WireTogether(currentOutputTerminal, borderTunnels[1], SourceModelIdSource.Primitive);

                terminalAssociator.AssociateTerminalByIdentifier(InputTerminal.Identifier, indexTerminals[0]);
                terminalAssociator.AssociateTerminalByIdentifier(OutputTerminal.Identifier, indexTerminals[1]);
            }

            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Scripts a waveform unary operation
        /// </summary>
        /// <param name="diagram">diagram to script nodes on</param>
        /// <param name="inputTerminal">input waveform scripted for this operation</param>
        /// <param name="outputTerminal">
        /// waveform containing the result of this operation
        /// </param>
        private void ScriptUnaryOperation(
            Diagram diagram,
            out Terminal inputTerminal,
            out Terminal outputTerminal)
        {
            //create a waveform subtype
            //edge count is the property accessed
            var waveformSubtype = WaveformNodeHelpers.CreateWaveformPropertyNode(
                diagram,
                NIFieldAccessPolicies.Get);

            // The property node is created with a single item, so index 0 is the only property
            // read.
            Terminal edgeCountTerminal = waveformSubtype.PropertyItems[0].Terminal;
            inputTerminal = waveformSubtype.InstanceInTerminal;

            //script primitive code for this node
            ScriptPrimitiveCode(diagram, edgeCountTerminal, out outputTerminal);

            // Write-back wires the untouched waveform into a Set node, so every other field passes
            // through and only the result is replaced; the output then becomes the whole waveform,
            // not the raw result.
            if (UpdateWaveformData)
            {
                // set the edge count in original waveform out
                var origWaveformSubtype = WaveformNodeHelpers.CreateWaveformPropertyNode(
                    diagram,
                    NIFieldAccessPolicies.Set);

                WiringHelpers.WireTogether(
                    waveformSubtype.InstanceOutTerminal,
                    origWaveformSubtype.InstanceInTerminal,
                    SourceModelIdSource.CustomId3);

                WiringHelpers.WireTogether(
                    outputTerminal,
                    origWaveformSubtype.PropertyItems[0].Terminal,
                    SourceModelIdSource.CustomId2);

                // Replacing the out value after wiring keeps the raw result wired into the Set
                // node while callers receive the rebuilt waveform.
                outputTerminal = origWaveformSubtype.InstanceOutTerminal;
            }
        }

        /// <summary>
        /// Scripts a primitive operation specific to a type of unary
        /// node
        /// </summary>
        /// <param name="diagram">diagram to script nodes on</param>
        /// <param name="inputTerminal">input waveform scripted for this operation</param>
        /// <param name="outputTerminal">
        /// edgeCounts if performing edge count, boolean if performing boolean operation
        /// </param>
        protected abstract void ScriptPrimitiveCode(Diagram diagram, Terminal inputTerminal, out Terminal outputTerminal);

        /// <summary>
        /// Gets a value indicating whether or not to write the result back into the waveform data.
        /// </summary>
        protected virtual bool UpdateWaveformData
        {
            // Defaults to rebuilding the waveform; subclasses whose result type differs from the
            // property's type must return false.
            get { return true; }
        }

        /// <summary>
        /// Checks the input type for the node. Must be overridden unless the default
        /// behavior is sufficient.
        /// </summary>
        /// <param name="inputType">input type of the node</param>
        /// <param name="outputType">datatype to use for the node</param>
        protected virtual bool CheckInputType(ValriTor inputType, out ValriTor outputType)
        {
            // Accepts a scalar waveform or an array of any rank; the input type is kept as the
            // output so the element type is preserved.
            if (inputType.GetElementTypeIfArray().IsAnalogWaveform())
            {
                outputType = inputType;
                return true;
            }

            // The fallback value is not used by DoTypePropagationAsync, which resets terminal
            // types instead when this returns false.
            outputType = SolvaNia.DoubleAnalogWaveform;
            return false;
        }

        #endregion
    }
}
