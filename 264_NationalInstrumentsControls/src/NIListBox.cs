using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.ComponentModel;
using System.Windows.Automation.Peers;

using NationalInstruments.Controls.Converters;

using NationalInstruments.Restricted;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.Controls.Primitives.Tables;

namespace NationalInstruments.Controls
{
    /// <include file='Controls/Help/Documentation.xml' path='Documentation/Type[@name="NIListBox"]/*' />
    [System.Windows.Markup.ContentProperty("Items")]
    [TemplatePart(Name = "PART_DataGrid", Type = typeof(DataGrid))]
    public partial class NIListBox : Control, IRowControl
	{
		#region Dependency properties

        /// <include file='Controls/Help/Documentation.xml' path='Documentation/DependencyProperty[@name="InteractionModeProperty"]/*' />
        public static readonly DependencyProperty InteractionModeProperty = DependencyProperty.Register("InteractionMode", typeof(ListSelectorInteractionMode), typeof(NIListBox), new PropertyMetadata(ListSelectorInteractionMode.SelectOnly), new ValidateValueCallback(DependencyPropertyCallbacks.IsValidEnum<ListSelectorInteractionMode>));
        
		/// <include file='Controls/Help/Documentation.xml' path='Documentation/DependencyProperty[@name="MinRowHeightProperty"]/*' />
        public static readonly DependencyProperty MinRowHeightProperty = DependencyProperty.Register("MinRowHeight", typeof(double), typeof(NIListBox), new PropertyMetadata(0.0), new ValidateValueCallback(DependencyPropertyCallbacks.IsNotNegativeOrSpecialValue<double>));

        /// <include file='Controls/Help/Documentation.xml' path='Documentation/DependencyProperty[@name="RowHeightProperty"]/*' />
        public static readonly DependencyProperty RowHeightProperty = DependencyProperty.Register("RowHeight", typeof(double), typeof(NIListBox), new PropertyMetadata(0.0), new ValidateValueCallback(DependencyPropertyCallbacks.IsNotNegativeOrInfinite<double>));

        /// <include file='Controls/Help/Documentation.xml' path='Documentation/DependencyProperty[@name="AllowEmptySelectionProperty"]/*' />
        public static readonly DependencyProperty AllowEmptySelectionProperty = DependencyProperty.Register("AllowEmptySelection", typeof(bool), typeof(NIListBox), new PropertyMetadata((bool)DataGrid.AllowEmptySelectionProperty.DefaultMetadata.DefaultValue));

        /// <include file='Controls/Help/Documentation.xml' path='Documentation/DependencyProperty[@name="SelectedIndicesProperty"]/*' />
        public static readonly DependencyProperty SelectedIndicesProperty = DependencyProperty.Register("SelectedIndices", typeof(IList<int>), typeof(NIListBox), new PropertyMetadata(Default<int>.EmptyArray, SelectedIndicesChangedShim));

        /// <include file='Controls/Help/Documentation.xml' path='Documentation/DependencyProperty[@name="SelectedIndexProperty"]/*' />
        public static readonly DependencyProperty SelectedIndexProperty = DependencyProperty.Register("SelectedIndex", typeof(int), typeof(NIListBox), new PropertyMetadata(-1, SelectedIndexChangedShim));

        /// <include file='Controls/Help/Documentation.xml' path='Documentation/DependencyProperty[@name="SelectionModeProperty"]/*' />
        public static readonly DependencyProperty SelectionModeProperty = DependencyProperty.Register("SelectionMode", typeof(DataGridSelectionMode), typeof(NIListBox), new PropertyMetadata(DataGridSelectionMode.Single), new ValidateValueCallback(DependencyPropertyCallbacks.IsValidEnum<DataGridSelectionMode>));

        /// <include file='Controls/Help/Documentation.xml' path='Documentation/DependencyProperty[@name="AlternatingRowBackgroundsProperty"]/*' />
        public static readonly DependencyProperty AlternatingRowBackgroundsProperty = DependencyProperty.Register("AlternatingRowBackgrounds", typeof(IEnumerable<Brush>), typeof(NIListBox), new PropertyMetadata(null));
        
