/*
 * Converts classic Read from Text File and Write to Text File primitives by creating the matching
 * node, copying options from bits of the primitive's Flags, and then handing the configured node
 * to ClassicConversionHelpers.AddNode.
 */
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Resources;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using Node = NationalInstruments.SourceModel.Node;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    /// <summary>
    /// Transforms Read from Text and Write to text
    /// </summary>
    [Export(typeof(IBasicObjectConversionTransformer))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    class ReadWriteTextFileTransformer : SingleTypeConversionTransformer<NationalInstruments.Conversion.Classic.Heap.Primitive>
    {
        /// <inheritdoc/>
        protected override bool ShouldTransformOfT(NationalInstruments.Conversion.Classic.Heap.Primitive obj)
        {
            return obj.PrimitiveId == PrimitiveId.ReadFromTextFile || obj.PrimitiveId == PrimitiveId.WriteToTextFile;
        }

        /// <inheritdoc/>
        protected override Task TransformOfTAsync(NationalInstruments.Conversion.Classic.Heap.Primitive obj, BasicObjectConversionContext context)
        {
            Node node = ClassicConversionHelpers.CreateNodeFromCurrentGenPrimitive(context, obj.PrimitiveId);
            if (obj.PrimitiveId == PrimitiveId.ReadFromTextFile)
            {
                var rtf = (ReadFromTextFile)node;
                // ReadLines is on when the DeferUpdates bit is set in Flags; the cast throws
                // InvalidCastException if the created node is not a ReadFromTextFile.
                rtf.ReadLines = (obj.Flags & BasicObjectFlag.DeferUpdates) != 0;
                // Both primitives take ConvertEndOfLine from the same
                // ClusterAutoArrangeVerticalMask test, which is true if any bit of that mask is
                // set.
                rtf.ConvertEndOfLine = (obj.Flags & BasicObjectFlag.ClusterAutoArrangeVerticalMask) != 0;
            }
            if (obj.PrimitiveId == PrimitiveId.WriteToTextFile)
            {
                var wtf = (WriteToTextFile)node;
                wtf.ConvertEndOfLine = (obj.Flags & BasicObjectFlag.ClusterAutoArrangeVerticalMask) != 0;
            }
            // Options are set before the node is added, and both primitive ids share this single
            // add path.
            ClassicConversionHelpers.AddNode(context, obj, node);
            return AsyncHelpers.CompletedTask;
        }
    }
}
