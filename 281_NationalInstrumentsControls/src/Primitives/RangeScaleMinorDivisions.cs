/*
 * Holds the settings for a range scale's minor divisions: tick count, track line alignment, and a
 * tick length given as a fraction of the major tick length. It uses the same callback steps as the
 * major divisions. A frozen object restores the old value and reports a read-only error, a
 * per-property flag stops the restore write from being handled again, and an accepted change ends
 * in OnSubpropertyChanged. Only TrackLineAlignment is validated.
 */
using System.ComponentModel;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;
using System.Windows;
using NIRelativeAlignment = NationalInstruments.Controls.RelativeAlignment;


namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// A type to configure minor divisions of a <see cref="RangeScaleController{T}"/>.
    /// </summary>
    public class RangeScaleMinorDivisions : RangeScaleDivisions
    {
        #region Dependency Properties

        /// <summary>Identifies the <see cref="TickCount"/> dependency property.</summary>
        public static readonly DependencyProperty TickCountProperty =
            DependencyProperty.Register(
                "TickCount",
                typeof(int),
                typeof(RangeScaleMinorDivisions),
                new PropertyMetadata(1, TickCountChangedShim));

        /// <summary>Identifies the <see cref="TrackLineAlignment"/> dependency property.</summary>
        public static readonly DependencyProperty TrackLineAlignmentProperty =
            DependencyProperty.Register(
                "TrackLineAlignment",
                typeof(NIRelativeAlignment),
                typeof(RangeScaleMinorDivisions),
                new PropertyMetadata(NIRelativeAlignment.Near, TrackLineAlignmentChangedShim));

        /// <summary>Identifies the <see cref="RelativeTickLength"/> dependency property.</summary>
        public static readonly DependencyProperty RelativeTickLengthProperty =
            DependencyProperty.Register(
                "RelativeTickLength",
                typeof(double),
                typeof(RangeScaleMinorDivisions),
                new PropertyMetadata(0.5, RelativeTickLengthChangedShim));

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
        /// True only while TickCountChangedShim writes e.OldValue back, so the nested callback
        /// raised by that write returns at once.
        /// </summary>
        private bool _privateBackingFieldForProperty_TickCount_RevertingDependencyPropertyChange_SL;
        
        /// <summary>
        /// Runs once TickCount already holds the new value. On a frozen object it restores the old
        /// value with the flag set, then reports the read-only error. The default count is 1.
        /// </summary>
        private static void TickCountChangedShim(
            DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var instance = (RangeScaleMinorDivisions)d;
            if (instance._privateBackingFieldForProperty_TickCount_RevertingDependencyPropertyChange_SL)
            {
                return;
            }
            // The restore comes before the guard, so the property holds its earlier value again
            // when the error is reported.
            if (instance.IsFrozen)
            {
                instance._privateBackingFieldForProperty_TickCount_RevertingDependencyPropertyChange_SL = true;
                instance.SetValue(TickCountProperty, e.OldValue);
                instance._privateBackingFieldForProperty_TickCount_RevertingDependencyPropertyChange_SL = false;
                DalneLix.GuardValue(instance, "this").Satisfies(false, "Cannot set a property on object '{0}' because it is in a read-only state.", instance);
            }

            
            // No range check is done, so any int reaches OnSubpropertyChanged as set.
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
        /// Rejects NIRelativeAlignment values that IsValidEnum does not accept, because a cast
        /// integer can be stored even if it names no member.
        /// </summary>
        private static void TrackLineAlignmentChangedShim(
            DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var instance = (RangeScaleMinorDivisions)d;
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
            // The flag-guarded restore stops the nested callback from checking the old value
            // again. The guard then receives the bad value with a false condition.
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
        /// Gets or sets the tick length in the range [0,1].
        /// This value determines the length of the tick as a percentage of the major divisions tick length.
        /// </summary>
        /// <value>The tick length in the range [0,1].</value>
        [Category(PropertyCategories.Appearance)]
        public double RelativeTickLength
        {
            get { return (double)GetValue(RelativeTickLengthProperty); }
            set { SetValue(RelativeTickLengthProperty, value); }
        }

        private bool _privateBackingFieldForProperty_RelativeTickLength_RevertingDependencyPropertyChange_SL;
        
        /// <summary>
        /// Only the frozen check is done. No clamping is applied here, so a value outside 0 to 1
        /// reaches OnSubpropertyChanged unchanged. The default of 0.5 gives minor ticks half the
        /// major length, for example 2.5 against a major length of 5.0.
        /// </summary>
        private static void RelativeTickLengthChangedShim(
            DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var instance = (RangeScaleMinorDivisions)d;
            if (instance._privateBackingFieldForProperty_RelativeTickLength_RevertingDependencyPropertyChange_SL)
            {
                return;
            }
            if (instance.IsFrozen)
            {
                instance._privateBackingFieldForProperty_RelativeTickLength_RevertingDependencyPropertyChange_SL = true;
                instance.SetValue(RelativeTickLengthProperty, e.OldValue);
                instance._privateBackingFieldForProperty_RelativeTickLength_RevertingDependencyPropertyChange_SL = false;
                DalneLix.GuardValue(instance, "this").Satisfies(false, "Cannot set a property on object '{0}' because it is in a read-only state.", instance);
            }
            


            // Raised for every accepted RelativeTickLength change, including changes that do not
            // alter the value's sign or size class.
            instance.OnSubpropertyChanged();
        }

        #endregion Properties

        #region Methods
        /// <summary>
        /// Freeze all dependency properties marked with <see cref="FreezePropertyAttribute"/> attribute.
        /// </summary>
        protected override void FreezeProperties()
        {
            // Only the base freeze is needed, because every property declared here is an int,
            // double or enum, so there is no nested freezable to lock.
            base.FreezeProperties();
        }

        #endregion Methods
        
    }
}
