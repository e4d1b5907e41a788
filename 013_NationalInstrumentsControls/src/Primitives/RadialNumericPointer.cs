using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Provides an abstract class for support of radial numeric pointer types that allow user interaction.
    /// </summary>
    /// <typeparam name="TValue">The value type of the pointer.</typeparam>
    /// <typeparam name="TOffset">The offset type of the scale.</typeparam>
    public abstract class RadialNumericPointer<TValue, TOffset> : NumericPointer<TValue, TOffset>, IRadialNumericPointerControl
    {
        /// <summary>
        /// Identifies the <see cref="ScaleArc"/> dependency property.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty ScaleArcProperty =
            DependencyProperty.Register(
            nameof(ScaleArc),
            typeof(ArcSweep),
            typeof(RadialNumericPointer<TValue, TOffset>),
            new FrameworkPropertyMetadata(
                new ArcSweep(216, -252),
                FrameworkPropertyMetadataOptions.AffectsRender,
                ScaleArcChangedShim),
            DependencyPropertyCallbacks.IsNotNull<ArcSweep>);

        /// <summary>
        /// Identifies the <see cref="AllowValueWraparound"/> dependency property.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty AllowValueWraparoundProperty =
            DependencyProperty.Register(
            nameof(AllowValueWraparound),
            typeof(bool),
            typeof(RadialNumericPointer<TValue, TOffset>),
            new PropertyMetadata(false));

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
        static RadialNumericPointer()
        {
            InitializeType();
        }

        private static void InitializeType()
        {
            // Pointers of this type default to ReadOnly unless another mode is set.
            InteractionModeProperty.OverrideMetadata(
                                typeof(RadialNumericPointer<TValue, TOffset>),
                                new FrameworkPropertyMetadata(NumericPointerInteractionModes.ReadOnly));
        }

        /// <summary>
        /// Gets or sets a value that specifies the arc drawn on the <see cref="Scale"/> for this <see cref="RadialNumericPointer{TValue, TOffset}"/>.
        /// </summary>
        public ArcSweep ScaleArc
        {
            get { return (ArcSweep)GetValue(ScaleArcProperty); }
            set { SetValue(ScaleArcProperty, value); }
        }

        private static void ScaleArcChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((RadialNumericPointer<TValue, TOffset>)d).OnScaleArcChanged();
        }

        private void OnScaleArcChanged()
        {
        }

        /// <summary>
        /// Gets or sets a value that determines whether to allow the value to wrap around the scale when crossing the scale minimum or maximum.
        /// </summary>
        public bool AllowValueWraparound
        {
            get { return (bool)GetValue(AllowValueWraparoundProperty); }
            set { SetValue(AllowValueWraparoundProperty, value); }
        }

        private double _relativeAngleOffset;
        private double _mouseStart;

        #region Overrides

        /// <inheritdoc/>
        protected override void OnClickOrDragStart(Point clickPoint)
        {
            if (InteractionMode.HasFlag(NumericPointerInteractionModes.Snap))
            {
                // In Snap mode there is no offset, so the value follows the pointer directly.
                _relativeAngleOffset = 0;
                _mouseStart = GetRelativeValueFromMouseAngle(clickPoint, GetActualMouseAwareCenterPoint(), ScaleArc.StartAngle, ScaleArc.StartAngle + ScaleArc.SweepAngle, 0);
                return;
            }

            var scaleArc = ScaleArc;
            double sweepAngle = scaleArc.SweepAngle;
            double minimumAngle = scaleArc.StartAngle;
            double maximumAngle = minimumAngle + sweepAngle;
            var center = GetActualMouseAwareCenterPoint();

            _mouseStart = GetRelativeValueFromMouseAngle(clickPoint, center, minimumAngle, maximumAngle, 0);
            // This keeps the needle's current value under the grab point, so a drag moves it by
            // the change in angle instead of jumping it to the pointer.
            _relativeAngleOffset = RelativeValue - _mouseStart;
        }

        /// <inheritdoc/>
        protected override void OnMouseInteractionCompleted()
        {
            base.OnMouseInteractionCompleted();
            // The pin holds only for one interaction, so the next drag starts unpinned.
            _pinned = null;
        }
        
        /// <inheritdoc/>
        protected override TValue CalculatePointerValue(Point start, Point finish, bool isDrag)
        {
            var center = GetActualMouseAwareCenterPoint();
            var scaleArc = ScaleArc;
            double sweepAngle = scaleArc.SweepAngle;
            double minimumAngle = scaleArc.StartAngle;
            double maximumAngle = minimumAngle + sweepAngle;
            double mouseAngle;
            double relativeValue = GetRelativeValueFromMouseAngle(finish, center, minimumAngle, maximumAngle, _relativeAngleOffset, out mouseAngle);

            TValue value;
            if (isDrag &&
                !AllowValueWraparound)
            {
                // The direction is measured without the grab offset, against the angle where the
                // drag began.
                bool isIncreasingDirection = GetRelativeValueFromMouseAngle(finish, center, minimumAngle, maximumAngle, 0) - _mouseStart > 0;
                var lastRelativeValue = GetLastRelativeValue(start, center, scaleArc, minimumAngle, maximumAngle, isIncreasingDirection);
                // A jump of more than half the scale between two successive positions is taken as
                // crossing the gap or seam, not as real movement.
                var hasDiscontinuity = Math.Abs(relativeValue - lastRelativeValue) > 0.5;
                if (!_pinned.HasValue)
                {
                    if (hasDiscontinuity ||
                        relativeValue > 1)
                    {
                        // We are beyond the scale range by the amount that we would need to go around the circle.
                        // We must have clicked on one side of the graph, so pin based on whether we're at a visible
                        // scale extreme or not. If we aren't at a visible scale extreme, we'll just go to whichever
                        // extreme we get to first.
                        _pinned = !MathUtility.IsExactly(lastRelativeValue, 0.5) && MathUtility.VisibleRelativeRange.Contains(lastRelativeValue)
                            ? (Pinned)Math.Round(lastRelativeValue)
                            : (Pinned)GetClosestRelativeExtremeValue(mouseAngle, minimumAngle, maximumAngle);
                    }
                }
                else if ((_pinned == Pinned.Minimum && relativeValue < 0.5 && hasDiscontinuity) ||
                    (_pinned == Pinned.Maximum && 0.5 < relativeValue && relativeValue <= 1 && (lastRelativeValue >= 1 || hasDiscontinuity)))
                {
                    // We were pinned, but we've hit a different extreme of the scale after crossing the discontinuous threshold. Reset the pinned value.
                    _pinned = null;
                }
                if (_pinned != null)
                {
                    // We are clicked outside of the scale range but stopping at the scale range extreme because this is the opposite side of this scale.
                    relativeValue = (int)_pinned.Value;
                }
            }
            else if (relativeValue > 1)
            {
                // By pinning, we are clicked outside of the scale range but stopping at the scale range extreme.
                relativeValue = GetClosestRelativeExtremeValue(mouseAngle, minimumAngle, maximumAngle);
            }

            // This maps the relative position back to a TValue through the scale's data mapper.
            Scale.GetDataMapper(this).AssertType<IDataMapper<TValue>>().TryInverseMap(relativeValue, out value);
            return value;
        }

        /// <inheritdoc/>
        protected override Point UpdateLastPosition(Point newPosition, Point oldPosition)
        {
            // Returning the new point makes `start` in the next calculation the previous pointer
            // position, which GetLastRelativeValue relies on.
            return newPosition;
        }

        /// <inheritdoc/>
        protected override void OnScaleDataMapperChanged(DataMapperChangedEventArgs e)
        {
            if (!e.Source.OrdinalEqual(DataMapperChangedEventArgs.IsInvertedSource))
            {
                base.OnScaleDataMapperChanged(e);
                return;
            }

            // An inverted scale is shown by reversing the arc. The mapper flag is then cleared so
            // the flip is not applied twice.
            if (ScaleDataMapper.IsInverted)
            {
                this.SafeSetCurrentValue(ScaleArcProperty, ArcSweep.Invert(ScaleArc).SafeFreeze());
                ScaleDataMapper.IsInverted = false;
            }
        }

        #endregion

        #region Internals

        internal void SetRelativeAngleOffsetForTesting(double offset)
        {
            _relativeAngleOffset = offset;
        }

        internal override IProxyLicenser LicenseCheck()
        {
            return new WpfStandardLicenser(typeof(RadialNumericPointer<TValue, TOffset>));
        }

        internal virtual Point GetActualMouseAwareCenterPoint()
        {
            // The rotation center is the middle of InteractionElement. Overrides supply other
            // geometry.
            var size = InteractionElement.RenderSize;
            return new Point(size.Width / 2, size.Height / 2);
        }

        #endregion

        private double GetLastRelativeValue(Point start, Point center, ArcSweep scaleArc, double minimumAngle, double maximumAngle, bool isIncreasingDirection)
        {
            var comparer = Default<TValue>.Comparer;
            // On a full-circle arc, a value already at an end is reported as exactly that end when
            // moving further outward. The next step then counts as a discontinuity and pins.
            if (comparer != null && MathUtility.IsExactly(Math.Abs(scaleArc.SweepAngle), 360))
            {
                // We're on a discontinuity. Check to see if we're already at a scale boundary. If so, we need to pin to the boundary.
                if (comparer.Compare(PointerValue, Range.Maximum) == 0 & isIncreasingDirection)
                {
                    return 1;
                }
                else if (comparer.Compare(PointerValue, Range.Minimum) == 0 && !isIncreasingDirection)
                {
                    return 0;
                }
            }

            double mouseAngle;
            return GetRelativeValueFromMouseAngle(start, center, minimumAngle, maximumAngle, _relativeAngleOffset, out mouseAngle, isIncreasingDirection);
        }

        private static double GetRelativeValueFromMouseAngle(Point mouse, Point center, double minimumAngle, double maximumAngle, double relativeOffset)
        {
            double mouseAngle;
            return GetRelativeValueFromMouseAngle(mouse, center, minimumAngle, maximumAngle, relativeOffset, out mouseAngle);
        }

        private static double GetRelativeValueFromMouseAngle(Point mouse, Point center, double minimumAngle, double maximumAngle, double relativeOffset, out double mouseAngle)
        {
            return GetRelativeValueFromMouseAngle(mouse, center, minimumAngle, maximumAngle, relativeOffset, out mouseAngle, null);
        }

        /// <summary>
        /// Converts a pointer position to a fraction of the arc, where 0 is StartAngle and 1 is the
        /// arc end. Values above 1 mean the pointer is in the gap past the end. With the default
        /// arc (216, -252) the end is -36. A pointer at 180° gives (180-216)/-252 ≈ 0.14. A pointer
        /// at 300° is shifted to -60 and gives 276/252 ≈ 1.10.
        /// </summary>
        private static double GetRelativeValueFromMouseAngle(Point mouse, Point center, double minimumAngle, double maximumAngle, double relativeOffset, out double mouseAngle, bool? isIncreasingDirection)
        {
            double sweepAngle = maximumAngle - minimumAngle;
            // The offset is a fraction of the sweep, so it is turned into degrees before being
            // added to the pointer angle.
            double angleOffset = sweepAngle * relativeOffset;
            mouseAngle = AngleUtility.ModAngleToBetween0And360(AngleUtility.GetAbsoluteAngle(mouse, center) + angleOffset);

            // If the arc sweep is 360 degrees or more, it is possible to drag slowly to the start
            // (or end) of the arc and have it jump to the other end when it reaches that point,
            // because the arc is more or less a circle.
            //
            // This code checks to see if a relative value of zero indeed corresponds to the start of
            // the arc (which depends on whether the arc sweep is increasing (start angle to end angle)
            // or decreasing (start angle to end angle)), and ensures that it would jumps back to the start
            // (or end) if the mouse crosses the discontinuity in the circle.
            if (MathUtility.IsExactly(Math.Abs(sweepAngle), 360))
            {
                // On a full-circle arc the start and end share one angle. A nudge of 0.2° puts a
                // pointer sitting on that seam on the side matching the drag direction, so the
                // value does not jump to the other end.
                if (isIncreasingDirection != null && MathUtility.AreClose(mouseAngle, minimumAngle))
                {
                    double direction;
                    if (isIncreasingDirection.Value)
                    {
                        direction = sweepAngle < 0 ? -0.2 : 0.2;
                    }
                    else
                    {
                        direction = sweepAngle < 0 ? 0.2 : -0.2;
                    }
                    mouseAngle += direction;
                }
            }

            // Moves the angle one turn toward the sweep direction when it lies behind the start.
            // This keeps results in [0, 360/|sweep|) and never negative.
            if (sweepAngle > 0 && minimumAngle > mouseAngle ||
                sweepAngle < 0 && minimumAngle < mouseAngle)
            {
                mouseAngle += Math.Sign(sweepAngle) * 360;
            }

            double relativeValue = (mouseAngle - minimumAngle) / (maximumAngle - minimumAngle);
            return relativeValue;
        }

        private static double GetClosestRelativeExtremeValue(double mouseAngle, double minimumAngle, double maximumAngle)
        {
            double sweepAngle = maximumAngle - minimumAngle;
            // The distance to the start is taken one turn back, because values past 1 were shifted
            // a turn forward. With the default arc and a pointer at -60, the start distance is 84
            // and the end distance is 24, so the result is 1.
            double changedMouseAngle = mouseAngle - (Math.Sign(sweepAngle) * 360);
            double minimumDistance = Math.Abs(minimumAngle - changedMouseAngle);
            double maximumDistance = Math.Abs(maximumAngle - mouseAngle);
            return minimumDistance < maximumDistance ? 0 : 1;
        }

        private enum Pinned
        {
            /// <summary>
            /// These values double as the relative positions of the ends and are cast to and from
            /// double, so they must stay 0 and 1.
            /// </summary>
            Minimum = 0,
            Maximum = 1,
        }

        private Pinned? _pinned;
    }
}
