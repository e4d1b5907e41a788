/*
 * Converts absolute-value primitives whose fixed-point output has a shorter word length and no
 * overflow status compared with the input, at the top level or inside array elements or cluster
 * fields. ShouldTransformOfT picks only primitives with a wired input and such a mismatch, found
 * by the private helpers. TransformOfTAsync then builds a replacement node. When the output is
 * itself fixed point, a ToFixedPoint node is chained after it, and the original terminals are
 * remapped so that outside wires reach the new pair. In every other case the replacement is added
 * alone and a message is logged.
 */
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Core;
using VI = NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    [Export(typeof(IBasicObjectConversionTransformer))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class AbsoluteValueTransformer : SingleTypeConversionTransformer<Primitive>
    {
        protected override bool ShouldTransformOfT(Primitive obj)
        {
            // Both conditions must hold, so absolute-value nodes without a fixed-point mismatch
            // are left to other transformers.
            return obj.PrimitiveId == PrimitiveId.AbsoluteValue && IsToFixedPointNeeded(obj);
        }

        protected override Task TransformOfTAsync(Primitive obj, BasicObjectConversionContext context)
        {
            var absoluteValue = ClassicConversionHelpers.CreateNodeFromCurrentGenPrimitive(context, obj.PrimitiveId);

            // Only a plain fixed-point output gets the extra conversion node; arrays or clusters
            // that hold a mismatch fall to the else branch.
            if (obj.OutputTerminals.ElementAt(0).Controller.Type.IsFixedPointType())
            {
                context.VirtualInstrument.AddNode(absoluteValue, obj.Bounds);

                // The original input maps to the new absolute-value node, so the upstream wire
                // lands there instead of on the conversion node.
                context.TerminalMapping.CreateTerminalMapping(obj.InputTerminals.ElementAt(0), absoluteValue.InputTerminals.ElementAt(0));

                var convertToFixedPoint = global::NationalInstruments.VI.SourceModel.ToFixedPoint.Create(NationalInstruments.SourceModel.ElementCreateInfo.ForNew);

                // The original primitive's overridable parameters are carried over to the
                // conversion node, with the host and error log passed along.
                OverridableParameterConverter.Convert(obj, convertToFixedPoint, context.Host, context.ErrorLog);

                context.VirtualInstrument.AddNode(convertToFixedPoint, obj.Bounds);

                context.VirtualInstrument.WireTerminals(absoluteValue.OutputTerminals.ElementAt(0), convertToFixedPoint.InputTerminals.ElementAt(0).ToEnumerable());

                // The original output is mapped to the conversion node's output, so downstream
                // sinks receive the narrowed fixed-point value.
                context.TerminalMapping.CreateTerminalMapping(obj.OutputTerminals.ElementAt(0), convertToFixedPoint.OutputTerminals.ElementAt(0));
            }
            else
            {
                // Without a place to insert a conversion, the node stands in for the original
                // directly, and the log records that the mismatch was not coerced.
                context.AddNode(obj, absoluteValue);
                context.ErrorLog.LogMessage(ConversionMessageFactory.FixedPointTypeMismatchNotCoerced());
            }

            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Returns true only for a fixed-point output with no overflow status whose word length is
        /// below the input's; for example, 16-bit output from 32-bit input gives true, and 32-bit
        /// output from 16-bit input gives false.
        /// </summary>
        private bool IsFixedPointOutputWordLengthLessThanInputWordLength(BaseType outputType, BaseType inputType)
        {
            if (outputType.IsFixedPointType())
            {
                var coercedOutputType = (FixedPointType)outputType.GetElementTypeIfArray();
                var originalInputType = (FixedPointType)inputType.GetElementTypeIfArray();

                return !coercedOutputType.HasOverflowStatus && coercedOutputType.WordLength < originalInputType.WordLength;
            }

            return false;
        }

        private bool IsToFixedPointNeeded(Primitive absoluteValue)
        {
            // With an unwired input there is nothing to coerce, so no transform is requested.
            if (absoluteValue.InputTerminals.ElementAt(0).OwnerSignal == null)
            {
                return false;
            }

            return HasFixedPointMismatch(absoluteValue.OutputTerminals.ElementAt(0).Controller.Type, absoluteValue.InputTerminals.ElementAt(0).Controller.Type);
        }

        /// <summary>
        /// Recurses through the type structure: arrays compare their element types, and clusters
        /// compare fields paired by position.
        /// </summary>
        private bool HasFixedPointMismatch(BaseType outputType, BaseType inputType)
        {
            if (outputType is ArrayType)
            {
                return HasFixedPointMismatch(outputType.GetElementTypeIfArray(), inputType.GetElementTypeIfArray());
            }
            if (outputType is ClusterType)
            {
                var coercedClusterType = (ClusterType)outputType;
                var originalClusterType = (ClusterType)inputType;

                var hadMismatchWithSubelement = false;
                for (int i = 0; i < coercedClusterType.Elements.Count; i++)
                {
                    // The |= visits every field and yields true if any single field mismatches.
                    hadMismatchWithSubelement |= HasFixedPointMismatch(coercedClusterType.Elements.ElementAt(i), originalClusterType.Elements.ElementAt(i));
                }
                return hadMismatchWithSubelement;
            }
            return IsFixedPointOutputWordLengthLessThanInputWordLength(outputType, inputType);
        }
    }
}
