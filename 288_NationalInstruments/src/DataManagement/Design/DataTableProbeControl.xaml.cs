using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataManagement.Resources;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.Shell;

namespace NationalInstruments.DataManagement.Design
{
	/// <summary>
	/// Interaction logic for DataTableProbeControl.xaml
	/// </summary>
	public partial class DataTableProbeControl : IDataView, IDisposable
	{
		#region Fields

		private readonly Func<object, string> _getFormattedValue;
		private DataTableViewModel _viewModel;
		private ValriTor _probeType;

		/// <summary>
		/// Static commands are shared by every table instance. The control they act on arrives as
		/// the command parameter, so both execute and can-execute resolve it from there.
		/// </summary>
		private static readonly ShellRelayCommand _copyCommand = new ShellRelayCommand(
			HandleContextMenuCopyExecuted,
			HasSelection)
		{
			UniqueId = "NI.DataCommands:DataTableCopy",
			LabelTitle = PlatformFramework.Resources.LocalizedStrings.DocumentCommands_Copy,
			LargeImageSource = ResourceHelpers.LoadImage(typeof(DataTableProbeControl), "SourceModel/Shell/Images/Copy_32x32.png"),
			SmallImageSource = ResourceHelpers.LoadImage(typeof(DataTableProbeControl), "SourceModel/Shell/Images/Copy_16x16.png")
		};

		private static readonly ShellRelayCommand _captureSelectedDataCommand = new ShellRelayCommand(
			HandleCaptureSelectionExecuted,
			HasSelection)
		{
			UniqueId = "NI.DataCommands:DataTableCaptureSelectedData",
			LabelTitle = LocalizedStrings.CaptureSelectedDataLabel
		};

		#endregion

		#region Construction

		/// <summary>
		/// Initializes a new instance of the <see cref="DataTableProbeControl" /> class.
		/// </summary>
		/// <param name="isForProbe">Whether this control is being instantiated from probe code. When auto generating
		/// control instances fro visualizers, pass <e>false</e> for this value.</param>
		/// <param name="type">The type of the data which this control will be visualizing</param>
		public DataTableProbeControl(bool isForProbe, ValriTor type)
			: this (isForProbe, type, null)
		{ }

		/// <summary>
		/// Initializes a new instance of the <see cref="DataTableProbeControl" /> class.
		/// </summary>
		/// <param name="isForProbe">Whether this control is being instantiated from probe code. When auto generating
		/// control instances fro visualizers, pass <e>false</e> for this value.</param>
		/// <param name="type">The type of the data which this control will be visualizing</param>
		/// <param name="getFormattedValue">Optional Func for getting a formatted value from a raw value.</param>
		public DataTableProbeControl(
			bool isForProbe,
			ValriTor type,
			Func<object, string> getFormattedValue)
		{
			_probeType = type;
			_getFormattedValue = getFormattedValue;

			InitializeComponent();

			DataContextChanged += HandleDataContextChanged;
			// Support getting notified when the table needs a new style during startup
			WeakEventManager<DataViewer, DataViewerAutoGeneratingColumnEventArgs>.AddHandler(
				TableGrid,
				"AutoGeneratingColumn",
				OnAutoGeneratingColumn);

			// Selection is normalised on mouse up, not on every change, so a drag is only
			// collapsed to a rectangle once it ends.
			WeakEventManager<DataViewer, EventArgs>.AddHandler(TableGrid, "MouseUp", TableGrid_SelectedCellsChanged);

			// Scrolling and resizing both change how many rows and columns are visible, so both
			// feed the same viewport handler.
			WeakEventManager<DataViewer, EventArgs>.AddHandler(TableGrid, "ViewportPositionChanged", OnViewportRangeChanged);
			WeakEventManager<DataViewer, EventArgs>.AddHandler(TableGrid, "SizeChanged", OnViewportRangeChanged);
			TableGrid.AlternatingRowBackgrounds = new List<Brush>
			{
				(Brush)Resources["NIWhiteBlueBrush"],
				(Brush)Resources["NICoolBlue98Brush"]
			};

			// Copy is wired twice: the context menu runs through the shell command, and Ctrl+C
			// runs through the routed ApplicationCommands.Copy binding on the view.
			ContextMenuSupport.AddCreateContextMenuHandler(
				View,
				new RoutedEventHandler(HandleCreateContextMenu));
			View.CommandBindings.Add(
				new CommandBinding(
					ApplicationCommands.Copy,
					HandleCopyExecuted));

			if (isForProbe)
			{
				UpdateGridForProbe();
			}

			Width = 270;
			Height = 150;
			MinHeight = 40;
			MinWidth = 100;
		}

