/*
 * Rewrites coercions on a dataflow graph so that each one becomes explicit coercion nodes on
 * individual wire branches. Execute walks the block diagram recursively, including every
 * structure's diagrams. On each diagram it collects wires, coercion nodes whose input and output
 * types are equal, and (when enabled) coercion nodes that can be decomposed. It then decomposes
 * the wires, removes the equal-type coercions, and turns each decomposable coercion back into a
 * plain wire that is decomposed again. Array coercions become nested for-loops with element
 * coercions inside, and cluster coercions become unbundle/bundle property nodes with per-member
 * coercions; both recurse into the wires they create.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir.Transforms
{
    /// <summary>
    /// Transform to decompose coercion nodes into individual wires with coercions on them
    /// </summary>
    public sealed class CoercionNodeDecomposition :
        IDfirTransform
    {
        /// <summary>
        /// When true, array and cluster coercions are expanded into loops or bundle/unbundle nodes,
        /// and decomposable coercion nodes are collected; when false, such wires get a single
        /// coercion node like any other wire.
        /// </summary>
        private readonly bool _shouldDecomposeArrayAndClusterCoercion;
        /// <summary>
        /// When true, a coercion into an enum whose sink is not a Primitive also gets an
        /// in-range-and-coerce step before the coercion node.
        /// </summary>
        private readonly bool _shouldDecomposeCoercionToEnum;
        /// <summary>
        /// When false, NeedsCoercionNode treats a TypesEquivalent comparison as needing no
        /// coercion; when true, that result is left to IsCoercionRequired.
        /// </summary>
        private readonly bool _considerArraySizeCoercion;
        /// <summary>
        /// Passed to SemanticAnalysisTools when comparing a terminal's type with the type of the
        /// wire end it is connected to.
        /// </summary>
        private readonly ISemanticAnalysisTargetInfo _semanticAnalysisTargetInfo;

        /// <summary>
        /// Private so that instances are built only through the two factory methods, which fix the
        /// combination of flags.
        /// </summary>
        private CoercionNodeDecomposition(ISemanticAnalysisTargetInfo targetInfo, bool shouldDecomposeArrayAndClusterCoercion, bool shouldDecomposeCoercionToEnum, bool considerArraySizeCoercion)
        {
            _semanticAnalysisTargetInfo = targetInfo;
            _shouldDecomposeArrayAndClusterCoercion = shouldDecomposeArrayAndClusterCoercion;
            _shouldDecomposeCoercionToEnum = shouldDecomposeCoercionToEnum;
            _considerArraySizeCoercion = considerArraySizeCoercion;
        }

        /// <summary>
        /// This should only do what's needed to insert a type equivalent coercion node in the DFIR for a given non-connectable terminal.
        /// </summary>
        public static CoercionNodeDecomposition CreateForExplicitCoercionInsertion(
            ISemanticAnalysisTargetInfo targetInfo,
            bool considerArraySizeCoercion)
        {
            // Array/cluster expansion and enum range checks are both off, so wires only get single
            // coercion nodes where types differ.
            return new CoercionNodeDecomposition(targetInfo, false, false, considerArraySizeCoercion);
        }

        /// <summary>
        /// This is the used for the compile transform to decompose Array and cluster coercion nodes.
        /// </summary>
        public static CoercionNodeDecomposition CreateForCoercionDecomposition(
            ISemanticAnalysisTargetInfo targetInfo,
            bool insertEnumRangeCheck,
            bool considerArraySizeCoercion)
        {
            // Array/cluster expansion is always on here; only the enum range check and array-size
            // handling come from the caller.
            return new CoercionNodeDecomposition(targetInfo, true, insertEnumRangeCheck, considerArraySizeCoercion);
        }

        /// <summary>
        /// Explicit interface implementation, so the transform runs only through an IDfirTransform
        /// reference; the cancellation token is not consulted.
        /// </summary>
        void IDfirTransform.Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            Verifier.VerifyArgumentIsNotNull(dfirRoot, nameof(dfirRoot));

            // Starts the recursive walk at the root block diagram; nested diagrams are reached
            // through the structures found on it.
            Decompose(dfirRoot.BlockDiagram);
        }

        /// <summary>
        /// Given a dataflow node, worm all its connected non-connectable terminals with coercion nodes that always
        /// convert to the type of the terminal. Use <see cref="T:NationalInstruments.Compiler.IDfirTransform" /> to
        /// eliminate the nodes that turn out to be unnecessary.
        /// </summary>
        public static void InsertCoercionsAroundNode(ISemanticAnalysisTargetInfo targetInfo, Node node)
        {
            // Uses a throwaway instance with array-size coercion considered, so only
            // NeedsCoercionNode's comparison logic is borrowed and no array or cluster expansion
            // happens.
            var insertCoercionTransform = CoercionNodeDecomposition.CreateForExplicitCoercionInsertion(targetInfo, true);
            // Input terminals get a coercion only when their type comparison says one is needed;
            // unconnected inputs are skipped because NeedsCoercionNode requires a wire on the
            // other end.
            foreach (var terminal in node.InputTerminals.Where(t => t.IsConnected))
            {
                if (insertCoercionTransform.NeedsCoercionNode(terminal))
                {
                    NationalInstruments.Dfir.Transforms.CoercionNodeDecomposition.InsertCoercionNodeUpstreamFromInputTerminal(terminal, terminal);
                }
            }
            // Every connected output gets a coercion node without any type check; its input type
            // is the node's output type and its output type is the wire's input type, so redundant
            // ones are left for a later pass to remove.
            foreach (var terminal in node.OutputTerminals.Where(t => t.IsConnected))
            {
                // The terminal itself is passed as the source-model-id source, so the new node and
                // its terminals carry the ids of the terminal it wraps.
                NationalInstruments.Dfir.Transforms.CoercionNodeDecomposition.AddCoercionNodeAtBeginningOfConnectedWire(terminal, terminal);
            }
        }


        /// <summary>
        /// A coercion whose input and output data types are equal does nothing and can be replaced
        /// by direct wiring; any non-coercion node returns false.
        /// </summary>
        private bool IsNullCoercion(Node node)
        {
            if (node is CoercionNode)
            {
                var coercionNode = node as CoercionNode;
                // Equality is checked from the output type's side; terminals whose types merely
                // coerce into each other do not count.
                if (coercionNode.OutputTerminal.DataType.Equals(coercionNode.InputTerminal.DataType))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true for a coercion node with a connected output that is either an
        /// array-to-array or cluster-to-cluster coercion this transform can expand, or a coercion
        /// into an enum feeding at least one non-Primitive sink.
        /// </summary>
        private bool IsDecomposableCoercion(Node node)
        {
            var coercionNode = node as CoercionNode;
            // A coercion with an unconnected output is never decomposed, which also keeps the
            // later Verifier check on its connected terminal from failing.
            if ((coercionNode != null) && (coercionNode.OutputTerminal.IsConnected))
            {
                var fromType = coercionNode.InputTerminal.DataType;
                var toType = coercionNode.OutputTerminal.DataType;

                // The array and cluster checks each return false unless both types are of the
                // matching kind, so at most one of them can succeed.
                if(this.ShouldDecomposeArrayCoercion(fromType, toType)
                    || this.ShouldDecomposeClusterCoercion(fromType, toType))
                {
                    return true;
                }

                // enum input type in cluster, variant, or IDE indicator/control needs decomposition
                // won't be decomposed in primitive
                if (toType.IsEnumeration())
                {
                    // One non-Primitive sink is enough; the node is only left alone when every
                    // sink is a Primitive.
                    foreach (var terminal in coercionNode.OutputTerminal.GetImmediateSinkTerminals())
                    {
                        if(!(terminal.ParentNode is Primitive))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Nodes are only classified while iterating diagram.Nodes; all graph edits happen after
        /// the loop, so the node collection is not modified during enumeration, except inside
        /// nested structures, which are handled immediately on their own diagrams.
        /// </summary>
        private void Decompose(Diagram diagram)
        {
            var wires = new List<Wire>();
            var nullCoercions = new List<CoercionNode>();
            var decomposableCoercions = new List<CoercionNode>();
            // The checks run in order, so a node matching an earlier branch is never tested by a
            // later one; a coercion with equal types is therefore never treated as decomposable.
            foreach (Node node in diagram.Nodes)
            {
                // Structures are recursed into before the rest of this diagram is changed, so
                // inner diagrams are finished first.
                if (node is Structure)
                {
                    Decompose(node as Structure);
                }
                else if (node is Wire)
                {
                    wires.Add(node as Wire);
                }
                else if (this.IsNullCoercion(node))
                {
                    nullCoercions.Add(node as CoercionNode);
                }
                else if (this._shouldDecomposeArrayAndClusterCoercion && this.IsDecomposableCoercion(node))
                {
                    decomposableCoercions.Add(node as CoercionNode);
                }
            }
            // Wires are decomposed before coercion nodes are touched; coercion nodes inserted by
            // this step are not in the collected lists and are not revisited on this pass.
            Decompose(wires);

            // Each equal-type coercion is spliced out, with its source wired straight to all its
            // sinks.
            foreach (CoercionNode nullCoercion in nullCoercions)
            {
                this.Eliminate(nullCoercion);
            }

            // Runs last because eliminating these coercions rewires and then re-decomposes their
            // source wires, and those wires must already exist in their final form.
            Decompose(decomposableCoercions);
        }

        /// <summary>
        /// Removes a coercion node and connects its upstream source terminal directly to every sink
        /// its output fed, returning that source terminal so the caller can find the wire now
        /// carrying the uncoerced value.
        /// </summary>
        private Terminal Eliminate(CoercionNode coercionNode)
        {
            var sourceTerminal = coercionNode.InputTerminal.GetImmediateSourceTerminal();
            var sinkTerminals = coercionNode.OutputTerminal.GetImmediateSinkTerminals().ToArray();

            // With no sinks there is nothing to rewire, so the node is simply removed together
            // with its wiring.
            if (sinkTerminals.Length > 0)
            {
                foreach (var sinkTerminal in sinkTerminals)
                {
                    // Each sink now receives the unconverted value directly; any needed conversion
                    // has to be re-added by decomposing the source wire.
                    WiringHelpers.WireTogether(sourceTerminal, sinkTerminal, SourceModelIdSource.SourceTerminal);
                }
                var output_terminal = coercionNode.InputTerminal.ConnectedTerminal; //must happen before output_terminal.Disconnect();
                // Disconnecting and then removing that wire end leaves the upstream wire with only
                // its new branches to the former sinks.
                output_terminal.Disconnect();
                (output_terminal.ParentNode as Wire).RemoveOutput(output_terminal);
                // The node itself is removed only after its input branch is gone, since its output
                // sinks were already moved.
                coercionNode.RemoveFromGraph();
            }
            else
            {
                coercionNode.RemoveFromGraphWithUnwire();
            }
            // The returned terminal is the wire source feeding the old coercion, so its connected
            // terminal belongs to the wire that now reaches the former sinks.
            return sourceTerminal;
        }

        /// <summary>
        /// Turns each decomposable coercion back into a plain wire and then decomposes those wires,
        /// so array and cluster coercions are re-expressed as loops or bundle nodes.
        /// </summary>
        private void Decompose(List<CoercionNode> decomposableCoercions)
        {
            // A set, so a wire that fed several decomposable coercions is decomposed once, even
            // though each coercion's elimination adds branches to it.
            var decomposableWires = new HashSet<Wire>();
            foreach (var coercionNode in decomposableCoercions)
            {
                // IsDecomposableCoercion already required a connected output, so this check only
                // fails if the graph changed between collection and here.
                Verifier.VerifyValueIsNotNull(coercionNode.OutputTerminal.ConnectedTerminal, "ConnectedTerminal");
                var term = Eliminate(coercionNode);
                // After Eliminate, the returned source terminal is connected to the upstream wire,
                // which now carries the value straight to the former sinks.
                var wire = term.ConnectedTerminal.ParentNode as Wire;
                decomposableWires.Add(wire);

            }

            // Decomposing happens after all eliminations so each wire is expanded with all of its
            // new branches present.
            foreach (var wire in decomposableWires)
            {
                Decompose(wire);
            }

        }

        /// <summary>
        /// Each diagram of the structure is processed independently by the diagram overload, which
        /// recurses further into nested structures.
        /// </summary>
        private void Decompose(Structure structure)
        {
            foreach (Diagram diagram in structure.Diagrams)
            {
                Decompose(diagram);
            }
        }

        /// <summary>
        /// Decomposes each wire in turn; used both for wires collected from a diagram and for the
        /// per-member wires created by cluster expansion.
        /// </summary>
        private void Decompose(List<Wire> wires)
        {
            foreach (var wire in wires)
            {
                Decompose(wire);
            }
        }

        /// <summary>
        /// Dispatches on the wire's source type: arrays and clusters go to their expanding
        /// decompositions only when the array/cluster flag is set; otherwise, and for every other
        /// type, a single coercion node per sink is used.
        /// </summary>
        private void Decompose(Wire wire)
        {
            // Handle arrays and cluster coercions if the flag for decomposing array and cluster is on
            if (wire.SourceTerminal.DataType.IsArray())
            {
                // Without the flag, an array wire is handled exactly like a scalar one by
                // DecomposeWire.
                if (this._shouldDecomposeArrayAndClusterCoercion)
                {
                    this.DecomposeArrayWire(wire);
                }
                else
                {
                    // The early returns keep an array or cluster wire from also falling through to
                    // the general case below.
                    this.DecomposeWire(wire);
                }
                return;
            }
            else if (wire.SourceTerminal.DataType.IsCluster())
            {
                if (this._shouldDecomposeArrayAndClusterCoercion)
                {
                    this.DecomposeClusterWire(wire);
                }
                else
                {
                    this.DecomposeWire(wire);
                }
                return;
            }
            // Decompose the wire in the general case
            this.DecomposeWire(wire);
        }

        /// <summary>
        /// For each wire branch whose sink needs a coercion, inserts one coercion node and then
        /// moves every other branch whose sink has the same type onto that node's output, so a
        /// given target type is converted only once.
        /// </summary>
        private void DecomposeWire(Wire wire)
        {
            // 1. Find coercions on the outermost level and fix them using instantaneous conversion nodes
            var newUnusedTerminals = new List<Terminal>();
            // Branches moved by EliminateRedundantConversions are disconnected, so later
            // iterations skip them via IsConnectedOutput.
            foreach (var terminal in wire.Terminals)
            {
                if (terminal.IsConnectedOutput)
                {
                    var connectedTerminal = terminal.ConnectedTerminal;
                    // This call also resets the wire end's data type to the wire's source type
                    // before comparing.
                    if (this.NeedsCoercionNode(connectedTerminal))
                    {
                        this.DecomposeCoercion(wire, terminal);
                        // Branches moved off the wire are only recorded here, so wire.Terminals is
                        // not modified while it is being enumerated.
                        this.EliminateRedundantConversions(terminal, connectedTerminal, wire, newUnusedTerminals);
                    }
                }
            }
            // Removing the moved branches after the loop leaves the wire with only the branches
            // still in use.
            foreach (Terminal t in newUnusedTerminals)
            {
                wire.RemoveOutput(t);
            }

            return;
        }

        /// <summary>
        /// Decides whether an input terminal connected to a wire needs a coercion, first forcing
        /// the wire end's type to the wire's source type so the comparison uses the actual upstream
        /// type.
        /// </summary>
        private bool NeedsCoercionNode(Terminal inputTerminal)
        {
            var sourceWire = inputTerminal.ConnectedTerminal.ParentNode as Wire;
            Log.Assert(1780024157, sourceWire != null, "input terminal must be connected to a wire");
            // Side effect: the connected wire end's data type is overwritten, and callers rely on
            // it matching the wire source afterwards.
            inputTerminal.ConnectedTerminal.DataType = sourceWire.SourceTerminal.DataType;
            CopyCompareResult copyCompareResult = SemanticAnalysisTools.CompareTypesOfTerminalAndConnectedTerminal(this._semanticAnalysisTargetInfo, inputTerminal);
            bool needsCoercion;
            // Example: two arrays that compare as TypesEquivalent need no coercion with the size
            // flag off, but with it on the result goes to IsCoercionRequired, so a size difference
            // can still produce a coercion.
            if (copyCompareResult == CopyCompareResult.TypesEquivalent && !this._considerArraySizeCoercion)
            {
                needsCoercion = false;
            }
            else
            {
                // All other comparison results, including the coerced-equality ones, are decided
                // by IsCoercionRequired.
                needsCoercion = copyCompareResult.IsCoercionRequired();
            }
            return needsCoercion;
        }

        /// <summary>
        /// Inserts one coercion node between a wire branch and its sink, converting to the sink's
        /// type, and for enum sinks outside primitives optionally adds a range check in front of
        /// that node.
        /// </summary>
        private void DecomposeCoercion(Wire wire, Terminal outputTerminalOfWire)
        {
            Log.Assert(3540463989, outputTerminalOfWire.ParentNode.Equals(wire), "output terminal is not on given wire");
            var sinkTerminal = outputTerminalOfWire.ConnectedTerminal;
            ValriTor toType = sinkTerminal.DataType;
            // The sink's type is captured beforehand because the coercion node takes it as its
            // output type; afterwards the wire branch feeds the coercion node's input instead of
            // the sink.
            InsertCoercionNodeUpstreamFromInputTerminal(sinkTerminal, wire);

            // coercionNode doesn't check range so we need to take care of it

            var isDestTerminalPrimitive = sinkTerminal.ParentNode is Primitive;
            // Enum range checking is skipped for Primitive sinks and whenever the enum flag is
            // off, leaving only the bare coercion node.
            if (toType.IsEnumeration() && !isDestTerminalPrimitive
                && this._shouldDecomposeCoercionToEnum)
            {
                InsertEnumRangeCheck(outputTerminalOfWire, toType);
            }
        }

        /// <summary>
        /// Splices an in-range-and-coerce primitive between a wire end and the node it feeds,
        /// clamping the value to the enum's index range of 0 through member count minus 1.
        /// </summary>
        private static void InsertEnumRangeCheck(Terminal sourceTerminal, ValriTor destinationType)
        {
            // Called after the coercion node is inserted, so this sink is the coercion node's
            // input, which has the same type as the wire end.
            var sinkTerminal = sourceTerminal.ConnectedTerminal;
            Log.Assert(923755209, sourceTerminal.DataType.Equals(sinkTerminal.DataType), "source and sink terminals not of the same type");
            Log.Assert(1150745821, destinationType.GetDataType().GetNumberOfIntegerBits() <= 32, "enum type should not be bigger than unsigned 32 bit integer");
            // The wire end is freed so it can feed either the complex splitter or the range-check
            // primitive directly.
            sourceTerminal.Disconnect();
            var nodeType = sourceTerminal.DataType;
            var diagram = sourceTerminal.ParentDiagram;

            Terminal realTerminal = null;
            // For a complex value only the real part is range-checked; the splitter's complex
            // input takes the wire end.
            if (nodeType.IsComplex())
            {
                var reimInToReOutImOut = ComplexToRealAndImaginaryPrimitive.Create(diagram);
                reimInToReOutImOut.ComplexInTerminal.DataType = nodeType;
                sourceTerminal.ConnectTo(reimInToReOutImOut.ComplexInTerminal);
                Log.Assert(1422974687, nodeType.IsFloatingPoint(), "Invalid complex type");
                reimInToReOutImOut.RealTerminal.DataType = nodeType;
                realTerminal = reimInToReOutImOut.RealTerminal;
            }

            // The range check's value input and output both use the incoming value's type, so the
            // coercion node downstream still performs the conversion to the enum.
            var inRangeAndCoercePrimitive = InRangeAndCoercePrimitive.Create(diagram);
            inRangeAndCoercePrimitive.IsInRangeTerminal.DataType = SolvaNia.Boolean;
            inRangeAndCoercePrimitive.ValueInTerminal.DataType = nodeType;

            if (realTerminal != null)
            {
                WiringHelpers.WireTogether(realTerminal, inRangeAndCoercePrimitive.ValueInTerminal, SourceModelIdSource.SourceTerminal);
            }
            else
            {
                sourceTerminal.ConnectTo(inRangeAndCoercePrimitive.ValueInTerminal);
            }

            // Example: an enum with 4 members gives an upper limit of 3; with 0 as the lower
            // limit, the valid indexes are 0, 1, 2 and 3.
            int localMaxNumber = destinationType.GetMembers().Count - 1;

            var localMaxConstant = Constant.Create(diagram, (long)localMaxNumber, SolvaNia.Int64);
            inRangeAndCoercePrimitive.UpperLimitTerminal.DataType = localMaxConstant.DataType;
            WiringHelpers.WireTogether(localMaxConstant.OutputTerminal, inRangeAndCoercePrimitive.UpperLimitTerminal, SourceModelIdSource.SourceTerminal);

            // The lower limit is always 0, as a 64-bit constant matching the upper limit's type.
            var localMinConstant = Constant.Create(diagram, 0L, SolvaNia.Int64);
            inRangeAndCoercePrimitive.LowerLimitTerminal.DataType = localMinConstant.DataType;
            WiringHelpers.WireTogether(localMinConstant.OutputTerminal, inRangeAndCoercePrimitive.LowerLimitTerminal, SourceModelIdSource.SourceTerminal);

            inRangeAndCoercePrimitive.ValueOutTerminal.DataType = nodeType;
            // The checked value goes to the original sink, which is the coercion node's input.
            WiringHelpers.WireTogether(inRangeAndCoercePrimitive.ValueOutTerminal, sinkTerminal, SourceModelIdSource.SourceTerminal);
        }

        /// <summary>
        /// Decomposes an array wire: branches whose sinks need an array-to-array coercion share one
        /// set of nested for-loops that index the source, with each sink getting its own output
        /// tunnels; other branches needing coercion get a single coercion node.
        /// </summary>
        private void DecomposeArrayWire(Wire wire)
        {
            var sourceType = wire.SourceTerminal.DataType;
            var unusedTerminals = new List<Terminal>();
            var forLoops = new List<ForLoop>();
            // Shared across sinks through ref: null until the first array coercion builds the
            // loops, then the innermost element terminal that every later sink branches from.
            Terminal innerSourceTerminal = null;
            // The wire inside the innermost loop carrying source elements to the output tunnels;
            // it is decomposed at the end so element-level coercions are inserted there.
            Wire newSourceWire = null;
            foreach (var outputTerminalOfWire in wire.Terminals)
            {
                if (outputTerminalOfWire.IsConnectedOutput)
                {
                    var connectedTerminalOfOutputTerminalOfWire = outputTerminalOfWire.ConnectedTerminal;
                    if (this.NeedsCoercionNode(connectedTerminalOfOutputTerminalOfWire))
                    {
                        // The branch is disconnected first because both helpers below expect an
                        // unconnected wire end.
                        outputTerminalOfWire.Disconnect();

                        // Arrays of different ranks, or comparisons outside the accepted results,
                        // fall back to a whole-array coercion node.
                        if (!this.ShouldDecomposeArrayCoercion(sourceType, connectedTerminalOfOutputTerminalOfWire.DataType))
                        {
                            AddCoercionNodeBetweenWireEndAndDisconnectedTerminal(outputTerminalOfWire, connectedTerminalOfOutputTerminalOfWire, wire);
                        }
                        else
                        {
                            // Only the first call builds loops and returns a new wire; later calls
                            // branch the existing inner wire and return the same wire passed in.
                            newSourceWire = this.DecomposeArrayCoercion(wire, outputTerminalOfWire,
                                connectedTerminalOfOutputTerminalOfWire, unusedTerminals, forLoops, ref innerSourceTerminal,
                                newSourceWire);
                            newSourceWire.SetSourceModelIds(wire);
                        }
                        // Other branches with the same sink type are moved onto the wire now
                        // feeding this sink and queued for removal.
                        this.EliminateRedundantConversions(outputTerminalOfWire, connectedTerminalOfOutputTerminalOfWire, wire, unusedTerminals);
                    }
                }
            }
            // Non-null only if at least one branch was expanded into loops.
            if (newSourceWire != null)
            {
                Decompose(newSourceWire);
                // The loops are passed on only after their inner wire is decomposed, so they
                // already hold their element coercions.
                this.DecomposeForLoops(forLoops);
            }
            // Branches are removed after enumeration so wire.Terminals is not changed while it is
            // being iterated.
            foreach (var t in unusedTerminals)
            {
                wire.RemoveOutput(t);
            }
            return;
        }

        /// <summary>
        /// True only when both types are arrays and the copy comparison says they are equal or
        /// equivalent once coerced, or already equivalent; other results mean the arrays cannot be
        /// expanded element by element.
        /// </summary>
        private bool ShouldDecomposeArrayCoercion(ValriTor inputType, ValriTor outputType)
        {
            bool shouldDecomposeArrayCoercion = false;
            // A non-array on either side always yields false, so a scalar-to-array coercion is
            // never expanded.
            if (inputType.IsArray() && outputType.IsArray())
            {
                // decompose coercion of compatible arrays of same rank
                CopyCompareResult compareCoercionResult = CompareDataTypes.CompareTypesForCopy(inputType, outputType);
                // frowns on negative, but the more exact checks are pre-filtered in NeedsCoercionNode
                if (compareCoercionResult == CopyCompareResult.TypesOnlyEqualWhenCoerced ||
                    compareCoercionResult == CopyCompareResult.TypesEquivalentWhenCoerced ||
                    compareCoercionResult == CopyCompareResult.TypesEquivalent)
                {
                    shouldDecomposeArrayCoercion = true;
                }
            }
            return shouldDecomposeArrayCoercion;
        }

        /// <summary>
        /// Precondition: the type of wire.SourceTerminal is the input type of the coercion
        /// </summary>
        /// <param name="wire"></param>
        private Wire DecomposeArrayCoercion
            (Wire wire, Terminal outputTerminal, Terminal connectedTerminal,
             List<Terminal> unusedTerminals, List<ForLoop> forLoops,
             ref Terminal innerSourceTerminal, Wire newWire)
        {
            // The sink type is the type of the terminal that originally consumed the branch.
            var sourceType = wire.SourceTerminal.DataType;
            var sinkType = connectedTerminal.DataType;
            Log.Assert(2375264063, sourceType.GetRank() > 0 && sourceType.GetRank() == sinkType.GetRank(), "Coercion between arrays of different dimensions");
            // The first array sink builds the input loops from its own wire end; later sinks do
            // not need that end anymore, so it is marked for removal.
            if (innerSourceTerminal == null)
            {
                innerSourceTerminal = CreateForLoopWithInputTunnelsForArrayCoercion(wire, sourceType, sinkType, forLoops, innerSourceTerminal, outputTerminal);
            }
            else
            {
                unusedTerminals.Add(outputTerminal);
            }
            // Walks from the outer sink inward, creating one auto-indexing output tunnel per
            // dimension so values built in the innermost loop are assembled back to the sink's
            // type.
            Terminal currentSinkTerminal = connectedTerminal;
            for (int rank = 0; rank < sourceType.GetRank(); ++rank)
            {
                // Loops are indexed outermost first; each output tunnel takes the current level's
                // array type outside and that element type made into an array of one fewer rank
                // inside.
                Tunnel outputTunnel = forLoops.ElementAt(rank).CreateTunnel(Direction.Output, TunnelMode.AutoIndexing,
                    currentSinkTerminal.DataType,
                    currentSinkTerminal.DataType.GetElementType().MakeArray(currentSinkTerminal.DataType.GetRank() - 1));
                WiringHelpers.WireTogether(outputTunnel.GetOuterTerminal(), currentSinkTerminal, SourceModelIdSource.SourceTerminal);
                // The inner end of this level's tunnel becomes the sink for the next, more deeply
                // nested level.
                currentSinkTerminal = outputTunnel.GetInnerTerminal(0);
            }
            // Create new wire for the coercions
            if (innerSourceTerminal.IsConnected)
            {
                // Already connected means an earlier sink wired the innermost element, so this
                // sink only gets a new branch of that wire.
                Log.Assert(3846077559, innerSourceTerminal.ConnectedTerminal.ParentNode is Wire, "parent node of the source terminal for the coercion is not a wire");
                var outputOnCurrentWire = ((Wire)innerSourceTerminal.ConnectedTerminal.ParentNode).CreateBranch();

                outputOnCurrentWire.ConnectTo(currentSinkTerminal);
            }
            else
            {
                // The first sink creates the wire, so no wire may have been returned before.
                Log.Assert(3749799312, newWire == null, "Wire for the array coercion already exists!");
                WiringHelpers.WireTogether(innerSourceTerminal, currentSinkTerminal, SourceModelIdSource.SourceTerminal);
                // This wire is what the caller decomposes to insert the element coercions.
                newWire = innerSourceTerminal.ConnectedTerminal.ParentNode as Wire;
            }
            return newWire;
        }

        /// <summary>
        /// Returns true when the sink is a fixed-size array and the source is either variable-sized
        /// or has different per-dimension sizes; such coercions get loops with constant counts.
        /// </summary>
        private static bool HasCoercionToFixedSized(ValriTor sourceType, ValriTor sinkType)
        {
            if (sinkType.IsArray())
            {
                // A sink array with a non-array source throws InvalidStateException instead of
                // returning.
                Verifier.Verify(sourceType.IsArray(), delegate
                {
                    throw new InvalidStateException("The two types should be structurally equivalent");
                });
                if (sinkType.IsFixedSizeArray())
                {
                    // although type equivalent, the intent of the user is to change, other users could rely on the
                    // exception thrown by this coercion when conversion is not possible because of the difference in size
                    if (sourceType.IsVariableArray() || !sinkType.GetRankSizes().SequenceEqual(sourceType.GetRankSizes()))
                    {
                        // Example: source fixed at 3x4 and sink fixed at 3x5 differ in rank sizes,
                        // so this returns true; identical 3x4 sizes return false.
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Create the for loop structure with tunnels matching dimensions for linear conversion on the wire and its branches.
        /// Connect the wire and the inner terminal of dimension-0 for-loop
        /// <param name="wire">source wire of the coercion</param>
        /// <param name="sourceType">source type of the conversion</param>
        /// <param name="sinkType">destination type of the conversion</param>
        /// <param name="forLoops">for-loops that need IDFir transformations once built</param>
        /// <param name="innerSourceTerminal">terminal to connect the output of newly inserted coercion nodes inside for-loops to.
        /// Initially it could be null if this method is invoked the first time.</param>
        /// <param name="outputTerminal">terminal the original source terminal of the wire</param>
        /// </summary>
        private Terminal CreateForLoopWithInputTunnelsForArrayCoercion(
            Wire wire, ValriTor sourceType, ValriTor sinkType,
            List<ForLoop> forLoops, Terminal innerSourceTerminal, Terminal outputTerminal)
        {
            // The original wire end is typed as the source and becomes the entry point for the
            // outermost loop.
            outputTerminal.DataType = sourceType;
            innerSourceTerminal = outputTerminal;
            var currentDiagram = wire.ParentDiagram;

            // Workaround for NYXIC-417/NYXIC-365 until such time as the tunnels can do better type system verification.
            var hasCoercionToFixedSized = HasCoercionToFixedSized(sourceType, sinkType);
            // Evaluated once, so all dimensions use the same tunnel style.
            var currentOuterType = sourceType;
            // One for-loop per dimension, each nested in the previous loop's diagram; for a 2D
            // source, two loops are created and added to forLoops outermost first.
            for (int rank = 0; rank < sourceType.GetRank(); ++rank)
            {
                var forLoop = ForLoop.Create(currentDiagram);
                forLoop.SetSourceModelIds(wire);
                forLoops.Add(forLoop);
                Tunnel tunnel;
                // Fixed-size sinks use a constant loop count from the sink's rank sizes and a
                // last-value tunnel that passes the whole array in, rather than auto-indexing.
                if (hasCoercionToFixedSized)
                {
                    // We know this is a script-created for-loop using LabVIEW's auto-sizing semantics and thus we know
                    // the count terminal is an Int32. Therefore we can get the desired compatible value.
                    var scalarCount = (int) sinkType.GetRankSizes().ElementAt(rank);
                    // Example: a sink fixed at 3x4 sets the outer loop count to 3 and the inner
                    // one to 4.
                    ValriTor dataType = innerSourceTerminal.DataType;
                    tunnel = NationalInstruments.Dfir.Transforms.CoercionNodeDecomposition.ScriptConstantLoopMaxAndLastValueInputTunnel
                        (currentDiagram, forLoop, scalarCount, dataType);
                }
                else
                {
                    // Auto-indexing strips one dimension per loop, so the inner tunnel type is the
                    // element type as an array of one fewer rank.
                    ValriTor dataType = innerSourceTerminal.DataType;
                    var elementType = dataType.GetElementType().MakeArray(dataType.GetRank() - 1);
                    // Loop count then comes from the auto-indexed input.
                    tunnel = NationalInstruments.Dfir.Transforms.CoercionNodeDecomposition.ScriptAutoIndexedInputTunnel(forLoop, dataType, elementType);
                }
                // this shouldn't really be in this transformation method, but we do not know
                // if the caller is going to tunnel down again
                if (rank == 0)
                {
                    // At the outermost level the original wire end connects straight to the
                    // tunnel; at deeper levels the value lives in the enclosing loop's diagram and
                    // needs a new wire.
                    innerSourceTerminal.ConnectTo(tunnel.GetOuterTerminal(0));
                }
                else
                {
                    WiringHelpers.WireTogether(innerSourceTerminal, tunnel.GetOuterTerminal(0), SourceModelIdSource.SourceTerminal);
                }
                if (hasCoercionToFixedSized)
                {
                    // Example: for a 2D source, the outer loop indexes a rank-2 array and the
                    // inner loop a rank-1 array.
                    var arrayIndexCurrentDimension = sourceType.GetRank() - rank;
                    Terminal arraySource = tunnel.GetInnerTerminal(0);
                    innerSourceTerminal = IndexArrayWithLoopIteration(forLoop, arrayIndexCurrentDimension, wire, arraySource);
                }
                else
                {
                    // With auto-indexing, the tunnel's inner end already yields one element per
                    // iteration.
                    innerSourceTerminal = tunnel.GetInnerTerminal(0);
                }

                // update the type of the terminals to include full dimensions
                currentDiagram = forLoop.Diagram;
                // Each level steps the tracked type down once and stamps it on the new inner
                // source terminal.
                currentOuterType = currentOuterType.GetDereferenceType();
                innerSourceTerminal.DataType = currentOuterType;
            }
            return innerSourceTerminal;
        }

        /// <summary>
        /// Adds an array index node inside the loop that reads the element at the loop's iteration
        /// count, returning its element output as the per-iteration value.
        /// </summary>
        private static Terminal IndexArrayWithLoopIteration(ForLoop forLoop, int currentArrayRank, DfirElement sourceModelIdSource, Terminal arraySource)
        {
            // The index node is built for the given rank with a single index.
            var currentArrayIndexNode = ArrayIndexNode.Create(forLoop.Diagram, currentArrayRank, 1);
            currentArrayIndexNode.SetSourceModelIds(sourceModelIdSource);
            WiringHelpers.WireTogether(arraySource, currentArrayIndexNode.ArrayInTerminal, sourceModelIdSource.SourceModelIds);
            // The loop's iteration counter drives the first index.
            WiringHelpers.WireTogether(forLoop.LoopIteration.OutputTerminal, currentArrayIndexNode.GetIndexTerminal(0, 0), sourceModelIdSource.SourceModelIds);
            return currentArrayIndexNode.GetElementOutTerminal(0);
        }

        /// <summary>
        /// Creates an auto-indexing input tunnel with the given outer and inner types.
        /// </summary>
        private static Tunnel ScriptAutoIndexedInputTunnel(ForLoop forLoop, ValriTor outerType, ValriTor innerType)
        {
            var tunnel = forLoop.CreateTunnel(Direction.Input, TunnelMode.AutoIndexing, outerType, innerType);
            return tunnel;
        }

        /// <summary>
        /// Create an input tunnel with Last Value with its N destinations connected to the loop maxima of all rank-0 CR for-loops
        /// .</summary>
        /// <param name="currentDiagram"></param>
        /// <param name="forLoop">for-loops under consideration</param>
        /// <param name="loopCount">number of destination inner diagrams connecting to the tunnel's inner terminals</param>
        /// <param name="tunnelType"></param>
        private static Tunnel ScriptConstantLoopMaxAndLastValueInputTunnel(Diagram currentDiagram, ForLoop forLoop, int loopCount, ValriTor tunnelType)
        {
            // The loop count is fixed by a constant before the tunnel is added, so the loop does
            // not rely on auto-indexing for its count.
            ScriptConstantLoopMax(currentDiagram, forLoop, loopCount);

            // attach a last value tunnel
            var lastValueTunnel = forLoop.CreateTunnel(Direction.Input, TunnelMode.LastValue, tunnelType, tunnelType);
            // Last-value mode gives the same outer and inner type, so the whole array enters the
            // loop and indexing happens separately.
            return lastValueTunnel;
        }

        private static void ScriptConstantLoopMax(Diagram currentDiagram, ForLoop forLoop, int loopCount)
        {
            // The count is an Int32 constant placed in the diagram that contains the loop.
            var countConstant = Constant.Create(currentDiagram, loopCount, SolvaNia.Int32);
            countConstant.SetSourceModelIds(forLoop);
            // Wired to the loop-max terminal outside the loop.
            WiringHelpers.WireTogether(countConstant.OutputTerminal, forLoop.LoopMax.OuterTerminal, forLoop.SourceModelIds);
        }

        /// <summary>
        /// Passes each loop created for array coercion to polymorphic decomposition, in creation
        /// order, outermost first.
        /// </summary>
        private void DecomposeForLoops(List<ForLoop> forLoops)
        {
            foreach (var forLoop in forLoops)
            {
                PolymorphicDecomposition.CreateCaseStructureForPolymorphicDecomposition(forLoop);
            }
        }

        /// <summary>
        /// Builds a property node on the cluster type with one property item per member, in member
        /// order, each with the given field access and the member's type and name.
        /// </summary>
        private PropertyNode CreateBundleUnbundleClusterPropertyNode(Diagram parentDiagram, ValriTor clusterType, NIFieldAccessPolicies fieldAccess)
        {
            // Items are added in the order GetMembers returns them, which is what lets
            // DecomposeClusterWire pair items by position.
            var propertyNode = PropertyNode.Create(parentDiagram, clusterType,false);
            foreach (var member in clusterType.GetMembers())
            {
                propertyNode.AddPropertyItem(fieldAccess, member.GetDataType(), new PropertyPath(member.GetName()));
            }
            return propertyNode;
        }

        /// <summary>
        /// Decomposes a cluster wire: branches into a coercible cluster share one unbundle node,
        /// each such sink gets a bundle node built on a default value of its own type, and the
        /// member wires are then decomposed to add per-member coercions.
        /// </summary>
        private void DecomposeClusterWire(Wire wire)
        {
            var sourceType = wire.SourceTerminal.DataType;
            var currentWires = new List<Wire>();
            var unusedTerminals = new List<Terminal>();
            // Created on the first cluster coercion and reused by every later sink on this wire.
            PropertyNode unbundlePropertyNumber = null;

            // Only branches that are connected and whose sink needs a coercion are changed.
            foreach (var outputTerminalOfWire in wire.OutputTerminals)
            {
                if (outputTerminalOfWire.IsConnected && this.NeedsCoercionNode(outputTerminalOfWire.ConnectedTerminal))
                {
                    // Despite its name, this is the wire's own branch end, which is disconnected
                    // and reused as an input for the unbundle or coercion node.
                    var sinkTerminal = outputTerminalOfWire;
                    var connectedTerminalOfOutputTerminal = outputTerminalOfWire.ConnectedTerminal;
                    var innerWireDataType = connectedTerminalOfOutputTerminal.DataType;
                    sinkTerminal.Disconnect();
                    // Resetting the type to the wire's source type matches the input type the
                    // unbundle node or coercion node will expect.
                    sinkTerminal.DataType = sourceType;
                    // Clusters that cannot be expanded get a single whole-cluster coercion node.
                    if (!this.ShouldDecomposeClusterCoercion(sourceType, innerWireDataType))
                    {
                        AddCoercionNodeBetweenWireEndAndDisconnectedTerminal(sinkTerminal, connectedTerminalOfOutputTerminal, wire);
                    }
                    else
                    {
                        // Only the first sink's branch feeds the unbundle node; later branches are
                        // unneeded because their members are branched from the unbundle outputs.
                        if (unbundlePropertyNumber == null)
                        {
                            unbundlePropertyNumber = this.CreateBundleUnbundleClusterPropertyNode(wire.ParentDiagram,
                                sourceType, NIFieldAccessPolicies.Read);
                            sinkTerminal.ConnectTo(unbundlePropertyNumber.InstanceInTerminal);
                        }
                        else
                        {
                            unusedTerminals.Add(sinkTerminal);
                        }
                        // The bundle node writes every member of the target cluster, so each
                        // member value comes from the matching unbundled source member.
                        var bundlePropertyNode = this.CreateBundleUnbundleClusterPropertyNode(wire.ParentDiagram,
                            innerWireDataType, NIFieldAccessPolicies.WriteCreatingIf0);
                        // A default value of the target type is the instance the bundle
                        // overwrites, so the result has the sink's type.
                        var defaultValueConstant = Constant.Create(wire.ParentDiagram, innerWireDataType.CreateDefaultValue(), innerWireDataType);
                        // The inserted constant is excluded from the type-definition dependency
                        // check.
                        SanityCheckTypeDefinitionDependenciesTransform.Ignore(defaultValueConstant);
                        WiringHelpers.WireTogether(defaultValueConstant.OutputTerminal, bundlePropertyNode.InstanceInTerminal, SourceModelIdSource.SourceTerminal);
                        WiringHelpers.WireTogether(bundlePropertyNode.InstanceOutTerminal, connectedTerminalOfOutputTerminal, SourceModelIdSource.SourceTerminal);

                        // Members are paired by position, so the source and target clusters must
                        // have the same member count.
                        Log.Assert(905032554, (unbundlePropertyNumber.PropertyItems.Count == bundlePropertyNode.PropertyItems.Count), "clusters don't match in number");
                        int index = 0;
                        // The index tracks the matching bundle item for each unbundle item.
                        foreach (var item in unbundlePropertyNumber.PropertyItems)
                        {
                            var outTerminal = bundlePropertyNode.PropertyItems.ElementAt(index++).Terminal;
                            // A connected item was wired for an earlier sink, so this sink's
                            // member is branched off that existing wire.
                            if (item.Terminal.IsConnected)
                            {
                                var wireOfNode = item.Terminal.ConnectedTerminal.ParentNode as Wire;
                                Log.Assert(1463830204, wireOfNode != null, "the source item terminal is not connected to a wire terminal");
                                // Branching keeps one member wire per unbundle output, shared by
                                // all sinks.
                                var currentWireOutput = wireOfNode.CreateBranch();
                                currentWireOutput.ConnectTo(outTerminal);
                            }
                            else
                            {
                                // The first sink creates the member wire; its bundle input has the
                                // target member type, so decomposing the wire later adds a
                                // coercion if the member types differ.
                                WiringHelpers.WireTogether(item.Terminal, outTerminal, SourceModelIdSource.SourceTerminal);
                                // Each new member wire is recorded exactly once, which the count
                                // check after the loop relies on.
                                currentWires.Add((item.Terminal.ConnectedTerminal.ParentNode) as Wire);
                            }
                        }
                    }
                    // Other branches whose sink has the same cluster type are moved onto this
                    // sink's wire and their wire ends queued for removal.
                    this.EliminateRedundantConversions(outputTerminalOfWire, connectedTerminalOfOutputTerminal, wire,
                        unusedTerminals);
                }
            }

            // If an unbundle node was made, every one of its items must have produced exactly one
            // member wire.
            Log.Assert(2060319062, unbundlePropertyNumber == null || unbundlePropertyNumber.PropertyItems.Count == currentWires.Count, "All property items are not wired");
            // Per-member decomposition recurses into nested arrays and clusters, so coercions deep
            // inside the cluster are expanded as well.
            this.Decompose(currentWires);
            // Branches are removed after enumeration so wire.OutputTerminals is not changed while
            // iterating it.
            foreach (var t in unusedTerminals)
            {
                wire.RemoveOutput(t);
            }
        }

        /// <summary>
        /// True only when both types are clusters and the copy comparison is
        /// TypesOnlyEqualWhenCoerced or TypesEquivalent; unlike the array check,
        /// TypesEquivalentWhenCoerced is not accepted.
        /// </summary>
        private bool ShouldDecomposeClusterCoercion(ValriTor inputType, ValriTor outputType)
        {
            bool shouldDecomposeClusterCoercion = false;
            if (inputType.IsCluster() && outputType.IsCluster())
            {
                // decompose coercion of compatible clusters
                CopyCompareResult compareCoercionResult = CompareDataTypes.CompareTypesForCopy(inputType, outputType);
                // Any other comparison result leaves the cluster to a single coercion node.
                if (compareCoercionResult == CopyCompareResult.TypesOnlyEqualWhenCoerced ||
                    compareCoercionResult == CopyCompareResult.TypesEquivalent)
                {
                    shouldDecomposeClusterCoercion = true;
                }
            }
            return shouldDecomposeClusterCoercion;
        }

        /// <summary>
        /// After one branch's sink is served by a coercion, moves every other branch whose sink has
        /// the same data type onto the wire feeding that sink, and records their wire ends for
        /// later removal by the caller.
        /// </summary>
        private void EliminateRedundantConversions(
            Terminal currentSourceTerminal,
            Terminal currentSinkTerminal,
            Wire wire,
            List<Terminal> unusedTerminals)
        {
            // Types are compared by equality with the first sink, so sinks with merely compatible
            // types keep their own conversion.
            var currentSinkDataType = currentSinkTerminal.DataType;
            foreach (var terminal in wire.ConnectedOutputs)
            {
                // The branch just handled is skipped so it is not moved onto its own output.
                if (!terminal.Equals(currentSourceTerminal))
                {
                    var sinkDataType = terminal.ConnectedTerminal.DataType;
                    // Example: three branches feed I32, I32 and U8 sinks; once the first I32 sink
                    // is handled, the second I32 sink is moved onto its wire and the U8 sink is
                    // left for its own coercion.
                    if (sinkDataType.Equals(currentSinkDataType))
                    {
                        Log.Assert(1113569485, currentSinkTerminal.IsConnected, "Sink terminal unconnected");
                        Log.Assert(2376513896, currentSinkTerminal.ConnectedTerminal.ParentNode is Wire, "sink terminal is not connected to a wire output");
                        var existingWire = currentSinkTerminal.ConnectedTerminal.ParentNode as Wire;
                        var sinkTerminal = terminal.ConnectedTerminal;
                        terminal.Disconnect();
                        // A new branch of the wire feeding the first sink delivers the converted
                        // value to this sink too.
                        existingWire.CreateBranch().ConnectTo(sinkTerminal);
                        // The caller removes the wire end later; removing it here would change the
                        // wire while it is being enumerated.
                        unusedTerminals.Add(terminal);
                    }
                }
            }
        }

        /// <summary>
        /// Disconnects an input terminal from the wire end feeding it and inserts a coercion node
        /// between them, returning the new node.
        /// </summary>
        private static Node InsertCoercionNodeUpstreamFromInputTerminal(Terminal terminal, DfirElement sourceModelIdSource)
        {
            // The wire end is captured before disconnecting, since it cannot be found from the
            // terminal afterwards.
            Terminal wireSourceTerminal = terminal.ConnectedTerminal;
            terminal.Disconnect();

            // Make the constant terminal type is in sync with the type of terminal for which it is being inserted 
            wireSourceTerminal.DataType = ((Wire)wireSourceTerminal.ParentNode).SourceTerminal.DataType;
            // The wire end's type was just synced to the wire source, so the coercion converts
            // from the wire's source type to the terminal's type.
            return AddCoercionNodeBetweenWireEndAndDisconnectedTerminal(wireSourceTerminal, terminal, sourceModelIdSource);
        }

        /// <summary>
        /// Add a coercion node between the terminal and the start of the wire they are connected to.
        /// The destinations terminal value on the start of the wire is coerced as inputs to the terminal.
        /// This supports inserting coercions for coercion to Polymorphic Inputs
        /// </summary>
        /// <returns>inserted coercion node</returns>
        private static Node AddCoercionNodeAtBeginningOfConnectedWire(Terminal outputTerminalOfNode, DfirElement sourceModelIdSource)
        {
            // Requires a connected output of a non-wire node; the coercion goes between that
            // output and the wire it drives.
            Log.Assert(2406301074, outputTerminalOfNode.ParentNode is not Wire && outputTerminalOfNode.IsOutput && outputTerminalOfNode.IsConnected,
                "sink terminal must be unconnected wire input");

            // The wire's input end is captured before disconnecting so the coercion's output can
            // be attached to it.
            var inputTerminalOnWire = outputTerminalOfNode.ConnectedTerminal;
            outputTerminalOfNode.Disconnect();

            var primitive = NationalInstruments.Dfir.Transforms.CoercionNodeDecomposition.CreateCoercionNode(outputTerminalOfNode.ParentDiagram,
                outputTerminalOfNode.DataType, inputTerminalOnWire.DataType, sourceModelIdSource);

            // A new wire joins the node's output to the coercion input, carrying the original
            // wire's source model ids.
            WiringHelpers.WireTogether(outputTerminalOfNode, primitive.InputTerminal, inputTerminalOnWire.ParentNode.SourceModelIds);
            // The coercion's output takes over the original wire's input end, so all of that
            // wire's branches now receive the coerced value.
            primitive.OutputTerminal.ConnectTo(inputTerminalOnWire);
            return primitive;
        }

        /// <summary>
        /// Inserts a coercion node fed directly by an unconnected wire end and drives the
        /// unconnected sink through a new wire; both terminals must be disconnected beforehand, as
        /// the assertions check.
        /// </summary>
        private static Node AddCoercionNodeBetweenWireEndAndDisconnectedTerminal(Terminal outputTerminalOfWire, Terminal sinkTerminal,
            DfirElement sourceModelIdSource)
        {
            // Callers disconnect the wire end first, so this fails if the branch is still
            // attached.
            Log.Assert(1199109513, outputTerminalOfWire.ParentNode is Wire &&
                            outputTerminalOfWire.IsOutput &&
                            !outputTerminalOfWire.IsConnected, "src terminal must be unconnected wire output");
            Log.Assert(2594681962, sinkTerminal.ParentNode is not Wire && sinkTerminal.IsInput && !sinkTerminal.IsConnected,
                "sink terminal must be unconnected wire input");

            var primitive = NationalInstruments.Dfir.Transforms.CoercionNodeDecomposition.CreateCoercionNode(outputTerminalOfWire.ParentDiagram,
                outputTerminalOfWire.DataType, sinkTerminal.DataType,
                sourceModelIdSource);

            // The wire end connects straight to the coercion input without a new wire, because it
            // already belongs to a wire.
            outputTerminalOfWire.ConnectTo(primitive.InputTerminal);
            // The sink is a node input, so a new wire joins it to the coercion output.
            WiringHelpers.WireTogether(primitive.OutputTerminal, sinkTerminal, SourceModelIdSource.SourceTerminal);
            return primitive;
        }

        /// <summary>
        /// Creates a coercion node converting from the input type to the output type and copies the
        /// given element's source model ids onto the node and all its terminals.
        /// </summary>
        private static CoercionNode CreateCoercionNode(Diagram parentDiagram, ValriTor inputType, ValriTor outputType, DfirElement sourceModelIdSource)
        {
            // In-placeness is left to be determined later rather than fixed here.
            var coercion = CoercionNode.Create(parentDiagram, inputType, outputType, InplacenessMode.MustDetermineInplaceness);
            coercion.SetSourceModelIds(sourceModelIdSource);
            // Terminals get the same ids so each part of the inserted node maps back to the same
            // source element.
            coercion.Terminals.ForEach(t => t.SetSourceModelIds(sourceModelIdSource));
            return coercion;
        }
    }
}
