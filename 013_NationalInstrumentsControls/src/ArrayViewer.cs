/*
 * Displays a .NET Array of any rank as a grid of editable cells. It also keeps a row of index
 * editors that pick the first element shown. The dependency property callbacks coerce values in
 * place: when a value is out of range they set it again and return, so the matching On...Changed
 * handler runs once, with the coerced value. Value sets ArrayRank and ElementType, and ArrayRank
 * pads or truncates FirstIndex. FirstIndex rebuilds IndexEditorData, and edits in that collection
 * write back into FirstIndex under a scoped flag that stops the loop. When the element generator
 * reports a cell edit, a new array is built that is large enough to hold that cell, the old data
 * is copied in, and the result is assigned to Value.
 */
namespace NationalInstruments.Controls
{
    using System;
    using System.Linq;
    using System.Windows;
    using System.Diagnostics.CodeAnalysis;
    using System.ComponentModel;
    using NationalInstruments.Restricted;
    using NationalInstruments.Controls.Primitives;
    using NationalInstruments.Controls.Internal;
    using NationalInstruments.Controls.Converters;
    using System.Windows.Controls;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.Collections.Generic;
    using System.Windows.Media;

    [TemplatePart(Name = "PART_ElementPanel", Type = typeof(ArrayPanel))]
    [TemplatePart(Name = "PART_IndexEditor", Type = typeof(ItemsControl))]
    [DefaultProperty("Value")]
    public sealed partial class ArrayViewer : Control
    {
        /// <summary>
        /// typeof(void) stands for "element type not yet known". OnArrayElementDataChanged builds
        /// no array while ElementType still holds it, and ElementTypeCoerce falls back to it when
        /// it is given a null type.
        /// </summary>
        private static readonly Type _defaultElementType = typeof(void);
        // Keep track of the listener for the changing rows property on the items panel
        private DependencyPropertyListener _rowsChangeListener;
        // Keep track of the listener for the changing columns property on the items panel
        private DependencyPropertyListener _columnsChangeListener;

        // This scoped flag is used to temporarily disable listening for changes to the control's index editor data.
        private readonly ScopedFlag _updatingIndexEditorValues = new ScopedFlag(typeof(ArrayViewer).Name + " Updating Index Editor Values");

        #region Dependency property fields
        /// <summary>
        /// Holds the array shown by the control. Any non-array value is accepted, but ArrayData
        /// then reads as null.
        /// </summary>
        public static readonly DependencyProperty ValueProperty;
        public static readonly DependencyProperty ArrayRankProperty;
        public static readonly DependencyProperty ElementTypeProperty;
        /// <summary>
        /// The index of the first visible element, with one entry per dimension. Its rank is kept
        /// equal to ArrayRank by FirstIndexCoerce.
        /// </summary>
        public static readonly DependencyProperty FirstIndexProperty;
        public static readonly DependencyProperty IndexVisibilityProperty;
        public static readonly DependencyProperty VisibleRowsProperty;
        public static readonly DependencyProperty VisibleColumnsProperty;
        public static readonly DependencyProperty OrientationProperty;
        public static readonly DependencyProperty CellWidthProperty;
        public static readonly DependencyProperty CellHeightProperty;
        public static readonly DependencyProperty IndexTemplateProperty;
        public static readonly DependencyProperty ElementTemplateProperty;
        public static readonly DependencyProperty ElementDefaultValueProviderProperty;
        /// <summary>
        /// The key and the public field refer to the same registered property. The setters of
        /// ActualRows and ActualColumns use the key field, and readers use the public one.
        /// </summary>
        private static readonly DependencyProperty ActualRowsPropertyKey;
        internal static readonly DependencyProperty ActualRowsProperty;
        private static readonly DependencyProperty ActualColumnsPropertyKey;
        internal static readonly DependencyProperty ActualColumnsProperty;
        #endregion

        /// <summary>
        /// Both template parts stay null when the template lacks them, so every use goes through a
        /// null check.
        /// </summary>
        private ArrayPanel _elementPanel;
        private ItemsControl _indexEditor;
        /// <summary>
        /// Created once in the constructor. OnApplyTemplate clears it whenever the element panel is
        /// replaced.
        /// </summary>
        private readonly ArrayElementGenerator _elementGenerator;
        /// <summary>
        /// Holds one entry per dimension of FirstIndex, always at least one. The position of an
        /// entry in this collection is the dimension it edits.
        /// </summary>
        private readonly ObservableCollection<ArrayIndexData> _indexEditorData;

        // These flags suppress validation while an invalid value is being reverted.
        private bool _revertingVisibleRowsChange;
        private bool _revertingVisibleColumnsChange;
        private bool _revertingOrientationChange;

