namespace NationalInstruments.Conversion.Classic.Heap.Interfaces
   {
   /// <summary>
   /// Interface for Growable nodes
   /// </summary>
   public interface IGrowableNode : INode
      {
      #region Properties

      /// <summary>
      /// Gets the initial number of chunk parameters on the node.
      /// </summary>
      int ChunkCount { get; }
      #endregion
      }
   }
