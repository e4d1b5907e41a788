using System;
using System.Collections;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Automation.Peers;
using System.Windows.Data;
using NationalInstruments.Config.Controls.Primitives;
using NationalInstruments.Config.ObjectModel;
using System.Collections.Generic;

namespace NationalInstruments.Config.Controls
{
    /// <summary>
    /// Displays property information for a set of data.
    /// </summary>
    [TemplatePart(Name = PropertyRowPresenterName, Type = typeof(PropertyCellsPresenter))]
    public class PropertyRow : System.Windows.Controls.Control
    {
        internal const string PropertyRowPresenterName = "RowPresenter";

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyRow" /> control.
        /// </summary>
        public PropertyRow()
        {
            // The style key makes the platform look up this control's default template; subclasses
            // replace it with their own type.
            DefaultStyleKey = typeof(PropertyRow);
            // Each row starts with its own empty list, which CreateCell hands to choice-capable
            // values that have none.
            ChoiceOptions = new ChoiceOptionList();
            _cells = new List<PropertyCell>();
        }
        #endregion

        #region Owner Variables
        /// <summary>
        /// Setting null detaches the row and resets its widths; setting a stack binds the widths to
        /// it and pushes it to every cell. Setting null on a row that has no owner changes nothing
        /// but still raises OnOwnerChanged.
        /// </summary>
        internal PropertyStack Owner
        {
            // We won't expose the owning property stack publicly
            get
            {
                return _owner;
            }
            set
            {
                // if set to null, we are removing this row from its owner;
                // if it was owned in the first place;
                // clean up our binding and local values to the owner, to avoid memory leaks
                if (null == value && null != _owner)
                {
                    // Writing the registered defaults as local values replaces the bindings to the
                    // old owner, so the row holds no binding source to that stack.
                    var captionWidthPropertyMetadata = PropertyRow.CaptionWidthProperty.GetMetadata(typeof(PropertyRow));
                    SetValue(PropertyRow.CaptionWidthProperty, captionWidthPropertyMetadata.DefaultValue);
                    var minValueWidthPropertyMetadata = PropertyRow.MinValueWidthProperty.GetMetadata(typeof(PropertyRow));
                    SetValue(PropertyRow.MinValueWidthProperty, minValueWidthPropertyMetadata.DefaultValue);

                    // clean up the property cells -- we don't want to be rebinding. For now, simply clear the cells
                    ClearPropertyCells();
                    INotifyCollectionChanged dataNotifier = Data as INotifyCollectionChanged;
                    if (dataNotifier != null)
                    {
                        dataNotifier.CollectionChanged -= new NotifyCollectionChangedEventHandler(Data_CollectionChanged);
                        _cellsDetached = true;
                    }

                    _owner = null;
                }
                // if owner isn't null and we're being reparented to a different property stack, reset
                // all of our bindings to the new owner.
                else if (null != value)
                {
                    // The owner must be stored before ApplyValueType, which returns early while
                    // Owner is null.
                    _owner = value;

                    // apply new value type if specified first,
                    // so that we don't waste template-changed processing
                    ApplyValueType();

                    // set up binding to the new owner for caption width
                    Binding captionWidthBinding = new Binding("CaptionWidth");
                    captionWidthBinding.Source = _owner;
                    captionWidthBinding.Mode = BindingMode.OneWay;
                    SetBinding(PropertyRow.CaptionWidthProperty, captionWidthBinding);

                    // set up binding to the new owner for min value width
                    Binding minValueWidthBinding = new Binding("MinValueWidth");
                    minValueWidthBinding.Source = _owner;
                    minValueWidthBinding.Mode = BindingMode.OneWay;
                    SetBinding(PropertyRow.MinValueWidthProperty, minValueWidthBinding);

                    if (_cellsDetached)
                    {
                        _cellsDetached = false;
                        SetupNewDataObject(Data);
                    }

                    // Cells created before the row was owned learn the stack here; only this
                    // branch updates them, the null branch clears them instead.
                    foreach (PropertyCell cell in Cells)
                    {
                        cell.OwningPropertyStack = _owner;
                    }
                }

                // Runs on every set, including detach, so overrides see null after removal.
                OnOwnerChanged(_owner);
            }
        }

