/*
 * Handles the Max & Min primitive only when its first input is an array of analog waveforms. For
 * such a primitive it creates a MaxAndMin node in its place and logs that an array of waveforms is
 * not supported on that node. For every other primitive ShouldTransformOfT returns false.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Resources;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Core;
using NationalInstruments.VI.SourceModel;
using Primitive = NationalInstruments.Conversion.Classic.Heap.Primitive;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    /// <summary>
    /// Creates a Max And Min node if applicable when converting a Primitive.
    /// </summary>
    [Export(typeof(IBasicObjectConversionTransformer))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class MaxAndMinPrimitiveTransformer : SingleTypeConversionTransformer<Primitive>
    {
        /// <inheritdoc />
        protected override bool ShouldTransformOfT(Primitive obj)
        {
            // ElementAt(0) throws if the primitive has no input terminals. The && short-circuits,
            // so the ArrayType cast runs only after the is check succeeds.
            return obj.PrimitiveId == PrimitiveId.MaxAndMin && obj.InputTerminals.ElementAt(0).Controller.Type is ArrayType &&
                ((ArrayType)obj.InputTerminals.ElementAt(0).Controller.Type).ElementType.IsAnalogWaveform();
        }

        /// <inheritdoc />
        protected override Task TransformOfTAsync(Primitive obj, BasicObjectConversionContext context)
        {
            string name = null;
            // The node is created empty and ClassicConversionHelpers.AddNode puts it in place of
            // the primitive; nothing is awaited, so a completed task is returned.
            var node = context.VirtualInstrument.CreateNode<MaxAndMin>();
            name = ClassicNodeResources.MaxAndMin;
            ClassicConversionHelpers.AddNode(context, obj, node);
            context.ErrorLog.LogMessage(ConversionMessageFactory.TypeOnNodeNotSupported(ClassicNodeResources.ArrayOfWaveforms, name));
            return AsyncHelpers.CompletedTask;
        }
    }
}
