namespace NationalInstruments.DAQmx.SystemDesigner.SctWindow
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using NationalInstruments.Composition;
    using NationalInstruments.Core;
    using NationalInstruments.Core.Platform;
    using NationalInstruments.DAQmx.SystemDesigner.SctWindow.Resources;

    /// <summary>
    /// A window to configure a view of a specific data model.
    /// </summary>
    public partial class ConfigurationWindow
    {
        private readonly Func<ConfigurationWindow, Task<bool>> applyConfig;

        /// <summary>
        /// Handlers are kept here so grids built later by SetDataItems can be subscribed to them;
        /// the event accessors also wire them into grids that already exist.
        /// </summary>
        private readonly IList<EventHandler<DataGridItemChangedEventArgs>> onDataUpdateHandlers;
        private IList<CustomDataGrid> dataGrids;
        private Dictionary<DataGrid, Expander> dataGridExpanders;
        private ICustomColumnStrategy[] customColumnStrategies;
        private IList<string> columnHeaders;
        private IList<string> groupHeaders;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigurationWindow"/> class.
        /// </summary>
        /// <param name="sctWindowTitle">Name of the DAQ device being configured by user.</param>
        public ConfigurationWindow(string sctWindowTitle)
        {
            this.InitializeComponent();
            this.Title = sctWindowTitle;
            // Strategies are matched by exact property type in CustomDataGrid, so each type needs
            // its own entry here.
            this.customColumnStrategies = new ICustomColumnStrategy[]
            {
                new AnalogValueTextColumnStrategy(),
                new CustomComboBoxColumnStrategy(),
            };

            this.dataGrids = new List<CustomDataGrid>();
            this.onDataUpdateHandlers = new List<EventHandler<DataGridItemChangedEventArgs>>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigurationWindow"/> class.
        /// </summary>
        /// <param name="sctWindowTitle">Name of the DAQ device being configured by user.</param>
        /// <param name="applyConfig">Optional function that is called when the OK button
        /// is clicked.</param>
        public ConfigurationWindow(string sctWindowTitle, Func<ConfigurationWindow, Task<bool>> applyConfig)
            : this(sctWindowTitle)
        {
            this.applyConfig = applyConfig;
        }

        /// <summary>
        /// Occurs when a value in the data grid is changed by the user.
        /// </summary>
        public event EventHandler<DataGridItemChangedEventArgs> OnDataUpdate
        {
            // Subscribing attaches the handler to every current grid and records it for grids
            // created later.
            add
            {
                this.onDataUpdateHandlers.Add(value);
                foreach (var dataGrid in this.dataGrids)
                {
                    dataGrid.OnDataUpdate += value;
                }
            }

            remove
            {
                this.onDataUpdateHandlers.Remove(value);
                foreach (var dataGrid in this.dataGrids)
                {
                    dataGrid.OnDataUpdate -= value;
                }
            }
        }

        /// <summary>
        /// Gets or sets a string to display to the user.
        /// </summary>
        public string MessageText
        {
            get
            {
                return this.MessageTextBlock.Text;
            }

            set
            {
                this.MessageTextBlock.Text = value;
            }
        }

        /// <summary>
        /// Sets whether the Cancel button is shown.
        /// </summary>
        public bool ShowCancelButton
        {
            set
            {
                if (value)
                {
                    this.CancelButton.Visibility = Visibility.Visible;
                }
                else
                {
                    this.CancelButton.Visibility = Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Specifies values, and optionally column headers, to display in the view.
        /// </summary>
        /// <typeparam name="T">Class which should be defined in the constraint.</typeparam>
        /// <param name="dataItems">List of values to display.</param>
        /// <param name="columnHeaders">List of column headers. First item is header for first column.</param>
        public void SetDataItems<T>(IList<T> dataItems, IList<string> columnHeaders = null)
            where T : class
        {
            // The items are copied into an ObservableCollection, because RefreshItem casts
            // ItemsSource to that type to remove and reinsert rows.
            var itemsSource = new ObservableCollection<object>(dataItems);
            this.columnHeaders = columnHeaders;

            // Handlers are detached from the old grids before the container is emptied, so a
            // handler is never attached twice across repeated calls.
            this.ClearDataGrids();
            var dataGrid = this.CreateDataGrid(itemsSource, this.columnHeaders);
            EnumerableHelper.ForEach(this.onDataUpdateHandlers, handler => dataGrid.OnDataUpdate += handler);
            this.DataContainer.Children.Add(dataGrid);
            this.dataGrids.Add(dataGrid);
        }

        /// <summary>
        /// Specifies values, and optionally column headers, to display in the view.
        /// Values are grouped within expander items.
        /// </summary>
        /// <typeparam name="T">Class which should be defined in the constraint.</typeparam>
        /// <param name="dataItemGroups">A list of groups of values to display.</param>
        /// <param name="groupHeaders">Optional names of groups. First item is name of first group.</param>
        /// <param name="columnHeaders">Optional names of columns. First item is header for first column in each group.</param>
        public void SetDataItems<T>(IList<IList<T>> dataItemGroups, IList<string> groupHeaders = null, IList<string> columnHeaders = null)
        {
            this.columnHeaders = columnHeaders;
            this.groupHeaders = groupHeaders;

            this.ClearDataGrids();

            this.dataGridExpanders = new Dictionary<DataGrid, Expander>();

            // ClearDataGrids has already removed any earlier subscription, so only one
            // ScrollChanged handler is attached.
            this.DataScrollViewer.ScrollChanged += this.DataScrollViewer_ScrollChanged;

            for (int i = 0; i < dataItemGroups.Count; i++)
            {
                var itemsSource = new ObservableCollection<object>(dataItemGroups[i].Cast<object>());

                var dataGrid = this.CreateDataGrid(itemsSource, this.columnHeaders);
                dataGrid.SizeChanged += this.DataGrid_SizeChanged;
                EnumerableHelper.ForEach(this.onDataUpdateHandlers, handler => dataGrid.OnDataUpdate += handler);
                var expander = new Expander
                {
                    Header = this.groupHeaders != null && i < this.groupHeaders.Count ? this.groupHeaders[i] : string.Empty,
                    Content = dataGrid,
                    IsExpanded = true,
                };

                this.DataContainer.Children.Add(expander);

                this.dataGrids.Add(dataGrid);
                // UpdateExpanderVisibleRowsLabel looks up every grid in this map, so it only works
                // for grids created by this grouped overload.
                this.dataGridExpanders[dataGrid] = expander;
            }
        }

        /// <summary>
        /// Specifies indexes of items in the first data grid to highlight.
        /// </summary>
        /// <param name="highlightIndexes">List of indexes to specify rows to highlight.</param>
        public void SetHighlightedItems(SortedSet<int> highlightIndexes)
        {
            // Throws InvalidOperationException if no grid has been created yet.
            this.dataGrids.First().SetHighlightedItems(highlightIndexes);
        }

        /// <summary>
        /// Specifies indexes of items to highlight.
        /// </summary>
        /// <param name="highlightIndexes">List of lists of indexes to specify rows to highlight in each group.</param>
        public void SetHighlightedItems(IList<SortedSet<int>> highlightIndexes)
        {
            // The index list must have at least as many entries as there are grids, otherwise the
            // indexer throws.
            for (var i = 0; i < this.dataGrids.Count; i++)
            {
                this.dataGrids[i].SetHighlightedItems(highlightIndexes[i]);
            }
        }

        /// <summary>
        /// Gets the values displayed in the view.
        /// </summary>
        /// <returns>An enumerable of groups of values.</returns>
        public IEnumerable<IEnumerable<object>> GetDataItems()
        {
            // The query is lazy, so it reads the grids' items when it is enumerated, not when this
            // method is called.
            return this.dataGrids.Select(dataGrid => dataGrid.Items.Cast<object>());
        }

        /// <summary>
        /// Displays the window modally and returns when it is closed.
        /// </summary>
        /// <param name="reference">The element reference for the modal owner.</param>
        /// <param name="closeHandler">The handler called user closes the dialog.</param>
        /// <param name="userState">The user state object.</param>
        /// <param name="host">A custom user interface host.</param>
        public override void ShowModal(DependencyObject reference, DialogCloseHandler closeHandler, object userState, ICompositionHost host)
        {
            // Outside test mode the dialog is shown with ShowDialog, and the close handler, user
            // state and host are not used.
            if (!ShowModalTestMode)
            {
                this.ShowDialog();
            }
            else
            {
                // The base's full form: its three-argument form comes back here through this override.
                base.ShowModal(reference, closeHandler, userState, host);
            }
        }

        private async void OnClickOk(object sender, RoutedEventArgs e)
        {
            var success = true;
            // applyConfig runs only when at least one grid exists; otherwise OK closes the dialog
            // directly.
            if (this.dataGrids.Any() && this.applyConfig != null)
            {
                success = await this.applyConfig(this);
            }

            // If applyConfig returns false, the dialog stays open so the user can correct the
            // values.
            if (success)
            {
                this.DialogResult = true;
            }
        }

        private CustomDataGrid CreateDataGrid(ObservableCollection<object> itemsSource, IList<string> columnHeaders = null)
        {
            var dataGrid = new CustomDataGrid(this.customColumnStrategies);
            dataGrid.SetColumnHeaders(columnHeaders);
            dataGrid.AutoGeneratingColumn += this.DataGrid_AutoGeneratingColumn;
            dataGrid.PreviewMouseWheel += this.DataGrid_PreviewMouseWheel;
            dataGrid.SelectedCellsChanged += this.DataGrid_SelectedCellsChanged;
            dataGrid.ItemsSource = itemsSource;
            return dataGrid;
        }

        private void ClearDataGrids()
        {
            EnumerableHelper.ForEach(this.dataGrids, dataGrid =>
                EnumerableHelper.ForEach(this.onDataUpdateHandlers, handler => dataGrid.OnDataUpdate -= handler));

            this.DataScrollViewer.ScrollChanged -= this.DataScrollViewer_ScrollChanged;
            this.dataGrids.Clear();
            this.DataContainer.Children.Clear();
        }

        private void DataGrid_SelectedCellsChanged(object sender, SelectedCellsChangedEventArgs e)
        {
            // A negative SelectedIndex is ignored, so clearing other grids below does not set off
            // a chain of clearing events back here.
            if (((DataGrid)sender).SelectedIndex < 0)
            {
                return;
            }

            // Only one grid holds a selection at a time; selecting a row clears the selection in
            // every other grid.
            var source = new[] { (DataGrid)sender };
            foreach (var dataGrid in this.dataGrids.Except(source))
            {
                dataGrid.SelectedIndex = -1;
            }
        }

        private void DataGrid_AutoGeneratingColumn(object sender, DataGridAutoGeneratingColumnEventArgs e)
        {
            if (e.Column is DataGridTextColumn column)
            {
                // The default style for TextBlock only comes from Aero.NormalColor.xaml, but the default style for TextBox
                // a resource that must be explicitly merged (usually from Themes/Generic.xaml).
                // We set this inline here because the DataGridColumns don't define a style that targets FrameworkElement.
                var elementStyle = this.FindResource(typeof(TextBlock)) as Style;
                column.ElementStyle = elementStyle;

                var editingElementStyle = this.FindResource(typeof(TextBox)) as Style;
                column.EditingElementStyle = editingElementStyle;
            }
        }

        // Raise mouse wheel events to parent stack panel which has events attached.
        private void DataGrid_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            if (!e.Handled)
            {
                // The DataGrid's own ScrollViewer would otherwise consume the wheel; re-raising it
                // on the parent lets the outer ScrollViewer scroll.
                e.Handled = true;
                var eventArg = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta)
                {
                    RoutedEvent = MouseWheelEvent,
                    Source = sender,
                };
                var parent = ((Control)sender).Parent as UIElement;
                // If the grid's Parent is not a UIElement, parent is null and this line throws.
                parent.RaiseEvent(eventArg);
            }
        }

        private void DataGrid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            this.UpdateExpanderVisibleRowsLabel();
        }

        private void DataScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            this.UpdateExpanderVisibleRowsLabel();
        }

        private void ConfigurationWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // When no data was set, the scroll area is collapsed so only the message and buttons
            // show.
            this.DataScrollViewer.Visibility =
                this.dataGrids.Any()
                ? Visibility.Visible
                : Visibility.Collapsed;
        }

        private void UpdateExpanderVisibleRowsLabel()
        {
            // A row counts as visible when its top edge is above the bottom of the scroll viewer,
            // with both positions in window coordinates.
            Point topLeftCornerScrollViewer = this.DataScrollViewer.TranslatePoint(new Point(0, 0), this);
            for (var dataGridCount = 0; dataGridCount < this.dataGrids.Count; dataGridCount++)
            {
                var dataGrid = this.dataGrids[dataGridCount];
                var expander = this.dataGridExpanders[dataGrid];
                int itemCount = dataGrid.Items.Count;
                int visibleRowCount = 0;

                if (this.dataGridExpanders[dataGrid].IsExpanded)
                {
                    for (var rowIndex = 0; rowIndex < itemCount; rowIndex++)
                    {
                        // ContainerFromIndex returns null for rows that have not been generated
                        // yet, and the cast and call then throw.
                        if (((DataGridRow)dataGrid.ItemContainerGenerator.ContainerFromIndex(rowIndex)).TranslatePoint(new Point(0, 0), this).Y < topLeftCornerScrollViewer.Y + this.DataScrollViewer.DesiredSize.Height)
                        {
                            visibleRowCount++;
                        }
                    }
                }

                // Example: with 3 of 8 rows above the viewport bottom, the label reads 3 of 8
                // using the localized format.
                var visibleRowCountLabel = string.Format(LocalizedStrings.VisibleRowCountLabel, visibleRowCount, itemCount);

                if (this.groupHeaders != null && dataGridCount < this.groupHeaders.Count)
                {
                    expander.Header = this.groupHeaders[dataGridCount] + " " + visibleRowCountLabel;
                }
                else
                {
                    expander.Header = visibleRowCountLabel;
                }
            }
         }
    }
}
