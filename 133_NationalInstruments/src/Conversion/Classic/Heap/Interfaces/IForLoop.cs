namespace NationalInstruments.Conversion.Classic.Heap.Interfaces
{
   /// <summary>
   /// Interface for a For Loop
   /// </summary>
   public interface IForLoop : ILoop
   {
      #region Properties
      /// <summary>
      /// Gets the limit of the for loop
      /// </summary>
      ILoopMax Limit { get; }
      #endregion
   }
}
