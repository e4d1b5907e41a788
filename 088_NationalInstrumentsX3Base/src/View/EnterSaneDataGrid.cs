/*
 * A DataGrid that draws its own vertical column lines and an alternating row background from named
 * parts of its template, and raises its own row click, row double-click and Enter key events. On
 * the first Loaded it finds the line grid, the vertical scrollbar and the background panel, builds
 * one line per column gap and subscribes to LayoutUpdated. Each layout pass then places the lines
 * at the right edges of visible columns. Only while the vertical scrollbar is hidden does it also
 * size the striped background to fill the height.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using NationalInstruments.Core;
using NationalInstruments.X3.Shared;

namespace NationalInstruments.X3.Base.View
{
   public class EnterSaneDataGrid : DataGrid
   {
      /// <summary>
      /// Template parts found once in the first Loaded handler; the layout handler dereferences
      /// them, so it is subscribed only after they are set.
      /// </summary>
      Grid _columnGridLinesGrid;
      ScrollBar _verticalScrollbar;
      StackPanel _alternatingRowBackgroundStackPanel;
      /// <summary>
      /// Fill for even-indexed background stripes; odd-indexed stripes are white.
      /// </summary>
      SolidColorBrush _greyBrush = new SolidColorBrush(new Color() { A = 255, R = 237, G = 237, B = 237 });
      /// <summary>
      /// Stripe margin; its top and bottom are added to AlternatingRowHeight to get the stride of
      /// each stripe.
      /// </summary>
      Thickness _rowMargin = new Thickness(1, 1, 1, 0);

      /// <summary>
      /// The color of the vertical grid lines between columns.
      /// </summary>
      public Brush GridLineColor { get; set; }

      /// <summary>
      /// The height of each row of the alternating row background.
      /// </summary>
      public double AlternatingRowHeight { get; set; }

      public EnterSaneDataGrid()
      {
         // The handler removes itself on first run, so later Loaded events don't repeat the setup.
         Loaded += EnterSaneDataGrid_FirstLoaded;
         MouseLeftButtonUp += EnterSaneDataGrid_MouseLeftButtonUp;
      }

      /// <summary>
      /// Fires when a row is single-clicked.
      /// </summary>
      public event System.EventHandler<RowItemEventArgs> LeftMouseButtonClickedRow;

      /// <summary>
      /// Fires when a row is double-clicked on.
      /// </summary>
      public event System.EventHandler<RowItemEventArgs> LeftMouseButtonDoubleClickedRow;

      /// <summary>
      /// Row container and tick-count time of the last click, used to pair two releases into a
      /// double click.
      /// </summary>
      object _lastClickedRow = null;
      System.TimeSpan _lastClickedTime;
      void EnterSaneDataGrid_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
      {
         // Walks up from the element actually clicked to its row; clicks on headers or empty space
         // find no row and raise nothing.
         DataGridRow row = VisualTreeWalker.FindAncestorOfType<DataGridRow>(e.OriginalSource as DependencyObject);
         if (row != null)
         {
            // Every release on a row raises a single click, including the second release of a
            // double click.
            RaiseLeftMouseButtonClickedRowEvent(row.DataContext);
            System.TimeSpan currentTime = new System.TimeSpan(System.Environment.TickCount);
            // The same row again within the threshold counts as a double click, and tracking is
            // then cleared so a third click starts a new pair.
            if ((_lastClickedRow == row) && (currentTime.Subtract(_lastClickedTime) < new System.TimeSpan(500)))
            {
               _lastClickedRow = null;
               _lastClickedTime = new System.TimeSpan();
               RaiseLeftMouseButtonDoubleClickedRowEvent(row.DataContext);
            }
            else
            {
               _lastClickedRow = row;
               _lastClickedTime = currentTime; ;
            }
         }
      }

      private void RaiseLeftMouseButtonClickedRowEvent(object rowItem)
      {
         if (LeftMouseButtonClickedRow != null)
         {
            LeftMouseButtonClickedRow(this, new RowItemEventArgs(rowItem));
         }
      }

      private void RaiseLeftMouseButtonDoubleClickedRowEvent(object rowItem)
      {
         if (LeftMouseButtonDoubleClickedRow != null)
         {
            LeftMouseButtonDoubleClickedRow(this, new RowItemEventArgs(rowItem));
         }
      }

      void EnterSaneDataGrid_FirstLoaded(object sender, RoutedEventArgs e)
      {
         Loaded -= EnterSaneDataGrid_FirstLoaded;
         // Single throws unless the template holds exactly one element with that name, so the
         // scrollbar and background panel must exist.
         _columnGridLinesGrid = VisualTreeWalker.FindVisualChildren<Grid>(this).Where(x => x.Name == "ColumnGridLinesGrid").FirstOrDefault();             
         _verticalScrollbar = VisualTreeWalker.FindVisualChildren<ScrollBar>(this).Where(a => a.Name == "VerticalScrollbar").Single();
         _alternatingRowBackgroundStackPanel =  VisualTreeWalker.FindVisualChildren<StackPanel>(this).Where(a => a.Name == "AlternatingRowBackgroundStackPanel").Single();
         LayoutUpdated += DataGrid_LayoutUpdated;

         // One line per gap, so n columns get n-1 rectangles. Columns added later get lines in the
         // layout handler.
         for (int i = 0; i < Columns.Count - 1; i++)
         {
            var rowChildren = _columnGridLinesGrid.Children;
            var gridLineRectangle = new Rectangle();
            gridLineRectangle.Width = 1;
            // The brush is read at creation, so changing GridLineColor later only affects lines
            // added afterwards.
            gridLineRectangle.Fill = GridLineColor;
            gridLineRectangle.HorizontalAlignment = HorizontalAlignment.Left;
            rowChildren.Add(gridLineRectangle);
         }
      }

      private void DataGrid_LayoutUpdated(object sender, System.EventArgs e)
      {
         // Adds lines for columns added after load; surplus lines are never removed, only
         // collapsed below.
         while (_columnGridLinesGrid.Children.Count < Columns.Count - 1)
         {
            _columnGridLinesGrid.Children.Add(new Rectangle { Width = 1, Fill = GridLineColor, HorizontalAlignment = HorizontalAlignment.Left });
         }
         double accumulatedWidth = -1;
         int activeLines = 0;
         for (int i = 0; i < Columns.Count; i++ )
         {
            var currentColumn = Columns[i];
            if (currentColumn.Visibility == Visibility.Visible)
            {
               if (activeLines == 0)
               {
                  accumulatedWidth = currentColumn.ActualWidth - 1;
               }
               else
               {
                  var currentRectangle = (Rectangle) _columnGridLinesGrid.Children[activeLines - 1];
                  // When the columns overflow the visible width, each line is held at least two
                  // pixels inside the grid's right edge.
                  double newAccumulatedWidth = System.Math.Min(accumulatedWidth, this.ActualWidth -2);
                  currentRectangle.Margin = new Thickness(newAccumulatedWidth, 0, 0, 0);
                  currentRectangle.Visibility = Visibility.Visible;
                  accumulatedWidth = newAccumulatedWidth + currentColumn.ActualWidth;
               }
               activeLines++;
            }
         }
         // Lines from index activeLines - 1 onward mark no visible gap and are collapsed; with no
         // visible column every line collapses.
         for (int i = System.Math.Max(activeLines - 1, 0); i < _columnGridLinesGrid.Children.Count; i++)
         {
            var currentRectangle = (Rectangle) _columnGridLinesGrid.Children[i];
            currentRectangle.Visibility = Visibility.Collapsed;
         }

         //this could have been altered by the vertical scrollbar arriving or leaving.
         if (_verticalScrollbar.Visibility == Visibility.Visible)
         {
            // While the vertical scrollbar shows, the stripes are hidden and not resized.
            _alternatingRowBackgroundStackPanel.Visibility = Visibility.Collapsed;
         }
         else
         {
            _alternatingRowBackgroundStackPanel.Visibility = Visibility.Visible;
            this.UpdateAlternatingRowBackground();
         }
      }

      private void UpdateAlternatingRowBackground()
      {
         double virtualRowHeight = AlternatingRowHeight + _rowMargin.Top + _rowMargin.Bottom;
         // With AlternatingRowHeight 20 and the 1,1,1,0 margin the stride is 21; an ActualHeight
         // of 200 less the fixed 24 leaves 176, and 176 / 21 rounds up to 9 stripes.
         double actualHeight = ActualHeight - 24;
         // Leaves the stripes as they are when the stride is zero or the height is not a positive
         // finite number, which avoids a division by zero and an unbounded count.
         if (virtualRowHeight == 0 || actualHeight <= 0 || double.IsInfinity(actualHeight) || double.IsNaN(actualHeight))
         {
            return;
         }
         int numberOfRows = (int)System.Math.Ceiling(actualHeight / virtualRowHeight);
         var alternatingRowStackPanel = _alternatingRowBackgroundStackPanel;
         // Trims from the end and appends at the end, so existing stripes keep their fills and the
         // index parity sets each new stripe's color.
         while (numberOfRows < _alternatingRowBackgroundStackPanel.Children.Count)
         {
            alternatingRowStackPanel.Children.RemoveAt(alternatingRowStackPanel.Children.Count - 1); ;
         }
         while (numberOfRows > _alternatingRowBackgroundStackPanel.Children.Count)
         {
            if (alternatingRowStackPanel.Children.Count % 2 == 0)
            {
               var rowChildren = alternatingRowStackPanel.Children;
               var rectangle = new Rectangle
               {
                  RadiusX = 3,
                  RadiusY = 3,
                  Fill = _greyBrush,
                  Height = AlternatingRowHeight,
                  Margin = _rowMargin
               };
               rowChildren.Add(rectangle);
            }
            else
            {
               var rowChildren = alternatingRowStackPanel.Children;
               var rectangle = new Rectangle
               {
                  RadiusX = 3,
                  RadiusY = 3,
                  Fill = Brushes.White,
                  Height = AlternatingRowHeight,
                  Margin = _rowMargin
               };
               rowChildren.Add(rectangle);
            }
         }
      }

      /// <summary>
      /// We have to explicit fire this event because the control already stole the enter key from us.
      /// </summary>
      public event KeyEventHandler EnterKeyDown;

      protected override void OnKeyDown(KeyEventArgs e)
      {
         if (e.Key == Key.Enter)
         {
            // Enter is marked handled before subscribers see it, and base handling still runs
            // afterwards with Handled already set.
            e.Handled = true;
            if (EnterKeyDown != null)
            {
               EnterKeyDown(this, e);
            }
         }
         base.OnKeyDown(e);
      }
   }
}
