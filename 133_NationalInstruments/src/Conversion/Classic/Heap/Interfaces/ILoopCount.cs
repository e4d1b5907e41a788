namespace NationalInstruments.Conversion.Classic.Heap.Interfaces
   {
   /// <summary>
   /// Interface for a Loop count
   /// </summary>
   public interface ILoopCount : IPositionedObject
      {
      /// <summary>
      /// Gets the loop count input terminal
      /// </summary>
      Terminal Terminal { get; }
      }
   }
