/*
 * Converts a classic concatenate node into a ConcatenateStrings node by creating it, running the
 * shared growable-node conversion on it and adding it to the diagram. All the work is synchronous,
 * so an already completed task is returned.
 */
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Conversion.Classic.Heap
{
   /// <summary>
   /// This class represents the LabVIEW 'dio:ConcatClass' class.
   /// </summary>
   [ClassID(ClassID.Concat)]
   public class Concat : GrowNode
   {
      /// <inheritdoc />
      internal override Task DoPostTraversalAsync(BasicObjectConversionContext context)
      {
         var concatNode = context.VirtualInstrument.CreateNode<ConcatenateStrings>();
         ClassicConversionHelpers.ConvertGrowableNode(context, this, concatNode);
         ClassicConversionHelpers.AddNode(context, this, concatNode);
         return Core.AsyncHelpers.CompletedTask;
      }
   }
}
