using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Represents an view model containing attached dependency properties for use with the <see cref="VehicleNumericControl" />.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public sealed class VehicleNumericViewModel : DependencyObject
    {
        #region Members

        /// <summary>
        /// Identifies the <see cref="Source" /> attached property.
        /// </summary>
        public static readonly DependencyProperty SourceProperty = DependencyProperty.RegisterAttached(
            "Source",
            typeof(VehicleNumericControl),
            typeof(VehicleNumericViewModel),
            new PropertyMetadata(null, new PropertyChangedCallback(SourceChanged)));

        /// <summary>
        /// Identifies the <see cref="Scale" /> dependency property key.
        /// </summary>
        static readonly DependencyPropertyKey ScalePropertyKey = DependencyProperty.RegisterReadOnly(
            nameof(Scale),
            typeof(INumericScale),
            typeof(VehicleNumericViewModel),
            new PropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="Scale" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty ScaleProperty = ScalePropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the <see cref="WarningArcRelativeOffset" /> dependency property key.
        /// </summary>
        static readonly DependencyPropertyKey WarningArcRelativeOffsetPropertyKey = DependencyProperty.RegisterReadOnly(
            nameof(WarningArcRelativeOffset),
            typeof(double),
            typeof(VehicleNumericViewModel),
            new PropertyMetadata(0d));

        /// <summary>
        /// Identifies the <see cref="WarningArcRelativeOffset" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty WarningArcRelativeOffsetProperty = WarningArcRelativeOffsetPropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the <see cref="WarningArcRelativeLength" /> dependency property key.
        /// </summary>
        static readonly DependencyPropertyKey WarningArcRelativeLengthPropertyKey = DependencyProperty.RegisterReadOnly(
            nameof(WarningArcRelativeLength),
            typeof(double),
            typeof(VehicleNumericViewModel),
            new PropertyMetadata(0d));

        /// <summary>
        /// Identifies the <see cref="WarningArcRelativeLength" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty WarningArcRelativeLengthProperty = WarningArcRelativeLengthPropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the <see cref="MaximumValue" /> dependency property.
        /// </summary>
        static readonly DependencyProperty MaximumValueProperty = DependencyProperty.Register(
            nameof(MaximumValue),
            typeof(double),
            typeof(VehicleNumericViewModel),
            new PropertyMetadata(0d, OnWarningArcPropertyChanged));

        /// <summary>
        /// Identifies the <see cref="WarningArcThreshold" /> dependency property.
        /// </summary>
        static readonly DependencyProperty WarningArcThresholdProperty = DependencyProperty.Register(
            nameof(WarningArcThreshold),
            typeof(double),
            typeof(VehicleNumericViewModel),
            new PropertyMetadata(0d, OnWarningArcPropertyChanged));

        /// <summary>
        /// Weak, so the view model does not keep its control alive; Owner returns null once the
        /// control has been collected.
        /// </summary>
        readonly WeakReference _owner;

        #endregion Members

        #region Constructor

        VehicleNumericViewModel(VehicleNumericControl owner)
        {
            _owner = new WeakReference(owner);
            // Maximum and threshold follow the owner through bindings, and their change callbacks
            // recompute the warning arc.
            this.SetBinding(MaximumValueProperty, Create.Binding(owner, VehicleNumericControl.MaximumValueProperty, null, null, BindingMode.Default));
            this.SetBinding(WarningArcThresholdProperty, Create.Binding(owner, nameof(Speedometer.WarningArcThreshold), null, null, BindingMode.Default));

            // Speedometer owners get a primary scale with a dependent scale; any other owner gets
            // a plain NumericScale.
            var s = CreateScale(owner);
            // These settings apply on top of what CreateScale returns, so they replace the major
            // and minor divisions of either kind of scale.
            s.BaselineStrokeThickness = 1.25;
            s.MajorDivisions = new RangeLabeledDivisions()
            {
                LabelPresenter = new GeneralValueFormatter("0.######", "0.00E0"),
                TickSize = new Size(2, 11)
            };
            s.MinorDivisions = new RangeDivisions()
            {
                TickSize = new Size(1, 8),
            };

            // The baseline follows the control's foreground colour.
            s.SetBinding(NumericScale.BaselineStrokeProperty, Create.Binding(owner, VehicleNumericControl.ForegroundProperty, null, null, BindingMode.Default));
            Scale = s;

            // Computes the arc once at construction, because the bindings above may already hold
            // values.
            UpdateWarningArc();
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// Returns the value of the <see cref="Source" /> property from the given dependency object.
        /// </summary>
        /// <param name="element">The dependency object.</param>
        /// <returns>A <see cref="VehicleNumericControl" />.</returns>
        public static VehicleNumericControl GetSource(DependencyObject element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            return (VehicleNumericControl)element.GetValue(SourceProperty);
        }

        /// <summary>Sets the value of the <see cref="Source" /> property for the given dependency object.</summary>
        /// <param name="element">
        /// The object on which to set the <see cref="Source" /> property value.
        /// </param>
        /// <param name="value">
        /// The value to which to set the <see cref="Source" /> property on the given element.
        /// </param>
        public static void SetSource(DependencyObject element, VehicleNumericControl value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            element.SetValue(SourceProperty, value);
        }

        /// <summary>
        /// Any non-null control assigned as Source gets a new view model as the element's data
        /// context, replacing the previous one.
        /// </summary>
        private static void SourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Create a view model when the parent is set.
            var dataContextProperty = GetDataContextProperty(d);
            // Elements that are neither FrameworkElement nor FrameworkContentElement have no data
            // context, so nothing is created for them.
            if (dataContextProperty is not null && e.NewValue is VehicleNumericControl owner)
            {
                var viewModel = new VehicleNumericViewModel(owner);
                d.SetValue(dataContextProperty, viewModel);
            }
        }

        #endregion Methods

        #region Properties

        /// <summary>
        /// Gets a <see cref="INumericScale" /> that maps the values of the control.
        /// </summary>
        /// <returns>The numeric scale of the vehicle numeric control.</returns>
        public INumericScale Scale
        {
            get => (INumericScale)GetValue(ScaleProperty);
            private set => SetValue(ScalePropertyKey, value);
        }

        /// <summary>
        /// Gets the offset of the warning arc, relative to <see cref="Scale" />.
        /// </summary>
        public double WarningArcRelativeOffset
        {
            get => (double)GetValue(WarningArcRelativeOffsetProperty);
            private set => SetValue(WarningArcRelativeOffsetPropertyKey, value);
        }

        /// <summary>
        /// Gets the length of the warning arc, relative to <see cref="Scale" />.
        /// </summary>
        public double WarningArcRelativeLength
        {
            get => (double)GetValue(WarningArcRelativeLengthProperty);
            private set => SetValue(WarningArcRelativeLengthPropertyKey, value);
        }

        /// <summary>
        /// Gets the maximum value of the control.
        /// </summary>
        double MaximumValue
        {
            get => (double)GetValue(MaximumValueProperty);
            set => SetValue(MaximumValueProperty, value);
        }

        /// <summary>
        /// Gets the position of the beginning of the warning arc along the <see cref="Scale" />.
        /// </summary>
        double WarningArcThreshold
        {
            get => (double)GetValue(WarningArcThresholdProperty);
            set => SetValue(WarningArcThresholdProperty, value);
        }

        /// <summary>
        /// Gets the view model's owner.
        /// </summary>
        public VehicleNumericControl? Owner => _owner.Target.AssertTypeOrNull<VehicleNumericControl>();

        #endregion Properties

        #region Private Methods

        /// <summary>
        /// The two WPF element families each define their own DataContext property.
        /// </summary>
        private static DependencyProperty? GetDataContextProperty(DependencyObject d)
        {
            if (d is FrameworkElement)
                return FrameworkElement.DataContextProperty;
            if (d is FrameworkContentElement)
                return FrameworkContentElement.DataContextProperty;
            return null;
        }

        private static NumericScale CreateScale(VehicleNumericControl parent)
        {
            var speedometer = parent as Speedometer;
            if (speedometer is null)
                return new NumericScale();

            // Tick and labels
            var formatter = new GeneralValueFormatter("F0");
            // Dependent labels are drawn at three quarters of the speedometer font size.
            formatter.SetBinding(GeneralValueFormatter.FontSizeProperty, Create.Binding(speedometer, Speedometer.FontSizeProperty, new DoubleToScaledDouble(0.75), null, BindingMode.Default));
            var labels = new RangeLabeledDivisions()
            {
                LabelPresenter = formatter,
                TickSize = new Size(1, 8),
            };

            // One binding drives both label and tick brushes, so the two always match.
            var internalScaleColorBinding = Create.Binding(speedometer, Speedometer.DependentScaleBrushProperty, null, null, BindingMode.Default);
            labels.SetBinding(ScaleLabeledDivisions.LabelBrushProperty, internalScaleColorBinding);
            labels.SetBinding(ScaleDivisions.TickBrushProperty, internalScaleColorBinding);

            // Scale
            var dependentScale = new DependentNumericScale()
            {
                BaselineStrokeThickness = 0,
                MajorDivisions = labels,
                MinorDivisions = null
            };

            // Binds by path, so the dependent scale's map follows whenever ScaleType or its Map
            // changes.
            dependentScale.SetBinding(DependentNumericScale.MapProperty, Create.Binding(speedometer, $"{nameof(Speedometer.ScaleType)}.Map", null, null, BindingMode.Default));
            dependentScale.SetBinding(DependentNumericScale.VisibilityProperty, Create.Binding(speedometer, Speedometer.DependentScaleVisibilityProperty, null, null, BindingMode.Default));

            return new PrimaryNumericScale()
            {
                DependentScale = dependentScale
            };
        }

        void UpdateWarningArc()
        {
            // The threshold is taken as a fraction of the maximum and clipped to the visible
            // range. For example, a threshold of 80 with a maximum of 100 gives 0.8, so the offset
            // is 0.8 and the length is 0.2.
            var min = MathUtility.VisibleRelativeRange.Clip(this.WarningArcThreshold / this.MaximumValue);
            // The arc always runs from the threshold to the end of the scale.
            var max = 1.0 - min;

            this.WarningArcRelativeOffset = min;
            this.WarningArcRelativeLength = max;
        }

        /// <summary>
        /// Both the maximum and the threshold share this callback, so a change to either one
        /// recomputes the arc.
        /// </summary>
        static void OnWarningArcPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) => d.AssertType<VehicleNumericViewModel>().UpdateWarningArc();

        #endregion Private Methods
    }
}
