namespace NationalInstruments.Conversion.Classic.Heap.Interfaces
   {
   /// <summary>
   /// Heap Interface for Shift register and feed forward nodes
   /// </summary>
   public interface IShiftRegister
      {
      #region Properties

      /// <summary>
      /// Gets the number of iterations to hold on container.
      /// </summary>
      int Top { get; }

      /// <summary>
      /// Gets the index of iteration to retrieve
      /// </summary>
      int HistorySize { get; }

      /// <summary>
      /// Gets the terminal on the right side of the loop
      /// </summary>
      Terminal RightInnerTerminal { get; }

      /// <summary>
      /// Gets the terminal on the right outside of the loop
      /// </summary>
      Terminal RightOuterTerminal { get; }

      /// <summary>
      /// Gets a left terminal with the given index
      /// </summary>
      /// <param name="index">0 indexed number representing virtual age </param>
      Terminal GetLeftInnerTerminal(int index);

      /// <summary>
      /// Gets a left terminal with the given index
      /// </summary>
      /// <param name="index">0 indexed number representing virtual age </param>
      Terminal GetLeftOuterTerminal(int index);
      #endregion
      }
   }
