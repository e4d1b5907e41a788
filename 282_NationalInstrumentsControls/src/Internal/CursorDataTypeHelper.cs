/*
 * Maps a data type to a helper that knows that type's bounds and ordering, and how to build
 * ranges, for cursor values. Create returns the typed implementation its maker produces for a
 * type, with four types (int, double, DateTime, PrecisionDateTime) cached up front, and returns
 * the shared null helper when the maker yields nothing. ChangeHelper picks or reuses a helper when
 * a cursor's axis changes, then stamps it with the axis's source data type.
 * TryChangeHelperAndValue builds on that to carry the cursor's value over, clamping to the new
 * type's minimum or maximum when no direct conversion exists.
 */
namespace NationalInstruments.Controls.Internal {
    using System;
    using NationalInstruments.DataInfrastructure.Descriptors;
    using NationalInstruments.DataInfrastructure.Primitives;
    using NationalInstruments.Restricted;
    using NationalInstruments.Controls.Primitives;
    using System.Diagnostics.CodeAnalysis;

    internal abstract class CursorDataTypeHelper
    {
        /// <summary>
        /// Built on the first Create call; it maps a data type to a factory for the matching
        /// TypedImpl.
        /// </summary>
        private static IGenericMaker<Func<CursorDataTypeHelper>> _implementationMaker;
        /// <summary>
        /// Set by ChangeHelper from the axis's source data start. TryChangeHelperAndValue compares
        /// it to detect a change of dimension type when the data type itself is unchanged.
        /// </summary>
        protected abstract Type SourceDataType { get; set; }
        protected abstract Type DataType { get; }
        protected abstract object Minimum { get; }
        protected abstract object Maximum { get; }
        /// <summary>
        /// Orders two values of DataType; used to judge which bound of a new type an unconvertible
        /// value lies nearest.
        /// </summary>
        protected abstract int Compare(object left, object right);
        public abstract IRange ConvertRange(IRange oldRange);
        public abstract IRange CreateRange(object dataMinimum, object dataMaximum);

        public static CursorDataTypeHelper Create(Type type)
        {
            if (_implementationMaker == null)
            {
                // Each Cache entry pairs a data type with the descriptor struct that supplies its
                // comparison and bounds, so these four types get ready-made factories.
                _implementationMaker = GenericMemberUtility.CreateTypeMaker<CursorDataTypeHelper>(typeof(TypedImpl<,>));
                _implementationMaker.Cache(() => new TypedImpl<int, Int32Descriptor>(), Tuple.Create(typeof(int), typeof(Int32Descriptor)));
                _implementationMaker.Cache(() => new TypedImpl<double, DoubleDescriptor>(), Tuple.Create(typeof(double), typeof(DoubleDescriptor)));
                _implementationMaker.Cache(() => new TypedImpl<DateTime, TimeDescriptor>(), Tuple.Create(typeof(DateTime), typeof(TimeDescriptor)));
                _implementationMaker.Cache(() => new TypedImpl<PrecisionDateTime, PrecisionTimeDescriptor>(), Tuple.Create(typeof(PrecisionDateTime), typeof(PrecisionTimeDescriptor)));
            }
            // A null factory from Make falls through to the null helper, so Create never returns
            // null.
            return _implementationMaker.Make(type)?.Invoke() ?? NullImplementation;
        }

        public static CursorDataTypeHelper ChangeHelper(IQueryableGraph axisGraph, IScale newAxis, CursorDataTypeHelper oldHelper)
        {
            Type oldSourceDataType;
            return ChangeHelper(axisGraph, newAxis, oldHelper, out oldSourceDataType);
        }

