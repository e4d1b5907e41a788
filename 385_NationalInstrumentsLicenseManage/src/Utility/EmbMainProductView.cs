/*
 * Shows a two-pane view. The left grid lists every product from LicensingEngine.Products, and the
 * right grid shows the licensing entities of whichever product row has focus, grouped by category.
 * Each row is wrapped in ProductGridItem or LicenseGridItem. These wrappers show the initial
 * status and expiration at once, then fetch the final values on background tasks and raise
 * PropertyChanged so the bound grid repaints. The constructor builds and configures every control,
 * then calls LoadProducts last. After that, each FocusedRowChanged on the product view rebinds the
 * license grid through LoadLicenses.
 */
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using NationalInstruments.LicenseManagement.Engine;
using NationalInstruments.LicenseManagement.EngineInterface;
using NationalInstruments.LicenseManagement.UI.Common;
using NationalInstruments.LicenseManagement.UI.Controls;
using NationalInstruments.LicenseManagement.UI.Dialogs;
using NationalInstruments.LicenseManagement.UI.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace NationalInstruments.LicenseManagement.UI.Utility
{
	/// <summary>
	/// EMB Main view with a split grid that contains a product list.
	/// </summary>
	internal class EmbMainProductView : EmbMainView
	{
		#region Fields

		private System.ComponentModel.IContainer components;
		private IxridexSplitContainerControl splitContainerControl;
		private IxridexGridControl gridProducts;
		/// <summary>
		/// Banded product view: the icon column spans two rows (RowCount 2) beside the name on the
		/// first row, with status and expiration together on the second row.
		/// </summary>
		private IxridexAdvBandedGridView viewProducts;
		private IxridexGridControl gridLicenses;
		/// <summary>
		/// License view grouped on one column, sorted ascending by category, with the product name
		/// as its caption.
		/// </summary>
		private IxridexGridView viewLicenses;
		private IxridexGridColumn colLicenseCategory;
		private IxridexImageComboBoxEdit.IxridexRepositoryItemImageComboBox icboLicenseCategory;
		private IxridexGridColumn colLicenseStatus;
		private IxridexImageComboBoxEdit.IxridexRepositoryItemImageComboBox icboLicenseStatus;
		private IxridexGridColumn colLicenseName;
		private IxridexGridColumn colLicenseExpiration;
		private IxridexGridBand bandProductIcon;
		private IxridexBandedGridColumn colProductIcon;
		private IxridexGridBand bandProductInfo;
		private IxridexBandedGridColumn colProductName;
		private IxridexBandedGridColumn colProductStatus;
		private IxridexImageComboBoxEdit.IxridexRepositoryItemImageComboBox icboProductStatus;
		private IxridexBandedGridColumn colProductExpiration;
		private IxridexGridColumn colLicenseInfoIcon;

		#endregion

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="EmbMainProductView"/> class.
		/// </summary>
		/// <param name="parent">The parent control.</param>
		public EmbMainProductView(Control parent)
			: base(parent)
		{
			// All controls and columns are created here, so this call must come before any line
			// below that touches them.
			InitializeComponent();

			// Force the initialization of the grids
			this.gridProducts.ForceInitialize();
			// Both grids are forced to initialize their views before columns are styled and data
			// is bound.
			this.gridLicenses.ForceInitialize();

			// Localize this view and its children
			Localizer.LocalizeUserControl(this);

			// Fill the combo boxes
			this.icboProductStatus.ConfigureEnumComboBox<LicensingStatus>(includeUnknown: true);
			// Status combos include Unknown because the Status getters fall back to
			// LicensingStatus.Unknown when neither a final nor an initial value exists; Category
			// has no such fallback.
			this.icboLicenseStatus.ConfigureEnumComboBox<LicensingStatus>(includeUnknown: true);
			this.icboLicenseCategory.ConfigureEnumComboBox<LicenseCategory>(includeUnknown: false);

			// Style the grid
			this.colProductName.AppearanceCell.Font = ControlUtils.GetSemiboldFont(12);
			this.colProductStatus.AppearanceCell.Font = ControlUtils.SemiboldFont;
			// Builds an italic copy of the column's current cell font, keeping its family and
			// size.
			this.colProductExpiration.AppearanceCell.Font = new Font(this.colProductExpiration.AppearanceCell.Font, FontStyle.Italic);
			this.colLicenseExpiration.AppearanceCell.Font = new Font(this.colLicenseExpiration.AppearanceCell.Font, FontStyle.Italic);

			// Restore the position of the pane dividers
			this.splitContainerControl.RestorePosition(true);

			// Products are loaded last so rows appear only after columns, combos, fonts and the
			// splitter are set.
			this.LoadProducts();
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing"><c>true</c> if managed resources should be disposed; otherwise, <c>false</c>.</param>
		protected override void Dispose(bool disposing)
		{
			// Disposes the designer container only on an explicit Dispose, not from a finalizer.
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Get the expiration string. When the license is expired, we do not want to show anything. If the license is expiring, we show the days remaining.
		/// </summary>
		/// <param name="date">The date.</param>
		/// <returns>If the expiration date is in the future, returns a string that represents the number of days remaining. Otherwise, returns <c>null</c>.</returns>
		private static string GetExpirationDisplayString(DateTimeOffset? date)
		{
			// Returns null for a missing or past date, so an expired license shows nothing. Days
			// is the whole-day part of the remaining span: 10 days and 20 hours ahead gives 10,
			// and 5 hours ahead gives 0.
			return (date.HasValue && (date.Value > DateTimeOffset.Now))
					? Localizer.GetFormattedNumericString("Global.DaysRemaining", date.Value.Subtract(DateTimeOffset.Now).Days)
					: null;
		}

		/// <summary>
		/// Load the product list.
		/// </summary>
		private void LoadProducts()
		{
			// Make sure we update this function if the enum values change
			Logger.AssertAssumedEnumValueCount(typeof(MetaDataOrigin), 3);

			// Sorted by SortableName ascending, then by SortableVersion descending within a name,
			// so the newest version of each product comes first (A v2, A v1, B v1).
			BindingList<ProductGridItem> source
				= new BindingList<ProductGridItem>(LicensingEngine.Products.OrderBy(product => product.SortableName).ThenByDescending(product => product.SortableVersion).Select(product => new ProductGridItem(product)).ToList());
			// Because the items implement INotifyPropertyChanged, the BindingList raises
			// ListChanged when a background status or expiration arrives. That refreshes the row,
			// and the handler below then re-fits the license expiration column.
			this.gridProducts.DataSource = source;

			// Do an additional BestFit every time the product list changes
			source.ListChanged += (obj, args) => this.BestFitLicensesGrid();
		}

		/// <summary>
		/// Load a list of the product's licenses.
		/// </summary>
		/// <param name="product">The product.</param>
		private void LoadLicenses(ProductGridItem product)
		{
			// The view caption shows the focused product's name above its licenses.
			this.viewLicenses.ViewCaption = product.Name;
			// Binding to the item's own BindingList lets background updates on license items
			// refresh this grid too.
			this.gridLicenses.DataSource = product.LicensingEntities;
			this.BestFitLicensesGrid();
		}

		/// <summary>
		/// Best fit the licenses grid.
		/// </summary>
		private void BestFitLicensesGrid()
		{
			// Make sure that the expiration dates are not elided
			this.colLicenseExpiration.OptionsColumn.FixedWidth = false;
			// FixedWidth is cleared so BestFit may resize the column to its longest text, then set
			// again so the width holds when the other columns are laid out.
			this.colLicenseExpiration.BestFit();
			this.colLicenseExpiration.OptionsColumn.FixedWidth = true;
		}

		/// <summary>
		/// When the product selection change, update the licenses grid.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="FocusedRowChangedEventArgs"/> instance containing the event data.</param>
		private void ViewProducts_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
		{
			// GetRow maps the focused row handle back to the bound ProductGridItem.
			this.LoadLicenses(this.viewProducts.GetRow(e.FocusedRowHandle) as ProductGridItem);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.splitContainerControl = new IxridexSplitContainerControl();
			this.gridProducts = new IxridexGridControl();
			this.viewProducts = new IxridexAdvBandedGridView();
			this.bandProductIcon = new IxridexGridBand();
			this.colProductIcon = new IxridexBandedGridColumn();
			this.bandProductInfo = new IxridexGridBand();
			this.colProductName = new IxridexBandedGridColumn();
			this.colProductStatus = new IxridexBandedGridColumn();
			this.icboProductStatus = new IxridexImageComboBoxEdit.IxridexRepositoryItemImageComboBox();
			this.colProductExpiration = new IxridexBandedGridColumn();
			this.gridLicenses = new IxridexGridControl();
			this.viewLicenses = new IxridexGridView();
			this.colLicenseCategory = new IxridexGridColumn();
			this.icboLicenseCategory = new IxridexImageComboBoxEdit.IxridexRepositoryItemImageComboBox();
			this.colLicenseStatus = new IxridexGridColumn();
			this.icboLicenseStatus = new IxridexImageComboBoxEdit.IxridexRepositoryItemImageComboBox();
			this.colLicenseName = new IxridexGridColumn();
			this.colLicenseExpiration = new IxridexGridColumn();
			this.colLicenseInfoIcon = new IxridexGridColumn();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControl)).BeginInit();
			this.splitContainerControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridProducts)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.viewProducts)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.icboProductStatus)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridLicenses)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.viewLicenses)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.icboLicenseCategory)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.icboLicenseStatus)).BeginInit();
			this.SuspendLayout();
			// 
			// splitContainerControl
			// 
			this.splitContainerControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerControl.Location = new System.Drawing.Point(0, 0);
			this.splitContainerControl.Name = "splitContainerControl";
			// 
			// splitContainerControl.Panel1
			// 
			this.splitContainerControl.Panel1.Controls.Add(this.gridProducts);
			// 
			// splitContainerControl.Panel2
			// 
			this.splitContainerControl.Panel2.Controls.Add(this.gridLicenses);
			this.splitContainerControl.Size = new System.Drawing.Size(700, 375);
			this.splitContainerControl.SplitterPosition = 340;
			this.splitContainerControl.TabIndex = 0;
			this.splitContainerControl.Text = "splitContainerControl";
			// 
			// gridProducts
			// 
			this.gridProducts.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridProducts.Location = new System.Drawing.Point(0, 0);
			this.gridProducts.MainView = this.viewProducts;
			this.gridProducts.Name = "gridProducts";
			this.gridProducts.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.icboProductStatus});
			this.gridProducts.Size = new System.Drawing.Size(340, 375);
			this.gridProducts.TabIndex = 0;
			this.gridProducts.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewProducts});
			// 
			// viewProducts
			// 
			this.viewProducts.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.bandProductIcon,
            this.bandProductInfo});
			this.viewProducts.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.colProductIcon,
            this.colProductName,
            this.colProductStatus,
            this.colProductExpiration});
			this.viewProducts.GridControl = this.gridProducts;
			this.viewProducts.Name = "viewProducts";
			this.viewProducts.OptionsView.ShowBands = false;
			this.viewProducts.OptionsView.ShowColumnHeaders = false;
			this.viewProducts.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
			this.viewProducts.OptionsView.ShowVerticalLines = DefaultBoolean.False;
			this.viewProducts.RowHeight = 24;
			this.viewProducts.RowSeparatorHeight = 4;
			this.viewProducts.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.ViewProducts_FocusedRowChanged);
			// 
			// bandProductIcon
			// 
			this.bandProductIcon.Caption = "bandProductIcon";
			this.bandProductIcon.Columns.Add(this.colProductIcon);
			this.bandProductIcon.Name = "bandProductIcon";
			this.bandProductIcon.OptionsBand.FixedWidth = true;
			this.bandProductIcon.ResourceLookupString = "Global.EmptyString";
			this.bandProductIcon.VisibleIndex = 0;
			this.bandProductIcon.Width = 40;
			// 
			// colProductIcon
			// 
			this.colProductIcon.Caption = "colProductIcon";
			this.colProductIcon.FieldName = "Icon";
			this.colProductIcon.Name = "colProductIcon";
			this.colProductIcon.ResourceLookupString = "Global.EmptyString";
			this.colProductIcon.RowCount = 2;
			this.colProductIcon.Visible = true;
			this.colProductIcon.Width = 40;
			// 
			// bandProductInfo
			// 
			this.bandProductInfo.Caption = "bandProductInfo";
			this.bandProductInfo.Columns.Add(this.colProductName);
			this.bandProductInfo.Columns.Add(this.colProductStatus);
			this.bandProductInfo.Columns.Add(this.colProductExpiration);
			this.bandProductInfo.Name = "bandProductInfo";
			this.bandProductInfo.ResourceLookupString = "Global.EmptyString";
			this.bandProductInfo.VisibleIndex = 1;
			this.bandProductInfo.Width = 298;
			// 
			// colProductName
			// 
			this.colProductName.Caption = "colProductName";
			this.colProductName.FieldName = "Name";
			this.colProductName.Name = "colProductName";
			this.colProductName.ResourceLookupString = "Global.EmptyString";
			this.colProductName.Visible = true;
			this.colProductName.Width = 298;
			// 
			// colProductStatus
			// 
			this.colProductStatus.Caption = "colProductStatus";
			this.colProductStatus.ColumnEdit = this.icboProductStatus;
			this.colProductStatus.FieldName = "Status";
			this.colProductStatus.Name = "colProductStatus";
			this.colProductStatus.OptionsColumn.FixedWidth = true;
			this.colProductStatus.ResourceLookupString = "Global.EmptyString";
			this.colProductStatus.RowIndex = 1;
			this.colProductStatus.Visible = true;
			this.colProductStatus.Width = 135;
			// 
			// icboProductStatus
			// 
			this.icboProductStatus.Name = "icboProductStatus";
			// 
			// colProductExpiration
			// 
			this.colProductExpiration.Caption = "colProductExpiration";
			this.colProductExpiration.FieldName = "Expiration";
			this.colProductExpiration.Name = "colProductExpiration";
			this.colProductExpiration.ResourceLookupString = "Global.EmptyString";
			this.colProductExpiration.RowIndex = 1;
			this.colProductExpiration.Visible = true;
			this.colProductExpiration.Width = 163;
			// 
			// gridLicenses
			// 
			this.gridLicenses.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridLicenses.Location = new System.Drawing.Point(0, 0);
			this.gridLicenses.MainView = this.viewLicenses;
			this.gridLicenses.Name = "gridLicenses";
			this.gridLicenses.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.icboLicenseStatus,
            this.icboLicenseCategory});
			this.gridLicenses.Size = new System.Drawing.Size(348, 375);
			this.gridLicenses.TabIndex = 0;
			this.gridLicenses.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewLicenses});
			// 
			// viewLicenses
			// 
			this.viewLicenses.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colLicenseCategory,
            this.colLicenseStatus,
            this.colLicenseName,
            this.colLicenseExpiration,
            this.colLicenseInfoIcon});
			this.viewLicenses.GridControl = this.gridLicenses;
			this.viewLicenses.GroupCount = 1;
			this.viewLicenses.GroupFormat = "{1}";
			this.viewLicenses.Name = "viewLicenses";
			this.viewLicenses.OptionsView.ShowColumnHeaders = false;
			this.viewLicenses.OptionsView.ShowVerticalLines = DefaultBoolean.False;
			this.viewLicenses.OptionsView.ShowViewCaption = true;
			this.viewLicenses.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colLicenseCategory, DevExpress.Data.ColumnSortOrder.Ascending)});
			this.viewLicenses.ViewCaption = " ";
			// 
			// colLicenseCategory
			// 
			this.colLicenseCategory.Caption = "colLicenseCategory";
			this.colLicenseCategory.ColumnEdit = this.icboLicenseCategory;
			this.colLicenseCategory.FieldName = "Category";
			this.colLicenseCategory.Name = "colLicenseCategory";
			this.colLicenseCategory.ResourceLookupString = "Global.EmptyString";
			this.colLicenseCategory.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
			this.colLicenseCategory.Visible = true;
			this.colLicenseCategory.VisibleIndex = 0;
			// 
			// icboLicenseCategory
			// 
			this.icboLicenseCategory.Name = "icboLicenseCategory";
			// 
			// colLicenseStatus
			// 
			this.colLicenseStatus.Caption = "colLicenseStatus";
			this.colLicenseStatus.ColumnEdit = this.icboLicenseStatus;
			this.colLicenseStatus.FieldName = "Status";
			this.colLicenseStatus.Name = "colLicenseStatus";
			this.colLicenseStatus.OptionsColumn.FixedWidth = true;
			this.colLicenseStatus.ResourceLookupString = "Global.EmptyString";
			this.colLicenseStatus.Visible = true;
			this.colLicenseStatus.VisibleIndex = 0;
			this.colLicenseStatus.Width = 41;
			// 
			// icboLicenseStatus
			// 
			this.icboLicenseStatus.Name = "icboLicenseStatus";
			// 
			// colLicenseName
			// 
			this.colLicenseName.Caption = "colLicenseName";
			this.colLicenseName.FieldName = "Name";
			this.colLicenseName.Name = "colLicenseName";
			this.colLicenseName.ResourceLookupString = "Global.EmptyString";
			this.colLicenseName.Visible = true;
			this.colLicenseName.VisibleIndex = 1;
			// 
			// colLicenseExpiration
			// 
			this.colLicenseExpiration.AppearanceCell.Options.UseTextOptions = true;
			this.colLicenseExpiration.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.colLicenseExpiration.Caption = "colLicenseExpiration";
			this.colLicenseExpiration.FieldName = "Expiration";
			this.colLicenseExpiration.Name = "colLicenseExpiration";
			this.colLicenseExpiration.ResourceLookupString = "Global.EmptyString";
			this.colLicenseExpiration.Visible = true;
			this.colLicenseExpiration.VisibleIndex = 2;
			// 
			// colLicenseInfoIcon
			// 
			this.colLicenseInfoIcon.Caption = "colLicenseInfoIcon";
			this.colLicenseInfoIcon.Name = "colLicenseInfoIcon";
			this.colLicenseInfoIcon.OptionsColumn.FixedWidth = true;
			this.colLicenseInfoIcon.ResourceLookupString = "Global.EmptyString";
			this.colLicenseInfoIcon.Visible = true;
			this.colLicenseInfoIcon.VisibleIndex = 3;
			this.colLicenseInfoIcon.Width = 20;
			// 
			// EmbMainProductView
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.splitContainerControl);
			this.Name = "EmbMainProductView";
			this.Size = new System.Drawing.Size(700, 375);
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControl)).EndInit();
			this.splitContainerControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridProducts)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.viewProducts)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.icboProductStatus)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridLicenses)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.viewLicenses)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.icboLicenseCategory)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.icboLicenseStatus)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		#endregion

		#region Nested Classes

		/// <summary>
		/// Grid row for one product. Name and Icon read straight from the product, falling back to
		/// a default icon. Status and Expiration start from the product's initial values and switch
		/// to the final values once the background tasks finish.
		/// </summary>
		private class ProductGridItem : INotifyPropertyChanged
		{
			#region Fields

			/// <summary>
			/// Wrapped product; every property reads from it.
			/// </summary>
			private readonly IProduct product;
			private readonly String expirationInitial;
			/// <summary>
			/// Final status, null until its background task has set it; Status falls back to
			/// StatusInitial, then Unknown.
			/// </summary>
			private LicensingStatus? statusFinal;
			/// <summary>
			/// Final expiration text, null until set. It also stays null when the final date is
			/// missing or past, so Expiration falls back to expirationInitial.
			/// </summary>
			private String expirationFinal;

			#endregion

			#region Constructor

			/// <summary>
			/// Initializes a new instance of the <see cref="ProductGridItem"/> class.
			/// </summary>
			/// <param name="product">The product.</param>
			public ProductGridItem(IProduct product)
			{
				this.product = product;
				this.expirationInitial = EmbMainProductView.GetExpirationDisplayString(this.product.ExpirationInitial);
				// Licenses use the same name-then-newest-version order. They are all wrapped up
				// front, and each wrapper starts its own background fetches.
				this.LicensingEntities = new BindingList<LicenseGridItem>(this.product.LicensingEntities.OrderBy(item => item.SortableName).ThenByDescending(item => item.SortableVersion).Select(item => new LicenseGridItem(item)).ToList());

				// If the data is not available immediately, update it lazily
				Task.Factory.StartNew(() => this.statusFinal = this.product.Status).ContinueWith(task => this.OnPropertyChanged(new PropertyChangedEventArgs("Status")), TaskScheduler.FromCurrentSynchronizationContext());
				// Each fetch runs on a task, and its continuation runs on the synchronization
				// context current while this item is built, so PropertyChanged is raised there.
				// ContinueWith runs even if the fetch throws; the field then stays null and the
				// getter keeps the initial value.
				Task.Factory.StartNew(() => this.expirationFinal = EmbMainProductView.GetExpirationDisplayString(this.product.Expiration)).ContinueWith(task => this.OnPropertyChanged(new PropertyChangedEventArgs("Expiration")), TaskScheduler.FromCurrentSynchronizationContext());
			}

			#endregion

			#region Public Events

			/// <summary>
			/// Add or remove the <see cref="PropertyChangedEventHandler"/>.
			/// </summary>
			public event PropertyChangedEventHandler PropertyChanged;

			#endregion

			#region Public Properties

			/// <summary>
			/// Gets the product name.
			/// </summary>
			/// <value>The product name.</value>
			public String Name { get { return this.product.DisplayString; } }

			/// <summary>
			/// Gets the product icon or a default icon.
			/// </summary>
			/// <value>The image.</value>
			public Image Icon { get { return this.product.Icon32 ?? Resources.DefaultProductIcon; } }

			/// <summary>
			/// Gets the status.
			/// </summary>
			/// <value>The status.</value>
			public LicensingStatus Status { get { return this.statusFinal ?? this.product.StatusInitial ?? LicensingStatus.Unknown; } }

			/// <summary>
			/// Gets the expiration string.
			/// </summary>
			/// <value>The expiration string.</value>
			public String Expiration { get { return this.expirationFinal ?? this.expirationInitial; } }

			/// <summary>
			/// Gets the licensing entities.
			/// </summary>
			/// <value>The licensing entities.</value>
			public BindingList<LicenseGridItem> LicensingEntities { get; private set; }

			#endregion

			#region Protected Methods

			/// <summary>
			/// Raises the <see cref="PropertyChanged" /> event.
			/// </summary>
			/// <param name="e">Provides data for <see cref="PropertyChanged" />.</param>
			protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
			{
				// The handler is copied to a local so an unsubscribe between the null check and
				// the call cannot leave a null delegate.
				var handler = this.PropertyChanged;
				if (handler != null)
				{
					handler(this, e);
				}
			}

			#endregion
		}

		/// <summary>
		/// Grid row for one licensing entity, using the same initial-then-final pattern as
		/// ProductGridItem. Category passes straight through and drives grouping and sorting in the
		/// license view.
		/// </summary>
		private class LicenseGridItem : INotifyPropertyChanged
		{
			#region Fields

			private readonly ILicensingEntity licensingEntity;
			private readonly String expirationInitial;
			/// <summary>
			/// Null until the background status fetch completes; Status falls back to
			/// StatusInitial, then Unknown.
			/// </summary>
			private LicensingStatus? statusFinal;
			private String expirationFinal;

			#endregion

			#region Constructor

			/// <summary>
			/// Initializes a new instance of the <see cref="LicenseGridItem"/> class.
			/// </summary>
			/// <param name="licensingEntity">The licensing entity.</param>
			public LicenseGridItem(ILicensingEntity licensingEntity)
			{
				this.licensingEntity = licensingEntity;
				this.expirationInitial = EmbMainProductView.GetExpirationDisplayString(this.licensingEntity.ExpirationInitial);

				// If the data is not available immediately, update it lazily
				Task.Factory.StartNew(() => this.statusFinal = this.licensingEntity.Status).ContinueWith(task => this.OnPropertyChanged(new PropertyChangedEventArgs("Status")), TaskScheduler.FromCurrentSynchronizationContext());
				// Same pattern as the product item: the continuation raises PropertyChanged on the
				// constructing context, whether or not the fetch succeeded.
				Task.Factory.StartNew(() => this.expirationFinal = EmbMainProductView.GetExpirationDisplayString(this.licensingEntity.Expiration)).ContinueWith(task => this.OnPropertyChanged(new PropertyChangedEventArgs("Expiration")), TaskScheduler.FromCurrentSynchronizationContext());
			}

			#endregion

			#region Public Events

			/// <summary>
			/// Add or remove the <see cref="PropertyChangedEventHandler"/>.
			/// </summary>
			public event PropertyChangedEventHandler PropertyChanged;

			#endregion

			#region Public Properties

			/// <summary>
			/// Gets the license name.
			/// </summary>
			/// <value>The license name.</value>
			public string Name { get { return this.licensingEntity.DisplayString; } }
			
			/// <summary>
			/// Gets the license category.
			/// </summary>
			/// <value>The license category.</value>
			public LicenseCategory Category { get { return this.licensingEntity.Category; } }

			/// <summary>
			/// Gets the status.
			/// </summary>
			/// <value>The status.</value>
			public LicensingStatus Status { get { return this.statusFinal ?? this.licensingEntity.StatusInitial ?? LicensingStatus.Unknown; } }

			/// <summary>
			/// Gets the expiration string.
			/// </summary>
			/// <value>The expiration string.</value>
			public String Expiration { get { return this.expirationFinal ?? this.expirationInitial; } }

			#endregion

			#region Protected Methods

			/// <summary>
			/// Raises the <see cref="PropertyChanged" /> event.
			/// </summary>
			/// <param name="e">Provides data for <see cref="PropertyChanged" />.</param>
			protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
			{
				// The local copy guards against the handler being removed between the check and
				// the call.
				var handler = this.PropertyChanged;
				if (handler != null)
				{
					handler(this, e);
				}
			}

			#endregion
		}
	}

	#endregion
}
