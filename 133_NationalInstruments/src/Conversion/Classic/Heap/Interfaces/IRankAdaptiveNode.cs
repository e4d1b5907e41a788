namespace NationalInstruments.Conversion.Classic.Heap.Interfaces
   {
   /// <summary>
   /// Interface for a rank adaptive node
   /// </summary>
   public interface IRankAdaptiveNode : INode
      {
      #region Properties
      /// <summary>
      /// Gets the max rank for this node (rank of inputs or outputs).
      /// </summary>
      int Rank { get; }
      #endregion
      }
   }