        /// <summary>
        /// Reuses oldHelper when the data type is unchanged, creates a helper for a new data type,
        /// and uses the null helper when there is no axis; oldSourceDataType is captured before the
        /// source data type is overwritten below.
        /// </summary>
        private static CursorDataTypeHelper ChangeHelper(IQueryableGraph axisGraph, IScale newAxis, CursorDataTypeHelper oldHelper, out Type oldSourceDataType)
        {
            // verify the axis isn't different than the current data type
            var oldDataType = oldHelper.DataType;
            // With no axis the new data type is null, which equals the null helper's DataType, so
            // an old null helper is reused.
            var newDataType = newAxis != null
                ? newAxis.GetDataMapper(axisGraph).DataType
                : NullImplementation.DataType;

            CursorDataTypeHelper newHelper;
            if (oldDataType == newDataType)
            {
                newHelper = oldHelper;
                // Read here because newHelper is the same object and its SourceDataType is
                // replaced just below; the caller needs the previous value to notice a dimension
                // type change.
                oldSourceDataType = oldHelper.SourceDataType;
            }
            else if (newAxis != null)
            {
                newHelper = Create(newDataType);
                // A fresh helper has no previous source type; the caller does not use this value
                // when the data type has changed.
                oldSourceDataType = null;
            }
            else
            {
                newHelper = NullImplementation;
                oldSourceDataType = null;
            }
            var newSourceDataStart = ControlConfiguration.TryGetSourceDataStart(newAxis);
            // Runs on every branch; when newHelper is the null helper, its setter discards the
            // value.
            newHelper.SourceDataType = ConversionUtility.GetType(newSourceDataStart);
            return newHelper;
        }

        /// <summary>
        /// Returns true when the data type changed, or when it stayed the same but the source data
        /// type differs. newValue starts as oldValue and is only replaced when the type changed,
        /// oldValue is not null and the new helper is not the null helper.
        /// </summary>
        public static bool TryChangeHelperAndValue(IQueryableGraph axisGraph, IScale axis, object oldValue, CursorDataTypeHelper oldHelper, out object newValue, out CursorDataTypeHelper newHelper)
        {
            newValue = oldValue;
            Type oldSourceDataType;
            newHelper = ChangeHelper(axisGraph, axis, oldHelper, out oldSourceDataType);

            var dataTypeChanged = !Equals(newHelper.DataType, oldHelper.DataType);
            // The null-helper check is needed because its Minimum and Maximum throw.
            if (dataTypeChanged && oldValue != null && newHelper != NullImplementation)
            {
                // try to convert old value to new data type
                var result = ConversionUtility.TryConvertToType(oldValue, newHelper.DataType, out newValue);
                // When no direct conversion exists, the value is clamped to whichever end of the
                // new type it lies at, judged in the old type.
                if (result == ConversionResult.Unsupported)
                {
                    object convertedMinimum, convertedMaximum;
                    var minimumConversion = ConversionUtility.TryConvertToType(newHelper.Minimum, oldHelper.DataType, out convertedMinimum);
                    if (minimumConversion.IsSuccess())
                    {
                        // For example, if the new Minimum converts to 10.0 in the old type, an
                        // oldValue of 5.0 compares at or below it and takes the new Minimum, while
                        // 20.0 takes the new Maximum.
                        var oldValueCompareNewMinimum = oldHelper.Compare(oldValue, convertedMinimum) <= 0;
                        newValue = oldValueCompareNewMinimum
                                       ? newHelper.Minimum
                                       : newHelper.Maximum;
                    }
                    else if (minimumConversion == ConversionResult.Unsupported &&
                             ConversionUtility.TryConvertToType(newHelper.Maximum, oldHelper.DataType, out convertedMaximum).IsSuccess())
                    {
                        // Reached only when the minimum conversion was unsupported and the maximum
                        // converted. Values at or above the converted maximum take the new Maximum
                        // and the rest take the new Minimum. If neither branch applies, newValue
                        // keeps what the first conversion returned.
                        var oldValueCompareNewMaximum = oldHelper.Compare(oldValue, convertedMaximum) >= 0;
                        newValue = oldValueCompareNewMaximum
                                        ? newHelper.Maximum
                                        : newHelper.Minimum;
                    }
                }
            }
            else if (!dataTypeChanged)
            {
                // reference changed, dimension type may have changed
                dataTypeChanged = oldSourceDataType != newHelper.SourceDataType;
            }
            // On the unchanged-type branch, the result reflects only a change of source data type.
            return dataTypeChanged;
        }

        /// <summary>
        /// Singleton helper used when there is no axis or no typed implementation. It reports a
        /// null data type, ignores source data type assignments, and throws NotSupported for
        /// bounds, comparison and range creation.
        /// </summary>
        private sealed class NullImpl : CursorDataTypeHelper
        {
            public static readonly NullImpl Instance = new NullImpl();

