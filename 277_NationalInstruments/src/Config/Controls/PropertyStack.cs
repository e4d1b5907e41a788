using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Globalization;
using System.Reflection;
using System.Collections;

using NationalInstruments.Config.Data;
using NationalInstruments.Config.ObjectModel;
using ConfigDataModel = NationalInstruments.Internal.MAX.ObjectModel;

namespace NationalInstruments.Config.Controls
{
    /// <summary>
    /// Represents a <see cref="PropertyStack"/> used to show properties as a stack of either name/value pairs or options.
    /// For property stack that uses templates see <see cref="NationalInstruments.Config.Controls.PropertyRowStack"/>
    /// </summary>
    [ContentProperty("Properties")]
    [TemplatePart(Name = "OuterContainer", Type = typeof(Panel))]
    public class PropertyStack : Control
    {
        private Panel _outerContainer;
        private List<double> _calculatedCellWidths;
        private bool _inMeasurePhase;

        /// <summary>
        /// Identifies the <see cref="Properties"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty PropertiesProperty = DependencyProperty.Register(
            "Properties",
            typeof(PropertyRowCollection),
            typeof(PropertyStack),
            new PropertyMetadata(null, OnPropertiesPropertyChanged));
        /// <summary>
        /// Identifies the <see cref="PropertySource"/> dependency property.
        /// </summary>
        public static DependencyProperty PropertySourceProperty = DependencyProperty.Register(
            "PropertySource",
            typeof(object),
            typeof(PropertyStack),
            new PropertyMetadata(null, OnPropertySourceChanged));
        /// <summary>
        /// Identifies the <see cref="RowTemplateSelector"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty RowTemplateSelectorProperty = DependencyProperty.Register(
            "RowTemplateSelector",
            typeof(IDataTemplateSelector),
            typeof(PropertyStack),
            new PropertyMetadata(null));
        /// <summary>
        /// Identifies the <see cref="CaptionWidth"/> dependency property.
        /// </summary>
        public static DependencyProperty CaptionWidthProperty = DependencyProperty.Register(
            "CaptionWidth",
            typeof(double),
            typeof(PropertyStack),
            new PropertyMetadata(150.0));
        /// <summary>
        /// Identifies the <see cref="MinValueWidth"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty MinValueWidthProperty = DependencyProperty.Register(
            "MinValueWidth",
            typeof(double),
            typeof(PropertyStack),
            new PropertyMetadata(180.0));
        /// <summary>
        /// Identifies the <see cref="DefaultStringTemplate"/> dependency property.
        /// </summary>
        public static DependencyProperty DefaultStringTemplateProperty = DependencyProperty.Register(
            "DefaultStringTemplate",
            typeof(DataTemplate),
            typeof(PropertyStack),
            new PropertyMetadata(null));
        /// <summary>
        /// Identifies the <see cref="DefaultBooleanTemplate"/> dependency property.
        /// </summary>
        public static DependencyProperty DefaultBooleanTemplateProperty = DependencyProperty.Register(
             "DefaultBooleanTemplate",
             typeof(DataTemplate),
             typeof(PropertyStack),
             new PropertyMetadata(null));
        /// <summary>
        /// Identifies the <see cref="DefaultDoubleTemplate"/> dependency property.
        /// </summary>
        public static DependencyProperty DefaultDoubleTemplateProperty = DependencyProperty.Register(
            "DefaultDoubleTemplate",
            typeof(DataTemplate),
            typeof(PropertyStack),
            new PropertyMetadata(null));
        /// <summary>
        /// Identifies the <see cref="DefaultInt32Template"/> dependency property.
        /// </summary>
        public static DependencyProperty DefaultInt32TemplateProperty = DependencyProperty.Register(
            "DefaultInt32Template",
            typeof(DataTemplate),
            typeof(PropertyStack),
            new PropertyMetadata(null));
        /// <summary>
        /// Identifies the <see cref="DefaultUInt32Template"/> dependency property.
        /// </summary>
        public static DependencyProperty DefaultUInt32TemplateProperty = DependencyProperty.Register(
            "DefaultUInt32Template",
            typeof(DataTemplate),
            typeof(PropertyStack),
            new PropertyMetadata(null));
        /// <summary>
        /// Identifies the <see cref="DefaultDoubleRangeTemplate"/> dependency property.
        /// </summary>
        public static DependencyProperty DefaultDoubleRangeTemplateProperty = DependencyProperty.Register(
            "DefaultDoubleRangeTemplate",
            typeof(DataTemplate),
            typeof(PropertyStack),
            new PropertyMetadata(null));
        /// <summary>
        /// Identifies the <see cref="DefaultInt32RangeTemplate"/> dependency property.
        /// </summary>
        public static DependencyProperty DefaultInt32RangeTemplateProperty = DependencyProperty.Register(
            "DefaultInt32RangeTemplate",
            typeof(DataTemplate),
            typeof(PropertyStack),
            new PropertyMetadata(null));
        /// <summary>
        /// Identifies the <see cref="DefaultUInt32RangeTemplate"/> dependency property.
        /// </summary>
        public static DependencyProperty DefaultUInt32RangeTemplateProperty = DependencyProperty.Register(
            "DefaultUInt32RangeTemplate",
            typeof(DataTemplate),
            typeof(PropertyStack),
            new PropertyMetadata(null));
        /// <summary>
        /// Identifies the <see cref="DefaultChoiceTemplate"/> dependency property.
        /// </summary>
        public static DependencyProperty DefaultChoiceTemplateProperty = DependencyProperty.Register(
            "DefaultChoiceTemplate",
            typeof(DataTemplate),
            typeof(PropertyStack),
            new PropertyMetadata(null));
        /// <summary>
        /// Identifies the <see cref="DefaultReadonlyBooleanTemplate"/> dependency property.
        /// </summary>
        public static DependencyProperty DefaultReadonlyBooleanTemplateProperty = DependencyProperty.Register(
            "DefaultReadonlyBooleanTemplate",
            typeof(DataTemplate),
            typeof(PropertyStack),
            new PropertyMetadata(null));
        /// <summary>
        /// Identifies the <see cref="DefaultReadonlyTemplate"/> dependency property.
        /// </summary>
        public static DependencyProperty DefaultReadonlyTemplateProperty = DependencyProperty.Register(
            "DefaultReadonlyTemplate",
            typeof(DataTemplate),
            typeof(PropertyStack),
            new PropertyMetadata(null));
        /// <summary>
        /// Identifies the <see cref="IsWritable"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsWritableProperty = DependencyProperty.Register(
            "IsWritable",
            typeof(bool),
            typeof(PropertyStack),
            new PropertyMetadata(true, OnIsWritablePropertyChanged));

        /// <summary>
        /// The bindable property row represents row of data that is bindable to a data source.
        /// </summary>
        public class BindablePropertyRow : PropertyRow
        {
            private IBindableProperty _property;

            internal BindablePropertyRow(IBindableProperty property)
            {
                this.BindableProperty = property;
                this.ShouldDisplay = true;
                this.IsPresent = true;
            }

            internal IBindableProperty BindableProperty
            {
                get { return _property; }
                set
                {
                    if (_property != value)
                    {
                        _property = value;
                        // PropertyID must be set before SearchForComponents, because the caption
                        // lookup key is built from it.
                        this.PropertyID = _property.Name;
                        this.Data = new PropertyContentSource(_property);
                        SearchForComponents();
                    }

                    // The IsWritable property is set by the above search, so we set it
                    // at the end to ensure we override any incorrect values.
                    this.IsWritable = !_property.IsReadonly;
                }
            }

            internal override void OnOwnerChanged(PropertyStack owner)
            {
                SearchForComponents();
            }

            private void SearchForComponents()
            {
                // We can't search yet
                if (this.Owner == null)
                    return;

                // search for a caption
                CaptionString captionString = this.Owner.FindResource<CaptionString>(PropertyID + ".Caption");

                // A missing or empty caption resource falls back to the property ID in brackets.
                // For example, a property named "Gain" with no "Gain.Caption" resource shows
                // "[Gain]".
                if (captionString == null || string.IsNullOrEmpty(captionString.Text))
                    Caption = "[" + PropertyID + "]";
                else
                    Caption = captionString.Text;

                // search for user-specified value template
                DataTemplate dataTemplate = this.Owner.FindResource<DataTemplate>(_property.Name + ".Template");

                // The readonly template is looked up only when a custom "<name>.Template" exists.
                // Without one, the row falls back to the ValueType mapping, and any
                // "<name>.Template;readonly" resource is ignored.
                if (dataTemplate != null)
                {
                    ValueTemplate = dataTemplate;

                    // search for user-specified readonly value template
                    dataTemplate = this.Owner.FindResource<DataTemplate>(_property.Name + ".Template;readonly");

                    if (dataTemplate != null)
                        ReadonlyValueTemplate = dataTemplate;
                }
                else
                {
                    // no user-specified value template, so set our ValueType based on property type
                    ValueType = MapTypeToPropertyValueType(_property.Type);
                }
            }

            /// <summary>
            /// Only bool, string, double, Int32 and UInt32 are mapped. Any other type, including
            /// the other integer widths, yields PropertyValueType.None.
            /// </summary>
            private PropertyValueType MapTypeToPropertyValueType(Type type)
            {
                PropertyValueType valueType = PropertyValueType.None;

                if (type == typeof(bool))
                    valueType = PropertyValueType.Boolean;
                else if (type == typeof(string))
                    valueType = PropertyValueType.String;
                else if (type == typeof(double))
                    valueType = PropertyValueType.Double;
                else if (type == typeof(Int32))
                    valueType = PropertyValueType.Int32;
                else if (type == typeof(UInt32))
                    valueType = PropertyValueType.UInt32;

                return valueType;
            }
        }

        /// <summary>
        /// This class holds the value of a bindable property in the DependencyObject/DependencyProperty
        /// system and keeps it synchronized with its source.
        /// </summary>
        public class PropertyContentSource : DependencyObject, IUpdatable
        {
            private IBindableProperty _property;
            private bool _skipValidateAndSet;

            // Only the parent class should be instantiating us

            internal PropertyContentSource(IBindableProperty property)
            {
                this.Source = property;
            }
            
            public static DependencyProperty ValueProperty = DependencyProperty.Register(
                "Value",
                typeof(object),
                typeof(PropertyContentSource),
                new PropertyMetadata(null, OnValueChanged));

            /// <summary>
            /// Gets or sets an object representing the value of the property content object.
            /// </summary>
            public object Value
            {
                get { return GetValue(ValueProperty); }
                set { SetValue(ValueProperty, value); }
            }
            
            /// <summary>
            /// Updates the value of the property content object by synchronizing with its source object.
            /// </summary>
            public void Update()
            {
                if (_property != null)
                    Value = _property.Value;
            }

            private static void OnValueChanged(object sender, DependencyPropertyChangedEventArgs e)
            {
                PropertyContentSource propertyContent = (PropertyContentSource)sender;

                // Only user-originated changes are pushed to the source. Changes that come from
                // the source itself set _skipValidateAndSet first.
                if (!propertyContent._skipValidateAndSet)
                {
                    object newValue = e.NewValue;

                    // Try to convert the value, but if it fails, we'll still call ValidateAndThrow like we
                    // did before and catch any of the SetValue/SetValueAndThrow exceptions that we get.
                    // Conversion should virtually never fail so we'll have overall better performance by
                    // handling exceptions that rarely get thrown.  We don't want to be protected against
                    // the consequences of doing floating point math so we can let those happen silently.
                    try
                    {
                        // Converts the entered value to the source's declared type using the
                        // current culture. For example, with a comma decimal separator the string
                        // "1,5" converts to the double 1.5 for a double property.
                        newValue = Convert.ChangeType(e.NewValue, propertyContent.Source.Type, CultureInfo.CurrentCulture);
                    }
                    catch (FormatException)
                    {      // ignore (will be handled by ValidateAndThrow)
                    }
                    catch (InvalidCastException)
                    {   // ignore (will be handled by ValidateAndThrow)
                    }
                    catch (OverflowException)
                    {   // ignore (will be handled by ValidateAndThrow)
                    }

                    // Validation runs even when conversion failed, so a value that cannot be
                    // converted reaches ValidateAndThrow as it was entered and its exception comes
                    // from there. Source.Value is assigned only if validation does not throw.
                    propertyContent.Source.ValidateAndThrow(newValue);
                    propertyContent.Source.Value = newValue;
                }
            }

            public override string ToString()
            {
                object val = this.Value;

                if (val != null)
                    return val.ToString();
                else
                    return string.Empty;
            }

            internal IBindableProperty Source
            {
                get
                {
                    return _property;
                }
                private set
                {
                    if (_property != value)
                    {
                        // Unsubscribes from the previous source before switching, so a replaced
                        // property no longer pushes values into this object.
                        if (_property != null)
                            _property.ValueChanged -= Source_ValueChanged;

                        _property = value;

                        if (_property != null)
                        {
                            // Suppresses OnValueChanged while Value is seeded from the source, so
                            // the initial copy is not converted, validated and written back to the
                            // property it came from.
                            _skipValidateAndSet = true;
                            Value = _property.Value;
                            _skipValidateAndSet = false;
                            // Minimum, Maximum and Choices are copied once when the source is
                            // assigned. Later changes to them on the property are not picked up,
                            // because only ValueChanged is subscribed.
                            Minimum = _property.Minimum;
                            Maximum = _property.Maximum;
                            Choices = _property.Choices;

                            _property.ValueChanged += Source_ValueChanged;
                        }
                    }
                }
            }

            private void Source_ValueChanged(object sender, EventArgs e)
            {
                // The property changed values and wants us to sync up
                _skipValidateAndSet = true;
                this.Value = Source.Value;
                _skipValidateAndSet = false;
            }

            public static DependencyProperty MinimumProperty = DependencyProperty.Register(
                "Minimum",
                typeof(object),
                typeof(PropertyContentSource),
                new PropertyMetadata(null));
            public static DependencyProperty MaximumProperty = DependencyProperty.Register(
                "Maximum",
                typeof(object),
                typeof(PropertyContentSource),
                new PropertyMetadata(null));
            public static DependencyProperty ChoicesProperty = DependencyProperty.Register(
                "Choices",
                typeof(IEnumerable),
                typeof(PropertyContentSource),
                new PropertyMetadata(null));


            /// <summary>
            /// Gets or sets the minimum value of a property that has a defined range.
            /// </summary>
            public object Minimum
            {
                get { return GetValue(MinimumProperty); }
                set { SetValue(MinimumProperty, value); }
            }
           
            /// <summary>
            /// Gets or sets the maximum value of a property that has a defined range.
            /// </summary>
            public object Maximum
            {
                get { return GetValue(MaximumProperty); }
                set { SetValue(MaximumProperty, value); }
            }

            /// <summary>
            /// Gets or sets a collection of choies for value selection.
            /// </summary>
            public IEnumerable Choices
            {
                get { return (IEnumerable)GetValue(ChoicesProperty); }
                set { SetValue(ChoicesProperty, value); }
            }


        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyStack"/> class.
        /// </summary>
        public PropertyStack()
        {
            this.DefaultStyleKey = (typeof(PropertyStack));

            // There is simply no reason a property stack should not be initialized with a
            // list of properties.
            this.Properties = new PropertyRowCollection(this);
            // The width cache is created here so that MeasureOverride and MaxDesiredCellWidths can
            // use it without null checks.
            _calculatedCellWidths = new List<double>();
        }

        /// <summary>
        /// Gets or sets the properties to be displayed in the <see cref="PropertyStack"/> control. This is
        /// a dependency property.
        /// </summary>
        public PropertyRowCollection Properties
        {
            get { return GetValue(PropertiesProperty) as PropertyRowCollection; }
            set { SetValue(PropertiesProperty, value); }
        }

        public static void OnPropertiesPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            PropertyStack stack = sender as PropertyStack;
            if (stack != null)
                stack.OnPropertiesPropertyChanged(args);
        }

        /// <summary>
        /// Invoked when the <see cref="PropertyStack.Properties"/> property changes.
        /// </summary>
        public void OnPropertiesPropertyChanged(DependencyPropertyChangedEventArgs args)
        {
            PropertyRowCollection oldProperties = args.OldValue as PropertyRowCollection;
            PropertyRowCollection newProperties = args.NewValue as PropertyRowCollection;

            if (oldProperties != null)
            {
                // eek! gotta clean up
                oldProperties.Clear();
                oldProperties.CollectionChanged -= Properties_CollectionChanged;
            }

            if (newProperties != null)
            {
                // The stack does not have to be created in any particular order. Thus it
                // is possible that the Proeprties array is set before ApplyTemplate is
                // invoked. We just call AddChildren, which checks _outerContainer for null,
                // and also will get called from ApplyTemplate.

                AddChildren(newProperties);

                newProperties.CollectionChanged += new NotifyCollectionChangedEventHandler(Properties_CollectionChanged);
            }
        }

        private void AddChildren(PropertyRowCollection newChildren)
        {
            // Before OnApplyTemplate there is no container. The rows are added later by the
            // AddChildren call in OnApplyTemplate.
            if (_outerContainer != null)
            {
                // Copy in all of the content
                foreach (PropertyRow element in newChildren)
                    _outerContainer.Children.Add(element);
            }
        }

        private void ClearChildren()
        {
            if (_outerContainer != null)
                _outerContainer.Children.Clear();
        }

        private void Properties_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // We could have some Properties present, but not be completely initialized, so
            // we don't update this time (ApplyTemplate later will)
            if (_outerContainer == null)
                return;

            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    // Only the first item of a multi-item change is applied. The panel's child
                    // order is kept equal to the Properties order, so notification indices map
                    // straight to Children indices.
                    _outerContainer.Children.Insert(e.NewStartingIndex, (PropertyRow)e.NewItems[0]);
                    break;

                case NotifyCollectionChangedAction.Remove:
                    _outerContainer.Children.RemoveAt(e.OldStartingIndex);
                    break;

                case NotifyCollectionChangedAction.Replace:
                    _outerContainer.Children[e.NewStartingIndex] = (PropertyRow)e.NewItems[0];
                    break;

                case NotifyCollectionChangedAction.Reset:
                    _outerContainer.Children.Clear();
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// When overridden in a derived class, is invoked whenever application code or internal
        /// processes (such as a rebuilding layout pass) call
        /// <see cref="M:System.Windows.Controls.Control.ApplyTemplate"/>. In simplest terms,
        /// this means the method is called just before a UI element displays in an
        /// application. For more information, see Remarks.
        /// </summary>
        public override void OnApplyTemplate()
        {
            // Children are removed from any previous template's panel before the new one is taken,
            // so a row is never a child of two panels.
            ClearChildren();

            _outerContainer = GetTemplateChild("OuterContainer") as Panel;
            AddChildren(Properties);
        }

        /// <summary>
        /// Gets or sets the property source. This is a dependency property.
        /// </summary>
        public object PropertySource
        {
            get { return GetValue(PropertySourceProperty); }
            set { SetValue(PropertySourceProperty, value); }
        }

        private static void OnPropertySourceChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            PropertyStack stack = sender as PropertyStack;
            if (stack != null)
                stack.OnPropertySourceChanged(args);
        }
        
        private void OnPropertySourceChanged(DependencyPropertyChangedEventArgs args)
        {
            if (args.OldValue != null)
            {
                INotifyCollectionChanged changedSource = args.OldValue as INotifyCollectionChanged;
                if (changedSource != null)
                {
                    // Unsubscription mirrors the subscription done for any
                    // INotifyCollectionChanged IEnumerable, whatever its element type.
                    if (changedSource is IEnumerable)
                        changedSource.CollectionChanged -= PropertySource_CollectionChanged;
                }

                // Clear old stuff
                Properties.Clear();
            }

            if (args.NewValue != null)
            {
                INotifyCollectionChanged changedSource = null;
                // Create the new stuff
                if (args.NewValue is IEnumerable)
                {
                    IEnumerable collection = args.NewValue as IEnumerable;

                    foreach (object obj in collection)
                    {
                        Properties.Add(CreatePropertyRowForSource(obj));
                    }

                    changedSource = collection as INotifyCollectionChanged;
                }
                // Slightly more obscure case where we've bound to something with
                // the VisiblePropertiesAttribute.  Extract the visible properties
                // and turn them into IBindableProperties
                else if (args.NewValue.GetType().GetCustomAttributes(typeof(VisiblePropertiesAttribute), true).Length != 0)
                {
                    ObjectPropertyCollection coll = new ObjectPropertyCollection(args.NewValue);
                    foreach (IBindableProperty property in coll)
                    {
                        Properties.Add(new BindablePropertyRow(property));
                    }
                }
                else
                    throw new ArgumentException("The value of PropertyStack.PropertySource must either be an IEnumerable or have the [VisibleProperties] attribute");
                
                if(changedSource != null)
                    changedSource.CollectionChanged += new NotifyCollectionChangedEventHandler(PropertySource_CollectionChanged);
            }

            // The event fires only after Properties has been rebuilt and the collection
            // subscription is in place.
            OnPropertySourceChanged(args.OldValue, args.NewValue);
        }

        /// <summary>
        /// Occurs when the property source changed.
        /// </summary>
        public event EventHandler<PropertySourceChangedEventArgs> PropertySourceChanged;

        /// <summary>
        /// Invoked when the <see cref="PropertyStack.PropertySourceChanged"/> event occurs.
        /// </summary>
        protected virtual void OnPropertySourceChanged(object oldSource, object newSource)
        {
            if (PropertySourceChanged != null)
                PropertySourceChanged(this, new PropertySourceChangedEventArgs(oldSource, newSource));
        }

        /// <summary>
        /// Gets or sets the <see cref="NationalInstruments.Config.Controls.IDataTemplateSelector"/> for row templates selection.
        /// </summary>
        public IDataTemplateSelector RowTemplateSelector
        {
            get { return GetValue(RowTemplateSelectorProperty) as IDataTemplateSelector; }
            set { SetValue(RowTemplateSelectorProperty, value); }
        }

        /// <summary>
        /// Gets or sets the width of property caption. This is a dependency property.
        /// </summary>
        public double CaptionWidth
        {
            get { return (double)GetValue(CaptionWidthProperty); }
            set { SetValue(CaptionWidthProperty, value); }
        }

        /// <summary>
        /// Gets or sets the minimum value width of the property. This is a dependency property.
        /// </summary>
        public double MinValueWidth
        {
            get { return (double)GetValue(MinValueWidthProperty); }
            set { SetValue(MinValueWidthProperty, value); }
        }

        /// <summary>
        /// Gets or sets the default string template of the property. This is a dependency property.
        /// </summary>
        public DataTemplate DefaultStringTemplate
        {
            get { return GetValue(DefaultStringTemplateProperty) as DataTemplate; }
            set { SetValue(DefaultStringTemplateProperty, value); }
        }

        /// <summary>
        /// Gets or sets the default boolean template of the property. This is a dependency property.
        /// </summary>
        public DataTemplate DefaultBooleanTemplate
        {
            get { return GetValue(DefaultBooleanTemplateProperty) as DataTemplate; }
            set { SetValue(DefaultBooleanTemplateProperty, value); }
        }

        /// <summary>
        /// Gets or sets the default double template of the property. This is a dependency property.
        /// </summary>
        public DataTemplate DefaultDoubleTemplate
        {
            get { return GetValue(DefaultDoubleTemplateProperty) as DataTemplate; }
            set { SetValue(DefaultDoubleTemplateProperty, value); }
        }

        /// <summary>
        /// Gets or sets the default int32 template of the property. This is a dependency property.
        /// </summary>
        public DataTemplate DefaultInt32Template
        {
            get { return GetValue(DefaultInt32TemplateProperty) as DataTemplate; }
            set { SetValue(DefaultInt32TemplateProperty, value); }
        }

        /// <summary>
        /// Gets or sets the default uint32 template of the property. This is a dependency property.
        /// </summary>
        public DataTemplate DefaultUInt32Template
        {
            get { return GetValue(DefaultUInt32TemplateProperty) as DataTemplate; }
            set { SetValue(DefaultUInt32TemplateProperty, value); }
        }

        /// <summary>
        /// Gets or sets the default double range template of the property. This is a dependency property.
        /// </summary>
        public DataTemplate DefaultDoubleRangeTemplate
        {
            get { return GetValue(DefaultDoubleRangeTemplateProperty) as DataTemplate; }
            set { SetValue(DefaultDoubleRangeTemplateProperty, value); }
        }

        /// <summary>
        /// Gets or sets the default int32 range template of the property. This is a dependency property.
        /// </summary>
        public DataTemplate DefaultInt32RangeTemplate
        {
            get { return GetValue(DefaultInt32RangeTemplateProperty) as DataTemplate; }
            set { SetValue(DefaultInt32RangeTemplateProperty, value); }
        }

        /// <summary>
        /// Gets or sets the default uint32 range template of the property. This is a dependency property.
        /// </summary>
        public DataTemplate DefaultUInt32RangeTemplate
        {
            get { return GetValue(DefaultUInt32RangeTemplateProperty) as DataTemplate; }
            set { SetValue(DefaultUInt32RangeTemplateProperty, value); }
        }

        /// <summary>
        /// Gets or sets the default choice template of the property. This is a dependency property.
        /// </summary>
        public DataTemplate DefaultChoiceTemplate
        {
            get { return GetValue(DefaultChoiceTemplateProperty) as DataTemplate; }
            set { SetValue(DefaultChoiceTemplateProperty, value); }
        }

        /// <summary>
        /// Gets or sets the default readonly boolean template of the property. This is a dependency property.
        /// </summary>
        public DataTemplate DefaultReadonlyBooleanTemplate
        {
            get { return GetValue(DefaultReadonlyBooleanTemplateProperty) as DataTemplate; }
            set { SetValue(DefaultReadonlyBooleanTemplateProperty, value); }
        }

        /// <summary>
        /// Gets or sets the default readonly template of the property. This is a dependency property.
        /// </summary>
        public DataTemplate DefaultReadonlyTemplate
        {
            get { return GetValue(DefaultReadonlyTemplateProperty) as DataTemplate; }
            set { SetValue(DefaultReadonlyTemplateProperty, value); }
        }

        /// <summary>
        /// Gets or sets whether the property is writable or not. This is a dependency property.
        /// </summary>
        public bool IsWritable
        {
            get { return (bool)GetValue(IsWritableProperty); }
            set { SetValue(IsWritableProperty, value); }
        }

        private static void OnIsWritablePropertyChanged(
            object sender,
            DependencyPropertyChangedEventArgs args)
        {
            PropertyStack propertyStackControl = sender as PropertyStack;
            if (propertyStackControl != null)
                propertyStackControl.OnIsWritableChanged();
        }

        /// <summary>
        /// Occurs when the user hovers over a property.
        /// </summary>
        public event EventHandler<PropertyHoverEventArgs> MouseEnterProperty;

        /// <summary>
        /// Invoked when the <see cref="PropertyStack.MouseEnterProperty"/> event occurs.
        /// </summary>
        protected virtual void OnMouseEnterProperty(string propertyName)
        {
            if (MouseEnterProperty != null)
            {
                PropertyHoverEventArgs args = new PropertyHoverEventArgs(propertyName);
                MouseEnterProperty(this, args);
            }
        }

        internal void RaiseMouseEnterPropertyEvent(string propertyName)
        {
            this.OnMouseEnterProperty(propertyName);
        }

        /// <summary>
        /// Occurs when the value of the <see cref="PropertyStack.IsWritable"/> property changes.
        /// </summary>
        public event EventHandler IsWritableChanged;


        /// <summary>
        /// Invoked when the <see cref="PropertyStack.IsWritableChanged"/> event occurs.
        /// </summary>
        protected virtual void OnIsWritableChanged()
        {
            if (IsWritableChanged != null)
                IsWritableChanged(this, new EventArgs());
        }

        private void PropertySource_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    // Uses only the first added item, inserted at the source's index. This keeps
                    // row positions equal to source positions only while every source item has a
                    // row.
                    PropertyRow newRow = CreatePropertyRowForSource(e.NewItems[0]);

                    if(newRow != null)
                        Properties.Insert(e.NewStartingIndex, newRow);
                    break;

                case NotifyCollectionChangedAction.Remove:
                    // Removal goes by identity rather than index: the row is matched by its bound
                    // property or DataContext.
                    RemoveRowForSource(e.OldItems[0]);
                    break;

                case NotifyCollectionChangedAction.Replace:
                    UpdatePropertyContent(e.NewStartingIndex, e.OldItems[0], e.NewItems[0]);
                    break;

                case NotifyCollectionChangedAction.Reset:
                    (Properties as ICollection<PropertyRow>).Clear();
                    break;
            }
        }

        private PropertyRow CreatePropertyRowForSource(object sourceObject)
        {
            if (sourceObject is IBindableProperty)
                return new BindablePropertyRow(sourceObject as IBindableProperty);

            PropertyRow result = null;
            // If no template is selected, or the template root is not a PropertyRow, a
            // non-displayed placeholder row is returned in its place. The result is therefore
            // never null.
            DataTemplate template = RowTemplateSelector.SelectTemplate(sourceObject, this);

            if (template != null)
                result = template.LoadContent() as PropertyRow;

            if (result != null)
                result.DataContext = sourceObject;
            else
            {
                // If template is not valid, create a place holder for user to see
                result = new PropertyRow
                {
                    PropertyID = Guid.Empty.ToString(),
                    IsWritable = false,
                    Caption = "[Invalid Row Template]",
                    ValueType = PropertyValueType.String,
                    IsPresent = false
                    // ShouldDisplay is not set to true; we don't want to display the
                    // placeholder element in design mode
                };
            }

            return result;
        }

        private void RemoveRowForSource(object sourceObject)
        {
            if (sourceObject == null)
                return;

            foreach (PropertyRow row in Properties)
            {
                BindablePropertyRow bindableRow = row as BindablePropertyRow;
                // A bindable row is matched by its IBindableProperty. A template-built row is
                // matched by the DataContext it was given in CreatePropertyRowForSource. Only the
                // first match is removed.
                if ((bindableRow != null && bindableRow.BindableProperty == sourceObject) ||
                    (row.DataContext == sourceObject))
                {
                    ((ICollection<PropertyRow>)Properties).Remove(row);
                    break;
                }
            }
        }

        private void UpdatePropertyContent(int index, object oldProperty, object newProperty)
        {
            // New and old properties must not be null
            if (oldProperty == null || newProperty == null)
                return;

            if (oldProperty is IBindableProperty && newProperty is IBindableProperty)
            {
                // A bindable row is rebound in place, keeping the same visual element. Legacy
                // model items are handled differently: their row is rebuilt from its template.
                BindablePropertyRow row = Properties[index] as BindablePropertyRow;
                if (row != null && row.BindableProperty == oldProperty)
                    row.BindableProperty = newProperty as IBindableProperty;
            }
            // The following case is here to handle legacy API data model.
            else if ((oldProperty is IPropertyModel && newProperty is IPropertyModel) ||
                (oldProperty is ConfigDataModel.IPropertyModel && newProperty is ConfigDataModel.IPropertyModel))
                Properties[index] = CreatePropertyRowForSource(newProperty);
            else
                throw new InvalidOperationException("Invalid property content change");
        }

        private T FindResource<T>(string propertyName) where T : class
        {
            if (string.IsNullOrEmpty(propertyName))
                return null; // don't look for empty or null resource strings

            T resource = null;
            // Walks up the visual tree from this control and stops at the first ancestor whose
            // resources contain the key as type T. If none has it, the application resources are
            // checked as a last resort.
            for (FrameworkElement currentControl = this; currentControl != null && resource == null;
                 resource = currentControl.Resources[propertyName] as T, currentControl = VisualTreeHelper.GetParent(currentControl) as FrameworkElement) ;
            if (resource == null)
                resource = Application.Current.Resources[propertyName] as T;

            return resource;
        }

        /// <summary>
        /// When overridden in a derived class, measures the size in layout required for child elements and
        /// determines a size for the <see cref="T:System.Windows.FrameworkElement"/>-derived class.
        /// </summary>
        protected override Size MeasureOverride(Size availableSize)
        {
            _inMeasurePhase = true;
            // Cached column widths are dropped at the start of each measure pass, so
            // MaxDesiredCellWidths recomputes them from the rows measured in this pass.
            _calculatedCellWidths.Clear();
            return base.MeasureOverride(availableSize);
        }

        /// <summary>
        /// When overridden in a derived class, positions child elements and determines a size for a <see cref="T:System.Windows.FrameworkElement"/>
        /// derived class.
        /// </summary>
        protected override Size ArrangeOverride(Size finalSize)
        {
            // Leaving the measure phase re-enables sibling invalidation in
            // InvalidateSiblingRowsIfNeeded.
            _inMeasurePhase = false;
            return base.ArrangeOverride(finalSize);
        }

        private void MeasureRow(PropertyRow row)
        {
            // Merges this row's desired widths into the shared per-column maxima, growing the list
            // when this row has more cells. For example, rows with [100, 200] and [120, 150, 80]
            // give [120, 200, 80].
            List<double> largestDesiredWidths = row.MeasureCells();

            for (int i = 0; i < largestDesiredWidths.Count; i++)
            {
                double desiredWidth = largestDesiredWidths[i];

                if (i < _calculatedCellWidths.Count)
                    _calculatedCellWidths[i] = Math.Max(_calculatedCellWidths[i], desiredWidth);
                else
                    _calculatedCellWidths.Add(desiredWidth);
            }
        }

        /// <summary>
        /// An array of the widths each cell wishes it was when in its own row.
        /// </summary>
        internal List<double> MaxDesiredCellWidths
        {
            get
            {
                // Only do this calculation if we haven't already completed it
                if (_calculatedCellWidths.Count == 0)
                {
                    foreach (PropertyRow row in Properties)
                        if (row.Visibility == Visibility.Visible)
                            MeasureRow(row);

                    // Non data-bound properties (IPropertyModels) may have single-cell rows to provide
                    // headings and otherwise break up property data.  These should take up block widths
                    // equal to those used for the entire stack, so we make the value cell wider if
                    // the property model is the only "cell" in the stack.
                    if (_calculatedCellWidths.Count == 1)
                        _calculatedCellWidths[0] = Math.Max(MinValueWidth, _calculatedCellWidths[0]);
                }

                return _calculatedCellWidths;
            }
        }

        /*
         * Because we positon controls individually, we need our stack to re-calculate its column-widths
         * based on new control data.  This method is just a helper method to help us invalidate everything
         * but the requesting row.  Because it will be measured later in the measure phase we don't want
         * to invalidate it and cause an infinite measure loop.
         */
        internal void InvalidateSiblingRowsIfNeeded(PropertyRow requestingRow)
        {
            // invalidate, but don't kick off a re-measure pass
            _calculatedCellWidths.Clear();

            // During a measure pass the sibling rows are measured anyway, so invalidating them
            // here would only queue redundant layout work.
            if (!_inMeasurePhase)
            {
                foreach (PropertyRow row in Properties)
                {
                    // The requesting row is skipped to avoid invalidating the row that is
                    // currently being measured.
                    if (row != requestingRow)
                        row.InvalidateRowMeasure();
                }
            }
        }
    }

    /// <summary>
    /// Provides data for the <see cref="PropertyStack.PropertySourceChanged"/> event.
    /// </summary>
    public class PropertySourceChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PropertySourceChangedEventArgs"/> class.
        /// </summary>
        public PropertySourceChangedEventArgs(object oldSource, object newSource)
        {
            OldSource = oldSource;
            NewSource = newSource;
        }

        /// <summary>
        /// Gets the previous property source.
        /// </summary>
        public object OldSource { get; private set; }

        /// <summary>
        /// Gets the current property source.
        /// </summary>
        public object NewSource { get; private set; }
    }

    /// <summary>
    /// Provides data for the <see cref="PropertyStack.MouseEnterProperty"/> event.
    /// </summary>
    public class PropertyHoverEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyHoverEventArgs"/> class.
        /// </summary>
        public PropertyHoverEventArgs(string propertyName)
        {
            PropertyName = propertyName;
        }

        /// <summary>
        /// Gets the name of the property that the mouse entered.
        /// </summary>
        public string PropertyName { get; private set; }
    }
}
