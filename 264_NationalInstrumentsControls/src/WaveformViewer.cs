/*
 * Shows a waveform value that is held as an untyped object. When WaveformData changes to a value
 * of a new runtime type, a WaveformAdapter is created for it, made the DataContext of the
 * template's waveform grid, and bound two-way to WaveformData so that edits made through the
 * adapter reach the property. OnApplyTemplate collects the template parts and moves the adapter's
 * DataContext from the old grid to the new one. Each property change raises WaveformDataChanged
 * with the change source read from a scoped variable, and keyboard focus on the control itself is
 * passed into the grid.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Represents a control for viewing a <see cref="Waveform{T}"/>.
    /// </summary>
    [TemplatePart(Name = "PART_Samples", Type = typeof(ArrayViewer))]
    [TemplatePart(Name = "PART_TNaught", Type = typeof(TimeStampTextBoxPrecisionDateTime))]
    [TemplatePart(Name = "PART_TDelta", Type = typeof(NumericTextBoxDouble))]
    [TemplatePart(Name = "PART_WaveformGrid", Type = typeof(FrameworkElement))]
    public class WaveformViewer : Control
    {
        /// <summary>
        /// Identifies the <see cref="IsReadOnly"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.Register(
            "IsReadOnly",
            typeof(bool),
            typeof(WaveformViewer),
            new PropertyMetadata(false));

        /// <summary>
        /// Identifies the <see cref="WaveformData"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty WaveformDataProperty = DependencyProperty.Register(
            "WaveformData",
            typeof(object),
            typeof(WaveformViewer),
            new PropertyMetadata(null, WaveformDataChangedShim));

        /// <summary>
        /// Identifies the <see cref="ArrayElementTemplate"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ArrayElementTemplateProperty = DependencyProperty.Register(
            "ArrayElementTemplate",
            typeof(DataTemplate),
            typeof(WaveformViewer),
            new PropertyMetadata(null));

        /// <summary>
        /// Backing delegate for WaveformDataChanged; it is read into a local with
        /// Interlocked.CompareExchange when the event is raised.
        /// </summary>
        EventHandler<ValueChangedEventArgs<object>> _waveformDataChanged;

        /// <summary>
        /// Template part fields are assigned in OnApplyTemplate and stay null until the template is
        /// applied, or when a part is missing or has another type.
        /// </summary>
        ArrayViewer _privateBackingFieldForProperty_Samples;

        TimeStampTextBoxPrecisionDateTime _privateBackingFieldForProperty_TNaught;

        NumericTextBoxDouble _privateBackingFieldForProperty_TDelta;

        FrameworkElement _privateBackingFieldForProperty_WaveformGrid;

        /// <summary>
        /// Passed to each new adapter, and its Value is copied into the event arguments so handlers
        /// receive the source of the change.
        /// </summary>
        private readonly ScopedVariable<PropertyChangeSource> _waveformDataChangedSource = new ScopedVariable<PropertyChangeSource>("SelectedResourceChangeSource");
        /// <summary>
        /// Kept while successive values share a runtime type, and left in place when WaveformData
        /// becomes null.
        /// </summary>
        WaveformAdapter _adapter;

        /// <summary>
        /// Occurs when the waveform data has changed.
        /// </summary>
        public event EventHandler<ValueChangedEventArgs<object>> WaveformDataChanged
        {
            add { _waveformDataChanged += value; }
            remove { _waveformDataChanged -= value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WaveformViewer"/> class.
        /// </summary>
        public WaveformViewer()
        {
        }

        static WaveformViewer()
        {
            // Makes the theme style keyed on WaveformViewer supply the template that provides the
            // PART_ elements.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(WaveformViewer), new FrameworkPropertyMetadata(typeof(WaveformViewer)));
        }
        
        private ArrayViewer Samples
        {
            get { return _privateBackingFieldForProperty_Samples; }
        }
        
        private TimeStampTextBoxPrecisionDateTime TNaught
        {
            get { return _privateBackingFieldForProperty_TNaught; }
        }
        
        private NumericTextBoxDouble TDelta
        {
            get { return _privateBackingFieldForProperty_TDelta; }
        }
        
        private FrameworkElement WaveformGrid
        {
            get { return _privateBackingFieldForProperty_WaveformGrid; }
        }

        /// <inheritdoc />
        protected override void OnGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnGotKeyboardFocus(e);

            // Only when the control itself, not a child, holds focus and is a tab stop is focus
            // moved on into the grid.
            if (IsFocused && IsTabStop)
                HierarchyTabBehaviorHelper.NavigateToNextElementWhenGotFocus<WaveformViewer>(e, this, WaveformGrid);
        }

        void OnWaveformDataChanged(object oldValue, object newValue)
        {
            if (newValue != null)
            {
                // A new adapter is built only on a type change: replacing one Waveform<double>
                // with another keeps the current adapter, whose two-way binding already follows
                // the property, while switching to a Waveform<int> creates a new one.
                if (oldValue == null || oldValue.GetType() != newValue.GetType())
                {
                    _adapter = WaveformAdapter.CreateAdapter(newValue, _waveformDataChangedSource);

                    if (_adapter != null)
                    {
                        // Before the template is applied the grid is null; InitializeWaveformGrid
                        // then assigns _adapter once the part exists.
                        if (WaveformGrid != null)
                            WaveformGrid.DataContext = _adapter;
                        // Two-way, so the adapter's WaveformProperty follows WaveformData and
                        // values the adapter sets are written back to WaveformData.
                        var waveformBinding = Create.Binding(this, WaveformDataProperty, mode: BindingMode.TwoWay);
                        BindingOperations.SetBinding(_adapter, WaveformAdapter.WaveformProperty, waveformBinding);
                    }
                }
            }

            // Raised for every change, including changes to null and same-type replacements, after
            // any new adapter is wired up.
            OnWaveformDataChanged(new ValueChangedEventArgs<object>(oldValue, newValue, _waveformDataChangedSource.Value));
        }

        static void WaveformDataChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The cast holds because the callback is registered only in WaveformDataProperty's
            // metadata on this type.
            var waveformViewer = (WaveformViewer)d;
            waveformViewer.OnWaveformDataChanged(e.OldValue, e.NewValue);
        }

        /// <summary>
        /// Invoked whenever application code or internal processes (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate"/>. In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            _privateBackingFieldForProperty_Samples = GetTemplateChild("PART_Samples") as ArrayViewer;
            _privateBackingFieldForProperty_TNaught = GetTemplateChild("PART_TNaught") as TimeStampTextBoxPrecisionDateTime;
            _privateBackingFieldForProperty_TDelta = GetTemplateChild("PART_TDelta") as NumericTextBoxDouble;
            // The previous grid is captured before the field is overwritten so that
            // InitializeWaveformGrid can clear its DataContext.
            var oldWaveformGrid = WaveformGrid;
            _privateBackingFieldForProperty_WaveformGrid = GetTemplateChild("PART_WaveformGrid") as FrameworkElement;
            InitializeWaveformGrid(oldWaveformGrid, WaveformGrid);
        }
        
        private void InitializeWaveformGrid(FrameworkElement oldWaveformGrid, FrameworkElement newWaveformGrid)
        {
            // Clearing the DataContext stops a grid from an earlier template from staying attached
            // to the adapter.
            oldWaveformGrid.IfNotNull
            (
                panel => panel.ClearValue(DataContextProperty)
            );

            newWaveformGrid.IfNotNull
            (
                panel =>
                {
                    panel.DataContext = _adapter;
                    // Tab navigation is set from IsTabStop as it stands when the template is
                    // applied.
                    HierarchyTabBehaviorHelper.SetTabNavigation(this, panel, IsTabStop);
                }
            );
        }

        /// <summary>
        /// Gets or sets a value indicating if the control is read only.
        /// </summary>
        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }
        
        /// <summary>
        /// Gets or sets the current <see cref="Waveform{T}"/> value of the waveform viewer.
        /// </summary>
        public object WaveformData
        {
            get { return GetValue(WaveformDataProperty); }
            set { SetValue(WaveformDataProperty, value); }
        }
        
        /// <summary>
        /// Gets or sets the template used to display elements in the Waveform Viewer.
        /// </summary>
        public DataTemplate ArrayElementTemplate
        {
            get { return (DataTemplate)GetValue(ArrayElementTemplateProperty); }
            set { SetValue(ArrayElementTemplateProperty, value); }
        }
        
        /// <summary>
        /// Raises the <see cref="WaveformDataChanged"/> event.
        /// </summary>
        protected virtual void OnWaveformDataChanged(ValueChangedEventArgs<object> e)
        {
            // Null arguments throw here, before any handler runs.
            e.GuardParam("e").NotNull();
            // Comparing with null and replacing with null leaves the field unchanged but reads it
            // atomically, so an unsubscribe on another thread between the check and the call
            // cannot cause a null invocation.
            var __handler = Interlocked.CompareExchange(ref _waveformDataChanged, null, null);
            if (__handler != null)
            {
                __handler(this, e);
            }
        }
    }
}
