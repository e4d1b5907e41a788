
namespace NationalInstruments.Conversion.Classic.Heap.Interfaces
{
   /// <summary>
   /// Interface for comparison nodes or polymorphic comparison nodes
   /// </summary>
   public interface IComparisonNode : INode, ISizedNode
      {
      /// <summary>
      /// Gets if comparision are done over full aggregates or result is auto-indexed.
      /// </summary>
      bool CompareAggregates { get; }
      }
}
