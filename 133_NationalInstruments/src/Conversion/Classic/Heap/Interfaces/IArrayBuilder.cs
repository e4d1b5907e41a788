using System;

namespace NationalInstruments.Conversion.Classic.Heap.Interfaces
   {
   /// <summary>
   /// Interface for Array creation or concatenation node (Build Nd Array) or (Build Array)
   /// </summary>
   public interface IArrayBuilder : IGrowableNode
      {
      /// <summary>
      /// Gets if array should be built by concatenation instead of creation
      /// </summary>
      bool ConcatenateInputs { get; }
      }
   }
