/*
 * Draws a PlainDataTableSimpleData as a WPF Grid in which each data column and row takes two grid
 * tracks: an even one for cells and an odd 4-pixel one for the separator, so data cell (column j,
 * row i) sits at grid column 2j, row 2i. UpdateDataTableView matches the grid to the data by
 * appending or trimming tracks at the end rather than rebuilding. It runs on every data context
 * change and on every SimpleDataChanged weak event from the current table. In edit mode, detected
 * by an ActivityEditorSlideView ancestor, each track also gets an invisible GridSplitter whose
 * mouse release writes the new size back to the data. The two hide-grid-line properties are bound
 * to the data context and recolour separator rectangles by their GridLineDirection tag.
 */
namespace NationalInstruments.X3.ActivityEditor.Design.View.SimpleControls
{
    using NationalInstruments.Core;
    using NationalInstruments.GuidedHelpFramework.Interfaces;
    using NationalInstruments.GuidedHelpFramework.Model;
    using NationalInstruments.GuidedHelpFramework.Model.SimpleData;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Shapes;



    /// <summary>
    /// Renderer for a plain data table of text.
    /// </summary>
    public partial class SimplePlainDataTableControl : UserControl, ISimpleControl, IWeakEventListener
    {
        /// <summary>Identifies the HideHorizontalGridLines dependency property.</summary>
        public static readonly DependencyProperty HideHorizontalGridLinesProperty = DependencyProperty.Register(
            "HideHorizontalGridLines",
            typeof (bool),
            typeof (SimplePlainDataTableControl),
            new PropertyMetadata(HideHorizontalGridLinesChanged));

        /// <summary>Identifies the HideVerticalGridLines dependency property.</summary>
        public static readonly DependencyProperty HideVerticalGridLinesProperty = DependencyProperty.Register(
            "HideVerticalGridLines",
            typeof (bool),
            typeof (SimplePlainDataTableControl),
            new PropertyMetadata(HideVerticalGridLinesChanged));

        /// <summary>Creates a new SimplePlainDataTableControl</summary>
        public SimplePlainDataTableControl()
        {
            InitializeComponent();
            this.DataContextChanged += SimplePlainDataTableControl_DataContextChanged;
            // Both bindings take the inherited DataContext as source, so these flags follow the
            // same-named properties of the table data, and each change reaches the static
            // callbacks below.
            SetBinding(HideHorizontalGridLinesProperty, new Binding("HideHorizontalGridLines"));
            SetBinding(HideVerticalGridLinesProperty, new Binding("HideVerticalGridLines"));
        }

        /// <summary>Hide GridLines in X Direction Property Changed Handler</summary>
        /// <param name="d">SimplePlainDataTableControl</param>
        /// <param name="e">Corresponding Event Args</param>
        public static void HideHorizontalGridLinesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SimplePlainDataTableControl plainDataTable = (SimplePlainDataTableControl)d;
            // A null new value leaves the lines as they are; true makes the matching separators
            // transparent and false paints them black.
            if (e.NewValue != null)
            {
                if ((bool)e.NewValue)
                {
                    plainDataTable.HideGridLines(GridLineDirection.Horizontal);
                    return;
                }
                plainDataTable.ShowGridLines(GridLineDirection.Horizontal);
            }
        }

