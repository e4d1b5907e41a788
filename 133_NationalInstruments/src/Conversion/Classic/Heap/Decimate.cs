using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// This is a grow node that converts to a DecimateArray converted grow node.
    /// </summary>
    [ClassID(ClassID.Decimate)]
    public class Decimate : GrowNode
    {
        internal override Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            // The legacy grow layout is copied onto the new node before it is added, so the node
            // enters the diagram already holding its converted shape.
            var convertedNode = context.VirtualInstrument.CreateNode<DecimateArray>();
            ClassicConversionHelpers.ConvertGrowableNode(context, this, convertedNode);
            ClassicConversionHelpers.AddNode(context, this, convertedNode);
            return Core.AsyncHelpers.CompletedTask;
        }
    }
}
