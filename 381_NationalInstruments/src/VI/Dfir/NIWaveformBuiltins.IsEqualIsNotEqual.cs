using System;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using Direction = NationalInstruments.Dfir.Direction;
using Tunnel = NationalInstruments.Dfir.Tunnel;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Defines functionality unique to the Waveform IsEqual and IsNotEqual primitive types
    /// </summary>
    public abstract class WaveformIsEqualIsNotEqualPluginNode : WaveformBinaryComparisonPluginNode
    {
        /// <summary>
        /// Contructs a WaveformIsEqualIsNotEqualPluginNode for a given Diagram, terminal data and isEqual/isNotEqual output terminal equal
        /// </summary>
        /// <param name="diagram">Parent node diagram</param>
        /// <param name="terminals">terminal data</param>
        /// <param name="resultTerminalIdentifier">Id for the isEqual/isNotEqual result terminal</param>
        protected WaveformIsEqualIsNotEqualPluginNode(NationalInstruments.Dfir.Diagram diagram, PluginNodeTerminalInfo terminals, string resultTerminalIdentifier)
            : base(diagram, terminals, resultTerminalIdentifier)
        {
        }

        /// <summary>
        /// This constructor is called when the node is being copied into another diagram.
        /// </summary>
        /// <param name="newParentDiagram">The new parent dataflow diagram.</param>
        /// <param name="nodeToCopy">The node to copy.</param>
        /// <param name="copyInfo">The copy information.</param>
        /// <param name="resultTerminalIdentifier"> Id for the isEqual/isNotEqual output terminal</param>
        protected WaveformIsEqualIsNotEqualPluginNode(NationalInstruments.Dfir.Diagram newParentDiagram, PluginNode nodeToCopy, NodeCopyInfo copyInfo, string resultTerminalIdentifier)
            : base(newParentDiagram, nodeToCopy, copyInfo, resultTerminalIdentifier)
        {
        }

        /// <summary>
        /// Used for Type Propagation. Handled whenever either input cluster or any of its child terminals change. 
        /// We also make sure the output is always a boolean or an array of booleans.
        /// Our terminals can be one of three waveform types DoubleAnalogWaveform <NormalizedDouble, Double>, DSWaveform <DSSingle,Single>, and DigitalWaveform <Digital>.
        /// Comparison are allowed only amongst waveforms of same type.
        /// If the case arises where two waveforms are compared, each belonging to different anolog waveform types, the compiler compares them based on the domain of the double 
        /// type. We are safe with the code as the DS waveforms are a subset of molecules of doubles.
        /// If one of the terminals is digital type and the other default <double>, type is dynamically linked so user does not see LV runtime errors.
        /// </summary>
        public override Task DoTypePropagationAsync(NationalInstruments.Dfir.Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Input types are pulled before any checks below, so every DataType read in this
            // method reflects the wires feeding this node.
            SemanticAnalysisTools.PullInputTypes(this);
            SemanticAnalysisTools.TestRequiredTerminalConnected(XTerminal);
            SemanticAnalysisTools.TestRequiredTerminalConnected(YTerminal);

            // Performing validations between the waveform terminals. At this point, none of the terminals could have 
            // invalid types. If both the terminals are not defatul(connected), we are then dynamically linking the waveforms
            // If one of the terminals is digital waveform, we are propogating that type to the unconnected terminal.
            // If Neither of the terminals are connected then we are propogating the default double analog waveform to both the terminals
            if (!XTerminal.IsConnected)
            {
                // An unconnected X takes Y's digital type so both inputs share a digital form. Any
                // other Y leaves X at the default double analog waveform.
                if (YTerminal.DataType.GetElementTypeIfArray().IsDigitalWaveform() ||
                    YTerminal.DataType.GetElementTypeIfArray().IsDigitalTable())
                {
                    XTerminal.DataType = YTerminal.DataType;
                }
                else
                {
                    XTerminal.DataType = PFTypes.DoubleAnalogWaveform;
                }
            }
            // This runs after X may have been filled in, so an unconnected Y copies whatever X
            // ended up as, either its wired type or the default just assigned.
            if (!YTerminal.IsConnected)
            {
                YTerminal.DataType = XTerminal.DataType;
            }

            // With neither input wired, both now hold the default type and there is nothing to
            // compare, so the result stays a scalar Boolean.
            if (!XTerminal.IsConnected && !YTerminal.IsConnected)
            {
                ResultTerminal.DataType = PFTypes.Boolean;
                return AsyncHelpers.CompletedTask;
            }

            // This flag is reset on every propagation pass. DecomposeAsync reads it to choose the
            // default lowering over the generated-loop path.
            IsEQorNEInputTerminalsDataTypesAreSame = false;

            if (XTerminal.DataType.GetElementTypeIfArray().IsDigitalWaveform() ||
                    XTerminal.DataType.GetElementTypeIfArray().IsDigitalTable())
            {
                if (YTerminal.DataType.GetElementTypeIfArray().IsDigitalWaveform() ||
                    YTerminal.DataType.GetElementTypeIfArray().IsDigitalTable())
                {
                    // Ranks differ, for example a scalar digital waveform (rank 0) against a 1D
                    // array (rank 1). Y is only forced to X's type when aggregates are compared or
                    // both sides are arrays. A scalar on one side is left alone so it can be
                    // broadcast.
                    if (XTerminal.DataType.GetRankIfArray() != YTerminal.DataType.GetRankIfArray())
                    {
                        // when comparing aggregates, or when both terminals are arrays of different rank, match Y to X
                        if (CompareAggregates || !XTerminal.DataType.IsDigitalWaveform()
                            && !XTerminal.DataType.IsDigitalTable()
                            && !YTerminal.DataType.IsDigitalWaveform()
                            && !YTerminal.DataType.IsDigitalTable())
                        {
                            YTerminal.DataType = XTerminal.DataType;
                        }
                    } 
                    else if ((XTerminal.DataType.GetElementTypeIfArray().IsDigitalWaveform() &&
                        YTerminal.DataType.GetElementTypeIfArray().IsDigitalWaveform())
                        || (XTerminal.DataType.GetElementTypeIfArray().IsDigitalTable() &&
                        YTerminal.DataType.GetElementTypeIfArray().IsDigitalTable()))
                    {
                        // Same rank and the same digital kind on both sides, waveform with
                        // waveform or table with table, means the plain comparison can be used
                        // without unwrapping.
                        IsEQorNEInputTerminalsDataTypesAreSame = true;
                    }

                    // The result array takes the higher rank. A scalar compared with a 2D array
                    // gives a 2D Boolean array, and CompareAggregates collapses this to one
                    // Boolean.
                    var rank = Math.Max(XTerminal.DataType.GetRankIfArray(), YTerminal.DataType.GetRankIfArray());
                    ResultTerminal.DataType = CompareAggregates ? PFTypes.Boolean : PFTypes.Boolean.MakeArray(rank);
                    return AsyncHelpers.CompletedTask;
                }
            }

            // Here X is digital but Y is not, so Y is overwritten with X's type and the result
            // rank follows X alone.
            if (XTerminal.DataType.GetElementTypeIfArray().IsDigitalWaveform() ||
                    XTerminal.DataType.GetElementTypeIfArray().IsDigitalTable())
            {
                YTerminal.DataType = XTerminal.DataType;
                ResultTerminal.DataType = CompareAggregates ? PFTypes.Boolean : PFTypes.Boolean.MakeArray(XTerminal.DataType.GetRankIfArray());
                return AsyncHelpers.CompletedTask;
            }

            // Analog waveforms of any flavor are treated as the same type, so this path always
            // marks the inputs as matching and never needs the digital loop lowering.
            if (XTerminal.DataType.GetElementTypeIfArray().IsAnalogWaveform() &&
                    YTerminal.DataType.GetElementTypeIfArray().IsAnalogWaveform())
            {
                // The rank-mismatch rule is the same as in the digital branch. A scalar on one
                // side is kept so it can be compared against each element of the other side.
                if (XTerminal.DataType.GetRankIfArray() != YTerminal.DataType.GetRankIfArray())
                {
                    // when comparing aggregates, or when both terminals are arrays of different rank, match Y to X
                    if (CompareAggregates || !XTerminal.DataType.IsAnalogWaveform() 
                        && !YTerminal.DataType.IsAnalogWaveform())
                    {
                        YTerminal.DataType = XTerminal.DataType;
                    }
                }

                var rank = Math.Max(XTerminal.DataType.GetRankIfArray(), YTerminal.DataType.GetRankIfArray());
                ResultTerminal.DataType = CompareAggregates ? PFTypes.Boolean : PFTypes.Boolean.MakeArray(rank);
                
                IsEQorNEInputTerminalsDataTypesAreSame = true;

                return AsyncHelpers.CompletedTask;
            }

            // Combinations not handled above, such as analog X with digital Y, fall back to the
            // base class rules.
            base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Overrides DecomposeAsync, which is always called in the back end.
        /// If the input into this primitive is a digital waveform, put a for loop around it, which will be removed at -O1 and higher, and
        /// the comparison primitive with a property node inside it.  Otherwise, just use the default compose. 
        /// </summary>
        /// <param name="diagram">Instance of the diagram containing the primitive</param>
        /// <param name="terminalAssociator">Associates NIPrimitives terminal to DFIR terminals</param>
        /// <param name="targetInfo">Contains context about the compilation target</param>
        /// <param name="cancellationToken">Token used to check whether the compilation process is canceled</param>
        /// <returns>N/A</returns>
        public override Task DecomposeAsync(NationalInstruments.Dfir.Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // Handle this differently depending on if the input is digital or not
            if (!ResultTerminal.IsConnected)
            {
                // With nothing wired to the result, no comparison code is generated.
                return AsyncHelpers.CompletedTask;
            }
            // If we have an analog waveform or if both inputs have the same waveform type, just use the default compose.  
            if (!XTerminal.DataType.GetElementTypeIfArray().IsDigitalWaveform() &&
                !XTerminal.DataType.GetElementTypeIfArray().IsDigitalTable() || IsEQorNEInputTerminalsDataTypesAreSame)
            {
                // Only a digital X whose type differs from Y's reaches the scripted lowering
                // below. Every other case uses the base lowering.
                base.DecomposeAsync(diagram, terminalAssociator, targetInfo, cancellationToken);
                return AsyncHelpers.CompletedTask;
            }
            var outerTerminals = new XYResultTerminals();
            var innerTerminals = new XYResultTerminals();
            var primitiveParentDiagram = diagram;
            // Loops are only needed when some input is an array of digital waveforms. A scalar
            // digital comparison is scripted straight into the given diagram.
            if (XTerminal.DataType.IsArrayOfTypeAnyDimensions(i => i.IsDigitalWaveform()) ||
                YTerminal.DataType.IsArrayOfTypeAnyDimensions(i => i.IsDigitalWaveform()))
            {
                primitiveParentDiagram = CreateForLoopStructure(diagram, out outerTerminals, out innerTerminals);
            }
            // We fall to this point if its digital>(scalar or array)
            ScriptPrimitiveCode(primitiveParentDiagram, out var primitiveXTerminal, out var primitiveYTerminal, out var primitiveResultTerminal);
            // This replaces the digital input with its Y values read through a property node, so
            // the primitive compares plain data against the other input.
            ScriptPrimitiveOperation(primitiveParentDiagram, primitiveXTerminal, primitiveYTerminal, primitiveResultTerminal,
                out var scriptXYResultTerminals);

            // Loop inner tunnels feed the scripted primitive. Without loops, the primitive's own
            // terminals act as the outer terminals directly.
            if (XTerminal.DataType.IsArrayOfTypeAnyDimensions(i => i.IsDigitalWaveform()) ||
                YTerminal.DataType.IsArrayOfTypeAnyDimensions(i => i.IsDigitalWaveform()))
            {
                // Wire the inner terminals of the structure to the primitive
                WiringHelpers.WireTogether(innerTerminals.XTerminal, scriptXYResultTerminals.XTerminal,
                    SourceModelIdSource.NoSourceModelId);
                WiringHelpers.WireTogether(innerTerminals.YTerminal, scriptXYResultTerminals.YTerminal,
                    SourceModelIdSource.NoSourceModelId);
                WiringHelpers.WireTogether(innerTerminals.ResultTerminal, scriptXYResultTerminals.ResultTerminal,
                    SourceModelIdSource.NoSourceModelId);
            }
            else
            {
                // On the scalar path, outerTerminals still holds the empty value it was created
                // with, so it must be replaced here before the associations below.
                outerTerminals = scriptXYResultTerminals;
            }

            // The plugin node's X and Y now map to the outermost generated terminals, either loop
            // tunnels or the primitive itself.
            terminalAssociator.AssociateTerminalByIdentifier(WaveformBinaryComparisonPluginNode.XTerminalIdentifier, outerTerminals.XTerminal);
            terminalAssociator.AssociateTerminalByIdentifier(WaveformBinaryComparisonPluginNode.YTerminalIdentifier, outerTerminals.YTerminal);
            // Element-wise comparison of an array gives a Boolean array. For aggregate comparison,
            // all elements are ANDed together into the single Boolean the node declared.
            if (CompareAggregates && XTerminal.DataType.IsArray())
            {
                var andNode = AndArrayElementsPrimitive.Create(diagram);
                WiringHelpers.WireTogether(outerTerminals.ResultTerminal, andNode.InputTerminal,
                    SourceModelIdSource.NoSourceModelId);
                // Route the result of the And Array Elements primitive to the plugin node result.
                terminalAssociator.AssociateTerminalByIdentifier(ResultTerminalIdentifier, andNode.OutputTerminal);
            }
            else
            {
                // The comparison result terminal is the same type as the old plugin node result terminal.
                terminalAssociator.AssociateTerminalByIdentifier(ResultTerminalIdentifier, outerTerminals.ResultTerminal);
            }

            // Every lowering step above is synchronous, so a completed task is returned.
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Create a property node for the Y values of the digital waveform and wire it to the comparison primitive.
        /// Returns the terminals that the enclosing structure has to be wired to.
        /// </summary>
        /// <param name="primitiveParentDiagram">Parent diagram the ScriptPrimitiveOperation will be inside</param>
        /// <param name="primitiveXTerminal">Primitive X Terminal in the parent diagram</param>
        /// <param name="primitiveYTerminal">Primitive Y Terminal in the parent diagram</param>
        /// <param name="primitiveResultTerminal">Primitive result Terminal in the parent diagram</param>
        /// <param name="scriptXYResultTerminals">Terminals to be used in the for loop that contains the script primitive</param>
        private void ScriptPrimitiveOperation(NationalInstruments.Dfir.Diagram primitiveParentDiagram, NationalInstruments.Dfir.Terminal primitiveXTerminal, NationalInstruments.Dfir.Terminal primitiveYTerminal,
            NationalInstruments.Dfir.Terminal primitiveResultTerminal, out XYResultTerminals scriptXYResultTerminals)
        {
            // Create a property node inside the for loop.  The terminals will be used to wire into the outer loop terminals
            var propertyNode = PropertyNode.Create(primitiveParentDiagram, PFTypes.DoubleAnalogWaveform);
            // The property node takes its instance type from whatever gets wired into it, which
            // here is the digital waveform input, and not from the analog type it was created
            // with.
            propertyNode.PullInstanceTypeFromConnectedTerminal = true;
            // Set <DigitalWaveform> instance, Y property of type <Double1D>
            propertyNode.AddPropertyItem(NIFieldAccessPolicies.Read, PFTypes.DoubleArray1D, "Y");
            // Exactly one property item is added above, so index 0 is that Y terminal.
            var propertyYTerminal = propertyNode.PropertyItems[0].Terminal;

            // Wire from the property node to the primitive
            if (XTerminal.DataType.GetElementTypeIfArray().IsDigitalWaveform())
            {
                // Digital input on X: the property node's instance input becomes the outer X, and
                // Y goes straight to the primitive.
                WiringHelpers.WireTogether(propertyYTerminal, primitiveXTerminal, SourceModelIdSource.NoSourceModelId);
                scriptXYResultTerminals.XTerminal = propertyNode.InstanceInTerminal;
                scriptXYResultTerminals.YTerminal = primitiveYTerminal;
            }
            else
            {
                // Otherwise Y is taken as the digital side and is routed through the property
                // node.
                WiringHelpers.WireTogether(propertyYTerminal, primitiveYTerminal, SourceModelIdSource.NoSourceModelId);
                scriptXYResultTerminals.XTerminal = primitiveXTerminal;
                scriptXYResultTerminals.YTerminal = propertyNode.InstanceInTerminal;
            }

            // The result always comes straight from the primitive, whichever side was digital.
            scriptXYResultTerminals.ResultTerminal = primitiveResultTerminal;
        }

        /// <summary>
        /// Create and wire a for loop with special handling for this for loop purpose.
        /// </summary>
        /// <param name="diagram">Parent diagram to build the structure in</param>
        /// <param name="outerTerminals">Terminals that are outside of the for loop</param>
        /// <param name="innerTerminals">Terminals that are inside of the innermost for loop</param>
        /// <returns>The diagram of the inner for loop (nexted)</returns>
        private NationalInstruments.Dfir.Diagram CreateForLoopStructure(NationalInstruments.Dfir.Diagram diagram, out XYResultTerminals outerTerminals,
            out XYResultTerminals innerTerminals)
        {
            // These hold the previous loop's tunnels so each new, deeper loop can be wired inside
            // the one before it.
            Tunnel tunnel1 = null;
            Tunnel tunnel2 = null;
            Tunnel tunnel3 = null;
            outerTerminals = new XYResultTerminals();
            ForLoop forLoop = null;
            // One loop is nested per array dimension, for example 2 loops for a 2D array. The
            // caller only gets here when at least one input is an array, so rank is 1 or more and
            // the loop below runs at least once.
            var rank = Math.Max(XTerminal.DataType.GetRankIfArray(), YTerminal.DataType.GetRankIfArray());
            // A scalar input enters without indexing, so every iteration sees the same value while
            // the array side is indexed.
            var tunnelMode1 = XTerminal.DataType.IsArray() ? TunnelMode.IndexingEnabled : TunnelMode.IndexingDisabled;
            var tunnelMode2 = YTerminal.DataType.IsArray() ? TunnelMode.IndexingEnabled : TunnelMode.IndexingDisabled;
            // Each pass builds its loop inside the previous loop's diagram, because diagram is
            // advanced at the end of the body.
            for (int loopCount = 0; loopCount < rank; loopCount++)
            {
                forLoop = ForLoop.Create(diagram);
                var tunnelLeft = forLoop.CreateTunnel(Direction.Input, tunnelMode1, PFTypes.DigitalWaveformArray1D, PFTypes.DigitalWaveform);
                var tunnelRight = forLoop.CreateTunnel(Direction.Input, tunnelMode2, PFTypes.DigitalWaveformArray1D, PFTypes.DigitalWaveform);
                // The output tunnel indexes, so each nesting level adds one dimension to the
                // Boolean result.
                var tunnelMiddle = forLoop.CreateTunnel(Direction.Output, TunnelMode.IndexingEnabled, PFTypes.Boolean, PFTypes.BooleanArray1D);

                // This is true after the first itteration
                if ((tunnel1 != null) && (tunnel2 != null) && (tunnel3 != null))
                {
                    // Inner levels feed from the enclosing loop's inner tunnels. The result is
                    // wired in the reverse direction, from the inner loop's output out to the
                    // enclosing tunnel.
                    WiringHelpers.WireTogether(tunnel1.GetInnerTerminal(), tunnelLeft.GetOuterTerminal(), SourceModelIdSource.GenerateNextSourceModelId);
                    WiringHelpers.WireTogether(tunnel2.GetInnerTerminal(), tunnelRight.GetOuterTerminal(), SourceModelIdSource.GenerateNextSourceModelId);
                    // invert the result terminal sourceModelIds
                    WiringHelpers.WireTogether(tunnelMiddle.GetOuterTerminal(), tunnel3.GetInnerTerminal(), SourceModelIdSource.GenerateNextSourceModelId);
                }
                else
                {
                    // The first, outermost loop supplies the terminals the plugin node gets
                    // associated with.
                    outerTerminals.XTerminal = tunnelLeft.GetOuterTerminal();
                    outerTerminals.YTerminal = tunnelRight.GetOuterTerminal();
                    outerTerminals.ResultTerminal = tunnelMiddle.GetOuterTerminal();
                }

                tunnel1 = tunnelLeft;
                tunnel2 = tunnelRight;
                tunnel3 = tunnelMiddle;
                // Moving into the new loop's diagram is what makes the next iteration nest.
                diagram = forLoop.Diagram;
            }
            // Now that we have created the loop(s), return the diagram that still needs the prim built into it
            innerTerminals.XTerminal = tunnel1.GetInnerTerminal();
            // These are inner tunnels of the innermost loop, where the primitive is placed.
            innerTerminals.YTerminal = tunnel2.GetInnerTerminal();
            innerTerminals.ResultTerminal = tunnel3.GetInnerTerminal();

            // forLoop is the last loop created, so this is the innermost diagram.
            return forLoop.Diagram;
        }

        /// <summary>
        /// Holds the terminals in an outer and an inner structure and the result terminal
        /// </summary>
        private struct XYResultTerminals
        {
            /// <summary>
            /// One of the two waveform input terminals
            /// </summary>
            public NationalInstruments.Dfir.Terminal XTerminal;
            /// <summary>
            /// One of the two waveform input terminals
            /// </summary>
            public NationalInstruments.Dfir.Terminal YTerminal;
            /// <summary>
            /// The  indicator isEqual/isNotEqual output terminal
            /// </summary>
            public NationalInstruments.Dfir.Terminal ResultTerminal;
        }
    }
}
