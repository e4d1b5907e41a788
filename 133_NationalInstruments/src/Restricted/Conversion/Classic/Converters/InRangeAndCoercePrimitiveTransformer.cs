/*
 * Converts a classic In Range and Coerce primitive into the new InRangeAndCoerce node. Primitives
 * that have a terminal with fixed-point overflow status are left to other transformers. The
 * comparison mode and the two limit-inclusion settings are copied from the primitive's flags, and
 * the node is added to the diagram. When all three inputs are wired and a fixed-point operand
 * would need more than 64 bits while being clamped, a ToFixedPoint node is placed in front of each
 * input. The primitive's input terminals are then mapped to those ToFixedPoint inputs instead.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.DataTypes;
using Primitive = NationalInstruments.Conversion.Classic.Heap.Primitive;
using Terminal = NationalInstruments.Conversion.Classic.Heap.Terminal;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    /// <summary>
    /// Inrange and Coerce Transformer
    /// </summary>
    [Export(typeof(IBasicObjectConversionTransformer))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class InRangeAndCoercePrimitiveTransformer : SingleTypeConversionTransformer<Primitive>
    {
        /// <inheritdoc/>
        protected override bool ShouldTransformOfT(Primitive obj)
        {
            // Primitives with overflow-status fixed-point terminals are skipped here so they can
            // be handled elsewhere.
            return obj.PrimitiveId == PrimitiveId.InRangeAndCoerce && !obj.Terminals.Any(t => t.ContainsFixedPointOverflowStatus());
        }

        /// <inheritdoc/>
        protected override Task TransformOfTAsync(Primitive obj, BasicObjectConversionContext context)
        {
            // The node type is chosen from the primitive id; the checks below depend on what this
            // returns.
            var newInrCoerce = ClassicConversionHelpers.CreateNodeFromCurrentGenPrimitive(context, obj.PrimitiveId);

            // The aggregate compare mode is set only when the created node is a ComparisonNode;
            // the GrpNoDCOMask flag selects whether cluster typedefs take part in equality.
            var comparisonNode = newInrCoerce as ComparisonNode;
            if (comparisonNode != null)
            {
                context.DiagramBuilder.SetComparisonNodeCompareAggregates(comparisonNode,
                    (obj.GetFlag(BasicObjectFlag.GrpNoDCOMask)) ? ComparisonMode.EqualityAndClusterTypeDefs : ComparisonMode.EqualityOnly);
            }

            // These two flags hold the limit-inclusion settings; the first one sets
            // IncludeHighLimit and the second sets IncludeLowLimit.
            var inclusiveLeft = obj.GetFlag(BasicObjectFlag.XctlHasBkupInfo);
            var inclusiveRight = obj.GetFlag(BasicObjectFlag.ClusterAutoSizeHorizontalMask);
            var inrCoerceNG = newInrCoerce as InRangeAndCoerce;
            // This check runs before AddNode, so a mismatched node throws without anything being
            // added to the diagram.
            if (inrCoerceNG == null)
            {
                throw new InvalidStateException("Node claiming to be InRangeAndCoerce didn't produce a NG InRangeAndCoerce.");
            }

            inrCoerceNG.IncludeHighLimit = inclusiveLeft;
            inrCoerceNG.IncludeLowLimit = inclusiveRight;

            // The node must be on the diagram before the ToFixedPoint insertion step, which wires
            // new nodes into its input terminals.
            ClassicConversionHelpers.AddNode(context, obj, newInrCoerce);

            if (this.IsToFixedPointNeeded(obj))
            {
                this.InsertToFixedPointNodeAndMapTerminals(obj, inrCoerceNG, context);
            }

            return AsyncHelpers.CompletedTask;
        }

        private bool IsToFixedPointNeeded(Primitive inRangeAndCoercePrimitive)
        {
            // Terminal order here is low limit at input 0, x at 1 and high limit at 2, with the
            // coerced x at output 1.
            Terminal highlimitInputTerminal = inRangeAndCoercePrimitive.InputTerminals.ElementAt(2);
            Terminal inputTerminal = inRangeAndCoercePrimitive.InputTerminals.ElementAt(1);
            Terminal lowLimitInputTerminal = inRangeAndCoercePrimitive.InputTerminals.ElementAt(0);
            Terminal coercedOutputTerminal = inRangeAndCoercePrimitive.OutputTerminals.ElementAt(1);
            // All three inputs must be wired; if any input is unwired, the short-circuit returns
            // false before any type is inspected.
            return highlimitInputTerminal.OwnerSignal != null && inputTerminal.OwnerSignal != null && lowLimitInputTerminal.OwnerSignal != null &&
                this.HasIntermediateFixedPointWordLengthOver64Bit(highlimitInputTerminal.Controller.Type, inputTerminal.Controller.Type,
                lowLimitInputTerminal.Controller.Type, coercedOutputTerminal.Controller.Type);
        }

        /// <summary>
        /// Determines whether any part of the data in the original input type would need a fixed point word length larger than 64 bit
        /// as an intermediate result when clamped to the limit input type.
        /// </summary>
        private bool HasIntermediateFixedPointWordLengthOver64Bit(BaseType highLimitType, BaseType xType,
           BaseType lowLimitType, BaseType coercedXType)
        {
            // For an array output, the comparison uses the element types of all four operands, and
            // nested arrays recurse again.
            if (coercedXType is ArrayType)
            {
                return this.HasIntermediateFixedPointWordLengthOver64Bit(highLimitType.GetElementTypeIfArray(),
                    xType.GetElementTypeIfArray(), lowLimitType.GetElementTypeIfArray(), coercedXType.GetElementTypeIfArray());
            }
            // A limit may be a cluster matched element by element, or a single type reused for
            // every element; x is cast directly, so it must have the same cluster shape as the
            // coerced output.
            if (coercedXType is ClusterType)
            {
                var coercedClustType = (ClusterType)coercedXType;
                var clustType = (ClusterType)xType;
                var highLimitClust = highLimitType as ClusterType;
                var lowLimitClust = lowLimitType as ClusterType;
                var todo = false;
                for (int i = 0; i < coercedClustType.Elements.Count; i++)
                {
                    // The results are ORed without stopping early, so every element is checked; an
                    // empty cluster yields false.
                    todo |= HasIntermediateFixedPointWordLengthOver64Bit(
                        (highLimitClust?.Elements?.ElementAt(i)) ?? highLimitType, 
                        clustType.Elements.ElementAt(i),
                        (lowLimitClust?.Elements?.ElementAt(i)) ?? lowLimitType,
                        coercedClustType.Elements.ElementAt(i));
                }

                return todo;
            }

            return this.IsIntermediateFixedPointWordLengthLargerThan64Bit(highLimitType, xType, lowLimitType, coercedXType);
        }

        /// <summary>
        /// Determines whether any part of the data in the original input type would need a fixed point word length larger than 64 bit
        /// as an intermediate result when clamped to the limit input type.
        /// </summary>
        private bool IsIntermediateFixedPointWordLengthLargerThan64Bit(BaseType highLimitType, BaseType xType,
            BaseType lowLimitType, BaseType coercedXType)
        {
            // Only fixed-point results can need a wider intermediate, so every other type returns
            // false.
            if (coercedXType.IsFixedPointType())
            {
                var coercedFpt = (FixedPointType)coercedXType;
                // Types narrower than 64 bits are not examined further, and neither are types that
                // carry overflow status.
                if (coercedFpt.HasOverflowStatus || coercedFpt.WordLength < 64)
                {
                    return false;
                }

                // Each operand is recast with the sign of the coerced result, so their integer and
                // fraction widths can be compared on the same basis.
                var modifiedHighLimitFpt = highLimitType.CalculateFixedPointTypeWithOutputSignBit(coercedFpt.IsSigned);
                var modifiedXFpt = xType.CalculateFixedPointTypeWithOutputSignBit(coercedFpt.IsSigned);
                var modifiedLowLimitFpt = lowLimitType.CalculateFixedPointTypeWithOutputSignBit(coercedFpt.IsSigned);
                // The widest integer part and the widest fraction part are combined. For example,
                // a high limit of 64 bits with 32 integer bits, an x of 64 bits with 40 integer
                // bits and a low limit of 16 bits with 8 integer bits give 40 + 32 = 72, so the
                // result is true.
                var integerPartSize = Math.Max(modifiedHighLimitFpt.IntegerWordLength, Math.Max(modifiedXFpt.IntegerWordLength, modifiedLowLimitFpt.IntegerWordLength));
                var fractionPartSize = Math.Max(modifiedHighLimitFpt.WordLength - modifiedHighLimitFpt.IntegerWordLength, Math.Max(modifiedXFpt.WordLength - modifiedXFpt.IntegerWordLength,
                                                                                        modifiedLowLimitFpt.WordLength - modifiedLowLimitFpt.IntegerWordLength));
                return integerPartSize + fractionPartSize > 64;
            }
            return false;
        }

        /// <summary>
        /// Insert a convert to fixed point node before each input of the new InRangeAndCoerce node and
        /// create a terminal mapping between input terminal of the inserted node and
        /// the input terminal of the old InRangeAndCoerce primitive node.
        /// </summary>
        private void InsertToFixedPointNodeAndMapTerminals(Primitive primitive,
            InRangeAndCoerce inRangeAndCoerce,
            BasicObjectConversionContext context)
        {
            // Uses the element type of the coerced output when that output is an array.
            var coercedFpt = primitive.OutputTerminals.ElementAt(1).Controller.Type.GetElementTypeIfArray() as FixedPointType;

            // If the coerced type is not a fixed-point type, carries overflow status, or the
            // in-range output is wired, the only action is to log a not-supported message.
            if (coercedFpt == null || coercedFpt.HasOverflowStatus || primitive.OutputTerminals.ElementAt(0).OwnerSignal != null)
            {
                context.ErrorLog.LogMessage(ConversionMessageFactory.FixedPointOver64BitNotSupported());
                return;
            }

            // If the type conversion fails, an error is logged and the generic placeholder type is
            // used instead, so the nodes are still created.
            var typeConversionResult = TypeConverter.TryConvert(coercedFpt, context.Host, context.ErrorLog);
            var nonGenericCoercedType = typeConversionResult.ConvertedType;
            if (!typeConversionResult.Success)
            {
                context.ErrorLog.LogMessage(ConversionMessageFactory.TypeOnNodeNotSupported(typeConversionResult.FirstErrorString, primitive.Label.Text.ToString()));
                nonGenericCoercedType = TypeConverter.GenericPlaceholderType;
            }

            // One ToFixedPoint node is created for each primitive input, and input index i of the
            // old node pairs with input index i of the new node.
            for (var index = 0; index < primitive.InputTerminals.Count(); index++)
            {
                // add convert to fixed point(64 bit int) node before the InRange and Coerce node input
                var inputTerminal = primitive.InputTerminals.ElementAt(index);
                var inRangeAndCoerceWireableTerminal = inRangeAndCoerce.InputTerminals.ElementAt(index);
                // Despite its name, this node is created for every input, not only the low limit.
                var fixedPointNodeInsertedOnLowLimitInput = ToFixedPoint.Create(ElementCreateInfo.ForNew);
                var toFixedPointNodeOutputTerminal = (ConfigurableTerminal)fixedPointNodeInsertedOnLowLimitInput.OutputTerminals.ElementAt(0);
                // The output type is fixed explicitly to the converted coerced type, reduced to a
                // real scalar. Narrowing then wraps after truncation and rounds.
                toFixedPointNodeOutputTerminal.TypeOverrideKind = TypeOverrideKind.ExplicitDataType;
                toFixedPointNodeOutputTerminal.DesiredType = FixedPointHelperFunctions.DemoteComplexArrayOrScalarToRealScalar(nonGenericCoercedType);
                toFixedPointNodeOutputTerminal.WordLengthReductionMode = new WordLengthReductionMode(OverflowMode.ModulusAfterTruncation, QuantizationMode.Round);
                // Each inserted node is placed at the primitive's bounds.
                context.VirtualInstrument.AddNode(fixedPointNodeInsertedOnLowLimitInput, primitive.Bounds);
                // The ToFixedPoint output feeds the InRangeAndCoerce input at the same index.
                context.VirtualInstrument.WireTerminals(fixedPointNodeInsertedOnLowLimitInput.OutputTerminals.ElementAt(0), inRangeAndCoerceWireableTerminal.ToEnumerable());

                // create the terminal mapping between the inputTerminal of primitive and the InsertedToFixedPoint node's input terminal
                context.TerminalMapping.CreateTerminalMapping(inputTerminal, fixedPointNodeInsertedOnLowLimitInput.InputTerminals.ElementAt(0));
            }
        }
    }
}
