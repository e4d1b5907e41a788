/*
 * Holds the settings for a range scale's major divisions as dependency properties: tick count,
 * tick length, and the label brush, formatter, orientation and visibility, plus track line
 * alignment. Every property has a static change callback with the same steps. If the object is
 * frozen, the callback puts back the old value and reports a read-only error. Some callbacks then
 * validate or coerce the new value. Finally each one calls OnSubpropertyChanged so the owner sees
 * the change. Each property has its own reverting flag, which stops the callback from acting on
 * the writes it makes itself.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;
using NIRelativeOrientation = NationalInstruments.Controls.RelativeOrientation;
using NIRelativeAlignment = NationalInstruments.Controls.RelativeAlignment;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// A type to configure major divisions of a <see cref="RangeScaleController{T}"/>.
    /// </summary>
    public class RangeScaleMajorDivisions : RangeScaleDivisions
    {
        #region Dependency Properties

        /// <summary>Identifies the <see cref="TickCount"/> dependency property.</summary>
        public static readonly DependencyProperty TickCountProperty =
            DependencyProperty.Register(
                "TickCount",
                typeof(int),
                typeof(RangeScaleMajorDivisions),
                new PropertyMetadata(-1, TickCountChangedShim));

        /// <summary>Identifies the <see cref="TickLabelBrush"/> dependency property.</summary>
        public static readonly DependencyProperty TickLabelBrushProperty =
            DependencyProperty.Register(
                "TickLabelBrush",
                typeof(Brush),
                typeof(RangeScaleMajorDivisions),
                new PropertyMetadata(new SolidColorBrush(Colors.Black), TickLabelBrushChangedShim));

        /// <summary>Identifies the <see cref="TickLabelFormat"/> dependency property.</summary>
        public static readonly DependencyProperty TickLabelFormatProperty =
            DependencyProperty.Register(
                "TickLabelFormat",
                typeof(ValueFormatter),
                typeof(RangeScaleMajorDivisions),
                new PropertyMetadata(null, TickLabelFormatChangedShim));

        /// <summary>Identifies the <see cref="TickLabelOrientation"/> dependency property.</summary>
        public static readonly DependencyProperty TickLabelOrientationProperty =
            DependencyProperty.Register(
                "TickLabelOrientation",
                typeof(NIRelativeOrientation),
                typeof(RangeScaleMajorDivisions),
                new PropertyMetadata(NIRelativeOrientation.None, TickLabelOrientationChangedShim));

        /// <summary>Identifies the <see cref="TickLabelVisibility"/> dependency property.</summary>
        public static readonly DependencyProperty TickLabelVisibilityProperty =
            DependencyProperty.Register(
                "TickLabelVisibility",
                typeof(Visibility),
                typeof(RangeScaleMajorDivisions),
                new PropertyMetadata(Visibility.Visible, TickLabelVisibilityChangedShim));

        /// <summary>Identifies the <see cref="TrackLineAlignment"/> dependency property.</summary>
        public static readonly DependencyProperty TrackLineAlignmentProperty =
            DependencyProperty.Register(
                "TrackLineAlignment",
                typeof(NIRelativeAlignment),
                typeof(RangeScaleMajorDivisions),
                new PropertyMetadata(NIRelativeAlignment.Near, TrackLineAlignmentChangedShim));

        /// <summary>Identifies the <see cref="TickLength"/> dependency property.</summary>
        public static readonly DependencyProperty TickLengthProperty =
            DependencyProperty.Register(
                "TickLength",
                typeof(double),
                typeof(RangeScaleMajorDivisions),
                new PropertyMetadata(5.0, TickLengthChangedShim));

        #endregion Dependency Properties

        #region Properties

        /// <summary>
        /// Gets or sets the number of tick marks.
        /// </summary>
        /// <value>The number of tick marks.</value>
        [Category(PropertyCategories.Appearance)]
        public int TickCount
        {
            get { return (int)GetValue(TickCountProperty); }
            set { SetValue(TickCountProperty, value); }
        }

        /// <summary>
        /// Set only while a callback is writing the old value back to TickCount. Writing that value
        /// fires TickCountChangedShim again, and this flag makes that nested call return at once
        /// instead of reverting or notifying a second time.
        /// </summary>
        private bool _privateBackingFieldForProperty_TickCount_RevertingDependencyPropertyChange_SL;
        
        /// <summary>
        /// Runs after TickCount already holds the new value, since a property-changed callback
        /// cannot refuse a value. A rejected change must therefore be undone by calling SetValue
        /// with e.OldValue.
        /// </summary>
        private static void TickCountChangedShim(
            DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var instance = (RangeScaleMajorDivisions)d;
            // True only during this callback's own restore write, so the nested call skips both
            // the frozen check and the notification.
            if (instance._privateBackingFieldForProperty_TickCount_RevertingDependencyPropertyChange_SL)
            {
                return;
            }
            // IsFrozen comes from the base class. On a frozen object the value is restored before
            // the error is reported, so the old value is already back in place when the guard
            // fails.
            if (instance.IsFrozen)
            {
                instance._privateBackingFieldForProperty_TickCount_RevertingDependencyPropertyChange_SL = true;
                instance.SetValue(TickCountProperty, e.OldValue);
                instance._privateBackingFieldForProperty_TickCount_RevertingDependencyPropertyChange_SL = false;
                // The guard is given a literal false condition, so on this path it always receives
                // the read-only message, formatted with the instance.
                DalneLix.GuardValue(instance, "this").Satisfies(false, "Cannot set a property on object '{0}' because it is in a read-only state.", instance);
            }

            
            // No range check is done for TickCount, so any int, including the default of -1,
            // reaches OnSubpropertyChanged unchanged.
            instance.OnSubpropertyChanged();
        }

        /// <summary>
        /// Gets or sets the brush for tick labels.
        /// </summary>
        /// <value>The brush for tick labels.</value>
        [Category(PropertyCategories.Appearance)]
        public Brush TickLabelBrush
        {
            get { return (Brush)GetValue(TickLabelBrushProperty); }
            set { SetValue(TickLabelBrushProperty, value); }
        }

        private bool _privateBackingFieldForProperty_TickLabelBrush_RevertingDependencyPropertyChange_SL;
        
        /// <summary>
        /// Uses the same frozen and revert steps as TickCountChangedShim. It also moves the
        /// nested-change hookup from the old brush to the new one, so edits inside the brush, not
        /// just a new brush, reach the owner.
        /// </summary>
        private static void TickLabelBrushChangedShim(
            DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var instance = (RangeScaleMajorDivisions)d;
            if (instance._privateBackingFieldForProperty_TickLabelBrush_RevertingDependencyPropertyChange_SL)
            {
                return;
            }
            if (instance.IsFrozen)
            {
                instance._privateBackingFieldForProperty_TickLabelBrush_RevertingDependencyPropertyChange_SL = true;
                instance.SetValue(TickLabelBrushProperty, e.OldValue);
                instance._privateBackingFieldForProperty_TickLabelBrush_RevertingDependencyPropertyChange_SL = false;
                DalneLix.GuardValue(instance, "this").Satisfies(false, "Cannot set a property on object '{0}' because it is in a read-only state.", instance);
            }
            



            // False is passed for the outgoing value and true for the incoming one, pairing
            // TickLabelBrushSubpropertyChanged_SL with whichever brush is current. The metadata
            // default is a single SolidColorBrush instance shared by every
            // RangeScaleMajorDivisions.
            e.OldValue.SafeSubpropertyChanged(instance.TickLabelBrushSubpropertyChanged_SL, false);
            e.NewValue.SafeSubpropertyChanged(instance.TickLabelBrushSubpropertyChanged_SL, true);

            instance.OnSubpropertyChanged();
        }

        /// <summary>
        /// Forwards any change inside the current brush to the same OnSubpropertyChanged
        /// notification that a brush replacement raises.
        /// </summary>
        private void TickLabelBrushSubpropertyChanged_SL(object sender, EventArgs e) { OnSubpropertyChanged(); }

        /// <summary>
        /// Gets or sets the formatter for tick labels.
        /// </summary>
        /// <value>The formatter for tick labels.</value>
        [Category(PropertyCategories.Appearance)]
        public ValueFormatter TickLabelFormat
        {
            get { return (ValueFormatter)GetValue(TickLabelFormatProperty); }
            set { SetValue(TickLabelFormatProperty, value); }
        }

        private bool _privateBackingFieldForProperty_TickLabelFormat_RevertingDependencyPropertyChange_SL;
        
        /// <summary>
        /// Follows the same steps as the brush callback, but for the ValueFormatter. Both the old
        /// formatter and the new one may be null, since null is the registered default.
        /// </summary>
        private static void TickLabelFormatChangedShim(
            DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var instance = (RangeScaleMajorDivisions)d;
            if (instance._privateBackingFieldForProperty_TickLabelFormat_RevertingDependencyPropertyChange_SL)
            {
                return;
            }
            if (instance.IsFrozen)
            {
                instance._privateBackingFieldForProperty_TickLabelFormat_RevertingDependencyPropertyChange_SL = true;
                instance.SetValue(TickLabelFormatProperty, e.OldValue);
                instance._privateBackingFieldForProperty_TickLabelFormat_RevertingDependencyPropertyChange_SL = false;
                DalneLix.GuardValue(instance, "this").Satisfies(false, "Cannot set a property on object '{0}' because it is in a read-only state.", instance);
            }
            



            // Moves TickLabelFormatSubpropertyChanged_SL from the previous formatter to the new
            // one, so changes inside the formatter also raise OnSubpropertyChanged.
            e.OldValue.SafeSubpropertyChanged(instance.TickLabelFormatSubpropertyChanged_SL, false);
            e.NewValue.SafeSubpropertyChanged(instance.TickLabelFormatSubpropertyChanged_SL, true);

            instance.OnSubpropertyChanged();
        }

        private void TickLabelFormatSubpropertyChanged_SL(object sender, EventArgs e) { OnSubpropertyChanged(); }

        /// <summary>
        /// Gets or sets the orientation of tick labels.
        /// </summary>
        /// <value>The orientation of tick labels.</value>
        [Category(PropertyCategories.Layout)]
        public NIRelativeOrientation TickLabelOrientation
        {
            get { return (NIRelativeOrientation)GetValue(TickLabelOrientationProperty); }
            set { SetValue(TickLabelOrientationProperty, value); }
        }

        private bool _privateBackingFieldForProperty_TickLabelOrientation_RevertingDependencyPropertyChange_SL;
        
        /// <summary>
        /// After the frozen check, passes the new value through TickLabelOrientationCoerce. The
        /// notification is only raised for a value that coercion leaves unchanged.
        /// </summary>
        private static void TickLabelOrientationChangedShim(
            DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var instance = (RangeScaleMajorDivisions)d;
            if (instance._privateBackingFieldForProperty_TickLabelOrientation_RevertingDependencyPropertyChange_SL)
            {
                return;
            }
            if (instance.IsFrozen)
            {
                instance._privateBackingFieldForProperty_TickLabelOrientation_RevertingDependencyPropertyChange_SL = true;
                instance.SetValue(TickLabelOrientationProperty, e.OldValue);
                instance._privateBackingFieldForProperty_TickLabelOrientation_RevertingDependencyPropertyChange_SL = false;
                DalneLix.GuardValue(instance, "this").Satisfies(false, "Cannot set a property on object '{0}' because it is in a read-only state.", instance);
            }
            



            var value = e.NewValue;
            // A null value becomes NIRelativeOrientation.None; any other value comes back as it
            // is.
            var valueCoerced = TickLabelOrientationCoerce(d, value);
            // Object.Equals compares the boxed enum values by content. A plain == on the two
            // object references would report a difference even for equal values.
            if (!Object.Equals(valueCoerced, value))
            {
                // Writing the coerced value runs this callback again with None as the new value.
                // That nested call finds nothing to coerce and raises the notification, so the
                // outer call does not notify as well.
                instance.SetValue(TickLabelOrientationProperty, valueCoerced);
            }
            else
            {
                instance.OnSubpropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets a value that indicates the visibility of tick labels. 
        /// </summary>
        /// <value>A value that indicates the visibility of tick labels.</value>
        [Category(PropertyCategories.Appearance)]
        public Visibility TickLabelVisibility
        {
            get { return (Visibility)GetValue(TickLabelVisibilityProperty); }
            set { SetValue(TickLabelVisibilityProperty, value); }
        }

        private bool _privateBackingFieldForProperty_TickLabelVisibility_RevertingDependencyPropertyChange_SL;
        
        /// <summary>
        /// Rejects Visibility values that DependencyPropertyCallbacks.IsValidEnum does not accept,
        /// using the same flag-guarded restore as the frozen case.
        /// </summary>
        private static void TickLabelVisibilityChangedShim(
            DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var instance = (RangeScaleMajorDivisions)d;
            if (instance._privateBackingFieldForProperty_TickLabelVisibility_RevertingDependencyPropertyChange_SL)
            {
                return;
            }
            if (instance.IsFrozen)
            {
                instance._privateBackingFieldForProperty_TickLabelVisibility_RevertingDependencyPropertyChange_SL = true;
                instance.SetValue(TickLabelVisibilityProperty, e.OldValue);
                instance._privateBackingFieldForProperty_TickLabelVisibility_RevertingDependencyPropertyChange_SL = false;
                DalneLix.GuardValue(instance, "this").Satisfies(false, "Cannot set a property on object '{0}' because it is in a read-only state.", instance);
            }
            
            var value = e.NewValue;
            // Needed because any integer can be cast to Visibility and stored, even one that names
            // no member of the enum.
            var isValidEnum = DependencyPropertyCallbacks.IsValidEnum<Visibility>(
                value);
            if (!isValidEnum)
            {
                // The flag stops the nested callback from running the enum check again on the old
                // value. The old value is restored before the guard reports the bad value.
                instance._privateBackingFieldForProperty_TickLabelVisibility_RevertingDependencyPropertyChange_SL = true;
                instance.SetValue(TickLabelVisibilityProperty, e.OldValue);
                instance._privateBackingFieldForProperty_TickLabelVisibility_RevertingDependencyPropertyChange_SL = false;
                DalneLix.GuardParam(value, "value").Satisfies(false, "'{0}' is not a valid value for property 'TickLabelVisibility'.", value);
            }
            
            instance.OnSubpropertyChanged();
        }

        /// <summary>
        /// Gets or sets the relative horizontal alignment of the track line.
        /// </summary>
        /// <value>The relative horizontal alignment of the track line.</value>
        [Category(PropertyCategories.Layout)]
        public NIRelativeAlignment TrackLineAlignment
        {
            get { return (NIRelativeAlignment)GetValue(TrackLineAlignmentProperty); }
            set { SetValue(TrackLineAlignmentProperty, value); }
        }

        private bool _privateBackingFieldForProperty_TrackLineAlignment_RevertingDependencyPropertyChange_SL;
        
        /// <summary>
        /// The same enum check and restore as TickLabelVisibilityChangedShim, applied to
        /// NIRelativeAlignment. The default is Near.
        /// </summary>
        private static void TrackLineAlignmentChangedShim(
            DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var instance = (RangeScaleMajorDivisions)d;
            if (instance._privateBackingFieldForProperty_TrackLineAlignment_RevertingDependencyPropertyChange_SL)
            {
                return;
            }
            if (instance.IsFrozen)
            {
                instance._privateBackingFieldForProperty_TrackLineAlignment_RevertingDependencyPropertyChange_SL = true;
                instance.SetValue(TrackLineAlignmentProperty, e.OldValue);
                instance._privateBackingFieldForProperty_TrackLineAlignment_RevertingDependencyPropertyChange_SL = false;
                DalneLix.GuardValue(instance, "this").Satisfies(false, "Cannot set a property on object '{0}' because it is in a read-only state.", instance);
            }
            
            var value = e.NewValue;
            var isValidEnum = DependencyPropertyCallbacks.IsValidEnum<NIRelativeAlignment>(
                value);
            if (!isValidEnum)
            {
                instance._privateBackingFieldForProperty_TrackLineAlignment_RevertingDependencyPropertyChange_SL = true;
                instance.SetValue(TrackLineAlignmentProperty, e.OldValue);
                instance._privateBackingFieldForProperty_TrackLineAlignment_RevertingDependencyPropertyChange_SL = false;
                DalneLix.GuardParam(value, "value").Satisfies(false, "'{0}' is not a valid value for property 'TrackLineAlignment'.", value);
            }
            
            instance.OnSubpropertyChanged();
        }

        /// <summary>
        /// Gets or sets the tick length in logical pixels.
        /// </summary>
        /// <value>The tick length in logical pixels.</value>
        [Category(PropertyCategories.Layout)]
        public double TickLength
        {
            get { return (double)GetValue(TickLengthProperty); }
            set { SetValue(TickLengthProperty, value); }
        }

        private bool _privateBackingFieldForProperty_TickLength_RevertingDependencyPropertyChange_SL;
        
        /// <summary>
        /// After the frozen check, limits the length with
        /// DependencyPropertyCallbacks.CoerceNonNegative. The default length is 5.0.
        /// </summary>
        private static void TickLengthChangedShim(
            DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var instance = (RangeScaleMajorDivisions)d;
            if (instance._privateBackingFieldForProperty_TickLength_RevertingDependencyPropertyChange_SL)
            {
                return;
            }
            if (instance.IsFrozen)
            {
                instance._privateBackingFieldForProperty_TickLength_RevertingDependencyPropertyChange_SL = true;
                instance.SetValue(TickLengthProperty, e.OldValue);
                instance._privateBackingFieldForProperty_TickLength_RevertingDependencyPropertyChange_SL = false;
                DalneLix.GuardValue(instance, "this").Satisfies(false, "Cannot set a property on object '{0}' because it is in a read-only state.", instance);
            }
            


            var value = e.NewValue;
            // When the helper returns something other than the incoming boxed double, that result
            // is written back. Writing it re-enters this callback, and the notification is left to
            // that nested call.
            var valueCoerced = DependencyPropertyCallbacks.CoerceNonNegative<double>(d, value);
            if (!Object.Equals(valueCoerced, value))
            {
                instance.SetValue(TickLengthProperty, valueCoerced);
            }
            else
            {
                instance.OnSubpropertyChanged();
            }
        }

        #endregion Properties

        #region Methods
        /// <summary>
        /// Freeze all dependency properties marked with <see cref="FreezePropertyAttribute"/> attribute.
        /// </summary>
        protected override void FreezeProperties()
        {
            // The base class freezes its own properties first. The two reference-type values here
            // are then frozen as well, because freezing this object alone does not lock a brush or
            // formatter that could still be changed from outside.
            base.FreezeProperties();
            

            TickLabelBrush.SafeFreeze();
            TickLabelFormat.SafeFreeze();
        }

        #endregion Methods
        
        #region Dependency Property CoerceValue Callbacks

        /// <summary>
        /// CoerceValue callback for <see cref="TickLabelOrientation"/> dependency property.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "sender", Justification = "Must match Boilen template.")]
        private static object TickLabelOrientationCoerce(DependencyObject sender, object value)
        {
            // Only null is replaced. Every other object, including an orientation that names no
            // enum member, is returned unchanged.
            if (value == null) { return NIRelativeOrientation.None; }
            return value;
        }

        #endregion // Dependency Property CoerceValue Callbacks
    }
}
