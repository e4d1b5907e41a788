using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Internal;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.Restricted;

// ReSharper disable CheckNamespace
namespace NationalInstruments.Controls
// ReSharper restore CheckNamespace
{
    /// <summary>
    /// Serves as the basis for all scale to scale links.
    /// </summary>
    [TypeConverter(typeof(EnumObjectConverter<ScaleToScaleMap>))]
    [SuppressMessage(
        "Microsoft.Design", 
        "CA1036:{0} should override Equals since it implements IComparable.", 
        Justification = "Implemented by EnumObject.")]
    public abstract class ScaleToScaleMap : EnumObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ScaleToScaleMap"/> class.
        /// </summary>
        protected ScaleToScaleMap()
        {
        }

        /// <inheritdoc/>
        public sealed override Type UnderlyingType
        {
            get { return typeof(ScaleToScaleMap); }
        }

        /// <summary>
        /// Creates a new <see cref="ScaleToScaleMap"/> that uses a constant value as a factor.
        /// </summary>
        /// <param name="factor">The factor, which should be the same numeric type as the primary and dependent scales.</param>
        /// <returns>A <see cref="ScaleToScaleMap"/>, using the constant value as a factor.</returns>
        /// <exception cref="InvalidCastException">
        /// Thrown if <paramref name="factor"/> cannot be converted to a numeric type.
        /// </exception>
        public static ScaleToScaleMap CreateConstantFactor(object factor)
        {
            DalneLix.GuardParam(factor, "factor").NotNull();
            return new ConstantFactorImpl(factor);
        }

        /// <inheritdoc/>
        public abstract IRangeDataMapper<TData> CreateDependentMapper<TData>(
            IRangeDataMapper<TData> primaryMapper, bool isPrimaryInverted);

        /// <inheritdoc/>
        public abstract TData PrimaryToDependent<TData>(
            IRangeDataMapper<TData> primaryMapper, TData value);

        /// <inheritdoc/>
        public abstract TData DependentToPrimary<TData>(
            IRangeDataMapper<TData> primaryMapper, TData value);

        /// <summary>
        /// Constructs a dependent mapper with the same configuration as the primary mapper.
        /// </summary>
        /// <remarks>
        /// Only the inversion and the range should need to be normalized after you use
        /// this method.
        /// </remarks>
        /// <typeparam name="TData">The type of data.</typeparam>
        /// <param name="primaryMapper">The primary mapper.</param>
        /// <returns>A new data mapper.</returns>
        protected static IRangeDataMapper<TData> CreateNewMapperOfSameType<TData>(
            IRangeDataMapper<TData> primaryMapper)
        {
            // Needs a public parameterless constructor on the primary mapper's concrete type, or
            // Activator throws.
            return (IRangeDataMapper<TData>)Activator.CreateInstance(primaryMapper.GetType());
        }

        /// <summary>
        /// Multiplies primary values by a fixed factor to get dependent values and divides to go
        /// back. For example, with factor 2, a primary range of 0..10 maps to 0..20.
        /// </summary>
        private class ConstantFactorImpl : ScaleToScaleMap
        {
            /// <summary>
            /// Caches the factor converted to each data type, so ConversionUtility runs once per
            /// TData.
            /// </summary>
            private readonly Dictionary<Type, object> _boxedValues = new Dictionary<Type, object>();
            private readonly object _factor;

            public ConstantFactorImpl(object factor)
            {
                _factor = factor;
            }

            public override TData PrimaryToDependent<TData>(IRangeDataMapper<TData> primaryMapper, TData value)
            {
                TData factor = GetValueForType(primaryMapper.Descriptor);
                return ((IOpMultiplication<TData, TData>)primaryMapper.Descriptor).Multiply(value, factor);
            }

            public override TData DependentToPrimary<TData>(IRangeDataMapper<TData> primaryMapper, TData value)
            {
                TData factor = GetValueForType(primaryMapper.Descriptor);
                return ((IOpDivision<TData, TData>)primaryMapper.Descriptor).Divide(value, factor);
            }

            public override IRangeDataMapper<TData> CreateDependentMapper<TData>(
                IRangeDataMapper<TData> primaryMapper, bool isPrimaryInverted)
            {
                TData min = PrimaryToDependent(primaryMapper, primaryMapper.Range.Minimum);
                TData max = PrimaryToDependent(primaryMapper, primaryMapper.Range.Maximum);
                // A negative factor turns the mapped range around. For example, 0..10 with factor
                // -2 gives 0..-20, which is swapped to -20..0 and flagged inverted.
                bool isInverted = ((IOpComparison<TData>)primaryMapper.Descriptor).Compare(max, min) < 0;
                if (isInverted)
                {
                    TData temp = min;
                    min = max;
                    max = temp;
                }

                // The flip from a negative factor combines with the primary's own inversion, so
                // two inversions cancel each other.
                if (isPrimaryInverted)
                {
                    isInverted = !isInverted;
                }

                IRangeDataMapper<TData> newMapper = CreateNewMapperOfSameType(primaryMapper);
                newMapper.IsInverted = isInverted;
                Range<TData> desiredRange = new Range<TData>(min, max);
                // If the new mapper rejects the mapped range, a coerced range is used instead, so
                // the result may not match the factor exactly.
                if (newMapper.CanAcceptRange(desiredRange))
                {
                    newMapper.Range = desiredRange;
                }
                else
                {
                    newMapper.Range = newMapper.CoerceRange(desiredRange);
                }

                return newMapper;
            }

            protected override int CompareParameters(EnumObject other)
            {
                // Two constant-factor maps order and compare equal by their "Name: factor" text
                // under the invariant culture.
                return String.CompareOrdinal(ToString(), other.ToString());
            }

            public override string ToString()
            {
                return String.Format(
                    CultureInfo.InvariantCulture, "{0}: {1}", Name, _factor);
            }

            public override string Name
            {
                get { return LocalizationHelpers.NotLocalized("ConstantFactor"); }
            }

            private TData GetValueForType<TData>(IDataTypeDescriptor<TData> descriptor)
            {
                object data;
                Type targetType = typeof(TData);
                if (!_boxedValues.TryGetValue(targetType, out data))
                {
                    // Throws InvalidCastException from AssertType if the factor cannot become
                    // TData. The descriptor parameter is not consulted.
                    TData convertedData = ConversionUtility.ConvertToType(_factor, typeof(TData)).AssertType<TData>();
                    _boxedValues[targetType] = convertedData;
                    return convertedData;
                }

                return (TData)data;
            }
        }
    }
}