        static ArrayViewer()
        {
            IndexVisibilityProperty = DependencyProperty.Register("IndexVisibility", typeof(Visibility), typeof(ArrayViewer), new PropertyMetadata(Visibility.Visible));
            IndexTemplateProperty = DependencyProperty.Register("IndexTemplate", typeof(DataTemplate), typeof(ArrayViewer), new PropertyMetadata(null));
            ValueProperty = DependencyProperty.Register("Value", typeof(object), typeof(ArrayViewer), new PropertyMetadata(null, ValueChangedShim));
            ArrayRankProperty = DependencyProperty.Register("ArrayRank", typeof(int), typeof(ArrayViewer), new PropertyMetadata(1, ArrayRankChangedShim));
            ElementTypeProperty = DependencyProperty.Register("ElementType", typeof(Type), typeof(ArrayViewer), new PropertyMetadata(_defaultElementType, ElementTypeChangedShim));
            // The default index is a single 0, which matches the default ArrayRank of 1. With no
            // array set, the first visible element is therefore element 0.
            FirstIndexProperty = DependencyProperty.Register("FirstIndex", typeof(ArrayElementIndex), typeof(ArrayViewer), new PropertyMetadata(new ArrayElementIndex(new int[1]), FirstIndexChangedShim));
            ActualRowsPropertyKey = DependencyProperty.Register("ActualRows", typeof(int), typeof(ArrayViewer), new PropertyMetadata(0));
            ActualRowsProperty = ActualRowsPropertyKey;
            ActualColumnsPropertyKey = DependencyProperty.Register("ActualColumns", typeof(int), typeof(ArrayViewer), new PropertyMetadata(0));
            ActualColumnsProperty = ActualColumnsPropertyKey;
            VisibleRowsProperty = DependencyProperty.Register("VisibleRows", typeof(int), typeof(ArrayViewer), new PropertyMetadata(0, VisibleRowsChangedShim));
            VisibleColumnsProperty = DependencyProperty.Register("VisibleColumns", typeof(int), typeof(ArrayViewer), new PropertyMetadata(0, VisibleColumnsChangedShim));
            OrientationProperty = DependencyProperty.Register("Orientation", typeof(Orientation), typeof(ArrayViewer), new PropertyMetadata(Orientation.Vertical, OrientationChangedShim));
            // PositiveInfinity is also the value CellDimensionCoerce substitutes for negative or
            // special input.
            CellWidthProperty = DependencyProperty.Register("CellWidth", typeof(double), typeof(ArrayViewer), new PropertyMetadata(double.PositiveInfinity, CellWidthChangedShim));
            CellHeightProperty = DependencyProperty.Register("CellHeight", typeof(double), typeof(ArrayViewer), new PropertyMetadata(double.PositiveInfinity, CellHeightChangedShim));
            ElementTemplateProperty = DependencyProperty.Register("ElementTemplate", typeof(DataTemplate), typeof(ArrayViewer), new PropertyMetadata(null, ElementTemplateChangedShim));
            ElementDefaultValueProviderProperty = DependencyProperty.Register("ElementDefaultValueProvider", typeof(IValueProvider), typeof(ArrayViewer), new PropertyMetadata(null, ElementDefaultValueProviderChangedShim));
        }

        public ArrayViewer()
        {
            // The generator starts with the shared default provider.
            // InitializeInternalElementValueProvider replaces it once ElementType or
            // ElementDefaultValueProvider changes.
            _elementGenerator = new ArrayElementGenerator(OnArrayElementDataChanged, DefaultValueProvider.Default);
            _indexEditorData = new ObservableCollection<ArrayIndexData>();
            DefaultStyleKey = typeof(ArrayViewer);
            HorizontalContentAlignment = HorizontalAlignment.Stretch;
            VerticalContentAlignment = VerticalAlignment.Stretch;
            // Runs after the fields are assigned, because it uses the index-editor collection.
            InitializeInstance();
        }

        private void InitializeInstance()
        {
            // Subscribes before UpdateIndexEditorData adds the first entries, so those entries
            // also get their PropertyChanged handler.
            IndexEditorData.CollectionChanged += OnIndexEditorDataCollectionChanged;

            UpdateIndexEditorData();
        }

