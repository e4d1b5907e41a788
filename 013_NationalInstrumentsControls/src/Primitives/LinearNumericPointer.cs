/*
 * Implements a pointer that moves along a straight bar, horizontal or vertical, and turns mouse
 * positions into scale values. CalculatePointerRelativeDragValue converts two points into
 * fractions of the bar length. CalculatePointerValue combines them with the relative value
 * captured in OnClickOrDragStart, clamps the result to 0 through 1 and inverse-maps it through the
 * scale's data mapper to a TValue. IsInverted follows the scale data mapper both ways: a change on
 * the control is pushed to the mapper, and an inversion change reported by the mapper is written
 * back.
 */
namespace NationalInstruments.Controls.Primitives
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Automation.Peers;
    using System.Windows.Controls;
    using System.Windows.Media;
    using NationalInstruments.Controls.Internal;
    using NationalInstruments.Restricted;

    public abstract class LinearNumericPointer<TValue, TOffset> : NumericPointer<TValue, TOffset>, ILinearNumericPointerControl
    {
        /// <summary>
        /// Identifies the <see cref="Orientation"/> dependency property.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1000:DoNotDeclareStaticMembersOnGenericTypes",
            Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty OrientationProperty =
            DependencyProperty.Register(
                "Orientation",
                typeof(Orientation),
                typeof(LinearNumericPointer<TValue, TOffset>),
                new PropertyMetadata(Orientation.Horizontal),
                DependencyPropertyCallbacks.IsValidEnum<Orientation>);

        /// <summary>
        /// Identifies the <see cref="IsInverted"/> dependency property.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1000:DoNotDeclareStaticMembersOnGenericTypes",
            Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty IsInvertedProperty =
            DependencyProperty.Register(
                "IsInverted",
                typeof(bool),
                typeof(LinearNumericPointer<TValue, TOffset>),
                new PropertyMetadata(false, IsInvertedChangedShim));

        /// <summary>
        /// Identifies the <see cref="ScaleLocation"/> dependency property.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1000:DoNotDeclareStaticMembersOnGenericTypes",
            Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty ScaleLocationProperty =
            DependencyProperty.Register(
                "ScaleLocation",
                typeof(RelativeLocation),
                typeof(LinearNumericPointer<TValue, TOffset>),
                new PropertyMetadata(RelativeLocation.Far),
                DependencyPropertyCallbacks.IsValidEnum<RelativeLocation>);
        
        /// <summary>
        /// Identifies the <see cref="Fill"/> dependency property.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1000:DoNotDeclareStaticMembersOnGenericTypes",
            Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty FillProperty =
            DependencyProperty.Register(
                "Fill",
                typeof(Brush),
                typeof(LinearNumericPointer<TValue, TOffset>),
                new PropertyMetadata(null, null, null));
        
        /// <summary>
        /// Identifies the <see cref="FillMode"/> dependency property.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1000:DoNotDeclareStaticMembersOnGenericTypes",
            Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty FillModeProperty =
            DependencyProperty.Register(
                "FillMode",
                typeof(NumericFillMode),
                typeof(LinearNumericPointer<TValue, TOffset>),
                new UIPropertyMetadata(NumericFillMode.ToMinimum, null, DependencyPropertyCallbacks.CoerceNullToNone<NumericFillMode>));
 
        /// <summary>
        /// On IsInverted property changed.
        /// </summary>
        private void OnIsInvertedChanged()
        {
            // Copied to a local so the null check and the write use the same mapper; with no
            // mapper the new value lives only on the control.
            var scaleDataMapper = ScaleDataMapper;
            if (scaleDataMapper != null)
            {
                // If the mapper reports this back through OnScaleDataMapperChanged, the write-back
                // finds IsInverted already equal, so no further change callback runs.
                scaleDataMapper.IsInverted = IsInverted;
            }
        }

        protected override void OnClickOrDragStart(Point clickPoint)
        {
            // Captures the pointer's relative position at the start of a gesture and clears the
            // offset from any earlier click; the click point is not used here.
            _startingRelativeValue = RelativeValue;
            _relativeOffsetFromClick = 0;
        }

        protected override TValue CalculatePointerValue(Point start, Point finish, bool isDrag)
        {
            double relativeStart, relativeFinish;
            CalculatePointerRelativeDragValue(start, finish, out relativeStart, out relativeFinish);

            double relativeValue;
            if (isDrag)
            {
                // Adds the movement since the start point to the captured value, minus the click
                // offset. With 0.3 captured and no click, a drag from 0.5 to 0.6 gives 0.3 + 0.6 -
                // 0.5 - 0 = 0.4, a move without a jump. After a click at 0.7, which sets the
                // offset to -0.4, a drag from 0.7 to 0.8 gives 0.3 + 0.8 - 0.7 + 0.4 = 0.8.
                relativeValue = _startingRelativeValue + relativeFinish - relativeStart - _relativeOffsetFromClick;
            }
            else
            {
                // A click jumps to the clicked fraction and records its distance from the captured
                // value, so a later drag continues from the clicked spot.
                relativeValue = relativeFinish;
                _relativeOffsetFromClick = _startingRelativeValue - relativeFinish;
            }

            // Points beyond either end of the bar give fractions below 0 or above 1, and these pin
            // the pointer to the scale's ends.
            var relativeClampedValue = MathUtility.Clamp(relativeValue, 0, 1);

            var scaleDataMapper = Scale.GetDataMapper(this).AssertType<Data.IDataMapper<TValue>>();
            TValue pointerValue;
            scaleDataMapper.TryInverseMap(relativeClampedValue, out pointerValue);
            return pointerValue;
        }

        protected override Point UpdateLastPosition(Point newPosition, Point oldPosition)
        {
            // Returning the old position leaves the remembered position unchanged. The drag
            // formula then measures finish minus start from that fixed point, not as a step per
            // move.
            return oldPosition;
        }

        protected override void OnScaleDataMapperChanged(Data.DataMapperChangedEventArgs e)
        {
            if (e.Source.OrdinalEqual(Data.DataMapperChangedEventArgs.IsInvertedSource))
            {
                // SetCurrentValue changes the effective value without replacing a binding or local
                // value set on IsInverted.
                SetCurrentValue(IsInvertedProperty, ScaleDataMapper.IsInverted);
            }
            
            base.OnScaleDataMapperChanged(e);
        }

        #region Properties

        /// <summary>
        /// Gets or sets the orientation of this control.
        /// </summary>
        public Orientation Orientation
        {
            get { return (Orientation)GetValue(OrientationProperty); }
            set { SetValue(OrientationProperty, value); }
        }

        /// <summary>
        /// Gets or sets whether the scale is inverted.
        /// </summary>
        public bool IsInverted
        {
            get { return (bool)GetValue(IsInvertedProperty); }
            set { SetValue(IsInvertedProperty, value); }
        }

        private static void IsInvertedChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((LinearNumericPointer<TValue, TOffset>)d).OnIsInvertedChanged();
        }

        /// <summary>
        /// Gets or sets which side of the bar the scale is displayed.
        /// </summary>
        public RelativeLocation ScaleLocation
        {
            get { return (RelativeLocation)GetValue(ScaleLocationProperty); }
            set { SetValue(ScaleLocationProperty, value); }
        }

        /// <summary>
        /// Accesses the fill brush.
        /// </summary>
        public Brush Fill
        {
            get { return (Brush)GetValue(FillProperty); }
            set { SetValue(FillProperty, value); }
        }

        /// <summary>
        /// Accesses the fill mode, which determines how the pointer will fill itself in.
        /// </summary>
        public NumericFillMode FillMode
        {
            get { return (NumericFillMode)GetValue(FillModeProperty); }
            set { SetValue(FillModeProperty, value); }
        }

        #endregion

        private void CalculatePointerRelativeDragValue(Point start, Point finish, out double relativeStart, out double relativeFinish)
        {
            var isHorizontal = this.Orientation.IsHorizontal();
            double barSize, dragStart, dragFinish;
            if (isHorizontal)
            {
                // Math.Max(1, ...) avoids dividing by zero while the element has no size, such as
                // before layout; a 0-pixel bar then counts as 1 pixel.
                barSize = Math.Max(1, InteractionElement.ActualWidth);
                dragStart = start.X;
                dragFinish = finish.X;
            }
            else
            {
                barSize = Math.Max(1, InteractionElement.ActualHeight);
                dragStart = start.Y;
                dragFinish = finish.Y;
            }

            // Horizontal example: on a 200-pixel-wide bar, X = 50 gives 0.25.
            relativeStart = dragStart / barSize;
            relativeFinish = dragFinish / barSize;

            if (!isHorizontal)
            {
                // vertical scales have opposite orientation as the relative values
                relativeStart = 1.0 - relativeStart;
                // WPF's Y grows downward, so on a 200-pixel-high bar, Y = 50 becomes 1 - 0.25 =
                // 0.75.
                relativeFinish = 1.0 - relativeFinish;
            }
        }

        /// <summary>
        /// Invokes a validation check on the current process.
        /// </summary>
        internal override IProxyLicenser LicenseCheck()
        {
            // Builds the licenser for this closed generic type, not the most derived type, unless
            // a subclass overrides it again.
            return new WpfStandardLicenser(typeof(LinearNumericPointer<TValue, TOffset>));
        }

        /// <summary>
        /// Per-gesture state: the offset between the captured value and the last click, and the
        /// relative value captured when the gesture began. OnClickOrDragStart resets both.
        /// </summary>
        private double _relativeOffsetFromClick;
        private double _startingRelativeValue;
    }
}
