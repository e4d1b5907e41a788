using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Resources;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.SourceModel;
using ForLoop = NationalInstruments.VI.SourceModel.ForLoop;
using Node = NationalInstruments.SourceModel.Node;
using PropertyItem = NationalInstruments.Dfir.PropertyItem;
using Terminal = NationalInstruments.Conversion.Classic.Heap.Terminal;
using Primitive = NationalInstruments.Conversion.Classic.Heap.Primitive;
using LoopTunnel = NationalInstruments.VI.SourceModel.LoopTunnel;
using Select = NationalInstruments.VI.SourceModel.Select;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    /// <summary>
    /// Converts primitives that handle fixed-point data with overflow status.
    /// </summary>
    [Export(typeof(IBasicObjectConversionTransformer))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class OverflowPrimitivesTransformer : SingleTypeConversionTransformer<Primitive>
    {
        /// <summary>
        /// Splits a fixed-point-with-overflow input into the parts named by elementsToRead and
        /// returns the terminal that supplies the overflow flag, or null when overflow is not read.
        /// For a scalar, a read property node is built in the current diagram. Its value item is
        /// wired to newTerminal, and when newTerminal is null (as HandleIsOverflow passes) the
        /// value is simply not wired. For an array, the same read node is built inside a new for
        /// loop and its parts leave through auto-indexed tunnels. In both cases oldTerminal is
        /// mapped to the node or tunnel that now receives its wire.
        /// </summary>
        internal static IWiringStart UnbundleOverflowInput(BasicObjectConversionContext context, Rectangle bounds, Terminal oldTerminal, WireableTerminal newTerminal, FixedPointWithOverflowElementToUnbundle elementsToRead)
        {
            // Scalars use the full bounds, while the array branch overwrites this with the space
            // the new loop leaves free, so the read node is placed inside the loop.
            Rectangle boundsAvailableToBuildUnbundle = bounds;
            IWiringStart overflowTerminal = null;
            WireableTerminal unbundleDestinationTerminal;
            if (oldTerminal.Controller.Type is ArrayType)
            {
                // if it is an array then we need to unbundle the elements. Use a loop in its own diagram
                NationalInstruments.VI.SourceModel.ForLoop loop = FixedPointOverflowBitUtilities.CreateLoopForArrayUnbundles(bounds, context.VirtualInstrument, out boundsAvailableToBuildUnbundle);
                // The loop's diagram has to be current while CreateValueOverflowUnbundle runs,
                // otherwise the read node would be added outside the loop.
                context.VirtualInstrument.PushDiagram(loop.NestedDiagram);
                // Create the array element unbundle
                WireableTerminal unbundledValueTerminal, unbundledOverflowTerminal;
                var unbundleInputTerminal = CreateValueOverflowUnbundle(context,
                    elementsToRead,
                    boundsAvailableToBuildUnbundle,
                    out unbundledValueTerminal,
                    out unbundledOverflowTerminal);

                unbundleDestinationTerminal = HandleUnbundleLoopWiring(context,
                    newTerminal,
                    loop,
                    unbundledValueTerminal,
                    unbundledOverflowTerminal,
                    unbundleInputTerminal,
                    out overflowTerminal);
                // Restores the caller's diagram. Without this pop, every node the caller adds
                // afterwards would land inside this loop.
                context.VirtualInstrument.PopDiagram();
            }
            else
            {
                WireableTerminal unbundledValueTerminal, unbundledOverflowTerminal;
                unbundleDestinationTerminal = CreateValueOverflowUnbundle(context,
                    elementsToRead,
                    boundsAvailableToBuildUnbundle,
                    out unbundledValueTerminal,
                    out unbundledOverflowTerminal);

                // With Overflow-only reads the value terminal is null, and HandleIsOverflow passes
                // a null destination, so either null skips the value wire.
                if (unbundledValueTerminal != null && newTerminal != null)
                {
                    // Wire it to the destination
                    ClassicConversionHelpers.WireBetween(context, unbundledValueTerminal, newTerminal);
                }

                if (unbundledOverflowTerminal != null)
                {
                    overflowTerminal = unbundledOverflowTerminal;
                }
            }
            // For arrays the mapped terminal is the loop's outer input tunnel, so the old array
            // wire feeds the loop and is indexed element by element.
            context.TerminalMapping.CreateTerminalMapping(oldTerminal, unbundleDestinationTerminal);
            return overflowTerminal;
        }

        /// <inheritdoc/>
        protected override bool ShouldTransformOfT(Primitive obj)
        {
            // The four overflow-status primitives are always taken, even when their terminals
            // carry no overflow, because their handlers also cover that case. The listed array and
            // cast or variant primitives are always refused, even with overflow data. Any other
            // primitive is taken only when at least one terminal carries overflow status.
            switch (obj.PrimitiveId)
            {
                // Make sure we don't convert operations handling fixed point data.
                case PrimitiveId.ClearFixedPointOverflowStatus:
                case PrimitiveId.RemoveFixedPointOverflowStatus:
                case PrimitiveId.IncludeFixedPointOverflowStatus:
                case PrimitiveId.IsFixedPointOverflow:
                    return true;
                    // array transformers that accept overflow already fail with error, and eventually convert to stub nodes
                case PrimitiveId.Sort1DArray:    // fall through
                // Every case from here down to the variant primitives falls into the same return
                // false, so overflow data on these primitives is left to other transformers.
                case PrimitiveId.ArrayToCluster:      // fall through
                case PrimitiveId.ArraySize:           // fall through
                case PrimitiveId.Reverse1DArray:      // fall through
                case PrimitiveId.Search1DArray:       // fall through
                case PrimitiveId.Rotate1DArray:       // fall through
                case PrimitiveId.Split1DArray:
                    // these need to be handled first because they need numeric conversion otherwise
                case PrimitiveId.FixedPointToIntegerCast:
                case PrimitiveId.IntegerToFixedPointCast:
                case PrimitiveId.VariantToData:
                case PrimitiveId.ToVariant:
                case PrimitiveId.VariantToFlattenedString:
                case PrimitiveId.SetVariantAttribute:
                case PrimitiveId.GetVariantAttribute:
                case PrimitiveId.DeleteVariantAttribute:
                    return false;
                default:
                    // See if the primitive has at least one FXP output or input
                    return obj.Terminals.Any(FixedPointOverflowBitUtilities.ContainsFixedPointOverflowStatus);
            }
        }

        /// <inheritdoc/>
        protected override async Task TransformOfTAsync(Primitive obj, BasicObjectConversionContext context)
        {
            // The three flags start at their defaults: keep the old configuration, add no
            // ToFixedPoint node and apply no integer override. Only the default branch of the
            // switch changes them. Cases that return use a dedicated handler or a placeholder.
            // Cases that break fall through to HandlePrimitiveAsync with the flags as they stand
            // at that point.
            var oldPrimitive = obj;
            var outputContainsFixedPointWithOverflow = oldPrimitive.OutputTerminals.Any(FixedPointOverflowBitUtilities.ContainsFixedPointOverflowStatus);
            var inputContainsFixedPointWithOverflow = oldPrimitive.InputTerminals.Any(FixedPointOverflowBitUtilities.ContainsFixedPointOverflowStatus);

            var needToFixedPoint = false;
            var copyOutputConfiguration = true;
            var needToInteger = false;

            // The override parameter is read before the switch because the default branch checks
            // it for an integer override, and it is passed on to HandlePrimitiveAsync for every
            // case that breaks.
            var parameter = FixedPointOutputOverriddenToIntegerTransformer.GetTerminalOverriddenParameter(oldPrimitive);

            switch (oldPrimitive.PrimitiveId)
            {
                case PrimitiveId.DecimalStringToNumber:         // fall through
                case PrimitiveId.HexadecimalStringToNumber:     // fall through
                case PrimitiveId.OctalStringToNumber:           // fall through
                case PrimitiveId.FractionalExponentStringToNumber:
                    await HandleStringToNumberAsync(oldPrimitive, context);
                    return;
                case PrimitiveId.ClearFixedPointOverflowStatus:      // fall through
                case PrimitiveId.RemoveFixedPointOverflowStatus:     // fall through
                case PrimitiveId.IncludeFixedPointOverflowStatus:    // fall through
                case PrimitiveId.IsFixedPointOverflow:
                    await HandleOverflowPrimitivesAsync(oldPrimitive, context);
                    return;
                case PrimitiveId.InRangeAndCoerce:
                    // Only the compare-aggregates mode needs the dedicated handler. Otherwise the
                    // primitive takes the general path with the default flags.
                    if (oldPrimitive.CompareAggregates)
                    {
                        await HandleInRangeAndCoerceCompareAggregateAsync(oldPrimitive, context);
                        return;
                    }
                    break;
                case PrimitiveId.MaxAndMin:
                    if (oldPrimitive.CompareAggregates)
                    {
                        await HandleMaxMinCompareAggregateAsync(oldPrimitive, context);
                        return;
                    }
                    break;
                case PrimitiveId.IsEqual:                // fall through
                case PrimitiveId.IsGreaterOrEqual:       // fall through
                case PrimitiveId.IsLessOrEqual:          // fall through
                case PrimitiveId.IsNotEqual:             // fall through
                case PrimitiveId.IsGreater:              // fall through
                case PrimitiveId.IsLess:
                    if (oldPrimitive.CompareAggregates)
                    {
                        await HandleCompareAggregateAsync(oldPrimitive, context);
                        return;
                    }
                    break;
                case PrimitiveId.ArrayMaxAndMin:
                    await HandleArrayMaxMinAsync(oldPrimitive, context);
                    return;
                case PrimitiveId.Select:
                    await HandleSelectPrimitiveAsync(oldPrimitive, context, outputContainsFixedPointWithOverflow);
                    return;
                case PrimitiveId.ScaleByPowerOf2:
                    // We cannot do coercion if the shift is not constant.
                    var biteratedConstant = oldPrimitive.InputTerminals.Last().GetImmediateSourceTerminal()?.Controller as BlockDiagramConstant;
                    // Stays false unless the shift input is wired straight to a constant whose
                    // type converts and every shift value in it passes
                    // ConstantShiftCreateNoOverflow. A wired but non-constant shift, a failed type
                    // conversion, or any positive shift ends in the placeholder below.
                    var constantShiftConverted = false;
                    if (biteratedConstant != null)
                    {
                        var cgType = biteratedConstant.Type;
                        var conversionResult = TypeConverter.TryConvert(cgType, context.Host, context.ErrorLog);
                        if (conversionResult != null)
                        {
                            var ngType = conversionResult.ConvertedType;
                            // For example, a shift constant holding the array [-1, 0] gives true
                            // and the primitive takes the general path, while [-1, 2] gives false
                            // because 2 is above zero, and the node is replaced by a placeholder.
                            constantShiftConverted = ConstantShiftCreateNoOverflow((await ClassicConversionHelpers.GetConstantDataAsync(biteratedConstant, cgType, ngType, context)), cgType, context);
                        }
                    }
                    if (constantShiftConverted)
                    {
                        break;
                    }

                    var placeholderName = ClassicNodeResources.ScaleByPowerOf2;
                    oldPrimitive.ReplaceWithPlaceholderNode(context, placeholderName, ConversionMessageFactory.TypeOnNodeNotSupported(ClassicNodeResources.FixedPointWithOverflow, placeholderName));
                    return;
                // Division, reciprocal and square root become placeholders only when their output
                // carries overflow status. With overflow only on an input they take the general
                // path with the default flags.
                case PrimitiveId.Divide:
                case PrimitiveId.Reciprocal:
                case PrimitiveId.SquareRoot:
                    if (outputContainsFixedPointWithOverflow)
                    {
                        placeholderName = LocalizationHelpers.GetLocalizedEnumString(oldPrimitive.PrimitiveId);
                        oldPrimitive.ReplaceWithPlaceholderNode(context, placeholderName, ConversionMessageFactory.TypeOnNodeNotSupported(ClassicNodeResources.FixedPointWithOverflow, placeholderName));
                        return;
                    }
                    break;
                // These three always become placeholders once this transformer has accepted them,
                // whichever of their terminals carries the overflow.
                case PrimitiveId.FlattenToString:
                case PrimitiveId.UnflattenFromString:
                case PrimitiveId.TypeCast:
                    placeholderName = LocalizationHelpers.GetLocalizedEnumString(oldPrimitive.PrimitiveId);
                    oldPrimitive.ReplaceWithPlaceholderNode(context, placeholderName, ConversionMessageFactory.TypeOnNodeNotSupported(ClassicNodeResources.FixedPointWithOverflow, placeholderName));
                    return;
                // This fixed list keeps the default flags even when the output has overflow
                // status, so no ToFixedPoint node is added after it and the old configuration is
                // copied.
                case PrimitiveId.Sign:
                case PrimitiveId.AbsoluteValue:
                case PrimitiveId.RoundToNearest:
                case PrimitiveId.RoundTowardNegativeInfinity:
                case PrimitiveId.LogicalShift:
                case PrimitiveId.RotateLeftWithCarry:
                case PrimitiveId.RotateRightWithCarry:
                case PrimitiveId.ToFixedPoint:
                    break;
                default:
                    
                    // Any cluster input turns off both configuration copying and the ToFixedPoint
                    // insertion. For example, a scalar Add with an overflow output and no integer
                    // override gives copyOutputConfiguration false and needToFixedPoint true. With
                    // an integer override, needToInteger is true and both other flags are false.
                    // Plain inputs and outputs with no override keep copyOutputConfiguration true.
                    var containsCompoundDataIn = oldPrimitive.InputTerminals.Any(x => x.Controller.Type is ClusterType);
                    needToInteger = FixedPointOutputOverriddenToIntegerTransformer.IsOverriddenAsInteger(parameter);
                    copyOutputConfiguration = !containsCompoundDataIn && !outputContainsFixedPointWithOverflow && !needToInteger;

                    needToFixedPoint = outputContainsFixedPointWithOverflow && !containsCompoundDataIn && !needToInteger;
                    break;
            }

            // Only reached by cases that used break, including ScaleByPowerOf2 when its constant
            // shift passed the check.
            await HandlePrimitiveAsync(oldPrimitive, context, needToFixedPoint, needToInteger, copyOutputConfiguration, parameter);
        }

        /// <summary>
        /// Builds the replacement node at the old bounds and puts a TemporaryConversionNode in
        /// front of each terminal. Each old terminal's wire is mapped onto that temporary node, and
        /// the new node's matching terminal is recorded as a TerminalPairInfo, so the recursive
        /// conversion can add loops, property nodes or coercions between the two ends. Terminals
        /// are paired by position through Zip, so any terminals beyond the shorter of the two lists
        /// get no pair.
        /// </summary>
        private static async Task HandlePrimitiveAsync(Primitive oldPrimitive, BasicObjectConversionContext context, bool needToFixedPoint, bool needToInteger, bool copyOutputConfiguration, OverridableParm parameter)
        {
            var newPrimitive = CreateNewPrimitive(context, oldPrimitive, copyOutputConfiguration);
            context.VirtualInstrument.AddNode(newPrimitive, oldPrimitive.Bounds);
            var scalarInputTerminalPairInfo = new List<TerminalPairInfo>();
            var scalarOutputTerminalPairInfo = new List<TerminalPairInfo>();

            foreach (var terminalPair in oldPrimitive.InputTerminals.Zip(newPrimitive.InputTerminals))
            {
                // Unwired inputs get no temporary node and no pair, so they stay unconnected on
                // the new node, and the overflow counts in the recursion see only wired inputs.
                if (terminalPair.Key.GetImmediateSourceTerminal() != null)
                {
                    // The temporary node is placed at the top-left corner of the old primitive's
                    // bounds.
                    var tempConversionNode = new TemporaryConversionNode(new SMPoint(oldPrimitive.Bounds.X, oldPrimitive.Bounds.Y));
                    context.VirtualInstrument.CurrentDiagram.AddNode(tempConversionNode);
                    context.TemporaryConversionNodes.Add(tempConversionNode);

                    context.TerminalMapping.CreateTerminalMapping(terminalPair.Key, tempConversionNode.InputTerminal);

                    // The pair records the old terminal's type, the new node's input, and the
                    // temporary node's output as the end to wire to it.
                    scalarInputTerminalPairInfo.Add(new TerminalPairInfo(new KeyValuePair<Terminal, WireableTerminal>(terminalPair.Key, (WireableTerminal)terminalPair.Value), (WireableTerminal)tempConversionNode.OutputTerminal));
                }
            }

            foreach (var terminalPair in oldPrimitive.OutputTerminals.Zip(newPrimitive.OutputTerminals))
            {
                var tempConversionNode = new TemporaryConversionNode(new SMPoint(oldPrimitive.Bounds.X, oldPrimitive.Bounds.Y));
                context.VirtualInstrument.CurrentDiagram.AddNode(tempConversionNode);
                context.TemporaryConversionNodes.Add(tempConversionNode);

                context.TerminalMapping.CreateTerminalMapping(terminalPair.Key, tempConversionNode.OutputTerminal);

                // For outputs the end to connect is the temporary node's input, the side facing
                // the new node.
                scalarOutputTerminalPairInfo.Add(new TerminalPairInfo(new KeyValuePair<Terminal, WireableTerminal>(terminalPair.Key, (WireableTerminal)terminalPair.Value), (WireableTerminal)tempConversionNode.InputTerminal));
            }

            await PolymorphicPrimitiveOverflowBitConversionAsync(context,
                oldPrimitive.Bounds,
                scalarInputTerminalPairInfo,
                scalarOutputTerminalPairInfo,
                oldPrimitive,
                newPrimitive,
                needToFixedPoint,
                needToInteger,
                copyOutputConfiguration,
                parameter);
        }

        #region FXP Overflow status
        /// <summary>
        /// The overflow decision uses the last input's fixed-point type, which is the element type
        /// when the input is an array. The cast in GetFixedPointTypeFromBaseType throws when that
        /// type is not fixed-point. A PrimitiveId outside the four cases does nothing.
        /// </summary>
        private static async Task HandleOverflowPrimitivesAsync(Primitive oldPrimitive, BasicObjectConversionContext context)
        {
            var oldTypeHasOverflow = GetFixedPointTypeFromTerminal(oldPrimitive.InputTerminals.Last()).HasOverflowStatus;
            switch (oldPrimitive.PrimitiveId)
            {
                case PrimitiveId.IsFixedPointOverflow:
                    HandleIsOverflow(oldPrimitive, context, oldTypeHasOverflow);
                    break;
                case PrimitiveId.IncludeFixedPointOverflowStatus:
                    await HandleIncludeOverflowStatusAsync(oldPrimitive, context, oldTypeHasOverflow);
                    break;
                case PrimitiveId.ClearFixedPointOverflowStatus:
                    HandleClearOverflowStatus(oldPrimitive, context, oldTypeHasOverflow);
                    break;
                case PrimitiveId.RemoveFixedPointOverflowStatus:
                    HandleRemoveOverflowStatus(oldPrimitive, context, oldTypeHasOverflow);
                    break;
            }
        }

        /// <summary>
        /// Sets the overflow flag on a fixed-point value. The fixed-point data is the last input
        /// and the overflow Boolean is the first. A builder is created for a fixed-point type with
        /// the same signedness, word length and integer word length, and the old output is mapped
        /// to the builder's instance output.
        /// </summary>
        private static async Task HandleIncludeOverflowStatusAsync(Primitive oldPrimitive, BasicObjectConversionContext context, bool oldTypeHasOverflow)
        {
            var oldFixedPointInputTerminal = oldPrimitive.InputTerminals.Last();
            var oldOverflowInputTerminal = oldPrimitive.InputTerminals.First();
            var oldFixedPointType = (FixedPointType)oldFixedPointInputTerminal.Controller.Type;
            var newFixedPointType = SolvaNia.Factory.MakeFixedPointSpecifyWordLength(
                oldFixedPointType.IsSigned,
                (uint)oldFixedPointType.WordLength,
                (short)oldFixedPointType.IntegerWordLength);

            // When the input already has overflow status, only the overflow element is written and
            // the value passes through the instance input. Otherwise both the value and the
            // overflow are written into a fresh instance.
            var fixedPointBuilder = await FixedPointOverflowBitUtilities.CreateFixedPointWithOverflowBuilderAsync(context, newFixedPointType, oldTypeHasOverflow ? FixedPointWithOverflowElementToUnbundle.Overflow : FixedPointWithOverflowElementToUnbundle.Both, oldPrimitive.Bounds, oldTypeHasOverflow);
            context.TerminalMapping.CreateTerminalMapping(
                oldPrimitive.OutputTerminals.Last(),
                fixedPointBuilder.InstanceOutTerminal);

            var unbundlePropertyItemTerminal = fixedPointBuilder.PropertyItemTerminalsInSemanticOrder.Last();
            var bundleInstanceInTerminal = fixedPointBuilder.InstanceInTerminal;
            // The old input goes to the instance input when it already has the overflow field, and
            // to the first property item (the value) when it is a plain fixed-point value.
            if (oldTypeHasOverflow)
            {
                context.TerminalMapping.CreateTerminalMapping(
                    oldFixedPointInputTerminal,
                    bundleInstanceInTerminal);
            }
            else
            {
                var bundlePropertyItemTerminal = fixedPointBuilder.PropertyItemTerminalsInSemanticOrder.First();
                context.TerminalMapping.CreateTerminalMapping(
                    oldFixedPointInputTerminal,
                    bundlePropertyItemTerminal);

            }

            // Wire the optional overflow input
            HandleOptionalBooleanInput(oldOverflowInputTerminal, unbundlePropertyItemTerminal, context, oldPrimitive.Bounds);
        }

        /// <summary>
        /// With overflow status present, the first input is passed to UnbundleOverflowInput reading
        /// only the overflow, with no value destination, and the Boolean output takes the returned
        /// flag, which for arrays is the loop's auto-indexed output tunnel. Without overflow status
        /// the output is fed by a false constant, so it always reports no overflow.
        /// </summary>
        private static void HandleIsOverflow(Primitive oldPrimitive, BasicObjectConversionContext context, bool oldTypeHasOverflow)
        {
            if (oldTypeHasOverflow)
            {
                var oldOverflowInputTerminal = oldPrimitive.InputTerminals.First();

                var overflowUnbundle = UnbundleOverflowInput(context, oldPrimitive.Bounds, oldOverflowInputTerminal, null, FixedPointWithOverflowElementToUnbundle.Overflow);
                var oldBooleanOutputTerminal = oldPrimitive.OutputTerminals.First();
                // The cast turns the returned wiring start into the terminal type the mapping
                // needs.
                context.TerminalMapping.CreateTerminalMapping(oldBooleanOutputTerminal, (NationalInstruments.SourceModel.Terminal)overflowUnbundle);
            }
            else
            {
                var constant = ClassicConversionHelpers.CreateBooleanConstant(context.VirtualInstrument, context.Host, false, oldPrimitive.Bounds);
                var oldBooleanOutputTerminal = oldPrimitive.OutputTerminals.First();
                context.TerminalMapping.CreateTerminalMapping(oldBooleanOutputTerminal, constant.OutputTerminal);
            }
        }

        /// <summary>
        /// Splits a value that has overflow status into its two parts with a read node that gives
        /// value first and overflow last. The old outputs are mapped in the opposite order: the
        /// first old output takes the read node's last item and the last old output takes its first
        /// item. Values without overflow status go to the ToFixedPoint pass-through instead.
        /// </summary>
        private static void HandleRemoveOverflowStatus(Primitive oldPrimitive, BasicObjectConversionContext context, bool oldTypeHasOverflow)
        {
            if (oldTypeHasOverflow)
            {
                var builderUnbundle = FixedPointOverflowBitUtilities.CreateFixedPointAndOverflowRead(context, oldPrimitive.Bounds);
                context.TerminalMapping.CreateTerminalMapping(
                    oldPrimitive.InputTerminals.First(),
                    builderUnbundle.InstanceInTerminal);

                context.TerminalMapping.CreateTerminalMapping(
                    oldPrimitive.OutputTerminals.First(),
                    builderUnbundle.PropertyItemTerminalsInSemanticOrder.Last());

                context.TerminalMapping.CreateTerminalMapping(
                    oldPrimitive.OutputTerminals.Last(),
                    builderUnbundle.PropertyItemTerminalsInSemanticOrder.First());
            }
            else
            {
                HandleNoOpWithOverflowOutput(oldPrimitive, context);
            }
        }

        /// <summary>
        /// Builds a two-item property node on the old value in which both items address the
        /// overflow field, the first set to Input direction and the last to Output direction. The
        /// Output-direction item is fed by a false constant. The old input maps to the instance
        /// input, the last old output to the instance output, and the first old output to the first
        /// item. Inputs without overflow status go to the ToFixedPoint pass-through.
        /// </summary>
        private static void HandleClearOverflowStatus(Primitive oldPrimitive, BasicObjectConversionContext context, bool oldTypeHasOverflow)
        {
            if (oldTypeHasOverflow)
            {
                // Create the inverse of overflow removal bundler
                var inverseBundler = ClassicConversionHelpers.CreatePropertyNode(context, SolvaNia.Void);
                // Two chunks are needed so that First and Last below are two separate items, each
                // given its own direction.
                inverseBundler.SetVerticalChunkCount(2);
                context.VirtualInstrument.AddNode(inverseBundler, oldPrimitive.Bounds);

                var unbundlePropertyItemTerminal = inverseBundler.PropertyItemTerminalsInSemanticOrder.First();
                unbundlePropertyItemTerminal.Property = new PropertyItem(TypeConverter.FixedPointOverflowName);
                unbundlePropertyItemTerminal.Direction = NationalInstruments.SourceModel.Direction.Input;

                var bundlePropertyItemTerminal = inverseBundler.PropertyItemTerminalsInSemanticOrder.Last();
                bundlePropertyItemTerminal.Property = new PropertyItem(TypeConverter.FixedPointOverflowName);
                bundlePropertyItemTerminal.Direction = NationalInstruments.SourceModel.Direction.Output;

                var oldInput = oldPrimitive.InputTerminals.First();
                var oldValueOutput = oldPrimitive.OutputTerminals.First();
                var oldOverflowOutput = oldPrimitive.OutputTerminals.Last();

                var bundleInstanceInTerminal = inverseBundler.InstanceInTerminal;
                var unbundleInstanceOutTerminal = inverseBundler.InstanceOutTerminal;

                CreateFalseConstantFromTerminal(bundlePropertyItemTerminal, context, oldPrimitive.Bounds);

                context.TerminalMapping.CreateTerminalMapping(oldInput, bundleInstanceInTerminal);
                context.TerminalMapping.CreateTerminalMapping(oldOverflowOutput, unbundleInstanceOutTerminal);
                context.TerminalMapping.CreateTerminalMapping(oldValueOutput, unbundlePropertyItemTerminal);
            }
            else
            {
                HandleNoOpWithOverflowOutput(oldPrimitive, context);
            }
        }

        /// <summary>
        /// Three outcomes by the number of overflow inputs and whether the output has overflow.
        /// With an overflow output and one or more overflow inputs, a new Select is built. With
        /// exactly one overflow input and a plain output, the overflow is stripped from the inputs.
        /// Every other combination becomes a placeholder. For example, data inputs A with overflow
        /// and B plain fixed-point, with an overflow output, give a count of 1, so B is promoted
        /// through a builder before it reaches the new Select.
        /// </summary>
        private static async Task HandleSelectPrimitiveAsync(Primitive oldPrimitive, BasicObjectConversionContext context, bool hasOverflowOutput)
        {
            var inputsWithFixedPointOverflowCount = oldPrimitive.InputTerminals.Count(FixedPointOverflowBitUtilities.ContainsFixedPointOverflowStatus);
            if (inputsWithFixedPointOverflowCount >= 1 & hasOverflowOutput)
            {
                var newSelect = ClassicConversionHelpers.CreateNodeFromCurrentGenPrimitive(context, oldPrimitive.PrimitiveId);
                context.VirtualInstrument.AddNode(newSelect, oldPrimitive.Bounds);
                // With exactly two overflow inputs the terminals already line up, so every old
                // terminal is mapped to the new terminal at the same position.
                if (inputsWithFixedPointOverflowCount == 2)
                {
                    foreach (var terminalPair in oldPrimitive.Terminals.Zip(newSelect.Terminals))
                    {
                        context.TerminalMapping.CreateTerminalMapping(terminalPair.Key, terminalPair.Value);
                    }
                }
                else
                {
                    // If there is a built in constant, then we need to promote all of the inputs (including the built in constants) to accept the overflow bit. otherwise we need to promote whichever input is an overflow so we can accept the FXP
                    await PromoteInputsToIncludeOverflowAsync(oldPrimitive, context, newSelect);

                    // The new select has an overflow output, so just wire the main output. The overflow output will already be correct.
                    context.TerminalMapping.CreateTerminalMapping(oldPrimitive.OutputTerminals.First(), newSelect.OutputTerminals.First());
                }
            }
            else if (inputsWithFixedPointOverflowCount == 1
                     && !hasOverflowOutput)
            {
                HandleOverflowInputsOnly(oldPrimitive, context);
            }
            else
            {
                // If either there is overflow output but no overflow input, or there are two overflow inputs but no overflow output, then we cannot convert
                var placeholderName = ClassicNodeResources.SelectPrimitive;
                oldPrimitive.ReplaceWithPlaceholderNode(context, placeholderName, ConversionMessageFactory.ErrorConvertingObject(placeholderName));
            }
        }

        /// <summary>
        /// HandleInputs adds the new Select to the diagram itself and reads only the value from
        /// each overflow input. With Value-only reads no overflow terminal is produced, so the
        /// returned list is empty and is not needed here.
        /// </summary>
        private static void HandleOverflowInputsOnly(Primitive oldPrimitive, BasicObjectConversionContext context)
        {
            var newSelect = oldPrimitive.CreateAndConfigureNodeFromCurrentGenPrimitive(context);
            HandleInputs(oldPrimitive, context, newSelect, FixedPointWithOverflowElementToUnbundle.Value);
            context.TerminalMapping.CreateTerminalMapping(oldPrimitive.OutputTerminals.First(), newSelect.OutputTerminals.First());
        }

        /// <summary>
        /// Used when the value has no overflow status. A ToFixedPoint node stands in for the old
        /// primitive so that an overflow output exists to map onto. Its first input is also wired
        /// to its last input, so the one mapped input feeds both. The old outputs are mapped
        /// crosswise: the first old output goes to the node's last output and the last old output
        /// to its first output.
        /// </summary>
        private static void HandleNoOpWithOverflowOutput(Primitive oldPrimitive, BasicObjectConversionContext context)
        {
            var noOp = ClassicConversionHelpers.CreateNodeFromCurrentGenPrimitive(context, PrimitiveId.ToFixedPoint);
            context.VirtualInstrument.AddNode(noOp, oldPrimitive.Bounds);

            // Wire the value output to value input
            ClassicConversionHelpers.WireBetween(context, (IWiringStart)noOp.InputTerminals.First(), (IWiringEnd)noOp.InputTerminals.Last());

            // Break old connections to value input of NoOp and handle it
            context.TerminalMapping.CreateTerminalMapping(oldPrimitive.InputTerminals.First(), noOp.InputTerminals.First());

            // Map its value output to the value output of the 'oldTerminal'
            context.TerminalMapping.CreateTerminalMapping(oldPrimitive.OutputTerminals.First(), noOp.OutputTerminals.Last());

            // Map its overflow output to the overflow output of the 'oldTerminal'
            context.TerminalMapping.CreateTerminalMapping(oldPrimitive.OutputTerminals.Last(), noOp.OutputTerminals.First());
        }

        /// <summary>
        /// An optional Boolean input always ends up with a source. A wired old terminal is mapped
        /// across, and an unwired one is replaced by a false constant at the given bounds.
        /// </summary>
        private static void HandleOptionalBooleanInput(Terminal oldTerminal, WireableTerminal newTerminal, BasicObjectConversionContext context, Rectangle bounds)
        {
            if (oldTerminal.OwnerSignal != null)
            {
                // terminal is wired
                context.TerminalMapping.CreateTerminalMapping(
                    oldTerminal,
                    newTerminal);
            }
            else
            {
                // Create a const
                CreateFalseConstantFromTerminal(newTerminal, context, bounds);
            }
        }

        /// <summary>
        /// Returns list of wirings to connect to overflow inputs
        /// </summary>
        private static List<IWiringStart> HandleInputs(Primitive oldPrimitive, BasicObjectConversionContext context, Node newOperator, FixedPointWithOverflowElementToUnbundle elementsToRead = FixedPointWithOverflowElementToUnbundle.Both)
        {
            // Old inputs are paired by position with the new operator's inputs after
            // GetInputTerminalsInOrder, which reverses the old order for Add, Multiply and the
            // comparison range. Inputs with overflow go through UnbundleOverflowInput, which wires
            // the value to the new terminal and returns the overflow source. Plain inputs are
            // mapped directly. The method adds newOperator to the diagram itself, so callers must
            // not add it again.
            var inputTerminals = GetInputTerminalsInOrder(oldPrimitive);
            context.VirtualInstrument.AddNode(newOperator, oldPrimitive.Bounds);
            var newTerminals = newOperator.InputTerminals;
            var destinationOverflowTerminals = new List<IWiringStart>();

            foreach (var terminals in inputTerminals.Zip(newTerminals))
            {
                if (terminals.Key.ContainsFixedPointOverflowStatus())
                {
                    var destinationOverflowTerminal = UnbundleOverflowInput(context, oldPrimitive.Bounds, terminals.Key, (WireableTerminal)terminals.Value, elementsToRead);
                    // Only non-null overflow sources are collected, so Value-only reads add
                    // nothing to the returned list.
                    if (destinationOverflowTerminal != null)
                    {
                        destinationOverflowTerminals.Add(destinationOverflowTerminal);
                    }
                }
                else
                {
                    context.TerminalMapping.CreateTerminalMapping(terminals.Key, terminals.Value);
                }
            }

            return destinationOverflowTerminals;
        }
        #endregion

        #region Compare Aggregate
        /// <summary>
        /// The new node is built with the old configuration. Its index outputs, positions 1 and 3,
        /// are mapped straight from the old ones. The old array passes through a temporary node and
        /// an overflow-bit coercion to its stripped type before reaching the new input. The value
        /// outputs, positions 0 and 2, are replaced by ArrayIndex nodes that read from the terminal
        /// the coercion helper returns, at the indices the new node finds.
        /// </summary>
        private static async Task HandleArrayMaxMinAsync(Primitive oldPrimitive, BasicObjectConversionContext context)
        {
            var newArrayMaxAndMin = CreateNewPrimitive(context, oldPrimitive, true) as ArrayMaxAndMin;
            context.VirtualInstrument.AddNode(newArrayMaxAndMin, oldPrimitive.Bounds);

            var maxIndexTerminal = newArrayMaxAndMin.OutputTerminals.ElementAt(1);
            var minIndexTerminal = newArrayMaxAndMin.OutputTerminals.ElementAt(3);
            // show the old max element indexIndex  Terminal for the new Array Max and Min node
            context.TerminalMapping.CreateTerminalMapping(
                oldPrimitive.OutputTerminals.ElementAt(1),
                maxIndexTerminal);

            // show the old min element index Terminal for the new Array Max and Min node
            context.TerminalMapping.CreateTerminalMapping(
                oldPrimitive.OutputTerminals.ElementAt(3),
                minIndexTerminal);

            // Only the first input, the array, is converted. The stripped type is the array's type
            // without the overflow bit, which is what the new node receives.
            var xTerminal = oldPrimitive.InputTerminals.First();
            var newXTerminal = newArrayMaxAndMin.InputTerminals.First();
            var xType = xTerminal.Controller.Type;
            var strippedType = xType.StripOverflowBitForType();

            var xTerminalStrippingNode = new TemporaryConversionNode(new SMPoint(oldPrimitive.Bounds.X, oldPrimitive.Bounds.Y));
            context.VirtualInstrument.CurrentDiagram.AddNode(xTerminalStrippingNode);
            context.TemporaryConversionNodes.Add(xTerminalStrippingNode);

            context.TerminalMapping.CreateTerminalMapping(xTerminal, xTerminalStrippingNode.InputTerminal);
            // The returned terminal is the source that both ArrayIndex nodes index into, so the
            // element outputs come from that array rather than from the new node's own value
            // outputs.
            var xConnectedTerminal = await FixedPointOverflowBitUtilities.AddOverflowBitCoercionAsync(context,
                 xTerminalStrippingNode.OutputTerminal,
                 ((WireableTerminal)newXTerminal).ToEnumerable(),
                 xType,
                 strippedType,
                 oldPrimitive.Bounds);

            // GetIndexTerminal(0, 0) and GetElementOutTerminal(0) address the single index and
            // element of each new ArrayIndex node.
            var maxIndexerNode = ArrayIndex.Create(ElementCreateInfo.ForNew);
            var minIndexerNode = ArrayIndex.Create(ElementCreateInfo.ForNew);
            context.VirtualInstrument.AddNode(maxIndexerNode, oldPrimitive.Bounds);
            context.VirtualInstrument.AddNode(minIndexerNode, oldPrimitive.Bounds);

            ClassicConversionHelpers.WireBetween(context, maxIndexerNode.ArrayInTerminal, xConnectedTerminal);
            ClassicConversionHelpers.WireBetween(context, maxIndexerNode.GetIndexTerminal(0, 0), (IWiringEnd)maxIndexTerminal);

            ClassicConversionHelpers.WireBetween(context, minIndexerNode.ArrayInTerminal, xConnectedTerminal);
            ClassicConversionHelpers.WireBetween(context, minIndexerNode.GetIndexTerminal(0, 0), (IWiringEnd)minIndexTerminal);

            context.TerminalMapping.CreateTerminalMapping(
                oldPrimitive.OutputTerminals.ElementAt(0),
                maxIndexerNode.GetElementOutTerminal(0));

            context.TerminalMapping.CreateTerminalMapping(
                oldPrimitive.OutputTerminals.ElementAt(2),
                minIndexerNode.GetElementOutTerminal(0));
        }

        /// <summary>
        /// Converts string-to-number primitives whose default-value input and number output carry
        /// overflow status. The default value goes through a Value-only read so that the new node
        /// receives a plain number. Its number output is repacked through a Value-only builder of
        /// the old fixed-point type. The remaining inputs are mapped by position, and the last
        /// output is mapped directly.
        /// </summary>
        private static async Task HandleStringToNumberAsync(Primitive oldPrimitive, BasicObjectConversionContext context)
        {
            var stringNumberConvertNode = CreateNewPrimitive(context, oldPrimitive, true);
            context.VirtualInstrument.AddNode(stringNumberConvertNode, oldPrimitive.Bounds);

            

            WireableTerminal firstElementInputTerminalToUnbundle, secondElementInputTerminalToUnbundle;
            // Only the value is read here, so the second out terminal stays null and is never
            // wired.
            var elementRead = CreateValueOverflowUnbundle(context, FixedPointWithOverflowElementToUnbundle.Value, oldPrimitive.Bounds, out firstElementInputTerminalToUnbundle, out secondElementInputTerminalToUnbundle);
            // The fractional-exponent form has its default value at input 1, with inputs 0, 2 and
            // 3 mapped directly. The other three forms have it at input 0, with inputs 1 and 2
            // mapped directly.
            if (oldPrimitive.PrimitiveId == PrimitiveId.FractionalExponentStringToNumber)
            {
                context.TerminalMapping.CreateTerminalMapping(
                    oldPrimitive.InputTerminals.ElementAt(0),
                    stringNumberConvertNode.InputTerminals.ElementAt(0));
                context.TerminalMapping.CreateTerminalMapping(
                    oldPrimitive.InputTerminals.ElementAt(3),
                    stringNumberConvertNode.InputTerminals.ElementAt(3));
                context.TerminalMapping.CreateTerminalMapping(
                    oldPrimitive.InputTerminals.ElementAt(2),
                    stringNumberConvertNode.InputTerminals.ElementAt(2));
                context.TerminalMapping.CreateTerminalMapping(
                    oldPrimitive.InputTerminals.ElementAt(1),
                    elementRead);

                context.TerminalMapping.CreateTerminalMapping(
                    oldPrimitive.OutputTerminals.Last(),
                    stringNumberConvertNode.OutputTerminals.Last());
                
                ClassicConversionHelpers.WireBetween(context, (IWiringStart)stringNumberConvertNode.InputTerminals.ElementAt(1), firstElementInputTerminalToUnbundle);
            }
            else
            {
                context.TerminalMapping.CreateTerminalMapping(
                    oldPrimitive.InputTerminals.ElementAt(2),
                    stringNumberConvertNode.InputTerminals.ElementAt(2));
                context.TerminalMapping.CreateTerminalMapping(
                    oldPrimitive.InputTerminals.ElementAt(1),
                    stringNumberConvertNode.InputTerminals.ElementAt(1));
                context.TerminalMapping.CreateTerminalMapping(
                    oldPrimitive.InputTerminals.ElementAt(0),
                    elementRead);

                context.TerminalMapping.CreateTerminalMapping(
                    oldPrimitive.OutputTerminals.Last(),
                    stringNumberConvertNode.OutputTerminals.Last());

                ClassicConversionHelpers.WireBetween(context, (IWiringStart)stringNumberConvertNode.InputTerminals.First(), firstElementInputTerminalToUnbundle);
            }

            var outputValueTerminal = oldPrimitive.OutputTerminals.First();
            var fxpType = GetFixedPointTypeFromBaseType(outputValueTerminal.Controller.Type);
            // The type is built from signedness, integer word length and fractional length, the
            // fractional length being the word length minus the integer word length. For example,
            // word length 16 with integer word length 4 gives arguments (signed, 4, 12).
            var fxpValriTor = SolvaNia.Factory.MakeFixedPoint(
                fxpType.IsSigned,
                (short)fxpType.IntegerWordLength,
                (short)(fxpType.WordLength - fxpType.IntegerWordLength));
            // The old output, or its array element, gives the type. The new node's first output
            // fills the builder's value item, and the builder's instance output stands in for the
            // old number output.
            var outputValueBundle = await FixedPointOverflowBitUtilities.CreateFixedPointWithOverflowBuilderAsync(context, fxpValriTor, FixedPointWithOverflowElementToUnbundle.Value, oldPrimitive.Bounds);

            context.TerminalMapping.CreateTerminalMapping(
                outputValueTerminal,
                outputValueBundle.InstanceOutTerminal);

            ClassicConversionHelpers.WireBetween(context, (IWiringStart)stringNumberConvertNode.OutputTerminals.First(), outputValueBundle.PropertyItemTerminalsInSemanticOrder.First());
        }

        /// <summary>
        /// Rebuilds compare-aggregate In Range and Coerce from two compound comparisons joined by
        /// AND. GreaterOrEqual is used when the matching flag is set and Greater when it is not, on
        /// each side. The first old output is the AND result. The coerced output, the last old
        /// output, is either converted with an overflow-bit coercion or passed straight through a
        /// temporary node.
        /// </summary>
        private static async Task HandleInRangeAndCoerceCompareAggregateAsync(Primitive oldPrimitive, BasicObjectConversionContext context)
        {
            var includeHigh = oldPrimitive.GetFlag(BasicObjectFlag.XctlHasBkupInfo);
            var includeLow = oldPrimitive.GetFlag(BasicObjectFlag.ClusterAutoSizeHorizontalMask);

            ComparisonNode compareHigh;
            if (includeHigh)
            {
                compareHigh = IsGreaterOrEqual.Create(ElementCreateInfo.ForNew);
            }
            else
            {
                compareHigh = IsGreater.Create(ElementCreateInfo.ForNew);
            }

            ComparisonNode compareLow;
            if (includeLow)
            {
                compareLow = IsGreaterOrEqual.Create(ElementCreateInfo.ForNew);
            }
            else
            {
                compareLow = IsGreater.Create(ElementCreateInfo.ForNew);
            }

            // Compound mode is set on both comparisons before they are wired, matching the
            // compare-aggregates behaviour of the old primitive.
            compareHigh.ComparisonMode = ComparisonMode.Compound;
            compareLow.ComparisonMode = ComparisonMode.Compound;

            var andPrimitive = ((GrowableArithmeticNode)ClassicConversionHelpers.CreateNodeFromCurrentGenPrimitive(context, PrimitiveId.And));
            context.VirtualInstrument.AddNode(andPrimitive, oldPrimitive.Bounds);

            andPrimitive.SetVerticalChunkCount(2);

            context.VirtualInstrument.AddNode(compareHigh, oldPrimitive.Bounds);
            context.VirtualInstrument.AddNode(compareLow, oldPrimitive.Bounds);
            context.VirtualInstrument.AddNode(andPrimitive, oldPrimitive.Bounds);

            // compareHigh feeds the AND's first input and compareLow its last, and the AND output
            // replaces the old first output.
            context.TerminalMapping.CreateTerminalMapping(oldPrimitive.OutputTerminals.First(), andPrimitive.OutputTerminals.First());
            ClassicConversionHelpers.WireBetween(context, (IWiringStart)compareHigh.OutputTerminals.First(), (IWiringEnd)andPrimitive.InputTerminals.First());
            ClassicConversionHelpers.WireBetween(context, (IWiringStart)compareLow.OutputTerminals.First(), (IWiringEnd)andPrimitive.InputTerminals.Last());

            // The compared value is old input 1. Old input 0 feeds compareLow's first input and
            // the last old input feeds compareHigh's last input.
            var compareXTerminal = oldPrimitive.InputTerminals.ElementAt(1);
            var inputTypeX = compareXTerminal.Controller.Type;
            var outputTypeX = oldPrimitive.OutputTerminals.Last().Controller.Type;
            WireableTerminal xConnectedTerminal;
            // When NeedOverflowBitCoercion returns true for x's type and the coerced output's
            // type, two temporary nodes are joined by a coercion. Otherwise a single temporary
            // node carries x straight to the coerced output. In both cases xConnectedTerminal is
            // the temporary input where the old x wire lands.
            if (FixedPointOverflowBitUtilities.NeedOverflowBitCoercion(inputTypeX, outputTypeX))
            {
                var tempNodeX = new TemporaryConversionNode(new SMPoint(oldPrimitive.Bounds.X, oldPrimitive.Bounds.Y));
                context.VirtualInstrument.CurrentDiagram.AddNode(tempNodeX);
                context.TemporaryConversionNodes.Add(tempNodeX);

                context.TerminalMapping.CreateTerminalMapping(compareXTerminal, tempNodeX.InputTerminal);

                var tempNodeOut = new TemporaryConversionNode(new SMPoint(oldPrimitive.Bounds.X, oldPrimitive.Bounds.Y));
                context.VirtualInstrument.CurrentDiagram.AddNode(tempNodeOut);
                context.TemporaryConversionNodes.Add(tempNodeOut);

                context.TerminalMapping.CreateTerminalMapping(oldPrimitive.OutputTerminals.Last(), tempNodeOut.OutputTerminal);

                await FixedPointOverflowBitUtilities.AddOverflowBitCoercionAsync(context, tempNodeX.OutputTerminal, tempNodeOut.InputTerminal.ToEnumerable(), inputTypeX, outputTypeX, oldPrimitive.Bounds);
                xConnectedTerminal = tempNodeX.InputTerminal;
            }
            else
            {
                var tempNodeOut = new TemporaryConversionNode(new SMPoint(oldPrimitive.Bounds.X, oldPrimitive.Bounds.Y));
                context.VirtualInstrument.CurrentDiagram.AddNode(tempNodeOut);
                context.TemporaryConversionNodes.Add(tempNodeOut);

                context.TerminalMapping.CreateTerminalMapping(compareXTerminal, tempNodeOut.InputTerminal);
                context.TerminalMapping.CreateTerminalMapping(oldPrimitive.OutputTerminals.Last(), tempNodeOut.OutputTerminal);

                xConnectedTerminal = tempNodeOut.InputTerminal;
            }

            // compareXLow
            var inputTypeXLow = oldPrimitive.InputTerminals.First().Controller.Type;
            // Each limit gets its own temporary node and is stripped of its overflow bit before
            // reaching its comparison, because both comparisons take stripped values.
            var tempNodeXLow = new TemporaryConversionNode(new SMPoint(oldPrimitive.Bounds.X, oldPrimitive.Bounds.Y));
            context.VirtualInstrument.CurrentDiagram.AddNode(tempNodeXLow);
            context.TemporaryConversionNodes.Add(tempNodeXLow);

            context.TerminalMapping.CreateTerminalMapping(oldPrimitive.InputTerminals.First(), tempNodeXLow.InputTerminal);
            await FixedPointOverflowBitUtilities.AddOverflowBitCoercionAsync(context, tempNodeXLow.OutputTerminal, ((WireableTerminal)compareLow.InputTerminals.First()).ToEnumerable(), inputTypeXLow, inputTypeXLow.StripOverflowBitForType(), oldPrimitive.Bounds);

            // compareXHigh
            var inputTypeXHigh = oldPrimitive.InputTerminals.Last().Controller.Type;
            var tempNodeXHigh = new TemporaryConversionNode(new SMPoint(oldPrimitive.Bounds.X, oldPrimitive.Bounds.Y));
            context.VirtualInstrument.CurrentDiagram.AddNode(tempNodeXHigh);
            context.TemporaryConversionNodes.Add(tempNodeXHigh);

            context.TerminalMapping.CreateTerminalMapping(oldPrimitive.InputTerminals.Last(), tempNodeXHigh.InputTerminal);
            await FixedPointOverflowBitUtilities.AddOverflowBitCoercionAsync(context, tempNodeXHigh.OutputTerminal, ((WireableTerminal)compareHigh.InputTerminals.Last()).ToEnumerable(), inputTypeXHigh, inputTypeXHigh.StripOverflowBitForType(), oldPrimitive.Bounds);

            // The same x source feeds compareHigh's first input and compareLow's last input
            // through a single stripping coercion.
            await FixedPointOverflowBitUtilities.AddOverflowBitCoercionAsync(context, xConnectedTerminal, ((WireableTerminal)compareHigh.InputTerminals.First()).ToEnumerable().Concat(((WireableTerminal)compareLow.InputTerminals.Last()).ToEnumerable()), inputTypeX, inputTypeX.StripOverflowBitForType(), oldPrimitive.Bounds);
        }

        /// <summary>
        /// Rebuilds compare-aggregate Max and Min from one compound GreaterOrEqual comparison that
        /// drives the selector, input 1, of two Select nodes. The first old output takes maxSelect
        /// and the last takes minSelect. x, the last old input, goes to maxSelect input 0 and
        /// minSelect input 2, and y, the first old input, goes to the opposite positions, so the
        /// two selects always choose different operands.
        /// </summary>
        private static async Task HandleMaxMinCompareAggregateAsync(Primitive oldPrimitive, BasicObjectConversionContext context)
        {
            var greaterEqualThan = IsGreaterOrEqual.Create(ElementCreateInfo.ForNew);
            greaterEqualThan.ComparisonMode = ComparisonMode.Compound;

            var maxSelect = Select.Create(ElementCreateInfo.ForNew);
            var minSelect = Select.Create(ElementCreateInfo.ForNew);
            context.VirtualInstrument.AddNode(greaterEqualThan, oldPrimitive.Bounds);
            context.VirtualInstrument.AddNode(maxSelect, oldPrimitive.Bounds);
            context.VirtualInstrument.AddNode(minSelect, oldPrimitive.Bounds);

            context.TerminalMapping.CreateTerminalMapping(oldPrimitive.OutputTerminals.First(), maxSelect.OutputTerminals.First());
            context.TerminalMapping.CreateTerminalMapping(oldPrimitive.OutputTerminals.Last(), minSelect.OutputTerminals.First());

            ClassicConversionHelpers.WireBetween(context, greaterEqualThan.OutputTerminal, (IWiringEnd)maxSelect.InputTerminals.ElementAt(1));
            ClassicConversionHelpers.WireBetween(context, greaterEqualThan.OutputTerminal, (IWiringEnd)minSelect.InputTerminals.ElementAt(1));

            // X coercion
            var xTerminal = oldPrimitive.InputTerminals.Last();
            var inputTypeX = xTerminal.Controller.Type;

            // Y coercion
            var yTerminal = oldPrimitive.InputTerminals.First();
            var inputTypeY = yTerminal.Controller.Type;

            // Both operands are coerced to one aligned type, so each Select receives two values of
            // the same overflow type.
            var alignedType = FixedPointOverflowBitUtilities.AlignTwoTypesForOverflowBit(inputTypeX, inputTypeY);

            // X coercions
            var sinkTerminals = new List<WireableTerminal>();
            // Each operand is coerced to the aligned type for both selects at once, and the
            // terminal returned by that coercion is then stripped to feed the comparison.
            sinkTerminals.Add((WireableTerminal)maxSelect.InputTerminals.ElementAt(0));
            sinkTerminals.Add((WireableTerminal)minSelect.InputTerminals.ElementAt(2));
            var tempNodeX = new TemporaryConversionNode(new SMPoint(oldPrimitive.Bounds.X, oldPrimitive.Bounds.Y));
            context.VirtualInstrument.CurrentDiagram.AddNode(tempNodeX);
            context.TemporaryConversionNodes.Add(tempNodeX);

            context.TerminalMapping.CreateTerminalMapping(xTerminal, tempNodeX.InputTerminal);
            var xMaybeConnectedTerminal = await FixedPointOverflowBitUtilities.AddOverflowBitCoercionAsync(context, tempNodeX.OutputTerminal, sinkTerminals, inputTypeX, alignedType, oldPrimitive.Bounds);

            // x reaches the comparison's last input and y its first, both with the overflow bit
            // stripped.
            await FixedPointOverflowBitUtilities.AddOverflowBitCoercionAsync(context, xMaybeConnectedTerminal, ((WireableTerminal)greaterEqualThan.InputTerminals.Last()).ToEnumerable(), inputTypeX, inputTypeX.StripOverflowBitForType(), oldPrimitive.Bounds);

            // Y coercions
            sinkTerminals = new List<WireableTerminal>();
            sinkTerminals.Add((WireableTerminal)maxSelect.InputTerminals.ElementAt(2));
            sinkTerminals.Add((WireableTerminal)minSelect.InputTerminals.ElementAt(0));

            var tempNodeY = new TemporaryConversionNode(new SMPoint(oldPrimitive.Bounds.X, oldPrimitive.Bounds.Y));
            context.VirtualInstrument.CurrentDiagram.AddNode(tempNodeY);
            context.TemporaryConversionNodes.Add(tempNodeY);

            context.TerminalMapping.CreateTerminalMapping(yTerminal, tempNodeY.InputTerminal);
            var yMaybeConnectedTerminal = await FixedPointOverflowBitUtilities.AddOverflowBitCoercionAsync(context, tempNodeY.OutputTerminal, sinkTerminals, inputTypeY, alignedType, oldPrimitive.Bounds);

            await FixedPointOverflowBitUtilities.AddOverflowBitCoercionAsync(context, yMaybeConnectedTerminal, ((WireableTerminal)greaterEqualThan.InputTerminals.First()).ToEnumerable(), inputTypeY, inputTypeY.StripOverflowBitForType(), oldPrimitive.Bounds);
        }

        /// <summary>
        /// Every input passes through its own temporary node and an overflow-stripping coercion, so
        /// the compare receives plain values. Inputs are paired by position without reordering, and
        /// the first output is mapped directly.
        /// </summary>
        private static async Task HandleCompareAggregateAsync(Primitive oldPrimitive, BasicObjectConversionContext context)
        {
            var newCompare = CreateNewPrimitive(context, oldPrimitive, true);
            context.VirtualInstrument.AddNode(newCompare, oldPrimitive.Bounds);

            foreach (var t in oldPrimitive.InputTerminals.Zip(newCompare.InputTerminals))
            {
                var inputType = t.Key.Controller.Type;
                var strippedType = inputType.StripOverflowBitForType();
                var tempNode = new TemporaryConversionNode(new SMPoint(oldPrimitive.Bounds.X, oldPrimitive.Bounds.Y));
                context.VirtualInstrument.CurrentDiagram.AddNode(tempNode);
                context.TemporaryConversionNodes.Add(tempNode);

                context.TerminalMapping.CreateTerminalMapping(t.Key, tempNode.InputTerminal);

                await FixedPointOverflowBitUtilities.AddOverflowBitCoercionAsync(context, tempNode.OutputTerminal, ((WireableTerminal)t.Value).ToEnumerable(), inputType, strippedType, oldPrimitive.Bounds);
            }

            context.TerminalMapping.CreateTerminalMapping(oldPrimitive.OutputTerminals.First(), newCompare.OutputTerminals.First());
        }
        #endregion

        #region Polymorphic Primitive Helpers
        // Recursive method to handle primitives taking compund data and containing FXP with overflow
        private static async Task PolymorphicPrimitiveOverflowBitConversionAsync(BasicObjectConversionContext context,
            Rectangle bounds,
            IEnumerable<TerminalPairInfo> inputTerminalPairsInfo,
            IEnumerable<TerminalPairInfo> outputTerminalPairsInfo,
            Primitive oldPrimitive,
            Node newPrimitive,
            bool needToFixedPoint,
            bool needToInt,
            bool copyOutputConfiguration,
            OverridableParm parameter)
        {
            // Recursive core of the general path. Each call either connects pairs that carry no
            // overflow, or moves one array level into a for loop and recurses inside it, or, with
            // no array inputs, either handles scalars or splits a cluster into one operator per
            // element and recurses on each. Array levels are peeled before clusters, so an array
            // of clusters first gets a loop and then the per-element operators inside it.
            var inputOverflowCount = inputTerminalPairsInfo.Count(x => x.HasOverflowBit);
            var outputOverflowCount = outputTerminalPairsInfo.Count(x => x.HasOverflowBit);
            // Base case: no wired input and no output carries overflow, so every pair is wired as
            // it stands.
            if (inputOverflowCount == 0
                && outputOverflowCount == 0)
            {
                // Base Case: no overflow bits to deal with, so we just need to connect
                inputTerminalPairsInfo.SafeForEach(x => x.MakeConnection(context));
                outputTerminalPairsInfo.SafeForEach(x => x.MakeConnection(context));
                return;
            }

            // For example, an Add of an array of fixed-point-with-overflow values and a scalar
            // gets one loop. The array enters through an auto-indexed tunnel, the scalar through a
            // plain tunnel, and the call inside the loop then takes the scalar path on the element
            // type.
            if (inputTerminalPairsInfo.Where(x => x.IsArray).Any())
            {
                // Array case: create for loop
                var forLoop = FixedPointOverflowBitUtilities.CreateLoopForArrayUnbundles(bounds, context.VirtualInstrument, out bounds);

                var newInputTerminalPairsInfo = new List<TerminalPairInfo>();
                var newOutputTerminalPairsInfo = new List<TerminalPairInfo>();

                context.VirtualInstrument.CurrentDiagram.FindRootDiagram();

                // newPrimitive is added to the loop's nested diagram, and the diagram is popped at
                // once so the tunnels are created from the outer diagram.
                context.VirtualInstrument.PushDiagram(forLoop.NestedDiagram);
                context.VirtualInstrument.CurrentDiagram.AddNode(newPrimitive);
                context.VirtualInstrument.PopDiagram();

                foreach (var inputTerminalPairInfo in inputTerminalPairsInfo)
                {
                    // connect outside of loop
                    var elementTunnel = ClassicConversionHelpers.CreateTunnel<LoopTunnel>(forLoop, false, new Point((int)forLoop.Bounds.Left, (int)forLoop.Bounds.Top - 5));
                    // Only array inputs are auto-indexed. Scalar inputs pass into the loop
                    // unchanged on every iteration.
                    elementTunnel.AutoIndex = inputTerminalPairInfo.IsArray;
                    // The inner pair keeps the new node's terminal, connects it to the inner
                    // tunnel, and carries the element type, so the recursion can end once no array
                    // level is left.
                    newInputTerminalPairsInfo.Add(new TerminalPairInfo(inputTerminalPairInfo.NgNodeTerminal, elementTunnel.InnerTerminal, inputTerminalPairInfo.CgType.GetElementTypeOrReduceDimensionForArrayType()));
                    // The outer pair now ends at the outer tunnel, so MakeConnection wires the
                    // original source into the loop instead of into the node.
                    inputTerminalPairInfo.NgNodeTerminal = elementTunnel.OuterTerminal;

                    inputTerminalPairInfo.MakeConnection(context);                   
                }

                // Outputs leave through right-side tunnels placed above the input tunnels. Array
                // outputs are auto-indexed so the loop rebuilds the array.
                foreach (var outputTerminalPairInfo in outputTerminalPairsInfo)
                {
                    // connect outside of loop
                    var elementTunnel = ClassicConversionHelpers.CreateTunnel<LoopTunnel>(forLoop, true, new Point((int)forLoop.Bounds.Right, (int)forLoop.Bounds.Top - 10));
                    elementTunnel.AutoIndex = outputTerminalPairInfo.IsArray;
                    newOutputTerminalPairsInfo.Add(new TerminalPairInfo(outputTerminalPairInfo.NgNodeTerminal, elementTunnel.InnerTerminal, outputTerminalPairInfo.CgType.GetElementTypeOrReduceDimensionForArrayType()));
                    outputTerminalPairInfo.NgNodeTerminal = elementTunnel.OuterTerminal;
                    outputTerminalPairInfo.MakeConnection(context);
                }

                // The recursion must run with the loop's diagram current so that nodes it creates
                // land inside the loop. The pop restores the caller's diagram.
                context.VirtualInstrument.PushDiagram(forLoop.NestedDiagram);
                await PolymorphicPrimitiveOverflowBitConversionAsync(context,
                    bounds,
                    newInputTerminalPairsInfo,
                    newOutputTerminalPairsInfo,
                    oldPrimitive,
                    newPrimitive,
                    needToFixedPoint,
                    needToInt,
                    copyOutputConfiguration,
                    parameter);

                context.VirtualInstrument.PopDiagram();
                return;
            }

            // actually do the work:
            var needToHandleCluster = inputTerminalPairsInfo.Where(x => x.IsCluster);
            var needToHandleNonCluster = inputTerminalPairsInfo.Where(x => !x.IsCluster);

            // With no cluster inputs left, the scalar handler is chosen by PrimitiveId. Max and
            // Min and In Range and Coerce have dedicated scalar handlers, and every other
            // primitive uses the numeric handler.
            if (!needToHandleCluster.Any())
            {
                switch (oldPrimitive.PrimitiveId)
                {
                    // Relational primitives with 2 inputs and 1 output where the output is a single Boolean value in the case of clusters might need special handling because both inputs are oeprators.
                    case PrimitiveId.MaxAndMin:
                        await MaxAndMinScalarHandlingAsync(context,
                            inputTerminalPairsInfo,
                            outputTerminalPairsInfo,
                            oldPrimitive,
                            newPrimitive);
                        break;
                    case PrimitiveId.InRangeAndCoerce:
                        // Handle scalar inrange and coerce
                        await InRangeAndCoerceScalarHandlingAsync(context,
                            inputTerminalPairsInfo,
                            outputTerminalPairsInfo,
                            oldPrimitive,
                            newPrimitive as InRangeAndCoerce);
                        break;
                    default:
                        await NumericPrimitiveScalarHandlingAsync(context,
                            inputTerminalPairsInfo,
                            outputTerminalPairsInfo,
                            oldPrimitive,
                            needToInt,
                            needToFixedPoint,
                            parameter);
                        break;
                }

                return;
            }

            // The first cluster input sets how many operators are made. Each cluster input and
            // output is split by element index into operators from this list, so none may have
            // more elements than this first cluster.
            var clusterSize = ((ClusterType)needToHandleCluster.First().CgType).Elements.Count();

            // Get a list of created new operators - nee to create (need to compare to cluster size)
            var newOperators = new List<Node>();
            newOperators.Add(newPrimitive);
            var inputTerminalSet = new List<List<TerminalPairInfo>>();      // one list for each new node for each non cluster input
            // Operator 0 is the existing newPrimitive and uses the original non-cluster pairs.
            // Each extra operator gets copies that keep the same source and point at its own
            // terminal with the same identifier.
            inputTerminalSet.Add(needToHandleNonCluster.ToList()); // populate the first with our first set of inputs
            var outputTerminalSet = new List<List<TerminalPairInfo>>(); // one list for each new node for each output of old prim - for each output
            outputTerminalSet.Add(new List<TerminalPairInfo>()); // populate the first with our first set of outputs

            // For example, a cluster of three elements added to a scalar gives newPrimitive plus
            // two copies, each added at the old bounds, and each copy receives the same scalar.
            for (int i = 1; i < clusterSize; ++i)
            {
                var newOperator = CreateNewPrimitive(context, oldPrimitive, copyOutputConfiguration);
                context.VirtualInstrument.AddNode(newOperator, oldPrimitive.Bounds);

                newOperators.Add(newOperator);
                inputTerminalSet.Add(needToHandleNonCluster.Select(x => x.CreateForNewOperator(newOperator, context)).ToList());
                outputTerminalSet.Add(new List<TerminalPairInfo>());
            }

            foreach (var clusterInputTerminalPair in needToHandleCluster)
            {
                var elementTypes = ((ClusterType)clusterInputTerminalPair.CgType).Elements;

                var nextGenClusterInputTerminal = clusterInputTerminalPair.NgNodeTerminal;
                var expectedTerminalId = nextGenClusterInputTerminal.TerminalIdentifier;
                // One read property node per cluster input, with one chunk per element. The
                // cluster's source is redirected into its instance input, and item i becomes the
                // input of operator i.
                var bundle = ClassicConversionHelpers.CreatePropertyNode(context, SolvaNia.Void);
                bundle.SetVerticalChunkCount(elementTypes.Count);
                context.VirtualInstrument.AddNode(bundle, bounds);
                clusterInputTerminalPair.NgNodeTerminal = bundle.InstanceInTerminal;
                clusterInputTerminalPair.MakeConnection(context);

                // Operator i's terminal is found by matching the identifier of the cluster
                // terminal on newPrimitive, so every copy is paired on the same port.
                for (int i = 0; i < elementTypes.Count; ++i)
                {
                    var node = newOperators.ElementAt(i);
                    inputTerminalSet.ElementAt(i).Add(new TerminalPairInfo(
                        (WireableTerminal)node.Terminals.First(x => (x.TerminalIdentifier == expectedTerminalId)),
                        bundle.PropertyItemTerminalsInSemanticOrder.ElementAt(i),
                        elementTypes.ElementAt(i)));
                }
            }

            // Each output is treated as a cluster. Its result is rebuilt by a property node over a
            // default-valued literal of the converted cluster type, and operator i writes element
            // i into it.
            foreach (var outputTerminalPair in outputTerminalPairsInfo)
            {
                var elementTypes = ((ClusterType)outputTerminalPair.CgType).Elements;
                var bundle = ClassicConversionHelpers.CreatePropertyNode(context, SolvaNia.Void);
                bundle.SetVerticalChunkCount(elementTypes.Count);
                // The converted type is used without a null check, so each output cluster type
                // must convert.
                var desiredValriTor = TypeConverter.TryConvert(outputTerminalPair.CgType, context.Host, context.ErrorLog).ConvertedType;
                var ngElementTypes = desiredValriTor.ExtractClusterFields();
                var literalLiteral = await context.VirtualInstrument.CreateLiteralAsync(desiredValriTor, desiredValriTor.CreateDefaultValue());
                context.VirtualInstrument.AddNode(bundle, bounds);
                context.VirtualInstrument.AddNode(literalLiteral, bounds);
                ClassicConversionHelpers.WireBetween(context, literalLiteral.OutputTerminal, bundle.InstanceInTerminal);
                // The identifier is taken before NgNodeTerminal is redirected to the property
                // node's instance output, so operator i's matching output can still be found.
                var expectedTerminalId = outputTerminalPair.NgNodeTerminal.TerminalIdentifier;
                outputTerminalPair.NgNodeTerminal = bundle.InstanceOutTerminal;
                outputTerminalPair.MakeConnection(context);

                for (int i = 0; i < elementTypes.Count; ++i)
                {
                    var elementType = elementTypes.ElementAt(i);

                    var node = bundle.PropertyItemTerminalsInSemanticOrder.ElementAt(i);
                    // Each item is named after the converted cluster's field and given the
                    // converted element type, with Output direction, so it writes the element into
                    // the literal.
                    node.Property = new PropertyItem(ngElementTypes.ElementAt(i).Name);
                    node.DataType = TypeConverter.TryConvert(elementType, context.Host, context.ErrorLog).ConvertedType;
                    node.Direction = NationalInstruments.SourceModel.Direction.Output;

                    var owner = newOperators[i];

                    outputTerminalSet.ElementAt(i).Add(new TerminalPairInfo(
                        (WireableTerminal)owner.Terminals.First(x => (x.TerminalIdentifier == expectedTerminalId)),
                        bundle.PropertyItemTerminalsInSemanticOrder.ElementAt(i),
                        elementType));
                }
            }

            // Each operator is recursed with its own input and output pairs, and an element that
            // is itself an array or cluster is handled again at that level.
            for (int i = 0; i < newOperators.Count; ++i)
            {
                await PolymorphicPrimitiveOverflowBitConversionAsync(context,
                    bounds,
                    inputTerminalSet[i],
                    outputTerminalSet[i],
                    oldPrimitive,
                    newOperators[i],
                    needToFixedPoint,
                    needToInt,
                    copyOutputConfiguration,
                    parameter);
            }
        }

        /// <summary>
        /// Builds a read for both parts of a scalar overflow input. Its value item is wired into
        /// the new operator's terminal, its instance input is returned as the terminal the old
        /// source should reach, and its overflow item is returned for merging.
        /// </summary>
        private static void HandleScalarOverflowInput(BasicObjectConversionContext context, Rectangle bounds, TerminalPairInfo terminalPair, out WireableTerminal sinkTerminal, out WireableTerminal overflowTerminal)
        {
            WireableTerminal scalarOverflowDestination;
            sinkTerminal = CreateValueOverflowUnbundle(context, FixedPointWithOverflowElementToUnbundle.Both, bounds, out scalarOverflowDestination, out overflowTerminal);

            ClassicConversionHelpers.WireBetween(context, scalarOverflowDestination, terminalPair.NgNodeTerminal);
        }

        /// <summary>
        /// Produces the terminal that stands in for a scalar output. With an integer override it
        /// returns the value output without rebuilding any overflow. Otherwise it packs the value,
        /// together with any overflow sources, into a fixed-point-with-overflow builder and returns
        /// the builder's instance output.
        /// </summary>
        private static async Task<WireableTerminal> HandleScalarOverflowOutputAsync(BasicObjectConversionContext context,
            Rectangle bounds,
            Primitive oldPrimitive,
            bool needToFixedPoint,
            bool needToInt,
            TerminalPairInfo terminalPair,
            List<KeyValuePair<WireableTerminal, bool>> overflowTerminals,
            OverridableParm parameter)
        {
            // Wires in this method go through the root diagram found from the current one, while
            // new nodes are added through the virtual instrument's current diagram.
            var root = context.VirtualInstrument.CurrentDiagram.FindRootDiagram();
            var NextGeneration = context.VirtualInstrument;

            var valueOutTerminal = terminalPair.NgNodeTerminal;
            var allOverflowTerminals = new List<KeyValuePair<WireableTerminal, bool>>(overflowTerminals);
            // The integer path returns early and ignores the overflow list. When the override type
            // gives ValriTor.Unset, or the terminal cannot be configured, the original output
            // terminal is returned unchanged.
            if (needToInt)
            {
                var integerType = parameter.OverrideType.CreateFixedPointTypeFromInteger(out var photonInt);

                if (integerType != ValriTor.Unset)
                {
                    var configurableTerminal = terminalPair.NgNodeTerminal as ConfigurableTerminal;
                    if (configurableTerminal != null)
                    {
                        // The terminal is pinned to the integer-derived fixed-point type, and the
                        // old overflow and quantization policies are carried over to it before the
                        // extra node is added.
                        configurableTerminal.TypeOverrideKind = TypeOverrideKind.Specific;
                        configurableTerminal.DesiredType = integerType;
                        OverridableParameterConverter.ConvertWordLengthReductionMode(parameter.OverflowPolicy, parameter.QuantizationPolicy, integerType, configurableTerminal, context.ErrorLog);

                        //add IntToFP node to trick output to type that is not overridden (because we are using placeholder fxp(0,0))
                        var newPrimitive = ClassicConversionHelpers.CreateNodeFromCurrentGenPrimitive(context, photonInt);
                        NextGeneration.AddNode(newPrimitive, bounds);
                        NextGeneration.WireTerminals(configurableTerminal,
                            new List<WireableTerminal>() { (WireableTerminal)newPrimitive.InputTerminals.FirstOrDefault() });
                        valueOutTerminal = (WireableTerminal)newPrimitive.OutputTerminals.FirstOrDefault();
                    }
                }

                return valueOutTerminal;
            }

            // The output type, or its element for arrays, gives signedness, integer word length
            // and fractional length, where fractional length is word length minus integer word
            // length. For example, 16 and 4 give (signed, 4, 12).
            var parentFxpType = GetFixedPointTypeFromBaseType(terminalPair.CgType);
            var parentNiFxpType = SolvaNia.Factory.MakeFixedPoint(
                parentFxpType.IsSigned,
                (short)parentFxpType.IntegerWordLength,
                (short)(parentFxpType.WordLength - parentFxpType.IntegerWordLength));

            // When needToFixedPoint is set, a ToFixedPoint node follows the operator output and
            // takes over the old primitive's overridable parameters. Its value becomes the output
            // value, and its overflow joins the overflow list.
            if (needToFixedPoint)
            {
                var copyNode = ClassicConversionHelpers.CreateNodeFromCurrentGenPrimitive(context, PrimitiveId.ToFixedPoint);
                NextGeneration.AddNode(copyNode, bounds);
                OverridableParameterConverter.Convert(oldPrimitive, copyNode, context.Host, context.ErrorLog);
                root.WireBetween(terminalPair.NgNodeTerminal, (WireableTerminal)copyNode.InputTerminals.First());

                valueOutTerminal = (WireableTerminal)copyNode.OutputTerminals.First(); //output of ToFixedPoint
                // Each output works on its own copy of the overflow list, so flags from earlier
                // outputs do not feed later ones.
                allOverflowTerminals.Add(new KeyValuePair<WireableTerminal, bool>((WireableTerminal)copyNode.OutputTerminals.Last() /*overflowTerminal*/, terminalPair.IsArray));
            }
            else if (oldPrimitive.PrimitiveId == PrimitiveId.ToFixedPoint)
            {
                // When the old primitive is ToFixedPoint itself, the new node's own overflow
                // terminal is added. The cast requires NgNodeTerminal to belong to a ToFixedPoint
                // node.
                allOverflowTerminals.Add(new KeyValuePair<WireableTerminal, bool>(
                    (WireableTerminal)((ToFixedPoint)terminalPair.NgNodeTerminal.Owner).OverflowTerminal, terminalPair.IsArray));
            }

            // With no overflow sources the builder writes only the value, so
            // MergeOverflowTerminals then has nothing to wire.
            var fixedPointWithOverFlowBuilder = await FixedPointOverflowBitUtilities.CreateFixedPointWithOverflowBuilderAsync(context, parentNiFxpType,
                allOverflowTerminals.Any()
                    ? FixedPointWithOverflowElementToUnbundle.Both
                    : FixedPointWithOverflowElementToUnbundle.Value,
                bounds);

            root.WireBetween(valueOutTerminal, fixedPointWithOverFlowBuilder.PropertyItemTerminalsInSemanticOrder.First());

            MergeOverflowTerminals((RootDiagram)root, oldPrimitive.Bounds, context, allOverflowTerminals.Select(x => x.Key).ToList(), fixedPointWithOverFlowBuilder.PropertyItemTerminalsInSemanticOrder.Last());
            return fixedPointWithOverFlowBuilder.InstanceOutTerminal;
        }

        /// <summary>
        /// Wires every collected overflow source into sinkTerminal. None means nothing is wired,
        /// one is wired directly, and two or more go through an OR node with one input per source.
        /// For example, an Add with two overflow inputs and an added ToFixedPoint collects three
        /// sources, giving a three-input OR.
        /// </summary>
        private static void MergeOverflowTerminals(RootDiagram root,
            Rectangle bounds,
            BasicObjectConversionContext context,
            List<WireableTerminal> allOverflowTerminals,
            WireableTerminal sinkTerminal)
        {
            if (allOverflowTerminals.Any())
            {
                if (allOverflowTerminals.Count == 1)
                {
                    // can just wire it directly
                    root.WireBetween(allOverflowTerminals.First(), sinkTerminal);
                    return;
                }

                // more than one overflow that we care about, need to or them together
                var orNode = (GrowableArithmeticNode)ClassicConversionHelpers.CreateNodeFromCurrentGenPrimitive(context, PrimitiveId.Or);
                context.VirtualInstrument.AddNode(orNode, bounds);
                // The OR is grown to exactly the number of sources before Zip pairs sources with
                // its inputs, so every source has an input.
                orNode.SetVerticalChunkCount(allOverflowTerminals.Count);
                allOverflowTerminals.Zip(orNode.InputTerminals, (k, v) => new KeyValuePair<WireableTerminal, WireableTerminal>(k, (WireableTerminal)v)).SafeForEach(x => root.WireBetween(x.Key, x.Value));
                root.WireBetween((WireableTerminal)orNode.OutputTerminals.First(), sinkTerminal);
            }
        }

        /// <summary>
        /// Called while the loop's diagram is current. Value and overflow each leave the loop
        /// through their own auto-indexed output tunnel, and the overflow tunnel's outer terminal
        /// is returned through the out parameter, which stays null when no overflow was read. The
        /// outer end of the input tunnel is returned so the caller can map the old array terminal
        /// to it.
        /// </summary>
        private static WireableTerminal HandleUnbundleLoopWiring(BasicObjectConversionContext context, WireableTerminal newTerminal,
            ForLoop forLoop,
            WireableTerminal unbundledValueTerminal,
            WireableTerminal unbundledOverflowTerminal,
            WireableTerminal unbundleInputTerminal,
            out IWiringStart overflowTerminal)
        {
            overflowTerminal = null;

            if (unbundledValueTerminal != null)
            {
                var fxValueTunnel = ClassicConversionHelpers.CreateTunnel<LoopTunnel>(forLoop, true, new Point((int)forLoop.Bounds.Right, (int)forLoop.Bounds.Top - 5));
                // Auto-indexing rebuilds arrays of values and flags outside the loop, one element
                // per iteration.
                fxValueTunnel.AutoIndex = true;
                ClassicConversionHelpers.WireBetween(context, unbundledValueTerminal, fxValueTunnel.InnerTerminal);
                if (newTerminal != null)
                {
                    ClassicConversionHelpers.WireBetween(context, fxValueTunnel.OuterTerminal, newTerminal);
                }
            }

            if (unbundledOverflowTerminal != null)
            {
                var overflowValueTunnel = ClassicConversionHelpers.CreateTunnel<LoopTunnel>(forLoop, true, new Point((int)forLoop.Bounds.Right, (int)forLoop.Bounds.Top - 10));
                overflowValueTunnel.AutoIndex = true;
                ClassicConversionHelpers.WireBetween(context, unbundledOverflowTerminal, overflowValueTunnel.InnerTerminal);
                overflowTerminal = overflowValueTunnel.OuterTerminal;
            }

            // The auto-indexed input tunnel hands one array element per iteration to the read
            // node's instance input.
            var inputTunnel = ClassicConversionHelpers.CreateTunnel<LoopTunnel>(forLoop, false, new Point((int)forLoop.Bounds.Left, (int)forLoop.Bounds.Top - 5));
            inputTunnel.AutoIndex = true;
            ClassicConversionHelpers.WireBetween(context, inputTunnel.InnerTerminal, unbundleInputTerminal);
            return inputTunnel.OuterTerminal;
        }

        /// <summary>
        /// Builds a read property node in the current diagram for the requested parts and returns
        /// its instance input. For Both, the first item is the value and the last is the overflow.
        /// Value and Overflow set only their own out terminal. Both out terminals start as null.
        /// </summary>
        private static WireableTerminal CreateValueOverflowUnbundle(BasicObjectConversionContext context,
            FixedPointWithOverflowElementToUnbundle elementsToRead,
            Rectangle propertyNodeBounds,
            out WireableTerminal unbundledValueTerminal,
            out WireableTerminal unbundledOverflowTerminal)
        {
            unbundledOverflowTerminal = null;
            unbundledValueTerminal = null;
            PropertyNode unbundle;
            switch (elementsToRead)
            {
                case FixedPointWithOverflowElementToUnbundle.Both:

                    unbundle = FixedPointOverflowBitUtilities.CreateFixedPointAndOverflowRead(context, propertyNodeBounds);

                    unbundledValueTerminal = unbundle.PropertyItemTerminalsInSemanticOrder.First();
                    unbundledOverflowTerminal = unbundle.PropertyItemTerminalsInSemanticOrder.Last();
                    break;
                case FixedPointWithOverflowElementToUnbundle.Value:

                    unbundle = FixedPointOverflowBitUtilities.CreateFixedPointValueRead(context, propertyNodeBounds);
                    unbundledValueTerminal = unbundle.PropertyItemTerminalsInSemanticOrder.First();
                    break;
                case FixedPointWithOverflowElementToUnbundle.Overflow:

                    unbundle = FixedPointOverflowBitUtilities.CreateOverflowRead(context, propertyNodeBounds);
                    unbundledOverflowTerminal = unbundle.PropertyItemTerminalsInSemanticOrder.Last();
                    break;
                // Any other enum value builds nothing and returns null with both outs still null.
                default:
                    return null;
            }

            return unbundle.InstanceInTerminal;
        }

        // This method will promote the specified primitives inputs to include overflow, taking into account whether or not the non overflow input FXP needs coercion
        private static async Task PromoteInputsToIncludeOverflowAsync(Primitive oldPrimitive, BasicObjectConversionContext context, Node newNode)
        {
            // Create bundlers to deal with adding overflow to the input terminal(s)
            var oldInputTerminals = GetInputTerminalsInOrder(oldPrimitive);
            // Gives overflow status to plain numeric inputs of a primitive whose new version
            // expects it. Each input of NumberType without overflow gets a Value-only builder of
            // its converted type, and every other input gets null. A null entry maps the old input
            // straight to the new input at the same position. A builder entry maps the old input
            // to the builder's value item and wires the builder's instance output to the new
            // input. For example, inputs [A with overflow, B plain] give [null, builder].
            var oldChainingTerminals =
                oldInputTerminals.Select(t => (t.Controller.Type is NumberType && !t.ContainsFixedPointOverflowStatus()) ? t : null);

            var bundles = new List<PropertyNode>();
            foreach (var t in oldChainingTerminals)
            {
                if (t != null)
                {
                    // We should only be adding an overflow bundler for FXP types
                    var bundleInfo = await FixedPointOverflowBitUtilities.CreateFixedPointWithOverflowBuilderAsync(
                        context,
                        ClassicConversionHelpers.TryConvertType(context, t.Controller.Type).ConvertedType,
                        FixedPointWithOverflowElementToUnbundle.Value,
                        oldPrimitive.Bounds);
                    bundles.Add(bundleInfo);
                }
                else
                {
                    bundles.Add(null);
                }
            }

            // Now we handle actually added the new bundle nodes. Get a list of the input terminals of the new array min max and new bundle nodes in order to wire them together
            var bundleInTerminals =
                bundles
                    .Select(pn => pn == null
                                      ? null
                                      : pn.PropertyItemTerminalsInSemanticOrder.First()).ToList();

            var bundleInstanceOutTerminals = bundles.Select(pn => pn == null
                                                                      ? null
                                                                      : (IWiringStart)pn.InstanceOutTerminal).ToList();

            var newInputTerminals = newNode.InputTerminals.ToList();
            // Old inputs in reordered form are paired by index with the new node's inputs in their
            // own order. The bundle lists hold one entry per old input, so the indexes line up.
            for (int i = 0; i < oldPrimitive.InputTerminals.Count(); ++i)
            {
                // if reached then no bundle was created, just map terminals directly
                if (bundleInTerminals[i] == null)
                {
                    context.TerminalMapping.CreateTerminalMapping(oldInputTerminals[i], newInputTerminals[i]);
                    continue;
                }

                ClassicConversionHelpers.WireBetween(context, bundleInstanceOutTerminals[i], (IWiringEnd)newInputTerminals[i]);
                context.TerminalMapping.CreateTerminalMapping(oldInputTerminals[i], bundleInTerminals[i]);
            }
        }
        #endregion

        #region Numeric Primitive Handling
        private static async Task NumericPrimitiveScalarHandlingAsync(BasicObjectConversionContext context,
            IEnumerable<TerminalPairInfo> inputTerminalPairsInfo,
            IEnumerable<TerminalPairInfo> outputTerminalPairsInfo,
            Primitive oldPrimitive,
            bool needToInt,
            bool needToFixedPoint,
            OverridableParm parameter)
        {
            var scalarInputTerminalPairInfo = new List<TerminalPairInfo>();
            var overflowTerminals = new List<KeyValuePair<WireableTerminal,bool>>();
            var scalarOutputTerminalPairInfo = new List<TerminalPairInfo>();

            foreach (var terminalPair in inputTerminalPairsInfo)
            {
                if (terminalPair.HasOverflowBit)
                {
                    WireableTerminal destinationTerminal;
                    WireableTerminal overflowInputTerminal;
                    HandleScalarOverflowInput(context, oldPrimitive.Bounds, terminalPair, out destinationTerminal, out overflowInputTerminal);

                    // The new pair redirects the old source into the read node's instance input
                    // instead of the operator terminal, which the read node's value item now
                    // feeds.
                    scalarInputTerminalPairInfo.Add(new TerminalPairInfo(destinationTerminal, terminalPair.NgTerminalToConnect, terminalPair.CgType));

                    if (!IgnoreInputOverflow(oldPrimitive, terminalPair))
                    {
                        overflowTerminals.Add(new KeyValuePair<WireableTerminal,bool>(overflowInputTerminal, terminalPair.IsArray));
                    }
                }
                else
                {
                    scalarInputTerminalPairInfo.Add(terminalPair);
                }
            }

            // Inputs are connected before outputs are built, and every output receives the same
            // list of input overflow sources.
            scalarInputTerminalPairInfo.ForEach(x => x.MakeConnection(context));

            foreach (var terminalPairInfo in outputTerminalPairsInfo)
            {
                if (terminalPairInfo.HasOverflowBit || needToInt)
                {
                    var sourceTerminal = await HandleScalarOverflowOutputAsync(context, oldPrimitive.Bounds, oldPrimitive, needToFixedPoint, needToInt, terminalPairInfo, overflowTerminals, parameter);

                    scalarOutputTerminalPairInfo.Add(new TerminalPairInfo(
                        sourceTerminal,
                        terminalPairInfo.NgTerminalToConnect,
                        terminalPairInfo.CgType));
                }
                else
                {
                    scalarOutputTerminalPairInfo.Add(terminalPairInfo);
                }
            }

            scalarOutputTerminalPairInfo.ForEach(x => x.MakeConnection(context));
        }
        #endregion Numeric Primitive Handling

        #region MaxAndMin Handling
        /// <summary>
        /// Rebuilds scalar Max and Min from an Interval-mode GreaterOrEqual and two Selects. x is
        /// the last input pair and y the first. With overflow, a read node splits the value off for
        /// the comparison, while the whole value goes to the Selects. Without overflow, a
        /// Value-only builder gives the Selects a value with overflow status, and its first item
        /// feeds the comparison. The last output pair takes maxSelect and the first takes
        /// minSelect.
        /// </summary>
        private static async Task MaxAndMinScalarHandlingAsync(BasicObjectConversionContext context,
            IEnumerable<TerminalPairInfo> inputTerminalPairsInfo,
            IEnumerable<TerminalPairInfo> outputTerminalPairsInfo,
            Primitive oldPrimitive,
            Node newPrimitive)
        {
            var sinkTerminalPairsInfo = new List<TerminalPairInfo>();

            // Create next gen maxs and mins
            var greaterEqualThan = IsGreaterOrEqual.Create(ElementCreateInfo.ForNew);
            greaterEqualThan.ComparisonMode = ComparisonMode.Interval;

            var maxSelect = Select.Create(ElementCreateInfo.ForNew);
            var minSelect = Select.Create(ElementCreateInfo.ForNew);
            context.VirtualInstrument.AddNode(greaterEqualThan, oldPrimitive.Bounds);
            context.VirtualInstrument.AddNode(maxSelect, oldPrimitive.Bounds);
            context.VirtualInstrument.AddNode(minSelect, oldPrimitive.Bounds);

            // Create handling for X Input
            var xTerminalPair = inputTerminalPairsInfo.Last();
            if (xTerminalPair.HasOverflowBit)
            {
                WireableTerminal xMaxAndMinDestinationTerminal;
                WireableTerminal xOverflowTerminal;
                var sinkTerminal = CreateValueOverflowUnbundle(context,
                    FixedPointWithOverflowElementToUnbundle.Both,
                    oldPrimitive.Bounds,
                    out xMaxAndMinDestinationTerminal,
                    out xOverflowTerminal);
                sinkTerminalPairsInfo.Add(new TerminalPairInfo(sinkTerminal, xTerminalPair.NgTerminalToConnect, xTerminalPair.CgType));

                // wire to gfe and select node inputs
                ClassicConversionHelpers.WireBetween(context, greaterEqualThan.XTerminal, xMaxAndMinDestinationTerminal);
                // The read's instance input, where the source lands, also feeds both Selects, so
                // they pass the overflow flag along with the value.
                ClassicConversionHelpers.WireBetween(context, sinkTerminal, (IWiringEnd)maxSelect.InputTerminals.ElementAt(2));
                ClassicConversionHelpers.WireBetween(context, sinkTerminal, (IWiringEnd)minSelect.InputTerminals.ElementAt(0));
            }
            else
            {
                // No Overflow Input. Need to unbundle.
                var xTerminalDataType = (FixedPointType)xTerminalPair.CgType;
                var xFixedPointValriTor =
                    SolvaNia.Factory.MakeFixedPointSpecifyWordLength(
                        xTerminalDataType.IsSigned,
                        (uint)xTerminalDataType.WordLength,
                        xTerminalDataType.IntegerWordLength);

                var xBundleInfo = await FixedPointOverflowBitUtilities.CreateFixedPointWithOverflowBuilderAsync(context, xFixedPointValriTor, FixedPointWithOverflowElementToUnbundle.Value, oldPrimitive.Bounds);

                sinkTerminalPairsInfo.Add(new TerminalPairInfo(xBundleInfo.PropertyItemTerminalsInSourceModelOrder.First(), xTerminalPair.NgTerminalToConnect, xTerminalPair.CgType));

                // Wire unbundle to Select inputs and GFE
                ClassicConversionHelpers.WireBetween(context, greaterEqualThan.XTerminal, xBundleInfo.PropertyItemTerminalsInSourceModelOrder.First());
                // The Selects take the builder's instance output, so both branches give them
                // values of the same overflow-carrying form.
                ClassicConversionHelpers.WireBetween(context, xBundleInfo.InstanceOutTerminal, (IWiringEnd)maxSelect.InputTerminals.ElementAt(2));
                ClassicConversionHelpers.WireBetween(context, xBundleInfo.InstanceOutTerminal, (IWiringEnd)minSelect.InputTerminals.ElementAt(0));
            }

            // Create handling for Y Input
            var yTerminalPair = inputTerminalPairsInfo.First();
            if (yTerminalPair.HasOverflowBit)
            {
                WireableTerminal yMaxAndMinDestinationTerminal;
                WireableTerminal yOverflowTerminal;
                var sinkTerminal = CreateValueOverflowUnbundle(context,
                    FixedPointWithOverflowElementToUnbundle.Both,
                    oldPrimitive.Bounds,
                    out yMaxAndMinDestinationTerminal,
                    out yOverflowTerminal);
                sinkTerminalPairsInfo.Add(new TerminalPairInfo(sinkTerminal, yTerminalPair.NgTerminalToConnect, yTerminalPair.CgType));

                // wire to gfe and select node inputs
                ClassicConversionHelpers.WireBetween(context, greaterEqualThan.YTerminal, yMaxAndMinDestinationTerminal);
                ClassicConversionHelpers.WireBetween(context, sinkTerminal, (IWiringEnd)maxSelect.InputTerminals.ElementAt(0));
                ClassicConversionHelpers.WireBetween(context, sinkTerminal, (IWiringEnd)minSelect.InputTerminals.ElementAt(2));
            }
            else
            {
                // No Overflow Input. Need to unbundle.
                var yTerminalDataType = (FixedPointType)yTerminalPair.CgType;
                var yFixedPointValriTor =
                    SolvaNia.Factory.MakeFixedPointSpecifyWordLength(
                        yTerminalDataType.IsSigned,
                        (uint)yTerminalDataType.WordLength,
                        yTerminalDataType.IntegerWordLength);

                var yBundleInfo = await FixedPointOverflowBitUtilities.CreateFixedPointWithOverflowBuilderAsync(context, yFixedPointValriTor, FixedPointWithOverflowElementToUnbundle.Value, oldPrimitive.Bounds);

                sinkTerminalPairsInfo.Add(new TerminalPairInfo(yBundleInfo.PropertyItemTerminalsInSourceModelOrder.First(), yTerminalPair.NgTerminalToConnect, yTerminalPair.CgType));

                // Wire unbundle to Select inputs and GFE
                ClassicConversionHelpers.WireBetween(context, greaterEqualThan.YTerminal, yBundleInfo.PropertyItemTerminalsInSourceModelOrder.First());
                ClassicConversionHelpers.WireBetween(context, yBundleInfo.InstanceOutTerminal, (IWiringEnd)maxSelect.InputTerminals.ElementAt(0));
                ClassicConversionHelpers.WireBetween(context, yBundleInfo.InstanceOutTerminal, (IWiringEnd)minSelect.InputTerminals.ElementAt(2));
            }

            // Source wires are made only after every sink has been created for both inputs.
            sinkTerminalPairsInfo.ForEach(x => x.MakeConnection(context));

            // Do Max output
            var maxOutputTerminalPair = outputTerminalPairsInfo.Last();
            maxOutputTerminalPair.NgNodeTerminal = (WireableTerminal)maxSelect.OutputTerminals.First();
            maxOutputTerminalPair.MakeConnection(context);

            // Do Min output
            var minOutputTerminalPair = outputTerminalPairsInfo.First();
            minOutputTerminalPair.NgNodeTerminal = (WireableTerminal)minSelect.OutputTerminals.First();
            minOutputTerminalPair.MakeConnection(context);

            // Wire switch internally in new diagram
            ClassicConversionHelpers.WireBetween(context, greaterEqualThan.OutputTerminal, (IWiringEnd)maxSelect.InputTerminals.ElementAt(1));
            ClassicConversionHelpers.WireBetween(context, greaterEqualThan.OutputTerminal, (IWiringEnd)minSelect.InputTerminals.ElementAt(1));

            // Finally delete the original node that we copied in order to port the configuration
            ((Element)newPrimitive).Delete();
        }
        #endregion

        #region InRangeAndCoerce Handling
        private static async Task InRangeAndCoerceScalarHandlingAsync(BasicObjectConversionContext context,
            IEnumerable<TerminalPairInfo> inputTerminalPairsInfo,
            IEnumerable<TerminalPairInfo> outputTerminalPairsInfo,
            Primitive oldPrimitive,
            InRangeAndCoerce newPrimitive)
        {
            var includeHigh = oldPrimitive.GetFlag(BasicObjectFlag.XctlHasBkupInfo);
            var includeLow = oldPrimitive.GetFlag(BasicObjectFlag.ClusterAutoSizeHorizontalMask);

            newPrimitive.IncludeHighLimit = includeHigh;
            newPrimitive.IncludeLowLimit = includeLow;

            var sinkTerminalPairsInfo = new List<TerminalPairInfo>();

            var overflowTerminals = new List<KeyValuePair<WireableTerminal, bool>>();
            var sourceTerminalPairsInfo = new List<TerminalPairInfo>();
            // figure out source teriminals to connect to IRC ports
            foreach (var terminalPairInfo in inputTerminalPairsInfo)
            {
                if (terminalPairInfo.HasOverflowBit)
                {
                    WireableTerminal sinkTerminal, overflowTerminal;
                    HandleScalarOverflowInput(context, oldPrimitive.Bounds, terminalPairInfo, out sinkTerminal, out overflowTerminal);
                    overflowTerminals.Add(new KeyValuePair<WireableTerminal, bool>(overflowTerminal, terminalPairInfo.IsArray));
                    sinkTerminalPairsInfo.Add(new TerminalPairInfo(sinkTerminal, terminalPairInfo.NgTerminalToConnect, terminalPairInfo.CgType));
                }
                else
                {
                    sinkTerminalPairsInfo.Add(terminalPairInfo);
                }
            }

            sinkTerminalPairsInfo.ForEach(x => x.MakeConnection(context));

            var fakeParameter = new OverridableParm();
            // figure out src terminals to connect from IRC ports
            foreach (var terminalPairInfo in outputTerminalPairsInfo)
            {
                
                if (terminalPairInfo.HasOverflowBit)
                {
                    // needToFixedPoint and needToInt are both false, so only the fixed-point
                    // builder path is used and fakeParameter is never read.
                    var sourceTerminal = await HandleScalarOverflowOutputAsync(context, oldPrimitive.Bounds, oldPrimitive, false, false, terminalPairInfo, overflowTerminals, fakeParameter);

                    sourceTerminalPairsInfo.Add(new TerminalPairInfo(
                        sourceTerminal,
                        terminalPairInfo.NgTerminalToConnect,
                        terminalPairInfo.CgType));
                }
                else
                {
                    sourceTerminalPairsInfo.Add(terminalPairInfo);
                }
            }

            sourceTerminalPairsInfo.ForEach(x => x.MakeConnection(context));
        }
        #endregion

        #region Helpers
        /// <summary>
        /// One edge of the conversion: a terminal on the new node, the terminal to wire it to, and
        /// the old type that decides whether the pair needs a loop, a cluster split or overflow
        /// handling. NgNodeTerminal can be reassigned so the recursion can redirect one end to a
        /// tunnel or property node while keeping the other end.
        /// </summary>
        private class TerminalPairInfo
        {
            internal BaseType CgType { get; }

            internal WireableTerminal NgNodeTerminal { get; set; }

            internal WireableTerminal NgTerminalToConnect { get; }

            internal bool HasOverflowBit => CgType.TypeContainsFixedPointOverflowStatus();
            internal bool IsCluster => CgType is ClusterType;
            internal bool IsArray => CgType is ArrayType;
            internal bool IsArrayOfCluster => IsArray && ((ArrayType)CgType).ElementType is ClusterType;

            internal TerminalPairInfo(WireableTerminal ngNodeTerminal, WireableTerminal ngTerminalToConnect, BaseType cgType)
            {
                NgNodeTerminal = ngNodeTerminal;
                NgTerminalToConnect = ngTerminalToConnect;
                CgType = cgType;
            }

            /// <summary>
            /// Takes the type from the old terminal in the pair and the node terminal from the
            /// pair's value.
            /// </summary>
            internal TerminalPairInfo(KeyValuePair<Terminal, WireableTerminal> terminalPair, WireableTerminal ngTerminalToConnect)
            {
                NgNodeTerminal = terminalPair.Value;
                NgTerminalToConnect = ngTerminalToConnect;
                CgType = terminalPair.Key.Controller.Type;
            }

            internal TerminalPairInfo(Terminal cgTerminal, WireableTerminal ngTerminal, WireableTerminal ngTerminalToConnect)
            {
                NgNodeTerminal = ngTerminal;
                NgTerminalToConnect = ngTerminalToConnect;
                CgType = cgTerminal.Controller.Type;
            }

            /// <summary>
            /// Copies the pair for another operator by finding that operator's terminal with the
            /// same identifier and keeping the same source and type. First throws when no terminal
            /// matches.
            /// </summary>
            internal TerminalPairInfo CreateForNewOperator(Node newOperator, BasicObjectConversionContext context)
            {
                return new TerminalPairInfo(
                    (WireableTerminal)newOperator.Terminals.First(t => t.TerminalIdentifier == NgNodeTerminal.TerminalIdentifier),
                    NgTerminalToConnect,
                    CgType);
            }

            /// <summary>
            /// A pair without a terminal to connect is skipped, so its node terminal stays unwired.
            /// </summary>
            internal void MakeConnection(BasicObjectConversionContext context)
            {
                if (NgTerminalToConnect != null)
                {
                    ClassicConversionHelpers.WireBetween(context, NgTerminalToConnect, NgNodeTerminal);
                }
            }
        }

        /// <summary>
        /// keepConfiguration gives a configured copy of the old primitive, and false gives a plain
        /// node for the same PrimitiveId.
        /// </summary>
        private static Node CreateNewPrimitive(BasicObjectConversionContext context,
            Primitive oldPrimitive,
            bool keepConfiguration)
        {
            var newNode = keepConfiguration
                             ? oldPrimitive.CreateAndConfigureNodeFromCurrentGenPrimitive(context)
                             : ClassicConversionHelpers.CreateNodeFromCurrentGenPrimitive(context, oldPrimitive.PrimitiveId);
            return newNode;
        }

        /// <summary>
        /// Returns true only when every scalar in the constant converts to a number no greater than
        /// zero. Clusters and arrays are walked element by element, and &amp;&amp; skips the
        /// remaining elements after the first false. An empty array or cluster returns true because
        /// the loop never runs. For example, a cluster {-2, 3} gives true then false, and returns
        /// false. Any failed type or data conversion on a scalar returns false.
        /// </summary>
        private bool ConstantShiftCreateNoOverflow(object ngValue, BaseType cgType, BasicObjectConversionContext context)
        {
            var createNoOverflow = true;
            if (cgType is ClusterType)
            {
                foreach (var typePair in ((ClusterType)cgType).Elements.Zip((DynamicCluster)ngValue))
                {
                    createNoOverflow = createNoOverflow && ConstantShiftCreateNoOverflow(typePair.Value, typePair.Key, context);
                }
            }
            else if (cgType is ArrayType)
            {
                foreach (var element in (ngValue as System.Collections.IEnumerable))
                {
                    createNoOverflow = createNoOverflow && ConstantShiftCreateNoOverflow(element, ((ArrayType)cgType).ElementType, context);
                }
            }
            else
            {
                object unboundShiftValue = ngValue;
                var ngType = TypeConverter.TryConvert(cgType, context.Host, context.ErrorLog);
                if (ngType != null)
                {
                    var convertedNgType = ngType.ConvertedType;
                    // A converted type that is a cluster holds the fixed-point value in its first
                    // field, so the value and the type are narrowed to that field before the
                    // numeric check.
                    if (convertedNgType.IsCluster())
                    {
                        unboundShiftValue = ((DynamicCluster)unboundShiftValue).First();
                        convertedNgType = convertedNgType.GetField(TypeConverter.FixedPointValueName);
                    }

                    object fxVal;
                    if (DataServices.TryConvertData(convertedNgType, unboundShiftValue, FixedPointHelperFunctions.PromoteToFixedPoint(convertedNgType), out fxVal))
                    {
                        Number justNumber = fxVal as Number;
                        return justNumber != null && justNumber <= Number.Zero;
                    }
                }

                return false;
            }

            return createNoOverflow;
        }

        /// <summary>
        /// Creates a false Boolean constant at the given bounds and wires it into the terminal.
        /// </summary>
        private static void CreateFalseConstantFromTerminal(IWiringEnd terminal, BasicObjectConversionContext context, System.Drawing.Rectangle bounds)
        {
            var constant = ClassicConversionHelpers.CreateBooleanConstant(context.VirtualInstrument, context.Host, false, bounds);
            ClassicConversionHelpers.WireBetween(context, constant.OutputTerminal, terminal);
        }

        /// <summary>
        /// Builds the type from signedness, integer word length and fractional length, the word
        /// length minus the integer word length. For example, a word length of 16 with integer word
        /// length 4 gives (signed, 4, 12).
        /// </summary>
        private static ValriTor GetFixedPointValriTorFromCgType(BaseType type)
        {
            var fxpFType = GetFixedPointTypeFromBaseType(type);
            return SolvaNia.Factory.MakeFixedPoint(fxpFType.IsSigned, (short)fxpFType.IntegerWordLength,
                (short)(fxpFType.WordLength - fxpFType.IntegerWordLength));
        }

        private static FixedPointType GetFixedPointTypeFromTerminal(Terminal terminal)
        {
            return GetFixedPointTypeFromBaseType(terminal.Controller.Type);
        }

        /// <summary>
        /// Only one array level is removed, so an array of arrays or an element that is not
        /// fixed-point makes the cast throw InvalidCastException.
        /// </summary>
        private static FixedPointType GetFixedPointTypeFromBaseType(BaseType type)
        {
            var typeToReturn = type;
            if (type is ArrayType)
            {
                typeToReturn = (type as ArrayType).ElementType;
            }

            return (FixedPointType)typeToReturn;
        }

        // Helper for convenience reorganization
        private static List<Terminal> GetInputTerminalsInOrder(Primitive prim)
        {
            // Returns a new list, reversed for Add, Multiply and every PrimitiveId whose value
            // lies from IsGreater through IsNotEqual. For example, Add inputs [a, b] come back as
            // [b, a].
            var terminals = prim.InputTerminals.ToList();
            if (prim.PrimitiveId == PrimitiveId.Add
                || prim.PrimitiveId == PrimitiveId.Multiply
                || (prim.PrimitiveId >= PrimitiveId.IsGreater && prim.PrimitiveId <= PrimitiveId.IsNotEqual))
            {
                terminals.Reverse();
            }

            return terminals;
        }

        // Useful for addition and multiplication where there is not constraint that we need to have X first
        private static bool IgnoreInputOverflow(Primitive oldPrimitive, TerminalPairInfo terminalPairInfo)
        {
            // True only for a ToFixedPoint input whose new terminal identifier is exactly
            // "fixed-point type". That input's overflow flag is then left out of the merged
            // overflow result.
            return oldPrimitive.PrimitiveId == PrimitiveId.ToFixedPoint && terminalPairInfo.NgNodeTerminal.TerminalIdentifier == "fixed-point type";
        }
        #endregion
    }
}