        /// <summary>
        /// Brings the element cells up to date with a layout pass, so that the viewer's visuals can be rendered (the
        /// panel runtime calls it before saving the control as an image).
        /// </summary>
        public System.Threading.Tasks.Task RenderVisualAsync()
        {
            // A synchronous layout pass does all the work here, so the returned task is already
            // complete.
            UpdateLayout();
            return System.Threading.Tasks.Task.CompletedTask;
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The old part is captured before the field is overwritten, so the initializer can
            // detach from it.
            var oldElementPanel = ElementPanel;
            _elementPanel = GetTemplateChild("PART_ElementPanel") as ArrayPanel;
            InitializeElementPanel(oldElementPanel, ElementPanel);

            var oldIndexEditor = IndexEditor;
            _indexEditor = GetTemplateChild("PART_IndexEditor") as ItemsControl;
            InitializeIndexEditor(oldIndexEditor, IndexEditor);
        }

        #region Template parts and internal state
        private ArrayPanel ElementPanel
        {
            get { return _elementPanel; }
        }

        private ItemsControl IndexEditor
        {
            get { return _indexEditor; }
        }

        internal ArrayElementGenerator ElementGenerator
        {
            get { return _elementGenerator; }
        }

        private ObservableCollection<ArrayIndexData> IndexEditorData
        {
            get { return _indexEditorData; }
        }
        #endregion

        /// <summary>
        /// Gets the array data for the <see cref="Value"/> if the value is
        /// an array. If the value is not an array, <c>null</c> is returned.
        /// </summary>
        private Array ArrayData
        {
            // A non-array Value, or null, yields null. Callers treat null as "no array yet".
            get { return Value as Array; }
        }

        #region InternalElementDefaultValueProvider
        private IValueProvider InternalElementDefaultValueProvider
        {
            get { return ElementGenerator.ElementDefaultValueProvider; }
            set { ElementGenerator.ElementDefaultValueProvider = value; }
        }

        /// <summary>
        /// Initializes the default value provider to be used for new elements.
        /// Sets the <see cref="InternalElementDefaultValueProvider"/> to
        /// the <see cref="ElementDefaultValueProvider"/> or creates a
        /// new default provider for the <see cref="ElementType"/> if
        /// <see cref="ElementDefaultValueProvider"/> is <c>null</c>.
        /// </summary>
        private void InitializeInternalElementValueProvider()
        {
            // An explicit provider wins. Otherwise, for example, ElementType typeof(int) gets a
            // new DefaultValueProvider for int, which seeds the new cells that
            // InitializeArrayWithIndex creates.
            var valueProvider = ElementDefaultValueProvider
                ?? new DefaultValueProvider(ElementType);

            InternalElementDefaultValueProvider = valueProvider;
        }
        #endregion

        #region IndexEditor support

        /// <summary>
        /// Handles the <see cref="INotifyCollectionChanged.CollectionChanged"/> event
        /// by detaching events from old items and attaching events
        /// to new items.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration", Justification = "Index data objects are owned by the control.")]
        private void OnIndexEditorDataCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // OldItems or NewItems are null for some actions such as Reset; SafeForEach is given them
            // as they are.
            e.OldItems.SafeForEach<ArrayIndexData>(p => p.PropertyChanged -= OnIndexDataChanged);
            // Each ArrayIndexData added later, as when UpdateIndexEditorData grows the collection
            // for a higher rank, is wired to OnIndexDataChanged. Removed entries are unhooked.
            e.NewItems.SafeForEach<ArrayIndexData>(p => p.PropertyChanged += OnIndexDataChanged);
        }

        /// <summary>
        /// Updates the <see cref="ArrayViewer.FirstIndex"/> value when the
        /// <see cref="ArrayIndexData"/> objects in <see cref="ArrayViewer.IndexEditorData"/>
        /// change.
        /// </summary>
        private void OnIndexDataChanged(object sender, PropertyChangedEventArgs e)
        {
            // UpdateIndexEditorData writes every entry under this flag. Without the check, each of
            // those writes would build a new FirstIndex in the middle of the loop.
            if (_updatingIndexEditorValues.IsSet)
                return;

            var index = sender.AssertType<ArrayIndexData>();

            // The entry's position is the dimension it edits. For example, with FirstIndex (2,5),
            // editing the second entry to 9 gives IndexOf 1, the copy becomes (2,9), and that is
            // assigned as the new FirstIndex.
            var startIndex = IndexEditorData.IndexOf(index);
            var array = FirstIndex.IndexData.ToArray();
            array[startIndex] = index.Index;
            // A new index object is assigned rather than the old one being changed, so the
            // FirstIndex callback fires. That callback re-syncs the editors under the flag.
            FirstIndex = new ArrayElementIndex(array);
        }
        #endregion

        #region ArrayElementGenerator Support

