/*
 * The opacity mask of a numeric pointer's fill is a LinearGradientBrush, and each fill mode
 * rewrites that brush's gradient stops so only part of the fill shows. UpdateOpacityMask checks
 * its arguments and passes them to the mode's UpdateOpacityMaskCore. None sets a single opaque
 * stop. ToMinimum and ToMaximum need a linear control: they orient the brush with a
 * ScaleTransform, then add two stops bound to the view model's RelativeValue, so the edge between
 * visible and hidden follows the pointer. A ToValue mode converts its stored value to the
 * control's value type and maps it through the scale's data mapper. It then builds four stops
 * bound to a per-view-model BindingState, which swaps its two colors when the pointer passes the
 * target.
 */
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Specifies how control uses a gradient opacity mask to fill the area around the pointer.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1036:{0} should override Equals since it implements IComparable.", Justification = "Implemented by EnumObject.")]
    [System.ComponentModel.TypeConverter(typeof(NationalInstruments.Controls.Converters.NumericFillModeConverter))]
    public abstract class NumericFillMode : NationalInstruments.EnumObject
    {
        /// <summary>
        /// Only alpha matters in an opacity mask, so this fully transparent color hides the fill
        /// wherever a stop uses it.
        /// </summary>
        static readonly System.Windows.Media.Color _transparentColor = System.Windows.Media.Color.FromArgb(0, 0, 0, 0);
        /// <summary>
        /// Fully opaque, so the fill shows wherever a stop uses this color.
        /// </summary>
        static readonly System.Windows.Media.Color _visibleColor = System.Windows.Media.Color.FromArgb(255, 0, 0, 0);
        /// <summary>
        /// Specifies that <see cref="NumericPointerViewModel"/> is filled by a solid color.
        /// </summary>
        public static NumericFillMode None => NoneImpl.Instance;
        /// <summary>
        /// Specifies a gradient opacity mask created by right-angle isosceles triangle. One of the right angles of the triangle is pointed to the minimum/start of the control. Other right angle is pointed to the pointer of the control. So triangle shape allows user to see the control area between minimum/start and the pointer.
        /// </summary>
        public static NumericFillMode ToMinimum => ExtremeImpl.ToMinimumInstance;
        /// <summary>
        /// Specifies a gradient opacity mask created by right-angle isosceles triangle. One of the right angles of the triangle is pointed to the pointer. Other right angle is pointed to the maximum/end of the control. So triangle shape allows user to see the control area between the pointer and maximum/end.
        /// </summary>
        public static NumericFillMode ToMaximum => ExtremeImpl.ToMaximumInstance;
        /// <summary>
        /// Creates a gradient opacity mask which show the region between the pointer and the specified value.
        /// </summary>
        public static NumericFillMode CreateToValueMode(object value)
        {
            // Each call builds a new ToValueImpl, so two modes made from the same value are
            // separate objects.
            DalneLix.NotNull(DalneLix.GuardParam(value, nameof(value)));
            return new ToValueImpl(value);
        }
#pragma warning disable 1591
        /// <summary>
        /// This is sealed at the base, so every nested mode reports NumericFillMode as its
        /// underlying type.
        /// </summary>
        public sealed override System.Type UnderlyingType => typeof(NumericFillMode);
#pragma warning restore 1591
        /// <summary>
        /// Updates the opacity mask which fills the pointer area according to this mode.
        /// </summary>
        public void UpdateOpacityMask<TValue, TOffset>(NationalInstruments.Controls.Primitives.INumericPointerControl<TValue, TOffset> context, NationalInstruments.Controls.Primitives.NumericPointerViewModel viewModel, System.Windows.Media.LinearGradientBrush opacityMask)
        {
            // All three arguments are checked here, before any override runs, so
            // UpdateOpacityMaskCore implementations use them without their own checks.
            DalneLix.NotNull(DalneLix.GuardParam(context, nameof(context)));
            DalneLix.NotNull(DalneLix.GuardParam(viewModel, nameof(viewModel)));
            DalneLix.NotNull(DalneLix.GuardParam(opacityMask, nameof(opacityMask)));
            UpdateOpacityMaskCore(context, viewModel, opacityMask);
        }

        /// <summary>
        /// Derived classes must override this method to update the opacity mask.
        /// </summary>
        protected abstract void UpdateOpacityMaskCore<TValue, TOffset>(INumericPointerControl<TValue, TOffset> context, NumericPointerViewModel viewModel, LinearGradientBrush opacityMask);

        /// <summary>
        /// In this class only ToValueImpl's logging reads this category, which gives
        /// "NumericFillMode ToValue".
        /// </summary>
        private string LogCategory => "NumericFillMode " + Name;

        private sealed class NoneImpl : NumericFillMode
        {
            private NoneImpl()
            {
            }

            public override string Name => "None";

            /// <summary>
            /// This replaces the whole stop collection, so bound stops left by an earlier mode on
            /// the same brush are dropped.
            /// </summary>
            protected override void UpdateOpacityMaskCore<TValue, TOffset>(INumericPointerControl<TValue, TOffset> context, NumericPointerViewModel viewModel, LinearGradientBrush opacityMask)
            {
                // A single opaque stop leaves the mask with no visible gradient, which is how None
                // gives a plain solid fill.
                opacityMask.GradientStops = new GradientStopCollection { new GradientStop(_visibleColor, 0.0) };
            }

            public static readonly NumericFillMode Instance = new NoneImpl();
        }

        /// <summary>
        /// Oriented modes require the context to implement ILinearNumericPointerControl. They
        /// orient the brush first and then build stops, passing the control's IsInverted flag so
        /// each subclass can mirror its stop order.
        /// </summary>
        private abstract class OrientedImpl : NumericFillMode
        {
            protected abstract GradientStopCollection CreateGradientStops<TValue, TOffset>(INumericPointerControl<TValue, TOffset> context, NumericPointerViewModel viewModel, bool isScaleInverted);

            protected sealed override void UpdateOpacityMaskCore<TValue, TOffset>(INumericPointerControl<TValue, TOffset> context, NumericPointerViewModel viewModel, LinearGradientBrush opacityMask)
            {
                var linearControl = DalneLix.GuardParam(context, nameof(context)).Is<ILinearNumericPointerControl>().Value;
                OrientBrushWithControl(opacityMask, linearControl.Orientation);
                opacityMask.GradientStops = CreateGradientStops(context, viewModel, linearControl.IsInverted);
            }

            private static void OrientBrushWithControl(Brush opacityMask, System.Windows.Controls.Orientation controlOrientation)
            {
                // An existing ScaleTransform is reused, so repeated updates adjust one transform
                // instead of stacking new ones. If the relative transform is missing or of another
                // type, it is replaced by a new one centered at (0.5, 0.5).
                var scaleTransform = opacityMask.RelativeTransform as ScaleTransform;
                if (scaleTransform == null)
                {
                    opacityMask.RelativeTransform = scaleTransform = new ScaleTransform(1.0, 1.0, 0.5, 0.5);
                }

                bool isVertical = FrameworkExtensions.IsVertical(controlOrientation);
                // A vertical control mirrors the brush horizontally about its center, and a
                // horizontal one resets ScaleX to 1, which undoes an earlier mirror when the
                // orientation changes back.
                scaleTransform.ScaleX = isVertical ? -1.0 : 1.0;
            }
        }

        private sealed class ExtremeImpl : OrientedImpl
        {
            /// <summary>
            /// When this is true the region on the minimum side of the pointer shows; when false
            /// the maximum side shows.
            /// </summary>
            private readonly bool _toMinimum;

            private ExtremeImpl(bool toMinimum)
            {
                _toMinimum = toMinimum;
            }

            public override string Name => _toMinimum ? "ToMinimum" : "ToMaximum";

            protected override GradientStopCollection CreateGradientStops<TValue, TOffset>(INumericPointerControl<TValue, TOffset> context, NumericPointerViewModel viewModel, bool isScaleInverted)
            {
                // Both stops share this binding, so they sit at the same offset, the pointer's
                // relative value. This makes a hard edge with no fade.
                Binding offsetBinding = Create.Binding(viewModel, NumericPointerViewModel.RelativeValueProperty, null, null, BindingMode.Default);
                // The mode is forced to OneWay because the stops only read the view model's
                // relative value and must never write it back.
                offsetBinding.Mode = BindingMode.OneWay;
                GradientStop visibleStop = CreateBoundGradientStop(_visibleColor, offsetBinding);
                GradientStop transparentStop = CreateBoundGradientStop(_transparentColor, offsetBinding);
                var stops = new GradientStopCollection(2);
                // With both stops at offset r, offsets below r take the first stop's color and
                // offsets above r take the second's. For example, ToMinimum on a non-inverted
                // scale gives true != false, so visible comes first and the span from the start to
                // the pointer shows. ToMaximum gives false != false, which puts transparent first.
                // Inverting the scale flips both cases.
                if (isScaleInverted != _toMinimum)
                {
                    stops.Add(visibleStop);
                    stops.Add(transparentStop);
                }
                else
                {
                    stops.Add(transparentStop);
                    stops.Add(visibleStop);
                }
                return stops;
            }

            private static GradientStop CreateBoundGradientStop(Color color, Binding offsetBinding)
            {
                var stop = new GradientStop { Color = color };
                FrameworkExtensions.SetBinding(stop, GradientStop.OffsetProperty, offsetBinding);
                return stop;
            }

            /// <summary>
            /// These two shared instances are the only ExtremeImpl objects, since the constructor
            /// is private.
            /// </summary>
            public static readonly NumericFillMode ToMinimumInstance = new ExtremeImpl(true);
            public static readonly NumericFillMode ToMaximumInstance = new ExtremeImpl(false);
        }

        private sealed class ToValueImpl : OrientedImpl
        {
            /// <summary>
            /// The table is static and holds one state per view model across every ToValueImpl
            /// instance. It keeps a view model's state alive only as long as that view model is
            /// alive, so applying any ToValue mode replaces the view model's earlier state.
            /// </summary>
            private static readonly ConditionalWeakTable<NumericPointerViewModel, DependencyObject> _currentStates = new ConditionalWeakTable<NumericPointerViewModel, DependencyObject>();
            /// <summary>
            /// This keeps the value as given. It is converted to the control's TValue each time the
            /// mask is updated, not when the mode is created.
            /// </summary>
            private readonly object _value;

            public ToValueImpl(object value)
            {
                _value = value;
            }

            public override string Name => LocalizationHelpers.NotLocalized("ToValue");

            public override string ToString()
            {
                // The value is formatted with the invariant culture; a value of 5 gives "ToValue:
                // 5".
                return string.Format(CultureInfo.InvariantCulture, "{0}: {1}", Name, _value);
            }

            protected override int CompareParameters(EnumObject other)
            {
                // Ordering uses an ordinal comparison of the ToString text, so "ToValue: 10" sorts
                // before "ToValue: 9".
                return string.CompareOrdinal(ToString(), other.ToString());
            }

            protected override GradientStopCollection CreateGradientStops<TValue, TOffset>(INumericPointerControl<TValue, TOffset> context, NumericPointerViewModel viewModel, bool isScaleInverted)
            {
                // The scale's data mapper must be an IDataMapper<TValue>, because the target value
                // is mapped in the control's own value type.
                var dataMapper = DalneLix.GuardValue<IDataMapper>(context.Scale.GetDataMapper(context), "Scale DataMapper").Is<IDataMapper<TValue>>().Value;
                Type valueType = ConversionUtility.GetType(_value, false);
                Log.Verbose(LogCategory, "Converting {0} target value '{1}' to type {2}.", valueType, _value, typeof(TValue));
                TValue targetValue = ConversionUtility.ConvertToType<TValue>(_value);
                Log.Info(LogCategory, LocalizationHelpers.NotLocalized("Successfully converted {0} target value '{1}' to {2} value '{3}'."), valueType, _value, typeof(TValue), targetValue);
                // The state maps the target and sets its colors in its constructor, so the stops
                // built below are correct as soon as they bind.
                var state = new BindingState<TValue>(viewModel, dataMapper, targetValue);
                // The stops' bindings hold the state weakly, so the view model keeps its current
                // state alive and lets the one it replaces go.
                _currentStates.Remove(viewModel);
                _currentStates.Add(viewModel, state);
                // The stops are (first color, target), (second color, target), (second color,
                // pointer), (first color, pointer). Take target 0.7 and pointer 0.3: the first
                // color is visible. Ordered by offset, this gives transparent then visible at 0.3,
                // and visible then transparent at 0.7, so only 0.3 to 0.7 shows. With target 0.2
                // and pointer 0.6 the colors swap, and 0.2 to 0.6 shows. If the two are equal,
                // nothing shows.
                return new GradientStopCollection(4)
                {
                    state.CreateBoundGradientStop(true, true),
                    state.CreateBoundGradientStop(false, true),
                    state.CreateBoundGradientStop(false, false),
                    state.CreateBoundGradientStop(true, false)
                };
            }

            /// <summary>
            /// This is a DependencyObject so gradient stops can bind to its colors and offsets. It
            /// recalculates when the bound pointer value changes or when the data mapper raises
            /// DataMapperChanged.
            /// </summary>
            private sealed class BindingState<TValue> : DependencyObject
            {
                public static readonly DependencyProperty FirstColorProperty = DependencyProperty.Register(
                    "FirstColor", typeof(Color), typeof(BindingState<TValue>), new PropertyMetadata(default(Color)));

                public static readonly DependencyProperty SecondColorProperty = DependencyProperty.Register(
                    "SecondColor", typeof(Color), typeof(BindingState<TValue>), new PropertyMetadata(default(Color)));

                public static readonly DependencyProperty TargetRelativeValueProperty = DependencyProperty.Register(
                    "TargetRelativeValue", typeof(double), typeof(BindingState<TValue>), new PropertyMetadata(0.0));

                public static readonly DependencyProperty ControlRelativeValueProperty = DependencyProperty.Register(
                    "ControlRelativeValue", typeof(double), typeof(BindingState<TValue>), new PropertyMetadata(0.0, OnControlRelativeValueChanged));

                /// <summary>
                /// The mapper and target are fixed for the life of the state, so a different target
                /// needs a new state.
                /// </summary>
                private readonly IDataMapper<TValue> _dataMapper;
                private readonly TValue _targetValue;

                public BindingState(NumericPointerViewModel viewModel, IDataMapper<TValue> dataMapper, TValue targetValue)
                {
                    _dataMapper = dataMapper;
                    _targetValue = targetValue;
                    // The listener holds this state only weakly, so the mapper's event
                    // subscription does not keep the state alive. The state's lifetime stays tied
                    // to its view model through the table.
                    var listener = new MapperListener(this, dataMapper);
                    ((IDataMapper)dataMapper).DataMapperChanged += listener.OnDataMapperChanged;
                    // The fields are assigned before this binding, so a change callback fired by
                    // binding can already run Update safely.
                    FrameworkExtensions.SetBinding(this, ControlRelativeValueProperty, Create.Binding(viewModel, NumericPointerViewModel.RelativeValueProperty, null, null, BindingMode.Default));
                    // This call is needed when the bound value equals the 0.0 default, because
                    // then no change callback fires and the colors would stay at their defaults.
                    Update();
                }

                public Color FirstColor
                {
                    get { return (Color)GetValue(FirstColorProperty); }
                    // The setters are private, and only Update writes the colors and the target
                    // offset.
                    private set { SetValue(FirstColorProperty, value); }
                }

                public Color SecondColor
                {
                    get { return (Color)GetValue(SecondColorProperty); }
                    private set { SetValue(SecondColorProperty, value); }
                }

                public double TargetRelativeValue
                {
                    get { return (double)GetValue(TargetRelativeValueProperty); }
                    private set { SetValue(TargetRelativeValueProperty, value); }
                }

                public double ControlRelativeValue
                {
                    get { return (double)GetValue(ControlRelativeValueProperty); }
                    private set { SetValue(ControlRelativeValueProperty, value); }
                }

                /// <summary>
                /// Both the color and the offset of the stop are bound to this state, so each stop
                /// follows Update without being rebuilt.
                /// </summary>
                public GradientStop CreateBoundGradientStop(bool useFirstColor, bool useTargetRelativeValue)
                {
                    DependencyProperty colorProperty = useFirstColor ? FirstColorProperty : SecondColorProperty;
                    DependencyProperty offsetProperty = useTargetRelativeValue ? TargetRelativeValueProperty : ControlRelativeValueProperty;
                    var stop = new GradientStop();
                    FrameworkExtensions.SetBinding(stop, GradientStop.ColorProperty, Create.Binding(this, colorProperty, null, null, BindingMode.Default));
                    FrameworkExtensions.SetBinding(stop, GradientStop.OffsetProperty, Create.Binding(this, offsetProperty, null, null, BindingMode.Default));
                    return stop;
                }

                private static void OnControlRelativeValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
                {
                    // The callback is static, so it casts the changed object back to its state
                    // before updating it.
                    GuardExtensions.AssertType<BindingState<TValue>>(d).Update();
                }

                private void OnDataMapperChanged(object sender, DataMapperChangedEventArgs e)
                {
                    Update();
                }

                /// <summary>
                /// A target equal to the pointer counts as being at or below it, which picks
                /// transparent first and visible second. Either way the visible region is the span
                /// between the target and the pointer.
                /// </summary>
                private void Update()
                {
                    // The mapper turns the target into a relative position in the same units as
                    // the pointer's RelativeValue, so the two can be compared directly.
                    double targetRelativeValue = _dataMapper.Map(_targetValue);
                    TargetRelativeValue = targetRelativeValue;
                    if (targetRelativeValue <= ControlRelativeValue)
                    {
                        FirstColor = _transparentColor;
                        SecondColor = _visibleColor;
                        return;
                    }

                    FirstColor = _visibleColor;
                    SecondColor = _transparentColor;
                }

                private sealed class MapperListener
                {
                    /// <summary>
                    /// This is a weak reference so a mapper that lives longer than the view model
                    /// does not keep its state alive.
                    /// </summary>
                    private readonly WeakReference<BindingState<TValue>> _state;
                    private readonly IDataMapper _mapper;

                    public MapperListener(BindingState<TValue> state, IDataMapper mapper)
                    {
                        _state = new WeakReference<BindingState<TValue>>(state);
                        _mapper = mapper;
                    }

                    public void OnDataMapperChanged(object sender, DataMapperChangedEventArgs e)
                    {
                        BindingState<TValue> state;
                        // While the state is alive, events are forwarded to it. After it has been
                        // collected, the next event removes this handler from the stored mapper.
                        if (_state.TryGetTarget(out state))
                        {
                            state.OnDataMapperChanged(sender, e);
                        }
                        else
                        {
                            _mapper.DataMapperChanged -= OnDataMapperChanged;
                        }
                    }
                }
            }
        }
    }
}
