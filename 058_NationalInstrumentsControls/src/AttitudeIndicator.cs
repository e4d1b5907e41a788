using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Represents a control that indicates how much the nose of a plane or
    /// helicopter points up or down with respect to the horizon.
    /// </summary>
    [TemplatePart(Name = MouseInteractionAreaName, Type = typeof(Thumb))]
    public sealed class AttitudeIndicator : Control
    {
        private const string MouseInteractionAreaName = "PART_MouseInteractionArea";

        internal const double PitchInterval = 5;
        internal const double RollInterval = 10;

        private bool _dragging;
        private bool _clicking;
        private ThumbCompensator _thumbCompensator;
        private readonly Size _interactionAreaFallbackSize;

        private double _lastRoll = double.NaN;
        private double _originalRoll = double.NaN;
        private Point _lastMousePosition = new Point();
        private double _lastMousePositionRawAngle = double.NaN;

        /// <summary>
        /// Identifies the <see cref="Pitch"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty PitchProperty;

        /// <summary>
        /// Identifies the <see cref="Roll"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty RollProperty;

        /// <summary>
        /// Identifies the <see cref="LowerBackground"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty LowerBackgroundProperty;

        /// <summary>
        /// Identifies the <see cref="LowerForeground"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty LowerForegroundProperty;

        /// <summary>
        /// Identifies the <see cref="UpperBackground"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty UpperBackgroundProperty;

        /// <summary>
        /// Identifies the <see cref="UpperForeground"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty UpperForegroundProperty;

        /// <summary>
        /// Identifies the <see cref="InteractionMode"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty InteractionModeProperty;

        private static readonly DependencyProperty CoercedPitchPropertyKey;
        internal static readonly DependencyProperty CoercedPitchProperty;
        private static readonly DependencyProperty CoercedRollPropertyKey;
        internal static readonly DependencyProperty CoercedRollProperty;
        private static readonly DependencyProperty IsInvertedPropertyKey;
        internal static readonly DependencyProperty IsInvertedProperty;

        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance",
            "CA1810:InitializeReferenceTypeStaticFieldsInline",
            Justification = "AUTOGEN: Initializes static members.")]
        static AttitudeIndicator()
        {
            LowerBackgroundProperty = DependencyProperty.Register("LowerBackground",
                typeof(Brush),
                typeof(AttitudeIndicator),
                new PropertyMetadata(null));
            LowerForegroundProperty = DependencyProperty.Register("LowerForeground",
                typeof(Brush),
                typeof(AttitudeIndicator),
                new PropertyMetadata(null));
            UpperBackgroundProperty = DependencyProperty.Register("UpperBackground",
                typeof(Brush),
                typeof(AttitudeIndicator),
                new PropertyMetadata(null));
            UpperForegroundProperty = DependencyProperty.Register("UpperForeground",
                typeof(Brush),
                typeof(AttitudeIndicator),
                new PropertyMetadata(null));

            PitchProperty = DependencyProperty.Register("Pitch",
                typeof(double),
                typeof(AttitudeIndicator),
                new PropertyMetadata(0.0, PitchChangedShim));
            CoercedPitchPropertyKey = DependencyProperty.Register("CoercedPitch",
                typeof(double),
                typeof(AttitudeIndicator),
                new PropertyMetadata(0.0));
            CoercedPitchProperty = CoercedPitchPropertyKey;

            RollProperty = DependencyProperty.Register("Roll",
                typeof(double),
                typeof(AttitudeIndicator),
                new PropertyMetadata(0.0, RollChangedShim));
            CoercedRollPropertyKey = DependencyProperty.Register("CoercedRoll",
                typeof(double),
                typeof(AttitudeIndicator),
                new PropertyMetadata(0.0));
            CoercedRollProperty = CoercedRollPropertyKey;

            IsInvertedPropertyKey = DependencyProperty.Register("IsInverted",
                typeof(bool),
                typeof(AttitudeIndicator),
                new PropertyMetadata(false));
            IsInvertedProperty = IsInvertedPropertyKey;

            InteractionModeProperty = DependencyProperty.Register("InteractionMode",
                typeof(NumericPointerInteractionModes),
                typeof(AttitudeIndicator),
                new PropertyMetadata(default(NumericPointerInteractionModes), InteractionModeChangedShim));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AttitudeIndicator"/> class.
        /// </summary>
        public AttitudeIndicator()
            : this(Size.Empty)
        {
        }

        internal AttitudeIndicator(Size interactionAreaFallbackSize)
        {
            _interactionAreaFallbackSize = interactionAreaFallbackSize;
            DefaultStyleKey = typeof(AttitudeIndicator);
            InitializeInstance();
        }

        /// <summary>
        /// When overridden in a derived class, is invoked whenever application code
        /// or internal processes (such as rebuilding layout) call
        /// <see cref="T:System.Windows.Controls.Control.ApplyTemplate"/>.
        /// In simplest terms, this means the method is called just before
        /// a UI element displays in an application. For more information, see
        /// Remarks.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            Thumb oldMouseInteractionArea = MouseInteractionArea;
            MouseInteractionArea = GetTemplateChild(MouseInteractionAreaName) as Thumb;
            InitializeMouseInteractionArea(oldMouseInteractionArea, MouseInteractionArea);
        }

        /// <summary>
        /// Gets or sets the pitch.
        /// </summary>
        /// <value>The pitch.</value>
        [System.ComponentModel.Category("Value")]
        public double Pitch
        {
            get { return (double)GetValue(PitchProperty); }
            set { SetValue(PitchProperty, value); }
        }

        private static void PitchChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            AttitudeIndicator source = (AttitudeIndicator)d;
            source.OnPitchChanged();
            source.PitchChanged?.Invoke(source, new ValueChangedEventArgs<double>((double)e.OldValue, (double)e.NewValue, PropertyChangeSource.Programmatic));
        }

        /// <summary>
        /// Occurs when <see cref="Pitch"/> changes (the front-panel runtime follows it to update the control's value).
        /// </summary>
        public event EventHandler<ValueChangedEventArgs<double>> PitchChanged;

        /// <summary>
        /// Gets the coerced pitch.
        /// </summary>
        /// <value>The coerced pitch.</value>
        [System.ComponentModel.Category("Value")]
        public double CoercedPitch
        {
            get { return (double)GetValue(CoercedPitchProperty); }
            private set { SetValue(CoercedPitchPropertyKey, value); }
        }

        /// <summary>
        /// Gets or sets the roll.
        /// </summary>
        /// <value>The roll.</value>
        [System.ComponentModel.Category("Value")]
        public double Roll
        {
            get { return (double)GetValue(RollProperty); }
            set { SetValue(RollProperty, value); }
        }

        private static void RollChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            AttitudeIndicator source = (AttitudeIndicator)d;
            source.OnRollChanged();
            source.RollChanged?.Invoke(source, new ValueChangedEventArgs<double>((double)e.OldValue, (double)e.NewValue, PropertyChangeSource.Programmatic));
        }

        /// <summary>
        /// Occurs when <see cref="Roll"/> changes (the front-panel runtime follows it to update the control's value).
        /// </summary>
        public event EventHandler<ValueChangedEventArgs<double>> RollChanged;

        /// <summary>
        /// Gets the coerced roll.
        /// </summary>
        /// <value>The coerced roll.</value>
        [System.ComponentModel.Category("Value")]
        public double CoercedRoll
        {
            get { return (double)GetValue(CoercedRollProperty); }
            private set { SetValue(CoercedRollPropertyKey, value); }
        }

        /// <summary>
        /// Gets a value indicating whether the indicator is upside down.
        /// </summary>
        /// <value>
        /// <see langword="true"/> if the indicator is inverted; otherwise, <see langword="false"/>.
        /// </value>
        [System.ComponentModel.Category("Value")]
        public bool IsInverted
        {
            get { return (bool)GetValue(IsInvertedProperty); }
            private set { SetValue(IsInvertedPropertyKey, value); }
        }

        /// <summary>
        /// Gets or sets the lower background brush.
        /// </summary>
        /// <value>The lower background brush.</value>
        [System.ComponentModel.Category(ApplicationConstants.CategoryAppearance)]
        public Brush LowerBackground
        {
            get { return (Brush)GetValue(LowerBackgroundProperty); }
            set { SetValue(LowerBackgroundProperty, value); }
        }

        /// <summary>
        /// Gets or sets the lower foreground brush.
        /// </summary>
        /// <value>The lower foreground brush.</value>
        [System.ComponentModel.Category(ApplicationConstants.CategoryAppearance)]
        public Brush LowerForeground
        {
            get { return (Brush)GetValue(LowerForegroundProperty); }
            set { SetValue(LowerForegroundProperty, value); }
        }

        /// <summary>
        /// Gets or sets the upper background brush.
        /// </summary>
        /// <value>The upper background brush.</value>
        [System.ComponentModel.Category(ApplicationConstants.CategoryAppearance)]
        public Brush UpperBackground
        {
            get { return (Brush)GetValue(UpperBackgroundProperty); }
            set { SetValue(UpperBackgroundProperty, value); }
        }

        /// <summary>
        /// Gets or sets the upper foreground brush.
        /// </summary>
        /// <value>The upper foreground brush.</value>
        [System.ComponentModel.Category(ApplicationConstants.CategoryAppearance)]
        public Brush UpperForeground
        {
            get { return (Brush)GetValue(UpperForegroundProperty); }
            set { SetValue(UpperForegroundProperty, value); }
        }

        /// <summary>
        /// Gets or sets the ways the user may interact with the control.
        /// </summary>
        /// <value>The interaction mode.</value>
        [System.ComponentModel.Category(ApplicationConstants.CategoryBehavior)]
        public NumericPointerInteractionModes InteractionMode
        {
            get { return (NumericPointerInteractionModes)GetValue(InteractionModeProperty); }
            set { SetValue(InteractionModeProperty, value); }
        }

        private static void InteractionModeChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            AttitudeIndicator source = (AttitudeIndicator)d;
            source.OnInteractionModeChanged();
        }

        private Size InteractionAreaFallbackSize
        {
            get { return _interactionAreaFallbackSize; }
        }

        private Thumb MouseInteractionArea { get; set; }

        /// <summary>
        /// Called before the <see cref="E:System.Windows.UIElement.MouseLeftButtonDown"/>
        /// event occurs.
        /// </summary>
        /// <param name="e">The data for the event.</param>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);

            if (!e.Handled && InteractionMode.HasFlag(NumericPointerInteractionModes.ArrowKeys))
            {
                e.Handled = Focus();
            }
        }

        private void InitializeInstance()
        {
            KeyDown += ArrowKeyDownHandler;
            MouseWheel += MouseWheelHandler;
            OnInteractionModeChanged();
        }

        // This uses the naming convention for templates to identify the parts
        // required for the control to look like the design.
        // Implicitly this adds event handlers, but the template part
        // should be local to the control, which means there isn't a memory
        // leak issue.

        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("NationalInstruments.MeasurementStudio.Libraries",
            "LRM009:ConsiderUsingWeakEventRegistration",
            Justification = @"Template parts are guaranteed to be local to the control.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage",
            "CA1801:ReviewUnusedParameters",
            Justification = @"Partial method definitions are not required to use method parameters.")]
        private void InitializeMouseInteractionArea(Thumb oldMouseInteractionArea, Thumb newMouseInteractionArea)
        {
            if (oldMouseInteractionArea != null)
            {
                oldMouseInteractionArea.DragStarted -= OnDragStarted;
                oldMouseInteractionArea.DragDelta -= OnDragDelta;
                oldMouseInteractionArea.DragCompleted -= OnDragCompleted;
            }
            if (newMouseInteractionArea != null)
            {
                newMouseInteractionArea.DragStarted += OnDragStarted;
                newMouseInteractionArea.DragDelta += OnDragDelta;
                newMouseInteractionArea.DragCompleted += OnDragCompleted;
            }
        }

        private void OnPitchChanged()
        {
            CoercePitchAndRoll();
        }

        private void OnRollChanged()
        {
            CoercePitchAndRoll();
        }

        private void CoercePitchAndRoll()
        {
            double tempPitch = Pitch;
            double tempRoll = Roll;
            // NearestModulus wraps pitch by 360 before testing inversion, so a pitch of 370 is
            // treated as 10 and a pitch of -350 also becomes 10.
            double nearestPitch = MathUtility.NearestModulus(tempPitch, 360);

            // Pitch between -90 and +90 and roll between -180 and +180, do nothing.
            bool inverted = Math.Abs(nearestPitch) > 90;

            // Beyond 90 degrees of pitch the aircraft is on its back, so the same attitude is
            // shown as the mirrored pitch with roll turned half a turn.
            if (!inverted)
            {
                CoercedPitch = nearestPitch;
                double nearestRoll = MathUtility.NearestModulus(tempRoll, 360);
                CoercedRoll = nearestRoll;
            }
            else
            {
                // Get the nearest position that is the mirror image of this position.
                double mirrorPitch = Math.Sign(nearestPitch) * (180 - Math.Abs(nearestPitch));
                // Mirrors across the vertical, keeping the sign: a wrapped pitch of 120 becomes 60
                // and -150 becomes -30, so the coerced pitch always stays within plus or minus 90.
                CoercedPitch = mirrorPitch;
                // Adding 180 undoes the flip implied by the mirrored pitch; for example, pitch 120
                // with roll 30 is shown as pitch 60 with roll 210, wrapped by NearestModulus.
                double undoFlippedRoll = tempRoll + 180;
                double coercedRoll = MathUtility.NearestModulus(undoFlippedRoll, 360);
                CoercedRoll = coercedRoll;
            }
            // Set after both coerced values so that anything bound to IsInverted sees pitch and
            // roll already consistent with it.
            IsInverted = inverted;
        }

        private void OnInteractionModeChanged()
        {
            // A drag already under way is cancelled only when the new mode drops Drag;
            // OnDragCompleted then restores the roll saved at drag start because the cancel
            // reports Canceled.
            bool needToCancelDrag = _dragging && !InteractionMode.HasFlag(NumericPointerInteractionModes.Drag);

            if (needToCancelDrag && MouseInteractionArea != null)
            {
                MouseInteractionArea.CancelDrag();
            }
        }

        private void ChangePitchByInterval(int intervals)
        {
            // Each interval is PitchInterval degrees, so two intervals add 10 to Pitch; the raw
            // Pitch is not clamped here, only the coerced copy is wrapped.
            double newPitch = (intervals * PitchInterval);
            Pitch += newPitch;
        }

        private void ArrowKeyDownHandler(object sender, KeyEventArgs e)
        {
            if (TryHandleKey(e.Key))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Up and Down step pitch by PitchInterval and Right and Left step roll by RollInterval,
        /// but only in ArrowKeys mode; returns false for other keys so they keep routing.
        /// </summary>
        internal bool TryHandleKey(Key key)
        {
            if (InteractionMode.HasFlag(NumericPointerInteractionModes.ArrowKeys))
            {
                switch (key)
                {
                    // arrow key handling for focusable AIs
                    case Key.Up:
                        ChangePitchByInterval(1);
                        return true;
                    case Key.Down:
                        ChangePitchByInterval(-1);
                        return true;
                    case Key.Right:
                        Roll += RollInterval;
                        return true;
                    case Key.Left:
                        Roll -= RollInterval;
                        return true;
                }
            }
            return false;
        }

        private void MouseWheelHandler(object sender, MouseWheelEventArgs e)
        {
            MouseWheelHandlerCore(e.Delta);
            // The wheel event is marked handled even when ScrollWheel is off, so an enclosing
            // scroll viewer never receives it from this control.
            e.Handled = true;
        }

        /// <summary>
        /// Forwards processing for MouseWheel events, which are difficult to test directly.
        /// </summary>
        /// <param name="delta">The MouseWheel event delta value</param>
        internal void MouseWheelHandlerCore(double delta)
        {
            if (InteractionMode.HasFlag(NumericPointerInteractionModes.ScrollWheel))
            {
                // Only the sign of the delta is used, so one wheel notch moves pitch by exactly
                // one interval however large the platform delta is.
                ChangePitchByInterval(Math.Sign(delta));
            }
        }

        private Size InteractionAreaActualSize
        {
            get
            {
                if (MouseInteractionArea == null)
                {
                    // Without a template part the size given to the internal constructor is used
                    // instead; the public constructor passes Size.Empty.
                    return InteractionAreaFallbackSize;
                }
                else
                {
                    return new Size(MouseInteractionArea.ActualWidth, MouseInteractionArea.ActualHeight);
                }
            }
        }

        internal void OnDragStarted(object sender, DragStartedEventArgs e)
        {
            // A press starts out as a possible click; the first DragDelta clears this, so only a
            // press without movement reaches the click branch in OnDragCompleted.
            _clicking = InteractionMode.HasFlag(NumericPointerInteractionModes.Snap);
            // Kept so a cancelled drag can put Roll back to where it was before dragging began.
            _originalRoll = Roll;
            _lastRoll = Roll;

            // A new compensator per drag keeps positions tied to the thumb's current state rather
            // than to a previous gesture.
            _thumbCompensator = new ThumbCompensator(MouseInteractionArea);
            _lastMousePosition = _thumbCompensator.GetPosition(e.HorizontalOffset, e.VerticalOffset);
            _lastMousePositionRawAngle = AngleUtility.GetInverseAngle(_lastMousePosition, InteractionAreaActualSize);
            if (InteractionMode.HasFlag(NumericPointerInteractionModes.ArrowKeys))
            {
                Focus();
            }
        }

        internal void OnDragDelta(object sender, DragDeltaEventArgs e)
        {
            _clicking = false;

            if (InteractionMode.HasFlag(NumericPointerInteractionModes.Drag))
            {
                _dragging = true;
                Point currentPosition = _thumbCompensator.AdjustPosition(_lastMousePosition, e.HorizontalChange, e.VerticalChange);

                // Roll follows the change in angle between successive pointer positions, not the
                // absolute angle, so grabbing anywhere does not make the roll jump.
                double value = AngleUtility.GetInverseAngle(currentPosition, InteractionAreaActualSize);
                double valueDelta = _lastMousePositionRawAngle - value;
                Roll = _lastRoll + valueDelta;
                _lastMousePosition = currentPosition;
                // The reference angle is recomputed from the stored position so the next delta is
                // measured from the point just used.
                _lastMousePositionRawAngle = AngleUtility.GetInverseAngle(_lastMousePosition, InteractionAreaActualSize);
                _lastRoll = Roll;
            }
        }

        internal void OnDragCompleted(object sender, DragCompletedEventArgs e)
        {
            if (_clicking)
            {
                // A plain click sets roll directly from the pointer angle, offset by 90 so that a
                // click at the top corresponds to a roll of zero if GetInverseAngle measures that
                // point as 90.
                double clickedValue = 90 - _lastMousePositionRawAngle;
                Roll = clickedValue;
            }
            else if (_dragging && e.Canceled)
            {
                // Only a cancelled real drag is undone; a completed drag keeps the roll it
                // reached.
                Roll = _originalRoll;
            }
            // Both flags are always cleared so the next gesture starts from a clean state whatever
            // branch ran.
            _dragging = false;
            _clicking = false;
        }
    }
}
