using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Provides default values and operators for common base data types.
    /// </summary>
    /// <typeparam name="TData">
    /// The specialized type of values for which the defaults apply.
    /// </typeparam>
    internal static class Default<TData>
    {
        /// <summary>
        /// Gets an empty enumerable that can be used to avoid unnecessary heap allocations.
        /// </summary>
        public static readonly TData[] EmptyArray = EnumerableExtensions.EmptyArray<TData>();

        /// <summary>
        /// Gets an empty read-only list with zero length.
        /// </summary>
        /// <value>An empty read-only list with zero length.</value>
        [SuppressMessage("Microsoft.Design", "CA1000:Do not declare static members on generic types", Justification = "By design.")]
        public static IList<TData> EmptyList
        {
            get
            {
                return EmptyArray;
            }
        }

        /// <summary>
        /// Gets the default range for values of data type <typeparamref name="TData"/>.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1000:Do not declare static members on generic types", Justification = "By design.")]
        public static Range<TData> Range
        {
            get
            {
                // Computed once and cached for this TData.
                if (!_range.HasValue)
                {
                    var comparer = Comparer;
                    TData minimum;
                    TData maximum;
                    var conv = comparer as IOpConversion<double, TData>;
                    var num = comparer as IOpNumeric<TData>;

                    // A type convertible from double gets 0 to 10; otherwise a numeric type gets
                    // Zero to One; otherwise both ends are the default value.
                    if (conv != null)
                    {
                        // Conversion results are not checked; a failed conversion leaves whatever
                        // TryConvert writes.
                        conv.TryConvert(0.0, out minimum);
                        conv.TryConvert(10, out maximum);
                    }
                    else if (num != null)
                    {
                        minimum = num.Zero;
                        maximum = num.One;
                    }
                    else
                    {
                        minimum = default(TData);
                        maximum = default(TData);
                    }
                    _range = new Range<TData>(minimum, maximum, comparer);
                }
                return _range.Value;
            }
        }

        /// <summary>
        /// Gets the default maximumRange for values of data type <typeparamref name="TData"/>.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1000:Do not declare static members on generic types", Justification = "By design.")]
        public static Range<TData> MaximumRange
        {
            get
            {
                TData minimum;
                TData maximum;
                // Bounded types use their full MinValue to MaxValue span; other types fall back to
                // the default range.
                var bounds = Comparer as IOpBounded<TData>;
                if (bounds != null)
                {
                    minimum = bounds.MinValue;
                    maximum = bounds.MaxValue;
                }
                else
                {
                    minimum = Range.Minimum;
                    maximum = Range.Maximum;
                }

                var infinity = Comparer as IOpInfinity<TData>;
                // Types with infinity widen the maximum to infinity, and signed ones widen the
                // minimum to its negation, so for double the range is negative to positive
                // infinity.
                if (infinity != null)
                {
                    maximum = infinity.Infinity;
                    var negation = Comparer as IOpSigned<TData>;
                    if (negation != null)
                    {
                        minimum = negation.Negate(maximum);
                    }
                }

                // Rebuilt on every read; the cached field is overwritten each time.
                _maximumRange = new Range<TData>(minimum, maximum, Comparer);
                return _maximumRange.Value;
            }
        }

        /// <summary>
        /// Gets a value used to indicate invalid data values when no alternative was specified.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1000:Do not declare static members on generic types", Justification = "By design.")]
        public static TData InvalidValue
        {
            // Evaluated once per TData when the class initializes.
            get;
        } = CalculateInvalidValue();
        
        /// <summary>
        /// Gets the default <see cref="IDataTypeDescriptor{TData}"/> for type <typeparamref name="TData"/>.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1000:Do not declare static members on generic types", Justification = "By design.")]
        public static IDataTypeDescriptor<TData> Descriptor
        {
            get
            {
                if (_descriptor == null)
                {
                    _descriptor = DataTypeDescriptors.GetDescriptorInstance<TData>();
                }
                return _descriptor;
            }
        }

        /// <summary>
        /// Gets the default data comparer for values of data type <typeparamref name="TData"/>.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1000:Do not declare static members on generic types", Justification = "By design.")]
        public static IOpComparison<TData> Comparer
        {
            get
            {
                // Null when the descriptor does not support comparison.
                return Descriptor as IOpComparison<TData>;
            }
        }

        /// <summary>
        /// Gets the default data formatter for values of data type <typeparamref name="TData"/>.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1000:Do not declare static members on generic types", Justification = "By design.")]
        public static IOpFormat<TData> Formatter
        {
            get
            {
                return Descriptor as IOpFormat<TData>;
            }
        }

        /// <summary>
        /// Gets the default object comparer for values of data type <typeparamref name="TData"/>.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1000:Do not declare static members on generic types", Justification = "By design.")]
        public static IComparer<TData> ComparerObject
        {
            get
            {
                if (_comparerObject == null)
                {
                    // Falls back to the framework default comparer when the descriptor supplies no
                    // comparison.
                    _comparerObject = OpComparer.Create(Comparer);
                }

                return _comparerObject;
            }
        }

        private static TData CalculateInvalidValue()
        {
            // Only double and float get NaN as the marker; every other type uses its default
            // value, which may also be a real value.
            if (typeof(TData) == typeof(double))
            {
                return (TData)((object)double.NaN);
            }
            else if (typeof(TData) == typeof(float))
            {
                return (TData)((object)float.NaN);
            }

            return default(TData);
        }

        private static Range<TData>? _range;
        private static Range<TData>? _maximumRange;
        private static IDataTypeDescriptor<TData> _descriptor;
        private static IComparer<TData> _comparerObject;

        private sealed class OpComparer : IComparer<TData>
        {
            private readonly IOpComparison<TData> _comparer;

            private OpComparer(IOpComparison<TData> comparer)
            {
                _comparer = comparer;
            }

            [SuppressMessage("Microsoft.Design", "CA1000:Do not declare static members on generic types", Justification = "By design.")]
            public static IComparer<TData> Create(IOpComparison<TData> comparer)
            {
                if (comparer != null)
                {
                    return (IComparer<TData>)new OpComparer(comparer);
                }

                var defaultComparer = Comparer<TData>.Default;
                return defaultComparer;
            }

            public int Compare(TData x, TData y)
            {
                return _comparer.Compare(x, y);
            }

            public override string ToString()
            {
                return _comparer.ToString();
            }
        }
    }
}