		#endregion

		#region Public members

		/// <summary>
		/// Provide access to the control being used as a view.
		/// </summary>
		public PlatformVisual View => this;

		// The view's sizes, as the data view contract gives them to the probe windows (declared here so that a
		// runtime without the framework element's assembly can still load the type).
		double IDataView.Width { get => Width; set => Width = value; }
		
		double IDataView.Height { get => Height; set => Height = value; }
		
		double IDataView.MinWidth { get => MinWidth; set => MinWidth = value; }
		
		double IDataView.MinHeight { get => MinHeight; set => MinHeight = value; }

		/// <summary>
		/// Determines if the viewer type can visualize the data type.
		/// </summary>
		/// <param name="type">ValriTor to test.</param>
		/// <returns>
		/// Support level including Unsupported, CompatibleWithCast, ExactMatch.
		/// </returns>
		public static DataViewSupportLevel IsTypeSupported(ValriTor type)
		{
			// Only non-scalar types with a data enumerator are shown; an unset or scalar type is
			// always rejected.
			if (type.IsUnset())
			{
				return DataViewSupportLevel.Unsupported;
			}

			if (PFTypes.IsScalar(type))
			{
				return DataViewSupportLevel.Unsupported;
			}

			if (!DataEnumeratorFactory.SupportsType(type))
			{
				return DataViewSupportLevel.Unsupported;
			}

			return DataViewSupportLevel.ExactMatch;
		}

		#endregion

		#region Event handling

		private void TableGrid_SelectedCellsChanged(
			object sender,
			EventArgs e)
		{
			MakeSelectionContiguous();
		}

		/// <summary>
		/// Replaces any multi-range selection with the single bounding rectangle. For example, rows
		/// 2-3 and 7-8 with columns 1-1 and 4-4 become rows 2-8, columns 1-4, cells in the gaps
		/// included. The view model keeps the same rectangle for capture.
		/// </summary>
		private void MakeSelectionContiguous()
		{
			IEnumerable<Range<int>> columnRanges = TableGrid.SelectedColumnRanges;
			IEnumerable<Range<int>> rowRanges = TableGrid.SelectedRowRanges;
			if (columnRanges.Any() &&
				rowRanges.Any())
			{
				int minCol = columnRanges.Min(x => x.Minimum);
				int minRow = rowRanges.Min(x => x.Minimum);
				int maxCol = columnRanges.Max(x => x.Maximum);
				int maxRow = rowRanges.Max(x => x.Maximum);
				_viewModel.SelectedRange = new Rect(
					new Point(minCol, minRow),
					new Point(maxCol, maxRow));
				TableGrid.Select(new TableIndex(minRow, minCol), new TableIndex(maxRow, maxCol));
			}
		}

		private static void HandleCopyExecuted(
			object sender,
			ExecutedRoutedEventArgs e)
		{
			var control = e.OriginalSource as DataTableProbeControl;
			control?.CopyTableGridSelection();
		}

		private static void HandleCreateContextMenu(
			object sender,
			RoutedEventArgs e)
		{
			var contextMenuEventArgs = e as CreateContextMenuRoutedEventArgs;
			DataViewer grid = (sender as DataTableProbeControl)?.TableGrid;
			if (contextMenuEventArgs != null && grid != null)
			{
				// The generic capture-all entry is removed and added back with a label that sets
				// it apart from capture-selection; it targets the grid rather than this control.
				contextMenuEventArgs.Remove(RecordingDataCommands.CaptureFromDependencyObjectCommand.UniqueId);
				contextMenuEventArgs.Add(new ShellCommandInstance(_copyCommand, sender));
				contextMenuEventArgs.Add(new ShellCommandInstance(_captureSelectedDataCommand, sender));
				var shellCommandInstance = new ShellCommandInstance(RecordingDataCommands.CaptureFromDependencyObjectCommand, grid)
				{
					LabelTitle = LocalizedStrings.CaptureAllDataLabel,
				};
				contextMenuEventArgs.Add(shellCommandInstance);
			}
		}

