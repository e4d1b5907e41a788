using System;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Restricted.MultirateDiagram.Base.ViewModel;
using NationalInstruments.Restricted.MultirateDiagram.VirtualCanvas;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Schedule.ViewModel
{
   /// <summary>
   /// Layout and label of one schedule column. The virtualizing canvas asks for its visual only
   /// while the column is on screen.
   /// </summary>
   public class ColumnViewModel : ViewModelBase, IVirtualChild
   {
      private int _columnIndex;
      private Rect _columnBounds;
      private ColumnView _visual;

      /// <summary>
      /// Width and height must not be negative, or the Rect constructor throws ArgumentException.
      /// </summary>
      public ColumnViewModel(int columnIndex, double xLocation, double yLocation, double width, double height)
      {
         _columnBounds = new Rect(xLocation, yLocation, width, height);
         _columnIndex = columnIndex;
      }


      /// <summary>
      /// The index of this column
      /// </summary>
      public int ColumnIndex
      {
         get { return _columnIndex; }
         set
         {
            // ColumnIndexString is derived from the index, so it is announced as changed too.
            _columnIndex = value;
            OnPropertyChanged("ColumnIndex");
            OnPropertyChanged("ColumnIndexString");
         }
      }

      /// <summary>
      /// The index of this column as string
      /// </summary>
      public string ColumnIndexString
      {
         // Invariant culture keeps the text independent of the user's locale settings.
         get { return _columnIndex.ToString(CultureInfo.InvariantCulture); }
      }

      /// <summary>
      /// The width of the column
      /// </summary>
      public double ColumnWidth
      {
         get { return _columnBounds.Width; }
         set
         {
            // Rect is a struct. Assigning through the field changes the stored bounds in place,
            // which assigning through a property could not do. A negative width throws
            // ArgumentException.
            _columnBounds.Width = value;
            OnPropertyChanged("ColumnWidth");
         }
      }

      /// <summary>
      /// The height of the column
      /// </summary>
      public double ColumnHeight
      {
         get { return _columnBounds.Height; }
         set
         {
            _columnBounds.Height = value;
            OnPropertyChanged("ColumnHeight");
         }
      }

      /// <summary>
      /// The x-location of this column
      /// </summary>
      public double ColumnXPosition
      {
         get { return _columnBounds.X; }
         set
         {
            _columnBounds.X = value;
            OnPropertyChanged("ColumnXPosition");
         }
      }

      /// <summary>
      /// The y-location of this column
      /// </summary>
      public double ColumnYPosition
      {
         get { return _columnBounds.Y; }
         set
         {
            _columnBounds.Y = value;
            OnPropertyChanged("ColumnYPosition");
         }
      }

      #region IVirtualChild Members

      /// <summary>
      /// The Bounds of the VirtualChild
      /// </summary>
      public Rect Bounds
      {
         // Returns a copy of the struct, so callers cannot change the column's bounds through it.
         get { return _columnBounds; }
      }

      /// <summary>
      /// Notify that the bounds changed.
      /// </summary>
      public event EventHandler BoundsChanged;

      /// <summary>
      /// The Visual for this VirtualChild
      /// </summary>
      public UIElement Visual
      {
         get { return _visual; }
      }

      /// <summary>
      /// Create visual for come child attached to this vo
      /// </summary>
      public UIElement CreateVisual(NationalInstruments.Design.VirtualCanvas parent)
      {
         // Builds the view once and reuses it until DisposeVisual is called. The parent argument
         // is not used.
         return _visual ?? (_visual = new ColumnView {DataContext = this});
      }

      /// <summary>
      /// Dispose of Visual object bound to this VirtualChild
      /// </summary>
      public void DisposeVisual()
      {
         // Only drops the reference, so the next CreateVisual builds a fresh view.
         _visual = null;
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
   }
}