            private NullImpl()
            {
            }
            protected override Type SourceDataType { get { return null; } set { } }
            protected override Type DataType { get { return null; } }
            protected override object Minimum { get { throw ExceptionBuilderBase.NotSupported(); } }
            protected override object Maximum { get { throw ExceptionBuilderBase.NotSupported(); } }
            protected override int Compare(object left, object right)
            {
                throw ExceptionBuilderBase.NotSupported(
                    LocalizationHelpers.NotLocalized("Cannot compare data of type ") + ConversionUtility.GetType(left));
            }
            /// <summary>
            /// Returns null for any input rather than throwing, unlike CreateRange.
            /// </summary>
            public override IRange ConvertRange(IRange oldRange)
            {
            return null;
            }
            public override IRange CreateRange(object dataMinimum, object dataMaximum)
            {
                throw ExceptionBuilderBase.NotSupported(
                    LocalizationHelpers.NotLocalized("Cannot create range for data of type ") + ConversionUtility.GetType(dataMinimum));
            }
        }

        /// <summary>
        /// Typed helper whose bounds and ordering come from the TOperations descriptor struct;
        /// instances come from the factories used in Create.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1812:CursorDataTypeHelper.TypedImpl<TData, TOperations> is an internal class that is apparently never instantiated. If so, remove the code from the assembly. If this class is intended to contain only static members, make it static (Shared in Visual Basic).",
            Justification = "Moving to roslyn")]
        private sealed class TypedImpl<TData, TOperations> : CursorDataTypeHelper where TOperations : struct, IOpComparison<TData>, IOpBounded<TData>
        {
            /// <summary>
            /// One descriptor per closed generic type, created through its default constructor.
            /// </summary>
            private static readonly TOperations _ops = Activator.CreateInstance<TOperations>();

            protected override Type SourceDataType { get; set; }
            protected override Type DataType
            {
                get { return typeof(TData); }
            }

            protected override object Minimum
            {
                get
                {
                    var ops = _ops;
                    return ops.MinValue;
                }
            }

            protected override object Maximum
            {
                get
                {
                    var ops = _ops;
                    return ops.MaxValue;
                }
            }

            protected override int Compare(object left, object right)
            {
                // These are unboxing casts, so arguments that are not boxed TData raise
                // InvalidCastException.
                var typedLeft = (TData)left;
                var typedRight = (TData)right;
                var ops = _ops;
                return ops.Compare(typedLeft, typedRight);
            }

            public override IRange CreateRange(object dataMinimum, object dataMaximum)
            {
                // Reversed bounds are swapped, so CreateRange(10, 2) on the int helper yields a
                // range from 2 to 10. The comparison is skipped when either bound is null.
                if (dataMinimum != null && dataMaximum != null && Compare(dataMinimum, dataMaximum) > 0)
                {
                    Pair.Swap(ref dataMinimum, ref dataMaximum);
                }

                // A null bound takes the type's own extreme, so CreateRange(null, 5) runs from the
                // descriptor's MinValue to 5.
                var minimumValue = (TData)(dataMinimum ?? _ops.MinValue);
                var maximumValue = (TData)(dataMaximum ?? _ops.MaxValue);
                return new Range<TData>(minimumValue, maximumValue);
            }

            public override IRange ConvertRange(IRange oldRange)
            {
                // A range already of this type is returned as the same instance.
                if (oldRange is Range<TData>)
                {
                    return oldRange;
                }
                else
                {
                    object convertedMinimum, convertedMaximum;
                    // A null range, or an end that fails to convert, gives null.
                    if (oldRange != null &&
                        TryConvert(oldRange.GetMinimum(), out convertedMinimum) &&
                        TryConvert(oldRange.GetMaximum(), out convertedMaximum))
                    {
                        return CreateRange(convertedMinimum, convertedMaximum);
                    }
                    else
                    {
                        return null;
                    }
                }
            }

            private static bool TryConvert(object value, out object convertedValue)
            {
                // Counts as converted when a value came back or the conversion was unsupported. A
                // null bound that passes here falls back to the type's extreme in CreateRange.
                var result = ConversionUtility.TryConvertToType(value, typeof(TData), out convertedValue);
                return convertedValue != null || result == ConversionResult.Unsupported;
            }
        }

        /// <summary>
        /// Shared NullImpl singleton; TryChangeHelperAndValue compares against it by reference.
        /// </summary>
        public static CursorDataTypeHelper NullImplementation
        {
            get
            {
                return NullImpl.Instance;
            }
        }
    }
}
