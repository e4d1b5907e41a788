/*
 * Defines a numeric control whose Range, Minimum and Maximum are dependency properties kept in
 * step with one another. Each property's change callback validates the new value, puts the old
 * value back if it fails, reports the failure, and then forwards the change. A lazily created
 * NumericRangeHelper copies a new Range into Minimum and Maximum, or builds a Range from Minimum
 * and Maximum, using its own flags to stop the two directions from feeding back into each other.
 * The default for all three properties comes from the bounds of the TValue descriptor, so they
 * start out consistent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted;
using DependencyPropertyCallbacks = NationalInstruments.Controls.Internal.DependencyPropertyCallbacks;
using NationalInstruments.DataInfrastructure.Descriptors;


namespace NationalInstruments.Controls
{
    public abstract class FiniteNumericControl<TValue, TOffset> : NumericControl<TValue, TOffset>, IRangedNumeric<TValue>
    {
        /// <summary>
        /// Static field initializers run in textual order, and the three Register calls below read
        /// this field, so it must stay declared above them.
        /// </summary>
        private static readonly Range<TValue> _defaultRange = GenerateDefaultRange();

        #region Range

        ///// <summary>
        ///// Identifies the <see cref="Range"/> dependency property.
        ///// </summary> 
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty RangeProperty = DependencyProperty.Register(
            name: "Range",
            propertyType: typeof(Range<TValue>),
            ownerType: typeof(FiniteNumericControl<TValue, TOffset>),
            typeMetadata: new PropertyMetadata(_defaultRange, RangeChangedShim)
        );

        ///// <summary>
        ///// Gets or sets the <see cref="NationalInstruments.Controls.Range<TValue>"/> value for the
        ///// <see cref="Range"/> property, which indicates the current range of
        ///// the control.
        ///// </summary>
        ///// <value>
        ///// Type:<br/>
        ///// <see cref="NationalInstruments.Controls.Range<TValue>"/><br/><br/>
        ///// The initial default is the full possible range of TValue (as determined by the bounds of <see cref="Default<TValue>.Descriptor"/>).<br/>
        ///// </value>
       [Category("Behavior")]
        public Range<TValue> Range
        {
            get { return (Range<TValue>)GetValue(RangeProperty); }
            set { SetValue(RangeProperty, value); }
        }

        /// <summary>
        /// Callback for every change of Range, including the restoring change it makes itself.
        /// </summary>
        private static void RangeChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            FiniteNumericControl<TValue, TOffset> owner = (FiniteNumericControl<TValue, TOffset>)d;
            // Set only while this callback restores the old value. The SetValue below re-enters
            // this callback, and this early return keeps that nested call from validating or
            // propagating the old value again.
            if (owner._privateBackingFieldForProperty_Range_RevertingDependencyPropertyChange_SL)
            {
                return;
            }
            object newValue = e.NewValue;
            // Rejected ranges are undone before the failure is reported, so the property never
            // keeps a value that fails the check.
            if (!DependencyPropertyCallbacks.IsNotEmptyOrInfiniteRange<TValue>(newValue))
            {
                owner._privateBackingFieldForProperty_Range_RevertingDependencyPropertyChange_SL = true;
                owner.SetValue(RangeProperty, e.OldValue);
                owner._privateBackingFieldForProperty_Range_RevertingDependencyPropertyChange_SL = false;
                DalneLix.GuardParam(newValue, "value").Satisfies(false, "'{0}' is not a valid value for property 'Range'.", newValue);
            }
            // Valid ranges flow into the virtual overload, then into the private overload that
            // updates coercion and the helper.
            owner.OnRangeChanged((Range<TValue>)e.OldValue, (Range<TValue>)e.NewValue);
        }

        ///// <summary>
        ///// Called when the Range property changes.
        ///// </summary>
        ///// <param name="oldValue">
        ///// The old value of the Range property.
        ///// </param>
        ///// <param name="newValue">
        ///// The new value of the Range property.
        ///// </param>
        protected virtual void OnRangeChanged(Range<TValue> oldValue, Range<TValue> newValue)
        {
            // Overrides must call the base method, or Minimum and Maximum stop following Range and
            // the coerced value is not refreshed.
            OnRangeChanged();
        }

        #endregion Range

        #region Minimum

        ///// <summary>
        ///// Identifies the <see cref="Minimum"/> dependency property.
        ///// </summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register(
            name: "Minimum",
            propertyType: typeof(TValue),
            ownerType: typeof(FiniteNumericControl<TValue, TOffset>),
            typeMetadata: new PropertyMetadata(_defaultRange.Minimum, MinimumChangedShim)
        );

        ///// <summary>
        ///// Gets or sets the smallest value allowed in the <see cref="Range"/> of this control. This is a dependency property.
        ///// </summary>
        ///// <value>
        ///// Type:<br/>
        ///// TValue<br/><br/>
        ///// The initial default is the Minimum value of the default Range.<br/>
        ///// </value>
      [Category("Behavior")]
        [SuppressMessage("Microsoft.Security", "CA2119:SealMethodsThatSatisfyPrivateInterfaces", Justification = "Required to add Silverlight type converters to generic fields")]
        public virtual TValue Minimum
        {
            get { return (TValue)GetValue(MinimumProperty); }
            set { SetValue(MinimumProperty, value); }
        }

        /// <summary>
        /// Same undo-then-report pattern as the Range callback, but it checks a single bound
        /// through MinimumValidate.
        /// </summary>
        private static void MinimumChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            FiniteNumericControl<TValue, TOffset> owner = (FiniteNumericControl<TValue, TOffset>)d;
            if (owner._privateBackingFieldForProperty_Minimum_RevertingDependencyPropertyChange_SL)
            {
                return;
            }
            object newValue = e.NewValue;
            // A Minimum that fails validation is restored to its old value, so the helper only
            // ever sees a bound that passed the check.
            if (!MinimumValidate(newValue))
            {
                owner._privateBackingFieldForProperty_Minimum_RevertingDependencyPropertyChange_SL = true;
                owner.SetValue(MinimumProperty, e.OldValue);
                owner._privateBackingFieldForProperty_Minimum_RevertingDependencyPropertyChange_SL = false;
                DalneLix.GuardParam(newValue, "value").Satisfies(false, "'{0}' is not a valid value for property 'Minimum'.", newValue);
            }
            // This runs when the user sets Minimum directly and also when the helper copies
            // Range.Minimum in. In the second case the helper ignores it because its own
            // range-changing flag is set.
            owner.OnMinimumChanged();
        }

        #endregion Minimum

        #region Maximum

        ///// <summary>
        ///// Identifies the <see cref="Maximum"/> dependency property.
        ///// </summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register(
            name: "Maximum",
            propertyType: typeof(TValue),
            ownerType: typeof(FiniteNumericControl<TValue, TOffset>),
            typeMetadata: new PropertyMetadata(_defaultRange.Maximum, MaximumChangedShim)
        );

        ///// <summary>
        ///// Gets or sets the largest value allowed in the <see cref="Range"/> of this control. This is a dependency property.
        ///// </summary>
        ///// <value>
        ///// Type:<br/>
        ///// TValue<br/><br/>
        ///// The initial default is the Maximum value of the default Range.<br/>
        ///// </value>
        [Category("Behavior")]
        [SuppressMessage("Microsoft.Security", "CA2119:SealMethodsThatSatisfyPrivateInterfaces", Justification = "Required to add Silverlight type converters to generic fields")]
        public virtual TValue Maximum
        {
            get { return (TValue)GetValue(MaximumProperty); }
            set { SetValue(MaximumProperty, value); }
        }

        /// <summary>
        /// Mirrors MinimumChangedShim, with its own reverting flag so that restoring Maximum does
        /// not suppress a Minimum callback.
        /// </summary>
        private static void MaximumChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            FiniteNumericControl<TValue, TOffset> owner = (FiniteNumericControl<TValue, TOffset>)d;
            if (owner._privateBackingFieldForProperty_Maximum_RevertingDependencyPropertyChange_SL)
            {
                return;
            }
            object newValue = e.NewValue;
            if (!MaximumValidate(newValue))
            {
                owner._privateBackingFieldForProperty_Maximum_RevertingDependencyPropertyChange_SL = true;
                owner.SetValue(MaximumProperty, e.OldValue);
                owner._privateBackingFieldForProperty_Maximum_RevertingDependencyPropertyChange_SL = false;
                DalneLix.GuardParam(newValue, "value").Satisfies(false, "'{0}' is not a valid value for property 'Maximum'.", newValue);
            }
            // The helper rebuilds Range from the current Minimum and Maximum only if the pair
            // forms a valid, non-empty range. Otherwise Range keeps its previous value until the
            // other bound is changed.
            owner.OnMaximumChanged();
        }

        #endregion Maximum

        #region Properties

        /// <summary>
        /// Created on first use with this control as its target, so no helper exists until some
        /// property change or other access asks for one.
        /// </summary>
        private NumericRangeHelper<TValue> MinMaxHelper
        {
            get
            {
                if (_privateBackingFieldForProperty_MinMaxHelper == null)
                {
                     MinMaxHelper = new NumericRangeHelper<TValue>(this) ;
                }
                return _privateBackingFieldForProperty_MinMaxHelper;
            }
            set
            {
                // The backing field is replaced only when the new helper differs from the current
                // one. Assigning the same instance does nothing.
                if (!EqualityComparer<NumericRangeHelper<TValue>>.Default.Equals(_privateBackingFieldForProperty_MinMaxHelper, value))
                {
                    _privateBackingFieldForProperty_MinMaxHelper = value;
                }
            }
        }

        #endregion Properties

        #region Members

        private NumericRangeHelper<TValue> _privateBackingFieldForProperty_MinMaxHelper;
        /// <summary>
        /// Each property has its own reverting flag, so undoing a change to one property never
        /// silences the callbacks of another.
        /// </summary>
        private bool _privateBackingFieldForProperty_Range_RevertingDependencyPropertyChange_SL;
        private bool _privateBackingFieldForProperty_Minimum_RevertingDependencyPropertyChange_SL;
        private bool _privateBackingFieldForProperty_Maximum_RevertingDependencyPropertyChange_SL;
        /// <summary>
        /// Sealed so that derived controls always report the Range property as their effective
        /// range.
        /// </summary>
        protected sealed override Range<TValue> ActualRange
        {
            get { return Range; }
        }

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
        static FiniteNumericControl()
        {
        }

        /// <summary>
        /// Runs once per closed generic type, during static initialization. AssertType requires the
        /// TValue descriptor to provide bounds, and the default range spans from its MinValue to
        /// its MaxValue.
        /// </summary>
        private static Range<TValue> GenerateDefaultRange()
        {
            IDataTypeDescriptor<TValue> descriptor = Default<TValue>.Descriptor;
            IOpBounded<TValue> bounded = descriptor.AssertType<IOpBounded<TValue>>();
            Range<TValue> defaultRange = new Range<TValue>(bounded.MinValue, bounded.MaxValue);
            return defaultRange;
        }

        /// <summary>
        /// The coerced value is invalidated first, so the displayed value is re-coerced against the
        /// new range before Minimum and Maximum are copied from it.
        /// </summary>
        private void OnRangeChanged()
        {
            InvalidateCoercedValue();
            MinMaxHelper.OnRangeChanged();
        }

        /// <summary>
        /// Minimum and Maximum share one handler, because the helper always rebuilds Range from
        /// both current bounds.
        /// </summary>
        private void OnMinimumChanged()
        {
            MinMaxHelper.OnMinOrMaxChanged();
        }

        private void OnMaximumChanged()
        {
            MinMaxHelper.OnMinOrMaxChanged();
        }

        /// <summary>
        /// Infinity is not allowed for this control. ValidateMinimumOrMaximum casts the object to
        /// TValue and rejects values that the comparer reports as infinite or not defined.
        /// </summary>
        private static bool MinimumValidate(object value)
        {
            bool allowInfinity = false;
            return NumericRangeHelper<TValue>.ValidateMinimumOrMaximum(value, allowInfinity);
        }

        /// <summary>
        /// Uses the same rule as MinimumValidate. The two are kept separate so each property
        /// callback names its own check.
        /// </summary>
        private static bool MaximumValidate(object value)
        {
            bool allowInfinity = false;
            return NumericRangeHelper<TValue>.ValidateMinimumOrMaximum(value, allowInfinity);
        }

        #endregion Members
    }
}