        /// <summary>
        /// Handles the <see cref="ArrayElementGenerator.ArrayElementDataChanged"/> event by updating
        /// the <see cref="ArrayViewer"/> value if needed.
        /// </summary>
        private void OnArrayElementDataChanged(ArrayElementIndex index, object value)
        {
            // Infers the element type from the first value entered into an empty viewer. For
            // example, typing 3.5 with no array and no type sets ElementType to double. That
            // setter also replaces the default value provider before it is used below.
            if (ArrayData == null && value != null && ElementType == _defaultElementType)
            {
                ElementType = value.GetType();
            }

            // Read again after the possible assignment, because ElementTypeCoerce may have
            // replaced the value that was set.
            var elementType = ElementType;

            if (elementType != _defaultElementType)
            {
                // Builds a fresh array that is large enough for the edited index and still holds
                // the old contents. The edited cell is then written into it.
                var array = InitializeArrayWithIndex(ArrayData, elementType, index, InternalElementDefaultValueProvider);
                SetValueWithConversion(array, elementType, index, value);
                // Assigning Value sends the change through OnValueChanged. That updates ArrayRank,
                // ElementType and the generator's data from the new array.
                Value = array;
            }
        }

        #endregion

        #region ActualRows and ActualColumns Support

        private static bool ValidateNonNegative(object value)
        {
            // VisibleRows and VisibleColumns use this check, and a value of 0 is allowed.
            int intValue = value.AssertType<int>();
            return intValue >= 0;
        }

        /// <summary>
        /// Handles the <see cref="DependencyPropertyListener.Changed"/> event
        /// by simply updating the <see cref="ArrayViewer.ActualRows"/> dependency
        /// property value when the <see cref="ArrayPanel.ActualRows"/>
        /// property changes.
        /// </summary>
        private void OnRowsPropertyChanged(object sender, DependencyPropertyListenerChangedEventArgs e)
        {
            int rows = e.NewValue.AssertType<int>();
            // Mirrors the panel's layout result onto the control so that bindings can read it.
            ActualRows = rows;
        }

        /// <summary>
        /// Handles the <see cref="DependencyPropertyListener.Changed"/> event
        /// by simply updating the <see cref="ArrayViewer.ActualColumns"/> dependency
        /// property value when the <see cref="ArrayPanel.ActualColumns"/>
        /// property changes.
        /// </summary>
        private void OnColumnsPropertyChanged(object sender, DependencyPropertyListenerChangedEventArgs e)
        {
            int columns = e.NewValue.AssertType<int>();
            ActualColumns = columns;
        }

        #endregion

        #region Template support

        /// <summary>
        /// Initializes the element panel.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration", Justification = "Template parts are guaranteed to be local to the control.")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "Partial method definitions are not required to use method parameters.")]
        private void InitializeElementPanel(ArrayPanel oldElementPanel, ArrayPanel newElementPanel)
        {
            // When the ItemsPanel is changed via the template, the container generator gets cleared and set to a temporary value.
            // Other controls often ignore this, but we need to reset our generator since we use it to retain values in a flattened index space.
            // If we don't reset, our old element values may override the newly generated, default element values.
            ElementGenerator.Clear();

            // Listen for changes to the panel's 'ActualRows' property so that
            // the array viewer may update its own read-only 'ActualRows'
            // property accordingly.
            _rowsChangeListener.IfNotNull(panel => panel.Changed -= OnRowsPropertyChanged);
            // The old panel's listeners are unhooked before new ones are created. This keeps a
            // replaced panel from still updating ActualRows and ActualColumns.
            _columnsChangeListener.IfNotNull(panel => panel.Changed -= OnColumnsPropertyChanged);
            // A template without PART_ElementPanel gets no listeners, and ActualRows and
            // ActualColumns then stay at their last values.
            if (newElementPanel != null)
            {
                _rowsChangeListener = new DependencyPropertyListener(newElementPanel, "ActualRows");
                _rowsChangeListener.Changed += OnRowsPropertyChanged;
                _columnsChangeListener = new DependencyPropertyListener(newElementPanel, "ActualColumns");
                _columnsChangeListener.Changed += OnColumnsPropertyChanged;
            }
        }

        /// <summary>
        /// Initializes the index editor.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "Partial method definitions are not required to use method parameters.")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration", Justification = "Template parts are guaranteed to be local to the control.")]
        private void InitializeIndexEditor(ItemsControl oldIndexEditor, ItemsControl newIndexEditor)
        {
            // Detaches the old editor from the shared collection so it no longer shows or edits
            // the entries.
            oldIndexEditor.IfNotNull(e => e.ItemsSource = null);
            // The read-only wrapper keeps the editor from adding or removing dimensions. It can
            // still change each entry's Index, and that change reaches OnIndexDataChanged.
            newIndexEditor.IfNotNull(e => e.ItemsSource = new ReadOnlyObservableCollection<ArrayIndexData>(IndexEditorData));
        }
        #endregion

