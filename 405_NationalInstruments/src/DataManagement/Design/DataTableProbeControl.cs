using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataTypes;
using NationalInstruments.DataManagement.SourceModel;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Show the data table in a readonly control for DataDepot
    /// </summary>
    public partial class DataTableProbeControl : IDataView
    {
        private DataTableViewModel _viewModel;
        private ValriTor _probeType;

        /// <summary>
        /// Constructs an instance of the Data Depot Table view for probes or Indicators.
        /// </summary>
        /// <param name="isForProbe">True if used for a probe, false otherwise</param>
        /// <param name="type">specifies the original type of the data()</param>
        public DataTableProbeControl(bool isForProbe, ValriTor type)
        {
            _probeType = type;
            InitializeComponent();

            DataContextChanged += HandleDataContextChanged;
            // Weak handlers let the grid's events avoid keeping this control alive.
            WeakEventManager<DataGrid, DataGridAutoGeneratingColumnEventArgs>.AddHandler(TableGrid, "AutoGeneratingColumn", OnAutoGeneratingColumn);
            // Selection is normalized on mouse up, so after every click or drag it becomes one
            // rectangle.
            WeakEventManager<DataGrid, EventArgs>.AddHandler(TableGrid, "MouseUp", TableGrid_SelectedCellsChanged);
            WeakEventManager<DataGrid, EventArgs>.AddHandler(TableGrid, "ViewportPositionChanged", OnViewportRangeChanged);
            // A resize changes how many rows and columns fit, so it reuses the viewport handler.
            WeakEventManager<DataGrid, EventArgs>.AddHandler(TableGrid, "SizeChanged", OnViewportRangeChanged);

            TableGrid.AlternatingRowBackgrounds = new List<Brush>
            {
                (Brush) Resources["NIWhiteBlueBrush"],
                (Brush) Resources["NICoolBlue98Brush"]
            };

            ContextMenuSupport.AddCreateContextMenuHandler(View, HandleCreateContextMenu);
            View.CommandBindings.Add(new CommandBinding(ApplicationCommands.Copy, HandleCopyExecuted));
            if (isForProbe)
            {
                UpdateGridForProbe();
            }

            // These are the default size and the minimums. The IDataView MinWidth and MinHeight
            // setters can change the minimums later.
            Width = 270;
            Height = 150;
            MinHeight = 40;
            MinWidth = 100;

        }

        /// <summary>
        /// Determines whether a probe element type is supported.
        /// </summary>
        /// <param name="type">The type of the data being probed.</param>
        /// <returns>True if the type is supported by the Data Depot Viewer.</returns>
        public static DataViewSupportLevel IsTypeSupported(ValriTor type)
        {
            // Only non-scalar types the data enumerator factory can lay out as a table are
            // supported.
            if (type.IsUnset())
            {
                return DataViewSupportLevel.NotSupported;
            }
            if (PFTypes.IsScalar(type))
            {
                return DataViewSupportLevel.NotSupported;
            }
            if (!DataEnumeratorFactory.SupportsType(type))
            {
                return DataViewSupportLevel.NotSupported;
            }
            return DataViewSupportLevel.Primary;
        }

        /// <summary>
        /// Makes the cell selection contiguous
        /// If the user selects with the CTRL key down, we still make the selection contiguous.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event data.</param>
        private void TableGrid_SelectedCellsChanged(object sender, EventArgs e) => MakeSelectionContiguous();

        /// <summary>
        /// Makes the selection contiguous.
        /// </summary>
        private void MakeSelectionContiguous()
        {
            IEnumerable<Range<int>> selectedColumnRanges = TableGrid.SelectedColumnRanges;
            IEnumerable<Range<int>> selectedRowRanges = TableGrid.SelectedRowRanges;

            // When either range list is empty there is nothing to normalize, and the selection is
            // left alone.
            if (selectedColumnRanges.Any() && selectedRowRanges.Any())
            {
                // The bounding box of all the selected ranges replaces any disjoint selection. For
                // example, columns 1–2 and 5 with rows 0–3 become columns 1–5, rows 0–3.
                int minColumn = selectedColumnRanges.Min(x => x.Minimum);
                int minRow = selectedRowRanges.Min(x => x.Minimum);
                int maxColumn = selectedColumnRanges.Max(x => x.Maximum);
                int maxRow = selectedRowRanges.Max(x => x.Maximum);

                // This throws if DataContext has never produced a view model, since _viewModel is
                // used here without a null check.
                _viewModel.SelectedRange = new Rect(new Point(minColumn, minRow), new Point(maxColumn, maxRow));

                // TableIndex takes row first, then column, while the Rect above uses column as X
                // and row as Y.
                TableGrid.Select(new NationalInstruments.Controls.Primitives.Tables.TableIndex(minRow, minColumn), new NationalInstruments.Controls.Primitives.Tables.TableIndex(maxRow, maxColumn));
            }
        }

        private static void HandleCopyExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            var target = e.OriginalSource as DataTableProbeControl;

            // Copy acts only when the command starts on this control, not on a child element.
            target?.CopyTableGridSelection();
        }

        private static void HandleCreateContextMenu(object sender, RoutedEventArgs e)
        {
            if (e is CreateContextMenuRoutedEventArgs tagged)
            {
                // The menu entry carries the sender as its parameter, which the copy handlers cast
                // back to this control.
                var customCommand = new ShellCommandInstance(_copyCommand, sender);
                tagged.Add(customCommand);
            }
        }

        // context menu copy command
        private static readonly ShellRelayCommand _copyCommand =
                new ShellRelayCommand(HandleContextMenuCopyExecuted, CanHandleContextMenuCopyExecuted)
                {
                    LabelTitle = NationalInstruments.PlatformFramework.Resources.LocalizedStrings.DocumentCommands_Copy,

                    LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(DataTableProbeControl), "SourceModel/Shell/Images/Copy_32x32.png"),
                    SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(DataTableProbeControl), "SourceModel/Shell/Images/Copy_16x16.png")
                };

        private static void HandleContextMenuCopyExecuted(ICommandParameter parameter,
            NationalInstruments.Composition.ICompositionHost host, NationalInstruments.Shell.DocumentEditSite site)
        {
            var target = parameter.Parameter as DataTableProbeControl;

            target?.CopyTableGridSelection();
        }

        private static bool CanHandleContextMenuCopyExecuted(ICommandParameter parameter, 
            NationalInstruments.Composition.ICompositionHost host, NationalInstruments.Shell.DocumentEditSite site)
        {
            var target = parameter.Parameter as DataTableProbeControl;

            if (target != null)
            {
                var datagrid = target.TableGrid;
                if (datagrid != null)
                {
                    if (datagrid.SelectedRowRanges.Any() && datagrid.SelectedColumnRanges.Any())
                        return true;
                }
            }

            return false;
        }

        private void CopyTableGridSelection()
        {
            // Normalizing first ensures the single first row range and column range cover the
            // whole selection.
            MakeSelectionContiguous();
            var datagrid = TableGrid;
            if (datagrid != null)
            {
                if (datagrid.SelectedRowRanges.Any() && datagrid.SelectedColumnRanges.Any())
                {
                    Range<int> rowRange = datagrid.SelectedRowRanges.First();
                    Range<int> columnRange = datagrid.SelectedColumnRanges.First();

                    // DataGrid model values break at count == int.MaxValue, where we should handle an error
                    if (columnRange.Maximum >= int.MaxValue || rowRange.Maximum >= int.MaxValue)
                    {
                        return;
                    }

                    // Long arithmetic keeps a range reaching int.MaxValue from overflowing,
                    // although such a range has already returned above.
                    long count = columnRange.Maximum - columnRange.Minimum + 1;
                    long rowcount = rowRange.Maximum - rowRange.Minimum + 1;

                    // Da_2891: The selection range returned above was considering non-existent Rows and Columns
                    // Since no maximum range value was provided, the range was defaulting to int.Max.
                    // What We Copy depends on that Range only so we need to trim down the copied values.
                    if (count > datagrid.Columns.Count) count = datagrid.Columns.Count;
                    // This assumes ItemsSource is an ICollection. A DataDepotTableCollection is
                    // one.
                    if (rowcount > ((ICollection)datagrid.ItemsSource).Count) rowcount = ((ICollection)datagrid.ItemsSource).Count;

                    var cells = datagrid.SelectedCells.ToList();
                    string stringToCopy = string.Empty;
                    for (int iRow = 0; iRow < rowcount; iRow++)
                    {
                        for (int iColumn = 0; iColumn < count; iColumn++)
                        {
                            // Cells are assumed to be in row-major order over the trimmed
                            // rectangle. For example, with 3 columns, row 2 column 1 is at index
                            // 7.
                            long index = iColumn + (count * iRow);
                            if (index < cells.Count)
                            {
                                DataGridCellInfo info = cells[(int)index];
                                // The data is read through the column descriptor, which is offset
                                // by the selection's first column, rather than through the cell's
                                // displayed value.
                                PropertyDescriptor properties = ((ITypedList)datagrid.ItemsSource).GetItemProperties(null)[columnRange.Minimum + iColumn];
                                stringToCopy += properties.GetValue(info.Item);
                                if (iColumn < count - 1)
                                {
                                    stringToCopy += "\t";
                                }
                                else
                                {
                                    // Each row ends with CRLF and cells are separated by tabs, the
                                    // layout spreadsheet pastes expect.
                                    stringToCopy += "\r\n";
                                }
                            }
                        }
                    }
                    PlatformClipboard.SetText(stringToCopy);
                }
            }
        }

        private void OnAutoGeneratingColumn(object sender, DataGridAutoGeneratingColumnEventArgs e)
        {
            if (e.Column is DataGridTemplateColumn column)
            {
                column.CellTemplate = (DataTemplate)Resources["DataGridCellDataTemplate"];
            }
        }

        private void OnViewportRangeChanged(object sender, EventArgs eventArgs)
        {
            // In order to find the viewport range, we need to get the index after which rows and columns are hidden.
            // Since we know the row height and column width, we can figure out the number of rows and columns
            // visible on the screen.
            int w = TableGrid.MinColumnWidth > 0 ? (int)(TableGrid.ActualWidth / TableGrid.MinColumnWidth) : 0;
            int h = TableGrid.RowHeight > 0 ? (int)(TableGrid.ActualHeight / TableGrid.RowHeight) : 0;

            _viewModel?.ViewportRangeChanged(TableGrid.ViewportIndex, h, w);
        }

        private void HandleDataContextChanged(object sender, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            // A view model supplied as DataContext is used directly. Any other object is wrapped
            // as raw probe data.
            _viewModel = DataContext as DataTableViewModel;
            if (_viewModel == null)
            {
                var element = new NativeDataElement(() => DataContext,
                    NationalInstruments.PlatformFramework.Resources.LocalizedStrings.ProbeItemName, // default element name
                    NationalInstruments.PlatformFramework.Resources.LocalizedStrings.ProbeName, // default element description
                    GetDataElementType());

                _viewModel = new DataTableViewModel(element, false);
                // The view model is set on the inner grid only, so the control's own DataContext
                // remains the raw data.
                MainGrid.DataContext = _viewModel;
            }
        }

        private void UpdateGridForProbe()
        {
            TableGrid.RowHeaderWidth = 45;
            TableGrid.ColumnHeaderHeight = 20;
            TableGrid.VerticalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Auto;
            TableGrid.HorizontalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Auto;
        }

        private ValriTor GetDataElementType()
        {
            if (DataContext == null)
                return ValriTor.Unset;

            // The declared probe type takes precedence when the data can be converted to it. It is
            // also used when the conversion check throws.
            if (!_probeType.IsUnset())
            {
                try
                {
                    if (DataServices.CanConvertData(DataContext.GetValriTor(), _probeType))
                    {
                        return _probeType;
                    }
                }
                catch (InvalidOperationException)
                {
                    return _probeType;
                }
            }

            // This falls back to the data's own runtime type.
            return DataContext.GetValriTor();
        }

        #region IDataView Implementation

        /// <summary>
        /// Gets the actual UI element, not associated with any specific data handling that should be used 
        /// as a "surface" to be integrated into ProbeUserControl and WaveformProbeControl.
        /// </summary>
        public PlatformVisual View
        {
            get { return this; }
        }

        /// <inheritdoc />
        double IDataView.MinWidth
        {
            get { return MinWidth; }
            set { MinWidth = value; }
        }

        /// <inheritdoc />
        double IDataView.MinHeight
        {
            get { return MinHeight; }
            set { MinHeight = value; }
        }

        #endregion

        #region IDisposable member
        /// <summary>
        /// Imeplements IDisposable
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Default dispose implementation
        /// </summary>
        /// <param name="disposing">explicitly or implicitly disposing</param>
        protected virtual void Dispose(bool disposing)
        {
        }
        #endregion
    }
}
