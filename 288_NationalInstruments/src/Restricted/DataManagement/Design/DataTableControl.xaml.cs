using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.DataManagement.Design;
using NationalInstruments.DataManagement.Resources;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.DataManagement.Design
{
    /// <summary>
    /// A simple table control for viewing data and adding formatting.
    /// </summary>
    public partial class DataTableControl : UserControl
    {
        #region private fields
        /// <summary>
        /// With these defaults the first load adds up to 10 pages of 100 rows, which is 1000 rows.
        /// Another page is added when a row within 5 of the end is loaded.
        /// </summary>
        private const int DefaultPageSize = 100;
        private const int DefaultStartingNumberOfPages = 10;
        private const int DefaultBufferSize = 5;
        private int _pageSize;
        private int _currentRow;
        private int _rowBufferSize;
        private int _startingNumberOfPages;
        private const double DefaultTextSize = 12;
        private bool _addPagesToTable = true;
        private DataTable? _myTable;
        #endregion

        #region Initialization
        /// <summary>
        /// Initializes a new instance of the <see cref="DataTableControl"/> class.
        /// </summary>
        /// <param name="verticalPageSize">Initial size of the page.</param>
        /// <param name="startingNumberOfVerticalPages">Initial number of pages to load.</param>
        public DataTableControl(int verticalPageSize, int startingNumberOfVerticalPages)
        {
            InitializeComponent();
            // The command parameter is unboxed to double. Any other parameter type throws
            // InvalidCastException.
            CommandBindings.Add(new CommandBinding(DataViewerView.ZoomViewer, (sender, args) => Zoom((double)args.Parameter)));
            _pageSize = verticalPageSize;
            _startingNumberOfPages = startingNumberOfVerticalPages;
            _rowBufferSize = DefaultBufferSize;
            TableGrid.ItemContainerGenerator.StatusChanged += (sender, args) =>
            {
                // initializing column headers before the items, results in columns that never show 'on new data' since the
                // control doesn't know that the column elements changed
                if (TableGrid.ItemContainerGenerator.Status == System.Windows.Controls.Primitives.GeneratorStatus.ContainersGenerated)
                // we know that all rows are in the elements by this point
                {
                    // This runs on every switch to ContainersGenerated. It assumes grid column i
                    // and table column i refer to the same column.
                    for (int i = 0; i < TableGrid.Columns.Count; i++)
                    {
                        TableGrid.Columns[i].Header = TableData.Table.Columns[i].Caption;
                    }
                }
            };
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataTableControl"/> class.
        /// </summary>
        public DataTableControl()
            : this(DefaultPageSize, DefaultStartingNumberOfPages)
        {
        }

        /// <summary>
        /// Zooms the display in by specified factor.
        /// </summary>
        /// <param name="zoomFactor">The factor used to zoom.</param>
        public void Zoom(double zoomFactor)
        {
            // Zoom is relative to the 12-point default and does not build on earlier zooms. A
            // factor of 1.5 gives 18, and 1 restores 12.
            double calculatedSize = DefaultTextSize * zoomFactor;
            TableGrid.FontSize = calculatedSize;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the view of the table data.
        /// </summary>
        /// <value>Returns the data view of the table.</value>
        public DataView? TableData
        {
            get
            {
                if (_myTable == null)
                {
                    return null;
                }

                // Each read wraps the table in a new view. Raising a TableData change makes the
                // grid rebind to the current rows.
                return _myTable.AsDataView();
            }
        }

        /// <summary>
        /// Gets the data element of the table data.
        /// </summary>
        /// <value>The data associated with the table.</value>
        public virtual IDataElement TableDataElement
        {
            get
            {
                var type = DataContext == null ? ValriTor.Unset : DataContext.GetValriTor();
                // The element reads DataContext through a lambda, so it sees the value at
                // evaluation time rather than at construction. The type is Unset when there is no
                // DataContext.
                return new NativeDataElement(() => DataContext, DataCaptureStrings.CapturedProbeItemName, DataCaptureStrings.TableProbeName, type);
            }
        }

        /// <summary>
        /// Gets or sets the data enumerator that works through the cursor. May be
        /// null if cursor or table is empty.
        /// </summary>
        /// <value>The data enumerator.</value>
        protected IEnumerator<string[]> NewDataEnumerator { get; set; } = default!;

        /// <summary>
        /// Gets or sets the size of each table page which is added.
        /// </summary>
        /// <value>Size of the page.</value>
        protected int PageSize
        {
            get
            {
                return _pageSize;
            }

            set
            {
                _pageSize = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the number of rows from the end of the table that
        /// activate adding another page.
        /// </summary>
        /// <value>The size of the row buffer.</value>
        protected int RowBufferSize
        {
            get
            {
                return _rowBufferSize;
            }

            set
            {
                _rowBufferSize = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the number of pages to add initially.
        /// </summary>
        /// <value>The number of starting pages.</value>
        protected int StartingNumberOfPages
        {
            get
            {
                return _startingNumberOfPages;
            }

            set
            {
                _startingNumberOfPages = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Initializes the table data.
        /// </summary>
        /// <param name="firstRowIsColumnHeaders">Indicates whether the first row is column headers.</param>
        /// <param name="firstRowIsRowHeaders">Indicates whether the first row is row headers.</param>
        /// <param name="isAnalogWaveform">Indicates whether the data associated with this table is analog waveform data.</param>
        protected void InitializeTableData(bool firstRowIsColumnHeaders, bool firstRowIsRowHeaders, bool isAnalogWaveform)
        {
            // NewDataEnumerator must be set, and positioned before its first row, before this
            // runs.
            _currentRow = 0;
            // The first call sets the column style and header visibility. Later calls only Reset
            // the table, which drops rows and columns, and keep the settings from the first call.
            if (_myTable == null)
            {
                _myTable = new();
                _myTable.Locale = CultureInfo.CurrentCulture;
                SetColumnStyle(isAnalogWaveform);

                TableGrid.HeadersVisibility =
                    firstRowIsColumnHeaders && firstRowIsRowHeaders ? DataGridHeadersVisibility.All :
                    firstRowIsColumnHeaders ? DataGridHeadersVisibility.Column :
                    firstRowIsRowHeaders ? DataGridHeadersVisibility.Row :
                    DataGridHeadersVisibility.None;
            }
            else
            {
                _myTable.Reset();
            }

            // The width of the first row fixes the column count. A later row with more values than
            // columns makes Rows.Add throw. An empty enumerator leaves a table with no columns and
            // no rows.
            bool moreData = NewDataEnumerator.MoveNext();
            int currentNumberOfColumns = moreData ? NewDataEnumerator.Current.GetLength(0) : 0;
            for (int i = 0; i < currentNumberOfColumns; i++)
            {
                _myTable.Columns.Add().Caption = firstRowIsColumnHeaders ? NewDataEnumerator.Current[i] : string.Empty;
            }

            // The header row is skipped as data but still counted, so _currentRow stays one above
            // the table's row count.
            if (firstRowIsColumnHeaders)
            {
                moreData = NewDataEnumerator.MoveNext();
                _currentRow++;
            }

            if (moreData)
            {
                // Adding stops early when the data runs out.
                for (int pageToAdd = 0; pageToAdd < StartingNumberOfPages; pageToAdd++)
                {
                    if (!AddPageToTable())
                    {
                        break;
                    }
                }
            }

            OnPropertyChanged(nameof(TableData));
        }

        private void TableGrid_LoadingRow(object? sender, DataGridRowEventArgs e)
        {
            e.Row.Header = e.Row.GetIndex().ToString(CultureInfo.CurrentCulture);
            // A page is appended once a loaded row index passes _currentRow minus the buffer.
            // Example: 1000 rows and a buffer of 5 means loading row 996 adds rows 1000 to 1099.
            if (_addPagesToTable && _currentRow - RowBufferSize < e.Row.GetIndex())
            {
                AddPageToTable();
            }
        }

        /// <summary>
        /// Current is the next row waiting to be added. Returns false and turns paging off when the
        /// data ends, and true when a full page was added and more rows remain.
        /// </summary>
        private bool AddPageToTable()
        {
            // Paging is switched back on at every call, so a reinitialised table can page again.
            _addPagesToTable = true;
            int end = PageSize;
            if (NewDataEnumerator.Current == null)
            {
                _addPagesToTable = false;
                return false;
            }

            for (int numRows = 0; numRows < end; numRows++)
            {
                _myTable!.Rows.Add(NewDataEnumerator.Current);
                _currentRow++;
                if (!NewDataEnumerator.MoveNext())
                {
                    _addPagesToTable = false;
                    return false;
                }
            }

            return true;
        }
        #endregion

        #region CursorTable Data Coloring
        /// <summary>
        /// Sets the column style.
        /// </summary>
        /// <param name="doubleGridLine">if set to <c>true</c> the table will show double chunks of data.</param>
        protected void SetColumnStyle(bool doubleGridLine)
        {
            // Styles are applied on Loaded because the grid's columns exist only by then. Columns
            // 2, 4, 6 and so on get a thick left border, so columns read as pairs.
            if (doubleGridLine)
            {
                int i = 0;

                TableGrid.Loaded += (s, e) =>
                {
                    i = 0;
                    TableGrid.Columns.SafeForEach(column =>
                {
                    if (i != 0 && i % 2 == 0)
                    {
                        column.CellStyle = FindResource("cellStyle_doubleGridLine") as Style;
                    }

                    i++;
                });
                };
            }
        }
        #endregion CursorTable Data Coloring
    }
}
