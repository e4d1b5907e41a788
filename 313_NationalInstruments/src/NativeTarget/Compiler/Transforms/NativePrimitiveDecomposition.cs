/*
 * Replaces Reinterpret Number, To Fixed-Point and the two complex-number conversion primitives on
 * a DFIR block diagram with lower-level legacy primitives, casts and constants. Execute starts a
 * recursive walk that enters every structure's diagrams and sends each matching node to a
 * type-specific Decompose overload. For Reinterpret Number and To Fixed-Point, any array operation
 * around the node is first split out into a structure, and new nodes are created on the same
 * diagram. A DecompositionAssociator then hands the original node's connections to the new
 * terminals, internal wires are added, the new nodes are recorded, and the original node is
 * unwired and removed. The nested interactor classes build the To Fixed-Point and overflow-status
 * legacy primitives and expose their terminals by role instead of by index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Common;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.NativeTarget.Compiler.Dfir;
using NationalInstruments.Dfir.Transforms;
using NationalInstruments.CommonModel;

namespace NationalInstruments.NativeTarget.Compiler.Transforms
{
    /// <summary>
    /// Decomposes number reinterpretation, fixed-point conversion and complex number primitives
    /// into the legacy primitives supported by the native target.
    /// </summary>
    public sealed class NativePrimitiveDecomposition : IDfirTransform
    {
        /// <summary>
        /// Entry point of the transform. It checks for cancellation once, before any change, and
        /// then processes the root block diagram. Cancellation is not checked again during the
        /// walk, so a request that arrives partway through lets the whole decomposition finish.
        /// </summary>
        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            // A pending cancellation raises CompileCanceledException through ThrowIt, so the
            // diagram is left untouched.
            if (cancellationToken.IsCancellationRequested)
                CompileCanceledException.ThrowIt();

            // Only the top block diagram is passed in; nested diagrams are reached through the
            // structure recursion in the Diagram overload.
            Decompose(dfirRoot.BlockDiagram);
        }

        /// <summary>
        /// Visits every node of one diagram, recursing into structures and handing each supported
        /// primitive to its own overload; nodes of any other type are left as they are. Each node
        /// is handled by the first type test that succeeds, and the continue statements keep it
        /// from reaching a later test.
        /// </summary>
        private void Decompose(Diagram diagram)
        {
            // We can modify the nodes in the collection so make a copy
            // (currently, we only ADD nodes, but this might change)
            // since we are only making additions we don't care if new nodes are visited or not
            foreach (Node node in diagram.Nodes.ToArray())
            {
                // Structures are tested first so that primitives inside them are decomposed too,
                // at any nesting depth.
                Structure structure = node as Structure;
                if (structure != null)
                {
                    Decompose(structure);
                    continue;
                }

                ReinterpretNumber reinterpretNumber = node as ReinterpretNumber;
                if (reinterpretNumber != null)
                {
                    Decompose(reinterpretNumber);
                    continue;
                }

                ToFixedPointPrimitive toFixedPoint = node as ToFixedPointPrimitive;
                if (toFixedPoint != null)
                {
                    Decompose(toFixedPoint);
                    continue;
                }

                // Both complex-number conversions only have their array operation split out; see
                // the two overloads below.
                ComplexToRealAndImaginaryPrimitive complexToRealOrImaginary = node as ComplexToRealAndImaginaryPrimitive;
                if (complexToRealOrImaginary != null)
                {
                    Decompose(complexToRealOrImaginary);
                    continue;
                }

                RealAndImaginaryToComplexPrimitive realOrImaginaryToComplex = node as RealAndImaginaryToComplexPrimitive;
                if (realOrImaginaryToComplex != null)
                {
                    Decompose(realOrImaginaryToComplex);
                    continue;
                }
            }
        }

        /// <summary>
        /// Decompose the Structure and its children
        /// </summary>
        /// <param name="structure">Structure to decompose</param>
        private void Decompose(Structure structure)
        {
            // Each diagram the structure owns is walked in turn, and structures found there
            // recurse back through this overload.
            foreach (Diagram diagram in structure.Diagrams)
            {
                Decompose(diagram);
            }
        }

        /// <summary>
        /// Decompose the ComplexToRealAndImaginaryPrimitive
        /// </summary>
        /// <param name="complexToRealOrImaginary">ComplexToRealAndImaginaryPrimitive to decompose</param>
        private void Decompose(ComplexToRealAndImaginaryPrimitive complexToRealOrImaginary)
        {
            // Only the surrounding array operation is extracted. The structure returned by
            // DecomposeArrayOperation is not recorded here, and the primitive itself stays on the
            // diagram.
            PolymorphicDecomposition.DecomposeArrayOperation(complexToRealOrImaginary);
        }

        /// <summary>
        /// Decompose the RealAndImaginaryPrimitive
        /// </summary>
        /// <param name="realOrImaginaryToComplex">RealAndImaginaryToComplexPrimitive to decompose</param>
        private void Decompose(RealAndImaginaryToComplexPrimitive realOrImaginaryToComplex)
        {
            // Handled the same way as the complex-to-real overload: the array part is split off
            // and the primitive is kept.
            PolymorphicDecomposition.DecomposeArrayOperation(realOrImaginaryToComplex);
        }

        /// <summary>
        /// Decompose the reinterpretNumber
        /// </summary>
        /// <param name="node">Node to decompose</param>
        private void Decompose(ReinterpretNumber node)
        {
            // The method picks one of five rewrites from the value-in and value-out types, tested
            // in this order: fixed-point to integer, integer to fixed-point, fixed-point to
            // fixed-point, integer to integer, then any case with a floating-point side. Each
            // rewrite uses this associator to hand over the original terminal connections and to
            // record the new nodes before the original node is removed. An input that matches none
            // of these only raises an assertion.
            DecompositionAssociator association = DecompositionAssociator.Create();

            // keep track of new nodes and decomposed nodes
            List<Node> decompositionElements = new List<Node>();

            // Extract input array operation
            Structure structure = PolymorphicDecomposition.DecomposeArrayOperation(node);
            // The extracted structure is null when there is nothing to split out. When it is
            // present, it is listed with the replacement nodes so that UpdateNodes records it as
            // part of this decomposition.
            if (structure != null)
            {
                decompositionElements.Add(structure);
            }

            // These two types choose the branch below. Fixed-point sides are detected with
            // IsAnyRealFixedPoint and integer sides with IsInteger.
            ValriTor sourceType = node.ValueInTerminal.DataType;
            ValriTor targetType = node.ValueOutTerminal.DataType;

            // Check if we are a fixed point to integer cast
            if (sourceType.IsAnyRealFixedPoint() && targetType.IsInteger())
            {
                // The intermediate integer keeps the signedness of the fixed-point source.
                bool mustBeSigned = sourceType.IsSigned();
                short sourceWidth = sourceType.GetSizeOfTypeInBits();

                // pick the word length specified in "To Int"
                int resultWidth = sourceWidth > 32 ? 64 : sourceWidth > 16 ? 32 : sourceWidth > 8 ? 16 : 8;

                // resultWidth rounds the source word length up to a standard integer size: 8 bits
                // or fewer gives 8, 9 to 16 gives 16, 17 to 32 gives 32, and anything above 32
                // gives 64. For example, a signed 20-bit fixed-point source yields a signed 32-bit
                // intermediate integer.
                ValriTor intermediateIntType = SolvaNia.Factory.MakeInteger(mustBeSigned, (short)resultWidth);

                // first, cast the fixed-point value to an integer
                LegacyPrimitive firstCast = LegacyPrimitive.Create(node.ParentDiagram, "Fixed-Point To Integer Cast", 5566, 2);
                // Every created node is added to decompositionElements so that UpdateNodes can
                // register it as a replacement for the original node.
                decompositionElements.Add(firstCast);

                // On the fixed-point-to-integer primitive, terminal 0 is the value input and
                // terminal 1 is the output, as the direction settings here and in the other
                // branches show.
                Terminal firstCastInTerminal = firstCast.Terminals[0];
                firstCastInTerminal.Direction = Direction.Input;
                firstCastInTerminal.DataType = sourceType;

                Terminal firstCastOutTerminal = firstCast.Terminals[1];
                firstCastOutTerminal.Direction = Direction.Output;
                firstCastOutTerminal.DataType = intermediateIntType;

                // Whatever fed the original node's value input now feeds the first cast.
                association.UpdateConnections(node.ValueInTerminal, firstCastInTerminal);

                // second, cast the integer to a fixed-point type with the target's sign and word length
                LegacyPrimitive secondCast = LegacyPrimitive.Create(node.ParentDiagram, "Integer To Fixed-Point Cast", 5567, 3);
                decompositionElements.Add(secondCast);

                // The integer-to-fixed-point primitive is used throughout this method with
                // terminal 0 as the value, terminal 1 as the type and terminal 2 as the output.
                Terminal secondCastInTerminal = secondCast.Terminals[0];
                secondCastInTerminal.Direction = Direction.Input;
                secondCastInTerminal.DataType = intermediateIntType;

                Terminal secondCastTypeTerminal = secondCast.Terminals[1];
                secondCastTypeTerminal.Direction = Direction.Input;

                Terminal secondCastOutTerminal = secondCast.Terminals[2];
                secondCastOutTerminal.Direction = Direction.Output;

                // The intermediate fixed-point type copies the target integer's sign and word
                // length, with 0 as the third argument. For an unsigned 8-bit target this is
                // MakeFixedPoint(false, 8, 0).
                ValriTor fxpType = SolvaNia.Factory.MakeFixedPoint(targetType.IsSigned(), targetType.GetSizeOfTypeInBits(), 0);
                secondCastOutTerminal.DataType = fxpType;
                secondCastTypeTerminal.DataType = fxpType;
                // Saturate with round-to-nearest is always applied here, whether or not the
                // original output is overridden.
                secondCastOutTerminal.Override(fxpType, OverflowMode.Saturate, QuantizationMode.RoundToNearest);

                // wire the first and second casts together.
                WiringHelpers.WireTogether(firstCastOutTerminal, secondCastInTerminal);

                // third, convert the fixed-point result to the target integer
                LegacyPrimitive thirdCast = LegacyPrimitive.Create(node.ParentDiagram, "Fixed-Point To Integer Cast", 5566, 2);
                // The last cast turns the fixed-point value back into the target integer type. The
                // full chain is: source fixed-point, rounded-up integer, target-shaped
                // fixed-point, target integer.
                decompositionElements.Add(thirdCast);

                Terminal thirdCastInTerminal = thirdCast.Terminals[0];
                thirdCastInTerminal.Direction = Direction.Input;
                thirdCastInTerminal.DataType = fxpType;

                Terminal thirdCastOutTerminal = thirdCast.Terminals[1];
                thirdCastOutTerminal.Direction = Direction.Output;
                thirdCastOutTerminal.DataType = targetType;

                WiringHelpers.WireTogether(secondCastOutTerminal, thirdCastInTerminal);

                // connect the output of the casted value
                association.UpdateConnections(node.ValueOutTerminal, thirdCastOutTerminal);

                // UpdateNodes runs after all connections are handed over and while the original
                // node is still in the graph. RemoveFromGraphWithUnwire then drops the node
                // together with any wires still attached to it. Every branch ends in this same
                // order.
                association.UpdateNodes(node, decompositionElements);
                node.RemoveFromGraphWithUnwire();
                // Returning here skips the remaining branches.
                return;
            }
            else if (targetType.IsAnyRealFixedPoint() && sourceType.IsInteger()) // check if we are an integer to fixed point cast
            {
                // first use the cast 
                LegacyPrimitive integerToFxpType = LegacyPrimitive.Create(node.ParentDiagram, "Integer To Fixed-Point Cast", 5567, 3);
                // This case needs only one cast, because the legacy primitive converts the integer
                // straight to fixed point.
                decompositionElements.Add(integerToFxpType);

                Terminal integerToFxpTypeTerminal = integerToFxpType.Terminals[0];
                integerToFxpTypeTerminal.Direction = Direction.Input;
                // Terminal 0 is the value input here, as the UpdateConnections call below shows;
                // it takes the integer source type.
                integerToFxpTypeTerminal.DataType = sourceType;

                Terminal integerToFxpInTerminal = integerToFxpType.Terminals[1];
                integerToFxpInTerminal.Direction = Direction.Input;
                // The type input copies the data type of the original node's type terminal.
                integerToFxpInTerminal.DataType = node.TypeTerminal.DataType;

                Terminal integerToFxpOutterminal = integerToFxpType.Terminals[2];
                integerToFxpOutterminal.Direction = Direction.Output;
                integerToFxpOutterminal.DataType = targetType;

                // The output is overridden to the original output type, saturating on overflow and
                // truncating on quantization.
                integerToFxpOutterminal.Override(node.ValueOutTerminal.DataType, OverflowMode.Saturate, QuantizationMode.Truncate);

                association.UpdateConnections(node.ValueInTerminal, integerToFxpTypeTerminal);
                // The original type wire is carried over only when the output has no override and
                // the type terminal is connected. Otherwise the new type terminal keeps only its
                // data type.
                if (!node.ValueOutTerminal.IsOverridden() && node.TypeTerminal.IsConnected)
                {
                    association.UpdateConnections(node.TypeTerminal, integerToFxpInTerminal);
                }

                association.UpdateConnections(node.ValueOutTerminal, integerToFxpOutterminal);

                association.UpdateNodes(node, decompositionElements);
                node.RemoveFromGraphWithUnwire();
                return;
            }
            else if (sourceType.IsAnyRealFixedPoint() && targetType.IsAnyRealFixedPoint())
            {
                bool mustBeSigned = sourceType.IsSigned();
                short sourceWidth = sourceType.GetSizeOfTypeInBits();

                // pick the word length specified in "To Int"
                int resultWidth = sourceWidth > 32 ? 64 : sourceWidth > 16 ? 32 : sourceWidth > 8 ? 16 : 8;

                // This uses the same width rule as the first branch. For example, a 12-bit source
                // gives a 16-bit intermediate integer with the source's sign.
                ValriTor intermediateIntType = SolvaNia.Factory.MakeInteger(mustBeSigned, (short)resultWidth);

                LegacyPrimitive firstCast = LegacyPrimitive.Create(node.ParentDiagram, "Fixed-Point To Integer Cast", 5566, 2);
                decompositionElements.Add(firstCast);

                Terminal firstCastInTerminal = firstCast.Terminals[0];
                firstCastInTerminal.Direction = Direction.Input;
                firstCastInTerminal.DataType = sourceType;

                Terminal firstCastOutTerminal = firstCast.Terminals[1];
                firstCastOutTerminal.Direction = Direction.Output;
                firstCastOutTerminal.DataType = intermediateIntType;

                LegacyPrimitive secondCast = LegacyPrimitive.Create(node.ParentDiagram, "Integer To Fixed-Point Cast", 5567, 3);
                decompositionElements.Add(secondCast);

                Terminal secondCastInTerminal = secondCast.Terminals[0];
                secondCastInTerminal.Direction = Direction.Input;
                secondCastInTerminal.DataType = intermediateIntType;

                Terminal secondCastTypeTerminal = secondCast.Terminals[1];
                secondCastTypeTerminal.Direction = Direction.Input;
                // The second cast's type input takes the data type of the original type terminal.
                // In the first branch, by contrast, that type is built from the target's sign and
                // word length.
                secondCastTypeTerminal.DataType = node.TypeTerminal.DataType;

                Terminal secondCastOutTerminal = secondCast.Terminals[2];
                secondCastOutTerminal.Direction = Direction.Output;
                secondCastOutTerminal.DataType = targetType;

                // An overridden output keeps its own type but switches to wrap and truncate.
                // Otherwise only the modes are set, saturate and round-to-nearest, through
                // OverrideUnsafe without a type.
                if (node.ValueOutTerminal.IsOverridden())
                {
                    secondCastOutTerminal.Override(node.ValueOutTerminal.DataType, OverflowMode.Wrap, QuantizationMode.Truncate);
                }
                else
                {
                    secondCastOutTerminal.OverrideUnsafe(OverflowMode.Saturate, QuantizationMode.RoundToNearest);
                }

                association.UpdateConnections(node.ValueInTerminal, firstCastInTerminal);

                // The type wire is carried over under the same rule as in the
                // integer-to-fixed-point branch.
                if (!node.ValueOutTerminal.IsOverridden() && node.TypeTerminal.IsConnected)
                {
                    association.UpdateConnections(node.TypeTerminal, secondCastTypeTerminal);
                }

                // Joins the two casts, so the fixed-point value passes through the intermediate
                // integer on its way to the target type.
                WiringHelpers.WireTogether(firstCastOutTerminal, secondCastInTerminal);
                association.UpdateConnections(node.ValueOutTerminal, secondCastOutTerminal);

                association.UpdateNodes(node, decompositionElements);
                node.RemoveFromGraphWithUnwire();
                return;
            }
            else if (sourceType.IsInteger() && targetType.IsInteger())
            {
                // Integer-to-integer reinterpretation goes through a fixed-point type with the
                // target's sign and width. For example, a U16 source reinterpreted as I8 uses
                // MakeFixedPoint(true, 8, 0) between the two casts.
                bool sign = targetType.IsSigned();
                short size = targetType.GetSizeOfTypeInBits();
                ValriTor fxpType = SolvaNia.Factory.MakeFixedPoint(sign, size, 0);

                LegacyPrimitive firstCast = LegacyPrimitive.Create(node.ParentDiagram, "Integer To Fixed-Point Cast", 5567, 3);
                decompositionElements.Add(firstCast);

                Terminal firstCastInTerminal = firstCast.Terminals[0];
                firstCastInTerminal.Direction = Direction.Input;
                firstCastInTerminal.DataType = sourceType;

                Terminal firstCastTypeTerminal = firstCast.Terminals[1];
                firstCastTypeTerminal.Direction = Direction.Input;
                firstCastTypeTerminal.DataType = fxpType;

                Terminal firstCastOutTerminal = firstCast.Terminals[2];
                firstCastOutTerminal.Direction = Direction.Output;
                firstCastOutTerminal.DataType = fxpType;

                // With an overridden output, the intermediate output is retyped to the override's
                // sign and width and saturates with truncation. Without an override, it saturates
                // and rounds to nearest.
                if(node.ValueOutTerminal.IsOverridden())
                {
                    ValriTor valueOutType = node.ValueOutTerminal.DataType;
                    ValriTor typeToSet = SolvaNia.Factory.MakeFixedPoint(valueOutType.IsSigned(), valueOutType.GetSizeOfTypeInBits(), 0);
                    // The type and the modes are applied by two separate OverrideUnsafe calls,
                    // with the type first.
                    firstCastOutTerminal.OverrideUnsafe(typeToSet);
                    firstCastOutTerminal.OverrideUnsafe(OverflowMode.Saturate, QuantizationMode.Truncate);
                }
                else  // set to saturate and round
                {
                    firstCastOutTerminal.OverrideUnsafe(OverflowMode.Saturate, QuantizationMode.RoundToNearest);
                }

                LegacyPrimitive secondCast = LegacyPrimitive.Create(node.ParentDiagram, "Fixed-Point To Integer Cast", 5566, 2);
                decompositionElements.Add(secondCast);

                Terminal secondCastInTerminal = secondCast.Terminals[0];
                secondCastInTerminal.Direction = Direction.Input;
                secondCastInTerminal.DataType = fxpType;

                Terminal secondCastOutTerminal = secondCast.Terminals[1];
                secondCastOutTerminal.Direction = Direction.Output;
                // This output carries the target integer type and takes over the original output's
                // connections below.
                secondCastOutTerminal.DataType = targetType;

                // The default value of the intermediate fixed-point type is wired in only to supply
                // the type input of the first cast.
                Constant _0fxp = Constant.Create(node.ParentDiagram, fxpType.CreateDefaultValue(), fxpType);
                WiringHelpers.WireTogether(_0fxp.OutputTerminal, firstCastTypeTerminal);
                // The constant is listed with the other new nodes, so it is recorded with the
                // decomposition.
                decompositionElements.Add(_0fxp);

                // Unlike the fixed-point branches, this one never carries over the original type
                // terminal; the constant always supplies the type.
                association.UpdateConnections(node.ValueInTerminal, firstCastInTerminal);
                WiringHelpers.WireTogether(firstCastOutTerminal, secondCastInTerminal);
                association.UpdateConnections(node.ValueOutTerminal, secondCastOutTerminal);

                association.UpdateNodes(node, decompositionElements);
                node.RemoveFromGraphWithUnwire();
                return;
            }
            else if (sourceType.IsRealFloatingPoint() || targetType.IsRealFloatingPoint())
            {
                // word lengths should be the same check should be done in the FDS
                Log.Assert(2609056660, sourceType.GetSizeOfTypeInBits() == targetType.GetSizeOfTypeInBits() &&
                                       node.TypeTerminal.DataType.GetSizeOfTypeInBits() == targetType.GetSizeOfTypeInBits(),
                                       @"If input or output of Reinterpret Number node is floating point, the input and output word length should be the same");

                // Fixed Point Reinterpret node is performed by using the TypeCastPrimitive
                TypeCastPrimitive castToTargetType = TypeCastPrimitive.Create(node.ParentDiagram);
                // A single TypeCastPrimitive replaces the node, and its terminals are reached
                // through named properties instead of indexes.
                decompositionElements.Add(castToTargetType);
                castToTargetType.ValueInTerminal.Direction = Direction.Input;
                castToTargetType.ValueInTerminal.DataType = sourceType;
                castToTargetType.TypeTerminal.Direction = Direction.Input;
                castToTargetType.TypeTerminal.DataType = node.TypeTerminal.DataType;
                castToTargetType.ValueOutTerminal.Direction = Direction.Output;
                castToTargetType.ValueOutTerminal.DataType = targetType;

                association.UpdateConnections(node.ValueInTerminal, castToTargetType.ValueInTerminal);
                // A connected type wire is carried over. Otherwise a constant holding the target
                // type's default value is created to feed the type input, wired with no source
                // model id.
                if (node.TypeTerminal.IsConnected)
                {
                    association.UpdateConnections(node.TypeTerminal, castToTargetType.TypeTerminal);
                }
                else
                {
                    Constant _0fxp = Constant.Create(node.ParentDiagram, targetType.CreateDefaultValue(), targetType);
                    decompositionElements.Add(_0fxp);
                    WiringHelpers.WireTogether(_0fxp.OutputTerminal, castToTargetType.TypeTerminal, SourceModelIdSource.NoSourceModelId);
                }
                association.UpdateConnections(node.ValueOutTerminal, castToTargetType.ValueOutTerminal);
                association.UpdateNodes(node, decompositionElements); // generated nodes are available for other transforms
                node.RemoveFromGraphWithUnwire();
            }
            else
            {
                // Reached when the types fit none of the categories above. After the assertion
                // nothing removes or records the node, so it stays on the diagram.
                Log.Assert(1736688968, false, "Invalid inputs wired to the Reinterpret Number node.");
            }
        }

        /// <summary>
        /// Decompose the toFixedPoint
        /// </summary>
        /// <param name="toFixedPoint">Node to decompose</param>
        private void Decompose(ToFixedPointPrimitive toFixedPoint)
        {
            // if ValueInTerminal is not connected, it's not needed for the diagram.
            if (!toFixedPoint.ValueInTerminal.IsConnected)
                return;

            // keep track of new nodes and decomposed nodes
            List<Node> decompositionElements = new List<Node>();

            // Extract input array operation
            Structure structure = PolymorphicDecomposition.DecomposeArrayOperation(toFixedPoint);
            // Reached only with a connected value input; an unconnected one returns earlier and
            // leaves the node on the diagram.
            if (structure != null)
                decompositionElements.Add(structure);

            // All replacement primitives are placed on the original node's diagram.
            Diagram parentDiagram = toFixedPoint.ParentDiagram;

            // Create the set of primitives
            ILegacyToFixedPointPrimitiveInteractor toFixedPointPrims = LegacyToFixedPoint.Create(parentDiagram,
                toFixedPoint.ValueInTerminal.DataType, toFixedPoint.ValueOutTerminal.DataType, true, toFixedPoint.ValueOutTerminal.GetQuantizationMode(),
                toFixedPoint.ValueOutTerminal.GetOverflowMode());
            // The To Fixed-Point primitive is always built with overflow included, and its
            // quantization and overflow modes are copied from the original output. Its
            // overflow-flagged output type becomes the input type of the remove-overflow
            // primitive.
            ILegacyRemoveFixedPointOverflowInteractor removeFixedPointOverflowPrims = LegacyRemoveFixedPointOverflow.Create(parentDiagram,
                toFixedPointPrims.ValueOutTerminal.DataType);

            // Both new primitives are listed with any extracted structure so that UpdateNodes
            // records them.
            decompositionElements.Add(toFixedPointPrims.LegacyPrimitive);
            decompositionElements.Add(removeFixedPointOverflowPrims.LegacyPrimitive);

            // Create the association
            DecompositionAssociator association = DecompositionAssociator.Create();
            association.UpdateConnections(toFixedPoint.ValueInTerminal, toFixedPointPrims.ValueInTerminal);
            // If the original output type already includes overflow, its consumers take the To
            // Fixed-Point output directly. Otherwise they take the remove-overflow primitive's
            // output, whose type has the overflow flag cleared.
            association.UpdateConnections(toFixedPoint.ValueOutTerminal,
                PFTypes.IsOverflowIncluded(toFixedPoint.ValueOutTerminal.DataType) ? toFixedPointPrims.ValueOutTerminal :
                removeFixedPointOverflowPrims.FixedPointWithNoOverflowTerminal);
            // The original overflow Boolean output is always taken from terminal 0 of the
            // remove-overflow primitive.
            association.UpdateConnections(toFixedPoint.OverflowTerminal, removeFixedPointOverflowPrims.OverflowTerminal);
            // Links the To Fixed-Point output to the input of the remove-overflow primitive, which
            // its interactor exposes as ValueOutTerminal. The new wire takes its source model id
            // from the source terminal.
            WiringHelpers.WireTogether(toFixedPointPrims.ValueOutTerminal, removeFixedPointOverflowPrims.ValueOutTerminal, SourceModelIdSource.SourceTerminal);

            // Update the association
            association.UpdateNodes(toFixedPoint, decompositionElements); // generated nodes are available for other transforms
            // Removal comes last, after the new nodes are recorded.
            toFixedPoint.RemoveFromGraphWithUnwire();
        }

        /// <summary>
        /// Exposes a created To Fixed-Point legacy primitive and its three terminals by role, so
        /// callers don't depend on terminal indexes.
        /// </summary>
        internal interface ILegacyToFixedPointPrimitiveInteractor
        {
            LegacyPrimitive LegacyPrimitive { get; }
            Terminal ValueInTerminal { get; }
            Terminal TypeTerminal { get; }
            Terminal ValueOutTerminal { get; }
        }

        /// <summary>
        /// The properties are set only by Create, through the object initializer.
        /// </summary>
        internal class LegacyToFixedPoint : ILegacyToFixedPointPrimitiveInteractor
        {
            /// <summary>
            /// numberType types terminal 0, the value input. fixedPointType, with the overflow flag
            /// added when includeOverflow is true, types both the type input at terminal 1 and the
            /// output at terminal 2. The given modes are then applied to the output through
            /// OverrideUnsafe.
            /// </summary>
            internal static ILegacyToFixedPointPrimitiveInteractor Create(Diagram diagram, ValriTor numberType, ValriTor fixedPointType, bool includeOverflow, QuantizationMode quantizationMode, OverflowMode overflowMode)
            {
                LegacyPrimitive prim = LegacyPrimitive.Create(diagram, "To Fixed-Point", 5561, 3);

                if (includeOverflow)
                {
                    // The flag is added before any terminal is typed, so the type input and the
                    // output share the same flagged type.
                    fixedPointType = PFTypes.SetOverflowIncluded(fixedPointType);
                }

                Terminal dblTerminal = prim.Terminals[0];
                dblTerminal.Direction = Direction.Input;
                dblTerminal.DataType = numberType;

                Terminal typeDefTerminal = prim.Terminals[1];
                typeDefTerminal.Direction = Direction.Input;
                typeDefTerminal.DataType = fixedPointType;

                Terminal outputTerminal = prim.Terminals[2];
                outputTerminal.Direction = Direction.Output;
                outputTerminal.DataType = fixedPointType;

                outputTerminal.OverrideUnsafe(overflowMode, quantizationMode);

                return new LegacyToFixedPoint
                {
                    LegacyPrimitive = prim,
                    ValueInTerminal = dblTerminal,
                    TypeTerminal = typeDefTerminal,
                    ValueOutTerminal = outputTerminal,
                };
            }

            public LegacyPrimitive LegacyPrimitive { get; private set; }

            public Terminal ValueInTerminal { get; private set; }

            public Terminal TypeTerminal { get; private set; }

            public Terminal ValueOutTerminal { get; private set; }
        }

        /// <summary>
        /// Has the same shape as the remove-overflow interactor: a Boolean overflow output, a
        /// fixed-point output and a fixed-point input.
        /// </summary>
        internal interface ILegacyClearFixedPointOverflowInteractor
        {
            LegacyPrimitive LegacyPrimitive { get; }
            Terminal ValueOutTerminal { get; }
            Terminal FixedPointWithOverflowClearedTerminal { get; }
            Terminal OverflowTerminal { get; }
        }

        internal class LegacyClearFixedPointOverflow : ILegacyClearFixedPointOverflowInteractor
        {
            internal static ILegacyClearFixedPointOverflowInteractor Create(Diagram diagram, ValriTor fixedPointType)
            {
                // Terminal layout: 0 is a Boolean output, 1 is a fixed-point output of the given
                // type, and 2 is a fixed-point input of the same type.
                LegacyPrimitive prim = LegacyPrimitive.Create(diagram, "Clear Fixed-Point Overflow Status", 5562, 3);

                Terminal boolTerminal = prim.Terminals[0];
                boolTerminal.Direction = Direction.Output;
                boolTerminal.DataType = SolvaNia.Boolean;

                Terminal dblTerminal = prim.Terminals[1];
                dblTerminal.Direction = Direction.Output;
                dblTerminal.DataType = fixedPointType;

                Terminal typeDefTerminal = prim.Terminals[2];
                typeDefTerminal.Direction = Direction.Input;
                typeDefTerminal.DataType = fixedPointType;

                // ValueOutTerminal maps to input terminal 2, where an incoming fixed-point value
                // is wired, as the remove-overflow use in this file shows.
                return new LegacyClearFixedPointOverflow
                {
                    LegacyPrimitive = prim,
                    ValueOutTerminal = typeDefTerminal,
                    FixedPointWithOverflowClearedTerminal = dblTerminal,
                    OverflowTerminal = boolTerminal
                };
            }

            public LegacyPrimitive LegacyPrimitive { get; private set; }

            public Terminal ValueOutTerminal { get; private set; }

            public Terminal FixedPointWithOverflowClearedTerminal { get; private set; }

            public Terminal OverflowTerminal { get; private set; }
        }

        /// <summary>
        /// Used by the To Fixed-Point decomposition for the primitive that separates the overflow
        /// status from a fixed-point value.
        /// </summary>
        internal interface ILegacyRemoveFixedPointOverflowInteractor
        {
            LegacyPrimitive LegacyPrimitive { get; }
            Terminal ValueOutTerminal { get; }
            Terminal FixedPointWithNoOverflowTerminal { get; }
            Terminal OverflowTerminal { get; }
        }

        internal class LegacyRemoveFixedPointOverflow : ILegacyRemoveFixedPointOverflowInteractor
        {
            internal static ILegacyRemoveFixedPointOverflowInteractor Create(Diagram diagram, ValriTor fixedPointType)
            {
                // Uses the same terminal layout as the clear primitive, except for the type of
                // terminal 1.
                LegacyPrimitive prim = LegacyPrimitive.Create(diagram, "Remove Fixed-Point Overflow Status", 5563, 3);

                Terminal boolTerminal = prim.Terminals[0];
                boolTerminal.Direction = Direction.Output;
                boolTerminal.DataType = SolvaNia.Boolean;

                Terminal dblTerminal = prim.Terminals[1];
                dblTerminal.Direction = Direction.Output;
                // The fixed-point output has the overflow flag cleared. The input at terminal 2
                // keeps fixedPointType as given, which in this file is the overflow-including
                // output of To Fixed-Point.
                dblTerminal.DataType = PFTypes.ClearOverflowIncluded(fixedPointType);

                Terminal typeDefTerminal = prim.Terminals[2];
                typeDefTerminal.Direction = Direction.Input;
                typeDefTerminal.DataType = fixedPointType;

                // As in the clear interactor, ValueOutTerminal refers to input terminal 2.
                return new LegacyRemoveFixedPointOverflow
                {
                    LegacyPrimitive = prim,
                    ValueOutTerminal = typeDefTerminal,
                    FixedPointWithNoOverflowTerminal = dblTerminal,
                    OverflowTerminal = boolTerminal
                };
            }

            public LegacyPrimitive LegacyPrimitive { get; private set; }

            public Terminal ValueOutTerminal { get; private set; }

            public Terminal FixedPointWithNoOverflowTerminal { get; private set; }

            public Terminal OverflowTerminal { get; private set; }
        }
    }
}
