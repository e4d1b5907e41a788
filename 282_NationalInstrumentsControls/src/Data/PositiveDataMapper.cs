/*
 * Wraps a linear range mapper and limits it to ranges that start at zero and have a finite,
 * non-empty span. Every mapping, inverse mapping and containment query goes straight to the inner
 * mapper. AdjustRange and the explicit Range setter keep the lower bound at zero, while the
 * Maximum setter reuses the current minimum. Change notifications raised by the inner mapper are
 * forwarded with this mapper as the sender. Inversion is rejected and panning is dropped, so
 * neither reaches the inner mapper.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Data
{
    /// <summary>
    /// Provides an <see cref="IRange{TData}"/>-based implementation of a positive-valued <see cref="IRangeDataMapper{TData}"/>.
    /// </summary>
    /// <typeparam name="TData">The type of the data to be mapped.</typeparam>
    /// <typeparam name="THelper">The type of the helper data used along with typical arithmetic operations on the data.</typeparam>
    /// <typeparam name="TOperations">The type of the helper class encapsulating typical arithmetic operations on the data.</typeparam>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressMessage("Microsoft.Design", "CA1005:AvoidExcessiveParametersOnGenericTypes", Justification = "Required for strongly-typed math operations")]
    public sealed class PositiveDataMapper<TData, THelper, TOperations> : IRangeDataMapper<TData>, ILinearDataMapper where TOperations : struct, IDataTypeDescriptor<TData>, IOpComparison<TData>, IOpNumeric<TData>, IOpAddition<TData, THelper>, IOpSubtraction<TData, THelper>, IOpScalarMultiplication<TData>, IOpScalarMultiplication<THelper>, IOpRatio<THelper>
    {
        /// <summary>
        /// Shared by all instances of the same closed type; supplies the zero value and the
        /// comparisons that the range checks rely on.
        /// </summary>
        private static readonly TOperations _ops;
        /// <summary>
        /// The inner mapper does all the mapping work; this class owns it and subscribes to its
        /// change event in the constructor.
        /// </summary>
        private readonly LinearRangeDataMapper<TData, THelper, TOperations> _dataMapper;
        static PositiveDataMapper()
        {
            _ops = new TOperations();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PositiveDataMapper{TData, THelper, TOperations}"/> class.
        /// </summary>
        public PositiveDataMapper()
        {
            _dataMapper = new LinearRangeDataMapper<TData, THelper, TOperations>();
            // This subscription is what makes range changes on the inner mapper surface through
            // this mapper's DataMapperChanged event.
            _dataMapper.DataMapperChanged += InternalDataMapperChanged;
        }

        /// <summary>
        /// Gets or sets the upper range limit.
        /// </summary>
        public TData Maximum
        {
            get { return _dataMapper.Range.Maximum; }
            // The new maximum is paired with the inner mapper's current minimum and assigned
            // directly, without going through CanAcceptRange or CoerceRange.
            set { _dataMapper.Range = new Range<TData>(_dataMapper.Range.Minimum, value, _ops); }
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return "PositiveDataMapper<{0}>: Maximum={1}".FormatWithCurrentCulture(typeof(TData).GetDisplayName(), Maximum);
        }

        #region IDataMapper implementation

        /// <inheritdoc />
        public Type DataType => typeof(TData);

        #endregion

        #region IRangeDataMapper<TData> implementation

        /// <inheritdoc />
        public IDataTypeDescriptor<TData> Descriptor => _dataMapper.Descriptor;

        /// <inheritdoc />
        public RangeAdjuster RangeAdjuster
        {
            get { return _dataMapper.RangeAdjuster; }
            set { _dataMapper.RangeAdjuster = value; }
        }

        /// <inheritdoc />
        public void AdjustRange(BufferCollection<TData> data, double minimumMargin, double maximumMargin)
        {
            // The minimum margin argument is replaced by zero, so the adjuster adds no margin
            // below the data; only maximumMargin is applied.
            var rangeAdjusterArgs = new RangeAdjusterArgs<TData>(data, _dataMapper, 0, maximumMargin);
            var range = RangeAdjuster.GetAdjustedRange(rangeAdjusterArgs);
            // The adjusted range is coerced. A result such as [-3, 8] becomes [0, 8], and one
            // whose maximum is not above zero falls back to the default range.
            _dataMapper.Range = CoerceRange(range);
        }

        /// <inheritdoc />
        public bool CanAcceptRange(Range<TData> range)
        {
            // Accepts a range only when its minimum compares equal to zero and it is neither
            // infinite nor empty; for example, [0, 10] passes, while [1, 10] fails on the minimum.
            return _ops.Compare(range.Minimum, _ops.Zero) == 0 &&
                !range.IsInfinite && !range.IsEmpty;
        }

        /// <inheritdoc />
        public Range<TData> CoerceRange(Range<TData> range)
        {
            return CanAcceptRange(range) ? range : GetValidRange(range);
        }

        /// <inheritdoc />
        public IRangeDataMapperCalculator<TData> GetMapperCalculator()
        {
            return _dataMapper.GetMapperCalculator();
        }

        /// <inheritdoc />
        public bool Contains(TData value)
        {
            return _dataMapper.Contains(value);
        }

        /// <inheritdoc />
        public bool Overlaps(BufferCollection<TData> data)
        {
            return _dataMapper.Overlaps(data);
        }

        /// <inheritdoc />
        public Buffer<double> Map(Buffer<TData> values)
        {
            return _dataMapper.Map(values);
        }

        /// <inheritdoc />
        public double Map(TData value)
        {
            return _dataMapper.Map(value);
        }

        /// <inheritdoc />
        public Buffer<TData> InverseMap(Buffer<double> relativeValues, Unit unit)
        {
            return _dataMapper.InverseMap(relativeValues, unit);
        }

        /// <inheritdoc />
        public bool TryInverseMap(double relativeValue, out TData value)
        {
            return _dataMapper.TryInverseMap(relativeValue, out value);
        }

        /// <inheritdoc />
        public void Transform(double panFactor, double zoomFactor)
        {
            // The pan factor is discarded and zero is passed instead, so only the zoom factor
            // reaches the inner mapper.
            _dataMapper.Transform(0, zoomFactor);
        }

        /// <inheritdoc />
        public void Restore(object restoreState)
        {
            _dataMapper.Restore(restoreState);
        }

        #endregion

        #region IRangeDataMapper explicit implementation

        /// <inheritdoc />
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        IRange IRangeDataMapper.GetRange()
        {
            return _dataMapper.Range;
        }

        /// <inheritdoc />
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        bool IRangeDataMapper.IsInverted
        {
            get { return _dataMapper.IsInverted; }
            set
            {
                // Setting true throws NotSupported; setting false does nothing, because the inner
                // mapper's inversion is never changed here.
                if (value)
                {
                    throw ExceptionBuilderBase.NotSupported();
                }
            }
        }

        #endregion

        #region IRangeDataMapper<TData> explicit implementation

        /// <inheritdoc />
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        Range<TData> IRangeDataMapper<TData>.Range
        {
            get { return _dataMapper.Range; }
            set
            {
                // Unlike CoerceRange, this setter rejects an unacceptable range instead of
                // adjusting it, so callers must pass a zero-minimum, finite, non-empty range.
                value.GuardParam(nameof(value)).Satisfies(CanAcceptRange(value), "Range must be valid and have a zero minimum.");
                _dataMapper.Range = value;
            }
        }

        #endregion

        #region private implementation

        private void InternalDataMapperChanged(object sender, DataMapperChangedEventArgs e)
        {
            OnDataMapperChanged(e);
        }

        private static Range<TData> GetValidRange(Range<TData> range)
        {
            // Infinite ranges, and ranges whose maximum is at or below zero, cannot be anchored at
            // zero with a positive span, so they fall back to Default<TData>.Range. Otherwise the
            // minimum is replaced by zero. Example: [-5, -1] yields the default range, and [2, 9]
            // yields [0, 9].
            return range.IsInfinite || (_ops.Compare(range.Maximum, _ops.Zero) <= 0) ?
                Default<TData>.Range :
                new Range<TData>(_ops.Zero, range.Maximum);
        }

        #endregion

        #region IDataMapper<TData> immutable event implementation

        /// <inheritdoc />
        public event EventHandler<DataMapperChangedEventArgs> DataMapperChanged;

        private void OnDataMapperChanged(DataMapperChangedEventArgs e)
        {
            e.GuardParam(nameof(e)).NotNull();

            // Copying the delegate to a local before the null check means a handler removed on
            // another thread between the check and the call cannot cause a null invocation.
            var handlers = DataMapperChanged;
            if (handlers != null)
            {
                handlers(this, e);
            }
        }

        #endregion
    }
}
