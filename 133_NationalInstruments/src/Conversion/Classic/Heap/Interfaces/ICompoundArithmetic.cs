using System.Collections.Generic;

namespace NationalInstruments.Conversion.Classic.Heap.Interfaces
   {
   /// <summary>
   /// Interface for compound arithmetic contributors
   /// </summary>
   public interface ICompoundArithmetic : IGrowableNode
      {
      #region Properties
      /// <summary>
      /// Gets arithmetic mode
      /// </summary>
      CompoundArithmeticMode Mode { get; }

      /// <summary>
      /// Gets the sequence of boolean flag that indicates if a given input is inverted or not.
      /// </summary>
      IEnumerable<bool> InvertedInputs { get; }

      /// <summary>
      /// Gets if the output of node is inverted.
      /// </summary>
      bool InvertedOutput { get; }
      #endregion
      }
   }
