using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Text;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.Handler;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.Handler;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using NationalInstruments.LicenseManagement.Engine;
using NationalInstruments.LicenseManagement.UI.Common;

namespace NationalInstruments.LicenseManagement.UI.Controls
{
	/// <summary>
	/// Grid view that allows single-clicks.
	/// </summary>
	public sealed class IxridexGridView : GridView
	{
		private const DrawFocusRectStyle DefaultFocusRectStyle = DrawFocusRectStyle.None;
		private const int DefaultGroupRowHeight = 20;
		private const int DefaultRowHeight = 20;

		private ColumnIconInfo customIconInfo;

		/// <summary>
		/// Initializes a new instance of the IxridexGridView class.
		/// </summary>
		public IxridexGridView()
			: this(null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the IxridexGridView class.
		/// </summary>
		/// <param name="grid">Grid control with which to associate the view, can be null.</param>
		public IxridexGridView(IxridexGridControl grid)
			: base(grid)
		{
			// These assignments match the DefaultValue attributes on the redeclared properties, so
			// the designer treats them as defaults and does not serialize them.
			FocusRectStyle = DefaultFocusRectStyle;
			GroupRowHeight = DefaultGroupRowHeight;
			RowHeight = DefaultRowHeight;
		}

		/// <summary>
		/// Some notes on the DevExpress GridControl styles:
		/// XtraGridFocusRowStyle: Doesn't matter what focus rect style we do if this hasn't been enabled.
		/// Minimal or flat focus rect styles don't matter, since we don't use any kind of border on the grid.
		/// In other grids, DashedFocusRectBorderStyle gives a greyish focus rect (when no other property is set).
		/// DotFocusRectStyle and DashFocusRectStyle give a black focus rect (when no other property is set).
		/// None gives the underline effect that I need for the grid.
		/// </summary>
		[DefaultValue(DefaultFocusRectStyle)]
		public new DrawFocusRectStyle FocusRectStyle
		{
			get { return base.FocusRectStyle; }
			set { base.FocusRectStyle = value; }
		}

		/// <summary>
		/// Gets or sets the height of grouped rows. If 0, then height is fixed.
		/// </summary>
		[DefaultValue(DefaultGroupRowHeight)]
		public new int GroupRowHeight
		{
			get { return base.GroupRowHeight; }
			set { base.GroupRowHeight = value; }
		}

		/// <summary>
		/// Gets or sets the height of the rows. If 0, then height is fixed.
		/// </summary>
		[DefaultValue(DefaultRowHeight)]
		public new int RowHeight
		{
			get
			{
				return base.RowHeight;
			}

			set
			{
				base.RowHeight = value;
			}
		}

		/// <summary>
		/// Gets the view name.
		/// </summary>
		protected override string ViewName
		{
			get
			{
				return typeof(IxridexGridView).Name;
			}
		}

		/// <summary>
		/// Configure a single icon column that is drawn with custom draw events.
		/// </summary>
		/// <param name="column">Column for which this icon will appear.</param>
		/// <param name="alignRight">Whether to align the icon to the right side of the column (else text align)</param>
		/// <param name="shouldShowIcon">whether to show the icon type for the data at the requested cell index</param>
		/// <param name="iconNormal">normal icon</param>
		/// <param name="iconHover">icon to use when hovering</param>
		/// <param name="clickHandler">handler called when the icon is clicked</param>
		public void ConfigureColumnIcon(
			IxridexGridColumn column, 
			bool alignRight,
			Func<int, bool> shouldShowIcon, 
			Image iconNormal, 
			Image iconHover,
			Action<int> clickHandler)
		{
			// Only one icon column per view is supported; a second call replaces the first
			// configuration after the assertion is reported.
			Logger.AssertNull(customIconInfo, "Should only configure the custom column icon once per grid");
			customIconInfo = new ColumnIconInfo(
				column, 
				alignRight, 
				shouldShowIcon, 
				iconNormal,
				iconHover,
				clickHandler);
		}

		/// <summary>Customize the drawing of cells on this view.</summary>
		/// <param name="e">Draw events args for the cell.</param>
		protected override void RaiseCustomDrawCell(RowCellCustomDrawEventArgs e)
		{
			base.RaiseCustomDrawCell(e);

			// Group rows and other columns fall through to normal drawing; ShouldShowIcon is asked
			// only for data rows of the icon column.
			if (customIconInfo != null &&
				IsDataRow(e.RowHandle) && 
				e.Column == customIconInfo.Column && 
				customIconInfo.ShouldShowIcon(e.RowHandle))
			{
				// The hover image is used only for the row whose icon the mouse handler last
				// marked as hovered.
				var icon = (e.RowHandle == customIconInfo.CurrentIconHoverRowHandle) ? customIconInfo.IconHover : customIconInfo.IconNormal;
				var cell = e.Cell as GridCellInfo;
				var totalColumnBounds = cell.Bounds;
				var textBounds = cell.ViewInfo.GetTextBounds();
				textBounds.Offset(cell.CellValueRect.Location);
				// Without right alignment the icon follows the drawn text; for example, text
				// starting at x=10 that is 50 pixels wide puts the icon at 10 + 50 + 4 = 64.
				int measuredStringWidth = StringPainter.Default.Calculate(e.Graphics, e.Appearance, e.DisplayText, 0).Bounds.Width;
				int xCoord = customIconInfo.IconAlignRight
					? textBounds.Right - icon.Width
					: (textBounds.Left + measuredStringWidth + ColumnIconInfo.TextToIconSpacing);
				// Centres the icon vertically in the text area; a 20-pixel area and a 16-pixel
				// icon give a top offset of 2.
				int yCoord = textBounds.Top + (textBounds.Height - icon.Height) / 2;
				var iconLocation = new Rectangle(new Point(xCoord, yCoord), icon.Size);
				// The rectangle is stored so that the mouse handler can hit-test against the
				// position where the icon was actually painted.
				customIconInfo.IconCoordinatesLookup[e.RowHandle] = iconLocation;

				// MinWidth only ever grows while painting, so the widest text seen keeps the icon
				// in view; DataChangedReset restores the original value.
				if (!customIconInfo.Column.OptionsColumn.FixedWidth)
				{
					// now text width is factored into the icon width calc
					// space on left  +  text width  +  horizontalSpacing  +  icon width  +  stuff on right
					int measuredWidth = (textBounds.Left - totalColumnBounds.Left) + measuredStringWidth + ColumnIconInfo.TextToIconSpacing + icon.Width + (totalColumnBounds.Right - textBounds.Right);
					customIconInfo.Column.MinWidth = Math.Max(customIconInfo.Column.MinWidth, measuredWidth);
				}

				// Draw the cell normally first, then paint the icon on top of it, and mark the
				// event handled so the base does not paint the cell again.
				e.DefaultDraw();
				e.Graphics.DrawImage(icon, iconLocation);
				e.Handled = true;
			}
		}

		/// <summary>Customize the drawing of all column headers on this view.  Note that there is no "window" painted when the column header is pressed or hovered on.  Thus, the control surface looks flat no mater what.</summary>
		/// <param name="e">Custom draw column header event args.</param>
		protected override void RaiseCustomDrawColumnHeader(EventArgs e)
		{
			((e as ColumnHeaderCustomDrawEventArgs).Info as DevExpress.Utils.Drawing.ObjectInfoArgs).State = DevExpress.Utils.Drawing.ObjectState.Normal;
			base.RaiseCustomDrawColumnHeader(e);
		}

		/// <summary>Configures the default cell edit controls and chooses the one to user at the given cell.</summary>
		/// <param name="rowHandle">Cell row index.</param>
		/// <param name="column">Cell column.</param>
		/// <returns>Repository item designating the cell edit control.</returns>
		protected override RepositoryItem GetRowCellRepositoryItem(int rowHandle, GridColumn column)
		{
			RepositoryItem item = base.GetRowCellRepositoryItem(rowHandle, column);

			// Only string columns that have no explicit editor are switched to the HTML item, and
			// only when their text is not a simple string.
			if (column.ColumnType == typeof(string) && column.ColumnEdit == null)
			{
				var text = GetRowCellValue(rowHandle, column) as string;
				if (!StringPainter.Default.IsSimpleString(text))
				{
					item = ControlUtils.HtmlRepositoryItem;
				}
			}

			return item;
		}

		/// <summary>
		/// On detecting that the DataSource representation has changed, update the internal information about the grid
		/// </summary>
		protected override void RaiseDataSourceChanged()
		{
			// The stored icon rectangles and the hover row refer to the old rows, so they are
			// cleared before the base raises its own notification.
			DoDataSourceUpdatedTasks();
			base.RaiseDataSourceChanged();
		}

		/// <summary>
		/// Override this method to handle ListChanged event of the DataController and the PropertyDescriptorCollection.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected override void OnDataController_ListChanged(object sender, ListChangedEventArgs e)
		{
			// A list change can move rows under the same row handles, so the cached icon positions
			// are dropped here as well.
			DoDataSourceUpdatedTasks();
			base.OnDataController_ListChanged(sender, e);
		}

		/// <summary>Create a column collection for a view. This method is called implicitly from an inner implementation.</summary>
		/// <returns>The column collection.</returns>
		protected override GridColumnCollection CreateColumnCollection()
		{
			return new IxridexGridColumn.IxridexGridColumnCollection(this);
		}

		/// <summary>Create the view-specific behavior options.</summary>
		/// <returns>An instance of the options.</returns>
		protected override ColumnViewOptionsBehavior CreateOptionsBehavior()
		{
			return new IxridexGridOptionsBehavior(this);
		}

		/// <summary>Create a view-specific customization options which specify the behavior of customization controls.</summary>
		/// <returns>An instance of the options.</returns>
		protected override GridOptionsCustomization CreateOptionsCustomization()
		{
			return new IxridexGridOptionsCustomization();
		}

		/// <summary>Create a view-specific detail options.</summary>
		/// <returns>An instance of the options.</returns>
		protected override GridOptionsDetail CreateOptionsDetail()
		{
			return new IxridexGridOptionsDetail();
		}

		/// <summary>Create a view-specific find options.</summary>
		/// <returns>An instance of the options.</returns>
		protected override ColumnViewOptionsFind CreateOptionsFind()
		{
			return new IxridexGridViewOptionsFind();
		}

		/// <summary>Create a view-specific UI options.</summary>
		/// <returns>An instance of the options.</returns>
		protected override GridOptionsMenu CreateOptionsMenu()
		{
			return new IxridexGridOptionsMenu();
		}

		/// <summary>Create a view-specific selection options.</summary>
		/// <returns>An instance of the options.</returns>
		protected override ColumnViewOptionsSelection CreateOptionsSelection()
		{
			return new IxridexGridOptionsSelection();
		}

		/// <summary>Create a view-specific view options.</summary>
		/// <returns>An instance of the options.</returns>
		protected override ColumnViewOptionsView CreateOptionsView()
		{
			return new IxridexGridOptionsView();
		}

		private void DoDataSourceUpdatedTasks()
		{
			if (customIconInfo != null)
			{
				customIconInfo.DataChangedReset();
			}
		}

		internal class IxridexGridViewInfo : GridViewInfo
		{
			public IxridexGridViewInfo(IxridexGridView gridView) : base(gridView)
			{
			}

			public new IxridexGridView View
			{
				get
				{
					return base.View as IxridexGridView;
				}
			}

			/// <summary>
			/// Perform all necessary calculation for the GridGroupRowInfo row.
			/// </summary>
			/// <param name="ri">GridRowInfo object to perform the calculation on.</param>
			/// <param name="row">GridRow the row visual object is populated from.</param>
			/// <param name="nextRow">GridRow the next row visual object is populated from.</param>
			protected override void CalcGroupRow(GridGroupRowInfo ri, GridRow row, GridRow nextRow)
			{
				base.CalcGroupRow(ri, row, nextRow);
				if (ri != null)
				{
					// Adds a one-pixel horizontal line along the bottom of each group row's data
					// area, drawn with the view's horizontal line appearance.
					ri.AddLineInfo(null, ri.DataBounds.Left, ri.DataBounds.Bottom, ri.DataBounds.Width, 1, PaintAppearance.HorzLine);
				}
			}
		}

		internal class IxridexGridHandler : GridHandler
		{
			public IxridexGridHandler(IxridexGridView view) : base(view)
			{
			}

			public new IxridexGridView View
			{
				get
				{
					return base.View as IxridexGridView;
				}
			}

			protected override bool OnMouseMove(MouseEventArgs e)
			{
				if (View.customIconInfo != null)
				{
					int rowHandleBefore = View.customIconInfo.CurrentIconHoverRowHandle;
					// The rectangle cached for the row under the mouse is used; a row that was
					// never painted with an icon yields an empty rectangle, which contains no
					// point.
					int rowHandleAfter = View.CalcHitInfo(e.Location).RowHandle;
					Rectangle iconBound = TypeUtils.GetValueOrDefault(View.customIconInfo.IconCoordinatesLookup, rowHandleAfter);

					if (iconBound.Contains(e.Location))
					{
						View.customIconInfo.CurrentIconHoverRowHandle = rowHandleAfter;
						Grid.Cursor = Cursors.Hand;
					}
					else
					{
						// int.MinValue means that no icon is hovered; the cursor is reset only if
						// a row was hovered before and the cursor is still the hand.
						View.customIconInfo.CurrentIconHoverRowHandle = int.MinValue;
						if (rowHandleBefore != int.MinValue && Grid.Cursor == Cursors.Hand)
						{
							Grid.Cursor = Cursors.Default;
						}
					}

					// Both the old and the new row are repainted so the icon swaps between its
					// normal and hover images.
					View.RefreshRow(rowHandleBefore);
					View.RefreshRow(rowHandleAfter);
				}

				return base.OnMouseMove(e);
			}

			protected override void OnMouseLeave(EventArgs e)
			{
				if (View.customIconInfo != null)
				{
					View.customIconInfo.CurrentIconHoverRowHandle = int.MinValue;
					// Leaving the grid always clears the hover state and repaints the whole grid,
					// because the last hovered row is not tracked here.
					Grid.Cursor = Cursors.Default;
					Grid.Refresh();
				}

				base.OnMouseLeave(e);
			}

			protected override bool OnMouseDown(MouseEventArgs e)
			{
				if (View.customIconInfo != null)
				{
					int rowHandle = View.CalcHitInfo(e.Location).RowHandle;
					Rectangle iconBound = TypeUtils.GetValueOrDefault(View.customIconInfo.IconCoordinatesLookup, rowHandle);
					if (iconBound.Contains(e.Location))
					{
						// The click handler receives the row handle, and the event is marked
						// handled so the grid does not treat the same click as a row click.
						View.customIconInfo.ClickHandler(rowHandle);
						(e as DXMouseEventArgs).Handled = true;
					}
				}

				return base.OnMouseDown(e);
			}
		}

		/// <summary>
		/// This registrator ties the view name to IxridexGridView, its view info and its handler;
		/// IxridexGridControl adds it to its list of available views.
		/// </summary>
		internal class IxridexGridInfoRegistrator : GridInfoRegistrator
		{
			public override string ViewName
			{
				get
				{
					return typeof(IxridexGridView).Name;
				}
			}

			public override BaseView CreateView(GridControl grid)
			{
				return new IxridexGridView(grid as IxridexGridControl);
			}

			public override BaseViewInfo CreateViewInfo(BaseView view)
			{
				return new IxridexGridViewInfo(view as IxridexGridView);
			}

			public override BaseViewHandler CreateHandler(BaseView view)
			{
				return new IxridexGridHandler(view as IxridexGridView);
			}
		}

		private class IxridexGridOptionsBehavior : GridOptionsBehavior
		{
			private const DefaultBoolean DefaultAllowPixelScrolling = DefaultBoolean.True;
			private const bool DefaultAutoExpandAllGroups = true;
			private const bool DefaultIxridexCopyToClipboardWithColumnHeaders = false;
			private const bool DefaultEditable = false;

			/// <summary>Initializes a new instance of the GridOptionsBehavior class with specified options.</summary>
			/// <param name="view">GridView object specifies the options owner.</param>
			public IxridexGridOptionsBehavior(ColumnView view)
				: base(view)
			{
				// Each options class sets its values in the constructor to match its DefaultValue
				// attributes, so designer serialization skips unchanged settings.
				AllowPixelScrolling = DefaultAllowPixelScrolling;
				AutoExpandAllGroups = DefaultAutoExpandAllGroups;
				CopyToClipboardWithColumnHeaders = DefaultIxridexCopyToClipboardWithColumnHeaders;
				Editable = DefaultEditable;
			}

			/// <summary>Gets or sets whether the grid supports Pixel scrolling. DefaultBoolean (SmartBoundPixelScroll, Yes, No).</summary>
			[DefaultValue(DefaultAllowPixelScrolling)]
			public new DefaultBoolean AllowPixelScrolling
			{
				get
				{
					return base.AllowPixelScrolling;
				}

				set
				{
					base.AllowPixelScrolling = value;
				}
			}

			/// <summary>Gets or sets whether the groups are automatically expanded on initialization.</summary>
			[DefaultValue(DefaultAutoExpandAllGroups)]
			public new bool AutoExpandAllGroups
			{
				get
				{
					return base.AutoExpandAllGroups;
				}

				set
				{
					base.AutoExpandAllGroups = value;
				}
			}
			
			/// <summary>Gets or sets whether formatted text (including column headers) should be copied to the clipboard, when all rows are selected, and Ctrl+C is pressed.</summary>
			[DefaultValue(DefaultIxridexCopyToClipboardWithColumnHeaders)]
			public new bool CopyToClipboardWithColumnHeaders
			{
				get
				{
					return base.CopyToClipboardWithColumnHeaders;
				}

				set
				{
					base.CopyToClipboardWithColumnHeaders = value;
				}
			}

			/// <summary>Gets or sets whether table cells can be edited. This is set to false until there is a need.</summary>
			[DefaultValue(DefaultEditable)]
			public new bool Editable
			{
				get
				{
					return base.Editable;
				}

				set
				{
					base.Editable = value;
				}
			}
		}

		private class IxridexGridOptionsCustomization : GridOptionsCustomization
		{
			private const bool DefaultAllowColumnMoving = false;
			private const bool DefaultAllowFilter = false;
			private const bool DefaultAllowSort = false;

			public IxridexGridOptionsCustomization()
			{
				AllowColumnMoving = DefaultAllowColumnMoving;
				AllowFilter = DefaultAllowFilter;
				AllowSort = DefaultAllowSort;
			}

			/// <summary>Gets or sets whether a column can be moved within the column header row.</summary>
			[DefaultValue(DefaultAllowColumnMoving)]
			public new bool AllowColumnMoving
			{
				get
				{
					return base.AllowColumnMoving;
				}

				set
				{
					base.AllowColumnMoving = value;
				}
			}

			/// <summary>Gets or sets whether a filter button appears within column headers and filter popup dialogs can be invoked.</summary>
			[DefaultValue(DefaultAllowFilter)]
			public new bool AllowFilter
			{
				get
				{
					return base.AllowFilter;
				}

				set
				{
					base.AllowFilter = value;
				}
			}

			/// <summary>Gets or sets whether dataset sorting is enabled.</summary>
			[DefaultValue(DefaultAllowSort)]
			public new bool AllowSort
			{
				get
				{
					return base.AllowSort;
				}

				set
				{
					base.AllowSort = value;
				}
			}
		}

		private class IxridexGridOptionsDetail : GridOptionsDetail
		{
			private const bool DefaultEnableMasterViewMode = false;

			public IxridexGridOptionsDetail()
			{
				EnableMasterViewMode = DefaultEnableMasterViewMode;
			}

			/// <summary>Gets or specifies whether detail grids should be disabled.</summary>
			[DefaultValue(DefaultEnableMasterViewMode)]
			public new bool EnableMasterViewMode
			{
				get
				{
					return base.EnableMasterViewMode;
				}

				set
				{
					base.EnableMasterViewMode = value;
				}
			}
		}

		private class IxridexGridViewOptionsFind : GridViewOptionsFind
		{
			private const bool DefaultAllowFindPanel = false;

			public IxridexGridViewOptionsFind()
			{
				AllowFindPanel = DefaultAllowFindPanel;
			}
			
			/// <summary>Gets or specifies whether the Find Panel is enabled for a grid control.</summary>
			[DefaultValue(DefaultAllowFindPanel)]
			public new bool AllowFindPanel
			{
				get
				{
					return base.AllowFindPanel;
				}

				set
				{
					base.AllowFindPanel = value;
				}
			}
		}

		private class IxridexGridOptionsMenu : GridOptionsMenu
		{
			private const bool DefaultEnableColumnMenu = false;

			public IxridexGridOptionsMenu()
			{
				EnableColumnMenu = DefaultEnableColumnMenu;
			}

			/// <summary>Gets or sets whether a Column Menu is enabled in the current View.</summary>
			[DefaultValue(DefaultEnableColumnMenu)]
			public new bool EnableColumnMenu
			{
				get
				{
					return base.EnableColumnMenu;
				}

				set
				{
					base.EnableColumnMenu = value;
				}
			}
		}

		private class IxridexGridOptionsSelection : GridOptionsSelection
		{
			private const bool DefaultEnableAppearanceFocusedCell = false;
			private const bool DefaultEnableAppearanceFocusedRow = false;

			public IxridexGridOptionsSelection()
			{
				EnableAppearanceFocusedCell = DefaultEnableAppearanceFocusedCell;
				EnableAppearanceFocusedRow = DefaultEnableAppearanceFocusedRow;
			}

			/// <summary>Gets or sets whether the FocusedCell appearance settings apply to the focused cell, when a cell is selected (Views/GridView.FocusedCell property).</summary>
			[DefaultValue(DefaultEnableAppearanceFocusedCell)]
			public new bool EnableAppearanceFocusedCell
			{
				get
				{
					return base.EnableAppearanceFocusedCell;
				}

				set
				{
					base.EnableAppearanceFocusedCell = value;
				}
			}

			/// <summary>Gets or sets whether the FocusedRow appearance settings apply to the focused row, when a cell is selected (Views/GridView.FocusedCell property).</summary>
			[DefaultValue(DefaultEnableAppearanceFocusedRow)]
			public new bool EnableAppearanceFocusedRow
			{
				get
				{
					return base.EnableAppearanceFocusedRow;
				}

				set
				{
					base.EnableAppearanceFocusedRow = value;
				}
			}
		}

		private class IxridexGridOptionsView : GridOptionsView
		{
			private const GridAnimationType DefaultAnimationType = GridAnimationType.AnimateAllContent;
			private const GroupDrawMode DefaultGroupDrawMode = GroupDrawMode.Standard;
			private const bool DefaultShowIndicator = false;
			private const bool DefaultShowGroupPanel = false;

			public IxridexGridOptionsView()
			{
				AnimationType = DefaultAnimationType;
				GroupDrawMode = DefaultGroupDrawMode;
				ShowIndicator = DefaultShowIndicator;
				ShowGroupPanel = DefaultShowGroupPanel;
			}

			/// <summary>Gets or sets the nature of animation in the current GridView. This property affects the upcoming animation only.</summary>
			[DefaultValue(DefaultAnimationType)]
			public new GridAnimationType AnimationType
			{
				get
				{
					return base.AnimationType;
				}

				set
				{
					base.AnimationType = value;
				}
			}

			/// <summary>Gets or sets how group rows are painted.</summary>
			[DefaultValue(DefaultGroupDrawMode)]
			public new GroupDrawMode GroupDrawMode
			{
				get
				{
					return base.GroupDrawMode;
				}

				set
				{
					base.GroupDrawMode = value;
				}
			}

			/// <summary>Gets or sets whether an indicator column is shown.</summary>
			[DefaultValue(DefaultShowIndicator)]
			public new bool ShowIndicator
			{
				get
				{
					return base.ShowIndicator;
				}

				set
				{
					base.ShowIndicator = value;
				}
			}

			/// <summary>Gets or sets whether a panel for dragging columns is shown.</summary>
			[DefaultValue(DefaultShowGroupPanel)]
			public new bool ShowGroupPanel
			{
				get
				{
					return base.ShowGroupPanel;
				}

				set
				{
					base.ShowGroupPanel = value;
				}
			}
		}

		/// <summary>
		/// Holds the single icon column's configuration together with per-row state that is rebuilt
		/// on every paint and cleared whenever the data changes.
		/// </summary>
		private class ColumnIconInfo
		{
			public const int TextToIconSpacing = 4;
			private readonly int columnOriginalMinWidth;
			private readonly Dictionary<int, Rectangle> iconLocationLookup = new Dictionary<int, Rectangle>();

			public ColumnIconInfo(IxridexGridColumn column,
				bool alignRight,
				Func<int, bool> shouldShowIcon,
				Image iconNormal,
				Image iconHover,
				Action<int> clickHandler)
			{
				Column = column;
				// The MinWidth captured here is what DataChangedReset returns the column to after
				// the width has grown while painting.
				columnOriginalMinWidth = Column.MinWidth;
				IconAlignRight = alignRight;
				ShouldShowIcon = shouldShowIcon;
				IconNormal = iconNormal;
				IconHover = iconHover;
				ClickHandler = clickHandler;
				CurrentIconHoverRowHandle = int.MinValue;
			}

			public IxridexGridColumn Column
			{
				get;
				private set;
			}

			public bool IconAlignRight
			{
				get;
				private set;
			}

			public Func<int, bool> ShouldShowIcon
			{
				get;
				private set;
			}

			public Image IconNormal
			{
				get;
				private set;
			}

			public Image IconHover
			{
				get;
				private set;
			}

			public Action<int> ClickHandler
			{
				get;
				private set;
			}

			public IDictionary<int, Rectangle> IconCoordinatesLookup
			{
				get { return iconLocationLookup; }
			}

			public int CurrentIconHoverRowHandle
			{
				get;
				set;
			}

			public void DataChangedReset()
			{
				Column.MinWidth = columnOriginalMinWidth;
				IconCoordinatesLookup.Clear();
				CurrentIconHoverRowHandle = int.MinValue;
			}
		}
	}
}
