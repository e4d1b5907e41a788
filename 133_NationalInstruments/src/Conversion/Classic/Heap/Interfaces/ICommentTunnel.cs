namespace NationalInstruments.Conversion.Classic.Heap.Interfaces
   {
   /// <summary>
   /// Interface for a comment tunnel
   /// </summary>
   public interface ICommentTunnel : ITunnel
      {
      /// <summary>
      /// Gets if the default value (false) should be used when all wires on the case selector output are disconnected.
      /// </summary>
      bool UseDefaultIfUnwired { get; }
      }
   }
