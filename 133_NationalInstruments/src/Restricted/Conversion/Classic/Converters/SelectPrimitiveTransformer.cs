/*
 * Converts select primitives whose T and F inputs have a simple cluster name mismatch, or would
 * need an intermediate fixed-point word longer than 64 bits. ShouldTransformOfT picks such
 * primitives. TransformOfTAsync then creates the current-generation Select and hands it to
 * HandleSelectPrimitiveAsync. That method adds the node, inserts ToFixedPoint nodes in front of
 * the F and T inputs when needed, and finally lets a helper coerce cluster name mismatches. The
 * width test recurses through arrays and clusters down to scalar fixed-point types.
 */
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using static NationalInstruments.Conversion.Classic.Converters.ClassicConversionHelpers;
using Heap = NationalInstruments.Conversion.Classic.Heap;
using Select = NationalInstruments.VI.SourceModel.Select;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    /// <summary>
    /// IBasicObjectConversionTransformer that converts HQ select primitives to Select.
    /// </summary>
    [Export(typeof(IBasicObjectConversionTransformer))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class SelectPrimitiveTransformer : SingleTypeConversionTransformer<NationalInstruments.Conversion.Classic.Heap.Primitive>
    {
        // The Select inputs by index (another version named them Select.InputTerminals, which beside the inherited
        // InputTerminals property can't be declared): the order of 351's Select, f, s, t; the selector is index 1.
        private enum SelectInputTerminals
        {
            /// <summary>
            /// Cast to int, these members give positions 0, 1 and 2, which are used directly as
            /// terminal indexes on both the old primitive and the new Select.
            /// </summary>
            F,
            conditional,
            T,
        }

        /// <summary>
        /// Determines whether a select primitive has a cluster name mismatch between the T and F terminals
        /// or needs a fixed point conversion.
        /// </summary>
        /// <param name="obj">Object to transform.</param>
        /// <returns>True if the object should be transformed, otherwise returns false.</returns>
        protected override bool ShouldTransformOfT(NationalInstruments.Conversion.Classic.Heap.Primitive obj)
            => obj.PrimitiveId == NationalInstruments.Conversion.Classic.Heap.PrimitiveId.Select
            && (ClassicConversionHelpers.HasSimpleClusterNameMismatch(obj.InputTerminals.ElementAt((int)SelectInputTerminals.T).Controller.Type, obj.InputTerminals.ElementAt((int)SelectInputTerminals.F).Controller.Type)
            || IsToFixedPointNeeded(obj));

        /// <summary>
        /// Converts HQ select primitives to corresponding nodes based on primitive ids.
        /// </summary>
        /// <param name="obj">Object being converted.</param>
        /// <param name="context">Context associated with the conversion.</param>
        /// <returns>A task that completes when the node has been converted.</returns>
        protected override Task TransformOfTAsync(NationalInstruments.Conversion.Classic.Heap.Primitive obj,
            BasicObjectConversionContext context)
        {
            // The new node is created from the primitive id, which ShouldTransformOfT has already
            // required to be Select.
            var newNode = ClassicConversionHelpers.CreateNodeFromCurrentGenPrimitive(context, obj.PrimitiveId);
            return HandleSelectPrimitiveAsync(obj, newNode as Select, context);
        }

        /// <summary>
        /// Intercepts HQ Select primitives to convert Select, ToFixedPoint respectively.
        /// </summary>
        /// <param name="primitive">HQ Select primitive being converted.</param>
        /// <param name="select">Select being generated.</param>
        /// <param name="context">The current conversion context.</param>
        private async Task HandleSelectPrimitiveAsync(NationalInstruments.Conversion.Classic.Heap.Primitive primitive, Select select, BasicObjectConversionContext context)
        {
            // The Select node is added before any ToFixedPoint nodes are wired into its inputs, so
            // those inputs exist on the diagram when they are wired.
            ClassicConversionHelpers.AddNode(context, primitive, select);

            if (IsToFixedPointNeeded(primitive))
            {
                InsertToFixedPointNodeAndMapTerminals(primitive, select, context);
            }

            // The cluster name coercion step runs last. It receives the old F and T input
            // terminals, the old output and the new Select output, and it is placed at the
            // primitive's bounds.
            await ClassicConversionHelpers.InsertCoerceToTypeIfInputTerminalsHaveClusterNameMismatchAsync(context, primitive.OutputTerminals.First(),
                    new[] { primitive.InputTerminals.ElementAt((int)SelectInputTerminals.F), primitive.InputTerminals.ElementAt((int)SelectInputTerminals.T) },
                    select.OutputTerminals.First(), primitive.Bounds);
        }

        private bool IsToFixedPointNeeded(NationalInstruments.Conversion.Classic.Heap.Primitive selectPrimitive)
        {
            var oldInputTTerminal = selectPrimitive.InputTerminals.ElementAt((int)SelectInputTerminals.T);
            var oldInputFTerminal = selectPrimitive.InputTerminals.ElementAt((int)SelectInputTerminals.F);

            // If either T or F has no owning signal, that input is unwired and no fixed-point
            // widening is considered.
            return oldInputTTerminal.OwnerSignal != null && oldInputFTerminal.OwnerSignal != null
                && HasIntermediateFixedPointWordLengthOver64Bit(oldInputTTerminal.Controller.Type, oldInputFTerminal.Controller.Type,
                                       selectPrimitive.OutputTerminals.ElementAt(0).Controller.Type);
        }

        // Checks if the Select node output has an intermediate fixed point whose word length can be larger than 64 bits. If any of its element is larger than 64 bits, it is unsupported.
        private bool HasIntermediateFixedPointWordLengthOver64Bit(BaseType tTerminalType, BaseType fTerminalType, BaseType outputTerminalType)
        {
            // Arrays are unwrapped on all three types at once, so an array of clusters is compared
            // element type by element type.
            if (outputTerminalType is ArrayType)
            {
                return HasIntermediateFixedPointWordLengthOver64Bit(tTerminalType.GetElementTypeIfArray(),
                    fTerminalType.GetElementTypeIfArray(),
                    outputTerminalType.GetElementTypeIfArray());
            }
            else if (outputTerminalType is ClusterType outputClusterType)
            {
                // For a cluster output, T and F are cast to ClusterType and indexed in step with
                // the output's elements. So they must be clusters with at least as many elements.
                var tClusterType = (ClusterType)tTerminalType;
                var fClusterType = (ClusterType)fTerminalType;

                bool isialWordLengthTooLarge = false;
                // The loop visits every element even after one is too wide, and ORs the results.
                // One wide element is enough to make the whole cluster need conversion.
                for (int i = 0; i < outputClusterType.Elements.Count; i++)
                {
                    isialWordLengthTooLarge |= HasIntermediateFixedPointWordLengthOver64Bit(tClusterType.Elements.ElementAt(i),
                        fClusterType.Elements.ElementAt(i),
                        outputClusterType.Elements.ElementAt(i));
                }
                return isialWordLengthTooLarge;
            }
            else
            {
                // This is the scalar case. Only a fixed-point output can yield true; any other
                // type yields false.
                return IsIntermediateFixedPointWordLengthLargerThan64Bit(tTerminalType, fTerminalType, outputTerminalType);
            }
        }

        private bool IsIntermediateFixedPointWordLengthLargerThan64Bit(BaseType tTerminalType, BaseType fTerminalType, BaseType outputTerminalType)
        {
            if (outputTerminalType.IsFixedPointType())
            {
                FixedPointType outputFxpType = (FixedPointType)outputTerminalType;

                // An output that carries overflow status, or has fewer than 64 bits, never needs
                // the conversion. Only outputs of 64 bits or more without overflow status go on to
                // the width calculation.
                if (outputFxpType.HasOverflowStatus || outputFxpType.WordLength < 64)
                {
                    return false;
                }

                // Each input is expressed as a fixed-point type that uses the output's signedness,
                // so the integer and fractional widths of the two inputs can be compared.
                var tFxpType = tTerminalType.CalculateFixedPointTypeWithOutputSignBit(outputFxpType.IsSigned);
                var fFxpType = fTerminalType.CalculateFixedPointTypeWithOutputSignBit(outputFxpType.IsSigned);

                var tRationalWordLength = tFxpType.IntegerWordLength;
                var fRationalWordLength = fFxpType.IntegerWordLength;

                // Precision is the fractional part: word length minus integer word length. For
                // example, a 40-bit word with 10 integer bits has 30 fractional bits.
                var tPrecision = tFxpType.WordLength - tFxpType.IntegerWordLength;
                var fPrecision = fFxpType.WordLength - fFxpType.IntegerWordLength;

                // The intermediate type must hold the widest integer part and the widest
                // fractional part together. Example: T has 40 integer bits of 64, so 24 fractional
                // bits, and F has 8 integer bits of 64, so 56 fractional bits. That gives 40 + 56
                // = 96, which is over 64. With T at 10/40 and F at 20/30 the result is 20 + 30 =
                // 50, which is not over 64.
                var intermediateWordLength = Math.Max(tRationalWordLength, fRationalWordLength) + Math.Max(tPrecision, fPrecision);

                return intermediateWordLength > 64;
            }
            else
            {
                return false;
            }
        }

        private void InsertToFixedPointNodeAndMapTerminals(NationalInstruments.Conversion.Classic.Heap.Primitive primitive, Select select, BasicObjectConversionContext context)
        {
            // When the output itself is not a scalar fixed-point type, for example an array or a
            // cluster holding wide elements, an unsupported message is logged and no ToFixedPoint
            // nodes are added.
            if (!primitive.OutputTerminals.ElementAt(0).Controller.Type.IsFixedPointType())
            {
                context.ErrorLog.LogMessage(ConversionMessageFactory.FixedPointOver64BitNotSupported());
                return;
            }

            // Range(0, 2) gives 0 and 1, and doubling gives 0 and 2. These are the F and T
            // positions, so the selector at index 1 is skipped.
            var sT = Enumerable.Range(0, 2).Select(x => x * 2).ToArray();
            foreach (var i in sT)
            {
                var oldInputTerminal = primitive.InputTerminals.ElementAt(i);
                var newInputTerminal = select.InputTerminals.ElementAt(i);

                // Each of F and T gets its own ToFixedPoint node. Overridable parameters are
                // copied from the primitive, and its output is set to wrap on overflow and round
                // to nearest.
                var newToFxpNode = ToFixedPoint.Create(ElementCreateInfo.ForNew);
                OverridableParameterConverter.Convert(primitive, newToFxpNode, context.Host, context.ErrorLog);
                ((ConfigurableTerminal)newToFxpNode.OutputTerminals.ElementAt(0)).WordLengthReductionMode = new NationalInstruments.DataTypes.WordLengthReductionMode(NationalInstruments.DataTypes.OverflowMode.WrapTwosComplement, NationalInstruments.DataTypes.QuantizationMode.RoundingTowardsNearestWithTiesFromPositiveInfinity);

                // The node shares the primitive's bounds, and its output is wired straight into
                // the matching Select input.
                context.VirtualInstrument.AddNode(newToFxpNode, primitive.Bounds);
                context.VirtualInstrument.WireTerminals(
                    newToFxpNode.OutputTerminals.ElementAt(0),
                    EnumerableHelper.ToEnumerable(newInputTerminal));

                // The old F or T input is mapped to the ToFixedPoint input, so the incoming wire
                // lands there and not on the Select.
                context.TerminalMapping.CreateTerminalMapping(oldInputTerminal, newToFxpNode.InputTerminals.ElementAt(0));
            }

            // The selector input has no ToFixedPoint node, so it is mapped directly from the old
            // primitive to the Select.
            context.TerminalMapping.CreateTerminalMapping(primitive.InputTerminals.ElementAtOrDefault((int)SelectInputTerminals.conditional),
                select.InputTerminals.ElementAt((int)SelectInputTerminals.conditional));
        }
    }
}