        /// <summary>
        /// Updates the <see cref="ArrayViewer.IndexEditorData"/> collection
        /// to match the <see cref="ArrayViewer.FirstIndex"/>.
        /// </summary>
        private void UpdateIndexEditorData()
        {
            var indexData = FirstIndex.IndexData;
            // At least one editor entry is kept even for an index with no entries.
            int requiredCount = Math.Max(1, indexData.Count);

            // Trims from the end, so the surviving entries keep their positions and their
            // dimensions. For example, going from rank 3 to rank 2 drops only the third entry.
            while (IndexEditorData.Count > requiredCount)
            {
                IndexEditorData.RemoveAt(IndexEditorData.Count - 1);
            }

            while (IndexEditorData.Count < requiredCount)
            {
                // New entries get their PropertyChanged handler from
                // OnIndexEditorDataCollectionChanged as they are added.
                IndexEditorData.Add(new ArrayIndexData(this));
            }

            // The guard clears the flag when disposed, even if a write throws.
            using (var guard = _updatingIndexEditorValues.SetFlag())
            {
                for (int i = 0; i < requiredCount; i++)
                {
                    int data = indexData[i];
                    var index = IndexEditorData[i];
                    index.Index = data;
                }
            }
        }

        #region Value property
        [Category("Value")]
        [SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods", Justification = "This is the value of the control, name is appropriate.")]
        public object Value
        {
            get { return GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// Runs for every change of Value, including a change to a non-array value or to null.
        /// </summary>
        private static void ValueChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var viewer = (ArrayViewer)d;
            viewer.OnValueChanged();
        }
        #endregion

        #region Value property callbacks
        private void OnValueChanged()
        {
            var array = ArrayData;
            if (array != null)
            {
                // Only a real array drives ArrayRank and ElementType. For a non-array value both
                // keep their previous values, while the generator is given null.
                ArrayRank = array.Rank;
                // For example, a double[,] gives rank 2 and element type double. Setting the rank
                // in turn pads FirstIndex to two entries.
                ElementType = array.GetType().GetElementType();
            }

            ElementGenerator.SetArrayData(array);
        }
        #endregion

        #region ArrayRank property
        [Category("Value")]
        public int ArrayRank
        {
            get { return (int)GetValue(ArrayRankProperty); }
            set { SetValue(ArrayRankProperty, value); }
        }

        private static void ArrayRankChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var viewer = (ArrayViewer)d;
            object newValue = e.NewValue;
            // Coerces here in the changed callback. If the coerced value differs, it is set again
            // and this callback runs once more, with a value that now passes, before
            // OnArrayRankChanged is called.
            object coercedValue = ArrayRankCoerce(d, newValue);
            if (!Equals(coercedValue, newValue))
            {
                viewer.SetValue(ArrayRankProperty, coercedValue);
                return;
            }

            viewer.OnArrayRankChanged();
        }
        #endregion

        #region ArrayRank property callbacks
        private static object ArrayRankCoerce(DependencyObject d, object value)
        {
            var viewer = d.AssertType<ArrayViewer>();
            // An array's own rank overrides the requested value. For example, setting 3 on a
            // viewer holding an int[,] is coerced back to 2. With no array, 0 or a negative value
            // becomes 1.
            var defaultRank = viewer.ArrayData.GetValueOrDefault(array => array.Rank, value.AssertType<int>());
            return Math.Max(1, defaultRank);
        }

        private void OnArrayRankChanged()
        {
            // Keeps FirstIndex at the same number of entries as the rank. Its setter then rebuilds
            // the index editors.
            FirstIndex = CoerceIndexToArrayRank(FirstIndex, ArrayRank);
        }
        #endregion

        #region ElementType property
        [Category("Value")]
        [TypeConverter(typeof(TypeXamlConverter))]
        public Type ElementType
        {
            get { return (Type)GetValue(ElementTypeProperty); }
            set { SetValue(ElementTypeProperty, value); }
        }

        private static void ElementTypeChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var viewer = (ArrayViewer)d;
            object newValue = e.NewValue;
            object coercedValue = ElementTypeCoerce(d, newValue);
            if (!Equals(coercedValue, newValue))
            {
                viewer.SetValue(ElementTypeProperty, coercedValue);
                return;
            }

            viewer.OnElementTypeChanged();
        }
        #endregion

        #region ElementType property callbacks
        private static object ElementTypeCoerce(DependencyObject d, object value)
        {
            var viewer = d.AssertType<ArrayViewer>();