        /// <summary>Hide GridLines in Y Direction Property Changed Handler</summary>
        /// <param name="d">SimplePlainDataTableControl</param>
        /// <param name="e">Corresponding Event Args</param>
        public static void HideVerticalGridLinesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Same pattern as the horizontal handler, acting on rectangles tagged Vertical, which
            // are the row separators that span all columns.
            SimplePlainDataTableControl plainDataTable = (SimplePlainDataTableControl)d;
            if (e.NewValue != null)
            {
                if ((bool)e.NewValue)
                {
                    plainDataTable.HideGridLines(GridLineDirection.Vertical);
                    return;
                }
                plainDataTable.ShowGridLines(GridLineDirection.Vertical);
            }
        }

        /// <summary>
        /// Shows Respective Grid Lines
        /// </summary>
        /// <param name="gridLineDirection">Grid Line Direction</param>
        private void ShowGridLines(GridLineDirection gridLineDirection)
        {
            // Only rectangles tagged with a GridLineDirection are recoloured; the dark gray drag
            // handles are untagged rectangles and keep their fill.
            foreach (UIElement uiElement in _tableGrid.Children)
            {
                var rectangle = uiElement as Rectangle;
                if (rectangle != null && rectangle.Tag is GridLineDirection && (gridLineDirection == (GridLineDirection)rectangle.Tag))
                {
                    rectangle.Fill = Brushes.Black;
                }
            }
        }

        /// <summary>
        /// Hides Respective Grid Lines
        /// </summary>
        /// <param name="gridLineDirection">Grid Line Direction</param>
        private void HideGridLines(GridLineDirection gridLineDirection)
        {
            // Lines are made transparent rather than removed, so the 4-pixel separator tracks keep
            // their size and no cell shifts when lines are hidden.
            foreach (UIElement uiElement in _tableGrid.Children)
            {
                var rectangle = uiElement as Rectangle;
                if (rectangle != null && rectangle.Tag is GridLineDirection && (gridLineDirection == (GridLineDirection)rectangle.Tag))
                {
                    rectangle.Fill = Brushes.Transparent;
                }
            }
        }

        /// <summary>Handle Data Context Changed Event</summary>
        /// <param name="sender">DataTableRenderer</param>
        /// <param name="e">Data Context Changed EventArgs</param>
        public void SimplePlainDataTableControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Unsubscribing from the previous table first means a replaced table no longer
            // triggers rebuilds of this control.
            if (e.OldValue is PlainDataTableSimpleData)
            {
                WeakEventManagerBase<ISimpleDataChanged, SimpleDataChangedEventManager>.RemoveListener((PlainDataTableSimpleData)e.OldValue, this);
            }

            // With no new data the grid keeps whatever it last showed.
            if (e.NewValue == null)
            {
                return;
            }

            // UpdateDataTableView only adds or trims tracks at the end, so cells that survive keep
            // their old DataContext; the loop below repoints them.
            UpdateDataTableView();

            // Cells kept from an earlier table are pointed at the matching cells of the current one.
            var newData = DataContext as PlainDataTableSimpleData;
            if (newData != null)
            {
                foreach (UIElement child in _tableGrid.Children)
                {
                    // A cell's data item comes from its grid position halved: a cell at grid
                    // column 4, row 2 gets DataTable[2][1]. Cells just created by
                    // UpdateDataTableView are assigned the same item again.
                    if (child is DataTableCellEditControl || child is DataTableCellViewControl)
                    {
                        ((FrameworkElement)child).DataContext = newData.DataTable[(int)child.GetValue(Grid.ColumnProperty) / 2][(int)child.GetValue(Grid.RowProperty) / 2];
                    }
                }
            }

            // The listener is added only after the grid matches the new table. The casts expect
            // the data context to be a PlainDataTableSimpleData, the same type whose old value was
            // unsubscribed above.
            WeakEventManagerBase<ISimpleDataChanged, SimpleDataChangedEventManager>.AddListener((ISimpleDataChanged)(PlainDataTableSimpleData)DataContext, this);
        }

        /// <summary>updates the data table visual</summary>
        private void UpdateDataTableView()
        {
            // Without table data nothing changes, and the grid keeps its last layout.
            var dataContext = DataContext as PlainDataTableSimpleData;
            if (dataContext == null)
                return;

            // DataTable is indexed by column first, then row; the row count is read only from
            // dataTable[0].
            var dataTable = dataContext.DataTable;
            // New elements are buffered and added only at the end, so the removal loops below scan
            // only elements that were already in the grid.
            var uiElements = new List<UIElement>();
            // Column definitions come in pairs, so half their count is the number of data columns
            // already shown. For example, 4 definitions and a 3-column table create only data
            // column 2, at grid columns 4 and 5.
            for (int j = (_tableGrid.ColumnDefinitions.Count) / 2; j < dataTable.Count; j++)
            {
                _tableGrid.ColumnDefinitions.Add(
                    new ColumnDefinition { Width = new GridLength(dataContext.ColumnWidths[j]) });
                _tableGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(4, GridUnitType.Pixel) });
                // Cells are made only for rows already in the grid; rows appended further down get
                // cells across all columns, including these new ones, so no cell is made twice.
                for (int i = 0; i < _tableGrid.RowDefinitions.Count / 2; i++)
                {
                    UserControl newDataCell;
                    // The cell type is fixed at creation, so a cell keeps its edit or view type
                    // even if the control later moves in or out of an editor slide.
                    if (IsControlEditMode())
                    {
                        newDataCell = new DataTableCellEditControl() { Margin = new Thickness(1) };
                    }
                    else
                    {
                        newDataCell = new DataTableCellViewControl() { Margin = new Thickness(1) };
                    }

                    newDataCell.DataContext = dataTable[j][i];
                    newDataCell.SetValue(Grid.ColumnProperty, j * 2);
                    newDataCell.SetValue(Grid.RowProperty, i * 2);
                    uiElements.Add(newDataCell);
                }

                // Add a vertical line to separate the prior column from the new column
                var columnLine = new Rectangle()
                {
                    Fill = dataContext.HideHorizontalGridLines ? Brushes.Transparent : Brushes.Black,
                    Tag = GridLineDirection.Horizontal
                };
                // The initial fill reads the data's flag directly because the property callback
                // recolours only rectangles already in the grid, and this one is added later. It
                // is tagged Horizontal, so HideHorizontalGridLines governs it.
                columnLine.SetValue(Grid.ColumnProperty, j * 2 + 1);
                // Spanning int.MaxValue rows makes the separator cover every row, including rows
                // appended later, without updating it.
                columnLine.SetValue(Grid.RowSpanProperty, int.MaxValue);
                uiElements.Add(columnLine);

                // Adding in active hotspot.  Never show the handles if the control is in run mode.
                if (IsControlEditMode())
                {
                    // A visible dark gray bar in the separator track marks the handle on the first
                    // row only; it ignores hit testing so the mouse reaches the splitter.
                    var draggableArea = new Rectangle() { Fill = Brushes.DarkGray, Width = 4, IsHitTestVisible = false };
                    draggableArea.SetValue(Grid.ColumnProperty, j * 2 + 1);
                    draggableArea.SetValue(Grid.RowProperty, 0);
                    uiElements.Add(draggableArea);

                    // The splitter sits in the cell column, fully transparent, with a negative
                    // right margin of 4 reaching over the separator track. Its Center alignment is
                    // what GridSplitter_MouseLeftButtonUp uses to tell a column splitter from a
                    // row splitter.
                    var draggerHotSpot = new GridSplitter()
                                             {
                                                 VerticalAlignment = VerticalAlignment.Stretch,
                                                 HorizontalAlignment = HorizontalAlignment.Center,
                                                 ResizeBehavior = GridResizeBehavior.CurrentAndNext,
                                                 Width = 4,
                                                 Margin = new Thickness(0, 0, -4, 0),
                                                 Opacity = 0
                                             };
                    draggerHotSpot.SetValue(Grid.ColumnProperty, j * 2);
                    draggerHotSpot.SetValue(Grid.RowProperty, 0);
                    // Sizes are written back to the data only on mouse release, not while
                    // dragging.
                    draggerHotSpot.MouseLeftButtonUp += GridSplitter_MouseLeftButtonUp;
                    uiElements.Add(draggerHotSpot);
                }
            }

            // Remove extra columns if new table less wide
            for (int j = (_tableGrid.ColumnDefinitions.Count) / 2 - 1; j > dataTable.Count - 1; j--)
            {
                // Matches are collected first because Children cannot be changed while it is being
                // enumerated.
                var elementsAtJ = new List<UIElement>();
                foreach (UIElement child in _tableGrid.Children)
                {
                    // Elements with no column set read as column 0, so when the table has no
                    // columns left, trimming column 0 also removes the row separators, handles and
                    // row splitters placed there.
                    int currentJ = (int)child.GetValue(Grid.ColumnProperty);
                    if (currentJ == j * 2 || currentJ == (j * 2 + 1))
                    {
                        elementsAtJ.Add(child);
                    }
                }

                foreach (UIElement element in elementsAtJ)
                {
                    _tableGrid.Children.Remove(element);
                }

                // The last two definitions belong to this j because columns are always trimmed
                // from the end.
                _tableGrid.ColumnDefinitions.Remove(_tableGrid.ColumnDefinitions.LastOrDefault());
                _tableGrid.ColumnDefinitions.Remove(_tableGrid.ColumnDefinitions.LastOrDefault());
            }

            // With no columns, rows are neither added nor removed, since the row count comes from
            // dataTable[0].
            if (dataTable.Count != 0)
            {
                // Same halving as for columns: existing row pairs are kept and only missing rows
                // are appended, each with RowHeights[i] as a pixel height plus a 4-pixel
                // separator.
                for (int i = (_tableGrid.RowDefinitions.Count) / 2; i < dataTable[0].Count; i++)
                {
                    _tableGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(dataContext.RowHeights[i]) });
                    _tableGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(4, GridUnitType.Pixel) });

                    // ColumnDefinitions already includes any columns added above, so each new row
                    // gets a cell in every column.
                    for (int j = 0; j < _tableGrid.ColumnDefinitions.Count / 2; j++)
                    {
                        UserControl newDataCell;
                        if (IsControlEditMode())
                        {
                            newDataCell = new DataTableCellEditControl() { Margin = new Thickness(1) };
                        }
                        else
                        {
                            newDataCell = new DataTableCellViewControl() { Margin = new Thickness(1) };
                        }
                        
                        newDataCell.DataContext = dataTable[j][i];
                        newDataCell.SetValue(Grid.ColumnProperty, j * 2);
                        newDataCell.SetValue(Grid.RowProperty, i * 2);
                        uiElements.Add(newDataCell);
                    }

                    // Add a horizontal line to separate the prior row from thr new row
                    var rowLine = new Rectangle()
                    {
                        Fill = dataContext.HideVerticalGridLines ? Brushes.Transparent : Brushes.Black,
                        Tag = GridLineDirection.Vertical
                    };
                    // Spans every column as the row counterpart of the column separator; tagged
                    // Vertical, so HideVerticalGridLines governs it.
                    rowLine.SetValue(Grid.ColumnSpanProperty, int.MaxValue);
                    rowLine.SetValue(Grid.RowProperty, i * 2 + 1);
                    uiElements.Add(rowLine);
                    
                    // Adding in active hotspot.  Never show the handles if the control is in run mode.
                    if (IsControlEditMode())
                    {
                        // The handle is shown only in grid column 0 of the separator row.
                        var draggableArea = new Rectangle() { Fill = Brushes.DarkGray, Height = 4, IsHitTestVisible = false };
                        draggableArea.SetValue(Grid.ColumnProperty, 0);
                        draggableArea.SetValue(Grid.RowProperty, i * 2 + 1);
                        uiElements.Add(draggableArea);

                        // No ResizeBehavior is set here, so the default applies; the Stretch
                        // horizontal alignment is what the release handler reads as a row
                        // splitter.
                        var draggerHotSpot = new GridSplitter()
                                                 {
                                                     VerticalAlignment = VerticalAlignment.Bottom,
                                                     HorizontalAlignment = HorizontalAlignment.Stretch,
                                                     Height = 4,
                                                     Margin = new Thickness(0, 0, 0, -4),
                                                     Opacity = 0
                                                 };
                        draggerHotSpot.SetValue(Grid.ColumnProperty, 0);
                        draggerHotSpot.SetValue(Grid.RowProperty, i * 2);
                        draggerHotSpot.MouseLeftButtonUp += GridSplitter_MouseLeftButtonUp;
                        uiElements.Add(draggerHotSpot);
                    }
                }

                // Remove extra rows if new table smaller
                for (int i = (_tableGrid.RowDefinitions.Count) / 2 - 1; i > dataTable[0].Count - 1; i--)
                {
                    var elementsAtI = new List<UIElement>();
                    foreach (UIElement child in _tableGrid.Children)
                    {
                        int currentI = (int)child.GetValue(Grid.RowProperty);
                        if (currentI == i * 2 || currentI == (i * 2 + 1))
                        {
                            elementsAtI.Add(child);
                        }
                    }

                    foreach (UIElement element in elementsAtI)
                    {
                        _tableGrid.Children.Remove(element);
                    }

                    _tableGrid.RowDefinitions.Remove(_tableGrid.RowDefinitions.LastOrDefault());
                    _tableGrid.RowDefinitions.Remove(_tableGrid.RowDefinitions.LastOrDefault());
                }
            }


            // Adding the buffered elements last, after trimming, keeps newly made cells out of the
            // removal scans above.
            foreach (UIElement element in uiElements)
            {
                _tableGrid.Children.Add(element);
            }
        }


        /// <summary>
        /// Handle when the mouse lets go of the dragger
        /// </summary>
        /// <param name="sender">The dragger</param>
        /// <param name="e">mouse event args</param>
        private void GridSplitter_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Only the dragged cell track's final size is stored; the separator track it was
            // resized against is not written back.
            var dataContext = DataContext as PlainDataTableSimpleData;
            if (dataContext == null)
                return;

            var gridSplitter = (GridSplitter)sender;

            // Column splitters are created with Center alignment and row splitters with Stretch,
            // which is how the two are told apart.
            if (gridSplitter.HorizontalAlignment == HorizontalAlignment.Center)
            {
                var column = (int)gridSplitter.GetValue(Grid.ColumnProperty);
                // The splitter sits in the cell column, so halving gives the data column: a
                // splitter at grid column 4 stores the current pixel width of grid column 4 as
                // width 2.
                dataContext.UpdateColumnWidths(column / 2, _tableGrid.ColumnDefinitions[column].Width.Value);
            }
            else
            {
                var row = (int)gridSplitter.GetValue(Grid.RowProperty);
                // Same halving for rows: a splitter at grid row 2 stores the height of grid row 2
                // as row 1.
                dataContext.UpdateRowHeight(row / 2, _tableGrid.RowDefinitions[row].Height.Value);
            }
        }

        /// <summary>
        /// Checks to see if the control is being rendered in an Edit Mode or View Mode context.
        /// This will happen before the simple control options overlay is opened
        /// </summary>
        /// <returns>True if EditMode, False if in ViewMode</returns>
        private bool IsControlEditMode()
        {
            // Edit mode means the control sits somewhere under an ActivityEditorSlideView; this
            // walks the visual tree on each call, and UpdateDataTableView calls it for every cell
            // and track it creates.
            var slideView = VisualTreeWalker.FindAncestorOfType<ActivityEditorSlideView>(this);
            return slideView != null;
        }

        /// <summary>
        /// Setting the mode for the simple control.  Changes the visual state.
        /// </summary>
        /// <param name="editMode">Boolean</param>
        public void SetMode(bool editMode)
        {
            // Only the visual state changes; existing cells keep the edit or view type they were
            // created with.
            if (editMode)
            {
                VisualStateManager.GoToState(this, "EditMode", false);
            }
            else
            {
                VisualStateManager.GoToState(this, "ViewMode", false);
            }
        }

        /// <summary>Handle AddRowButton on click event.</summary>
        /// <param name="sender">AddRowButton</param>
        /// <param name="e">Corresponding Event Args</param>
        private void AddRowButton_Click(object sender, RoutedEventArgs e)
        {
            // The button's own DataContext is used rather than this control's. Nothing here
            // redraws the grid, which changes only through ReceiveWeakEvent or a data context
            // change.
            var dataContext = ((Button)sender).DataContext as PlainDataTableSimpleData;
            if (dataContext != null)
            {
                dataContext.AddRow();
            }
        }

        /// <summary>Handle AddColumnButton on click event.</summary>
        /// <param name="sender">AddColumnButton</param>
        /// <param name="e">Corresponding Event Args</param>
        private void AddColumnButton_Click(object sender, RoutedEventArgs e)
        {
            // Same pattern as AddRowButton_Click, calling AddColumn on the button's table data.
            var dataContext = ((Button)sender).DataContext as PlainDataTableSimpleData;
            if (dataContext != null)
            {
                dataContext.AddColumn();
            }
        }

        /// <summary>Handle DeleteRowButton on click event.</summary>
        /// <param name="sender">DeleteRowButton</param>
        /// <param name="e">Corresponding Event Args</param>
        private void DeleteRowButton_Click(object sender, RoutedEventArgs e)
        {
            var dataContext = ((Button)sender).DataContext as PlainDataTableSimpleData;
            if (dataContext != null)
            {
                dataContext.DeleteRow();
            }
        }

        /// <summary>Handle DeleteColumnButton on click event.</summary>
        /// <param name="sender">DeleteColumnButton</param>
        /// <param name="e">Corresponding Event Args</param>
        private void DeleteColumnButton_Click(object sender, RoutedEventArgs e)
        {
            var dataContext = ((Button)sender).DataContext as PlainDataTableSimpleData;
            if (dataContext != null)
            {
                dataContext.DeleteColumn();
            }
        }

        #region IWeakEventListener interface implementation

        /// <summary>Called when a WeakEvent occurs.</summary>
        /// <param name="managerType">The type of the weak event manager.</param>
        /// <param name="sender">The senter of the event.</param>
        /// <param name="e">The event arguments.</param>
        /// <returns>True for handling, false otherwise.</returns>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // Any SimpleDataChanged event from the subscribed table runs the incremental update.
            // Unlike the data context handler, it does not repoint surviving cells, and true is
            // returned for every manager type.
            if (managerType == typeof(SimpleDataChangedEventManager))
            {
                UpdateDataTableView();
            }
            return true;
        }

        #endregion

        /// <summary>
        /// Enum designating grid line direction
        /// </summary>
        private enum GridLineDirection
        {
            /// <summary>
            /// X Grid Line
            /// </summary>
            Horizontal,

            /// <summary>
            /// Y Grid Line
            /// </summary>
            Vertical
        }
    }
}
