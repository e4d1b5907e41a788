namespace NationalInstruments.Conversion.Classic.Heap.Interfaces
   {
   /// <summary>
   /// Interface for Loop Maximum
   /// </summary>
   public interface ILoopMax
      {
      #region Properties
      /// <summary>
      /// Gets terminal on the outside of the structure.
      /// </summary>
      Terminal OuterTerminal { get; }

      /// <summary>
      /// Gets terminal inside of the structure.
      /// </summary>
      Terminal InnerTerminal { get; }
      #endregion
      }
   }