            // Priority order: the array's element type, then the requested Type, then void. So
            // with an int[] loaded, setting ElementType to string is forced back to int, and
            // setting null with no array gives void.
            var defaultType = viewer.ArrayData.GetValueOrDefault(array => array.GetType().GetElementType())
                ?? (value as Type)
                ?? _defaultElementType;

            return defaultType;
        }

        private void OnElementTypeChanged()
        {
            // Replaces the generator's default value provider so that new cells match the new
            // type.
            InitializeInternalElementValueProvider();
        }
        #endregion

        #region FirstIndex property
        [Category("Layout")]
        public ArrayElementIndex FirstIndex
        {
            get { return (ArrayElementIndex)GetValue(FirstIndexProperty); }
            set { SetValue(FirstIndexProperty, value); }
        }

        private static void FirstIndexChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var viewer = (ArrayViewer)d;
            object newValue = e.NewValue;
            // A null assignment is coerced from the old value, so it is immediately replaced by
            // the previous index, padded or truncated to ArrayRank.
            object coercedValue = FirstIndexCoerce(d, newValue ?? e.OldValue);
            if (!Equals(coercedValue, newValue))
            {
                viewer.SetValue(FirstIndexProperty, coercedValue);
                return;
            }

            viewer.OnFirstIndexChanged();
        }
        #endregion

        #region FirstIndex property callbacks
        private static object FirstIndexCoerce(DependencyObject d, object value)
        {
            var viewer = d.AssertType<ArrayViewer>();
            // The viewer's current FirstIndex is used when the value is not an ArrayElementIndex.
            var index = value as ArrayElementIndex ?? viewer.FirstIndex;
            var coercedIndex = CoerceIndexToArrayRank(index, viewer.ArrayRank);
            return coercedIndex;
        }

        private void OnFirstIndexChanged()
        {
            // Resizes the editor collection to the rank of the index and writes the new values
            // into it.
            UpdateIndexEditorData();
        }
        #endregion

        #region IndexVisibility property
        [Category("Appearance")]
        public Visibility IndexVisibility
        {
            get { return (Visibility)GetValue(IndexVisibilityProperty); }
            set { SetValue(IndexVisibilityProperty, value); }
        }
        #endregion

        #region ActualRows and ActualColumns properties
        public int ActualRows
        {
            get { return (int)GetValue(ActualRowsProperty); }
            private set { SetValue(ActualRowsPropertyKey, value); }
        }

        public int ActualColumns
        {
            get { return (int)GetValue(ActualColumnsProperty); }
            private set { SetValue(ActualColumnsPropertyKey, value); }
        }
        #endregion

        #region VisibleRows and VisibleColumns properties
        [Category("Layout")]
        public int VisibleRows
        {
            get { return (int)GetValue(VisibleRowsProperty); }
            set { SetValue(VisibleRowsProperty, value); }
        }

        private static void VisibleRowsChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var viewer = (ArrayViewer)d;
            // This is the re-entrant call caused by the restore below. It is skipped so the old
            // value is not checked again.
            if (viewer._revertingVisibleRowsChange)
            {
                return;
            }

            object newValue = e.NewValue;
            if (!ValidateNonNegative(newValue))
            {
                // Order matters: the flag is set, the old value is restored, and the flag is
                // cleared before the guard call. By then the property already holds a valid value
                // again. For example, setting -1 over 4 leaves 4 in place.
                viewer._revertingVisibleRowsChange = true;
                viewer.SetValue(VisibleRowsProperty, e.OldValue);
                viewer._revertingVisibleRowsChange = false;
                DalneLix.GuardParam<object>(newValue, "value").Satisfies(false, "'{0}' is not a valid value for property 'VisibleRows'.", new object[] { newValue });
            }
        }

        [Category("Layout")]
        public int VisibleColumns
        {
            get { return (int)GetValue(VisibleColumnsProperty); }
            set { SetValue(VisibleColumnsProperty, value); }
        }

        private static void VisibleColumnsChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var viewer = (ArrayViewer)d;
            if (viewer._revertingVisibleColumnsChange)
            {
                return;
            }

            object newValue = e.NewValue;
            if (!ValidateNonNegative(newValue))
            {
                // Same revert sequence as VisibleRows. For example, -3 over 2 leaves 2.
                viewer._revertingVisibleColumnsChange = true;
                viewer.SetValue(VisibleColumnsProperty, e.OldValue);
                viewer._revertingVisibleColumnsChange = false;
                DalneLix.GuardParam<object>(newValue, "value").Satisfies(false, "'{0}' is not a valid value for property 'VisibleColumns'.", new object[] { newValue });
            }
        }
        #endregion

        #region Orientation property
        [Category("Layout")]
        public Orientation Orientation
        {
            get { return (Orientation)GetValue(OrientationProperty); }
            set { SetValue(OrientationProperty, value); }
        }

        private static void OrientationChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var viewer = (ArrayViewer)d;
            if (viewer._revertingOrientationChange)
            {
                return;
            }

            object newValue = e.NewValue;
            // Rejects numbers cast to Orientation that name no member, such as (Orientation)5. The
            // old orientation is then restored.
            if (!DependencyPropertyCallbacks.IsValidEnum<Orientation>(newValue))
            {
                viewer._revertingOrientationChange = true;
                viewer.SetValue(OrientationProperty, e.OldValue);
                viewer._revertingOrientationChange = false;
                DalneLix.GuardParam<object>(newValue, "value").Satisfies(false, "'{0}' is not a valid value for property 'Orientation'.", new object[] { newValue });
            }
        }
        #endregion

        #region CellWidth and CellHeight properties
        [Category("Layout")]
        public double CellWidth
        {
            get { return (double)GetValue(CellWidthProperty); }
            set { SetValue(CellWidthProperty, value); }
        }

        private static void CellWidthChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var viewer = (ArrayViewer)d;
            object newValue = e.NewValue;
            // Unlike ArrayRank, no further handler runs. The coerced value is simply set again,
            // and the second callback sees equal values and stops.
            object coercedValue = CellDimensionCoerce(d, newValue);
            if (!Equals(coercedValue, newValue))
            {
                viewer.SetValue(CellWidthProperty, coercedValue);
            }
        }

        [Category("Layout")]
        public double CellHeight
        {
            get { return (double)GetValue(CellHeightProperty); }
            set { SetValue(CellHeightProperty, value); }
        }

        private static void CellHeightChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var viewer = (ArrayViewer)d;
            object newValue = e.NewValue;
            object coercedValue = CellDimensionCoerce(d, newValue);
            if (!Equals(coercedValue, newValue))
            {
                viewer.SetValue(CellHeightProperty, coercedValue);
            }
        }
        #endregion

        #region Cell size support
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "d", Justification = "Matches delegate definition.")]
        private static object CellDimensionCoerce(DependencyObject d, object value)
        {
            double dimension = value.AssertType<double>();

            // For example, -5 is replaced by PositiveInfinity. So is any value the IsSpecialValue
            // extension flags.
            if (dimension < 0 || dimension.IsSpecialValue())
            {
                dimension = double.PositiveInfinity;
            }

            return dimension;
        }
        #endregion

        #region IndexTemplate property
        public DataTemplate IndexTemplate
        {
            get { return (DataTemplate)GetValue(IndexTemplateProperty); }
            set { SetValue(IndexTemplateProperty, value); }
        }
        #endregion

        #region ElementTemplate property
        public DataTemplate ElementTemplate
        {
            get { return (DataTemplate)GetValue(ElementTemplateProperty); }
            set { SetValue(ElementTemplateProperty, value); }
        }

        private static void ElementTemplateChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var viewer = (ArrayViewer)d;
            viewer.OnElementTemplateChanged();
        }
        #endregion

        #region ElementTemplate implementation
        private void OnElementTemplateChanged()
        {
            // The generator builds cells from this template. The panel is invalidated so it
            // measures again with the new template.
            ElementGenerator.ElementTemplate = ElementTemplate;
            ElementPanel.IfNotNull(panel => panel.InvalidateMeasure());
        }
        #endregion

        #region ElementDefaultValueProvider property
        public IValueProvider ElementDefaultValueProvider
        {
            get { return (IValueProvider)GetValue(ElementDefaultValueProviderProperty); }
            set { SetValue(ElementDefaultValueProviderProperty, value); }
        }

        private static void ElementDefaultValueProviderChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var viewer = (ArrayViewer)d;
            // Only a provider not set locally on this control (for example, from a style or the
            // property default) is frozen here. A locally set provider is left as it is.
            object localValue = viewer.ReadLocalValue(ElementDefaultValueProviderProperty);
            if (ReferenceEquals(localValue, DependencyProperty.UnsetValue))
            {
                (e.NewValue as Freezable).SafeFreeze();
            }

            // Moves the subproperty subscription from the old provider to the new one. After that,
            // a change inside the current provider also rebuilds the internal provider.
            FreezableExtensions.SafeSubpropertyChanged(e.OldValue, viewer.OnElementDefaultValueProviderSubpropertyChanged, false);
            FreezableExtensions.SafeSubpropertyChanged(e.NewValue, viewer.OnElementDefaultValueProviderSubpropertyChanged, true);
            viewer.OnElementDefaultValueProviderChanged();
        }

        private void OnElementDefaultValueProviderSubpropertyChanged(object sender, EventArgs e)
        {
            // A change inside the provider re-runs InitializeInternalElementValueProvider, so the
            // generator keeps the provider currently in effect.
            OnElementDefaultValueProviderChanged();
        }
        #endregion

        #region ElementDefaultValueProvider implementation
        private void OnElementDefaultValueProviderChanged()
        {
            InitializeInternalElementValueProvider();
        }
        #endregion

        #region Private utility functions
        /// <summary>
        /// Truncates or pads the array index with <c>0</c> until it
        /// has the desired rank.
        /// </summary>
        private static ArrayElementIndex CoerceIndexToArrayRank(ArrayElementIndex index, int rank)
        {
            ArrayElementIndex coercedIndex;

            // An index that already has the right rank is returned as the same instance.
            if (index.Rank == rank)
            {
                coercedIndex = index;
            }
            else
            {
                // Appends rank zeros, then keeps the first rank entries. For example, (4,7) at
                // rank 3 becomes (4,7,0,0,0), which is cut to (4,7,0). At rank 1 it becomes (4).
                var indexData = index.IndexData.Concat(Enumerable.Repeat(0, rank)).Take(rank);
                coercedIndex = new ArrayElementIndex(indexData);
            }

            return coercedIndex;
        }

        /// <summary>
        /// Sets the value at the given index in the given array.
        /// If an array element is convertible from the given
        /// value but not assignable as declared, the value
        /// is converted before assignment.
        /// </summary>
        private static void SetValueWithConversion(Array array, Type elementType, ArrayElementIndex index, object value)
        {
            var intermediateValue = value;
            var convertedValue = value as IConvertible;

            // if the element type is assignable from the object value type, don't try to change it
            // only do conversion if we have to
            var valueType = value.GetValueOrDefault(v => v.GetType());
            // Converts only when the value has a type, implements IConvertible, and does not
            // already fit. For example, the string "3" into an int[] is converted to 3, while a
            // double stored into an object[] is assigned unchanged.
            if (valueType != null && convertedValue != null && !elementType.IsAssignableFrom(valueType))
            {
                // With a null format provider, ChangeType uses the current culture. A string that
                // does not parse makes it throw, and the exception leaves
                // OnArrayElementDataChanged before Value is assigned.
                intermediateValue = Convert.ChangeType(convertedValue, elementType, null);
            }

            index.SetArrayValue(array, intermediateValue);
        }
        #endregion

        #region Array construction
        /// <summary>
        /// Creates a new array with the specified element type and at least high
        /// enough dimensions to hold an element at the index. Any data
        /// from the previous array is copied into the appropriate indices.
        /// </summary>
        internal static Array InitializeArrayWithIndex(Array oldArray, Type elementType, ArrayElementIndex index, IValueProvider defaultValueProvider)
        {
            // Each index entry plus one gives the smallest length that contains it. For example,
            // index (4,1) needs lengths (5,2).
            var dimensions = index.IndexData.Select(i => i + 1).ToArray();

            if (oldArray != null)
            {
                // expand the array size to include old dimensions
                for (int d = 0; d < dimensions.Length; d++)
                {
                    int oldDimension = oldArray.GetLength(d);
                    int desiredDimension = dimensions[d];
                    // Keeps the larger length in each dimension. For example, an old 2x3 array and
                    // index (4,1) give (max(2,5), max(3,2)) = (5,3), so no old data is cut off.
                    dimensions[d] = Math.Max(oldDimension, desiredDimension);
                }
            }

            // create the array and copy the old data
            Array newArray = Array.CreateInstance(elementType, dimensions);
            var firstIndex = ArrayElementIndex.GetFirstIndex(newArray);
            var lastIndex = ArrayElementIndex.GetLastIndex(newArray);

            // Visits every cell of the new array, from the first index to the last. For each cell,
            // GetDataForIndexInternal is given the old array and the default provider, and the
            // item it returns is written into the new array.
            foreach (var rangeIndex in firstIndex.EnumerateIndexBlockInternal(lastIndex))
            {
                var item = rangeIndex.GetDataForIndexInternal(oldArray, defaultValueProvider);
                // Goes through the same conversion path as a single-cell edit, so items are
                // converted to the new element type where needed.
                SetValueWithConversion(newArray, elementType, rangeIndex, item);
            }

            return newArray;
        }
        #endregion
    }
}
