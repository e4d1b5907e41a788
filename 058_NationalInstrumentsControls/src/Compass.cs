namespace NationalInstruments.Controls
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Media.Animation;
    using System.Windows.Shapes;
    using NationalInstruments.Common;
    using NationalInstruments.Controls.Internal;
    using NationalInstruments.Controls.Primitives;
    using NationalInstruments.Core;
    using NationalInstruments.Restricted;

    /// <summary>
    /// The compass for heading.
    /// </summary>
    /// <remarks>
    /// <para>Compass is a <see cref="NumericControl{TNumeric, TPhysical}" /> where the value is a physical angle and described in degrees.
    /// The range of valid values is 0-360 degrees. Numbers outside that range will be coerced into a valid degree by taking the modulus of
    /// 360 degrees.</para>
    /// <para>The range of physical values will always be 0-360. However, it shouldn't be assumed that the actual value exhibited by the 
    /// control will always be within this range.</para>
    /// </remarks> 
    [TemplatePart(Name = "PART_RotationAnimationStoryboard", Type = typeof(Storyboard))]
    [TemplatePart(Name = "PART_MouseInteractionArea", Type = typeof(Thumb))]
    [TemplatePart(Name = "PART_CompassRose", Type = typeof(UIElement))]
    public sealed partial class Compass : NumericControl<double, double>
    {
        #region Constant/Static Fields

        /// <summary>
        /// Added to elements to indicate tick group.
        /// </summary>
        private const int TickGroup = 0;

        /// <summary>
        /// Added to elements to indicate label group.
        /// </summary>
        private const int LabelGroup = 1;

        /// <summary>
        /// Length of a major tick.
        /// </summary>
        private const double MajorTickLength = 8.0;

        /// <summary>
        /// Length of a minor tick.
        /// </summary>
        private const double MinorTickLength = 4.0;

        /// <summary>
        /// Number of ticks evenly around compass.
        /// </summary>
        private const int TickCount = 36;

        /// <summary>
        /// Number of angle labels evenly around compass.
        /// </summary>
        private const int AngleLabelCount = 12;

        /// <summary>
        /// The fallback size of the interaction area.
        /// </summary>
        private readonly Size _privateBackingFieldForProperty_InteractionAreaFallbackSize;

        /// <summary>
        /// The visibility of the reverse needle, for alignment purposes.
        /// </summary>
        public static readonly DependencyProperty ReverseNeedleVisibilityProperty;

        /// <summary>
        /// The visibility of the numeric heading, for alignment purposes.
        /// </summary>
        public static readonly DependencyProperty NumericHeadingVisibilityProperty;

        /// <summary>
        /// The property for <see cref="UseAnimation" />.
        /// </summary>
        public static readonly DependencyProperty UseAnimationProperty;

        /// <summary>
        /// The interaction mode for which actions are available to alter the value of the compass.
        /// </summary>
        /// <remarks>The value of this dependency property is of type <see cref=" NumericPointerInteractionModes" />.</remarks>
        public static readonly DependencyProperty InteractionModeProperty;

        #endregion

        #region Fields

        private Storyboard _privateBackingFieldForProperty_RotationAnimationStoryboard;

        private UIElement _privateBackingFieldForProperty_CompassRose;

        private Thumb _privateBackingFieldForProperty_MouseInteractionArea;

        private readonly LazyMap<DependencyProperty, Binding> _privateBackingFieldForProperty_Bindings;

        #pragma warning disable 169

        /// <summary>
        /// All instances share this fixed 0-360 range, which ActualRange returns.
        /// </summary>
        private static readonly Range<double> _actualRangeBackingField = new Range<double>(0.0, 360.0);

        #pragma warning restore 169

        /// <summary>
        /// A TimeSpan whose value is the time the compass animation should take to fully rotate.
        /// </summary>
        private static readonly TimeSpan _animationTime = TimeSpan.FromSeconds(3);

        private bool _dragging;

        private bool _clicking;

        private DoubleAnimation _rotationAnimation;

        /// <summary>
        /// The rose's accumulated display angle. It is never wrapped, so it can run past ±360, and
        /// each new rotation is measured from where the rose actually is.
        /// </summary>
        private double _previousDisplayAngle;

        /// <summary>
        /// NaN until the first drag starts; after that it is refreshed on every drag step.
        /// </summary>
        private double _lastCoercedValue = double.NaN;

        /// <summary>
        /// Saved when a drag starts so a canceled drag can restore the heading it began with.
        /// </summary>
        private double _originalCoercedValue = double.NaN;

        private Point _lastMousePosition;

        /// <summary>
        /// The pointer angle at the last drag event. Drag steps are computed as differences from
        /// this angle, not from the press point.
        /// </summary>
        private double _lastMousePositionRawAngle = double.NaN;

        private ThumbCompensator _thumbCompensator;

        #endregion Fields

        #region Initialization/Cleanup

        /// <summary>
        /// Static constructor.
        /// </summary>
        #pragma warning disable 169
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
        static Compass()
        {
            ReverseNeedleVisibilityProperty = DependencyProperty.Register("ReverseNeedleVisibility", typeof(Visibility), typeof(Compass), new PropertyMetadata(Visibility.Visible));
            NumericHeadingVisibilityProperty = DependencyProperty.Register("NumericHeadingVisibility", typeof(Visibility), typeof(Compass), new PropertyMetadata(Visibility.Visible));
            UseAnimationProperty = DependencyProperty.Register("UseAnimation", typeof(bool), typeof(Compass), new PropertyMetadata(true));
            InteractionModeProperty = DependencyProperty.Register("InteractionMode", typeof(NumericPointerInteractionModes), typeof(Compass), new PropertyMetadata(NumericPointerInteractionModes.ReadOnly, InteractionModeChanged));
        }

        #pragma warning restore 169

        /// <summary>
        /// Initializes a new instance of the <see cref="Compass" /> class.
        /// </summary>
        /// <param name="interactionAreaFallbackSize">
        /// The size of the interaction area.
        /// </param>
        internal Compass(Size interactionAreaFallbackSize)
        {
            // The public constructor passes Size.Empty, which is then what
            // InteractionAreaActualSize reports until a template supplies the thumb.
            this._privateBackingFieldForProperty_InteractionAreaFallbackSize = interactionAreaFallbackSize;
            // The cache is built in the constructor because CreateTickLine reads it every time the
            // template is applied.
            this._privateBackingFieldForProperty_Bindings = this.GetBindingsCache();
            base.DefaultStyleKey = typeof(Compass);
            this.InitializeInstance();
        }
        #endregion Initialization/Cleanup

        #region Properties

        /// <summary>
        /// The fallback size of the interaction area wherein the interaction area does not have a size yet.
        /// </summary>
        private Size InteractionAreaFallbackSize
        {
            get { return this._privateBackingFieldForProperty_InteractionAreaFallbackSize; }
        }

        /// <summary>
        /// The reverse needle visiblity, for alignment purposes.
        /// </summary>
        [Category("Appearance")]
        public Visibility ReverseNeedleVisibility
        {
            get { return (Visibility)GetValue(ReverseNeedleVisibilityProperty); }

            set { SetValue(ReverseNeedleVisibilityProperty, value); }
        }

        /// <summary>
        /// The numeric heading visibility, for alignment purposes.
        /// </summary>
        [Category("Appearance")]
        public Visibility NumericHeadingVisibility
        {
            get { return (Visibility)GetValue(NumericHeadingVisibilityProperty); }

            set { SetValue(NumericHeadingVisibilityProperty, value); }
        }

        /// <summary>
        /// Gets or sets whether the Compass should animate rotations, default is true. Subsequent changes during animation will
        /// set the compass to the final value.
        /// </summary>
        [Category("Behavior")]
        public bool UseAnimation
        {
            get { return (bool)GetValue(UseAnimationProperty); }

            set { SetValue(UseAnimationProperty, value); }
        }

        /// <summary>
        /// Gets or sets the interaction modes for which actions are available to alter the value of the control.
        /// defined as a <see cref="NationalInstruments.Controls.NumericPointerInteractionModes" />.</summary>
        [Category("Behavior")]
        public NumericPointerInteractionModes InteractionMode
        {
            get { return (NumericPointerInteractionModes)GetValue(InteractionModeProperty); }

            set { SetValue(InteractionModeProperty, value); }
        }

        #region TemplatedParts
        private Storyboard RotationAnimationStoryboard
        {
            get { return this._privateBackingFieldForProperty_RotationAnimationStoryboard; }
        }

        private UIElement CompassRose
        {
            get { return this._privateBackingFieldForProperty_CompassRose; }
        }

        private Thumb MouseInteractionArea
        {
            get { return this._privateBackingFieldForProperty_MouseInteractionArea; }
        }
        #endregion

        private LazyMap<DependencyProperty, Binding> Bindings
        {
            get { return this._privateBackingFieldForProperty_Bindings; }
        }

        #endregion Properties

        #region Constructors

        /// <summary> 
        /// Initializes a new instance of the <see cref="Compass"/> class with 
        /// default values. 
        /// </summary>
        public Compass()
            : this(Size.Empty)
        {
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Called when the Loaded event is raised.
        /// </summary>
        /// <param name="sender">The object raising the event.</param>
        /// <param name="e">The event data.</param>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Forcing the template first makes sure the storyboard, rose and animation exist. The
            // rotation is not animated, so the rose starts at the current heading instead of
            // swinging in.
            this.ApplyTemplate();
            this.RotateCompassToCoercedValue(false);
        }

        /// <summary>
        /// Applies the control template.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            this._privateBackingFieldForProperty_RotationAnimationStoryboard = this.GetTemplateChild("PART_RotationAnimationStoryboard") as Storyboard;

            this._privateBackingFieldForProperty_CompassRose = this.GetTemplateChild("PART_CompassRose") as UIElement;

            // The old thumb is captured before the field is overwritten so its drag handlers can
            // be detached. Otherwise a replaced thumb would keep changing the value.
            Thumb oldMouseInteractionArea = this.MouseInteractionArea;

            this._privateBackingFieldForProperty_MouseInteractionArea = this.GetTemplateChild("PART_MouseInteractionArea") as Thumb;

            this.InitializeMouseInteractionArea(oldMouseInteractionArea, this.MouseInteractionArea);

            // This must run after the parts above are fetched, since it reads the storyboard and
            // rose fields.
            this.InitializeTemplateParts();
        }

        /// <summary>
        /// Initializes the mouse interaction area.
        /// </summary>
        /// <param name="oldMouseInteractionArea">The old mouse interaction area.</param>
        /// <param name="newMouseInteractionArea">The new mouse interaction area.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration", Justification = "Template parts are guaranteed to be local to the control.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "Partial method definitions are not required to use method parameters.")]
        private void InitializeMouseInteractionArea(Thumb oldMouseInteractionArea, Thumb newMouseInteractionArea)
        {
            if (oldMouseInteractionArea != null)
            {
                oldMouseInteractionArea.DragStarted -= this.OnDragStarted;
                oldMouseInteractionArea.DragDelta -= this.OnDragDelta;
                oldMouseInteractionArea.DragCompleted -= this.OnDragCompleted;
            }

            if (newMouseInteractionArea != null)
            {
                newMouseInteractionArea.DragStarted += this.OnDragStarted;
                newMouseInteractionArea.DragDelta += this.OnDragDelta;
                newMouseInteractionArea.DragCompleted += this.OnDragCompleted;
            }
        }

        private void InitializeTemplateParts()
        {
            if (this.RotationAnimationStoryboard != null)
            {
                // Only the first DoubleAnimation in the storyboard is retargeted. If there is
                // none, RotateCompassToCoercedValue does nothing.
                this._rotationAnimation = this.RotationAnimationStoryboard.Children.OfType<DoubleAnimation>().FirstOrDefault();
            }

            EdgeRegion compassRoseEdgeRegion = this.CompassRose as EdgeRegion;
            if (compassRoseEdgeRegion != null)
            {
                // Clearing first stops a reapplied template from stacking a second set of ticks
                // and labels on the rose.
                compassRoseEdgeRegion.Children.Clear();
                this.CreateTicks(compassRoseEdgeRegion);
                CreateLabels(compassRoseEdgeRegion);
            }
        }

        /// <summary>
        /// Gets the actual size of the mouse interaction area.
        /// </summary>
        private Size InteractionAreaActualSize
        {
            get
            {
                // Before a template provides the thumb, the fallback size is used for angle
                // calculations.
                if (this.MouseInteractionArea == null)
                {
                    return this.InteractionAreaFallbackSize;
                }

                return new Size(this.MouseInteractionArea.ActualWidth, this.MouseInteractionArea.ActualHeight);
            }
        }
        
        #region Mouse Drag Interaction

        internal void OnDragStarted(object sender, DragStartedEventArgs e)
        {
            // A click is only provisional here. Any drag movement clears it, so it is applied in
            // OnDragCompleted only if the pointer never moved.
            this._clicking = this.InteractionMode.HasFlag(NumericPointerInteractionModes.Snap);

            // Both values start equal. _lastCoercedValue then advances with each drag step, while
            // _originalCoercedValue stays fixed for cancel.
            this._originalCoercedValue = this.CoercedValue;
            this._lastCoercedValue = this.CoercedValue;

            // Mouse Interaction Area has a margin which is used to make the highlight look pretty, but at the same time, we need the mouse interaction area
            // in the WPF world to match up with the MouseInteractionArea in the Silverlight world, so these two things are at odds.  If we just give
            // it a negative margin, it'll look bad in Silverlight (too much) and be less responsive in Point and Click.  So, we're going to have to do some math to
            // adjust the mouse positions based on how the margin is being applied in the layout.
            this._thumbCompensator = new ThumbCompensator(this.MouseInteractionArea);

            // Set the initial last position, taking into account where the ClickMode compensated for mouse movement.
            this._lastMousePosition = this._thumbCompensator.GetPosition(e.HorizontalOffset, e.VerticalOffset);
            // The raw angle of the press point inside the interaction area. A click uses it
            // directly, and a drag uses it as the first reference.
            this._lastMousePositionRawAngle = AngleUtility.GetInverseAngle(this._lastMousePosition, this.InteractionAreaActualSize);

            if (this.IsKeyboardIncrementDecrementEnabled)
            {
                // Focus is taken only when keyboard stepping is on, so the arrow keys then reach
                // this control.
                this.Focus();
            }
        }

        internal void OnDragDelta(object sender, DragDeltaEventArgs e)
        {
            // Any movement turns the press into a drag, even when drag gestures are disabled, so
            // the click jump is suppressed.
            this._clicking = false;

            if (this.InteractionMode.HasFlag(NumericPointerInteractionModes.Drag))
            {
                this._dragging = true;

                // Mouse Interaction Area has a margin which is used to make the highlight look pretty, but at the same time, we need the mouse interaction area
                // in the WPF world to match up with the MouseInteractionArea in the Silverlight world, so these two things are at odds.  If we just give
                // it a negative margin, it'll look bad in Silverlight (too much) and be less responsive in Point and Click.  So, we're going to have to do some math to
                // adjust the mouse positions based on how the margin is being applied in the layout.
                Point newMousePosition = this._thumbCompensator.AdjustPosition(this._lastMousePosition, e.HorizontalChange, e.VerticalChange);

                double newMousePositionRawAngle = AngleUtility.GetInverseAngle(newMousePosition, this.InteractionAreaActualSize);

                // Only the change since the last event is applied. For example, last 100 and new
                // 90 gives delta 10, so the value becomes last minus 10. Across the 0/360 seam,
                // last 1 and new 359 gives delta -358, which after modulo-360 coercion is a
                // 2-degree move.
                double delta = this._lastMousePositionRawAngle - newMousePositionRawAngle;

                this.ChangeValue(this._lastCoercedValue - delta, PropertyChangeSource.Interactive);

                this._lastMousePosition = newMousePosition;
                this._lastMousePositionRawAngle = AngleUtility.GetInverseAngle(this._lastMousePosition, this.InteractionAreaActualSize);
                // Reading back the coerced value keeps the next step based on the wrapped 0-360
                // heading rather than an unbounded sum.
                this._lastCoercedValue = this.CoercedValue;
            }
        }

        internal void OnDragCompleted(object sender, DragCompletedEventArgs e)
        {
            if (this._clicking)
            {
                // Rotates by the gap between 90 and the clicked raw angle. For example, a raw
                // angle of 90 changes nothing, and a raw angle of 30 adds 60.
                double deltaInDegree = 90 - this._lastMousePositionRawAngle;
                this.ChangeValue(this.CoercedValue + deltaInDegree, PropertyChangeSource.Interactive);
            }
            else if (this._dragging && e.Canceled)
            {
                this.ChangeValue(this._originalCoercedValue, PropertyChangeSource.Interactive);
            }

            // Both flags are reset whatever the outcome, so the next press starts fresh and
            // OnCoercedValueChanged animates again.
            this._dragging = false;
            this._clicking = false;
        }

        #endregion

        #region Keyboard

        /// <summary>
        /// Uses the arrow keys to increment and decrement when <see cref="NumericControl{TNumeric, TPhysical}.IsKeyboardIncrementDecrementEnabled" /> is <c>true</c>.
        /// </summary><param name="e">Event data describing the <see cref="E:System.Windows.UIElement.KeyDown" /> event.</param>
        /// <remarks>Right increments by 1. Left decrements by 1.</remarks>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (this.TryOnKeyDown(e.Key))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Attempts to process the <see cref="E:UIElement.KeyDown" /> event using the specified <see cref="KeyEventArgs" />.
        /// </summary>
        /// <returns>
        /// <see langword="true" /> if the key was handled, otherwise <see langword="false" />.
        /// </returns>
        /// <param name="key">The <see cref="Key" /> to handle.</param>
        internal bool TryOnKeyDown(Key key)
        {
            if (this.IsKeyboardIncrementDecrementEnabled)
            {
                switch (key)
                {
                    case Key.Right:
                        this.IncrementByMultiple(1, PropertyChangeSource.Interactive);
                        return true;
                    case Key.Left:
                        this.IncrementByMultiple(-1, PropertyChangeSource.Interactive);
                        return true;
                }
            }

            // Keys other than Left and Right, or any key while keyboard stepping is off, are left
            // unhandled so they continue to route.
            return false;
        }

        #endregion Keyboard

        /// <summary>
        /// Coerces a value.
        /// </summary>
        /// <param name="value">The value to coerce.</param>
        /// <returns>The coerced value.</returns>
        protected override double CoerceValueCore(double value)
        {
            // Keeps the heading within 0-360 however far dragging or stepping has pushed it; for
            // example, 370 becomes 10.
            return MathUtility.PositiveModulus(value, 360.0);
        }

        /// <summary>
        /// Causes subclasses to implement custom behavior for changes in this.CoercedValue.
        /// Rotates the compass to the new heading.
        /// </summary>
        /// <param name="oldValue">The old value before it was coerced.</param>
        /// <param name="newValue">The new value after it was coerced.</param>
        protected override void OnCoercedValueChanged(double oldValue, double newValue)
        {
            base.OnCoercedValueChanged(oldValue, newValue);

            // While dragging, rotation is immediate so the rose follows the pointer instead of
            // trailing a three-second animation.
            bool useAnimation = !this._dragging && this.UseAnimation;
            this.RotateCompassToCoercedValue(useAnimation);
        }

        /// <summary>
        /// Rotates the compass to the new heading.
        /// </summary>
        /// <param name="useAnimation">if set to <c>true</c> the storyboard will use animation.</param>
        private void RotateCompassToCoercedValue(bool useAnimation)
        {
            if (this.RotationAnimationStoryboard != null && this.CompassRose != null && this._rotationAnimation != null)
            {
                // The display angle is the negated heading. The increment is taken as the shortest
                // circular turn from the current display angle, so going from heading 350 to 10
                // turns the rose 20 degrees instead of 340.
                double angleIncrement = AngleUtility.GetMinimumCircularAngle(-this.CoercedValue, this._previousDisplayAngle);
                double endingAngle = this._previousDisplayAngle + angleIncrement;

                // The storyboard is paused before retargeting and then restarted with the new end
                // angle. A zero duration makes the rose jump straight there.
                this.RotationAnimationStoryboard.Pause();
                this._rotationAnimation.Duration = new Duration(useAnimation ? _animationTime : TimeSpan.Zero);
                this._rotationAnimation.To = endingAngle;
                this.RotationAnimationStoryboard.Begin();

                // Storing the unwrapped end angle keeps later shortest-turn calculations
                // continuous with what is on screen.
                this._previousDisplayAngle = endingAngle;
            }
        }

        #region Interaction Mode Handling

        /// <summary>
        /// Handler for when the interaction mode changed.
        /// </summary>
        /// <param name="d">The <see cref="DependencyObject"/> that the property is set on.</param>
        /// <param name="e">The <see cref="DependencyPropertyChangedEventArgs"/> that contains event data.</param>
        private static void InteractionModeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((Compass)d).InteractionModeChanged((NumericPointerInteractionModes)e.NewValue);
        }

        /// <summary>
        /// Handler for when the interaction mode changed.
        /// </summary>
        /// <param name="newMode">The new mode chosen.</param>
        private void InteractionModeChanged(NumericPointerInteractionModes newMode)
        {
            this.UpdateAvailableInteractions(newMode);

            // Only an active drag whose drag gesture was just removed is cancelled. The Thumb then
            // reports a canceled completion, which restores the original heading.
            bool forceCompleted = this._dragging && !newMode.HasFlag(NumericPointerInteractionModes.Drag);

            if (forceCompleted && this.MouseInteractionArea != null)
            {
                this.MouseInteractionArea.CancelDrag();
            }
        }

        /// <summary>
        /// Updates which interactions are available based on the interaction mode chosen.
        /// </summary>
        /// <param name="mode">The mode chosen.</param>
        private void UpdateAvailableInteractions(NumericPointerInteractionModes mode)
        {
            this.IsKeyboardIncrementDecrementEnabled = mode.HasFlag(NumericPointerInteractionModes.ArrowKeys);
            this.IsScrollWheelIncrementDecrementEnabled = mode.HasFlag(NumericPointerInteractionModes.ScrollWheel);
            // Only ReadOnly makes the control read-only. Any other flag combination leaves it
            // editable, even if no gesture could change the value.
            this.IsReadOnly = mode == NumericPointerInteractionModes.ReadOnly;
        }

        #endregion

        /// <summary>
        /// Creates the ticks for the compass rose (36 of them).
        /// </summary>
        /// <param name="compassRoseEdgeRegion">The compass rose edge region.</param>
        private void CreateTicks(EdgeRegion compassRoseEdgeRegion)
        {
            // 36 major ticks at 1/36 steps, 10 degrees apart, each with a minor tick half a step
            // (5 degrees) later.
            for (double position = 0; position < 1; position += (1 / (double)TickCount))
            {
                compassRoseEdgeRegion.Children.Add(this.CreateTickLine(MajorTickLength, position));
                compassRoseEdgeRegion.Children.Add(this.CreateTickLine(MinorTickLength, position + (1 / (double)(2 * TickCount))));
            }
        }

        /// <summary>
        /// Creates the labels for the compass rose.
        /// </summary>
        /// <param name="compassRoseEdgeRegion">The compass rose edge region.</param>
        private static void CreateLabels(EdgeRegion compassRoseEdgeRegion)
        {
            // Steps of 360/12 = 30 degrees give labels at 0, 30, ..., 330. Each position is the
            // fraction of a full turn, for example 90 gives 0.25.
            for (int i = 0; i < 360; i += 360 / AngleLabelCount)
            {
                double position = i / 360.0;
                compassRoseEdgeRegion.Children.Add(CreateLabel(GetDirectionName(i), position));
            }
        }

        /// <summary>
        /// Gets the direction name for the given whole number heading.
        /// </summary>
        /// <param name="degrees">The heading in degrees.</param>
        /// <returns>The direction as text to display.</returns>
        private static string GetDirectionName(int degrees)
        {
            switch (degrees)
            {
                case 0:
                    return "N";
                case 90:
                    return "E";
                case 180:
                    return "S";
                case 270:
                    return "W";
                default:
                    // Non-cardinal headings are shown in tens: 30 gives "3" and 240 gives "24".
                    return (degrees / 10).ToString(CultureInfo.CurrentCulture);
            }
        }

        /// <summary>
        /// Creates a label for the compass rose.
        /// </summary>
        /// <param name="label">The label text.</param>
        /// <param name="position">The position of the label.</param>
        /// <returns>The configured label.</returns>
        private static TextBlock CreateLabel(string label, double position)
        {
            TextBlock textBlock = new TextBlock() { Text = label };
            EdgeRegion.SetRelativePosition(textBlock, position);
            EdgeRegion.SetRelativeOrientation(textBlock, RelativeOrientation.Perpendicular);
            EdgeRegion.SetGroup(textBlock, LabelGroup);
            return textBlock;
        }

        /// <summary>
        /// Creates a tick mark in the compass rose with a given length and position.
        /// </summary>
        /// <param name="length">The length of the line.</param>
        /// <param name="position">The position of the line.</param>
        /// <returns>The created line.</returns>
        private Line CreateTickLine(double length, double position)
        {
            Line tickLine = new Line() { Y2 = length };
            // Tick stroke follows Foreground through a binding taken from the cache, so each
            // property's binding is created only once.
            tickLine.SetBinding(Shape.StrokeProperty, this.Bindings[Control.ForegroundProperty]);
            EdgeRegion.SetRelativePosition(tickLine, position);
            EdgeRegion.SetRelativeOrientation(tickLine, RelativeOrientation.Perpendicular);
            EdgeRegion.SetGroup(tickLine, TickGroup);
            return tickLine;
        }
        #endregion Methods

        #region NumericControl Methods

        /// <summary>
        /// Gets the <see cref="Range{T}" /> which defines the actual values possible for a numeric control.
        /// </summary>
        protected override Range<double> ActualRange
        {
            get { return Compass._actualRangeBackingField; }
        }
        #endregion

        /// <summary>
        /// Gets the cache of bindings keyed by dependency property, which will only be instantiated
        /// once per binding which is used.
        /// </summary>
        /// <returns>The bindings cache.</returns>
        private LazyMap<DependencyProperty, Binding> GetBindingsCache()
        {
            // The factory runs lazily, the first time a given dependency property is requested.
            return new LazyMap<DependencyProperty, Binding>(
                dp => this.CreateBinding(dp));
        }
    }
}
