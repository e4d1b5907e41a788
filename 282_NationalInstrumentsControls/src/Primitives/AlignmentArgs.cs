/*
 * Holds the fixed inputs for aligning an item: X and Y offsets, a reference point, the bounds of
 * the surrounding context and the item's size. The values are set once at construction. Change
 * makes an adjusted copy instead of changing the instance, so one instance can be shared across
 * alignment steps.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Controls.Primitives
{
   public sealed class AlignmentArgs
   {
      #region Construction ////////////////////////////////////////////////////

      public AlignmentArgs(Double xOffset, Double yOffset, Point referencePoint, Rect contextBounds, Size itemSize)
      {
         XOffset = xOffset;
         YOffset = yOffset;
         ReferencePoint = referencePoint;
         ContextBounds = contextBounds;
         // An empty WPF Size has negative-infinity dimensions. It is replaced by a zero size so
         // that later size arithmetic stays finite.
         ItemSize = itemSize.IsEmpty ? new Size() : itemSize;
      }

      #endregion Construction /////////////////////////////////////////////////

      #region Data Members ////////////////////////////////////////////////////

      public Double XOffset { get; }
      public Double YOffset { get; }
      public Point ReferencePoint { get; }
      public Rect ContextBounds { get; }
      public Size ItemSize { get; }
      #endregion Data Members /////////////////////////////////////////////////

      #region Interface ///////////////////////////////////////////////////////

      /// <summary>
      /// Each argument left null keeps the current value. For example, Change(xOffset: 5) returns a
      /// copy that differs only in XOffset.
      /// </summary>
      internal AlignmentArgs Change(Double? xOffset = null, Double? yOffset = null, Point? referencePoint = null, Rect? contextBounds = null, Size? itemSize = null)
      {
         return new AlignmentArgs(xOffset ?? XOffset,
                                  yOffset ?? YOffset,
                                  referencePoint ?? ReferencePoint,
                                  contextBounds ?? ContextBounds,
                                  itemSize ?? ItemSize);
      }

      #endregion Interface ////////////////////////////////////////////////////
   }
}
