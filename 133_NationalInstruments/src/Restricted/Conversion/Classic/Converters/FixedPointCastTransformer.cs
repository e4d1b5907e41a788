/*
 * Converts three classic fixed-point primitives into current-generation nodes: ShouldTransformOfT
 * picks them and TransformOfTAsync dispatches on the primitive id. A fixed-point-to-integer cast
 * becomes a ReinterpretNumber whose type constant is a fixed-point type with the input's width and
 * no fractional bits, followed by an integer conversion primitive for the classic output type. An
 * integer-to-fixed-point cast becomes a ReinterpretNumber to a same-width fixed-point type with
 * the output's fractional bit count, feeding a ToFixedPoint node that produces the exact output
 * type. Inputs that carry overflow status are unbundled, and outputs that carry it are rebuilt
 * with a builder node; when a type fails to convert, only terminal mappings are made.
 */
#region Using Directives

using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Resources;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using Primitive = NationalInstruments.Conversion.Classic.Heap.Primitive;
using ReinterpretNumber =
    NationalInstruments.VI.SourceModel.ReinterpretNumber;

#endregion Using Directives

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    /// <summary>
    /// This transformer converts the Integer To Fixed Point Cast to corresponding NXG ReinterpretNumber node and
    /// converts the Fixed Point To Integer Cast to corresponding NXG ReinterpretNumber nodes and array builder and unbundle node.
    /// </summary>
    [Export(typeof (IBasicObjectConversionTransformer))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class FixedPointCastTransformer : SingleTypeConversionTransformer<Primitive>
    {
        /// <inheritdoc />
        protected override bool ShouldTransformOfT(Primitive obj)
        {
            // The two casts are accepted whether or not they carry overflow status, because their
            // handlers unbundle or rebuild it; a plain ToFixedPoint is accepted only when none of
            // its terminals carries overflow status.
            return obj.PrimitiveId == PrimitiveId.IntegerToFixedPointCast ||
                   obj.PrimitiveId == PrimitiveId.FixedPointToIntegerCast ||
                   // Do not convert ToFixedPoint with Status, as NXG has no such feature
                   (obj.PrimitiveId == PrimitiveId.ToFixedPoint &&
                    !obj.Terminals.Any(terminal => terminal.ContainsFixedPointOverflowStatus()));
        }

        /// <inheritdoc />
        protected override async Task TransformOfTAsync(Primitive obj, BasicObjectConversionContext context)
        {
            // The node type follows from the primitive id, so the casts below expect a
            // ReinterpretNumber for the two casts and a ToFixedPoint for ToFixedPoint; an `as`
            // cast yields null on any other node type.
            var node = context.CreateNodeFromCurrentGenPrimitive(obj.PrimitiveId);

            switch (obj.PrimitiveId)
            {
                case PrimitiveId.FixedPointToIntegerCast:
                    await HandleFixedPointToIntegerCastAsync(obj, node as ReinterpretNumber, context);
                    break;
                case PrimitiveId.IntegerToFixedPointCast:
                    await HandleIntegerToFixedPointCastAsync(obj, node as ReinterpretNumber, context);
                    break;
                case PrimitiveId.ToFixedPoint:
                    var toFixedPoint = node as ToFixedPoint;
                    // Overridable parameters are converted only for primitive ids that the
                    // converter lists as supported.
                    if (OverridableParameterConverter.SupportedPrimitiveIds.Contains(obj.PrimitiveId))
                    {
                        OverridableParameterConverter.Convert(
                            obj,
                            node,
                            context.Host,
                            context.ErrorLog);
                    }

                    if (toFixedPoint == null)
                    {
                        throw new InvalidOperationException("Mutation for ToFixedPoint primitive on a non-ToFixedPoint node");
                    }

                    context.VirtualInstrument.AddNode(toFixedPoint, obj.Bounds, obj.Label);
                    // The classic terminals are mapped by position: 0 is the value input, 1 is the
                    // type input and 2 is the value output, so at least three terminals are
                    // expected.
                    context.TerminalMapping.CreateTerminalMapping(obj.Terminals[0], toFixedPoint.ValueInTerminal);
                    context.TerminalMapping.CreateTerminalMapping(obj.Terminals[1], toFixedPoint.TypeTerminal);
                    context.TerminalMapping.CreateTerminalMapping(obj.Terminals[2], toFixedPoint.ValueOutTerminal);
                    break;
            }
        }

        private async Task HandleFixedPointToIntegerCastAsync(
            Primitive primitive,
            ReinterpretNumber reinterpret,
            BasicObjectConversionContext context)
        {
            context.VirtualInstrument.AddNode(reinterpret, primitive.Bounds);

            // Both types are converted before any wiring; if either fails, the else branch maps
            // the input and output straight onto the reinterpret node and adds no type constant or
            // integer conversion.
            var inputResult = context.TryConvertType(primitive.InputTerminals.ElementAt(0).Controller.Type);
            var outputResult = context.TryConvertType(primitive.OutputTerminals.ElementAt(0).Controller.Type);
            var inputTerminal = primitive.InputTerminals.ElementAt(0);

            if (inputResult.Success && outputResult.Success)
            {
                var fxpType = inputResult.ConvertedType;
                // When the input is fixed point bundled with overflow status, the unbundler wires
                // only the value into the reinterpret input, and fxpType becomes the first field's
                // type, so the word length below comes from the bare fixed-point value rather than
                // from the bundle.
                if (inputTerminal.ContainsFixedPointOverflowStatus())
                {
                    OverflowPrimitivesTransformer.UnbundleOverflowInput(
                        context,
                        primitive.Bounds,
                        inputTerminal,
                        reinterpret.ValueInTerminal,
                        FixedPointWithOverflowElementToUnbundle.Both);

                    fxpType = fxpType.GetFields().ElementAt(0).GetDataType();
                }
                else
                {
                    context.TerminalMapping.CreateTerminalMapping(inputTerminal, reinterpret.ValueInTerminal);
                }

                // Word length and integer word length are both the input's bit size, which leaves
                // zero fractional bits; for example, a signed 16-bit fixed-point input gives a
                // signed 16-bit type with 16 integer bits, so the raw bits are read as a whole
                // number.
                var newOutputType = SolvaNia.Factory.MakeFixedPointSpecifyWordLength(
                    fxpType.IsSigned(),
                    (uint)fxpType.GetSizeOfTypeInBits(),
                    fxpType.GetSizeOfTypeInBits());

                // This constant on the type terminal is what selects the reinterpretation target
                // type.
                await context.CreateAndWireOrDockConstantToTerminalAsync(
                    newOutputType,
                    primitive.Bounds,
                    reinterpret.TypeTerminal);

                // The reinterpreted value is then converted to the classic output's integer type;
                // a non-integer output kind throws NotSupportedException here.
                var castPrimitive =
                    this.CreateCastToIntegerType(outputResult.ConvertedType);
                context.VirtualInstrument.AddNode(castPrimitive, primitive.Bounds);

                // The classic output maps to the conversion node's output, and the reinterpret
                // output feeds the conversion input, completing the chain input → reinterpret →
                // integer conversion.
                context.TerminalMapping.CreateTerminalMapping(
                    primitive.OutputTerminals.ElementAt(0),
                    castPrimitive.OutputTerminals.ElementAt(0));

                context.VirtualInstrument.WireTerminals(
                    reinterpret.ValueOutTerminal,
                    castPrimitive.InputTerminals.ElementAt(0).ToEnumerable());
            }
            else
            {
                // When either type cannot be converted, only the input and output are mapped and
                // no type constant is wired.
                context.TerminalMapping.CreateTerminalMapping(inputTerminal, reinterpret.ValueInTerminal);
                context.TerminalMapping.CreateTerminalMapping(
                    primitive.OutputTerminals.ElementAt(0),
                    reinterpret.ValueOutTerminal);
            }
        }

        /// <summary>
        /// Maps each of the eight signed and unsigned integer kinds from 8 to 64 bits to its
        /// conversion primitive; every other kind, including non-integer types, throws
        /// NotSupportedException.
        /// </summary>
        private NationalInstruments.VI.SourceModel.Primitive CreateCastToIntegerType(ValriTor integerType)
        {
            switch (integerType.GetKind())
            {
                default:
                    throw new NotSupportedException();
                case ValriTorKind.UInt8:
                    return ToUnsigned8BitInteger.Create(ElementCreateInfo.ForNew);
                case ValriTorKind.UInt16:
                    return ToUnsigned16BitInteger.Create(ElementCreateInfo.ForNew);
                case ValriTorKind.UInt32:
                    return ToUnsigned32BitInteger.Create(ElementCreateInfo.ForNew);
                case ValriTorKind.UInt64:
                    return ToUnsigned64BitInteger.Create(ElementCreateInfo.ForNew);
                case ValriTorKind.Int8:
                    return ToSigned8BitInteger.Create(ElementCreateInfo.ForNew);
                case ValriTorKind.Int16:
                    return ToSigned16BitInteger.Create(ElementCreateInfo.ForNew);
                case ValriTorKind.Int32:
                    return ToSigned32BitInteger.Create(ElementCreateInfo.ForNew);
                case ValriTorKind.Int64:
                    return ToSigned64BitInteger.Create(ElementCreateInfo.ForNew);
            }
        }

        private async Task HandleIntegerToFixedPointCastAsync(Primitive primitive, ReinterpretNumber reinterpret, BasicObjectConversionContext context)
        {
            context.VirtualInstrument.AddNode(reinterpret, primitive.Bounds);

            // The integer input is mapped before the type checks, so the else branch below only
            // needs to map the output.
            context.TerminalMapping.CreateTerminalMapping(primitive.InputTerminals.ElementAt(0), reinterpret.ValueInTerminal);
            // Overflow bits are stripped from both classic types before conversion, so an output
            // that carries overflow status still yields the plain fixed-point type used for
            // fractional bits and DesiredType.
            var classicInputType = primitive.InputTerminals.ElementAt(0).Controller.Type.StripOverflowBitForType();
            var classicFixedPointOutputTerminal = primitive.OutputTerminals.ElementAt(0);
            var classicFixedPointOutputType = classicFixedPointOutputTerminal.Controller.Type.StripOverflowBitForType();
            var inputResult = context.TryConvertType(classicInputType);
            var outputResult = context.TryConvertType(classicFixedPointOutputType);

            if (inputResult.Success && outputResult.Success)
            {
                // Calculate NI-FXP left word length from native input integer type and numWordLength
                var numOfIntWordLength = (int)inputResult.ConvertedType.GetSizeOfTypeInBits()
                                         - outputResult.ConvertedType.GetNumberOfFractionalBits();
                // Integer word length is the input width minus the output's fractional bits; for
                // example, a 16-bit integer input with an output of 4 fractional bits gives a
                // 16-bit word with 12 integer bits, so the integer's raw bits are read with the
                // output's scaling.
                var niFixedPoint = SolvaNia.Factory.MakeFixedPointSpecifyWordLength(
                    inputResult.ConvertedType.IsSigned(),
                    (uint)inputResult.ConvertedType.GetSizeOfTypeInBits(),
                    numOfIntWordLength);

                await context.CreateAndWireOrDockConstantToTerminalAsync(
                    niFixedPoint,
                    primitive.Bounds,
                    reinterpret.TypeTerminal);

                // ToFixedPoint then converts the reinterpreted value to exactly the classic output
                // type: its output terminal's DesiredType is set to that type with a Total
                // override.
                var toFixedPoint = ToFixedPoint.Create(ElementCreateInfo.ForNew);
                context.VirtualInstrument.AddNode(toFixedPoint, primitive.Bounds);
                OverridableParameterConverter.Convert(primitive, toFixedPoint, context.Host, context.ErrorLog);
                (toFixedPoint.OutputTerminals.ElementAt(0)
                     as ConfigurableTerminal)
                    .DesiredType = outputResult.ConvertedType;
                (toFixedPoint.OutputTerminals.ElementAt(0) as
                        ConfigurableTerminal).TypeOverrideKind =
                    NationalInstruments.SourceModel.TypeOverrideKind.Total;

                // The classic second input supplies the type and maps to ToFixedPoint's type
                // terminal; if it carries overflow status, only its value part is unbundled into
                // that terminal.
                var typeTerminalSource =
                    primitive.InputTerminals.ElementAt(1);
                if (typeTerminalSource.ContainsFixedPointOverflowStatus())
                {
                    OverflowPrimitivesTransformer.UnbundleOverflowInput(
                        context,
                        primitive.Bounds,
                        typeTerminalSource,
                        toFixedPoint.TypeTerminal,
                        FixedPointWithOverflowElementToUnbundle.Both);
                }
                else
                {
                    context.TerminalMapping.CreateTerminalMapping(typeTerminalSource, toFixedPoint.TypeTerminal);
                }

                // For an output that carries overflow status, the builder bundles ToFixedPoint's
                // value (first property terminal) with its overflow flag (last property terminal),
                // and the classic output maps to the bundle.
                if (classicFixedPointOutputTerminal.ContainsFixedPointOverflowStatus())
                {
                    var builderNode =
                        await context.CreateFixedPointWithOverflowBuilderAsync(
                            outputResult.ConvertedType,
                            FixedPointWithOverflowElementToUnbundle.Both,
                            primitive.Bounds);
                    context.WireBetween(
                        toFixedPoint.ValueOutTerminal,
                        builderNode.PropertyItemTerminalsInSemanticOrder.First());
                    context.WireBetween(
                        toFixedPoint.OverflowTerminal,
                        builderNode.PropertyItemTerminalsInSemanticOrder.Last());
                    context.TerminalMapping.CreateTerminalMapping(
                        primitive.OutputTerminals.ElementAt(0),
                        builderNode.InstanceOutTerminal);
                }
                else
                {
                    context.TerminalMapping.CreateTerminalMapping(
                        primitive.OutputTerminals.ElementAt(0), toFixedPoint.ValueOutTerminal);
                }

                // Wiring the reinterpret output into ToFixedPoint's input links the two nodes of
                // this conversion.
                context.VirtualInstrument.WireTerminals(
                    reinterpret.ValueOutTerminal,
                    toFixedPoint.ValueInTerminal.ToEnumerable<NodeTerminal>());
                // The accumulated edits are committed and a new transaction is begun, only on this
                // path where both types converted.
                context.VirtualInstrument.CommitAndBeginNewTransaction();
            }
            else
            {
                context.TerminalMapping.CreateTerminalMapping(
                    primitive.OutputTerminals.ElementAt(0),
                    reinterpret.ValueOutTerminal);
            }
        }
    }
}
