/*
 * Shows a graph's cursors in a legend: a CursorsSource collection is wrapped in a
 * CursorCollectionHandler chosen by the kind of change notification the source offers, and that
 * handler pushes the source's current LVMultiPlotCursor items into _filteredCursors. Cursors
 * exposes that list read-only, and _itemSynchronizer turns each cursor, through ConvertCursor,
 * into a cached container that holds the cursor followed by a CursorInfoCollection of its per-plot
 * values; these containers fill LegendItems. OnApplyTemplate picks up the template parts and moves
 * button click handlers, column header and width bindings and the popup's scale filters from the
 * old parts to the new ones. Adding and deleting cursors go through the handler, which writes to
 * the source only when it is a non-read-only IList. DefaultCursorForeground and
 * DefaultCursorValuePresenter are pushed onto every shown cursor by UpdateCursor whenever either
 * of them or the source changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.LabVIEW.Resources;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Represents a legend of a graph that shows a list of cursors.
    /// </summary>
    [TemplatePart(Name = "PART_AddElement", Type = typeof(ButtonBase))]
    [TemplatePart(Name = "PART_SubtractElement", Type = typeof(ButtonBase))]
    [TemplatePart(Name = "PART_CursorDataGrid", Type = typeof(System.Windows.Controls.DataGrid))]
    [TemplatePart(Name = "PART_NameColumn", Type = typeof(DataGridColumn))]
    [TemplatePart(Name = "PART_XColumn", Type = typeof(DataGridColumn))]
    [TemplatePart(Name = "PART_YColumn", Type = typeof(DataGridColumn))]
    [TemplatePart(Name = "PART_CursorSettingsPopup", Type = typeof(Popup))]
    public class CursorLegend : Control
    {
        #region Public Static Dependency Properties
        
        /// <summary>
        /// Identifies the <see cref="LegendItems"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty LegendItemsProperty =
            DependencyProperty.Register("LegendItems", typeof(CompositeCollection), typeof(CursorLegend), new PropertyMetadata(new CompositeCollection()));

        /// <summary>
        /// Identifies the <see cref="CursorsSource"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CursorsSourceProperty =
            DependencyProperty.Register("CursorsSource", typeof(IEnumerable), typeof(CursorLegend), 
            new PropertyMetadata(null, CursorsSourceChangedShim));

        /// <summary>
        /// Identifies the <see cref="DefaultCursorForeground"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DefaultCursorForegroundProperty =
            DependencyProperty.Register("DefaultCursorForeground", typeof(Brush), typeof(CursorLegend), 
            new PropertyMetadata(null, DefaultCursorForegroundChangedShim));

        /// <summary>
        /// Identifies the <see cref="DefaultCursorValuePresenter"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DefaultCursorValuePresenterProperty =
            DependencyProperty.Register("DefaultCursorValuePresenter", typeof(ValuePresenter), typeof(CursorLegend), 
            new PropertyMetadata(null, DefaultCursorValuePresenterChangedShim));

        /// <summary>
        /// Identifies the <see cref="ItemBackground"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ItemBackgroundProperty =
            DependencyProperty.Register("ItemBackground", typeof(Brush), typeof(CursorLegend));

        /// <summary>
        /// Identifies the <see cref="ItemBackgroundSource"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ItemBackgroundSourceProperty =
            DependencyProperty.Register("ItemBackgroundSource", typeof(object), typeof(CursorLegend));

        /// <summary>
        /// Identifies the <see cref="LegendHeaderVisibility"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty LegendHeaderVisibilityProperty =
            DependencyProperty.Register("LegendHeaderVisibility", typeof(Visibility), typeof(CursorLegend), new PropertyMetadata(Visibility.Collapsed));

        /// <summary>
        /// Identifies the <see cref="NameHeaderName"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty NameHeaderNameProperty =
            DependencyProperty.Register("NameHeaderName", typeof(string), typeof(CursorLegend), new PropertyMetadata(LocalizedStrings.CursorLegend_CursorsName));

        /// <summary>
        /// Identifies the <see cref="XHeaderName"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty XHeaderNameProperty =
            DependencyProperty.Register("XHeaderName", typeof(string), typeof(CursorLegend), new PropertyMetadata("X"));

        /// <summary>
        /// Identifies the <see cref="YHeaderName"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty YHeaderNameProperty =
            DependencyProperty.Register("YHeaderName", typeof(string), typeof(CursorLegend), new PropertyMetadata("Y"));

        /// <summary>
        /// Identifies the <see cref="NameColumnWidth"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty NameColumnWidthProperty =
            DependencyProperty.Register("NameColumnWidth", typeof(double), typeof(CursorLegend), new PropertyMetadata(80.0d));

        /// <summary>
        /// Identifies the <see cref="XColumnWidth"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty XColumnWidthProperty =
            DependencyProperty.Register("XColumnWidth", typeof(double), typeof(CursorLegend), new PropertyMetadata(30.0d));

        /// <summary>
        /// Identifies the <see cref="YColumnWidth"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty YColumnWidthProperty =
            DependencyProperty.Register("YColumnWidth", typeof(double), typeof(CursorLegend), new PropertyMetadata(30.0d));

        /// <summary>
        /// Identifies the CursorItems attached property.
        /// </summary>
        private static readonly DependencyProperty CursorItemsProperty =
            DependencyProperty.RegisterAttached("CursorItems", typeof(CollectionContainer), typeof(CursorLegend), new PropertyMetadata(null));
        
        #endregion

        /// <summary>
        /// Read-only wrapper around _filteredCursors, created once in the constructor and returned
        /// by Cursors. The wrapper is never replaced; only the contents of the wrapped list change.
        /// </summary>
        private readonly ReadOnlyNotifyingCollection<LVMultiPlotCursor> _privateBackingFieldForProperty_Cursors;
        /// <summary>
        /// The template-part fields below are written only in OnApplyTemplate and are null when the
        /// applied template lacks the named part, because each lookup uses an "as" cast.
        /// </summary>
        private ButtonBase _privateBackingFieldForProperty_AddElement;
        private ButtonBase _privateBackingFieldForProperty_SubtractElement;
        private System.Windows.Controls.DataGrid _privateBackingFieldForProperty_CursorDataGrid;
        private DataGridColumn _privateBackingFieldForProperty_NameColumn;
        private DataGridColumn _privateBackingFieldForProperty_XColumn;
        private DataGridColumn _privateBackingFieldForProperty_YColumn;
        private Popup _privateBackingFieldForProperty_CursorSettingsPopup;
        
        #region Public Constructor
        
        /// <summary>
        /// Initializes a new instance of the <see cref="CursorLegend"/> class.
        /// </summary>
        public CursorLegend()
        {
            // _filteredCursors is a field with an initializer, and instance field initializers run
            // before the constructor body, so the list already exists when it is wrapped here.
            _privateBackingFieldForProperty_Cursors = new ReadOnlyNotifyingCollection<LVMultiPlotCursor>(_filteredCursors);
            // Must run after the wrapper is built, because InitializeInstance reads Cursors to
            // feed the synchronizer.
            InitializeInstance();
        }

        #endregion
        // ReSharper disable MemberCanBePrivate.Global
        // ReSharper disable UnusedMember.Global
        // ReSharper disable UnusedAutoPropertyAccessor.Global

        #region Public Static Constructor
        
        static CursorLegend()
        {
            // Makes WPF look up the default style, and with it the template that supplies the
            // PART_ elements, under the CursorLegend type key.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CursorLegend), new FrameworkPropertyMetadata(typeof(CursorLegend)));
        }
        
        #endregion

        /// <summary>
        /// Connects the read-only cursor list to the legend's displayed items. It is called once
        /// from the constructor.
        /// </summary>
        private void InitializeInstance()
        {
            // A fresh collection per instance is required, because the default value in the
            // property metadata is a single object shared by every CursorLegend. Without this, all
            // legends would fill the same collection.
            LegendItems = new CompositeCollection();
            // The cast requires ReadOnlyNotifyingCollection to implement
            // INotifyCollectionChanging; otherwise it throws InvalidCastException. The view taken
            // from Cursors becomes the synchronizer's source, and each item it yields passes
            // through ConvertCursor.
            _itemSynchronizer.SourceCollection = ((INotifyCollectionChanging) Cursors).GetSimplifiedCollectionView();
            // Set after the source, so the target receives converted items from the cursor list
            // that already exists.
            _itemSynchronizer.TargetCollection = LegendItems;
        }

        /// <inheritdoc/>
        public override void OnApplyTemplate()
        {
            // For each part below, the previous instance is saved before the field is overwritten,
            // and then the matching On...Changed method receives both instances. That lets the
            // method detach handlers from a part the template no longer uses and attach them to
            // the new one.
            base.OnApplyTemplate();

            var oldAddElement = AddElement;
            _privateBackingFieldForProperty_AddElement = GetTemplateChild("PART_AddElement") as ButtonBase;
            OnAddElementChanged(oldAddElement, AddElement);

            var oldSubtractElement = SubtractElement;
            _privateBackingFieldForProperty_SubtractElement = GetTemplateChild("PART_SubtractElement") as ButtonBase;
            OnSubtractElementChanged(oldSubtractElement, SubtractElement);

            // The data grid gets no change method because nothing subscribes to it. It is read
            // only when deleting or removing the selected cursors.
            _privateBackingFieldForProperty_CursorDataGrid = GetTemplateChild("PART_CursorDataGrid") as System.Windows.Controls.DataGrid;

            var oldNameColumn = NameColumn;
            _privateBackingFieldForProperty_NameColumn = GetTemplateChild("PART_NameColumn") as DataGridColumn;
            OnNameColumnChanged(oldNameColumn, NameColumn);

            var oldXColumn = XColumn;
            _privateBackingFieldForProperty_XColumn = GetTemplateChild("PART_XColumn") as DataGridColumn;
            OnXColumnChanged(oldXColumn, XColumn);

            var oldYColumn = YColumn;
            _privateBackingFieldForProperty_YColumn = GetTemplateChild("PART_YColumn") as DataGridColumn;
            OnYColumnChanged(oldYColumn, YColumn);

            // The popup is handled last. Its change method swaps the Filter handlers on the
            // popup's two CollectionViewSource resources.
            var oldCursorSettingsPopup = CursorSettingsPopup;
            _privateBackingFieldForProperty_CursorSettingsPopup = GetTemplateChild("PART_CursorSettingsPopup") as Popup;
            OnCursorSettingsPopupChanged(oldCursorSettingsPopup, CursorSettingsPopup);
        }
        
        #region Public Properties
        
        /// <summary>
        /// Gets the collection of cursors.
        /// </summary>
        public ReadOnlyNotifyingCollection<LVMultiPlotCursor> Cursors
        {
            get {
                // The same wrapper object for the life of the control. Callers see changes through
                // its notifications rather than through a new instance.
                return _privateBackingFieldForProperty_Cursors;
            }
        }
        
        /// <summary>
        /// Gets or sets the items that should be displayed by the legend.
        /// </summary>
        public CompositeCollection LegendItems
        {
            get
            {
                // Starts as the per-instance collection set in InitializeInstance. Assigning
                // another collection does not retarget _itemSynchronizer, which keeps writing to
                // the collection it was given.
                return (CompositeCollection) GetValue(LegendItemsProperty);
            }
            set
            {
                SetValue(LegendItemsProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the collection of cursors to display in the legend.
        /// </summary>
        public IEnumerable CursorsSource
        {
            get
            {
                return (IEnumerable) GetValue(CursorsSourceProperty);
            }
            set
            {
                SetValue(CursorsSourceProperty, value);
            }
        }

        /// <summary>
        /// Forwards dependency-property changes to the instance method with typed values. A derived
        /// class can therefore override OnCursorsSourceChanged without handling the event
        /// arguments.
        /// </summary>
        private static void CursorsSourceChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((CursorLegend)d).OnCursorsSourceChanged((IEnumerable)e.OldValue, (IEnumerable)e.NewValue);
        }

        /// <summary>
        /// Gets or sets the default brush color used when displaying a new cursors.
        /// </summary>
        public Brush DefaultCursorForeground
        {
            get
            {
                return (Brush) GetValue(DefaultCursorForegroundProperty);
            }
            set
            {
                SetValue(DefaultCursorForegroundProperty, value);
            }
        }

        /// <summary>
        /// Forwards foreground changes so that the old default can be told apart from a value the
        /// user set on a cursor.
        /// </summary>
        private static void DefaultCursorForegroundChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((CursorLegend)d).OnDefaultCursorForegroundChanged((Brush)e.OldValue, (Brush)e.NewValue);
        }
        
        /// <summary>
        /// Gets or sets the default value presenter used for newly created cursors.
        /// </summary>
        public ValuePresenter DefaultCursorValuePresenter
        {
            get
            {
                return (ValuePresenter) GetValue(DefaultCursorValuePresenterProperty);
            }
            set
            {
                SetValue(DefaultCursorValuePresenterProperty, value);
            }
        }

        /// <summary>
        /// Same forwarding for the value presenter. The old value lets UpdateCursor decide how the
        /// new group is merged into each cursor.
        /// </summary>
        private static void DefaultCursorValuePresenterChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((CursorLegend)d).OnDefaultCursorValuePresenterChanged((ValuePresenter)e.OldValue, (ValuePresenter)e.NewValue);
        }

        /// <summary>
        /// Gets or sets the <see cref="Brush"/> that represents the item background when cursors are added.
        /// </summary>
        public Brush ItemBackground
        {
            get
            {
                return (Brush) GetValue(ItemBackgroundProperty);
            }
            set
            {
                SetValue(ItemBackgroundProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="Object"/> from which the selected item's background value is chosen.
        /// </summary>
        public object ItemBackgroundSource
        {
            get
            {
                return GetValue(ItemBackgroundSourceProperty);
            }
            set
            {
                SetValue(ItemBackgroundSourceProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the <see cref="Visibility"/> of the legend header.
        /// </summary>
        public Visibility LegendHeaderVisibility
        {
            get
            {
                return (Visibility) GetValue(LegendHeaderVisibilityProperty);
            }
            set
            {
                SetValue(LegendHeaderVisibilityProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the name displayed for the Name column heading in the cursor details table.
        /// </summary>
        public string NameHeaderName
        {
            get
            {
                return (string) GetValue(NameHeaderNameProperty);
            }
            set
            {
                SetValue(NameHeaderNameProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the name displayed for the X column heading in the cursor details table.
        /// </summary>
        public string XHeaderName
        {
            get
            {
                return (string) GetValue(XHeaderNameProperty);
            }
            set
            {
                SetValue(XHeaderNameProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the name displayed for the Y column heading in the cursor details table.
        /// </summary>
        public string YHeaderName
        {
            get
            {
                return (string) GetValue(YHeaderNameProperty);
            }
            set
            {
                SetValue(YHeaderNameProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the initial width of the name column, in pixels.
        /// </summary>
        public double NameColumnWidth
        {
            get
            {
                return (double) GetValue(NameColumnWidthProperty);
            }
            set
            {
                SetValue(NameColumnWidthProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the initial width of the x column, in pixels.
        /// </summary>
        public double XColumnWidth
        {
            get
            {
                return (double) GetValue(XColumnWidthProperty);
            }
            set
            {
                SetValue(XColumnWidthProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the initial width of the y column, in pixels.
        /// </summary>
        public double YColumnWidth
        {
            get
            {
                return (double) GetValue(YColumnWidthProperty);
            }
            set
            {
                SetValue(YColumnWidthProperty, value);
            }
        }

        #endregion

        /// <summary>
        /// Private accessors over the template-part fields. They are null until OnApplyTemplate
        /// finds the parts.
        /// </summary>
        private ButtonBase AddElement => _privateBackingFieldForProperty_AddElement;

        private ButtonBase SubtractElement => _privateBackingFieldForProperty_SubtractElement;

        private System.Windows.Controls.DataGrid CursorDataGrid => _privateBackingFieldForProperty_CursorDataGrid;

        private DataGridColumn NameColumn => _privateBackingFieldForProperty_NameColumn;

        private DataGridColumn XColumn => _privateBackingFieldForProperty_XColumn;

        private DataGridColumn YColumn => _privateBackingFieldForProperty_YColumn;

        private Popup CursorSettingsPopup => _privateBackingFieldForProperty_CursorSettingsPopup;

        #region Protected Methods

        /// <summary>
        /// Called when the <see cref="CursorLegend"/> should respond to changes in CursorsSource.
        /// </summary>
        /// <param name="oldSource">The old CursorsSource.</param>
        /// <param name="newSource">The new CursorsSource.</param>
        protected virtual void OnCursorsSourceChanged(object oldSource, object newSource)
        {
            // The old handler must be unsubscribed first. Otherwise it would keep calling
            // OnSourceCollectionChanged with the old source's items. On the first change this is
            // the shared NullHandler, whose Unsubscribe does nothing.
            _cursorCollectionHandler.Unsubscribe();
            // CursorsSource is typed IEnumerable, so the wrap takes effect only for null. Null
            // becomes a one-element array holding null, which gives an EnumerableCollectionHandler
            // whose Cursors sequence is empty. Because an array is fixed-size, both buttons end up
            // disabled.
            _cursorCollectionHandler = CursorCollectionHandler.Create((newSource as IEnumerable) ?? new[] { newSource }, this);
            // The subtract button uses the same test as the add button, so removing from the grid
            // is allowed exactly when adding is.
            var isEnabled = _cursorCollectionHandler.CanAddElements();
            AddElement.IfNotNull(b => b.IsEnabled = isEnabled);
            SubtractElement.IfNotNull(b => b.IsEnabled = isEnabled);
            // Replaces the whole shown list with the new source's cursors right away. Handlers
            // without notifications never call this on their own.
            OnSourceCollectionChanged(_cursorCollectionHandler.Cursors);
            // Passing UnsetValue as the old value means the current defaults are applied again to
            // every cursor that came from the new source.
            UpdateCursors(CursorBase.ForegroundProperty, DependencyProperty.UnsetValue, DefaultCursorForeground);
            UpdateCursors(CursorBase.ValuePresenterProperty, DependencyProperty.UnsetValue, DefaultCursorValuePresenter);
        }

        /// <summary>
        /// Deletes one cursor and moves the grid selection to the row that takes its place. With
        /// cursors A, B, C and index 1 (B), the list left is A, C; Take(2) gives A, C, so C is
        /// selected. Deleting C (index 2) leaves A, B; Take(3) gives both, so B is selected.
        /// Deleting the only cursor selects null.
        /// </summary>
        private void DeleteCursor(LVMultiPlotCursor cursor)
        {
            // The index is taken before removal and counted within the LVMultiPlotCursor items of
            // the source. The source may also hold items of other types.
            var index = _cursorCollectionHandler.Cursors.IndexOf(cursor);
            _cursorCollectionHandler.Remove(cursor);
            CursorDataGrid.SelectedItem = _cursorCollectionHandler.Cursors.Take(1 + index).LastOrDefault();
            // Closes the settings popup, which otherwise would stay open for a cursor that has
            // been removed.
            CursorSettingsPopup.IsOpen = false;
        }

        #endregion

        #region Non-Public Methods

        /// <summary>
        /// Replaces every entry of the shown list with the given sequence. Each handler's change
        /// callback comes through here, as does every source swap.
        /// </summary>
        private void OnSourceCollectionChanged(IEnumerable<LVMultiPlotCursor> sourceCursors)
        {
            _filteredCursors.ReplaceAll(sourceCursors);
        }

        /// <summary>
        /// Converts a <see cref="LVMultiPlotCursor"/> to a corresponding <see cref="CursorInfoCollection"/>.
        /// </summary>
        /// <param name="item">The cursor to be converted.</param>
        /// <returns>The converted cursor item collection.</returns>
        private static object ConvertCursor(object item)
        {
            // This conversion caches the converted objects on the cursor
            var cursor = item.AssertType<LVMultiPlotCursor>();
            // The converted container is stored on the cursor in the private attached CursorItems
            // property. Converting the same cursor again returns the same container instead of
            // building a new CursorInfoCollection and its listeners.
            var collectionContainer = GetCursorItems(cursor);

            if (collectionContainer == null)
            {
                // The inner composite puts the cursor itself first and its per-plot value rows
                // after it. When nested in LegendItems, this flattens into one cursor row followed
                // by its value rows.
                var collection = new CursorInfoCollection(cursor);
                var legendCollection = new CollectionContainer {Collection = collection};
                CompositeCollection childCollection = new CompositeCollection { cursor, legendCollection };

                collectionContainer = new CollectionContainer { Collection = childCollection };
                SetCursorItems(cursor, collectionContainer);
            }

            return collectionContainer;
        }
        
        /// <summary>
        /// Filter for the popup's HorizontalScalesView. It accepts an item only if it unwraps to an
        /// ICartesianAxis with horizontal orientation. The cast of the item to IScale throws
        /// InvalidCastException for any other item type.
        /// </summary>
        private static void HorizontalFilter(object sender, FilterEventArgs args)
        {
            ICartesianAxis axis;
            ((IScale) args.Item).TryUnwrapTo<ICartesianAxis>(out axis);
            // A scale that does not unwrap to a cartesian axis leaves axis null and is rejected,
            // not shown in either list.
            args.Accepted = axis != null && axis.Orientation == Orientation.Horizontal;
        }

        /// <summary>
        /// Vertical counterpart of HorizontalFilter, attached to the popup's VerticalScalesView.
        /// </summary>
        private static void VerticalFilter(object sender, FilterEventArgs args)
        {
            ICartesianAxis axis;
            ((IScale) args.Item).TryUnwrapTo<ICartesianAxis>(out axis);
            args.Accepted = axis != null && axis.Orientation == Orientation.Vertical;
        }
        
        /// <summary>
        /// Removes the specified cursor from the collection of legend items.
        /// </summary>
        /// <param name="cursor">The cursor to remove.</param>
        public void RemoveCursor(CursorBase cursor)
        {
            // Does nothing unless the source is a non-read-only IList. For a source without
            // notifications, the handler also takes the cursor out of the shown list itself.
            _cursorCollectionHandler.Remove(cursor);
        }
        
        private void OnSubtractButtonClicked(object sender, RoutedEventArgs e)
        {
            // The grid part may be absent from the template, and then the click does nothing.
            var selectedItems = CursorDataGrid?.SelectedItems;
            if (selectedItems != null)
            {
                // ToList takes a snapshot first, because each removal changes the grid's
                // SelectedItems while they would otherwise still be enumerated.
                selectedItems.OfType<CursorBase>().ToList().ForEach(RemoveCursor);
            }
        }

        /// <summary>
        /// Adds a new cursor to the graph.
        /// </summary>
        public void AddCursor()
        {
            // New cursors snap to data and are not limited to watched plots.
            LVMultiPlotCursor cursor = new LVMultiPlotCursor
            {
                SnapToData = true,
                SnapToWatchedPlotsOnly = false
            };

            // Only string labels take part in the name check. Cursors without a label, or with a
            // non-string label, are ignored.
            var currentCursorNames =
                new HashSet<string>(Cursors.Select(c => c.Label as string).WhereNotNull());
            // Tries the prefix plus " 1"-style numbers starting at Count + 1 and takes the first
            // name not already used. The range is sized so that its last value is int.MaxValue.
            // Example: two cursors labelled with numbers 1 and 3 give a start of 3; 3 is taken, so
            // 4 is used. The sequence is lazy, so only the numbers up to the first free one are
            // formatted.
            cursor.Label = Enumerable.Range(Cursors.Count + 1, int.MaxValue - Cursors.Count)
                .Select(i =>
                    LocalizedStrings.CursorLegendPopup_CursorName +
                    " {0}".NotLocalizedControls().FormatWithCurrentCulture(i))
                .First(name => !currentCursorNames.Contains(name));
            // The defaults are applied before the cursor is added. The cursor therefore enters the
            // source already styled, and UnsetValue as the old value forces the defaults on.
            UpdateCursor(cursor, CursorBase.ForegroundProperty, DependencyProperty.UnsetValue, DefaultCursorForeground);
            UpdateCursor(cursor, CursorBase.ValuePresenterProperty, DependencyProperty.UnsetValue, DefaultCursorValuePresenter);

            // If the source is not a writable list, this does nothing, and the cursor just built
            // is dropped.
            _cursorCollectionHandler.Add(cursor);
        }

        private void OnAddButtonClicked(object sender, RoutedEventArgs e)
        {
            AddCursor();
        }

        /// <summary>
        /// Passing the previous default lets UpdateCursor replace a value that still equals the old
        /// default.
        /// </summary>
        private void OnDefaultCursorForegroundChanged(Brush oldValue, Brush newValue)
        {
            UpdateCursors(CursorBase.ForegroundProperty, oldValue, newValue);
        }

        private void OnDefaultCursorValuePresenterChanged(ValuePresenter oldValue, ValuePresenter newValue)
        {
            UpdateCursors(CursorBase.ValuePresenterProperty, oldValue, newValue);
        }
        
        /// <summary>
        /// Covers only the cursors currently shown, which are the LVMultiPlotCursor items from the
        /// active source.
        /// </summary>
        private void UpdateCursors(DependencyProperty property, object oldValue, object newValue)
        {
            foreach (var cursor in _filteredCursors)
            {
                UpdateCursor(cursor, property, oldValue, newValue);
            }
        }

        /// <summary>
        /// Applies the provided value to the cursor falling back to the old value as necessary for updating the cursor.
        /// </summary>
        /// <param name="cursor">The cursor to update.</param>
        /// <param name="property">The property on which the new value should be applied.</param>
        /// <param name="oldValue">The old value that the property had before now, or DependencyProperty.UnsetValue if unset</param>
        /// <param name="newValue">The new value that should be applied to the property if the cursor property value has not changed.</param>
        private static void UpdateCursor(LVMultiPlotCursor cursor, DependencyProperty property, object oldValue, object newValue)
        {
            // ReadLocalValue returns only a value set directly on the cursor, or UnsetValue.
            // Values from styles or inheritance do not count.
            var existingValue = cursor.ReadLocalValue(property);
            // These are reference comparisons. The only case that skips the update is a local
            // value that is the very object in newValue while differing from oldValue. Every other
            // case, including an unset value, goes on to apply newValue.
            if (existingValue == oldValue || existingValue == DependencyProperty.UnsetValue || existingValue != newValue)
            {
                // A null default clears the foreground so that the cursor falls back to its
                // non-local value. A null value presenter leaves the cursor's existing value
                // untouched.
                if (newValue == null)
                {
                    // Don't clear the ValuePresenter value to preserve the ability to make changes to the default group
                    if (property.Name != CursorBase.ValuePresenterProperty.Name)
                    {
                        cursor.ClearValue(property);
                    }
                }
                else
                {
                    // Evaluate the precedence of the ValuePresenter properties and overwrite if none of the properties had a value
                    if (property.Name == CursorBase.ValuePresenterProperty.Name)
                    {
                        // Assumes the default presenter is a ValueFormatterGroup. Any other
                        // ValuePresenter type throws InvalidCastException here.
                        var newValuePresenterGroup = (ValueFormatterGroup) newValue;
                        // A new group is built rather than assigning the default object, so that
                        // font settings can be merged per cursor without changing the shared
                        // default. The separator, the default formatter and the formatter list
                        // come from the new default.
                        var updatedValuePresenterGroup = new ValueFormatterGroup(newValuePresenterGroup.Separator,
                            newValuePresenterGroup.DefaultFormatter)
                        {
                            ValueFormatters = newValuePresenterGroup.ValueFormatters
                        };
                        // With a local value present, each font setting the new default leaves
                        // null falls back to the cursor's current one. For example, a new FontSize
                        // of null and an existing 12 gives 12, while a new FontSize of 10 gives
                        // 10.
                        if (existingValue != DependencyProperty.UnsetValue)
                        {
                            // GetValue reads the effective value, which is the local one here,
                            // since existingValue was not UnsetValue. It must also be a
                            // ValueFormatterGroup for the cast to succeed.
                            var existingValuePresenterGroup = (ValueFormatterGroup) cursor.GetValue(property);
                            updatedValuePresenterGroup.FontFamily = newValuePresenterGroup.FontFamily ??
                                                                    existingValuePresenterGroup.FontFamily;
                            updatedValuePresenterGroup.FontSize =
                                newValuePresenterGroup.FontSize ?? existingValuePresenterGroup.FontSize;
                            updatedValuePresenterGroup.FontWeight =
                                newValuePresenterGroup.FontWeight ?? existingValuePresenterGroup.FontWeight;
                            updatedValuePresenterGroup.FontStyle =
                                newValuePresenterGroup.FontStyle ?? existingValuePresenterGroup.FontStyle;
                        }

                        cursor.SetValue(property, updatedValuePresenterGroup);
                    }
                    else
                    {
                        cursor.SetValue(property, newValue);
                    }
                }
            }
        }

        /// <summary>
        /// Moves the click handler from the old add button to the new one, so an old part does not
        /// keep adding cursors. The new button is enabled only if the current source can take new
        /// items.
        /// </summary>
        private void OnAddElementChanged(ButtonBase oldAddElement, ButtonBase newAddElement)
        {
            // Detaching from the old button is needed because it may still be alive after the
            // template changes.
            oldAddElement.IfNotNull(b => b.Click -= OnAddButtonClicked);
            if (newAddElement != null)
            {
                newAddElement.Click += OnAddButtonClicked;
                newAddElement.IsEnabled = _cursorCollectionHandler.CanAddElements();
            }
        }

        /// <summary>
        /// Same handler swap for the subtract button. It is enabled by the same test as the add
        /// button.
        /// </summary>
        private void OnSubtractElementChanged(ButtonBase oldSubtractElement, ButtonBase newSubtractElement)
        {
            oldSubtractElement.IfNotNull(b => b.Click -= OnSubtractButtonClicked);
            if (newSubtractElement != null)
            {
                newSubtractElement.Click += OnSubtractButtonClicked;
                newSubtractElement.IsEnabled = _cursorCollectionHandler.CanAddElements();
            }
        }

        /// <summary>
        /// Binds the new name column's header text and width to this control's properties. The old
        /// column is not unbound.
        /// </summary>
        private void OnNameColumnChanged(DataGridColumn oldNameColumn, DataGridColumn newNameColumn)
        {
            if (newNameColumn != null)
            {
                newNameColumn.SetBinding(DataGridColumn.HeaderProperty, Create.Binding(this, NameHeaderNameProperty));
            }

            if (newNameColumn != null)
            {
                // The width binding is TwoWay, so a column the user resizes writes its width back
                // into NameColumnWidth, which defaults to 80.
                newNameColumn.SetBinding(DataGridColumn.WidthProperty,
                    Create.Binding(this, NameColumnWidthProperty, new WidthToDataGridLengthConverter(), null,
                        BindingMode.TwoWay));
            }
        }

        /// <summary>
        /// Same header and TwoWay width binding for the X column, whose width defaults to 30.
        /// </summary>
        private void OnXColumnChanged(DataGridColumn oldXColumn, DataGridColumn newXColumn)
        {
            if (newXColumn != null)
            {
                newXColumn.SetBinding(DataGridColumn.HeaderProperty, Create.Binding(this, XHeaderNameProperty));
            }

            if (newXColumn != null)
            {
                newXColumn.SetBinding(DataGridColumn.WidthProperty,
                    Create.Binding(this, XColumnWidthProperty, new WidthToDataGridLengthConverter(), null,
                        BindingMode.TwoWay));
            }
        }

        /// <summary>
        /// Same header and TwoWay width binding for the Y column, whose width defaults to 30.
        /// </summary>
        private void OnYColumnChanged(DataGridColumn oldYColumn, DataGridColumn newYColumn)
        {
            if (newYColumn != null)
            {
                newYColumn.SetBinding(DataGridColumn.HeaderProperty, Create.Binding(this, YHeaderNameProperty));
            }

            if (newYColumn != null)
            {
                newYColumn.SetBinding(DataGridColumn.WidthProperty,
                    Create.Binding(this, YColumnWidthProperty, new WidthToDataGridLengthConverter(), null,
                        BindingMode.TwoWay));
            }
        }

        /// <summary>
        /// Moves the scale filters from the old popup's view resources to the new popup's.
        /// FindResource throws when a key is not found, so a popup that is present must define both
        /// HorizontalScalesView and VerticalScalesView. A null popup is skipped through the
        /// null-conditional calls.
        /// </summary>
        private void OnCursorSettingsPopupChanged(Popup oldCursorSettingsPopup, Popup newCursorSettingsPopup)
        {
            // The old handlers are removed first, so a popup that stays alive does not end up with
            // two filters after a template is reapplied.
            var horizontalScalesView = (CollectionViewSource) oldCursorSettingsPopup?.FindResource("HorizontalScalesView");
            if (horizontalScalesView != null)
            {
                horizontalScalesView.Filter -= HorizontalFilter;
            }

            var verticalScalesView = (CollectionViewSource) oldCursorSettingsPopup?.FindResource("VerticalScalesView");
            if (verticalScalesView != null)
            {
                verticalScalesView.Filter -= VerticalFilter;
            }

            // Adding the Filter handler makes each view apply the orientation test to its scales.
            horizontalScalesView = (CollectionViewSource) newCursorSettingsPopup?.FindResource("HorizontalScalesView");
            if (horizontalScalesView != null)
            {
                horizontalScalesView.Filter += HorizontalFilter;
            }

            verticalScalesView = (CollectionViewSource) newCursorSettingsPopup?.FindResource("VerticalScalesView");
            if (verticalScalesView != null)
            {
                verticalScalesView.Filter += VerticalFilter;
            }
        }

        /// <summary>
        /// Gets the cursor items of the specified element.
        /// </summary>
        /// <param name="element">The element from which to read the value of the <see cref="P:NationalInstruments.Controls.CursorLegend.CursorItemsProperty" /> attached property.</param>
        /// <exception cref="T:System.ArgumentNullException">
        /// The <paramref name="element" /> was null.
        /// </exception>
        /// <returns>The cursor items of the specified element.</returns>
        private static CollectionContainer GetCursorItems(LVMultiPlotCursor element)
        {
            // Guards against a null cursor before reading the cache. ConvertCursor reaches this
            // for every item the synchronizer converts.
            element.GuardParam("element").NotNull();
            // Returns null for a cursor not yet converted, which makes ConvertCursor build and
            // store a new container.
            return (CollectionContainer)element.GetValue(CursorItemsProperty);
        }

        /// <summary>
        /// Sets the value of the cursor items on the specified element.
        /// </summary>
        /// <param name="element">The element to which to write the value of the <see cref="P:NationalInstruments.Controls.CursorLegend.CursorItemsProperty" /> attached property.</param>
        /// <param name="value">The cursor items.</param>
        /// <exception cref="T:System.ArgumentNullException">
        /// The <paramref name="element" /> was null.
        /// </exception>
        private static void SetCursorItems(LVMultiPlotCursor element, CollectionContainer value)
        {
            // Same null guard before storing the container. The container then stays on the
            // cursor, and any legend that converts this cursor later reuses it.
            element.GuardParam("element").NotNull();
            element.SetValue(CursorItemsProperty, value);
        }

        #endregion
        // ReSharper restore UnusedAutoPropertyAccessor.Global
        // ReSharper restore UnusedMember.Global
        // ReSharper restore MemberCanBePrivate.Global

        #region Unsorted code
        private class CursorLegendCommand : ICommand
        {
            /// <summary>
            /// The action receives the cursor passed as the command parameter.
            /// </summary>
            private readonly Action<LVMultiPlotCursor> _executeAction;

            public CursorLegendCommand(Action<LVMultiPlotCursor> executeAction)
            {
                _executeAction = executeAction;
            }

            #region Implementation of ICommand

            /// <summary>
            /// Always executable, so bound controls are never disabled by this command.
            /// </summary>
            public bool CanExecute(object parameter)
            {
                return true;
            }

            public void Execute(object parameter)
            {
                // Any parameter that is not an LVMultiPlotCursor, null included, is silently
                // ignored.
                if (parameter is LVMultiPlotCursor cursor)
                {
                    _executeAction(cursor);
                }
            }

            /// <summary>
            /// The accessors are empty, so subscribers are not kept and no CanExecuteChanged event
            /// is ever raised. That matches a CanExecute that never changes.
            /// </summary>
            public event EventHandler CanExecuteChanged
            {
                add { }
                remove { }
            }

            #endregion
        }

        /// <summary>
        /// Created on first use of CenterCursorCommand and then reused, so every binding shares one
        /// instance.
        /// </summary>
        private ICommand _centerCursorCommand;

        /// <summary>
        /// Gets the command for centering cursors.
        /// </summary>
        public ICommand CenterCursorCommand =>
            _centerCursorCommand ??
            (_centerCursorCommand = new CursorLegendCommand(c =>
                c.SetRelativePosition(new Point(0.5, 0.5))
            ));
        
        /// <summary>
        /// Cached like the center command. Executing it runs DeleteCursor with the bound cursor.
        /// </summary>
        private ICommand _deleteCommand;

        /// <summary>
        /// Gets the command for deleting cursors.
        /// </summary>
        public ICommand DeleteCommand =>
            _deleteCommand ?? 
            (_deleteCommand = new CursorLegendCommand(DeleteCursor));

        /// <summary>
        /// Created as a field initializer so it exists before InitializeInstance sets its source
        /// and target. ConvertCursor is static, which allows it to be referenced here.
        /// </summary>
        private readonly CollectionViewSynchronizer _itemSynchronizer = new CollectionViewSynchronizer
        {
            ItemConverter = ConvertCursor
        };
        /// <summary>
        /// Holds the cursors currently shown, as filled by OnSourceCollectionChanged or by a
        /// handler without notifications. It is the list behind Cursors.
        /// </summary>
        private readonly NotifyingCollection<LVMultiPlotCursor> _filteredCursors = new NotifyingCollection<LVMultiPlotCursor>();

        /// <summary>
        /// Per-cursor list of PlotValue rows, one or more for each watched plot that has a valid
        /// observer. The rows are kept in the order of WatchedPlots.
        /// </summary>
        private sealed class CursorInfoCollection : ObservableCollection<PlotValue>
        {
            /// <summary>
            /// Both listeners watch the cursor for the life of this collection. The collection
            /// itself is cached on the cursor by ConvertCursor.
            /// </summary>
            private readonly DependencyPropertyListener _valuesChangedListener;
            private readonly DependencyPropertyListener _expansionListener;
            private readonly LVMultiPlotCursor _cursor;

            private void PlotValuesChanged(object sender, DependencyPropertyListenerChangedEventArgs eventArgs)
            {
                UpdateValues();
            }

            /// <summary>
            /// The filter is set on the default view, which WPF keeps per source object, so the
            /// legend sees the filtered rows. Changes to IsExpanded only re-run the filter, while
            /// changes to Values rebuild the rows.
            /// </summary>
            public CursorInfoCollection(LVMultiPlotCursor cursor)
            {
                _cursor = cursor;

                CollectionViewSource.GetDefaultView(this).Filter = Filter;
                _expansionListener = new DependencyPropertyListener(cursor, LVMultiPlotCursor.IsExpandedProperty);
                _expansionListener.Changed += (s, e) => CollectionViewSource.GetDefaultView(this).Refresh();
                _valuesChangedListener = new DependencyPropertyListener(cursor, MultiPlotCursor.ValuesProperty);
                _valuesChangedListener.Changed += PlotValuesChanged;

                // Fills the rows once at construction, so a cursor already on a graph shows its
                // values before any change event arrives.
                UpdateValues();
            }

            /// <summary>
            /// Shows a row only when the cursor is expanded, is on a graph and snaps to watched
            /// plots, and when more than one allowable plot exists, one of which is the row's plot.
            /// With one allowable plot or fewer, every row is hidden.
            /// </summary>
            private bool Filter(object plotValue)
            {
                if (_cursor.IsExpanded && _cursor.GraphParent != null && _cursor.SnapMode == CursorSnapBehaviorSetting.SnapToWatchedPlots && plotValue != null)
                {
                    var plot = plotValue.AssertType<PlotValue>().PlotObserver;
                    var allowablePlots = _cursor.AllowablePlots.Filter(_cursor.GraphParent.AllPlots).ToList();
                    return allowablePlots.Count > 1 && allowablePlots.Any(plotObserver => plotObserver.Equals(plot));
                }

                return false;
            }
            
            /// <summary>
            /// Builds a placeholder row with no values for a plot that has no value yet. It returns
            /// one only for a non-null observer that is valid, or for any non-null observer when
            /// force is set; otherwise it returns null and no row is added.
            /// </summary>
            private static PlotValue ConvertToEmptyValue(IPlotObserver observer, bool force = false)
            {
                if (observer != null && (force || observer.IsValid))
                {
                    return new PlotValue(observer, Default<object>.EmptyArray, 0);
                }

                return null;
            }

            /// <summary>
            /// Rebuilds the rows by walking WatchedPlots in order and matching entries from a copy
            /// of Values, reusing existing slots by index. Matched entries are set to null in the
            /// copy, so no value is used twice.
            /// </summary>
            private void UpdateValues()
            {
                // After removing the cursor from the plot we should not update anymore
                if (_cursor.GraphParent == null)
                {
                    // Once the cursor has no graph, the rows are left as they were and not
                    // cleared.
                    return;
                }
                
                // A copy, so that matched entries can be set to null without touching the cursor's
                // Values.
                var filteredCursorValues = _cursor.Values.ToList();
                // filteredCount is the next slot to write. filteredCursorPosition carries over
                // from one plot to the next, so values stored in the same order as WatchedPlots
                // are found without searching.
                var filteredCount = 0;
                var filteredCursorPosition = 0;
                foreach (var plot in _cursor.WatchedPlots)
                {
                    // The lifted comparison is false when GraphParent or AllPlots is null, or when
                    // the plot's index is past the end of AllPlots. Such plots are skipped
                    // entirely.
                    var valueItem = _cursor.GraphParent?.AllPlots?.Count > plot.Index ? _cursor.GraphParent.GetPlotObserver(plot) : null;
                    if (valueItem != null && valueItem.IsValid)
                    {
                        var filterContainsEquals = false;
                        var filterIsEmpty = true;
                        int j = 0;
                        // Searches the copy circularly from the current position, moving one step
                        // per miss. After a full round without a match, the position is back where
                        // it started. An empty copy skips the loop and counts as no match.
                        for (; j < filteredCursorValues.Count; j++)
                        {
                            var plotObserver = filteredCursorValues[filteredCursorPosition]?.PlotObserver;
                            if (plotObserver?.Equals(plot) ?? false)
                            {
                                filterContainsEquals = true;
                                filterIsEmpty = false;
                                break;
                            }
                            filteredCursorPosition = (filteredCursorPosition + 1) % filteredCursorValues.Count;
                        }   
                        // Receives a condition that is false only when a match lay more than one
                        // step past the current position, meaning Values is not in WatchedPlots
                        // order.
                        DalneLix.GuardCondition(j <= 1 || !filterContainsEquals, "Cursor Values order does not match WatchedPlots order, this may cause poor performance.");  

                        var resetFilterPos = false;
                        // Emits every consecutive entry at the current position that belongs to
                        // this plot, or a single empty row when no entry matched.
                        while (!resetFilterPos)
                        {
                            PlotValue plotValue = null;
                            if (filterIsEmpty)
                            {
                                plotValue = ConvertToEmptyValue(_cursor.GraphParent.GetPlotObserver(plot));
                                resetFilterPos = true;
                            }
                            else if (filterContainsEquals || (filteredCursorValues[filteredCursorPosition]?.PlotObserver.Equals(plot) ?? false))
                            {
                                filterContainsEquals = false;
                                plotValue = filteredCursorValues[filteredCursorPosition];
                                filteredCursorValues[filteredCursorPosition] = null;
                                // Moves past the entry just taken, wrapping to the start. Example:
                                // WatchedPlots P0, P1 and Values v0, v1. P0 takes v0 and moves to
                                // 1, where v1 does not match, so it stops. P1 finds v1 at once and
                                // wraps to 0, where the entry is null, so it stops.
                                filteredCursorPosition = (filteredCursorPosition + 1) % filteredCursorValues.Count;
                            }
                            else // when the cursor position does not contain a match, it is safe to continue adding new plots
                            {
                                resetFilterPos = true;
                            }

                            if (plotValue != null)
                            {
                                // Reuses existing slots by replacing items, and appends only past
                                // the current end. Views then receive replace notifications rather
                                // than a full reset.
                                if (filteredCount == Count)
                                {
                                    Add(plotValue);
                                    filteredCount++;
                                }
                                else
                                {
                                    this[filteredCount++] = plotValue;
                                }
                            }
                        }
                    }
                }
                
                // Rows left over from an earlier, longer rebuild are removed from the end in one
                // range.
                if (filteredCount < Count)
                {
                    ((IList) this).RemoveRange(filteredCount, Count - filteredCount);
                }
            }
        }

        /// <summary>
        /// One strategy per kind of source, chosen by Create. Each one keeps _filteredCursors in
        /// step with the source and performs adds and removes on the source.
        /// </summary>
        private abstract class CursorCollectionHandler
        {
            /// <summary>
            /// Shared handler with an empty array source and no parent. It is used before any
            /// source is set, so CanAddElements is false and Unsubscribe is a no-op.
            /// </summary>
            public static readonly CursorCollectionHandler NullHandler = new EnumerableCollectionHandler()
            {
                Source = Default<object>.EmptyArray
            };

            /// <summary>
            /// True when the source raises its own change events. False means Add and Remove must
            /// update the parent's shown list themselves.
            /// </summary>
            protected abstract bool NotificationEnabled { get; }

            protected CursorCollectionHandler()
            {
            }

            protected abstract void Subscribe();
            public abstract void Unsubscribe();

            /// <summary>
            /// INotifyCollectionChanging is tested first, so a source that raises both kinds of
            /// event uses the change-complete callback. Any other non-null enumerable gets a
            /// handler without notifications, and null gets NullHandler.
            /// </summary>
            public static CursorCollectionHandler Create(IEnumerable source, CursorLegend parent)
            {
                CursorCollectionHandler handler;
                switch (source)
                {
                    case INotifyCollectionChanging notifyCollectionChanging:
                        handler = new NotifyingCollectionHandler
                        {
                            Source = source,
                            Parent = parent
                        };
                        break;
                    case INotifyCollectionChanged notifyCollectionChanged:
                        handler = new NotifyCollectionHandler
                        {
                            Source = source,
                            Parent = parent
                        };
                        break;
                    default:
                        handler = source != null
                            ? new EnumerableCollectionHandler
                            {
                                Source = source, Parent = parent
                            }
                            : NullHandler;
                        break;
                }

                // Subscribes before returning, so the caller never holds a handler that is not yet
                // listening. For the handler without notifications this does nothing.
                handler.Subscribe();
                return handler;
            }

            /// <summary>
            /// Any source that is not an IList, or is read-only or fixed-size (an array), disables editing.
            /// </summary>
            public bool CanAddElements()
            {
                // Arrays pass the IList test but are fixed-size, so this returns false for them.
                var sourceAsList = Source as IList;
                return sourceAsList != null && !sourceAsList.IsReadOnly && !sourceAsList.IsFixedSize;
            }

            /// <summary>
            /// Adds to the source only when it is a non-read-only IList. When the source raises no
            /// events, the parent's shown list is updated directly so that the legend still shows
            /// the new cursor.
            /// </summary>
            public void Add(object item)
            {
                var sourceAsList = Source as IList;
                if (sourceAsList != null && !sourceAsList.IsReadOnly)
                {
                    sourceAsList.Add(item);
                    if (!NotificationEnabled)
                    {
                        ((IList) Parent._filteredCursors).Add(item);
                    }
                }
            }

            /// <summary>
            /// Mirror of Add for removal, with the same rule for the shown list.
            /// </summary>
            public void Remove(object item)
            {
                var sourceAsList = Source as IList;
                if (sourceAsList != null && !sourceAsList.IsReadOnly)
                {
                    sourceAsList.Remove(item);
                    if (!NotificationEnabled)
                    {
                        ((IList) Parent._filteredCursors).Remove(item);
                    }
                }
            }

            /// <summary>
            /// Lazily filters the source on each enumeration. Items of other types, and nulls, are
            /// skipped.
            /// </summary>
            public IEnumerable<LVMultiPlotCursor> Cursors => Source.OfType<LVMultiPlotCursor>();

            /// <summary>
            /// Set only through the object initializers in Create. It is null for NullHandler.
            /// </summary>
            private CursorLegend Parent
            {
                get;
                set;
            }

            private IEnumerable Source
            {
                get;
                set;
            }

            private sealed class NotifyingCollectionHandler : CursorCollectionHandler
            {
                protected override bool NotificationEnabled => true;

                /// <summary>
                /// Listens for the change-starting event and defers the refresh until the change is
                /// complete.
                /// </summary>
                protected override void Subscribe()
                {
                    Source.AssertType<INotifyCollectionChanging>().CollectionChanging += OnSourceCollectionChanging;
                }

                public override void Unsubscribe()
                {
                    Source.AssertType<INotifyCollectionChanging>().CollectionChanging -= OnSourceCollectionChanging;
                }

                /// <summary>
                /// Registers OnSourceCollectionChanged as a change-complete callback, so the parent
                /// re-reads the source only after the change has been applied.
                /// </summary>
                private void OnSourceCollectionChanging(object s, NotifyCollectionChangingEventArgs e)
                {
                    e.AddChangeCompleteCallback(OnSourceCollectionChanged);
                }
            }

            private sealed class NotifyCollectionHandler : CursorCollectionHandler
            {
                protected override bool NotificationEnabled => true;

                protected override void Subscribe()
                {
                    // CollectionChanged fires after the change, so the parent's refresh can run at
                    // once.
                    Source.AssertType<INotifyCollectionChanged>().CollectionChanged += OnSourceCollectionChanged;
                }

                public override void Unsubscribe()
                {
                    Source.AssertType<INotifyCollectionChanged>().CollectionChanged -= OnSourceCollectionChanged;
                }
            }

            private sealed class EnumerableCollectionHandler : CursorCollectionHandler
            {
                /// <summary>
                /// A plain enumerable raises no events, so the parent's list changes only on a
                /// source swap or through Add and Remove.
                /// </summary>
                protected override bool NotificationEnabled => false;

                protected override void Subscribe()
                {
                }

                public override void Unsubscribe()
                {
                }
            }

            /// <summary>
            /// Event-signature adapter shared by both notifying handlers, whose event argument
            /// types differ.
            /// </summary>
            private void OnSourceCollectionChanged(object sender, EventArgs e)
            {
                OnSourceCollectionChanged();
            }

            private void OnSourceCollectionChanged()
            {
                // Passes the source's current cursors to the parent, which replaces its whole
                // shown list.
                Parent.OnSourceCollectionChanged(Cursors);
            }
        }

        /// <summary>
        /// Starts as NullHandler, so OnApplyTemplate and the first source change always have a
        /// handler to query and unsubscribe.
        /// </summary>
        private CursorCollectionHandler _cursorCollectionHandler = CursorCollectionHandler.NullHandler;
        #endregion

    }
}