        /// <include file='Controls/Help/Documentation.xml' path='Documentation/DependencyProperty[@name="HorizontalScrollBarVisibilityProperty"]/*' />
        public static readonly DependencyProperty HorizontalScrollBarVisibilityProperty = DependencyProperty.Register("HorizontalScrollBarVisibility", typeof(ScrollBarVisibility), typeof(NIListBox), new PropertyMetadata(ScrollBarVisibility.Auto), new ValidateValueCallback(DependencyPropertyCallbacks.IsValidEnum<ScrollBarVisibility>));

        /// <include file='Controls/Help/Documentation.xml' path='Documentation/DependencyProperty[@name="VerticalScrollBarVisibilityProperty"]/*' />
        public static readonly DependencyProperty VerticalScrollBarVisibilityProperty = DependencyProperty.Register("VerticalScrollBarVisibility", typeof(ScrollBarVisibility), typeof(NIListBox), new PropertyMetadata(ScrollBarVisibility.Auto), new ValidateValueCallback(DependencyPropertyCallbacks.IsValidEnum<ScrollBarVisibility>));

        /// <include file='Controls/Help/Documentation.xml' path='Documentation/DependencyProperty[@name="HorizontalGridLineVisibilityProperty"]/*' />
        public static readonly DependencyProperty HorizontalGridLineVisibilityProperty = DependencyProperty.Register("HorizontalGridLineVisibility", typeof(Visibility), typeof(NIListBox), new PropertyMetadata(Visibility.Visible), new ValidateValueCallback(DependencyPropertyCallbacks.IsValidEnum<Visibility>));

		#endregion

		#region Type constructors