        virtual internal void OnOwnerChanged(PropertyStack owner)
        {
        }
        #endregion


        #region Cell Management
        internal List<PropertyCell> Cells
        {
            get
            {
                return _cells;
            }
        }
        #endregion

        #region PropertyID
        /// <summary>
        /// Gets or sets the property ID.
        /// </summary>
        /// <remarks>
        /// This identifies the row for events.
        /// </remarks>
        public string PropertyID
        {
            get { return (string)GetValue(PropertyIDProperty); }
            set { SetValue(PropertyIDProperty, value); }
        }

        /// <summary>
        /// Identifies the
        /// <see cref="PropertyRow.PropertyID"/>
        /// dependency property.
        /// </summary>
        public static readonly DependencyProperty PropertyIDProperty =
            DependencyProperty.Register("PropertyID",
            typeof(string), typeof(PropertyRow),
            new PropertyMetadata(null));
        #endregion

        #region ShouldDisplay
        /// <summary>
        /// Gets or sets a value indicating whether or not this row should display.
        /// </summary>
        public bool ShouldDisplay
        {
            get { return (bool)GetValue(ShouldDisplayProperty); }
            set { SetValue(ShouldDisplayProperty, value); }
        }

        /// <summary>
        /// Identifies the
        /// <see cref="PropertyRow.ShouldDisplay"/>
        /// dependency property.
        /// </summary>
        public static readonly DependencyProperty ShouldDisplayProperty =
            DependencyProperty.Register("ShouldDisplay",
            typeof(bool), typeof(PropertyRow),
            new PropertyMetadata(true, OnShouldDisplayPropertyChanged));

        /// <summary>
        /// Invoked when ShouldDisplayProperty changes.
        /// </summary>
        /// <param name="sender">The object raising the event.</param>
        /// <param name="args">The property change event args.</param>
        public static void OnShouldDisplayPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            PropertyRow row = sender as PropertyRow;

            if (null != row)
            {
                bool shouldDisplay = (bool)args.NewValue;

                // A row is visible only when it should display and its value is present; a change
                // to either one re-evaluates both.
                row.Visibility = shouldDisplay && row.IsPresent ? Visibility.Visible : Visibility.Collapsed;
                row.OnShouldDisplayChanged();
            }
        }

        /// <summary>
        /// Occurs when the
        /// <see cref="PropertyRow.ShouldDisplay"/>
        /// dependency property changes.
        /// </summary>
        public event EventHandler ShouldDisplayChanged;
        #endregion

        #region IsPresent
        /// <summary>
        /// Gets or sets a value indicating whether or not the value is present.
        /// </summary>
        public bool IsPresent
        {
            get { return (bool)GetValue(IsPresentProperty); }
            set { SetValue(IsPresentProperty, value); }
        }

        /// <summary>
        /// Identifies the
        /// <see cref="PropertyRow.IsPresent"/>
        /// dependency property.
        /// </summary>
        public static readonly DependencyProperty IsPresentProperty =
            DependencyProperty.Register("IsPresent",
            typeof(bool), typeof(PropertyRow),
            new PropertyMetadata(true, OnIsPresentPropertyChanged));

        /// <summary>
        /// Invoked when IsPresentProperty changes.
        /// </summary>
        /// <param name="sender">The object raising the event.</param>
        /// <param name="args">The property change event args.</param>
        public static void OnIsPresentPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            PropertyRow row = sender as PropertyRow;

