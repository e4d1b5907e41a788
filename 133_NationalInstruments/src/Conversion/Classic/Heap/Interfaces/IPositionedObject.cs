namespace NationalInstruments.Conversion.Classic.Heap.Interfaces
   {
   /// <summary>
   /// Common interface for arbitrary positioned objects
   /// </summary>
   public interface IPositionedObject : IBasicObject
      {
      #region Properties
      /// <summary>
      /// Gets position and size of object on block diagram.
      /// </summary>
      System.Drawing.Rectangle Bounds { get; }
      #endregion
      }
   }
