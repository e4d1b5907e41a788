/*
 * Converts primitives whose id has an entry in MappingManager, choosing the result by the kind of
 * mapping target. A file-qualified name becomes a VI method call, and a node name becomes a node
 * whose terminals are mapped by index. A compatibility VI name or path is handed to
 * InlineVIConverter, and any other target kind becomes a placeholder node with a not-supported
 * message. ShouldTransformOfT and TransformOfTAsync run the same lookup.
 */
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.SourceMapping;
using NationalInstruments.Restricted.Conversion.Classic.Converters.VIInlining;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    [Export(typeof(IBasicObjectConversionTransformer))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class MappedPrimitiveTransformer : SingleTypeConversionTransformer<Primitive>
    {
        /// <summary>
        /// Set by MEF composition; ShouldTransformOfT dereferences it, so it must be composed
        /// before use.
        /// </summary>
        [Import]
        public MappingManager MappingManager { get; set; }

        /// <inheritdoc />
        protected override bool ShouldTransformOfT(Primitive obj)
        {
            MappingTarget mapping;
            return MappingManager.TryFindPrimitiveIdMapping(obj.PrimitiveId, out mapping);
        }

        /// <inheritdoc />
        protected override async Task TransformOfTAsync(Primitive obj, BasicObjectConversionContext context)
        {
            MappingTarget mapping;
            // The lookup is repeated, so a direct call without a prior ShouldTransformOfT still
            // ends in a placeholder rather than an error.
            if (MappingManager.TryFindPrimitiveIdMapping(obj.PrimitiveId, out mapping))
            {
                // Only one of these as-casts is expected to succeed, and they are tested in this
                // order: qualified name, node name, then VI name or path.
                var qnTarget = mapping as FileQualifiedNameTarget;
                var nnTarget = mapping as NodeNameTarget;
                var viNameTarget = mapping as CompatibilityVINameTarget;
                var viPathTarget = mapping as CompatibilityVIPathTarget;

                if (qnTarget != null)
                {
                    await ClassicConversionHelpers.AddVIMethodCallFromQualifiedNameTargetAsync(context, obj, qnTarget, "NI.LabVIEW.VI");
                }
                else if (nnTarget != null)
                {
                    ClassicConversionHelpers.AddNodeFromNodeNameTarget(context, obj, nnTarget, new NodeMutationTerminalMapperByIndex(obj, nnTarget.Mutation as NodeMutation));
                }
                else if (viNameTarget != null || viPathTarget != null)
                {
                    var mutation = mapping.Mutation as NodeMutation;
                    // When the mapping has no NodeMutation, null is passed as the terminal mapper.
                    await new InlineVIConverter(obj.PrimitiveId.ToString(), mapping)
                        .TryConvertAsync(context, obj, mutation != null ? new NodeMutationTerminalMapperByIndex(obj, mutation) : null, true);
                }
                else
                {
                    // Placeholders are named with the enum's ToString of the primitive id.
                    obj.ReplaceWithPlaceholderNode(context, obj.PrimitiveId.ToString(), ConversionMessageFactory.NodeNotSupported(obj.PrimitiveId.ToString()));
                }
            }
            else
            {
                obj.ReplaceWithPlaceholderNode(context, obj.PrimitiveId.ToString(), ConversionMessageFactory.NodeNotSupported(obj.PrimitiveId.ToString()));
            }
        }
    }
}