		private static void HandleCaptureSelectionExecuted(
			ICommandParameter parameter,
			ICompositionHost host,
			DocumentEditSite site)
		{
			var dataTable = parameter.Parameter as DataTableProbeControl;
			if(dataTable is null)
			{
				return;
			}
			var docManager = host.GetSharedExportedValue<IDocumentManager>();
			var task = new BasicAsyncFuncActivity(
				ActivityResourceAffinities.UIThread,
				AsyncTaskPriority.Normal,
				"Capture Data",
				() => true,
				async () => await RecordingDataCommands.CaptureDataAsync(docManager.ActiveProject, dataTable._viewModel));

			BusyDialog.ShowIndeterminateBusyDialog(site, task, LocalizedStrings.CaptureWaitMessage, LocalizedStrings.CaptureWaitCaption);
		}

		private static bool HasSelection(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			var dataTable = parameter.Parameter as DataTableProbeControl;
			if(dataTable != null)
			{
				var grid = dataTable.TableGrid;
				if (grid != null && grid.SelectedRowRanges.Any() && grid.SelectedColumnRanges.Any())
				{
					return true;
				}
			}
			return false;
		}

		private static void HandleContextMenuCopyExecuted(
			ICommandParameter parameter,
			ICompositionHost host,
			DocumentEditSite site)
		{
			var control = parameter.Parameter as DataTableProbeControl;
			control?.CopyTableGridSelection();
		}

		private void CopyTableGridSelection()
		{
			MakeSelectionContiguous();
			var grid = TableGrid;
			if(grid != null && grid.SelectedRowRanges.Any() && grid.SelectedColumnRanges.Any())
			{
				Range<int> rows = grid.SelectedRowRanges.First();
				Range<int> columns = grid.SelectedColumnRanges.First();
				// A whole-row or whole-column selection has an open end of int.MaxValue, and
				// copying it is skipped entirely rather than truncated.
				if (columns.Maximum == int.MaxValue ||
					rows.Maximum == int.MaxValue)
				{
					// We don't do this when all columns or rows are selected because VS will
					// just hang trying to copy that much into the clipboard.
					return;
				}
				// Counts are clamped to the real column and row totals, so a selection past the
				// data only copies the cells that exist.
				var correctColumnCount = columns.Maximum - columns.Minimum + 1;
				var selectionColumnCount = correctColumnCount;
				if (selectionColumnCount > grid.Columns.Count)
				{
					selectionColumnCount = grid.Columns.Count;
				}
				var correctRowCount = rows.Maximum - rows.Minimum + 1;
				var selectionRowCount = correctRowCount;
				if (selectionRowCount > grid.ItemsSource.Count)
				{
					selectionRowCount = grid.ItemsSource.Count;
				}
				List<DataViewerCellInfo> cells = grid.SelectedCells.ToList();
				string copyToClipboard = string.Empty;
				for (int rowIndex = 0; rowIndex < selectionRowCount; rowIndex++)
				{
					for (int colIndex = 0; colIndex < selectionColumnCount; colIndex++)
					{
						// Cells are indexed row-major with the clamped width. For example, with 3
						// columns the cell at row 1, column 2 is index 2 + 3*1 = 5. This relies on
						// SelectedCells being ordered row by row.
						var cellIndex = colIndex + selectionColumnCount * rowIndex;
						// Since the FormattedTableData stores the formatted using the local culture, this should
						// seamlessly copy to outlook as well.
						if(cellIndex < cells.Count)
						{
							DataViewerCellInfo cell = cells[cellIndex];
							// The value is read through the column's property descriptor, so the
							// text copied is the formatted value held by the table data.
							var property = ((ITypedList)grid.ItemsSource).GetItemProperties(null)[columns.Minimum + colIndex];
							copyToClipboard += property.GetValue(cell.Item)?.ToString();
							if (colIndex < selectionColumnCount - 1)
							{
								copyToClipboard += "\t";
							}
							else
							{
								// Columns are tab-separated and rows end in CRLF, the layout
								// spreadsheet applications paste as a grid.
								copyToClipboard += "\r\n";
							}
						}
					}
				}
				PlatformClipboard.SetText(copyToClipboard);
			}
		}

