using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Base for knobs, gauges and meters whose pointer follows ScaleArc. It turns a mouse position
    /// into an angle around the track center and then into a value through the scale's data mapper.
    /// </summary>
    public abstract class RadialNumericPointer<TValue, TOffset> : NumericPointer<TValue, TOffset>
    {
        /// <summary>
        /// The <see cref="DependencyProperty"/> for the <see cref="ScaleArc"/> property.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty ScaleArcProperty;
        /// <summary>
        /// The <see cref="DependencyProperty"/> for the <see cref="AllowsValueWraparound"/> property.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty AllowsValueWraparoundProperty;

        /// <summary>
        /// Angle gap, in degrees, between the pointer and the point where the current drag was
        /// grabbed. It is added to every later drag angle so the pointer does not jump to the
        /// cursor. Zero means no correction.
        /// </summary>
        private double _screenAngleDragOffset;

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
        static RadialNumericPointer()
        {
            // Wraparound is off by default, so dragging past either end of the arc stops at that
            // end.
            AllowsValueWraparoundProperty = DependencyProperty.Register("AllowsValueWraparound", typeof(bool), typeof(RadialNumericPointer<TValue, TOffset>), new PropertyMetadata(false));
            // The shared default ArcSweep is frozen because every instance that never sets
            // ScaleArc uses this one object.
            ScaleArcProperty = DependencyProperty.Register("ScaleArc", typeof(ArcSweep), typeof(RadialNumericPointer<TValue, TOffset>), new PropertyMetadata(new ArcSweep().SafeFreeze(), ScaleArcChangedShim));
        }
                      
        /// <summary>
        /// The arc that defines the path of the numeric pointer.
        /// </summary>
        [Category("Appearance")]
        public ArcSweep ScaleArc
        {
            get { return (ArcSweep)GetValue(ScaleArcProperty); }
            set { SetValue(ScaleArcProperty, value); }
        }

        /// <summary>
        /// Handles the shim for <see cref="ScaleArc"/> property changes.
        /// </summary>
        private static void ScaleArcChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // A default or style value is frozen before use. A locally set arc stays mutable so
            // its own subproperty changes can still be watched.
            RadialNumericPointer<TValue, TOffset> target = (RadialNumericPointer<TValue, TOffset>)d;
            var localValue = target.ReadLocalValue(ScaleArcProperty);
            if (ReferenceEquals(localValue, DependencyProperty.UnsetValue))
            {
                e.NewValue.SafeFreeze();
            }

            // Unhook from the old arc before hooking the new one, so edits to a replaced arc no
            // longer reach this control.
            e.OldValue.SafeSubpropertyChanged(target.ScaleArcSubpropertyChanged_SL, false);
            e.NewValue.SafeSubpropertyChanged(target.ScaleArcSubpropertyChanged_SL, true);

            // Runs for both a whole-arc replacement and a subproperty edit, so IsInvertedScale
            // always tracks the current sweep sign.
            target.OnScaleArcChanged();
        }

        private void ScaleArcSubpropertyChanged_SL(object sender, System.EventArgs e)
        {
            OnScaleArcChanged();
        }

        /// <summary>
        /// Gets or sets a value indicating whether changing the <see cref="NumericPointer{TValue, TOffset}.Value"/> 
        /// will wrap around from <see cref="NumericPointer{TValue, TOffset}.Minimum"/> 
        /// to <see cref="NumericPointer{TValue, TOffset}.Maximum"/> and iterate around the <see cref="ScaleArc"/> 
        /// as a circular scale.
        /// </summary>
        /// <value>
        /// <c>true</c> if allowing the <see cref="NumericPointer{TValue, TOffset}.Value"/> to wraparound; 
        /// otherwise, <c>false</c>. The default is <c>false</c>.
        /// </value>
        [Category("Behavior")]
        public bool AllowsValueWraparound
        {
            get { return (bool)GetValue(AllowsValueWraparoundProperty); }
            set { SetValue(AllowsValueWraparoundProperty, value); }
        }

        /// <summary>
        /// Performs pointer movement-related operations, such as setting the <see cref="NumericPointer{TValue, TOffset}.Value"/> 
        /// of the control according to the pointer movement.
        /// </summary>
        /// <param name="clickPoint">Location of the mouse this frame.</param>
        protected override void OnMouseLivesWhenLeftButtonDown(Point clickPoint)
        {
            // don't allow dragging on snap mode since jumping happens in OnMouseLeftButtonDown
            if (((Enum) InteractionMode).HasFlag(NumericPointerInteractionModes.SnapPointer))
            {
                // Snap mode moves the pointer on button down, so no grab offset is kept. Clearing
                // it stops a stale offset from an earlier drag leaking into CalculatePointerValue.
                _screenAngleDragOffset = 0;
                return;
            }

            //   transform the starting point into the angle that it represents
            //   calculate its distance from the current angle of the pointer (the "offset")
            //   now every time we get a new position, add it to the angle to determine the NEW ScaleArc
            //   and pin that new ScaleArc according to overshoot/wraparound options.

            var center = GetActualMouseAwareCenterPoint();

            // This is the same angle transform CalculatePointerValue uses, so the offset and later
            // drag angles are measured on one scale.
            double pointerClickAngle = AngleModifiedForSweepDirection(clickPoint, center);

            // Where the pointer is drawn now, from its relative value along the arc.
            var currentScreenAngle = AngleUtility.PercentToAngleInRange(RelativeValue, ScaleArc.StartAngle, ScaleArc.SweepAngle);

            // Example: pointer at 200 and grab at 190 gives an offset of 10. A later drag angle of
            // 250 then becomes 260.
            _screenAngleDragOffset = (currentScreenAngle - pointerClickAngle);
        }

        /// <summary>
        /// Calculates what the <see cref="NumericPointer{TValue, TOffset}.Value"/> 
        /// should be given the two points that have been captured and the state of the control. 
        /// </summary>
        /// <param name="start">The starting position.</param>
        /// <param name="finish">The finishing position.</param>
        /// <returns>The appropriate <see cref="NumericPointer{TValue, TOffset}.Value"/>.</returns>
        protected override TValue CalculatePointerValue(Point start, Point finish)
        {
            // Values are taken as percentages of the arc. This mapper converts those percentages
            // to and from TValue.
            var dataMapper = Scale.GetDataMapper(this).AssertType<IDataMapper<TValue>>();
            var center = GetActualMouseAwareCenterPoint();

            double pointerClickAngle = AngleModifiedForSweepDirection(finish, center);

            // When the offset is zero the raw angle is used unchanged and no re-normalizing is
            // done.
            if (0 != _screenAngleDragOffset)
            {
                pointerClickAngle += _screenAngleDragOffset;
                // Adding the offset can push the angle past a full turn, so it is folded back into
                // the plus or minus 360 range.
                pointerClickAngle = AngleUtility.ModAngleToBetweenNegAndPos360(pointerClickAngle, false);
            }

            double pinnedPercent;
            if (AllowsValueWraparound)
            {
                // With wraparound, the angle maps straight onto the arc and may jump from one end
                // to the other.
                pinnedPercent = AngleUtility.PinAnglePercent(ScaleArc.StartAngle, ScaleArc.SweepAngle, pointerClickAngle);
            }
            else
            {
                // Without wraparound, the current value is passed in so pinning can tell which end
                // a move past the arc's ends should stop at.
                double valuePercent = dataMapper.Map(CoercedValue);
                pinnedPercent = AngleUtility.PinAnglePercentWithoutWraparound(ScaleArc.StartAngle, ScaleArc.SweepAngle, valuePercent, pointerClickAngle);
            }

            TValue value;
            // The TryInverseMap result is ignored. If the mapping fails, whatever the mapper left
            // in value is returned.
            dataMapper.TryInverseMap(pinnedPercent, out value);
            return value;
        }

        private void OnScaleArcChanged()
        {
            // A negative sweep draws the scale backwards. A missing arc gives the default rather
            // than a failure.
            IsInvertedScale = ScaleArc.GetValueOrDefault(arc => arc.SweepAngle < 0);
        }

        /// <summary>
        /// The track geometry's origin in screen terms, which is the pivot all drag angles are
        /// measured around.
        /// </summary>
        private Point GetActualMouseAwareCenterPoint()
        {
            return Track.Geometry.RelativeToScreen(new Point(0, 0));
        }

        /// <summary>
        /// Turns the screen angle of a point into the angle convention of the arc's direction.
        /// Example: a screen angle of 30 becomes 330 for a positive sweep and 210 for a negative
        /// one.
        /// </summary>
        private double AngleModifiedForSweepDirection(Point target, Point center)
        {
            var absoluteScreenAngle = target.GetAbsoluteAngle(center);
            if (ScaleArc.SweepAngle < 0)
                return 180 + absoluteScreenAngle;
            else
                return 360 - absoluteScreenAngle;
        }
    }
}
