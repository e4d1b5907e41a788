using System;
using System.Collections.Generic;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Defines how to force value of <see cref="INumericPointerControl{TValue,TOffset}"/> valid.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1036:{0} should override Equals since it implements IComparable.", Justification = "Implemented by EnumObject.")]
    [System.ComponentModel.TypeConverter(typeof(Converters.EnumObjectConverter<NumericPointerCoercionMode>))]
    public abstract class NumericPointerCoercionMode : EnumObject
    {
        /// <summary>
        /// Returns coercion mode that generates discrete values by applying divisions scale.
        /// </summary>
        public static NumericPointerCoercionMode ToDivisions => ToDivisionsImpl.Instance;

        /// <summary>
        /// Creates coercion mode that generates discrete values that differ by specified increment value.
        /// Values can be offset by specified mode.
        /// </summary>
        /// <param name="intervalBase">
        /// Specifies how to offset <see cref="NumericPointerViewModel.Value"/> when creating incremented value.
        /// If <see cref="NumericPointerViewModel.Value"/> value is less than mode minimum value then minimum value is used for offsetting.
        /// If <see cref="NumericPointerViewModel.Value"/> value is greater than mode maximum value then maximum value is used for offsetting.
        /// </param>
        public static NumericPointerCoercionMode CreateToIntervalFromBaseMode(object intervalBase)
        {
            // Interval coercion is delegated to NumericCoercionMode and wrapped so it can be used
            // wherever a pointer coercion mode is expected.
            return new NumericCoercionModeProxy(NumericCoercionMode.CreateToIntervalFromBaseMode(intervalBase));
        }

        /// <summary>Whether this pointer coercion mode will use divisions.</summary>
        public virtual bool RequiresDivisions => false;

        /// <summary>
        /// Returns coercion mode that represents none value coercion.
        /// </summary>
        public static NumericPointerCoercionMode None { get; } = new NumericCoercionModeProxy(NumericCoercionMode.None);

        /// <summary>
        /// Returns coercion mode that generates discrete values confined by interval of equal absolute length
        /// that span from <see cref="NumericPointControl{TValue,TOffset}.Minimum"/> to <see cref="NumericPointControl{TValue,TOffset}.Maximum"/>.
        /// Interval length is specified by <see cref="NumericPointControl{TValue,TOffset}.MultipleIncrement"/>.
        /// </summary>
        public static NumericPointerCoercionMode ToIntervalFromMinimum { get; } = new NumericCoercionModeProxy(NumericCoercionMode.ToIntervalFromMinimum);

        /// <summary>
        /// The UnderlyingType of this smart enum class.
        /// </summary>
        public sealed override Type UnderlyingType => typeof(NumericPointerCoercionMode);

        /// <summary>
        /// Returns an instance of <see cref="NumericPointerCoercionMode"/> that corresponds to the specified
        /// <paramref name="mode"/>.
        /// </summary>
        public static NumericPointerCoercionMode FromNumericCoercionMode(NumericCoercionMode mode)
        {
            // Sanity check parameters
            if (mode == null || mode == NumericCoercionMode.None)
                return None;

            // The shared instances are returned for known modes so reference comparisons against
            // None and ToIntervalFromMinimum still hold; other modes get a new proxy on each call.
            if (mode == NumericCoercionMode.ToIntervalFromMinimum)
                return ToIntervalFromMinimum;

            // All other values can be proxied
            return new NumericCoercionModeProxy(mode);
        }

        /// <summary>
        /// Converts the specified <paramref name="mode"/> to a <see cref="NumericPointerCoercionMode"/>.
        /// </summary>
        /// <param name="mode">The mode to convert.</param>
        /// <returns>The equivalent <see cref="NumericPointerCoercionMode"/>.</returns>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        public static NumericPointerCoercionMode ToNumericPointerCoercionMode(NumericCoercionMode mode)
        {
            return FromNumericCoercionMode(mode);
        }

        /// <summary>
        /// Converts the specified <paramref name="mode"/> to a <see cref="NumericPointerCoercionMode"/> implicitly.
        /// </summary>
        /// <param name="mode">The mode to convert.</param>
        /// <returns>The converted <see cref="NumericPointerCoercionMode"/>.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1707:Remove the underscores from member name NationalInstruments.Controls.NumericPointerCoercionMode.implicit operator NationalInstruments.Controls.NumericPointerCoercionMode(NationalInstruments.Controls.NumericCoercionMode).", Justification = "Moving to roslyn")]
        public static implicit operator NumericPointerCoercionMode(NumericCoercionMode mode)
        {
            return FromNumericCoercionMode(mode);
        }

        /// <summary>
        /// Coerce given value to make it valid.
        /// </summary>
        /// <typeparam name="TValue">The type of value being coerced.</typeparam>
        /// <typeparam name="TOffset">The offset type used to calculate value differences.</typeparam>
        /// <param name="context">
        /// Interface that defines valid values of <see cref="NumericPointerViewModel.Value"/> property.
        /// </param>
        /// <param name="value">
        /// Value to coerce.
        /// </param>
        /// <returns>
        /// Valid value.
        /// </returns>
        public TValue CoerceValue<TValue, TOffset>(INumericPointerControl<TValue, TOffset> context, TValue value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(context, nameof(context)));

            // The value is not checked, so a TValue that is null or a reference type is passed
            // straight to the derived mode.
            return CoerceValueCore(context, value);
        }

        /// <summary>
        /// Returns the value that lies the specified multiple of increments away from <paramref name="value"/>,
        /// coerced to be valid.
        /// </summary>
        /// <typeparam name="TValue">The type of value being coerced.</typeparam>
        /// <typeparam name="TOffset">The offset type used to calculate value differences.</typeparam>
        /// <param name="context">
        /// Interface that defines valid values of <see cref="NumericPointerViewModel.Value"/> property.
        /// </param>
        /// <param name="value">
        /// The base value to find the coerced increment relative to.
        /// </param>
        /// <param name="multiple">
        /// The multiple of the numeric offset that each increment is.
        /// </param>
        /// <returns>
        /// The coerced value.
        /// </returns>
        public TValue GetMultipleIncrementValue<TValue, TOffset>(INumericPointerControl<TValue, TOffset> context, TValue value, int multiple)
        {
            DalneLix.NotNull(DalneLix.GuardParam(context, nameof(context)));

            return GetMultipleIncrementValueCore(context, value, multiple);
        }

        /// <summary>
        /// Derived classes must override this method to implement value coercion logic.
        /// </summary>
        protected abstract TValue CoerceValueCore<TValue, TOffset>(INumericPointerControl<TValue, TOffset> context, TValue value);

        /// <summary>
        /// Derived classes can override this method to implement multiple increments in an optimized way.  By default,
        /// this behavior will assume a Coercion mode of None, calculate the new unrounded value, and
        /// then run the result through the value coercion mode.
        /// </summary>
        protected virtual TValue GetMultipleIncrementValueCore<TValue, TOffset>(INumericPointerControl<TValue, TOffset> context, TValue value, int multiple)
        {
            // First steps without snapping, then snaps the result. With divisions 0, 10, 20, a
            // value of 10 and a step of 3 give 13, which snaps back to 10.
            var intermediateValue = NumericCoercionMode.None.GetMultipleIncrementValue(context, value, multiple);

            return CoerceValueCore(context, intermediateValue);
        }

        /// <summary>
        /// Implements <see cref="NumericPointerCoercionMode"/> encapsulated by <see cref="NumericCoercionMode"/>.
        /// </summary>
        sealed class NumericCoercionModeProxy : NumericPointerCoercionMode, IProxy<NumericCoercionMode>
        {
            public NumericCoercionModeProxy(NumericCoercionMode mode)
            {
                _mode = mode;
            }
            public override string Name => _mode.Name;

            public override string ToString()
            {
                return _mode.ToString();
            }

            protected override int CompareParameters(EnumObject other)
            {
                // Only another proxy can be compared here; any other EnumObject fails the type
                // assertion.
                var modeProxy = GuardExtensions.AssertType<NumericCoercionModeProxy>(other);

                return _mode.CompareTo(modeProxy._mode);
            }

            protected override TValue CoerceValueCore<TValue, TOffset>(INumericPointerControl<TValue, TOffset> context, TValue value)
            {
                return _mode.CoerceValue(context, value);
            }

            bool IProxy<NumericCoercionMode>.CanUpdate => false;
            NumericCoercionMode IProxy<NumericCoercionMode>.Value => _mode;
            /// <summary>
            /// The wrapped mode is fixed when the proxy is created; CanUpdate is false and Update
            /// always throws.
            /// </summary>
            void IProxy<NumericCoercionMode>.Update(NumericCoercionMode value) => throw ExceptionBuilderBase.NotSupported();
            private readonly NumericCoercionMode _mode;
        }

        /// <summary>
        /// Implements ToDivisions <see cref="NumericPointerCoercionMode"/>.
        /// </summary>
        private sealed class ToDivisionsImpl : NumericPointerCoercionMode
        {
            private ToDivisionsImpl()
            {
            }

            public override string Name => LocalizationHelpers.NotLocalized("ToDivisions");

            public override bool RequiresDivisions => true;

            protected override TValue CoerceValueCore<TValue, TOffset>(INumericPointerControl<TValue, TOffset> context, TValue value)
            {
                var ops = NumericControlInteractor.GetNumericControlOperations<TValue, TOffset>();
                return CoerceValueCore(ops, context, value);
            }

            private static TValue CoerceValueCore<TValue, TOffset>(
                INumericControlOperations<TValue, TOffset> ops,
                INumericPointerControl<TValue, TOffset> context,
                TValue value)
            {
                // Divisions must be sorted ascending by the default comparer, or the binary search
                // below gives wrong indexes.
                var divisions = context.Scale.GetDivisions<TValue>(context);
                if (divisions == null || divisions.Count == 0)
                {
                    // Can't do any coercion based on a non-existent division scale.
                    Log.Warning(_logCategory, "Unable to coerce {0} value '{1}' as no divisions were returned by scale: {2}", typeof(TValue), value, context.Scale);
                    // With no divisions the value passes through unchanged rather than failing.
                    return value;
                }

                Log.Info(_logCategory, "Coercing {0} value '{1}' with {2} division{3}.", typeof(TValue), value, divisions.Count, Log.Plural(divisions.Count, "s"));
                // Arrays and lists are searched in place; any other collection is copied to a list
                // first, which costs O(n) per coercion.
                int sortedIndex = TryBinarySearch(divisions as TValue[], value) ??
                                   (TryBinarySearch(divisions as List<TValue>, value) ?? BinarySearch(new List<TValue>(divisions), value));
                // A negative result from BinarySearch is the complement of the insertion point, so
                // this gives the index of the first division above the value.
                int complementedSortedIndex = ~sortedIndex;

                //Now we need to coerce
                if (sortedIndex >= 0)
                {
                    return divisions[sortedIndex];
                }

                //See if we are at the ends of the divisions list
                if (complementedSortedIndex == 0)
                {
                    // A value below every division snaps to the first division.
                    return divisions[complementedSortedIndex];
                }
                if (complementedSortedIndex == divisions.Count)
                {
                    // A value above every division snaps to the last division.
                    return divisions[complementedSortedIndex - 1];
                }

                var lowerDivision = divisions[complementedSortedIndex - 1];
                var upperDivision = divisions[complementedSortedIndex];
                var proximityFromLower = ops.Difference(value, lowerDivision);
                var proximityFromUpper = ops.Difference(upperDivision, value );
                // Ties go to the lower division. For example, with divisions 0 and 10, a value of
                // 5 becomes 0 and a value of 6 becomes 10.
                return ops.Compare(proximityFromLower, proximityFromUpper) <= 0 ? lowerDivision : upperDivision;
            }

            private static int? TryBinarySearch<TValue>(TValue[] divisions, TValue value)
            {
                if(divisions != null)
                    return Array.BinarySearch(divisions, value, Default<TValue>.ComparerObject);
                else
                    return null;
            }

            private static int? TryBinarySearch<TValue>(List<TValue> divisions, TValue value)
            {
                if (divisions != null)
                    return BinarySearch(divisions, value);
                else
                    return null;
            }

            private static int BinarySearch<TValue>(List<TValue> divisions, TValue value)
            {
                return divisions.BinarySearch(0, divisions.Count, value, Default<TValue>.ComparerObject);
            }

            private static readonly string _logCategory = LocalizationHelpers.NotLocalized("NumericPointerCoercionMode ToDivisions Coercion");

            public static readonly ToDivisionsImpl Instance = new ToDivisionsImpl();
        }
    }
}
