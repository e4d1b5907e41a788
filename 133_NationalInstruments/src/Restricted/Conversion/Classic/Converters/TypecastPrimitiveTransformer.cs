/*
 * Converts the Type Cast primitive into a node built from the same primitive id. It first logs a
 * message if any ClusterAutoSizeVerticalMask flag bit is set, then carries on. If the primitive's
 * second input has no signal, an empty string literal is created and wired to the new node's
 * second input, and a message says the default type changed.
 */
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Resources;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    [Export(typeof(IBasicObjectConversionTransformer))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class TypecastPrimitiveTransformer : SingleTypeConversionTransformer<Primitive>
    {
        /// <inheritdoc />
        protected override bool ShouldTransformOfT(Primitive obj)
        {
            return obj.PrimitiveId == PrimitiveId.TypeCast;
        }

        /// <inheritdoc />
        protected override async Task TransformOfTAsync(Primitive obj, BasicObjectConversionContext context)
        {
            // Any bit of the mask being set triggers the message; conversion is not stopped.
            if ((obj.Flags & BasicObjectFlag.ClusterAutoSizeVerticalMask) != default(BasicObjectFlag))
            {
                context.ErrorLog.LogMessage(ConversionMessageFactory.Convert4XDataOptionNotSupported());
            }

            var newPrimitive = ClassicConversionHelpers.CreateNodeFromCurrentGenPrimitive(context, obj.PrimitiveId);
            ClassicConversionHelpers.AddNode(context, obj, newPrimitive);

            //Default the secondary input if not wired
            if (obj.InputTerminals.ElementAt(1).OwnerSignal == null)
            {
                // ElementAt(1) above throws if the primitive has fewer than two inputs; the String
                // literal with an empty value supplies the string type the message refers to.
                var literal = await context.VirtualInstrument.CreateLiteralAsync(SolvaNia.String, string.Empty);
                context.VirtualInstrument.CurrentDiagram.AddNode(literal);
                WiringHelpers.WireBetween(
                    literal.OutputTerminal,
                    ((IWiringEnd)newPrimitive.InputTerminals.ElementAt(1)).ToEnumerable());
                // Docking runs after the wire exists, in its own transaction.
                LiteralHelpers.DockConstantTransacted(literal);

                context.ErrorLog.LogMessage(ConversionMessageFactory.TypecastDefaultTypeChanged());
            }
        }
    }
}