		private void OnAutoGeneratingColumn(
			object sender,
			DataViewerAutoGeneratingColumnEventArgs e)
		{
			DataViewerTemplateColumn column = e.Column as DataViewerTemplateColumn;
			if (column != null)
			{
				column.CellTemplate = (DataTemplate)Resources["DataGridCellDataTemplate"];
			}
		}

		private void OnViewportRangeChanged(object sender, EventArgs eventArgs)
		{
			// These are upper estimates that use the minimum column width and row height; a zero
			// size gives 0 to avoid dividing by zero.
			var columnsInView = (int)(TableGrid.MinColumnWidth > 0 ? TableGrid.ActualWidth / TableGrid.MinColumnWidth : 0);
			var rowsInView = (int) (TableGrid.RowHeight > 0 ? TableGrid.ActualHeight / TableGrid.RowHeight : 0);
			_viewModel?.ViewportRangeChanged(TableGrid.ViewportIndex, rowsInView, columnsInView);
		}

		private void HandleDataContextChanged(
			object sender,
			DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
		{
			_viewModel = DataContext as DataTableViewModel;

			// A DataContext that is not a table view model is treated as raw data. It is wrapped
			// and bound only to the inner grid, so the control's own DataContext still holds the
			// raw value.
			if (_viewModel == null)
			{
				// Wrap the native .NET object in the IDataElement interface
				var dataElement = new NativeDataElement(
					() => DataContext,
					PlatformFramework.Resources.LocalizedStrings.ProbeItemName,
					PlatformFramework.Resources.LocalizedStrings.ProbeName,
					GetDataElementType());

				// Create Table View model using the generic DataTableViewModel which derives from common
				// ViewModelBase and maintains locale specific formatted values.
				_viewModel = new DataTableViewModel(dataElement, false, _getFormattedValue);
				MainGrid.DataContext = _viewModel;
			}
		}

		#endregion

		#region Event Handlers

		private void UpdateGridForProbe()
		{
			// If this control is part of a probe, then setup the DataTable to be cell-based
			// with no textbox editing.
			TableGrid.RowHeaderWidth = 45;
			TableGrid.ColumnHeaderHeight = 20;
			TableGrid.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
			TableGrid.HorizontalScrollBarVisibility = ScrollBarVisibility.Visible;
		}

		private ValriTor GetDataElementType()
		{
			if (DataContext == null)
			{
				return ValriTor.Unset;
			}

			// The declared probe type is preferred whenever the live value converts to it;
			// otherwise the value's own type is used.
			if (!_probeType.IsUnset())
			{
				bool canConvert = false;
				try
				{
					canConvert = DataServices.CanConvertData(DataContext.GetValriTor(), _probeType);
				}
				catch (InvalidOperationException)
				{
					// We tried to convert a type we don't currently support. This will happen when a
					// user goes to resume from a project saved before breakpoint probes.
					// The type from the breakpoint still exists but it has been renamed
					return _probeType;
				}
				if (canConvert)
				{
					return _probeType;
				}
			}

			// The probe type, if we have one, does not match the data context.   Use the data context type.
			return DataContext.GetValriTor();
		}
		#endregion

		#region IDisposable Members

		/// <summary>
		/// <see cref="IDisposable.Dispose"/>.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Releases the unmanaged resources and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">If true, releases the managed code and unmanaged code; if false, releases 
		/// only the unmanaged code.</param>
		protected virtual void Dispose(bool disposing) { }

		#endregion
	}
}
