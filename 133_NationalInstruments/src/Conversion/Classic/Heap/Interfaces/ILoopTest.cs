namespace NationalInstruments.Conversion.Classic.Heap.Interfaces
   {
   /// <summary>
   /// Interface for loop test
   /// </summary>
   public interface ILoopTest : IPositionedObject
      {
      #region Properties
      /// <summary>
      /// Gets if this test is stop if true (Conditional right terminal)
      /// </summary>
      bool StopIfTrue { get; }

      /// <summary>
      /// Gets the terminal.
      /// </summary>
      Terminal Terminal { get; }

      #endregion
      }
   }
