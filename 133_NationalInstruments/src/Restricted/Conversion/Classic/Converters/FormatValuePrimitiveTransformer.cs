/*
 * Replaces the classic FormatValue primitive. When the first input's classic type is exactly
 * StringType, a FormatIntoString node is built instead, with terminals mapped by identifier, and
 * the substitution is logged. Otherwise a FormatValue node is created and added. If its value
 * input is unwired and the input type converts, a constant of the converted type is put on the
 * node's first input and that is logged. An unconvertible type is logged as unsupported and gets
 * no constant.
 */
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Resources;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.VI.SourceModel;
using Primitive = NationalInstruments.Conversion.Classic.Heap.Primitive;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    /// <summary>
    /// This transformer replaces FormatValue primitive with a FormatValue or a FormatIntoString node.
    /// </summary>
    [Export(typeof(IBasicObjectConversionTransformer))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class FormatValuePrimitiveTransformer : SingleTypeConversionTransformer<Primitive>
    {
        /// <inheritdoc />
        protected override bool ShouldTransformOfT(Primitive obj)
        {
            return obj.PrimitiveId == PrimitiveId.FormatValue;
        }

        /// <inheritdoc />
        protected override async Task TransformOfTAsync(Primitive obj, BasicObjectConversionContext context)
        {
            // If formatting a string use FormatIntoString
            if (obj.InputTerminals.First().Controller.Type.GetType() == typeof(StringType))
            {
                // The check above compares exact runtime types, so only StringType itself takes
                // this path, not a type derived from it.
                var formatIntoString = context.VirtualInstrument.CreateNode<FormatIntoString>();
                context.VirtualInstrument.AddNode(formatIntoString, obj.Bounds, obj.Label);

                // Classic inputs 0, 1 and 2 map to the value, format string and initial string
                // terminals found by identifier, and output 0 maps to the output string terminal.
                context.TerminalMapping
                    .CreateTerminalMapping(obj.InputTerminals.ElementAt(0),
                        formatIntoString.InputTerminals.FirstOrDefault(t => t.TerminalIdentifier == "c0t0v"));
                context.TerminalMapping
                    .CreateTerminalMapping(obj.InputTerminals.ElementAt(1),
                        formatIntoString.InputTerminals.FirstOrDefault(t => t.TerminalIdentifier == "formatString"));
                context.TerminalMapping
                    .CreateTerminalMapping(obj.InputTerminals.ElementAt(2),
                        formatIntoString.InputTerminals.FirstOrDefault(t => t.TerminalIdentifier == "initString"));
                context.TerminalMapping
                    .CreateTerminalMapping(obj.OutputTerminals.ElementAt(0),
                        formatIntoString.OutputTerminals.FirstOrDefault(t => t.TerminalIdentifier == "outString"));

                context.ErrorLog.LogMessage(ConversionMessageFactory.FormatValueReplacedByFormatIntoStringForStringInputs());

                // Returning here keeps the FormatValue path from also running for string inputs.
                return;
            }

            var node = context.CreateNodeFromCurrentGenPrimitive(obj.PrimitiveId);

            await HandleFormatValueAsync(obj, node as FormatValue, context);
        }

        private async Task HandleFormatValueAsync(Primitive primitive, FormatValue formatValue, BasicObjectConversionContext context)
        {
            context.AddNode(primitive, formatValue);

            var terminal = primitive.InputTerminals.First();
            // A non-null OwnerSignal means the value input is already connected to a signal, so no
            // constant is added.
            if (terminal.OwnerSignal != null)
            {
                return;
            }

            var type = terminal.Controller.Type;
            var inResult = context.TryConvertType(type);

            // On conversion failure the first error string is logged against this primitive and
            // the node is left without a constant.
            if (!inResult.Success)
            {
                context.ErrorLog.LogMessage(
                    ConversionMessageFactory.TypeOnNodeNotSupported(
                        inResult.FirstErrorString,
                        ClassicNodeResources.FormatValuePrimitive));

                return;
            }

            // The constant of the converted classic type gives the unwired value input a concrete
            // type; the following log message reports that it was added to the recommended
            // terminal.
            await context.CreateAndWireOrDockConstantToTerminalAsync(
                inResult.ConvertedType,
                primitive.Bounds,
                formatValue.InputTerminals.First());

            context.ErrorLog.LogMessage(
                ConversionMessageFactory.DefaultValueConstantAddedToRecommendedTerminal(
                    ClassicNodeResources.Value,
                    ClassicNodeResources.FormatValuePrimitive));
        }
    }
}
