/*
 * Describes a diagram node that takes a waveform, an index and a length and gives back the
 * matching sub-range of that waveform. Type propagation fixes the index and length to Int32 and
 * gives the output the input's waveform type. Decomposition replaces the node with primitives in
 * this order: a property node reads Y, dt and t0 from the input; an array subset node cuts Y;
 * ScriptAdjustedTime moves t0 forward by the index; a second property node writes the new Y and t0
 * onto the input instance. The terminal identifiers tie the node's outer wires to those
 * primitives.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;
using System.Threading.Tasks;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Dfir;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Waveform subset function node.
    /// </summary>
    [NIUserVisible("WaveformArraySubsetNode")]
    [IOverloadGroupProperties("NI:ArraySubset", typeof(WaveformArraySubsetNode))]
    public sealed class WaveformArraySubsetNode : PluginNode, IOverloadGroup
    {
        #region Constants

        /// <summary>
        /// Each identifier equals a Name in _terminalData, so Terminal.Identifier values can be
        /// passed to the terminal associator during decomposition.
        /// </summary>
        internal const string WaveformInTerminalIdentifier = "waveform";
        private const string IndexInTerminalIdentifier = "index";
        private const string LengthTerminalIdentifier = "length";
        private const string WaveformOutTerminalIdentifier = "waveform_subset";

        #endregion // Constants

        #region Instance Properties

        /// <summary>
        /// Gets the 'waveform' incoming Terminal.
        /// </summary>
        public Terminal WaveformInTerminal { get { return Terminals[0]; } }

        /// <summary>
        /// Gets the 'waveform_subset' outgoing Terminal.
        /// </summary>
        public Terminal WaveformOutTerminal { get { return Terminals[1]; } }

        /// <summary>
        /// Gets the 'index' incoming Terminal.
        /// </summary>
        public Terminal IndexInTerminal { get { return Terminals[2]; } }

        /// <summary>
        /// Gets the 'length' incoming Terminal.
        /// </summary>
        public Terminal LengthTerminal { get { return Terminals[3]; } }


        #endregion // Instance Properties

        #region Construction

        /// <summary>
        /// Used by Create with the shared static terminal layout, so every new node has the same
        /// four terminals in the same order.
        /// </summary>
        private WaveformArraySubsetNode(Node parentNode, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo)
            : base(parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Used only by CopyNodeInto, which passes the base copy constructor the node being copied.
        /// </summary>
        private WaveformArraySubsetNode(Node parentNode, PluginNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Creates the plugin node when it is to be dropped.
        /// </summary>
        /// <param name="diagram">The diagram into which the node will be created.</param>
        /// <returns>The new plugin node</returns>
        [NonInlinable, NonBindable]
        public static WaveformArraySubsetNode Create(Diagram diagram)
        {
            // The order of _terminalData fixes the Terminals indices that the terminal properties
            // read.
            return new WaveformArraySubsetNode(diagram, _terminalData);
        }


        #endregion // Construction

        #region Copying

        /// <summary>
        /// Pre-overridable plugin-specific CopyInto suitable for the given plugin implementation.
        /// </summary>
        /// <param name="newParentNode">The Node in which the copied contents will reside.</param>
        /// <param name="copyInfo">The copy context - shared by copy recipient and node being copied.</param>
        /// <returns>The newly-parented object.</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Copies keep the concrete type because this override builds a WaveformArraySubsetNode
            // rather than a plain PluginNode.
            return new WaveformArraySubsetNode(newParentNode, this, copyInfo);
        }

        #endregion // Copying

        #region Type Propagation

        /// <inheritdoc />
        public override Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The waveform input is the one required terminal; index and length may stay unwired.
            SemanticAnalysisTools.TestRequiredTerminalConnected(WaveformInTerminal);
            // Pulls the wired source types onto the input terminals before they are checked below.
            SemanticAnalysisTools.PullInputTypes(this);

            // If the input is not connected and the types are not the same wire only - substitute with wire only type
            if (!WaveformInTerminal.DataType.IsAnalogWaveform())
            {
                // Any input type that is not an analog waveform, including that of an unwired
                // input, is replaced by the double analog waveform default.
                WaveformInTerminal.DataType = SolvaNia.DoubleAnalogWaveform;
            }

            // Index and length are always Int32, whatever is wired to them.
            IndexInTerminal.DataType = SolvaNia.Int32;
            LengthTerminal.DataType = SolvaNia.Int32;
            // The output follows the input, so a wired analog waveform type passes through
            // unchanged.
            WaveformOutTerminal.DataType = WaveformInTerminal.DataType;
            return AsyncHelpers.CompletedTask;
        }

        #endregion Type Propagation

        #region Decomposition

        /// <inheritdoc />
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // Early decomposition means the primitives scripted in DecomposeAsync take the node's
            // place.
            return DecomposeStrategy.Early;
        }

        /// <inheritdoc />
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // With an unwired output nothing is scripted and no outer terminal is associated.
            if (!WaveformOutTerminal.IsConnected)
            {
                return AsyncHelpers.CompletedTask;
            }

            // Property node to destructure wavform into the components.
            PropertyNode analogWaveformDestructuringProperty = PropertyNode.Create(diagram, SolvaNia.DoubleAnalogWaveform, false);
            // Lets the instance type follow the wired waveform instead of staying fixed at the
            // type passed to Create.
            analogWaveformDestructuringProperty.PullInstanceTypeFromConnectedTerminal = true;
            // Items are added in the order Y, dt, t0, and the PropertyItems indices 0, 1 and 2
            // read just below depend on that order.
            analogWaveformDestructuringProperty.AddPropertyItem(NIFieldAccessPolicies.ReadOnly, SolvaNia.DoubleArray1D, "Y");
            analogWaveformDestructuringProperty.AddPropertyItem(NIFieldAccessPolicies.ReadOnly, SolvaNia.Double, "dt");
            analogWaveformDestructuringProperty.AddPropertyItem(NIFieldAccessPolicies.ReadOnly, SolvaNia.Timestamp, "t0");
            // The instance passes through this node and later feeds createWaveform, so fields that
            // are not rewritten there, such as dt, reach the output unchanged.
            var waveformInBuffer = analogWaveformDestructuringProperty.InstanceOutTerminal;
            var analogWaveformDataBuffer = analogWaveformDestructuringProperty.PropertyItems[0].Terminal;
            var deltaTimeTerminal = analogWaveformDestructuringProperty.PropertyItems[1].Terminal;
            var startTimeTerminal = analogWaveformDestructuringProperty.PropertyItems[2].Terminal;

            // The outer waveform wire enters through the destructuring node's instance input.
            terminalAssociator.AssociateTerminalByIdentifier(WaveformInTerminal.Identifier, analogWaveformDestructuringProperty.InstanceInTerminal);

            // Script T0
            Terminal adjustedT0BufferTerminal;
            // Needs dt and t0 from the destructuring node; it returns the terminal that carries
            // the t0 to write into the output.
            ScriptAdjustedTime(diagram, terminalAssociator, deltaTimeTerminal, startTimeTerminal, out adjustedT0BufferTerminal);

            // Array subset node
            ArraySubsetNode arraySubset = ArraySubsetNode.Create(diagram, 1);
            // The whole Y array is the data that gets cut.
            WiringHelpers.WireTogether(analogWaveformDataBuffer, arraySubset.ArrayInTerminal,
                        SourceModelIdSource.Neighbor);
            // The outer index wire is bound here, and ScriptAdjustedTime binds the same identifier
            // again, so one index value feeds several inputs.
            terminalAssociator.AssociateTerminalByIdentifier(IndexInTerminal.Identifier, arraySubset.GetIndexTerminal(0));
            terminalAssociator.AssociateTerminalByIdentifier(LengthTerminal.Identifier, arraySubset.GetLengthTerminal(0));

            // Create waveform out
            PropertyNode createWaveform = PropertyNode.Create(diagram, SolvaNia.DoubleAnalogWaveform, false);
            createWaveform.PullInstanceTypeFromConnectedTerminal = true;
            // Only Y and t0 are written; dt and any other fields come from the input instance
            // wired at the next statement.
            createWaveform.AddPropertyItem(NIFieldAccessPolicies.WriteOnly, SolvaNia.DoubleArray1D, "Y");
            createWaveform.AddPropertyItem(NIFieldAccessPolicies.WriteOnly, SolvaNia.Timestamp, "t0");
            WiringHelpers.WireTogether(waveformInBuffer, createWaveform.InstanceInTerminal,
                        SourceModelIdSource.Neighbor);

            var analogWaveformDataBufferOut = createWaveform.PropertyItems[0].Terminal;
            var t0Terminal = createWaveform.PropertyItems[1].Terminal;

            Terminal analogWaveformDataNodeBufferTerminal = arraySubset.ArrayOutTerminal;
            // The subset result becomes the output waveform's Y.
            WiringHelpers.WireTogether(analogWaveformDataBufferOut, analogWaveformDataNodeBufferTerminal, SourceModelIdSource.Neighbor);

            // Set t0
            WiringHelpers.WireTogether(t0Terminal, adjustedT0BufferTerminal, SourceModelIdSource.Neighbor);
            // The outer output wire receives the rebuilt waveform.
            terminalAssociator.AssociateTerminalByIdentifier(WaveformOutTerminal.Identifier, createWaveform.InstanceOutTerminal);
            return AsyncHelpers.CompletedTask;
        }

        private void ScriptAdjustedTime(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, Terminal deltaTimeTerminalIn, Terminal startTimeTerminalIn, out Terminal adjustedT0Terminal)
        {
            // With no index wired, no time offset is computed and t0 is passed on unchanged.
            if (!IndexInTerminal.IsConnected)
            {
                adjustedT0Terminal = startTimeTerminalIn;
                return;
            }

            //Create a case structure to skip the conversion of times to indices when an Index is not supplied
            CaseStructure caseStructure = CaseStructure.Create(diagram);
            // Adds a second frame, so Diagrams[0] and Diagrams[1] both exist.
            caseStructure.CreateDiagram();
            var connectedDiagram = caseStructure.Diagrams[0];
            var disconnectedDiagram = caseStructure.Diagrams[1];
            // The Boolean selector runs frame 0 on true and frame 1 on false.
            caseStructure.Selector.SetDataType(SolvaNia.Boolean);
            caseStructure.Selector.CreateRange(connectedDiagram.Index, DataRange.CreateSingleValueRange(true));
            caseStructure.Selector.CreateRange(disconnectedDiagram.Index, DataRange.CreateSingleValueRange(false));

            //Add Tunnels for the inputs and outputs
            var index = caseStructure.CreateTunnel(Direction.Input, TunnelMode.NotATunnel, SolvaNia.Int32, SolvaNia.Int32);
            // The index, dt and t0 enter as input tunnels; the adjusted t0 leaves through t0Out.
            var deltaTime = caseStructure.CreateTunnel(Direction.Input, TunnelMode.NotATunnel, SolvaNia.Double, SolvaNia.Double);
            var t0 = caseStructure.CreateTunnel(Direction.Input, TunnelMode.NotATunnel, SolvaNia.Timestamp, SolvaNia.Timestamp);
            var t0Out = caseStructure.CreateTunnel(Direction.Output, TunnelMode.NotATunnel, SolvaNia.Timestamp, SolvaNia.Timestamp);

            //Wire Index into the case structure selector
            terminalAssociator.AssociateTerminalByIdentifier(IndexInTerminal.Identifier, index.GetOuterTerminal(0));
            // dt and t0 come from the destructuring property node's outputs.
            WiringHelpers.WireTogether(deltaTimeTerminalIn, deltaTime.GetOuterTerminal(0), SourceModelIdSource.Neighbor);
            WiringHelpers.WireTogether(startTimeTerminalIn, t0.GetOuterTerminal(0), SourceModelIdSource.Neighbor);

            // When Index is connected, script new t0
            IsLessThan0Primitive isIndexLessThan0 = IsLessThan0Primitive.Create(diagram);
            // The index is bound to the comparison input, so the selector is true exactly when the
            // index is negative.
            terminalAssociator.AssociateTerminalByIdentifier(IndexInTerminal.Identifier, isIndexLessThan0.InputTerminal);
            WiringHelpers.WireTogether(isIndexLessThan0.OutputTerminal, caseStructure.Selector.OuterTerminal, SourceModelIdSource.Neighbor);
            // Frame 0 (negative index) wires t0 straight through. Example: t0 = T, index = -3
            // gives T.
            WiringHelpers.WireTogether(t0.GetInnerTerminal(connectedDiagram.Index), t0Out.GetInnerTerminal(connectedDiagram.Index)); // Lame, but Verifizard was not happy

            // deltaTime*index
            MultiplyPrimitive deltaTimeTimesIndex = MultiplyPrimitive.Create(disconnectedDiagram);
            // Frame 1 (index zero or above) multiplies the index by dt. Example: index = 5 and dt
            // = 0.01 give 0.05.
            WiringHelpers.WireTogether(deltaTimeTimesIndex.XTerminal, index.GetInnerTerminal(disconnectedDiagram.Index), SourceModelIdSource.Neighbor);
            WiringHelpers.WireTogether(deltaTimeTimesIndex.YTerminal, deltaTime.GetInnerTerminal(disconnectedDiagram.Index), SourceModelIdSource.Neighbor);

            // t0+deltaTime*index
            TimestampAddPrimitive timestampPlusDoubleTimesI = TimestampAddPrimitive.Create(disconnectedDiagram);
            // Adds that product to t0. Example: T + 0.05 becomes the subset's start time. Index 0
            // leaves t0 unchanged.
            WiringHelpers.WireTogether(timestampPlusDoubleTimesI.XTerminal, t0.GetInnerTerminal(disconnectedDiagram.Index), SourceModelIdSource.Neighbor);
            WiringHelpers.WireTogether(timestampPlusDoubleTimesI.YTerminal, deltaTimeTimesIndex.OutputTerminal, SourceModelIdSource.Neighbor);
            WiringHelpers.WireTogether(timestampPlusDoubleTimesI.OutputTerminal, t0Out.GetInnerTerminal(disconnectedDiagram.Index), SourceModelIdSource.Neighbor);
            // The add primitive's terminals are set explicitly to timestamp plus double giving
            // timestamp.
            timestampPlusDoubleTimesI.XTerminal.DataType = SolvaNia.Timestamp;
            timestampPlusDoubleTimesI.YTerminal.DataType = SolvaNia.Double;
            timestampPlusDoubleTimesI.OutputTerminal.DataType = SolvaNia.Timestamp;

            // The outer terminal of t0Out carries the selected t0 back to DecomposeAsync, where it
            // is wired into createWaveform.
            adjustedT0Terminal = t0Out.GetOuterTerminal(0);
        }


        #endregion //Decomposition

        #region IOverloadGroup Members
        /// <summary>
        /// Gets the overload group that this node belongs to.
        /// </summary>
        public string OverloadGroup { get { return "NI:ArraySubset"; } }

        /// <summary>
        /// Gets text that qualifies this particular instance so multiple nodes of the same type can be differentiated.
        /// In this case each of our icons gets a unique sub-id so we can drop as nodes of the same type regardless of overload group.
        /// </summary>
        public string OverloadGroupSubId { get { return typeof(WaveformArraySubsetNode).ToString(); } }

        /// <summary>
        /// Gets or sets the Node that this was duplicated from in the original diagram
        /// </summary>
        public Node OriginalNode { get; set; }
        #endregion

        #region Node Data


        /// <summary>
        /// Array order sets Terminals[0] to waveform in, [1] to the subset out, [2] to index and
        /// [3] to length. SideIndex puts the three inputs on the left and the output on the right.
        /// </summary>
        private static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData = new[]
        {
            new CommonPluginNodeTerminalInfo
            {
                Name = WaveformInTerminalIdentifier,
                Direction = Direction.Input,
                DataType = SolvaNia.DoubleAnalogWaveform,
                SideIndex = new SideIndex(TerminalSide.Left, 0)
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = WaveformOutTerminalIdentifier,
                Direction = Direction.Output,
                DataType = SolvaNia.DoubleAnalogWaveform,
                SideIndex = new SideIndex(TerminalSide.Right, 0)
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = IndexInTerminalIdentifier,
                Direction = Direction.Input,
                DataType = SolvaNia.Int32,
                SideIndex = new SideIndex(TerminalSide.Left, 1)
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = LengthTerminalIdentifier,
                Direction = Direction.Input,
                DataType = SolvaNia.Int32,
                SideIndex = new SideIndex(TerminalSide.Left, 2)
            }
        };


        #endregion //Node Data
        #region IOverloadGroup explicit Interface Implementation

        /// <summary>
        /// The explicit interface member forwards to the inherited GetSideIndexFromTerminal.
        /// </summary>
        SideIndex IOverloadGroup.GetSideIndexFromTerminal(Terminal terminal)
        {
            return GetSideIndexFromTerminal(terminal);
        }

        #endregion //IOverloadGroup explicit Interface Implementation
    }
}
