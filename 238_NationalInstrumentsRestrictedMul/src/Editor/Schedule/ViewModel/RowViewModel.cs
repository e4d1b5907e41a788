using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using NationalInstruments.Restricted.MultirateDiagram.Base.ViewModel;
using NationalInstruments.Restricted.MultirateDiagram.VirtualCanvas;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Schedule.ViewModel
{
   /// <summary>
   /// Background band of one schedule row: a filled rectangle with thin separator lines above and
   /// below.
   /// </summary>
   public class RowViewModel : ViewModelBase, IVirtualChild
   {
      #region IVirtualChild Members

      /// <summary>
      /// The Bounds of the VirtualChild
      /// </summary>
      public Rect Bounds { get; private set; }

      /// <summary>
      /// Notify that the bounds changed.
      /// </summary>
      public event EventHandler BoundsChanged;

      /// <summary>
      /// The Visual for this VirtualChild
      /// </summary>
      public UIElement Visual { get; private set; }

      /// <summary>
      /// Create visual for a virtual child attached to this virtual child
      /// </summary>
      /// <param name="parent">owner of the virtual child for which we are creating the visual</param>
      public UIElement CreateVisual(NationalInstruments.Design.VirtualCanvas parent)
      {
         // Only one visual is created. The View depends on this behavior.
         // Create visual if we have not yet.
         if (Visual == null)
         {
            //light blue color for combined row
            var color = Color.FromArgb(255, 235, 240, 245);

            // Sized from Bounds only once. Bounds is set only in the constructor, so this size
            // stays valid for the life of the object.
            var rectangle = new Rectangle
                            {
                               Width = Bounds.Width,
                               Height = Bounds.Height,
                               Fill = new SolidColorBrush(color),
                            };

            // Separator lines are 1 unit thick on the top and bottom, with none on the sides.
            var separatorColor = Color.FromRgb(211, 215, 217);
            // Container that holds the rows that are combined
            Visual = new Border()
            {
               BorderBrush = new SolidColorBrush(separatorColor),
               BorderThickness = new Thickness(0, 1, 0, 1),
               Child = rectangle
            };
         }

         return Visual;
      }

      /// <summary>
      /// Dispose of the visual bound to this virtual child.
      /// </summary>
      public void DisposeVisual()
      {
         // The next CreateVisual builds a new border and rectangle.
         Visual = null;
      }

      /// <summary>
      /// Performs the work of notifying that the bounds changed.
      /// </summary>
      protected virtual void OnBoundsChanged()
      {
         if (BoundsChanged != null)
         {
            BoundsChanged(this, EventArgs.Empty);
         }
      }

      #endregion

      public RowViewModel(int rowIndex, double scheduleWidth, double rowHeight, double extraRowHeight)
      {
         // The origin for rows in Schedule coordinates should be at the top of the row
         RowIndex = rowIndex;

         // Rows stack downward below an offset. For example, rowHeight 20, rowIndex 3 and
         // extraRowHeight 10 give a row spanning y 70 to 90 across the full schedule width.
         // Negative sizes throw ArgumentException.
         Bounds = new Rect(0, rowHeight * rowIndex + extraRowHeight, scheduleWidth, rowHeight);
      }

      /// <summary>
      /// Changing RowIndex later does not move Bounds.
      /// </summary>
      public int RowIndex { get; set; }
   }
}
