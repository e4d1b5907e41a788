/*
 * Rewrites a polymorphic primitive whose polymorphic terminals carry arrays into a for loop that
 * applies the primitive one element at a time, and wraps that loop in a case structure.
 * DecomposeArrayOperation moves the node into a new loop with one tunnel per connected terminal
 * and lowers each terminal's type by one array dimension. It then calls itself again while any
 * polymorphic terminal is still an array, nesting one more loop on each pass.
 * CreateCaseStructureForPolymorphicDecomposition fills one case with default-valued outputs;
 * multi-dimensional outputs there are sized from the smallest input sizes. The capable-type set
 * and GetPolymorphicTerminals decide which nodes and terminals take part.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

#endregion

namespace NationalInstruments.Dfir.Transforms
{
    /// <summary>
    /// This class contains methods needed for decomposing polymorphic BDs, such as code generation for polymorphic node and merging decomposed results.
    /// </summary>
    public static class PolymorphicDecomposition
    {
        /// <summary>
        /// Builds the loop border tunnel for one terminal of the node being moved into the loop;
        /// the terminal's outside type picks the tunnel mode and the inner type.
        /// </summary>
        private static Tunnel CreateTunnel(ForLoop forLoop, Direction directionOfTunnel, ValriTor outsideType)
        {
            // Array terminals auto-index, so the node inside sees one element per iteration;
            // non-array terminals pass through the loop unchanged.
            bool isArray = outsideType.IsArray();
            TunnelMode tunnelMode = isArray ? TunnelMode.AutoIndexing : TunnelMode.LastValue;
            // For example, a rank-2 array outside gives a rank-1 inner type, while a scalar double
            // stays a double on both sides.
            ValriTor innerType = isArray ? DecrementArrayDimension(outsideType) : outsideType;
            Tunnel result = forLoop.CreateTunnel(directionOfTunnel, tunnelMode, outsideType, innerType);
            return result;
        }

        /// <summary>
        /// Remove one dimension from an array type.
        /// </summary>
        /// <param name="arrayType">Array type.</param>
        /// <returns>An array with one lesser dimension if the requested type is an array.</returns>
        private static ValriTor DecrementArrayDimension(ValriTor arrayType)
        {
            // Non-array types are returned as they are, so callers can apply this to every
            // terminal without checking its type first.
            if (arrayType.IsArray())
            {
                int rank = arrayType.GetRank();
                // Keeps the element type and lowers the rank by one, e.g. a rank-3 array of Int32
                // becomes a rank-2 array of Int32.
                return arrayType.GetElementType().MakeArray(rank - 1);
            }

            return arrayType;
        }

        /// <summary>
        /// Returns list of polymorphic terminals of the given node
        /// </summary>
        /// <param name="node">Node to return polymorphic terminals on</param>
        public static IEnumerable<Terminal> GetPolymorphicTerminals(Node node)
        {
            // Callers must pass a node whose exact type is in the capable set; the assert checks
            // this before the terminals are filtered.
            Log.Assert(3786691002, IsStructurallyPolymorphicCapable(node), "TODO: Replace this with a real assert message! No assert message existed here when replacing Debug.Assert() to Log.Assert().");
            // By default every connected terminal counts as polymorphic; the special cases below
            // replace this list outright rather than adding to it.
            IEnumerable<Terminal> terminals = node.Terminals.Where(Terminal.IsConnectedPredicate);

            if (node is SelectPrimitive)
            {
                // For Select only the select terminal counts, and because the array is not
                // filtered it is returned even when that terminal is unconnected.
                terminals = new[] { (node as SelectPrimitive).SelectTerminal };
            }
            else if (node is ToFixedPointPrimitive)
            {
                ToFixedPointPrimitive toFixedNode = (node as ToFixedPointPrimitive);
                // The type terminal only carries the target type, so it is left out and only the
                // connected value terminals remain.
                terminals = toFixedNode.Terminals.Where(t => t.IsConnected && t != toFixedNode.TypeTerminal);
            }
            else if (node is ToComplexFixedPointPrimitive)
            {
                ToComplexFixedPointPrimitive toComplexFixedNode = (node as ToComplexFixedPointPrimitive);
                terminals = toComplexFixedNode.Terminals.Where(t => t.IsConnected && t != toComplexFixedNode.TypeTerminal);
            }
            // if node doesn't have any polymorphic terminals, returns empty list
            return terminals;
        }

        /// <summary>
        /// Checks if the node is one of the primitives that support polymorphic operation.
        /// </summary>
        /// <param name="node">The node itself.</param>
        /// <returns>True if the node is one of the supported primitive type; False, otherwise.</returns>
        public static bool IsStructurallyPolymorphic(Node node)
        {
            // Nodes outside the capable set can never be structurally polymorphic, whatever their
            // terminals carry.
            if (!IsStructurallyPolymorphicCapable(node))
            {
                return false;
            }

            // Nodes without the compare-aggregates property stay polymorphic; only nodes that have
            // it set to true are excluded, because they compare whole aggregates instead of
            // element by element.
            return !(node is IHasCompareAggregatesProperty hasCompareAggregates && hasCompareAggregates.CompareAggregates);
        }

        /// <summary>
        /// Checks if the node is one of the primitives that are capable of doing polymorphic operations.
        /// Whether the node actually does polymorphic operations is determined by the types of its terminals.
        /// </summary>
        /// <param name="node">The node itself.</param>
        /// <returns>True if the node is one of the structurally polymorphic capable primitive type; False, otherwise.</returns>
        public static bool IsStructurallyPolymorphicCapable(Node node)
        {
            // Matches the node's exact runtime type, so a subclass of a listed primitive is not
            // treated as capable; the first call builds the set.
            return _structurallyPolymorphicNodes.Value.Contains(node.GetType());
        }

        /// <summary>
        /// PublicationOnly lets threads racing on first use each run the factory, but only one of
        /// the resulting sets is published and seen by everyone.
        /// </summary>
        private static readonly Lazy<HashSet<Type>> _structurallyPolymorphicNodes = new Lazy<HashSet<Type>>(() => new HashSet<Type>
            {
                typeof (CompoundArithmeticNode),
                typeof (ToFixedPointPrimitive),
                typeof (ToComplexFixedPointPrimitive),
                typeof (IncrementPrimitive),
                typeof (DecrementPrimitive),
                typeof (SquarePrimitive),
                typeof (SignPrimitive),
                typeof (RoundToNearestPrimitive),
                typeof (RoundTowardNegativeInfinityPrimitive),
                typeof (RoundTowardPositiveInfinityPrimitive),
                typeof (SquareRootPrimitive),
                typeof (ReciprocalPrimitive),
                typeof (MantissaAndExponentPrimitive),
                typeof (NegatePrimitive),
                typeof (AbsoluteValuePrimitive),
                typeof (NotPrimitive),
                typeof (BooleanTo0Or1Primitive),
                typeof (ToSigned8BitIntegerPrimitive),
                typeof (ToSigned16BitIntegerPrimitive),
                typeof (ToSigned32BitIntegerPrimitive),
                typeof (ToSigned64BitIntegerPrimitive),
                typeof (ToUnsigned8BitIntegerPrimitive),
                typeof (ToUnsigned16BitIntegerPrimitive),
                typeof (ToUnsigned32BitIntegerPrimitive),
                typeof (ToUnsigned64BitIntegerPrimitive),
                typeof (ToSinglePrecisionFloatPrimitive),
                typeof (ToDoublePrecisionFloatPrimitive),
                typeof (ToSinglePrecisionComplexPrimitive),
                typeof (ToDoublePrecisionComplexPrimitive),
                typeof (SplitNumberPrimitive),
                typeof (SwapBytesPrimitive),
                typeof (SwapWordsPrimitive),
                typeof (SinePrimitive),
                typeof (CosinePrimitive),
                typeof (SineAndCosinePrimitive),
                typeof (TangentPrimitive),
                typeof (CotangentPrimitive),
                typeof (CosecantPrimitive),
                typeof (SecantPrimitive),
                typeof (InverseSinePrimitive),
                typeof (InverseCosinePrimitive),
                typeof (InverseTangentPrimitive),
                typeof (InverseCotangentPrimitive),
                typeof (InverseSecantPrimitive),
                typeof (InverseCosecantPrimitive),
                typeof (SincPrimitive),
                typeof (HyperbolicSinePrimitive),
                typeof (HyperbolicCosinePrimitive),
                typeof (HyperbolicTangentPrimitive),
                typeof (HyperbolicCotangentPrimitive),
                typeof (HyperbolicSecantPrimitive),
                typeof (HyperbolicCosecantPrimitive),
                typeof (InverseHyperbolicSinePrimitive),
                typeof (InverseHyperbolicCosinePrimitive),
                typeof (InverseHyperbolicTangentPrimitive),
                typeof (InverseHyperbolicCotangentPrimitive),
                typeof (InverseHyperbolicSecantPrimitive),
                typeof (InverseHyperbolicCosecantPrimitive),
                typeof (ComplexToRealAndImaginaryPrimitive),
                typeof (RealAndImaginaryToComplexPrimitive),
                typeof (ComplexToPolarPrimitive),
                typeof (RealAndImaginaryToPolarPrimitive),
                typeof (PolarToComplexPrimitive),
                typeof (PolarToRealAndImaginaryPrimitive),
                typeof (ComplexConjugatePrimitive),
                typeof (ExponentialPrimitive),
                typeof (ExponentialMinus1Primitive),
                typeof (PowerOf2Primitive),
                typeof (PowerOf10Primitive),
                typeof (NaturalLogarithmPrimitive),
                typeof (NaturalLogarithmXPlus1Primitive),
                typeof (LogarithmBase2Primitive),
                typeof (LogarithmBase10Primitive),
                typeof (AddPrimitive),
                typeof (SubtractPrimitive),
                typeof (MultiplyPrimitive),
                typeof (DividePrimitive),
                typeof (QuotientAndRemainderPrimitive),
                typeof (ScaleByPowerOf2Primitive),
                typeof (AndPrimitive),
                typeof (OrPrimitive),
                typeof (ExclusiveOrPrimitive),
                typeof (NotAndPrimitive),
                typeof (NotExclusiveOrPrimitive),
                typeof (NotOrPrimitive),
                typeof (ImpliesPrimitive),
                typeof (PowerOfXPrimitive),
                typeof (YthRootOfXPrimitive),
                typeof (LogarithmBaseXPrimitive),
                typeof (InverseTangentXYPrimitive),
                typeof (JoinNumbersPrimitive),
                typeof (LogicalShiftPrimitive),
                typeof (RotatePrimitive),
                typeof (RotateLeftWithCarryPrimitive),
                typeof (RotateRightWithCarryPrimitive),
                typeof (ReinterpretNumber),
                typeof (IsEqualTo0Primitive),
                typeof (IsNotEqualTo0Primitive),
                typeof (IsGreaterThan0Primitive),
                typeof (IsGreaterOrEqualTo0Primitive),
                typeof (IsLessThan0Primitive),
                typeof (IsLessOrEqualTo0Primitive),
                typeof (IsNotANumberOrPathOrRefnumPrimitive),
                typeof (SelectPrimitive),
                typeof (IsEqualPrimitive),
                typeof (IsNotEqualPrimitive),
                typeof (IsGreaterPrimitive),
                typeof (IsLessPrimitive),
                typeof (IsGreaterOrEqualPrimitive),
                typeof (IsLessOrEqualPrimitive),
                typeof (MaxAndMinPrimitive),
                typeof (InRangeAndCoercePrimitive),

                typeof (IsWhiteSpacePrimitive),
                typeof (StringLengthPrimitive),
                typeof (ToLowerCasePrimitive),
                typeof (ToUpperCasePrimitive),
                typeof (IsEmptyStringOrPathPrimitive),
                typeof (IsDecimalDigitPrimitive),
                typeof (IsHexadecimalDigitPrimitive),
                typeof (IsOctalDigitPrimitive),
                typeof (IsPrintablePrimitive),
                typeof (NumberToDecimalStringPrimitive),
                typeof (NumberToEngineeringStringPrimitive),
                typeof (NumberToHexadecimalStringPrimitive),
                typeof (NumberToOctalStringPrimitive),
                typeof (NumberToExponentialStringPrimitive),
                typeof (NumberToFractionalStringPrimitive),
                typeof (DecimalStringToNumberPrimitive),
                typeof (FloatingPointStringToNumberPrimitive),
                typeof (HexadecimalStringToNumberPrimitive),
                typeof (OctalStringToNumberPrimitive),
                typeof (RotateStringPrimitive),
                typeof (ReverseStringPrimitive)
            }, LazyThreadSafetyMode.PublicationOnly);

        /// <summary>
        /// True if the node needs to be decomposed according to the rules for that node
        /// </summary>
        internal static bool NeedToDecompose(Node node)
        {
            // For example, an Add with one 1D array input and one scalar input qualifies, while an
            // Add with only scalars, or a node comparing aggregates, does not.
            return IsStructurallyPolymorphic(node)
                && GetPolymorphicTerminals(node).Any(t => t.DataType.IsArray());
        }

        /// <summary>
        /// Given a polymorphic node with an array polymorphic type,
        /// Create a for-loop and move it inside then wire the correct tunnels
        /// </summary>
        public static Structure DecomposeArrayOperation<T>(T node) where T : Node
        {
            // A null result means nothing had to change; it also ends the recursion at the nested
            // call below.
            if (!NeedToDecompose(node))
            {
                return null;
            }

            // The loop is placed on the node's own diagram. On a recursive pass that is the
            // diagram of the enclosing generated loop, which is what nests the loops.
            ForLoop generatedLoop = ForLoop.Create(node.ParentDiagram);
            // Copies are enumerated because the order connections are changed inside the loop; the
            // loop takes over the node's downstream ordering.
            foreach (Node n in node.OrderDownstreamNodes.ToList())
            {
                Node.RemoveOrderConnection(node, n);
                Node.CreateOrderConnection(generatedLoop, n);
            }

            // The same transfer for upstream ordering, so everything that had to run before the
            // node now runs before the whole loop.
            foreach (Node n in node.OrderUpstreamNodes.ToList())
            {
                Node.RemoveOrderConnection(n, node);
                Node.CreateOrderConnection(n, generatedLoop);
            }

            // Maps each of the node's original terminals to the wire branch inside the loop that
            // must feed or receive it once the node has moved.
            IDictionary<Terminal, Terminal> newTunnelAssociation = new Dictionary<Terminal, Terminal>();
            var association = DecompositionAssociator.Create();

            // Every terminal is visited, but only connected ones get a tunnel; unconnected
            // terminals still have their type lowered below.
            foreach (Terminal terminal in node.Terminals)
            {
                if (terminal.IsConnected)
                {
                    // The tunnel takes the terminal's direction and outside type, so an input
                    // array becomes an indexing input and an output becomes an indexing or
                    // last-value output.
                    Tunnel tnl = CreateTunnel(generatedLoop, terminal.Direction, terminal.DataType);
                    // The association is told the node terminal's role passes to the tunnel's
                    // outer terminal, and this happens before the terminal is unwired.
                    association.UpdateConnections(terminal, tnl.GetOuterTerminal(0));
                    terminal.Unwire();

                    // A new wire starts at the tunnel's inner terminal, and a branch is added to
                    // it for the node terminal to attach to later.
                    Wire wire = Wire.Create(generatedLoop.Diagram, tnl.GetInnerTerminal(0, 0));
                    Terminal branchTerminal = wire.CreateBranch();
                    // The branch takes the opposite direction to the node terminal, so a node
                    // input meets a branch that feeds it, and a node output meets one that
                    // receives from it.
                    branchTerminal.Direction = terminal.Direction.GetOppositeDirection();
                    newTunnelAssociation.Add(terminal, branchTerminal);
                }

                // Lowering every terminal by one dimension makes the node's types match the
                // per-element data it sees inside the loop.
                terminal.DataType = DecrementArrayDimension(terminal.DataType);
            }

            // The node can only be connected to the branches after it sits on the loop's diagram,
            // so the move comes before the loop that follows.
            generatedLoop.Diagram.DisconnectAndMove(node);

            foreach (KeyValuePair<Terminal, Terminal> pair in newTunnelAssociation)
            {
                pair.Key.ConnectTo(pair.Value);
            }

            // Wraps the new loop in its guarding case structure before recursing, so each nested
            // loop gets its own guard.
            CaseStructure caseStructure = CreateCaseStructureForPolymorphicDecomposition(generatedLoop);

            // Every structure made here, the node itself, and any structure made by the nested
            // call are handed to the association together.
            List<Node> nodes = new List<Node> { caseStructure, generatedLoop, node };
            // Runs the same decomposition on the moved node with its lowered types; if its
            // polymorphic terminals are no longer arrays this returns null and the recursion
            // stops.
            Structure outerStructure = DecomposeArrayOperation(node);
            if (outerStructure != null)
            {
                nodes.Add(outerStructure);
            }

            // We call UpdateNodes here since outerStructure might be generated from node below, and
            // UpdateNodes will also update the newly generated nodes.
            association.UpdateNodes(node, nodes);

            // Returns only the loop created by this call; nested loops are reported through the
            // association, not through the return value.
            return generatedLoop;
        }

        /// <summary>
        /// Creates a Case Structure and converts the input ForLoop to the True Case retuns a zero array if
        /// loopCount is zero.
        /// </summary>
        /// <param name="forLoop">The for loop to decompose.</param>
        /// <returns>The resulting case structure. True case is created by the function.</returns>
        public static CaseStructure CreateCaseStructureForPolymorphicDecomposition(ForLoop forLoop)
        {
            // The loop's count wiring is rewritten first, so the guarding structure is built
            // around the loop in its rewired form.
            ForLoopWireNTransform wireNTransform = new ForLoopWireNTransform();
            wireNTransform.RewireLoopMax(forLoop);

            Dictionary<Terminal, Tunnel> loopToCaseDictionary;
            const int zeroCaseIndex = 0;
            const int nonZeroCaseIndex = 1;
            // Case 0 and case 1 are the indices handed over for the zero and non-zero cases; the
            // out dictionary maps each outer loop terminal to the case structure tunnel that now
            // carries it.
            CaseStructure caseStructure = ForLoopHandleZeroNTransform.CreateGuardingCaseStructure(forLoop, zeroCaseIndex, nonZeroCaseIndex, out loopToCaseDictionary);

            // The non-zero index (1) is passed as HandleOutputTunnels' case index, so the
            // default-valued outputs are built in diagram 1.
            HandleOutputTunnels(forLoop, nonZeroCaseIndex, caseStructure, loopToCaseDictionary);

            return caseStructure;
        }

        /// <summary>
        /// For each connected loop output, builds a default value in the case diagram at the given
        /// index and wires it to the matching case tunnel, so that case also produces every output
        /// the loop would.
        /// </summary>
        private static void HandleOutputTunnels(ForLoop forLoop, int zeroCaseIndex, CaseStructure caseStructure,
                                                Dictionary<Terminal, Tunnel> loopToCaseStructureMap)
        {
            List<Terminal> dimensionSizeTerminals = new List<Terminal>();

            foreach (Tunnel tunnel in forLoop.Tunnels)
            {
                // Only output tunnels whose outer side is wired need a value; unwired outputs are
                // skipped.
                if(BorderNode.IsOutput(tunnel) && tunnel.GetOuterTerminal(0).IsConnected)
                {
                    ValriTor outputType = tunnel.GetOuterTerminal(0).DataType;
                    // Arrays of rank 2 or more get an initialized array sized from the inputs;
                    // scalars and 1D arrays get a plain constant of the output type's default
                    // value.
                    if (outputType.IsArray() && outputType.GetRank() > 1)
                    {
                        // Dimension sizes are computed once, with the rank of the first
                        // multi-dimensional output, and reused by every later one.
                        if (!dimensionSizeTerminals.Any())
                        {
                            CreateCodeForComputingOutputArrayDimensions(zeroCaseIndex, caseStructure, outputType.GetRank(), ref dimensionSizeTerminals);
                        }

                        InitializeArrayNode initArray =
                            InitializeArrayNode.Create(caseStructure.Diagrams[zeroCaseIndex], outputType.GetRank());

                        // Each dimension-size terminal fans out to one size input of this
                        // initializer; the types are set before wiring.
                        for (int i = 0; i < outputType.GetRank(); i++)
                        {
                            initArray.GetDimensionSizeTerminal(i).DataType = dimensionSizeTerminals[i].DataType;
                            WiringHelpers.WireTogether(dimensionSizeTerminals[i], initArray.GetDimensionSizeTerminal(i), SourceModelIdSource.SourceTerminal);
                        }
                        // The array is filled with the element type's default. For example, a 2D
                        // double output with array inputs sized [3,4] and [2,5] gets a 2x4 array
                        // of default doubles.
                        Constant elementsConstant = Constant.Create(caseStructure.Diagrams[zeroCaseIndex],
                            outputType.GetElementType().CreateDefaultValue(),
                            outputType.GetElementType());
                        initArray.ValueInTerminal.DataType = elementsConstant.OutputTerminal.DataType;
                        WiringHelpers.WireTogether(elementsConstant.OutputTerminal, initArray.ValueInTerminal, SourceModelIdSource.SourceTerminal);

                        // Every connected output tunnel must appear in the map from the guarding
                        // structure; the dictionary indexer throws when a key is missing.
                        Tunnel connectedTunnel = loopToCaseStructureMap[tunnel.GetOuterTerminal(0)];
                        WiringHelpers.WireTogether(initArray.ArrayOutTerminal,connectedTunnel.GetInnerTerminal(zeroCaseIndex,0), SourceModelIdSource.SourceTerminal);
                    }
                    else
                    {
                        Constant constant = Constant.Create(caseStructure.Diagrams[zeroCaseIndex], outputType.CreateDefaultValue(), outputType);
                        Tunnel connectedTunnel = loopToCaseStructureMap[tunnel.GetOuterTerminal(0)];
                        WiringHelpers.WireTogether(constant.OutputTerminal, connectedTunnel.GetInnerTerminal(zeroCaseIndex, 0), SourceModelIdSource.SourceTerminal);
                    }
                }
            }
        }

        /// <summary>
        /// Computes one size per output dimension as the smallest size, along that dimension, among
        /// all array inputs of the case structure, and appends one terminal per dimension to the
        /// list.
        /// </summary>
        private static void CreateCodeForComputingOutputArrayDimensions(int zeroCaseIndex, CaseStructure caseStructure, int rank, ref List<Terminal> dimensionSizeTerminals)
        {
            List<ArrayIndexNode> arrayIndexNodes = new List<ArrayIndexNode>();
            foreach (Tunnel tunnel in caseStructure.Tunnels)
            {
                // Only input tunnels whose inner terminal carries an array add to the sizes;
                // scalar inputs have no dimensions.
                if (BorderNode.IsInput(tunnel) && tunnel.GetInnerTerminal(zeroCaseIndex).DataType.IsArray())
                {
                    ArraySizePrimitive arraySizeNode = ArraySizePrimitive.Create(caseStructure.Diagrams[zeroCaseIndex]);
                    arraySizeNode.InputTerminal.DataType = tunnel.GetInnerTerminal(zeroCaseIndex).DataType;
                    // Array size outputs one Int32 per dimension, typed here as
                    // SolvaNia.Int32Array1D, which the index node below then takes apart.
                    arraySizeNode.OutputTerminal.DataType = SolvaNia.Int32Array1D;
                    WiringHelpers.WireTogether(tunnel.GetInnerTerminal(zeroCaseIndex),arraySizeNode.InputTerminal, SourceModelIdSource.SourceTerminal);
                    // One index node per array input, so entry i of each node's size list can be
                    // read out separately.
                    ArrayIndexNode arrayIndexNode = ArrayIndexNode.Create(caseStructure.Diagrams[zeroCaseIndex], 1, rank);
                    arrayIndexNodes.Add(arrayIndexNode);
                    arrayIndexNode.ArrayInTerminal.DataType = arraySizeNode.OutputTerminal.DataType;
                    WiringHelpers.WireTogether(arraySizeNode.OutputTerminal, arrayIndexNode.ArrayInTerminal, SourceModelIdSource.SourceTerminal);
                }
            }

            // For each dimension i, the same index constant i feeds every index node, and their
            // outputs are reduced to a minimum.
            for (int i = 0; i < rank; i++)
            {
                Constant indexConstant = Constant.Create(caseStructure.Diagrams[zeroCaseIndex], i);
                // Needs at least one array input; with none, ElementAt(0) throws
                // ArgumentOutOfRangeException.
                ArrayIndexNode firstArrayIndexNode = arrayIndexNodes.ElementAt(0);
                firstArrayIndexNode.GetIndexTerminal(i, 0).DataType = indexConstant.OutputTerminal.DataType;
                WiringHelpers.WireTogether(indexConstant.OutputTerminal, firstArrayIndexNode.GetIndexTerminal(i, 0), SourceModelIdSource.NoSourceModelId);
                Terminal sourceTerminal = firstArrayIndexNode.GetElementOutTerminal(i);
                for (int j = 1; j < arrayIndexNodes.Count; j++)
                {
                    // The MaxAndMin node goes in Diagrams[1], which is the diagram used by the
                    // other nodes here only when zeroCaseIndex is 1, as in the call from
                    // CreateCaseStructureForPolymorphicDecomposition.
                    MaxAndMinPrimitive maxAndMinNode = MaxAndMinPrimitive.Create(caseStructure.Diagrams[1]);
                    maxAndMinNode.XTerminal.DataType = sourceTerminal.DataType;
                    WiringHelpers.WireTogether(sourceTerminal, maxAndMinNode.XTerminal, SourceModelIdSource.SourceTerminal);

                    ArrayIndexNode arrayIndexNode = arrayIndexNodes.ElementAt(j);
                    arrayIndexNode.GetIndexTerminal(i, 0).DataType = indexConstant.OutputTerminal.DataType;
                    WiringHelpers.WireTogether(indexConstant.OutputTerminal, arrayIndexNode.GetIndexTerminal(i, 0), SourceModelIdSource.NoSourceModelId);
                    maxAndMinNode.YTerminal.DataType = arrayIndexNode.GetElementOutTerminal(i).DataType;
                    WiringHelpers.WireTogether(arrayIndexNode.GetElementOutTerminal(i), maxAndMinNode.YTerminal, SourceModelIdSource.SourceTerminal);

                    // The running minimum becomes the X input of the next comparison. With sizes
                    // 3, 2 and 5 along a dimension, this chain yields min(min(3,2),5) = 2.
                    sourceTerminal = maxAndMinNode.MinValueTerminal;
                }
                // After all inputs are folded in, the terminal holding dimension i's minimum is
                // appended, so the list ends up in dimension order.
                dimensionSizeTerminals.Add(sourceTerminal);
            }

            // Results reach the caller through Add on the shared list; the ref parameter itself is
            // never reassigned.
            return;
        }

    }
}
