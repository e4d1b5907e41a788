/*
 * Converts a merge-signal object into a new BuildArray node. The node is first switched to
 * concatenating inputs, then laid out from this object as a growable node, and finally added to
 * the instrument. All of this runs synchronously and a completed task is returned.
 */
using System.Diagnostics.Contracts;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Core;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Conversion.Classic.Heap
{
    [ClassID(ClassID.MergeSignal)]
    public class MergeSignal : ArrayBuilder
    {
        internal override Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            var buildArrayNode = context.VirtualInstrument.CreateNode<BuildArray>();
            context.DiagramBuilder.SetArrayBuilderConcatenateInputs(buildArrayNode, true); // true for concatenating mode
            
            // do the layout and such
            ClassicConversionHelpers.ConvertGrowableNode(context, this, buildArrayNode);

            // and add the node to the instrument
            ClassicConversionHelpers.AddNode(context, this, buildArrayNode);
            return AsyncHelpers.CompletedTask;
        }
    }
}
