using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Media;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Data
{
    /// <summary>
    /// Represents a type that maps data values to relative coordinates.
    /// </summary>
    /// <typeparam name="TData"><para>The type of data mapped by this instance.</para>
    /// <para>The following provides a summary of valid types for <typeparamref name="TData"/>:</para>
    /// <list type="bullet">
    /// <item>
    /// <description>
    /// <see cref="Boolean"/>
    /// </description>
    /// </item>
    /// <item>
    /// <description>
    /// <see cref="Byte"/>
    /// </description>
    /// </item>
    /// <item>
    /// <description>
    /// <see cref="Color"/>
    /// </description>
    /// </item>
    /// <item>
    /// <description>
    /// <see cref="DateTime"/>
    /// </description>
    /// </item>
    /// <item>
    /// <description>
    /// <see cref="DateTimeOffset"/>
    /// </description>
    /// </item>
    /// <item>
    /// <description>
    /// <see cref="Decimal"/>
    /// </description>
    /// </item>
    /// <item>
    /// <description>
    /// <see cref="Double"/>
    /// </description>
    /// </item>
    /// <item>
    /// <description>
    /// <see cref="Int16"/>
    /// </description>
    /// </item>
    /// <item>
    /// <description>
    /// <see cref="Int32"/>
    /// </description>
    /// </item>
    /// <item>
    /// <description>
    /// <see cref="Int64"/>
    /// </description>
    /// </item>
    /// <item>
    /// <description>
    /// <see cref="SByte"/>
    /// </description>
    /// </item>
    /// <item>
    /// <description>
    /// <see cref="Single"/>
    /// </description>
    /// </item>
    /// <item>
    /// <description>
    /// <see cref="String"/>
    /// </description>
    /// </item>
    /// <item>
    /// <description>
    /// <see cref="TimeSpan"/>
    /// </description>
    /// </item>
    /// <item>
    /// <description>
    /// <see cref="UInt16"/>
    /// </description>
    /// </item>
    /// <item>
    /// <description>
    /// <see cref="UInt32"/>
    /// </description>
    /// </item>
    /// <item>
    /// <description>
    /// <see cref="UInt64"/>
    /// </description>
    /// </item>
    /// <item>
    /// <description>
    /// <see cref="Object"/>
    /// </description>
    /// </item>
    /// </list></typeparam>
    /// <typeparam name="TOperations"><para>The type of the operations supported by this instance.</para>
    /// <para>The following provides a summary of valid types for <typeparamref name="TOperations"/>:</para>
    /// <list type="bullet">
    /// <item>
    /// <description>
    /// <see cref="BooleanType"/>
    /// </description>
    /// </item>
    /// <item>
    /// <description>
    /// <see cref="ByteType"/>
    /// </description>
    /// </item>
    /// <item>
    /// <description>
    /// <see cref="ComplexDoubleType"/>
    /// </description>
    /// </item>
    /// <item>
    /// <description>
    /// <see cref="ColorType"/>
    /// </description>
    /// </item>
    /// <item>
    /// <description>
    /// <see cref="DateTimeType"/>
    /// </description>
    /// </item>
    /// <item>
    /// <description>
    /// <see cref="DateTimeOffsetType"/>
    /// </description>
    /// </item>
    /// <item>
    /// <description>
    /// <see cref="DecimalType"/>
    /// </description>
    /// </item>
    /// <item>
    /// <description>
    /// <see cref="DoubleType"/>
    /// </description>
    /// </item>
    /// <item>
    /// <description>
    /// <see cref="Int16Type"/>
    /// </description>
    /// </item>
    /// <item>
    /// <description>
    /// <see cref="Int32Type"/>
    /// </description>
    /// </item>
    /// <item>
    /// <description>
    /// <see cref="Int64Type"/>
    /// </description>
    /// </item>
    /// <item>
    /// <description>
    /// <see cref="SByteType"/>
    /// </description>
    /// </item>
    /// <item>
    /// <description>
    /// <see cref="SingleType"/>
    /// </description>
    /// </item>
    /// <item>
    /// <description>
    /// <see cref="StringType"/>
    /// </description>
    /// </item>
    /// <item>
    /// <description>
    /// <see cref="TimeSpanType"/>
    /// </description>
    /// </item>
    /// <item>
    /// <description>
    /// <see cref="UInt16Type"/>
    /// </description>
    /// </item>
    /// <item>
    /// <description>
    /// <see cref="UInt32Type"/>
    /// </description>
    /// </item>
    /// <item>
    /// <description>
    /// <see cref="UInt64Type"/>
    /// </description>
    /// </item>
    /// <item>
    /// <description>
    /// <see cref="ObjectType"/>
    /// </description>
    /// </item>
    /// </list></typeparam>
    public abstract class RangeDataMapper<TData, TOperations> : IRangeDataMapper<TData>
        where TOperations : struct, IDataTypeDescriptor<TData>, IOpComparison<TData>
    {
        #region Nested Types
        /// <summary>
        /// Encapsulates the state saved and restored to the clipboard by a <see cref="IRangeDataMapperClone"/>.
        /// </summary>
        internal struct BaseCloneState : IEquatable<BaseCloneState>
        {
            /// <summary>
            /// Only inversion and range take part in equality and hashing; the range adjuster is
            /// carried along but ignored when comparing states.
            /// </summary>
            private readonly Pair<bool, Range<TData>> _state;

            [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
            public BaseCloneState(bool isInverted, Range<TData> range, RangeAdjuster rangeAdjuster)
            {
                _state = Create.Pair(isInverted, range);
                RangeAdjuster = rangeAdjuster;
            }
            
            [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
            public bool IsInverted
            {
                get { return _state.Item1; }
            }
            
            [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
            public Range<TData> Range
            {
                get { return _state.Item2; }
            }
            
            [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
            public RangeAdjuster RangeAdjuster { get; }
            
            /// <inheritdoc/>
            public override int GetHashCode()
            {
                // Hash and equality both use the pair alone, keeping them consistent with each
                // other.
                return _state.GetHashCode();
            }

            /// <inheritdoc/>
            public bool Equals(BaseCloneState other)
            {
                return _state.Equals(other._state);
            }

            /// <inheritdoc/>
            public override bool Equals(object obj)
            {
                return obj is BaseCloneState && Equals(obj.AssertType<BaseCloneState>());
            }

            /// <summary>
            /// Compares two <see cref="BaseCloneState"/> structures for equality.
            /// </summary>
            public static bool operator ==(BaseCloneState left, BaseCloneState right)
            {
                return left.Equals(right);
            }

            /// <summary>
            /// Returns a value indicating whether two <see cref="BaseCloneState"/> structures have different values.
            /// </summary>
            public static bool operator !=(BaseCloneState left, BaseCloneState right)
            {
                return !left.Equals(right);
            }
        }
        #endregion

        #region Data
        /// <summary>
        /// For internal use by derived types.
        /// </summary>
        protected static readonly TOperations Ops = new TOperations();
        /// <summary>
        /// Holds the name of the operation currently changing the range, so the change event can
        /// report Transform, Restore or AdjustRange instead of the generic range source. It is set
        /// only within using blocks.
        /// </summary>
        private readonly ScopedVariable<string> _sourceOperation = new ScopedVariable<string>("Range Data Mapper Source Operation", null);

        /// <summary>
        /// Keeps just the calculator for the most recent range, inversion and additional state;
        /// asking with any other key builds a new one.
        /// </summary>
        private SingleItemCache<Triple<Range<TData>, bool, object>, IRangeDataMapperCalculator<TData>> _mapperCalculator;

        private string _lastUnconsumedChangeSource;
        private string _lastChangeSource;

        private bool _privateIsInverted;
        private RangeAdjuster _privateRangeAdjuster;
        private Range<TData> _privateRange;
        #endregion

        #region Properties
        /// <summary>
        /// Gets the type of data mapped by this instance.
        /// </summary>
        /// <value>A <see cref="Type"/> instance representing a type that derived from <see cref="ValueType"/> (which in turn extends from <see cref="Object"/>).</value>
        /// <remarks>
        /// The value specified is the actual run-time type of the data being mapped. In some cases, different run-time
        /// types may be mapped by the same mapper.
        /// </remarks>
        public Type DataType
        {
            get { return typeof(TData); }
        }

        /// <summary>
        /// Gets a type that describes the data type that this instance maps.
        /// </summary>
        /// <value>An object implementing the <see cref="IDataTypeDescriptor"/> interface.</value>
        public IDataTypeDescriptor<TData> Descriptor
        {
            get { return Ops; }
        }

        /// <summary>
        /// Gets a value representing state held by this instance that needs to be passed to the <see cref="CreateMapperCalculator"/>
        /// method to create a valid calculator.
        /// </summary>
        protected virtual object AdditionalCalculatorState { get { return null; } }
        #endregion

        #region Event Properties
        private EventHandler<DataMapperChangedEventArgs> _DataMapperChanged;
        /// <inheritdoc />
        public event EventHandler<DataMapperChangedEventArgs> DataMapperChanged
        {
            add { _DataMapperChanged += value; }
            remove { _DataMapperChanged -= value; }
        }

        /// <summary>
        /// Raises the <see cref="DataMapperChanged"/> event.
        /// </summary>
        /// <param name="e"><see cref="DataMapperChangedEventArgs"/> that contains the event data. Cannot be null.</param>
        protected virtual void OnDataMapperChanged(DataMapperChangedEventArgs e)
        {
            DalneLix.NotNull(DalneLix.GuardParam(e, "e"));

            _DataMapperChanged?.Invoke(this, e);
        }
        #endregion

        #region Non-Event Properties
        /// <summary>
        /// Gets the last change source that has not yet been consumed.
        /// </summary>
        /// <value>A <see cref="String"/> value that contains the name of the
        /// operation that most recently changed one of the properties of this mapper. If the
        /// change has been read at least once since it was changed, a null value is returned.</value>
        /// <remarks>Use of this property is helpful to synchronize one-way range bindings such that using
        /// this property to synchronize one direction prevents the binding from being bidirectional.</remarks>
        public string LastChangeSource
        {
            get
            {
                return _lastChangeSource;
            }
            private set
            {
                // Both fields take the new value: the plain one stays readable, the unconsumed one
                // is cleared by the first read through GetLatestChangeSource.
                _lastUnconsumedChangeSource = _lastChangeSource = value;
            }
        }
        #endregion

        #region Non-Event Property Change Handlers
        /// <summary>
        /// Called from <see cref="Range"/>'s property changed handler.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Requires calculation.")]
        protected string GetLatestChangeSource()
        {
            // Read and clear, so a given change source is handed out at most once.
            var changeSource = _lastUnconsumedChangeSource;
            _lastUnconsumedChangeSource = null;
            return changeSource;
        }

        /// <summary>
        /// Called when <see cref="IsInverted"/> changes.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "Partial method definitions are not required to use method parameters.")]
        private void IsInvertedChanged(bool oldValue)
        {
             OnIsInvertedChanged();
        }

        /// <summary>
        /// Called when <see cref="Range"/> changes.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "Partial method definitions are not required to use method parameters.")]
        private void RangeChanged(Range<TData> oldValue)
        {
             OnRangeChanged(oldValue);
        }

        /// <summary>
        /// Raises <see cref="DataMapperChanged"/> after <see cref="IsInverted"/> changes.
        /// </summary>
        protected virtual void OnIsInvertedChanged()
        {
            var args = new DataMapperChangedEventArgs(DataMapperChangedEventArgs.IsInvertedSource, null);
            OnDataMapperChanged(args);
        }

        /// <summary>
        /// Raises <see cref="DataMapperChanged"/> after <see cref="Range"/> changes.
        /// </summary>
        /// <param name="oldRange">The previous range.</param>
        protected virtual void OnRangeChanged(Range<TData> oldRange)
        {
            // Falls back to the generic range source when no scoped operation is active, as with a
            // plain property assignment.
            var args = new DataMapperChangedEventArgs(_sourceOperation.Value ?? DataMapperChangedEventArgs.RangeSource, oldRange);
            OnDataMapperChanged(args);
        }
        #endregion

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            return "{0}: Range=[{1}], IsInverted={2}, RangeAdjuster={3}".FormatWithCurrentCulture(GetType().GetDisplayName(),
                Range, IsInverted, RangeAdjuster);
        }

        #region Transform and Restore
        /// <inheritdoc />
        public virtual void Transform(double panFactor, double zoomFactor)
        {
            // Pan may be any finite number including zero or negative; zoom must be finite and
            // above zero.
            DalneLix.NotSpecialValue(DalneLix.GuardParam(panFactor, "panFactor"));
            DalneLix.NotSpecialValue(DalneLix.GuardParam(zoomFactor, "zoomFactor")).GreaterThanZero();

            var oldRange = Range;
            var isInverted = IsInverted;

            // Both steps are done in relative coordinates of the old range: the pan factor names
            // the relative position that becomes the new reference point.
            var calculator = GetMapperCalculator(oldRange, isInverted);
       
            TData reference;
            // When the pan position cannot be mapped back, or maps to infinity, a nearer point
            // between 0 and the pan factor is tried instead.
            if (!calculator.TryInverseMap(panFactor, out reference) || Ops.IsInfinite(reference))
                reference = GetFallbackPoint(calculator, panFactor, 0d);
            
            bool minDoesNotLag;
            TData lag;
            // The lagging edge is the one at relative 0: the minimum normally, the maximum when
            // inverted. Whether the minimum leads depends on pan direction relative to that edge.
            if (!isInverted)
            {
                minDoesNotLag = panFactor >= 0d;
                lag = oldRange.Minimum;
            }
            else
            {
                minDoesNotLag = panFactor <= 0d;
                lag = oldRange.Maximum;
            }
            
            TData ahead;
            TData newMin;
            // Each edge is shifted by the same data distance so the range width is kept. For
            // example with range [0,10], not inverted, pan 0.5 gives reference 5; the minimum
            // moves to 5 and the maximum to 15.
            if (minDoesNotLag)
            {
                ahead = calculator.ShiftByDifference(oldRange.Maximum, lag, reference);
                newMin = calculator.ShiftByDifference(oldRange.Minimum, oldRange.Maximum, ahead);
            }
            else
            {
                newMin = calculator.ShiftByDifference(oldRange.Minimum, lag, reference);
                ahead = calculator.ShiftByDifference(oldRange.Maximum, oldRange.Minimum, newMin);
            }

            var newRange = new Range<TData>(newMin, ahead, Ops);
            // A pan that collapses the range leaves the mapper untouched, and the zoom step is
            // skipped.
            if (newRange.IsEmpty)
                return;

            // Zoom is measured against the panned range, so the calculator must be rebuilt for it
            // first.
            calculator = GetMapperCalculator(newRange, isInverted);

            TData portion;
            TData newMax;
            // The zoom factor is a relative position in the panned range that becomes the new far
            // edge: continuing [5,15], zoom 0.5 gives a new maximum of 10, so [5,10].
            if (!calculator.TryInverseMap(zoomFactor, out portion) || Ops.IsInfinite(portion))
                portion = GetFallbackPoint(calculator, zoomFactor, 1d);
            // When inverted, relative 0 sits at the maximum, so the zoomed point replaces the
            // minimum and the shifted maximum stays.
            if (!isInverted)
            {
                newMax = portion;
            }
            else
            {
                newMin = portion;
                newMax = ahead;
            }

            newRange = new Range<TData>(newMin, newMax, Ops);
            // The range is assigned only if nonempty, and under the Transform source so listeners
            // see that name.
            if (!newRange.IsEmpty)
            {
                using (_sourceOperation.SetValue(DataMapperChangedEventArgs.TransformSource))
                    Range = newRange;
            }
        }

        /// <inheritdoc/>
        public virtual void Restore(object restoreState)
        {
            // Only a Range of the mapped type is accepted as restore state.
            var restore = DalneLix.NotNull(DalneLix.GuardParam(restoreState, "restoreState")).Is<Range<TData>>();
            using (_sourceOperation.SetValue(DataMapperChangedEventArgs.RestoreSource))
                Range = restore.Value;
        }
        #endregion

        #region Utility Methods
        /// <summary>
        /// Gets the default <typeparamref name="TData"/> value to fallback on when the true value cannot be calculated.
        /// </summary>
        private static TData GetFallbackPoint(IRangeDataMapperCalculator<TData> calculator, double factor, double identity)
        {
            // Searches from the identity value toward the factor: starts halfway, and on each
            // failure squares the divisor and divides the offset by it, so the step shrinks very
            // quickly toward the identity. It relies on the identity itself mapping back.
            var divisor = 2d;
            var offset = (factor - identity) / divisor;
            TData portion;
            while (!calculator.TryInverseMap(identity + offset, out portion) || Ops.IsInfinite(portion))
            {
                divisor *= divisor;
                offset /= divisor;
            }
            return portion;
        }

        /// <summary>
        /// Determines whether or not data is represented on the chart.
        /// </summary>
        public bool Contains(TData value)
        {
            return Range.Contains(value);
        }

        /// <summary>
        /// Determines whether the data is on the chart.
        /// </summary>
        public bool Overlaps(BufferCollection<TData> data)
        {
            DalneLix.NotNull(DalneLix.GuardParam(data, "data"));

            var range = Range;
            var comparer = range.Comparer;
            var overlaps = false;
            var aboveRange = false;
            var belowRange = false;
            // Stops at the first overlap found. Values on both sides of the range also count as
            // overlap, since the data then spans the visible range.
            for (var i = 0; !overlaps && i < data.Count; i++)
            {
                var buffer = data[i];
                var bufferSize = buffer.Size;
                for (var j = 0; !overlaps && j < bufferSize; j++)
                {
                    var value = buffer[j];
                    if (comparer.Compare(value, range.Minimum) < 0)
                    {
                        belowRange = true;
                        overlaps = aboveRange;
                    }
                    else if (comparer.Compare(value, range.Maximum) > 0)
                    {
                        aboveRange = true;
                        overlaps = belowRange;
                    }
                    else if (comparer.IsDefined(value))
                    {
                        overlaps = true;
                    }
                }
            }
            return overlaps;
        }
        #endregion

        #region Range Handling
        /// <inheritdoc />
        public bool CanAcceptRange(Range<TData> range)
        {
            return CanAcceptRangeCore(range);
        }

        /// <summary>
        /// Determines whether or not this range can be accepted by the mapper.
        /// </summary>
        protected virtual bool CanAcceptRangeCore(Range<TData> range)
        {
            // Empty and infinite ranges are the ones rejected by default; derived mappers may
            // narrow this.
            return !range.IsEmpty && !range.IsInfinite;
        }

        /// <summary>
        /// Makes the provided range acceptable for <see cref="Range"/> if it is not already.
        /// </summary>
        public Range<TData> CoerceRange(Range<TData> range)
        {
            return CanAcceptRange(range)
                ? range
                : GetValidRange(range);
        }

        /// <summary>
        /// Gets a valid range based on the provided range for <see cref="Range"/>.
        /// </summary>
        protected virtual Range<TData> GetValidRange(Range<TData> range)
        {
            // An infinite edge becomes the type's bound when the type has bounds; unbounded types
            // get the default range instead.
            if (range.IsInfinite)
            {
                var minimumValue = Ops as IOpBounded<TData>;
                if (minimumValue != null)
                {
                    var minimum = Ops.IsInfinite(range.Minimum) ? minimumValue.MinValue : range.Minimum;
                    var maximum = Ops.IsInfinite(range.Maximum) ? minimumValue.MaxValue : range.Maximum;
                    return new Range<TData>(minimum, maximum, Ops);
                }
                return Default<TData>.Range;
            }

            if (!Ops.IsDefined(range.Minimum) || !Ops.IsDefined(range.Maximum))
            {
                return Default<TData>.Range;
            }

            var defaultRange = Default<TData>.Range;
            // A finite but rejected range keeps the side at or below the default minimum and takes
            // the other edge from the default range.
            return Ops.Compare(range.Minimum, defaultRange.Minimum) <= 0
                ? new Range<TData>(range.Minimum, defaultRange.Maximum)
                : new Range<TData>(defaultRange.Minimum, range.Maximum);
        }

        /// <inheritdoc />
        public void AdjustRange(BufferCollection<TData> data, double minimumMargin, double maximumMargin)
        {
            var args = new RangeAdjusterArgs<TData>(data, this, minimumMargin, maximumMargin);

            // The adjuster result is coerced so the assignment below cannot fail its validity
            // guard.
            var adjustedRange = RangeAdjuster.GetAdjustedRange(args);
            var range = CoerceRange(adjustedRange);

            using (_sourceOperation.SetValue(DataMapperChangedEventArgs.AdjustRangeSource))
            {
                Range = range;
                // Set after the assignment so it holds even when the range did not change and no
                // event fired.
                LastChangeSource = DataMapperChangedEventArgs.AdjustRangeSource;
            }
        }
        #endregion

        #region Mapping
        /// <inheritdoc />
        public double Map(TData value)
        {
            var calculator = GetMapperCalculator(Range, IsInverted);
            return calculator.Map(value);
        }

        /// <inheritdoc />
        public virtual Buffer<double> Map(Buffer<TData> values)
        {
            DalneLix.NotNull(DalneLix.GuardParam(values, "values"));

            var calculator = GetMapperCalculator(Range, IsInverted);
            var relativeValues = values.Transform<double>(
                delegate(TData value, out double relativeValue)
                {
                    relativeValue = calculator.Map(value);
                    // Values mapping to NaN are reported as failed and become NaN in the output.
                    return !double.IsNaN(relativeValue);
                }, double.NaN, RelativeValueUnit.Instance, TraitFilter);
            RelativeIntervalTrait valueTrait = GetRelativeIntervalTrait(values.Traits);
            if (valueTrait != null)
            {
                relativeValues.Traits.Add(valueTrait);
            }
            return relativeValues;
        }

        /// <inheritdoc />
        public bool TryInverseMap(double relativeValue, out TData value)
        {
            var calculator = GetMapperCalculator(Range, IsInverted);
            return calculator.TryInverseMap(relativeValue, out value);
        }

        /// <inheritdoc />
        public virtual Buffer<TData> InverseMap(Buffer<double> relativeValues, Unit unit)
        {
            DalneLix.NotNull(DalneLix.GuardParam(relativeValues, "relativeValues"));

            // Relative values that cannot be mapped back become the type's invalid value.
            var result = relativeValues.Transform<TData>(GetMapperCalculator(Range, IsInverted).TryInverseMap, Default<TData>.InvalidValue, unit, TraitFilter);
            return result;
        }
        #endregion

        #region Calculator
        /// <inheritdoc />
        public IRangeDataMapperCalculator<TData> GetMapperCalculator()
        {
            return GetMapperCalculator(Range, IsInverted);
        }

        /// <inheritdoc />
        public IRangeDataMapperCalculator<TData> GetMapperCalculator(Range<TData> range, bool isInverted)
        {
            // Calculators are only built for acceptable ranges, so empty or infinite ranges throw
            // here.
            DalneLix.GuardParam(range, "range").Satisfies(CanAcceptRange(range), "Range is not valid.");

            // The additional state is part of the key, so changes a derived mapper reports there
            // force a new calculator.
            var key = Create.Triple(range, isInverted, AdditionalCalculatorState);
            var calculator = _mapperCalculator.GetItem(key);
            DalneLix.GuardValue(calculator, "CreateMapperCalculator").Satisfies(calculator != null, "Calculator returned by CreateMapperCalculator cannot be null.");
            return calculator;
        }
        #endregion
        #region Calculator Creation Override
        /// <summary>
        /// Gets the mapper calculator for current conditions.
        /// </summary>
        /// <param name="range">The conditions range.</param>
        /// <param name="isInverted">A value indicating whether the conditions include the axis inversion setting.</param>
        /// <param name="additionalCalculatorState">The value returned by <see cref="AdditionalCalculatorState"/> at the time of calculator creation.</param>
        protected abstract IRangeDataMapperCalculator<TData> CreateMapperCalculator(Range<TData> range, bool isInverted, object additionalCalculatorState);
        #endregion
        #region RelativeInterval
        /// <summary>
        /// Maps an interval to its size in relative coordinates.
        /// </summary>
        /// <param name="interval">The interval to map.</param>
        /// <param name="relativeInterval">The mapped interval in relative coordinates.</param>
        protected abstract bool TryMapInterval(object interval, out double relativeInterval);

        internal bool TryMapInterval<THelper>(object interval, IOpAddition<TData, THelper> opAddition, out double relativeInterval)
        {
            if (opAddition == null)
            {
                relativeInterval = double.NaN;
                return false;
            }
            object convertedInterval;
            // Fails when the interval cannot be converted to the addition operand type; the result
            // is then NaN.
            var result = interval.TryConvertToType(typeof(THelper), out convertedInterval) != ConversionResult.Unsupported;
            if (result)
            {
                var baseRange = Range;
                var basePoint = opAddition.Add(baseRange.Minimum, (THelper)convertedInterval);
                // Maps minimum plus interval with a non-inverted calculator for the current range,
                // giving the interval as a fraction of the range, e.g. interval 2 on [0,10] gives
                // 0.2.
                var baseCalculator = GetMapperCalculator(baseRange, false);
                relativeInterval = baseCalculator.Map(basePoint);
            }
            else
            {
                relativeInterval = double.NaN;
            }
            return result;
        }
        private bool TryGetRelativeInterval(object interval, out double relativeInterval)
        {
            var result = TryMapInterval(interval, out relativeInterval);
            // Size only; the sign is dropped. NaN or infinite sizes are rejected.
            relativeInterval = Math.Abs(relativeInterval);
            return result && !relativeInterval.IsSpecialValue();
        }
        /// <summary>
        /// Mapper base method for returning an appropriate ValueTrait
        /// </summary>
        protected virtual RelativeIntervalTrait GetRelativeIntervalTrait(object interval, double relativeInterval, TraitSet traits)
        {
            if (interval == null)
            {
                return null;
            }
            return new RelativeIntervalTrait(TraitScope.BufferScope, new RelativeInterval(relativeInterval));
        }
        /// <summary>
        /// Extracts the valid value traits from a buffer to create a new trait with the relative interval
        /// </summary>
        internal RelativeIntervalTrait GetRelativeIntervalTrait(TraitSet traits)
        {
            object interval = null;
            var minRelativeInterval = double.PositiveInfinity;
            // Among all "Interval" traits the smallest usable relative size wins; with none, the
            // interval stays null and no trait is made.
            foreach (var valueTrait in NamedValueTrait.GetNamedTraits(traits, "Interval"))
            {
                double relativeInterval;
                if (TryGetRelativeInterval(valueTrait.Value, out relativeInterval) && relativeInterval < minRelativeInterval)
                {
                    interval = valueTrait.Value;
                    minRelativeInterval = relativeInterval;
                }
            }
            return GetRelativeIntervalTrait(interval, minRelativeInterval, traits);
        }
        #endregion
        #region TraitFilter
        /// <summary>
        /// A buffer trait that is based on the shape of the trace calculator will be removed, and inversion will alter the type of Extreme and Monotonicity traits.
        /// </summary>
        internal Trait TraitFilter(Trait trait)
        {
            // Relative interval and raw interval traits are dropped, because they depend on the
            // range and are recalculated per mapping.
            if (trait is RelativeIntervalTrait)
                return null;
            var namedTrait = trait as NamedValueTrait;
            if (namedTrait != null && namedTrait.Name.OrdinalEqual(LocalizationHelpers.NotLocalizedControls("Interval")))
                return null;
            var isInverted = IsInverted;
            // Inversion swaps the meaning of minimum and maximum on screen, so extreme index sets
            // trade places and increasing and decreasing monotonicity swap; other kinds pass
            // unchanged.
            if (isInverted)
            {
                var extremeTrait = trait as ExtremeSamplesTrait;
                if (extremeTrait != null)
                {
                    extremeTrait = new ExtremeSamplesTrait(extremeTrait.Scope, extremeTrait.MaximumIndexSet, extremeTrait.MinimumIndexSet);
                    return extremeTrait;
                }
                var monotonicityTrait = trait as MonotonicityTrait;
                if (monotonicityTrait != null)
                {
                    switch (monotonicityTrait.Monotonicity)
                    {
                        case Monotonicity.Increasing:
                            monotonicityTrait = MonotonicityTrait.GetTrait(monotonicityTrait.Scope, Monotonicity.Decreasing, monotonicityTrait.IsSequence);
                            break;
                        case Monotonicity.Decreasing:
                            monotonicityTrait = MonotonicityTrait.GetTrait(monotonicityTrait.Scope, Monotonicity.Increasing, monotonicityTrait.IsSequence);
                            break;
                    }
                    return monotonicityTrait;
                }
            }
            return trait;
        }
        #endregion
        #region Clone State
        internal BaseCloneState GetBaseCloneState()
        {
            return new BaseCloneState(IsInverted, Range, RangeAdjuster);
        }

        internal void UpdateFromCloneState(BaseCloneState state, bool creatingClone)
        {
            // Restored changes are reported as AdjustRange. Inversion is applied before range, so
            // two events may fire; the adjuster is copied only when building a clone.
            using (_sourceOperation.SetValue(DataMapperChangedEventArgs.AdjustRangeSource))
            {
                IsInverted = state.IsInverted;
                Range = state.Range;
                if (creatingClone)
                {
                    RangeAdjuster = state.RangeAdjuster;
                }

                LastChangeSource = DataMapperChangedEventArgs.AdjustRangeSource;
            }
        }
        #endregion
        #region Initialization
        /// <summary>
        /// Initializes a new instance of the <see cref="RangeDataMapper{TData, TOperations}" /> class.
        /// </summary>
        protected RangeDataMapper()
        {
            _privateRangeAdjuster = RangeAdjuster.FitLoosely;
            // The starting range comes from the valid-range rules applied to a default range, so
            // the mapper is never created with an unacceptable range.
            _privateRange = GetValidRange(default(Range<TData>));

            InitializeInstance();
        }
        /// <summary>
        /// Shared initialization for the parameterless constructor and the deserialization constructor.
        /// </summary>
        private void InitializeInstance()
        {
            _mapperCalculator = new SingleItemCache<Triple<Range<TData>, bool, object>, IRangeDataMapperCalculator<TData>>(parameters => CreateMapperCalculator(parameters.Item1, parameters.Item2, parameters.Item3));
            // Every raised change updates LastChangeSource, including changes from subclasses that
            // raise the event themselves.
            DataMapperChanged += UpdateLastChangeSourceOnDataMapperChanged;
        }

        private void UpdateLastChangeSourceOnDataMapperChanged(Object sender, DataMapperChangedEventArgs e)
        {
            LastChangeSource = e.Source;
        }
        #endregion

        #region IRangeDataMapper Members

        /// <inheritdoc />
        [DebuggerHidden]
        IRange IRangeDataMapper.GetRange()
        {
            return Range;
        }

        /// <inheritdoc />
        public bool IsInverted
        {
            get { return _privateIsInverted; }
            set
            {
                if (!EqualityComparer<bool>.Default.Equals(_privateIsInverted, value))
                {
                    var oldValue = _privateIsInverted;
                    _privateIsInverted = value;
                    IsInvertedChanged(oldValue);
                }
            }
        }
        /// <inheritdoc />
        public RangeAdjuster RangeAdjuster
        {
            get { return _privateRangeAdjuster; }
            set
            {
                DalneLix.NotNull(DalneLix.GuardParam(value, "value"));
                // Setting an adjuster raises no event, unlike inversion and range.
                if (!EqualityComparer<RangeAdjuster>.Default.Equals(_privateRangeAdjuster, value))
                {
                    _privateRangeAdjuster = value;
                }
            }
        }
        /// <inheritdoc />
        public Range<TData> Range
        {
            get { return _privateRange; }
            set
            {
                // Invalid ranges throw instead of being coerced; use CoerceRange first when the
                // input may be empty or infinite.
                DalneLix.GuardParam(value, "value").Satisfies(CanAcceptRange(value), "Range must be valid.");
                // Equal ranges raise no event, so LastChangeSource is left as it was.
                if (!EqualityComparer<Range<TData>>.Default.Equals(_privateRange, value))
                {
                    var oldValue = _privateRange;
                    _privateRange = value;
                    RangeChanged(oldValue);
                }
            }
        }
        #endregion
    }
}
