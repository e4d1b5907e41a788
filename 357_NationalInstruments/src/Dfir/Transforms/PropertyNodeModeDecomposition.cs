using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;

namespace NationalInstruments.Dfir.Transforms
{
   /// <summary>
   /// Splits PropertyNodes that have both read and write terminals into two or more PropertyNodes. 
   /// </summary>
   public sealed class PropertyNodeModeDecomposition : IDfirTransform
   {
      /// <summary>
      /// Replaces all <see cref="PropertyNode"/>s that are both Read and Write with a PropertyNode that only either Reads or Writes.
      /// </summary>
      /// <param name="dfirRoot">The root of the current diagram.</param>
      /// <param name="cancellationToken">Cancellation token.</param>
      public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
      {
         // The array is taken before any split so that nodes created by the loop are not
         // revisited.
         var propertyNodes = dfirRoot.BlockDiagram.GetAllNodes().OfType<PropertyNode>()
             .Where(propertyNode => propertyNode.Action == DataTypes.NIFieldAccessPolicies.Both)
             .ToArray();

         foreach (var node in propertyNodes)
         {
            if (cancellationToken.IsCancellationRequested)
            {
               CompileCanceledException.ThrowIt();
            }
            // A read-write node needs at least one read and one write item, so there must be two
            // items.
            Log.Assert(3098745533u,
                node.PropertyItems.Count >= 2,
                "Property node is marked as ReadWrite despite not having at least two property items.");

            // A new chunk starts at each direction change, so runs of reads and writes stay
            // grouped in order.
            PropertyNodeDecompositionHelper.SplitPropertyNode(
                node,
                (first, second) => first.Terminal.Direction != second.Terminal.Direction);
         }
      }
   }
}
