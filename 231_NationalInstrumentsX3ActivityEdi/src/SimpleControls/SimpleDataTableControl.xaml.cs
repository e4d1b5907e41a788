namespace NationalInstruments.X3.ActivityEditor.Design.View.SimpleControls
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Data;
    using NationalInstruments.GuidedHelpFramework.Interfaces;
    using NationalInstruments.GuidedHelpFramework.Model;
    using NationalInstruments.GuidedHelpFramework.Model.SimpleData;
    using System.Linq;
    using System.Windows.Shapes;
    using System.Collections.ObjectModel;
    using System.Windows.Threading;
    using NationalInstruments.Core;

    /// <summary>
    /// Simple control for a table of rich text controls.
    /// </summary>
    public partial class SimpleDataTableControl : UserControl, ISimpleControl, IWeakEventListener
    {
        /// <summary>
        /// The width or height of a grid line.
        /// </summary>
        private const int GridLineWidthHeight = 1;

        /// <summary>
        /// The width or height of a grid splitter.
        /// </summary>
        private const int GridSplitterWidthHeigth = 5;

        /// <summary>
        /// Margin of the grid splitter.
        /// </summary>
        private const int GridSplitterMargin = 3;

        /// <summary>
        /// Dependency property for hiding the horizontal grid lines.
        /// </summary>
        public static readonly DependencyProperty HideHorizontalGridLinesProperty = DependencyProperty.Register(
            "HideHorizontalGridLines",
            typeof(bool),
            typeof(SimpleDataTableControl),
            new PropertyMetadata(HideHorizontalGridLinesChanged));

        /// <summary>
        /// Dependency property for hiding the vertical grid lines.
        /// </summary>
        public static readonly DependencyProperty HideVerticalGridLinesProperty = DependencyProperty.Register(
            "HideVerticalGridLines",
            typeof(bool),
            typeof(SimpleDataTableControl),
            new PropertyMetadata(HideVerticalGridLinesChanged));

        /// <summary>
        /// Members of the GridLinesDirection enumeration.
        /// </summary>
        private enum GridLineDirection
        {
            /// <summary>
            /// Denotes a horizontal grid.
            /// </summary>
            Horizontal,

            /// <summary>
            /// Denotes a vertical grid.
            /// </summary>
            Vertical
        }

        /// <summary>
        /// The RevertToEmptyOrMediaControlButton instance associated with this control.
        /// </summary>
        private RevertToEmptyOrMediaControlButton _revertButton;

        /// <summary>
        /// A bool flag to indicate if it is the first time loding the ActivityEditor.
        /// </summary>
        private bool _loadedOnce = false;

        /// <summary>
        /// A bool flag to indicate if the data context has been loaded.
        /// </summary>
        private bool _dataContextLoaded = false;

        /// <summary>
        /// The previous data context to determine if we have switched slides.
        /// </summary>
        private object _previousDataContext;

        /// <summary>
        /// A bool flag to indicate if we need to display the initial Loading message.
        /// </summary>
        private bool _initialLoadingMessage = true; 

        /// <summary>
        /// Initializes a new instance of the SimpleDataTableControl class.
        /// </summary>
        public SimpleDataTableControl()
        {
            InitializeComponent();

            DataContextChanged += this.SimpleDataTableControl_DataContextChanged;

            SetBinding(SimpleDataTableControl.HideHorizontalGridLinesProperty, new Binding("HideHorizontalGridLines"));
            SetBinding(SimpleDataTableControl.HideVerticalGridLinesProperty, new Binding("HideVerticalGridLines"));

            _scrollViewer.LayoutUpdated += new EventHandler(_scrollViewer_LayoutUpdated);
            LayoutUpdated += new EventHandler(SimpleDataTableControl_LayoutUpdated);
        }

        /// <summary>
        /// Gets the viewModel.
        /// </summary>
        public DataTableSimpleData ViewModel
        {
            get
            {
                return (DataTableSimpleData)DataContext;
            }
        }

        /// <summary>
        /// When the layout updates, when the vertical scroll bar is required check and move the revert to defaults button accordingly.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event.</param>
        private void _scrollViewer_LayoutUpdated(object sender, EventArgs e)
        {
            // The revert button is looked up among the root children on each layout until it is
            // found, then cached.
            if (_revertButton == null)
            {
                foreach (UIElement element in LayoutRoot.Children)
                {
                    if (element is RevertToEmptyOrMediaControlButton)
                    {
                        _revertButton = (RevertToEmptyOrMediaControlButton)element;
                        break;
                    }
                }
            }

            if (_revertButton != null)
            {
                // When a vertical scroll bar appears, the revert button is moved left by 17 pixels
                // so it stays clear of the bar.
                if (_scrollViewer.ScrollableHeight > 0)
                {
                    var margin = _revertButton.Margin;
                    // The margin is set only when it actually changes. Setting it inside
                    // LayoutUpdated would otherwise start another layout pass every time.
                    if (margin.Right != 17)
                    {
                        _revertButton.Margin = new Thickness(0, 0, 17, 0);
                    }
                }
                else
                {
                    if (_revertButton.Margin.Right != 0)
                    {
                        _revertButton.Margin = new Thickness(0, 0, 0, 0);
                    }
                }
            }
        }

        /// <summary>
        /// The callback method for when the HideHorizontalGridLines property has changed.
        /// </summary>
        /// <param name="d">The dependency object.</param>
        /// <param name="e">The changed event.</param>
        public static void HideHorizontalGridLinesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var simpleTable = (SimpleDataTableControl)d;
            // The bound value is null when the binding source has no value, and in that case the
            // grid lines are left unchanged.
            if (e.NewValue != null)
            {
                if ((bool)e.NewValue)
                {
                    simpleTable.HideGridLines(GridLineDirection.Horizontal);
                }
                else
                {
                    simpleTable.ShowGridLines(GridLineDirection.Horizontal);
                }
            }
        }

        /// <summary>
        /// The callback method for when the HideVerticalGridLines property has changed.
        /// </summary>
        /// <param name="d">The dependency object.</param>
        /// <param name="e">The changed event.</param>
        public static void HideVerticalGridLinesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var simpleTable = (SimpleDataTableControl)d;
            if (e.NewValue != null)
            {
                if ((bool)e.NewValue)
                {
                    simpleTable.HideGridLines(GridLineDirection.Vertical);
                }
                else
                {
                    simpleTable.ShowGridLines(GridLineDirection.Vertical);
                }
            }
        }

        /// <summary>
        /// Sets the fill of the grid lines in the grid to be black.
        /// </summary>
        private void ShowGridLines(GridLineDirection gridLineDirection)
        {
            // The top and left outer borders act as the first line in each direction, because the
            // grid draws lines only after each cell. They are updated from the view model together
            // with the inner lines.
            this.UpdateTopLeftBorder();

            foreach (UIElement element in _tableGrid.Children)
            {
                Rectangle rect = element as Rectangle;
                // Only rectangles tagged with a direction are grid lines, so other children are
                // never recoloured.
                if (rect != null && rect.Tag is GridLineDirection)
                {
                    if (gridLineDirection == (GridLineDirection)rect.Tag)
                    {
                        rect.Fill = Brushes.Black;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the fill of the grid lines in the grid to be transparent.
        /// </summary>
        private void HideGridLines(GridLineDirection gridLineDirection)
        {
            this.UpdateTopLeftBorder();

            foreach (UIElement element in _tableGrid.Children)
            {
                Rectangle rect = element as Rectangle;
                if (rect != null && rect.Tag is GridLineDirection)
                {
                    if (gridLineDirection == (GridLineDirection)rect.Tag)
                    {
                        rect.Fill = Brushes.Transparent;
                    }
                }
            }
        }

        /// <summary>
        /// Updates the top and left border based off of the dataTableSimpleData.HideHorizontalGridLines/HideVerticalGridLines.
        /// </summary>
        private void UpdateTopLeftBorder()
        {
            var viewModel = DataContext as DataTableSimpleData;
            if (viewModel == null)
            {
                return;
            }

            // Vertical lines map to the left border and horizontal lines to the top border.
            _leftBorder.BorderBrush = viewModel.HideVerticalGridLines ? Brushes.Transparent : Brushes.Black;
            _topBorder.BorderBrush = viewModel.HideHorizontalGridLines ? Brushes.Transparent : Brushes.Black;
        }

        /// <summary>
        /// Callback method for when the data context changes.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event.</param>
        public void SimpleDataTableControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue != null)
            {
                _dataContextLoaded = true;
            }

            // A different data context means a different slide, so the loading message is shown
            // again.
            if (DataContext != _previousDataContext)
            {
                _initialLoadingMessage = true;
            }

            if (e.OldValue is DataTableSimpleData)
            {
                WeakEventManagerBase<ISimpleDataChanged, SimpleDataChangedEventManager>.RemoveListener((DataTableSimpleData)e.OldValue, this);
            }

            if (DataContext is DataTableSimpleData)
            {
                this.UpdateDataTableView();
                // The listener rebuilds the view whenever the table data changes, for example
                // after add or delete row or column.
                WeakEventManagerBase<ISimpleDataChanged, SimpleDataChangedEventManager>.AddListener((DataTableSimpleData)DataContext, this);
            }
        }

        /// <summary>
        /// Update the data table view once the layout is updated.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event.</param>
        private void SimpleDataTableControl_LayoutUpdated(object sender, EventArgs e)
        {
            if (_dataContextLoaded == true)
            {
                // This runs only on the first layout and on layouts after a slide switch.
                // _dataContextLoaded is reset below, so ordinary layout passes do nothing.
                if (_loadedOnce == false || _previousDataContext != this.DataContext)
                {
                    // On a real switch from one table to another, the old cells and definitions
                    // are cleared. The incremental add and remove logic assumes the grid matches
                    // the current data, which would not hold for a different table.
                    if (_previousDataContext != null && _previousDataContext != this.DataContext)
                    {
                        _initialLoadingMessage = true;
                        _tableGrid.Children.Clear();
                        _tableGrid.RowDefinitions.Clear();
                        _tableGrid.ColumnDefinitions.Clear();
                        this.UpdateDataTableView();
                    }

                    _previousDataContext = this.DataContext;
                    _loadedOnce = true;
                    
                    // The 35 ms timer lets the loading message render before the table is built in
                    // the tick handler.
                    var displayMessageTimer = new DispatcherTimer();
                    displayMessageTimer.Interval = new TimeSpan(0, 0, 0, 0, 35);
                    displayMessageTimer.Tick += new EventHandler(this.DisplayMessageTimer_Tick);
                    displayMessageTimer.Start();
                    _dataContextLoaded = false;
                }
            }
        }

        /// <summary>
        /// Method called when the display message time has ticked.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event.</param>
        private void DisplayMessageTimer_Tick(object sender, EventArgs e)
        {
            DispatcherTimer dispatcher = (DispatcherTimer)sender;
            // Each timer fires once: it unhooks itself and stops on the first tick.
            dispatcher.Tick -= this.DisplayMessageTimer_Tick;
            dispatcher.Stop();
            _initialLoadingMessage = false;
            this.UpdateDataTableView();
        }

        /// <summary>
        /// Updates the data table view with a Loading... message and then calls the updating of the rest of the data table view.
        /// </summary>
        private void UpdateDataTableView()
        {
            var viewModel = DataContext as DataTableSimpleData;
            if (viewModel == null)
            {
                return;
            }

            // This runs in two passes. The first pass only shows the loading message and forces a
            // layout so the message is drawn. The real build happens on a later call, normally
            // from the timer tick, after this flag has been cleared.
            if (_initialLoadingMessage)
            {
                _loadingMessageBoarder.Visibility = Visibility.Visible;

                // The measure, arrange and UpdateLayout calls are needed so the message is laid
                // out before the slower table build takes over the UI thread.
                this.InvalidateMeasure();
                this.InvalidateArrange();
                this.UpdateLayout();

                _initialLoadingMessage = false;
            }
            else
            {
                _loadingMessageBoarder.Visibility = Visibility.Collapsed;
                this.UpdateDataTableViewCore();
            }
        }

        /// <summary>
        /// Core method to update the data table view.
        /// </summary>
        private void UpdateDataTableViewCore()
        {
            var viewModel = DataContext as DataTableSimpleData;
            if (viewModel == null)
            {
                return;
            }

            ObservableCollection<ObservableCollection<RichTextTitleSimpleData>> dataTable = viewModel.DataTable;
            this.UpdateTopLeftBorder();

            List<UIElement> uiElementList = new List<UIElement>();
            List<UIElement> gridSplitterList = new List<UIElement>();
            bool isControlEditMode = IsControlEditMode();

            //// Add new columns

            for (int columnIndex = _tableGrid.ColumnDefinitions.Count / 2; columnIndex < dataTable.Count; columnIndex++)
            {
                // Each data column takes two grid columns: the cell track at 2k and a 1-pixel line
                // track at 2k+1. So three data columns mean six ColumnDefinitions, and Count / 2
                // is the number of data columns already built.
                _tableGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(viewModel.ColumnWidths[columnIndex]) });
                _tableGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(GridLineWidthHeight, GridUnitType.Pixel) });  // add the grid line between columns
                // Only rows that already exist get a cell here. On a first build there are no
                // RowDefinitions, so this adds no cells, and the row loop below fills every column
                // instead. Either way each (column, row) pair gets exactly one cell.
                for (int rowIndex = 0; rowIndex < _tableGrid.RowDefinitions.Count / 2; rowIndex++)
                {
                    var cell = new SimpleRichTextControlWrapper(isControlEditMode || this.ViewModel.UserEditable) { Margin = new Thickness(0) };
                    // The data table is indexed [column][row], not [row][column].
                    cell.DataContext = dataTable[columnIndex][rowIndex];
                    cell.SetValue(Grid.ColumnProperty, columnIndex * 2);
                    cell.SetValue(Grid.RowProperty, rowIndex * 2);
                    uiElementList.Add(cell);
                }

                //// Add vertical grid line
                var verticalGridLine = new Rectangle()
                {
                    Fill = viewModel.HideVerticalGridLines ? Brushes.Transparent : Brushes.Black,
                    Tag = GridLineDirection.Vertical
                };
                verticalGridLine.SetValue(Grid.ColumnProperty, columnIndex * 2 + 1);
                // int.MaxValue lets the line span every row, including rows added later, so a
                // column line never has to be rebuilt when rows change.
                verticalGridLine.SetValue(Grid.RowSpanProperty, int.MaxValue);
                uiElementList.Add(verticalGridLine);

                // Splitters exist only when the table is editable, either inside the slide editor
                // or because the view model allows user edits.
                if (isControlEditMode || this.ViewModel.UserEditable)
                {
                    //// Add grid splitter for resizing
                    var gridSplitter = new GridSplitter()
                    {
                        VerticalAlignment = System.Windows.VerticalAlignment.Stretch,
                        HorizontalAlignment = HorizontalAlignment.Right,
                        Width = GridSplitterWidthHeigth,
                        Margin = new Thickness(0, 0, -GridSplitterMargin, 0),
                        Opacity = 0,
                        Background = new SolidColorBrush(Color.FromArgb(128, 128, 255, 0)) //// uses for coloring the splitter when you want to debug
                    };
                    // The splitter sits in the cell track, aligned right. The negative right
                    // margin pushes it 3 pixels over the 1-pixel line, so the 5-pixel grab area
                    // straddles the line.
                    gridSplitter.SetValue(Grid.ColumnProperty, columnIndex * 2);
                    gridSplitter.SetValue(Grid.RowSpanProperty, int.MaxValue);
                    // Opacity 0 hides the splitter but it still takes mouse hits. The high ZIndex
                    // keeps it above the rich-text cells so a drag reaches the splitter and not a
                    // cell.
                    gridSplitter.SetValue(Canvas.ZIndexProperty, 99);
                    gridSplitter.MouseLeftButtonDown += this.GridSplitter_MouseLeftButtonDown;
                    gridSplitter.MouseLeftButtonUp += this.GridSplitter_MouseLeftButtonUp;
                    gridSplitterList.Add(gridSplitter);
                }
            }

            //// Remove old columns
            var affectedUiElements = new List<UIElement>();
            // Removes from the last data column down to the first surplus one, so the last two
            // ColumnDefinitions removed always belong to the column being dropped. For example,
            // going from 5 to 3 columns removes columns 4 then 3.
            for (int columnIndex = (_tableGrid.ColumnDefinitions.Count / 2) - 1; columnIndex > dataTable.Count - 1; columnIndex--)
            {
                affectedUiElements = new List<UIElement>();
                foreach (UIElement uiElement in _tableGrid.Children)
                {
                    // Matches both the cell track (2k) and the line track (2k+1) of column k.
                    // Elements spanning from column 0 have column 0 and are kept.
                    int column = (int)uiElement.GetValue(Grid.ColumnProperty);
                    if (column == columnIndex * 2 || column == (columnIndex * 2) + 1)
                    {
                        affectedUiElements.Add(uiElement);
                    }
                }

                // Elements are collected first and removed afterwards, because the Children
                // collection cannot change while it is being enumerated.
                foreach (UIElement uiElement in affectedUiElements)
                {
                    _tableGrid.Children.Remove(uiElement);
                }

                _tableGrid.ColumnDefinitions.Remove(_tableGrid.ColumnDefinitions.LastOrDefault());
                _tableGrid.ColumnDefinitions.Remove(_tableGrid.ColumnDefinitions.LastOrDefault());
            }

            // With no columns there is no dataTable[0] to give the row count, so rows are neither
            // added nor removed.
            if (dataTable.Count != 0)
            {
                //// Add new rows
                for (int rowIndex = _tableGrid.RowDefinitions.Count / 2; rowIndex < dataTable[0].Count; rowIndex++)
                {
                    _tableGrid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(viewModel.RowHeights[rowIndex]) });
                    _tableGrid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(GridLineWidthHeight, GridUnitType.Pixel) });  // add the grid line between rows
                    // At this point the column definitions already match the data, so each new row
                    // gets a cell for every column, including columns created moments ago.
                    for (int columnIndex = 0; columnIndex < _tableGrid.ColumnDefinitions.Count / 2; columnIndex++)
                    {
                        var cell = new SimpleRichTextControlWrapper(isControlEditMode || this.ViewModel.UserEditable) { Margin = new Thickness(0) };
                        cell.DataContext = dataTable[columnIndex][rowIndex];
                        cell.SetValue(Grid.ColumnProperty, columnIndex * 2);
                        cell.SetValue(Grid.RowProperty, rowIndex * 2);
                        uiElementList.Add(cell);
                    }

                    //// Add horizontal grid line
                    var horizontalGridLine = new Rectangle()
                    {
                        Fill = viewModel.HideHorizontalGridLines ? Brushes.Transparent : Brushes.Black,
                        Tag = GridLineDirection.Horizontal
                    };
                    // The row line spans every column through int.MaxValue, the same way the
                    // column lines span every row.
                    horizontalGridLine.SetValue(Grid.ColumnSpanProperty, int.MaxValue);
                    horizontalGridLine.SetValue(Grid.RowProperty, rowIndex * 2 + 1);
                    uiElementList.Add(horizontalGridLine);

                    if (isControlEditMode || this.ViewModel.UserEditable)
                    {
                        //// Add grid splitter for resizing
                        var gridSplitter = new GridSplitter()
                        {
                            VerticalAlignment = System.Windows.VerticalAlignment.Bottom,
                            HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch,
                            Height = GridSplitterWidthHeigth,
                            Margin = new Thickness(0, 0, 0, -GridSplitterMargin),
                            Opacity = 0,
                            Background = new SolidColorBrush(Color.FromArgb(128, 128, 255, 0)) //// uses for coloring the splitter when you want to debug
                        };
                        gridSplitter.SetValue(Grid.ColumnSpanProperty, int.MaxValue);
                        // The row splitter is aligned to the bottom of the cell track at 2k and
                        // pushed 3 pixels down over the row line. This HorizontalAlignment of
                        // Stretch is what the mouse-up handler uses to tell it apart from a column
                        // splitter.
                        gridSplitter.SetValue(Grid.RowProperty, rowIndex * 2);
                        gridSplitter.SetValue(Canvas.ZIndexProperty, 99);
                        gridSplitter.MouseLeftButtonDown += this.GridSplitter_MouseLeftButtonDown;
                        gridSplitter.MouseLeftButtonUp += this.GridSplitter_MouseLeftButtonUp;
                        gridSplitterList.Add(gridSplitter);
                    }
                }

                //// Remove old rows
                for (int rowIndex = (_tableGrid.RowDefinitions.Count / 2) - 1; rowIndex > dataTable[0].Count - 1; rowIndex--)
                {
                    var uiElementListAffectedByTableRowDelete = new List<UIElement>();
                    foreach (UIElement uiElement in _tableGrid.Children)
                    {
                        int row = (int)uiElement.GetValue(Grid.RowProperty);
                        if (row == rowIndex * 2 || row == (rowIndex * 2) + 1)
                        {
                            uiElementListAffectedByTableRowDelete.Add(uiElement);
                        }
                    }

                    foreach (UIElement uiElement in uiElementListAffectedByTableRowDelete)
                    {
                        _tableGrid.Children.Remove(uiElement);
                    }

                    _tableGrid.RowDefinitions.Remove(_tableGrid.RowDefinitions.LastOrDefault());
                    _tableGrid.RowDefinitions.Remove(_tableGrid.RowDefinitions.LastOrDefault());
                }
            }

            // New elements are added in one batch after all removals. Splitters go in after the
            // cells, so they also come later in the children order as well as having a higher
            // ZIndex.
            foreach (UIElement element in uiElementList.Concat(gridSplitterList))
            {
                _tableGrid.Children.Add(element);
            }

            // Hides the loading message even when the core update is reached by a path other than
            // UpdateDataTableView.
            _loadingMessageBoarder.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Intercept the mouseleftbuttondown so that we do not bubble the event to the parent control.
        /// </summary>
        /// <param name="sender">The transition indicator.</param>
        /// <param name="e">The event.</param>
        private void GridSplitter_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Marking the press handled keeps it from bubbling to the parent control while a
            // splitter is dragged.
            e.Handled = true;
        }

        /// <summary>
        /// Calculates the new row/column width and updates the rowHeights or columnWidths array.
        /// </summary>
        /// <param name="sender">The transition indicator.</param>
        /// <param name="e">The event.</param>
        private void GridSplitter_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            var viewModel = DataContext as DataTableSimpleData;
            if (viewModel == null)
            {
                return;
            }

            GridSplitter gridSplitter = (GridSplitter)sender;
            // Column splitters are the only ones aligned Right. Their grid column divided by 2
            // gives the data column index, and the width read here is the one the splitter has
            // just set on the definition.
            if (gridSplitter.HorizontalAlignment == System.Windows.HorizontalAlignment.Right)
            {
                int column = (int)gridSplitter.GetValue(Grid.ColumnProperty);
                viewModel.UpdateColumnWidths(column / 2, _tableGrid.ColumnDefinitions[column].Width.Value);
            }
            else
            {
                int row = (int)gridSplitter.GetValue(Grid.RowProperty);
                // The row splitter sits on track 2k, so row / 2 is the data row passed to the view
                // model.
                viewModel.UpdateRowHeight(row / 2, _tableGrid.RowDefinitions[row].Height.Value);
            }
        }

        /// <summary>
        /// Determines if the control is in edit mode.
        /// </summary>
        /// <returns>True if is edit mode, false otherwise.</returns>
        private bool IsControlEditMode()
        {
            // Edit mode here means the control sits inside an ActivityEditorSlideView, whatever
            // mode SetMode last chose.
            return VisualTreeWalker.FindAncestorOfType<ActivityEditorSlideView>(this) != null;
        }

        /// <summary>
        /// Sets the control mode to the mode specified.
        /// </summary>
        /// <param name="editMode">Indicates whether to go to the edit mode or the viewing mode.</param>
        public void SetMode(bool editMode)
        {
            if (editMode)
            {
                // The EditMode state shows the edit border and the toolbar. ViewMode has no
                // setters, so both go back to their default Collapsed values.
                VisualStateManager.GoToState(this, "EditMode", false);
            }
            else
            {
                VisualStateManager.GoToState(this, "ViewMode", false);
            }

            foreach (UIElement child in _tableGrid.Children)
            {
                if (child is SimpleRichTextControlWrapper)
                {
                    SimpleRichTextControlWrapper richTextControlWrapper = (SimpleRichTextControlWrapper)child;
                    richTextControlWrapper.Control.SetMode(editMode);
                }
            }
        }

        /// <summary>
        /// Add row button click handler.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The event arguments.</param>
        private void AddRowButton_Click(object sender, RoutedEventArgs e)
        {
            // The button inherits its DataContext from this control, so this is the current
            // table's view model.
            var viewModel = ((Button)sender).DataContext as DataTableSimpleData;
            if (viewModel != null)
            {
                viewModel.AddRow();
            }
        }

        /// <summary>
        /// Add column button click handler.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The event arguments.</param>
        private void AddColumnButton_Click(object sender, RoutedEventArgs e)
        {
            var viewModel = ((Button)sender).DataContext as DataTableSimpleData;
            if (viewModel != null)
            {
                viewModel.AddColumn();
            }
        }
        
        /// <summary>
        /// Delete row button click handler.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The event arguments.</param>
        private void DeleteRowButton_Click(object sender, RoutedEventArgs e)
        {
            var viewModel = ((Button)sender).DataContext as DataTableSimpleData;
            if (viewModel != null)
            {
                viewModel.DeleteRow();
            }
        }

        /// <summary>
        /// Delete column button click handler.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The event arguments.</param>
        private void DeleteColumnButton_Click(object sender, RoutedEventArgs e)
        {
            var viewModel = ((Button)sender).DataContext as DataTableSimpleData;
            if (viewModel != null)
            {
                viewModel.DeleteColumn();
            }
        }

        /// <summary>
        /// The handler for the SimpleDataChanged event.
        /// </summary>
        /// <param name="managerType">The type of the manager for the data table.</param>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event argument.</param>
        /// <returns>Returns true for handling the event.</returns>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            if (managerType == typeof(SimpleDataChangedEventManager))
            {
                this.UpdateDataTableView();
            }

            // True is returned for every manager type.
            return true;
        }
    }
}
