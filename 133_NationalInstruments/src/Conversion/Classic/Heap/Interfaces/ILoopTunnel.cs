namespace NationalInstruments.Conversion.Classic.Heap.Interfaces
   {
   /// <summary>
   /// Interface for a loop tunnel
   /// </summary>
   public interface ILoopTunnel : ITunnel
      {
      #region Properties
      /// <summary>
      /// Gets if the tunnel is auto-indexing (as for source of iterations or conditional terminals).
      /// </summary>
      bool IsAutoIndexing { get; }

      /// <summary>
      /// Gets if the tunnel is for conditional terminals
      /// </summary>
      bool IsBoolean { get; }

      /// <summary>
      /// Gets a contributor must to perform an explicit build array or concatenation if necessary. 
      /// </summary>
      bool IsConcatenating { get; }
      #endregion
      }
   }