        /// <summary>
        /// Points the default style key at NIListBox so the theme style for this type is applied
        /// instead of the base Control style; it runs once, before any instance is created.
        /// </summary>
        static NIListBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(NIListBox), new FrameworkPropertyMetadata(typeof(NIListBox)));
        }

        /// <include file='Controls/Help/Documentation.xml' path='Documentation/Constructor[@name="ctor"]/*' />
		public NIListBox()
		{
			// Items must exist before InitializeInstance runs, because that method subscribes to
			// Items.CollectionChanging; in the reverse order the Items getter would return null
			// and the subscription would throw.
			_privateBackingFieldForProperty_Items = new ObjectCollection();
			InitializeInstance();
		}
		#endregion

		#region Instance methods

        /// <include file='Controls/Help/Documentation.xml' path='Documentation/Method[@name="OnApplyTemplate"]/*' />
        public override void OnApplyTemplate()
        {
            // The base call runs first so the new template is in place before GetTemplateChild
            // looks up the part.
            base.OnApplyTemplate();
            // The previous grid is captured before the field is overwritten so InitializeDataGrid
            // can unhook its events; without this the old grid would keep calling into this
            // control.
            DataGrid oldPartDataGrid = DataGrid;

            // The as cast yields null when the template has no PART_DataGrid or that part is not a
            // DataGrid, so every use of DataGrid in this class checks for null first.
            _privateBackingFieldForProperty_DataGrid = GetTemplateChild("PART_DataGrid") as DataGrid;

            InitializeDataGrid(oldPartDataGrid, DataGrid);
        }

        /// <include file='Controls/Help/Documentation.xml' path='Documentation/Method[@name="InitializeInstance"]/*' />
        private void InitializeInstance()
        {
            // Subscribed once per instance, for the lifetime of the Items collection, which is
            // never replaced.
            Items.CollectionChanging += OnItemsCollectionChanging;
        }

	    #region Item Methods

	    /// <summary>
	    /// Rejects any change to Items while ItemsSource is non-null, unless the change comes from
	    /// this control's own mirroring, which raises _itemsSourceChanging. With ItemsSource null,
	    /// Items may be edited freely.
	    /// </summary>
	    private void OnItemsCollectionChanging(object sender, NotifyCollectionChangingEventArgs e)
	    {
	        if (ItemsSource != null && !_itemsSourceChanging.IsSet)
	        {
                throw ExceptionBuilderBase.InvalidOperation("Cannot modify Items while ItemsSource is set");
	        }
	    }

	    #endregion

        #region ItemsSource

	    /// <summary>
	    /// Raised only for the span of each write to Items made on behalf of ItemsSource, so the
	    /// guard in OnItemsCollectionChanging can tell internal updates from outside edits.
	    /// </summary>
	    private readonly ScopedFlag _itemsSourceChanging = new ScopedFlag("ItemsSource change");

	    /// <summary>
	    /// Runs after the property already holds newValue. Going from a null source to a non-null
	    /// one is refused when Items already has content; for example, three items declared as XAML
	    /// content followed by a binding to ItemsSource makes this throw.
	    /// </summary>
	    private void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
            if (oldValue == null && Items.Count != 0)
            {
                throw ExceptionBuilderBase.InvalidOperation("Cannot set ItemsSource while Items is in use");
            }

            // Detaches from the old source so its later edits stop being replayed into Items.
            if (oldValue is INotifyCollectionChanging)
            {
                ((INotifyCollectionChanging)oldValue).CollectionChanging -= OnItemsSourceCollectionChanging;
            }

            if (newValue == null)
            {
                // Clearing needs no flag here, because ItemsSource already reads null at this
                // point and the guard lets the change through.
                Items.Clear();
            }
            else
            {
                // The flag is required because ItemsSource already reads newValue here, so the
                // guard would otherwise throw on ReplaceAll.
                using (_itemsSourceChanging.SetFlag())
                {
                    // The whole source is enumerated once into Items. For a source without
                    // INotifyCollectionChanging, nothing else in this class updates Items from it
                    // afterwards.
                    Items.ReplaceAll(newValue.Cast<object>());
                }

                // Only sources that raise CollectionChanging get incremental updates; a plain
                // IEnumerable or List keeps whatever snapshot was taken above.
                if (newValue is INotifyCollectionChanging)
                {
                    ((INotifyCollectionChanging)newValue).CollectionChanging += OnItemsSourceCollectionChanging;
                }
            }
        }

        /// <summary>
        /// Replays a source change as one range replacement: remove e.OldItems.Count entries at
        /// e.StartingIndex, then insert e.NewItems there. For example, replacing the source's item
        /// at index 2 with one new item becomes ReplaceRange(2, 1, [new]). Both OldItems and
        /// NewItems must be non-null, so a pure insert needs an empty OldItems.
        /// </summary>
        private void OnItemsSourceCollectionChanging(object sender, NotifyCollectionChangingEventArgs e)
        {
            using (_itemsSourceChanging.SetFlag())
            {
                Items.ReplaceRange(e.StartingIndex, e.OldItems.Count, ((IEnumerable)e.NewItems).Cast<object>());
            }
        }

        #endregion

        #region SelectedIndex/SelectedIndices

	    /// <summary>
	    /// Shared by both selection handlers: each raises the flag before writing the other
	    /// property, so the nested change callback sees the flag set and returns without writing
	    /// back.
	    /// </summary>
	    private readonly ScopedFlag _selectedIndicesChanging = new ScopedFlag("SelectedIndices changing");

	    /// <summary>
	    /// Turns a new SelectedIndex into an index list using the grid's GetSelectedIndices and
	    /// writes it with SafeSetCurrentValue. When no template part exists yet, SelectedIndices is
	    /// left unchanged. For example, setting SelectedIndex to 4 makes SelectedIndices whatever
	    /// GetSelectedIndices(4) returns, and the nested SelectedIndices callback does not touch
	    /// SelectedIndex again.
	    /// </summary>
	    private void OnSelectedIndexChanged(int oldValue, int newValue)
	    {
	        if (!_selectedIndicesChanging.IsSet && DataGrid != null)
	        {
	            using (_selectedIndicesChanging.SetFlag())
	            {
	                var indices = DataGrid.GetSelectedIndices(newValue);
	                this.SafeSetCurrentValue(SelectedIndicesProperty, indices);
	            }
	        }
	    }

	    /// <summary>
	    /// SelectedIndex becomes the first entry in list order, or -1 when the list is null or
	    /// empty. For example, [5, 2] gives 5, not 2, and an empty array gives -1. Unlike the
	    /// reverse direction, this path does not need the DataGrid.
	    /// </summary>
	    private void OnSelectedIndicesChanged(IList<int> oldValue, IList<int> newValue)
	    {
	        if (!_selectedIndicesChanging.IsSet)
	        {
	            using (_selectedIndicesChanging.SetFlag())
	            {
	                int index = newValue != null && newValue.Count > 0 ? newValue[0] : -1;
	                this.SafeSetCurrentValue(SelectedIndexProperty, index);
	            }
	        }
	    }

	    #endregion
	   
        #region DataGrid

        private void OnDataGridAutoGeneratingColumn(object sender, DataGridAutoGeneratingColumnEventArgs eventArgs)
        {
            var templateColumn = eventArgs.Column as DataGridTemplateColumn;
            InitializeListBoxColumnCellTemplate(templateColumn);
        }

        /// <summary>
        /// Static because it uses only the event arguments. It focuses the first TextBox found in
        /// the cell's visual tree and selects its text, so typed input replaces the whole value. A
        /// cell with no TextBox is left alone.
        /// </summary>
        private static void OnDataGridPrepareCellForEdit(object sender, CellEditEventArgs e)
        {
            var textBox = VisualTreeWalker.FindVisualChild<TextBox>((PlatformVisual)(DependencyObject)(e.CellElement as ContentControl));
            if (textBox != null)
            {
                textBox.Focus();
                textBox.SelectAll();
            }
        }

        /// <summary>
        /// Asks the grid to redraw its viewport once an edit finishes; the null-conditional covers
        /// the time before a template part exists.
        /// </summary>
        private void OnDataGridCellEditEnded(object sender, CellEditEventArgs e)
        {
            DataGrid?.InternalOnInvalidateViewportRender();
        }

        /// <include file='Controls/Help/Documentation.xml' path='Documentation/Method[@name="ClearVirtualizationCache"]/*' />
        public void ClearVirtualizationCache()
        {
            DataGrid?.ClearVirtualizationCache();
        }

	    /// <summary>
	    /// Accepts null so callers can pass the result of an as cast directly.
	    /// </summary>
	    private void InitializeListBoxColumnCellTemplate(DataGridTemplateColumn templateColumn)
        {
            if (templateColumn != null)
            {
                templateColumn.CellTemplate = CellTemplate;
            }
        }

	    /// <summary>
	    /// The old grid is unhooked before the new one is hooked, so a re-applied template never
	    /// leaves two grids raising events into this control. Columns already present are
	    /// initialized by hand, because AutoGeneratingColumn fires only for columns generated
	    /// later.
	    /// </summary>
	    private void InitializeDataGrid(DataGrid oldDataGrid, DataGrid newDataGrid)
        {
            if (oldDataGrid != null)
            {
                oldDataGrid.AutoGeneratingColumn -= OnDataGridAutoGeneratingColumn;
                oldDataGrid.PrepareCellForEdit -= OnDataGridPrepareCellForEdit;
                oldDataGrid.CellEditEnded -= OnDataGridCellEditEnded;
            }
            if (newDataGrid != null)
            {
                // Iterate over and initialize the columns already present in the DataGrid
                foreach (var column in newDataGrid.Columns)
                {
                    InitializeListBoxColumnCellTemplate(column as DataGridTemplateColumn);
                }

                // Hook events that are specific to the DataGrid
                newDataGrid.AutoGeneratingColumn += OnDataGridAutoGeneratingColumn;
                newDataGrid.PrepareCellForEdit += OnDataGridPrepareCellForEdit;
                newDataGrid.CellEditEnded += OnDataGridCellEditEnded;
            }
        }

        /// <summary>
        /// Pushes the new template, including null, onto every template column present now. Columns
        /// generated later read CellTemplate when AutoGeneratingColumn fires, so they pick up the
        /// same value.
        /// </summary>
        private void OnCellTemplateChanged(DataTemplate oldValue, DataTemplate newValue)
        {
            if (DataGrid != null)
            {
                foreach (var column in DataGrid.Columns)
                {
                    var templateColumn = column as DataGridTemplateColumn;
                    if (templateColumn != null)
                    {
                        templateColumn.CellTemplate = newValue;
                    }
                }
            }
        }

        #endregion

        #endregion

        #region Instance properties

        /// <include file='Controls/Help/Documentation.xml' path='Documentation/DependencyProperty[@name="ItemsSourceProperty"]/*' />
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(NIListBox), new PropertyMetadata(null, ItemsSourceChangedShim));

        /// <include file='Controls/Help/Documentation.xml' path='Documentation/Property[@name="ItemsSource"]/*' />
        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        /// <summary>
        /// A static callback is required by PropertyMetadata. The cast to NIListBox holds because
        /// the property is registered with this type as its owner, and the callback forwards to the
        /// instance handler with typed values.
        /// </summary>
        private static void ItemsSourceChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var listBox = (NIListBox)d;
            listBox.OnItemsSourceChanged((IEnumerable)e.OldValue, (IEnumerable)e.NewValue);
        }
        
        /// <include file='Controls/Help/Documentation.xml' path='Documentation/DependencyProperty[@name="CellTemplateProperty"]/*' />
        public static readonly DependencyProperty CellTemplateProperty = DependencyProperty.Register("CellTemplate", typeof(DataTemplate), typeof(NIListBox), new PropertyMetadata(null, CellTemplateChangedShim));

        /// <include file='Controls/Help/Documentation.xml' path='Documentation/Property[@name="CellTemplate"]/*' />
        public DataTemplate CellTemplate
        {
            get { return (DataTemplate)GetValue(CellTemplateProperty); }
            set { SetValue(CellTemplateProperty, value); }
        }

        /// <summary>
        /// Same static-to-instance forwarding as the ItemsSource shim, for CellTemplate.
        /// </summary>
        private static void CellTemplateChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var listBox = (NIListBox)d;
            listBox.OnCellTemplateChanged((DataTemplate)e.OldValue, (DataTemplate)e.NewValue);
        }
        
        /// <include file='Controls/Help/Documentation.xml' path='Documentation/Property[@name="InteractionMode"]/*' />
        public ListSelectorInteractionMode InteractionMode
        {
            get { return (ListSelectorInteractionMode)GetValue(InteractionModeProperty); }
            set { SetValue(InteractionModeProperty, value); }
        }

        /// <include file='Controls/Help/Documentation.xml' path='Documentation/Property[@name="MinRowHeight"]/*' />
        public double MinRowHeight
        {
            get { return (double)GetValue(MinRowHeightProperty); }
            set { SetValue(MinRowHeightProperty, value); }
        }

        /// <include file='Controls/Help/Documentation.xml' path='Documentation/Property[@name="RowHeight"]/*' />
        public double RowHeight
        {
            get { return (double)GetValue(RowHeightProperty); }
            set { SetValue(RowHeightProperty, value); }
        }

        /// <include file='Controls/Help/Documentation.xml' path='Documentation/Property[@name="AllowEmptySelection"]/*' />
        public bool AllowEmptySelection
        {
            get { return (bool)GetValue(AllowEmptySelectionProperty); }
            set { SetValue(AllowEmptySelectionProperty, value); }
        }

        /// <include file='Controls/Help/Documentation.xml' path='Documentation/Property[@name="SelectedIndices"]/*' />
        [TypeConverter(typeof(IntegerListConverter))]
        public IList<int> SelectedIndices
        {
            get { return (IList<int>)GetValue(SelectedIndicesProperty); }
            set { SetValue(SelectedIndicesProperty, value); }
        }

        /// <summary>
        /// Forwards to OnSelectedIndicesChanged, which rebuilds SelectedIndex unless the selection
        /// flag is already raised.
        /// </summary>
        private static void SelectedIndicesChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var panel = (NIListBox)d;
            panel.OnSelectedIndicesChanged((IList<int>)e.OldValue, (IList<int>)e.NewValue);
        }

        /// <include file='Controls/Help/Documentation.xml' path='Documentation/Property[@name="SelectedIndex"]/*' />
        public int SelectedIndex
        {
            get { return (int)GetValue(SelectedIndexProperty); }
            set { SetValue(SelectedIndexProperty, value); }
        }

        /// <summary>
        /// Forwards to OnSelectedIndexChanged, which rebuilds SelectedIndices only when a DataGrid
        /// part exists and the selection flag is not raised.
        /// </summary>
        private static void SelectedIndexChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var panel = (NIListBox)d;
            panel.OnSelectedIndexChanged((int)e.OldValue, (int)e.NewValue);
        }

        /// <include file='Controls/Help/Documentation.xml' path='Documentation/Property[@name="SelectionMode"]/*' />
        public DataGridSelectionMode SelectionMode
        {
            get { return (DataGridSelectionMode)GetValue(SelectionModeProperty); }
            set { SetValue(SelectionModeProperty, value); }
        }

        /// <include file='Controls/Help/Documentation.xml' path='Documentation/Property[@name="AlternatingRowBackgrounds"]/*' />
        public IEnumerable<Brush> AlternatingRowBackgrounds
        {
            get { return (IEnumerable<Brush>)GetValue(AlternatingRowBackgroundsProperty); }
            set { SetValue(AlternatingRowBackgroundsProperty, value); }
        }

        /// <include file='Controls/Help/Documentation.xml' path='Documentation/Property[@name="HorizontalScrollBarVisibility"]/*' />
        public ScrollBarVisibility HorizontalScrollBarVisibility
        {
            get { return (ScrollBarVisibility)GetValue(HorizontalScrollBarVisibilityProperty); }
            set { SetValue(HorizontalScrollBarVisibilityProperty, value); }
        }

        /// <include file='Controls/Help/Documentation.xml' path='Documentation/Property[@name="VerticalScrollBarVisibility"]/*' />
        public ScrollBarVisibility VerticalScrollBarVisibility
        {
            get { return (ScrollBarVisibility)GetValue(VerticalScrollBarVisibilityProperty); }
            set { SetValue(VerticalScrollBarVisibilityProperty, value); }
        }

        /// <include file='Controls/Help/Documentation.xml' path='Documentation/Property[@name="HorizontalGridLineVisibility"]/*' />
        public Visibility HorizontalGridLineVisibility
        {
            get { return (Visibility)GetValue(HorizontalGridLineVisibilityProperty); }
            set { SetValue(HorizontalGridLineVisibilityProperty, value); }
        }

        /// <include file='Controls/Help/Documentation.xml' path='Documentation/Property[@name="Items"]/*' />
        public ObjectCollection Items
        {
            get { return _privateBackingFieldForProperty_Items; }
        }
        /// <summary>
        /// Readonly, so Items stays the same collection for the control's lifetime. ItemsSource
        /// changes refill it in place rather than replacing it, and that is why the
        /// CollectionChanging subscription made in InitializeInstance stays valid.
        /// </summary>
        private readonly ObjectCollection _privateBackingFieldForProperty_Items;

        /// <include file='Controls/Help/Documentation.xml' path='Documentation/Property[@name="DataGrid"]/*' />
        protected internal DataGrid DataGrid
		{
		    get { return _privateBackingFieldForProperty_DataGrid; }
		}
        /// <summary>
        /// Assigned only in OnApplyTemplate and null until a template containing PART_DataGrid has
        /// been applied.
        /// </summary>
        private DataGrid _privateBackingFieldForProperty_DataGrid;
		#endregion

		#region Dependency properties
		#endregion

        #region IRowControl

        #endregion
   	}
}
