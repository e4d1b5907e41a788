namespace NationalInstruments.Conversion.Classic.Heap.Interfaces
   {
   /// <summary>
   /// Interface for a input contributor on the border of Select case
   /// </summary>
   public interface ISelectTunnel : ITunnel
      {
      /// <summary>
      /// Gets if the default value (false) should be used when all wires on the case selector output are disconnected.
      /// </summary>
      bool UseDefaultIfUnwired { get; }
      }
   }