            if (null != row)
            {
                bool isPresent = (bool)args.NewValue;

                // Same rule as for ShouldDisplay, so both handlers must stay in step.
                row.Visibility = isPresent && row.ShouldDisplay ? Visibility.Visible : Visibility.Collapsed;
                row.OnIsPresentChanged();
            }
        }

        /// <summary>
        /// Occurs after the value of the
        /// <see cref="PropertyRow.IsPresent"/>
        /// dependency property has changed.
        /// </summary>
        public event EventHandler IsPresentChanged;
        #endregion  

        #region IsWritable
        /// <summary>
        /// Gets or sets a value indicating whether or not the value is writable.
        /// </summary>
        public bool IsWritable
        {
            get { return (bool)GetValue(IsWritableProperty); }
            set { SetValue(IsWritableProperty, value); }
        }

        /// <summary>
        /// Identifies the
        /// <see cref="PropertyRow.IsWritable"/>
        /// dependency property.
        /// </summary>
        public static readonly DependencyProperty IsWritableProperty =
            DependencyProperty.Register("IsWritable",
            typeof(bool), typeof(PropertyRow),
            new PropertyMetadata(true, OnIsWritablePropertyChanged));

        /// <summary>
        /// Invoked when IsWritableProperty changes.
        /// </summary>
        /// <param name="sender">The object raising the event.</param>
        /// <param name="args">The property change event args.</param>
        public static void OnIsWritablePropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            PropertyRow row = sender as PropertyRow;
            if (null != row)
            {
                row.OnIsWritableChanged();
            }
        }

        /// <summary>
        /// The <see cref="Binding"/> associated with the
        /// <see cref="IsWritable"/>, if any.
        /// </summary>
        public Binding IsWritableColumnBinding
        {
            get
            {
                return _isWritableColumnBinding;
            }

            set
            {
                _isWritableColumnBinding = value;

                // A null binding or a binding without a path is stored as is.
                if (_isWritableColumnBinding != null && _isWritableColumnBinding.Path != null &&
                    !string.IsNullOrEmpty(_isWritableColumnBinding.Path.Path))
                {
                    // Only bindings with a non-empty path are forced to OneWay.
                    _isWritableColumnBinding.Mode = BindingMode.OneWay;
                }

                OnIsWritableColumnBindingChanged();
            }
        }

        /// <summary>
        /// Occurs after the value of the
        /// <see cref="PropertyRow.IsWritable"/>
        /// dependency property has changed.
        /// </summary>
        public event EventHandler IsWritableChanged;

        /// <summary>
        /// Occurs after the value of the
        /// <see cref="PropertyRow.IsWritableColumnBinding"/>
        /// dependency property has changed.
        /// </summary>
        public event EventHandler IsWritableColumnBindingChanged;
        #endregion

        #region Caption

        /// <summary>
        /// The name of the property that this PropertyRow displays
        /// </summary>
        public string Caption
        {
            get { return (string)GetValue(CaptionProperty); }
            set { SetValue(CaptionProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="Caption"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CaptionProperty =
            DependencyProperty.Register("Caption", typeof(string), typeof(PropertyRow), new PropertyMetadata(null));
        #endregion

        #region CaptionWidth

        /// <summary>
        /// Gets or sets the width of the caption. This specification is deprecated;
        /// one should instead use the CaptionWidth property on the PropertyStack
        /// that this row is in.
        /// </summary>
        public double CaptionWidth
        {
            get { return (double)GetValue(CaptionWidthProperty); }
            set { SetValue(CaptionWidthProperty, value); }
        }

        /// <summary>
        /// Identifies the
        /// <see cref="PropertyRow.CaptionWidth"/>
        /// dependency property.
        /// </summary>
        public static readonly DependencyProperty CaptionWidthProperty =
            DependencyProperty.Register("CaptionWidth",
            typeof(double), typeof(PropertyRow),
            new PropertyMetadata(150.0));
        #endregion

        #region MinValueWidth

        /// <summary>
        /// Gets or sets the min-width of the value. This value is deprecated;
        /// one can get the same effect by setting the MinValueWidth on the 
        /// PropertyStack that contains this row.
        /// </summary>
        public double MinValueWidth
        {
            get { return (double)GetValue(MinValueWidthProperty); }
            set { SetValue(MinValueWidthProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="MinValueWidth"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty MinValueWidthProperty =
            DependencyProperty.Register("MinValueWidth",
            typeof(double), typeof(PropertyRow),
            new PropertyMetadata(180.0));
        #endregion

        #region Data
        /// <summary>
        /// Gets or sets the data to display.
        /// This is the value to edit in this row.
        /// </summary>
        /// <remarks>
        /// Data should be a strongly typed value object, not a collection of
        /// value objects.
        /// </remarks> 
        public object Data
        {
            get { return GetValue(DataProperty); }
            set { SetValue(DataProperty, value); }
        }

        /// <summary>
        /// Identifies the 
        /// <see cref="PropertyRow.Data"/>
        /// dependency property.
        /// </summary>
        public static readonly DependencyProperty DataProperty =
            DependencyProperty.Register("Data",
            typeof(object), typeof(PropertyRow),
            new PropertyMetadata(null, OnDataPropertyChanged));

        /// <summary>
        /// Invoked when DataProperty changes.
        /// </summary>
        /// <param name="sender">The object raising the event.</param>
        /// <param name="args">The property change event args.</param>
        public static void OnDataPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            PropertyRow row = sender as PropertyRow;

            if (null != row)
            {
                // Order matters: old collection handlers and choice options are released before
                // the cells go, and the new cells are built on an empty list.
                row.CleanupOldDataObject(args.OldValue);
                row.ClearPropertyCells();
                row.SetupNewDataObject(args.NewValue);
                // The new data's cells and handler are in place, so an owner set later must not
                // build them a second time.
                row._cellsDetached = false;

                row.OnDataChanged();
            }
        }

        /// <summary>
        /// Occurs when Data changes.
        /// </summary>
        public event EventHandler DataChanged;
        #endregion

        #region Value Type
        /// <summary>
        /// Gets or sets the value type to use for this row. This value type
        /// specifies the value and readonly templates to choose from when displaying
        /// or editing the property value.
        /// </summary>
        /// <remarks>
        /// Previously applications were forced to use <see cref="DataTemplate">
        /// data templates</see> to specify what controls to provide for displaying or
        /// editing a given property. That entailed building up the same control, and
        /// then binding to the appropriate properties. To avoid the application from
        /// having to create and maintain the data templates, the applieation
        /// can simpley set the ValueType property to
        /// the property value type (e.g. Double) and the row will automatically
        /// return a control to edit (or display) a given value.
        /// <para>
        /// Default ValueType is None. This represents the value of property type not
        /// having been set. <see cref="PropertyRow.ValueTemplate">
        /// ValueTemplate</see> may be used to set custom DataTemplates.
        /// </para>
        /// </remarks>
        public PropertyValueType ValueType
        {
            get { return (PropertyValueType)GetValue(ValueTypeProperty); }
            set { SetValue(ValueTypeProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="PropertyRow.ValueType"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ValueTypeProperty =
            DependencyProperty.Register(
            "ValueType",
            typeof(PropertyValueType),
            typeof(PropertyRow),
            new PropertyMetadata(PropertyValueType.None, OnValueTypePropertyChanged));

        /// <summary>
        /// Changing ValueType replaces both templates at once; None keeps any template already set.
        /// </summary>
        static private void OnValueTypePropertyChanged(object sender, DependencyPropertyChangedEventArgs args)
        {
            var row = sender as PropertyRow;
            if (row != null)
            {
                row.ApplyValueType((PropertyValueType)args.NewValue);
            }
        }

        internal void ApplyValueType()
        {
            ApplyValueType(ValueType);
        }

        private void ApplyValueType(PropertyValueType valueType)
        {
            // The flag is recorded even without an owner so that a later owner set or template
            // apply can use it.
            _usingValueType = valueType != PropertyValueType.None;
            if (Owner == null)
            {
                return; // value types and templates can't work without an owner, so just bail
            }
            if (_usingValueType)
            {
                // Every type except Boolean uses the shared read-only template; Boolean swaps in
                // its own below.
                DataTemplate readOnlyTemplateToSet = Owner.DefaultReadonlyTemplate;

                switch (valueType)
                {
                    case PropertyValueType.String:
                        ValueTemplate = Owner.DefaultStringTemplate;
                        break;
                    case PropertyValueType.Boolean:
                        ValueTemplate = Owner.DefaultBooleanTemplate;
                        readOnlyTemplateToSet = Owner.DefaultReadonlyBooleanTemplate;
                        break;
                    case PropertyValueType.Double:
                        ValueTemplate = Owner.DefaultDoubleTemplate;
                        break;
                    case PropertyValueType.Int32:
                        ValueTemplate = Owner.DefaultInt32Template;
                        break;
                    case PropertyValueType.UInt32:
                        ValueTemplate = Owner.DefaultUInt32Template;
                        break;
                    case PropertyValueType.DoubleRange:
                        ValueTemplate = Owner.DefaultDoubleRangeTemplate;
                        break;
                    case PropertyValueType.Int32Range:
                        ValueTemplate = Owner.DefaultInt32RangeTemplate;
                        break;
                    case PropertyValueType.UInt32Range:
                        ValueTemplate = Owner.DefaultUInt32RangeTemplate;
                        break;
                    case PropertyValueType.Choice:
                        ValueTemplate = Owner.DefaultChoiceTemplate;
                        break;
                    default:
                        // A value added to PropertyValueType without a case here throws as soon as
                        // a row with that type gets an owner.
                        throw new ArgumentOutOfRangeException("valueType");
                }

                ReadonlyValueTemplate = readOnlyTemplateToSet;
            }
            else
            {
                // _usingValueType == false -- if value type doesn't have a value set, apply the
                // readonly template as a default
                if (ValueTemplate == null)
                {
                    ValueTemplate = Owner.DefaultReadonlyTemplate;
                }

                if (ReadonlyValueTemplate == null)
                {
                    ReadonlyValueTemplate = Owner.DefaultReadonlyTemplate;
                }
            }
        }

        /// <summary>
        /// Gets or sets the template to use to display or edit the value.
        /// </summary>
        public DataTemplate ValueTemplate
        {
            get { return (DataTemplate)GetValue(ValueTemplateProperty); }
            set { SetValue(ValueTemplateProperty, value); }
        }

        static private void OnValueTemplatePropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The direct cast throws for a non-row sender, so the null check only covers a null
            // sender.
            PropertyRow owner = (PropertyRow)sender;
            if (null != owner)
            {
                owner.OnValueTemplateChanged();
            }
        }

        /// <summary>
        /// Identifies the
        /// <see cref="PropertyRow.ValueTemplate"/>
        /// dependency property.
        /// </summary>
        public static readonly DependencyProperty ValueTemplateProperty =
            DependencyProperty.Register("ValueTemplate",
            typeof(DataTemplate), typeof(PropertyRow),
            new PropertyMetadata(null, OnValueTemplatePropertyChanged));

        /// <summary>
        /// Gets or sets the template to use to display this value when the value is not writable.
        /// </summary>
        public DataTemplate ReadonlyValueTemplate
        {
            get { return (DataTemplate)GetValue(ReadonlyValueTemplateProperty); }
            set { SetValue(ReadonlyValueTemplateProperty, value); }
        }

        static private void OnReadonlyValueTemplatePropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            PropertyRow owner = (PropertyRow)sender;
            if (null != owner)
            {
                owner.OnReadonlyValueTemplateChanged();
            }
        }

        /// <summary>
        /// Identifies the
        /// <see cref="PropertyRow.ReadonlyValueTemplate"/>
        /// dependency property.
        /// </summary>
        public static readonly DependencyProperty ReadonlyValueTemplateProperty =
            DependencyProperty.Register("ReadonlyValueTemplate",
            typeof(DataTemplate), typeof(PropertyRow),
            new PropertyMetadata(null, OnReadonlyValueTemplatePropertyChanged));

        /// <summary>
        /// Gets or sets the <see cref="ChoiceOption"/> associated with this row and its value type.
        /// </summary>
        /// <remarks>
        /// If one applies <see cref="PropertyValueType.Choice">
        /// PropertyValueType.Choice</see>
        /// to this row, then values that implement 
        /// <see cref="IHaveChoiceOptions">IHaveChoiceOptions</see>
        /// will have their
        /// <see cref="IHaveChoiceOptions.ChoiceOptions">
        /// ChoiceOptions</see> set to the
        /// given value of this property.
        /// </remarks>
        public ChoiceOptionList ChoiceOptions
        {
            get { return (ChoiceOptionList)GetValue(ChoiceOptionsProperty); }
            set { SetValue(ChoiceOptionsProperty, value); }
        }

        /// <summary>
        /// Identifies the
        /// <see cref="PropertyRow.ChoiceOptions"/>
        /// dependency property.
        /// </summary>
        public static readonly DependencyProperty ChoiceOptionsProperty =
            DependencyProperty.Register("ChoiceOptions",
            typeof(ChoiceOptionList), typeof(PropertyRow),
            new PropertyMetadata(null));
        #endregion

        #region OnXXXChanged Events
        /// <summary>
        /// Occurs when the value template has changed.
        /// </summary>
        public event EventHandler ValueTemplateChanged;
        public event EventHandler ReadonlyValueTemplateChanged;

        /// <summary>
        /// Raises the <see cref="IsPresentChanged"/> event.
        /// </summary>
        protected virtual void OnIsPresentChanged()
        {
            if (null != IsPresentChanged)
            {
                IsPresentChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Raises the <see cref="ShouldDisplayChanged"/> event.
        /// </summary>
        protected virtual void OnShouldDisplayChanged()
        {
            if (null != ShouldDisplayChanged)
            {
                ShouldDisplayChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Raises the <see cref="IsWritableChanged"/> event.
        /// </summary>
        protected virtual void OnIsWritableChanged()
        {
            if (null != IsWritableChanged)
            {
                IsWritableChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Rasies the <see cref="IsWritableColumnBindingChanged">
        /// IsWritableColumnBindingChanged</see> event.
        /// </summary>
        protected virtual void OnIsWritableColumnBindingChanged()
        {
            if (null != IsWritableColumnBindingChanged)
            {
                IsWritableColumnBindingChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Raises the 
        /// <see cref="DataChanged"/>
        /// event.
        /// </summary>
        protected virtual void OnDataChanged()
        {
            if (null != DataChanged)
            {
                DataChanged(this, new EventArgs());
            }
        }
        /// <summary>
        /// Raises the 
        /// <see cref="ValueTemplateChanged"/>
        /// event.
        /// </summary>
        protected virtual void OnValueTemplateChanged()
        {
            if (null != ValueTemplateChanged)
            {
                ValueTemplateChanged(this, new EventArgs());
            }
        }

        protected virtual void OnReadonlyValueTemplateChanged()
        {
            if (null != ReadonlyValueTemplateChanged)
            {
                ReadonlyValueTemplateChanged(this, new EventArgs());
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// this method clears properties, cleans up collection change events, and removes
        /// row objects from their owner property cells
        /// </summary>
        private void CleanupOldDataObject(object oldData)
        {
            // A collection is treated as many values, one cell each; anything else non-null is a
            // single value.
            ICollection oldList = oldData as ICollection;
            if (oldList != null)
            {
                // handle changes, if the old data supports it
                INotifyCollectionChanged oldDataNotifier = oldData as INotifyCollectionChanged;
                if (oldDataNotifier != null)
                {
                    // Unhooking keeps the old collection from holding this row and sending changes
                    // to cells that no longer match it.
                    oldDataNotifier.CollectionChanged -= new NotifyCollectionChangedEventHandler(Data_CollectionChanged);
                }

                // clear the choice options of the old items
                foreach (var item in oldList)
                {
                    ClearChoiceOptions(item);
                }
            }
            else if (oldData != null)
            {
                // we just had a single value object
                ClearChoiceOptions(oldData);

                // clean up local bindings
                ClearValue(PropertyRow.IsPresentProperty);
                // ClearValue also drops values set directly by the caller, not just the bindings
                // from SetupNewDataObject.
                ClearValue(PropertyRow.IsWritableProperty);
                ClearValue(PropertyRow.ShouldDisplayProperty);
            }
        }

        /// <summary>
        /// Make sure we don't have dangling references to a choice option
        /// </summary>
        private void ClearChoiceOptions(object data)
        {
            if (data is IHaveChoiceOptions)
            {
                (data as IHaveChoiceOptions).ChoiceOptions = null;
            }
            else if (data is Internal.MAX.ObjectModel.IHaveChoiceOptions)
            {
                (data as Internal.MAX.ObjectModel.IHaveChoiceOptions).ChoiceOptions = null;
            }
        }

        private void SetupNewDataObject(object newData)
        {
            ICollection newDataList = newData as ICollection;
            if (newDataList != null)
            {
                // the new data is a collection of value objects, so let's add a property cell for each one
                foreach (var item in newDataList)
                {
                    AddPropertyCell(item);
                }
                // Orders are computed after all cells exist because each cell's order depends on
                // the total count.
                SetCellOrders();

                // if the new data object supports notification of collection changes, let's hook that up
                // so that we can add/remove displays for value objects in the collection
                INotifyCollectionChanged newNotifier = newData as INotifyCollectionChanged;
                if (newNotifier != null)
                {
                    newNotifier.CollectionChanged += new NotifyCollectionChangedEventHandler(Data_CollectionChanged);
                }
            }
            else
            {
                // the collection property displays just one value object; add one PropertyCell for it
                AddPropertyCell(newData);

                // if that object happens to present baseline properties, set default local bindings
                // for those properties
                if (newData is IPropertyModel || newData is Internal.MAX.ObjectModel.IPropertyModel)
                {
                    // An existing local value or binding wins; these defaults only fill properties
                    // the caller left unset.
                    SetBindingExpressionIfNone(IsPresentProperty, new Binding("IsPresent") { Source = newData, Mode = BindingMode.OneWay });
                    SetBindingExpressionIfNone(ShouldDisplayProperty, new Binding("ShouldDisplay") { Source = newData, Mode = BindingMode.OneWay });
                    SetBindingExpressionIfNone(IsWritableProperty, new Binding("IsWritable") { Source = newData, Mode = BindingMode.OneWay });
                }
                // otherwise, these properties will default to being true
            }
        }

        private PropertyCell CreateCell(object dataSource)
        {
            PropertyCell cell = new PropertyCell();
            cell.OwningPropertyRow = this;

            cell.DataContext = dataSource;
            IHaveChoiceOptions hco = dataSource as IHaveChoiceOptions;
            // A value that already carries choice options keeps them; only a null list is filled
            // from the row. ClearChoiceOptions later sets it to null even if it came from
            // elsewhere.
            if (hco != null && hco.ChoiceOptions == null)
            {
                hco.ChoiceOptions = ChoiceOptions;
            }

            return cell;
        }

        private void CleanupCell(PropertyCell cell)
        {
            cell.OwningPropertyRow = null;
            cell.DataContext = null;
        }

        private PropertyCell AddPropertyCell(object dataSource)
        {
            PropertyCell cell = CreateCell(dataSource);

            // Cells is the master list; the presenter may not exist yet, and OnApplyTemplate
            // copies the list into it later.
            Cells.Add(cell);
            if (_cellsPresenter != null)
            {
                _cellsPresenter.Children.Add(cell);
            }

            return cell;
        }

        private void InsertPropertyCell(object dataSource, int index)
        {
            PropertyCell cell = CreateCell(dataSource);
            // The same index is used in both lists, so Cells and the presenter's children must
            // stay in the same order.
            Cells.Insert(index, cell);
            if (_cellsPresenter != null)
            {
                _cellsPresenter.Children.Insert(index, cell);
            }
        }

        private void RemovePropertyCell(int index)
        {
            // The cell is cleaned only after removal from both lists so no visible cell holds a
            // null row.
            PropertyCell result = Cells[index];
            if (_cellsPresenter != null)
            {
                _cellsPresenter.Children.Remove(result);
            }
            Cells.RemoveAt(index);
            CleanupCell(result);
        }

        private void ClearPropertyCells()
        {
            foreach (PropertyCell cell in Cells)
            {
                CleanupCell(cell);
            }
            if (_cellsPresenter != null)
            {
                _cellsPresenter.Children.Clear();
            }
            // Cell orders are not recomputed; no cells are left to order.
            Cells.Clear();
        }

        private void Data_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    // Only the first item of each change is handled, so multi-item adds and
                    // removes leave the cells out of step with the collection.
                    InsertPropertyCell(e.NewItems[0], e.NewStartingIndex);
                    SetCellOrders();
                    break;
                case NotifyCollectionChangedAction.Remove:
                    RemovePropertyCell(e.OldStartingIndex);
                    SetCellOrders();
                    break;
                case NotifyCollectionChangedAction.Replace:
                    // Replace reuses the cell and keeps its order; choice options are not applied
                    // to the new item.
                    Cells[e.NewStartingIndex].DataContext = e.NewItems[0];
                    break;
                case NotifyCollectionChangedAction.Move:
                    // Move rebuilds the moved item's cell at its new index.
                    RemovePropertyCell(e.OldStartingIndex);
                    InsertPropertyCell(e.NewItems[0], e.NewStartingIndex);
                    SetCellOrders();
                    break;
                case NotifyCollectionChangedAction.Reset:
                    // Reset removes every cell without rebuilding from what the collection now
                    // holds.
                    ClearPropertyCells();
                    break;
            }
        }

        private void SetBindingExpressionIfNone(DependencyProperty dp, Binding binding)
        {
            // UnsetValue from ReadLocalValue means no local value or binding was set on this row.
            if (ReadLocalValue(dp) == DependencyProperty.UnsetValue)
            {
                this.SetBinding(dp, binding);
            }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// When overridden in a derived class, is called when the control template is applied.
        /// </summary>
        public override void OnApplyTemplate()
        {
            // A template without the presenter part leaves cells only in the Cells list and
            // nothing is shown; MeasureCells then returns an empty list.
            _cellsPresenter = base.GetTemplateChild(PropertyRowPresenterName) as PropertyCellsPresenter;
            if (_cellsPresenter != null)
            {
                _cellsPresenter.OwningPropertyRow = this;
                // Cells added before the template loaded are copied into the new presenter in list
                // order.
                foreach (PropertyCell cell in Cells)
                {
                    _cellsPresenter.Children.Add(cell);
                }
            }

            // re-apply the value type (as appropriate)
            ApplyValueType();
        }

        internal List<double> MeasureCells()
        {
            if (_cellsPresenter == null)
            {
                return new List<double>();
            }
            return _cellsPresenter.MeasureCells();
        }

        internal void InvalidateRowMeasure()
        {
            if (_cellsPresenter != null)
            {
                _cellsPresenter.InvalidateRowMeasure();
            }
        }
        #endregion

        #region Rounded Corners Code
        /// <summary>
        /// The row order is copied onto every cell so each one can draw the row's outer corners.
        /// </summary>
        internal void SetRowOrder(PropertyRowOrder order)
        {
            foreach (PropertyCell cell in Cells)
            {
                cell.RowOrder = order;
            }
        }
        #endregion

        #region Private Methods
        private void SetCellOrders()
        {
            // Zero cells falls to the loop, which does nothing. Example with three cells: First,
            // Middle, Last.
            if (Cells.Count == 1)
            {
                Cells[0].CellOrder = PropertyCellOrder.Only;
            }
            else
            {
                for (int i = 0; i < Cells.Count; i++)
                {
                    if (i == 0)
                    {
                        Cells[i].CellOrder = PropertyCellOrder.First;
                    }
                    else if (i < Cells.Count - 1)
                    {
                        Cells[i].CellOrder = PropertyCellOrder.Middle;
                    }
                    else
                    {
                        Cells[i].CellOrder = PropertyCellOrder.Last;
                    }
                }
            }
        }
        #endregion

        #region Member Variables
        private PropertyStack _owner;
        private bool _usingValueType;
        private List<PropertyCell> _cells;
        private PropertyCellsPresenter _cellsPresenter;
        private Binding _isWritableColumnBinding;
        private bool _cellsDetached;
        #endregion
    }
}
