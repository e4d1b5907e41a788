/*
 * Handles increment and decrement primitives only when both their first input and first output
 * carry timestamp types. It creates an Increment or Decrement node in place of the primitive and
 * logs that the timestamp type is not supported on that node; no type conversion is done.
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
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using Primitive = NationalInstruments.Conversion.Classic.Heap.Primitive;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    [Export(typeof(IBasicObjectConversionTransformer)), PartCreationPolicy(CreationPolicy.Shared)]
    public class IncrementNodeTransformer : SingleTypeConversionTransformer<Primitive>
    {
        /// <summary>
        /// Both the id and the timestamp types must match; only terminal 0 on each side is tested.
        /// </summary>
        protected override bool ShouldTransformOfT(Primitive obj) =>
            (obj.PrimitiveId == PrimitiveId.Increment || obj.PrimitiveId == PrimitiveId.Decrement) &&
            obj.InputTerminals.ElementAt(0).Controller.Type is TimestampType && obj.OutputTerminals.ElementAt(0).Controller.Type is TimestampType;

        protected override Task TransformOfTAsync(Primitive obj, BasicObjectConversionContext context)
        {
            string nodeName = null;
            NationalInstruments.SourceModel.Node node = null;
            // No default case is needed because ShouldTransformOfT admits only these two ids;
            // nodeName feeds the message logged below.
            switch (obj.PrimitiveId)
            {
                case PrimitiveId.Increment:
                    node = context.VirtualInstrument.CreateNode<Increment>();
                    nodeName = ClassicNodeResources.Increment;
                    break;

                case PrimitiveId.Decrement:
                    node = context.VirtualInstrument.CreateNode<Decrement>();
                    nodeName = ClassicNodeResources.Decrement;
                    break;
            }

            ClassicConversionHelpers.AddNode(context, obj, node);
            // Logged after the node is added, naming the timestamp type and the created node.
            context.ErrorLog.LogMessage(ConversionMessageFactory.TypeOnNodeNotSupported(ClassicNodeResources.Timestamp, nodeName));

            return NationalInstruments.Core.AsyncHelpers.CompletedTask;
        }
    }
}
