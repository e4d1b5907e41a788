/*
 * Builds read-only buffers whose samples are computed on demand instead of stored. Constant
 * buffers repeat one value; interval buffers hold start + k × increment, where k is the sample
 * index plus a slice offset, divided by the stride. The typed CreateIntervalBuffer overloads go
 * through TryCreateIntervalBuffer, which looks up a factory for the (data, increment) type pair
 * and lands in the generic CreateIntervalBuffer, where a TOperations struct supplies the
 * arithmetic. That method checks its arguments, wraps an IntervalDataStore (or the empty store)
 * through the single private pool instance, and tags the buffer with direction, Interval and
 * Stride traits. Both store classes report that instance as their pool, reject writes, return
 * themselves from Copy and ignore reference counting.
 */
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Internal;
using NationalInstruments.Internal;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.Restricted;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace NationalInstruments.DataInfrastructure
{
    /// <summary>
    /// This is a completely immutable concrete implementation of BufferPool
    /// serving degenerate (mostly constant) data stores.  Since such data stores
    /// exhibit some consistency pattern that allows memory minimization, it is
    /// unnecessary to allocate storage at runtime.
    /// 
    /// Declaration of this class as sealed is intentional.  If a variant is needed,
    /// it should be implemented as a wrapper or similar.  Though this class does not
    /// carry internal state, changing the behavior of data store creation can cause
    /// serious confusion downstream.
    /// </summary>
    public sealed class SequenceBufferPool : BufferPool
    {
        /// <summary>
        /// The one pool object: every buffer made here is created through it, and both data store
        /// classes return it from their BufferPool property.
        /// </summary>
        private static readonly SequenceBufferPool _instance = new SequenceBufferPool();

        /// <summary>
        /// Maps a (data type, increment type) pair to a typed factory. The four pairs below are
        /// seeded; any other pair, such as TimeSpan with TimeSpan, is made from its descriptor
        /// types on first use.
        /// </summary>
        private static readonly IGenericMaker<Func<int, Unit, object, object, int, IBuffer>> _tryCreateIntervalMaker =
            GenericMemberUtility.CreateMethodMaker<int, Unit, object, object, int, IBuffer>(
                () => CreateIntervalBuffer<double, double, DoubleDescriptor>(0, null, 0.0, 0.0, 0))
                                .Cache(
                (size, unit, value, increment, stride) => CreateIntervalBuffer<int, int, Int32Descriptor>(size, unit, (int)value, (int)increment, stride),
                Tuple.Create(typeof(int), typeof(Int32Descriptor)),
                Tuple.Create(typeof(int), typeof(Int32Descriptor)))
                                .Cache(
                (size, unit, value, increment, stride) => CreateIntervalBuffer<double, double, DoubleDescriptor>(size, unit, (double)value, (double)increment, stride),
                Tuple.Create(typeof(double), typeof(DoubleDescriptor)),
                Tuple.Create(typeof(double), typeof(DoubleDescriptor)))
                                .Cache(
                (size, unit, value, increment, stride) => CreateIntervalBuffer<DateTime, TimeSpan, TimeDescriptor>(size, unit, (DateTime)value, (TimeSpan)increment, stride),
                Tuple.Create(typeof(DateTime), typeof(TimeDescriptor)),
                Tuple.Create(typeof(TimeSpan), typeof(TimeDescriptor)))
                                .Cache(
                (size, unit, value, increment, stride) => CreateIntervalBuffer<PrecisionDateTime, PrecisionTimeSpan, PrecisionTimeDescriptor>(size, unit, (PrecisionDateTime)value, (PrecisionTimeSpan)increment, stride),
                Tuple.Create(typeof(PrecisionDateTime), typeof(PrecisionTimeDescriptor)),
                Tuple.Create(typeof(PrecisionTimeSpan), typeof(PrecisionTimeDescriptor)));

        /// <summary>
        /// Private, so _instance is the only pool of this type.
        /// </summary>
        private SequenceBufferPool()
        {
            // Intentionally blank.
        }

        /// <summary>
        /// Wraps size copies of value without allocating them. Size isn't checked here, and a size
        /// of zero still builds a ConstantDataStore rather than the shared empty store, so its
        /// indexer rejects every index and IndexOf returns -1. Equal neighbouring values never
        /// decrease, which fits the StreamIncreasing trait added below.
        /// </summary>
        public static Buffer<TData> CreateConstantBuffer<TData>(int size, Unit unit, TData value)
        {
            ConstantDataStore<TData> rawDataStore = new ConstantDataStore<TData>(size, value);
            Buffer<TData> result = _instance.CreateBuffer(rawDataStore, unit);
            result.Traits.Add(MonotonicityTrait.StreamIncreasing);
            return result;
        }

        /// <summary>
        /// Fixes TData and TIncrement to int so the factory lookup finds the seeded int pair.
        /// Leaving out stride gives stride 1, so value 10, increment 3 and size 4 give 10, 13, 16,
        /// 19.
        /// </summary>
        public static Buffer<int> CreateIntervalBuffer(
            int size,
            Unit unit,
            int value,
            int increment)
        {
            return TryCreateIntervalBuffer<int, int>(size, unit, value, increment);
        }

        /// <summary>
        /// With stride 2, the same arguments give 10, 10, 13, 13: each value is held for stride
        /// samples before the increment is added.
        /// </summary>
        public static Buffer<int> CreateIntervalBuffer(
            int size,
            Unit unit,
            int value,
            int increment,
            int stride)
        {
            return TryCreateIntervalBuffer<int, int>(size, unit, value, increment, stride);
        }

        public static Buffer<double> CreateIntervalBuffer(
            int size,
            Unit unit,
            double value,
            double increment)
        {
            return TryCreateIntervalBuffer<double, double>(size, unit, value, increment);
        }

        public static Buffer<double> CreateIntervalBuffer(
            int size,
            Unit unit,
            double value,
            double increment,
            int stride)
        {
            return TryCreateIntervalBuffer<double, double>(size, unit, value, increment, stride);
        }

        public static Buffer<TimeSpan> CreateIntervalBuffer(
            int size,
            Unit unit,
            TimeSpan value,
            TimeSpan increment)
        {
            return TryCreateIntervalBuffer<TimeSpan, TimeSpan>(size, unit, value, increment);
        }

        public static Buffer<TimeSpan> CreateIntervalBuffer(
            int size,
            Unit unit,
            TimeSpan value,
            TimeSpan increment,
            int stride)
        {
            return TryCreateIntervalBuffer<TimeSpan, TimeSpan>(size, unit, value, increment, stride);
        }

        /// <summary>
        /// The data type and increment type differ here. DateTime samples advance by a TimeSpan, so
        /// the factory key is the (DateTime, TimeSpan) pair rather than one type twice.
        /// </summary>
        public static Buffer<DateTime> CreateIntervalBuffer(
            int size,
            Unit unit,
            DateTime value,
            TimeSpan increment)
        {
            return TryCreateIntervalBuffer<DateTime, TimeSpan>(size, unit, value, increment);
        }

        public static Buffer<DateTime> CreateIntervalBuffer(
            int size,
            Unit unit,
            DateTime value,
            TimeSpan increment,
            int stride)
        {
            return TryCreateIntervalBuffer<DateTime, TimeSpan>(size, unit, value, increment, stride);
        }

        public static Buffer<PrecisionTimeSpan> CreateIntervalBuffer(
            int size,
            Unit unit,
            PrecisionTimeSpan value,
            PrecisionTimeSpan increment)
        {
            return TryCreateIntervalBuffer<PrecisionTimeSpan, PrecisionTimeSpan>(size, unit, value, increment);
        }

        public static Buffer<PrecisionTimeSpan> CreateIntervalBuffer(
            int size,
            Unit unit,
            PrecisionTimeSpan value,
            PrecisionTimeSpan increment,
            int stride)
        {
            return TryCreateIntervalBuffer<PrecisionTimeSpan, PrecisionTimeSpan>(size, unit, value, increment, stride);
        }

        /// <summary>
        /// Same split as the DateTime overloads, using the precision types: PrecisionDateTime
        /// samples advance by a PrecisionTimeSpan.
        /// </summary>
        public static Buffer<PrecisionDateTime> CreateIntervalBuffer(
            int size,
            Unit unit,
            PrecisionDateTime value,
            PrecisionTimeSpan increment)
        {
            return TryCreateIntervalBuffer<PrecisionDateTime, PrecisionTimeSpan>(size, unit, value, increment);
        }

        public static Buffer<PrecisionDateTime> CreateIntervalBuffer(
            int size,
            Unit unit,
            PrecisionDateTime value,
            PrecisionTimeSpan increment,
            int stride)
        {
            return TryCreateIntervalBuffer<PrecisionDateTime, PrecisionTimeSpan>(size, unit, value, increment, stride);
        }

        /// <summary>
        /// Delegates with stride 1, so each computed value occupies exactly one sample.
        /// </summary>
        public static Buffer<TData> TryCreateIntervalBuffer<TData, TIncrement>(
            int size,
            Unit unit,
            TData value,
            TIncrement increment)
        {
            return TryCreateIntervalBuffer<TData, TIncrement>(size, unit, value, increment, 1);
        }

        /// <summary>
        /// Lets callers pick the types generically. Value and increment travel boxed as object
        /// until the typed factory casts them back.
        /// </summary>
        public static Buffer<TData> TryCreateIntervalBuffer<TData, TIncrement>(
            int size,
            Unit unit,
            TData value,
            TIncrement increment,
            int stride)
        {
            // The key is typeof(TData) and typeof(TIncrement), the static type arguments, not the
            // runtime types of value and increment.
            Func<int, Unit, object, object, int, IBuffer> createFunc = _tryCreateIntervalMaker.Make(typeof(TData), typeof(TIncrement));
            if (createFunc == null)
            {
                // No factory for this pair yields null rather than an exception, so callers of the
                // Try form must check the result.
                return null;
            }

            IBuffer buffer = createFunc(size, unit, value, increment, stride);
            return DalneLix.AssertTypeOrNull<Buffer<TData>>(buffer);
        }

        /// <summary>
        /// Does the actual construction for every type pair. TOperations is a struct whose default
        /// instance supplies three operations: adding an increment to a value, adding increments
        /// together, and multiplying an increment by a scalar.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static Buffer<TData> CreateIntervalBuffer<TData, TIncrement, TOperations>(
            int size,
            Unit unit,
            TData value,
            TIncrement increment,
            int stride)
            where TOperations : struct, IOpAddition<TData, TIncrement>,
                                        IOpAddition<TIncrement, TIncrement>,
                                        IOpScalarMultiplication<TIncrement>
        {
            DalneLix.NonNegative(DalneLix.GuardParam(size, "size"));
            // Stride must be positive because IntervalDataStore divides each index by it; a zero
            // would make every lookup divide by zero.
            DalneLix.IsInRange(DalneLix.GuardParam(stride, "stride"), stride > 0, "Value must be greater than zero.");
            // A size of zero takes the shared EmptyDataStore. This skips the interval store's
            // constructor, which evaluates the value at the last index.
            RawDataStore<TData> rawDataStore = size == 0 ? EmptyDataStore<TData>.Instance : new IntervalDataStore<TData, TIncrement, TOperations>(size, value, increment, stride);
            Buffer<TData> result = _instance.CreateBuffer(rawDataStore, unit);
            // The direction comes from TOperations only when it also implements IOpSigned. If it
            // doesn't, or the increment's sign is zero or positive, the buffer is tagged
            // increasing. An int increment of -2 gives a decreasing sequence; 0 gives an
            // increasing one.
            IOpSigned<TIncrement> signOp = new TOperations() as IOpSigned<TIncrement>;
            bool increasing = signOp == null || signOp.Sign(increment) >= 0;
            Trait monotonicityTrait = increasing ? MonotonicityTrait.StreamIncreasingSequence : MonotonicityTrait.StreamDecreasingSequence;
            Trait intervalTrait = new NamedValueTrait("Interval", increment);
            result.Traits.Add(monotonicityTrait);
            result.Traits.Add(intervalTrait);
            result.Traits.Add(new NamedValueTrait("Stride", stride));
            return result;
        }

        /// <summary>
        /// Represents size samples that all hold _value. The value is stored once and no member
        /// changes the fields after construction, so slicing, copying and transforming can produce
        /// stores built from that single value.
        /// </summary>
        private sealed class ConstantDataStore<TData> : RawDataStore<TData>
        {
            private readonly int _size;
            private readonly TData _value;

            public ConstantDataStore(int size, TData value)
            {
                _size = size;
                _value = value;
            }

            public override TData this[int index]
            {
                get
                {
                    // The range check applies even though every index would return the same value,
                    // so out-of-range reads fail as they would on stored data.
                    if (index < 0 || index >= _size)
                    {
                        throw ExceptionBuilder.ArgumentOutOfRange("index");
                    }

                    return _value;
                }
                set
                {
                    // Writes always throw; the store has no per-sample storage to change.
                    throw ExceptionBuilder.NotSupported("Constant data store cannot be modified.");
                }
            }

            public override int Size
            {
                get { return _size; }
            }

            public override bool IsVolatile
            {
                get { return false; }
            }

            public override string DebugInfo
            {
                get { return "Constant=" + _value; }
            }

            public override BufferPool BufferPool
            {
                get { return _instance; }
            }

            public override void AddReference()
            {
                // Nothing to do since this data store is static - never changes
            }

            public override void RemoveReference()
            {
                // Nothing to do since this data store is static - never changes
            }

            /// <summary>
            /// Returning the same object is enough because no member of this class changes its
            /// fields.
            /// </summary>
            public override RawDataStore<TData> Copy()
            {
                return this;
            }

            /// <summary>
            /// Any match reports 0, the first index, because every index holds the same value. An
            /// empty store reports -1.
            /// </summary>
            public override int IndexOf(TData item)
            {
                if (_size == 0 || !EqualityComparer<TData>.Default.Equals(item, _value))
                {
                    return -1;
                }

                return 0;
            }

            /// <summary>
            /// startIndex is ignored, because any window of a constant sequence holds the same
            /// value and only the length carries over. Slicing 3 samples from index 5 of a constant
            /// 7 gives a constant 7 of size 3.
            /// </summary>
            protected override RawDataStore<TData> SliceCore(int startIndex, int length)
            {
                return new ConstantDataStore<TData>(length, _value);
            }

            /// <summary>
            /// Holds the single stored value in a one-element array, not one element per sample.
            /// </summary>
            protected override TData[] GetUnderlyingArrayForIndexer()
            {
                return new[] { _value };
            }

            /// <summary>
            /// The transformer is called once, not once per sample, and the result is again a
            /// constant store of the same size. For a size of zero it is still called once.
            /// </summary>
            public override RawDataStore<TResult> Transform<TResult>(Func<TData, TResult> transformer)
            {
                TResult value = transformer(_value);
                return new ConstantDataStore<TResult>(_size, value);
            }

            /// <summary>
            /// Transforms the single value once and, on failure, marks every sample invalid in
            /// invalidSamples. The insert loop treats invalidSamples as an ascending list of
            /// distinct indices.
            /// </summary>
            public override RawDataStore<TResult> TryTransform<TResult>(
                TryTransform<TData, TResult> transformer,
                TResult fallbackResult,
                IList<int> invalidSamples)
            {
                TResult value;
                // Having at least as many invalid entries as samples is taken as every sample
                // already being invalid. In that case the transformer isn't called and the
                // fallback fills the store.
                if (invalidSamples.Count >= _size)
                {
                    value = fallbackResult;
                }
                else if (!transformer(_value, out value))
                {
                    value = default(TResult);
                    // Walks indices in order and inserts each missing one at its own position, so
                    // the first _size entries become 0 through _size - 1. With size 4 and
                    // invalidSamples {1, 3}: index 0 is inserted, giving {0, 1, 3}; 1 matches; 2
                    // is inserted, giving {0, 1, 2, 3}; 3 matches.
                    for (int index = 0; index < _size; ++index)
                    {
                        if (invalidSamples.Count <= index ||
                            invalidSamples[index] != index)
                        {
                            invalidSamples.Insert(index, index);
                        }
                    }
                }

                return new ConstantDataStore<TResult>(_size, value);
            }

            /// <summary>
            /// Nothing can be written in place, so the new store from Transform is returned
            /// instead.
            /// </summary>
            public override RawDataStore<TData> TryTransformInPlace(Func<TData, TData> transformer)
            {
                return Transform(transformer);
            }

            public override RawDataStore<TData> TryTransformInPlace(Func<TData, int, TData> transformer)
            {
                return Transform(transformer);
            }
        }

        /// <summary>
        /// Sample i holds _start + _increment × ((i + _offset) / _stride), using integer division
        /// and computed on each read. With start 0, increment 5, stride 2 and offset 0, the samples
        /// are 0, 0, 5, 5, 10, 10; a slice with offset 1 reads 0, 5, 5, 10.
        /// </summary>
        private sealed class IntervalDataStore<TData, TIncrement, TOperations> : RawDataStore<TData>
            where TOperations : struct, IOpAddition<TData, TIncrement>,
                    IOpAddition<TIncrement, TIncrement>,
                    IOpScalarMultiplication<TIncrement>
        {
            /// <summary>
            /// One default TOperations, shared by every store with the same type arguments,
            /// performs all the arithmetic.
            /// </summary>
            private static readonly TOperations ro = new TOperations();

            private readonly int _size;
            private readonly TData _start;
            private readonly TIncrement _increment;
            private readonly int _stride;
            /// <summary>
            /// How many samples of the original sequence lie before this store's index 0. SliceCore
            /// adds its startIndex here, so the offset grows across nested slices.
            /// </summary>
            private readonly int _offset;

            /// <summary>
            /// A fresh sequence starts at its first sample, so the offset is 0.
            /// </summary>
            public IntervalDataStore(int size, TData value, TIncrement increment, int stride)
                : this(size, value, increment, stride, 0)
            {
                // Nothing to do here
            }

            /// <summary>
            /// Stores the parameters, then computes the value at the last index with the wraparound
            /// check on, and rejects the size if that value falls outside TData's range. Each slice
            /// reruns this check for its own last index, and the message reports the start,
            /// increment and stride.
            /// </summary>
            private IntervalDataStore(int size, TData start, TIncrement increment, int stride, int offset)
            {
                _size = size;
                _start = start;
                _increment = increment;
                _stride = stride;
                _offset = offset;

                TData lastValue;
                int lastIndex = size - 1;
                int lastStride = IndexToStride(lastIndex);
                ConversionResult result = TryGetValueAtStride(lastStride, true, out lastValue);
                // Take int with start int.MaxValue - 2, increment 1 and size 4: the last step is
                // 3. If adding the final 1 to int.MaxValue wraps to a low value, the last
                // comparison turns negative against a positive remainder, LossOfRange is reported,
                // and the condition passed here is false.
                DalneLix.IsInRange(
                    DalneLix.GuardParam(size, "size"),
                    result != ConversionResult.LossOfRange,
                    "Cannot generate the specified number of interval values within the bounds of the {0} data type.{1}"
                    + " Value: {2}{1}"
                    + " Increment: {3}{1}"
                    + " Stride: {4}",
                    typeof(TData).GetDisplayName(),
                    Environment.NewLine,
                    start,
                    increment,
                    stride);
            }

            public override TData this[int index]
            {
                get
                {
                    if (index < 0 || index >= _size)
                    {
                        throw ExceptionBuilder.ArgumentOutOfRange("index");
                    }

                    // The fast path multiplies the increment by the step and adds the product to
                    // the start. When the product alone is out of TIncrement's range,
                    // TryGetValueAtStride builds the value from two half products, which can still
                    // fit. With int start -2,000,000,000, increment 1,000,000,000 and step 3, the
                    // product 3,000,000,000 doesn't fit in int, but adding 1,000,000,000 three
                    // times ends at 1,000,000,000.
                    TIncrement multiple;
                    int offsetStride = IndexToStride(index);
                    ConversionResult conversionResult = ro.TryMultiply(_increment, offsetStride, out multiple);
                    TData result;
                    if (conversionResult != ConversionResult.LossOfRange)
                    {
                        result = ro.Add(_start, multiple);
                    }
                    else
                    {
                        conversionResult = TryGetValueAtStride(offsetStride, false, out result);
                    }

                    return result;
                }
                set
                {
                    throw ExceptionBuilder.NotSupported("Sequence data store cannot be modified.");
                }
            }

            public override int Size
            {
                get { return _size; }
            }

            public override bool IsVolatile
            {
                get { return false; }
            }

            public override string DebugInfo
            {
                get
                {
                    // The offset is shown only for slices that start after the original first
                    // sample.
                    if (_offset == 0)
                    {
                        return "Start={0}, Interval={1}, Stride={2}".FormatWithCurrentCulture(_start, _increment, _stride);
                    }

                    return "Start={0}, Interval={1}, Stride={2}, Offset={3}".FormatWithCurrentCulture(_start, _increment, _stride, _offset);
                }
            }

            public override BufferPool BufferPool
            {
                get { return _instance; }
            }

            /// <summary>
            /// Maps an index to its step count: index 3 with offset 1 and stride 2 gives (3 + 1) /
            /// 2 = 2.
            /// </summary>
            private int IndexToStride(int index)
            {
                return (index + _offset) / _stride;
            }

            /// <summary>
            /// Splits step n into 2 × (n / 2) + n % 2, then adds increment × (n / 2) twice and
            /// increment × (n % 2) once. The largest product needed is therefore half the full one.
            /// For n = 7: start + 3·inc + 3·inc + 1·inc.
            /// </summary>
            private ConversionResult TryGetValueAtStride(int offsetStride, bool checkForCircularRange, out TData value)
            {
                int halfOffset = offsetStride / 2;
                int remainder = offsetStride % 2;
                // For a non-negative step the remainder is 0 or 1, so this product is at most one
                // increment.
                TIncrement remainderMultiple = ro.Multiply(_increment, remainder);
                TIncrement halfOffsetValue;

                // This product's conversion result is what gets returned, unless the wraparound
                // check below overrides it.
                ConversionResult result = ro.TryMultiply(_increment, halfOffset, out halfOffsetValue);
                TData beforePlusHalf = ro.Add(_start, halfOffsetValue);
                TData beforePlusHalfPlusHalf = ro.Add(beforePlusHalf, halfOffsetValue);
                value = ro.Add(beforePlusHalfPlusHalf, remainderMultiple);

                // Each partial sum must move from the previous one in the same direction as the
                // amount added to it. A sum that moved the opposite way, or moved when nothing was
                // added, went past TData's limits and wrapped around. This needs ro to also
                // implement IOpComparison for both TData and TIncrement, beyond what the type
                // constraint demands.
                if (checkForCircularRange)
                {
                    // This is cumbersome. Different sign => different overflow => circular.
                    IOpComparison<TData> dataComparer = DalneLix.AssertType<IOpComparison<TData>>(ro);
                    IOpComparison<TIncrement> incrementComparer = DalneLix.AssertType<IOpComparison<TIncrement>>(ro);
                    // Multiplying the increment by 0.0 gives a zero of TIncrement without
                    // requiring the operations type to provide one.
                    TIncrement zero = ro.Multiply(_increment, 0.0);
                    int sumSign = Math.Sign(incrementComparer.Compare(halfOffsetValue, zero));
                    int remainderSign = Math.Sign(incrementComparer.Compare(remainderMultiple, zero));
                    // With a zero increment or a step below 2, the half sums equal their
                    // predecessors and both sides of each test are 0, so no range loss is
                    // reported.
                    int startSign = Math.Sign(dataComparer.Compare(beforePlusHalf, _start));
                    int halfSign = Math.Sign(dataComparer.Compare(beforePlusHalfPlusHalf, beforePlusHalf));
                    int valueSign = Math.Sign(dataComparer.Compare(value, beforePlusHalfPlusHalf));

                    if (startSign != sumSign || halfSign != sumSign || valueSign != remainderSign)
                    {
                        result = ConversionResult.LossOfRange;
                    }
                }

                return result;
            }
            
            public override void AddReference()
            {
                // Nothing to do since sequence data stores are static - never change
            }

            public override void RemoveReference()
            {
                // Nothing to do since sequence data stores are static - never change
            }

            /// <summary>
            /// Returning this is enough because the store's fields never change after construction.
            /// </summary>
            public override RawDataStore<TData> Copy()
            {
                return this;
            }

            /// <summary>
            /// Keeps start, increment and stride and moves the offset, so the slice's index 0 reads
            /// what was index startIndex. Slicing from 3 with stride 2 gives offset 3, and the
            /// slice's index 0 maps to step (0 + 3) / 2 = 1.
            /// </summary>
            protected override RawDataStore<TData> SliceCore(int startIndex, int length)
            {
                return new IntervalDataStore<TData, TIncrement, TOperations>(length, _start, _increment, _stride, _offset + startIndex);
            }

            /// <summary>
            /// Walks the sequence one stride-length group at a time; the loop variable holds the
            /// group's first index in this store's coordinates. Starting at -_offset keeps group
            /// edges where the original sequence had them. The transformer runs once per group, and
            /// its result is copied to the group's samples clipped to [0, _size). Group values come
            /// from repeatedly adding the increment rather than multiplying.
            /// </summary>
            public override RawDataStore<TResult> Transform<TResult>(Func<TData, TResult> transformer)
            {
                RawDataStore<TResult> result = BufferPool.Default.GetRawDataStore<TResult>(_size);
                int firstStride = -_offset;
                TIncrement currentIncrement = _increment;
                for (int stride = firstStride; stride < _size; stride += _stride)
                {
                    // Groups that end at or before index 0 lie wholly before this slice and are
                    // skipped. The increment still advances past them, so a large offset costs one
                    // pass per skipped group.
                    if (stride + _stride > 0)
                    {
                        // The first group holds _start; group 1 adds the unadvanced _increment,
                        // and each later group adds one more. With offset 3, stride 2 and size 4,
                        // groups start at -3 (skipped), -1 (index 0 gets start + inc), 1 (indices
                        // 1 and 2 get start + 2·inc) and 3 (index 3 gets start + 3·inc), matching
                        // the indexer.
                        TData currentValue = (stride == firstStride) ? _start : ro.Add(_start, currentIncrement);
                        TResult calculatedValue = transformer(currentValue);

                        int startIndex = Math.Max(0, stride);
                        int endIndex = Math.Min(_size, stride + _stride);
                        for (int i = startIndex; i < endIndex; ++i)
                        {
                            result[i] = calculatedValue;
                        }
                    }

                    // Not advancing after the first group lets group 1 use _increment unchanged,
                    // so group k ends up with k increments.
                    if (stride != firstStride)
                    {
                        currentIncrement = ro.Add(currentIncrement, _increment);
                    }
                }

                return result;
            }

            /// <summary>
            /// Same group walk as the other Transform, but the transformer is called for every
            /// sample, with that sample's index in this store's coordinates and the group's shared
            /// value.
            /// </summary>
            public override RawDataStore<TResult> Transform<TResult>(Func<TData, int, TResult> transformer)
            {
                RawDataStore<TResult> result = BufferPool.Default.GetRawDataStore<TResult>(_size);
                int firstStride = -_offset;
                TIncrement currentIncrement = _increment;
                for (int stride = firstStride; stride < _size; stride += _stride)
                {
                    if (stride + _stride > 0)
                    {
                        TData currentValue = (stride == firstStride) ? _start : ro.Add(_start, currentIncrement);

                        int startIndex = Math.Max(0, stride);
                        int endIndex = Math.Min(_size, stride + _stride);
                        for (int i = startIndex; i < endIndex; ++i)
                        {
                            result[i] = transformer(currentValue, i);
                        }
                    }

                    if (stride != firstStride)
                    {
                        currentIncrement = ro.Add(currentIncrement, _increment);
                    }
                }

                return result;
            }

            /// <summary>
            /// Uses the same group walk and calls the transformer once per group. Indices already
            /// listed in invalidSamples get fallbackResult and keep it. When the transformer fails
            /// for a group, the group's samples get fallbackResult and their indices are inserted
            /// into invalidSamples in sorted place. invalidStartIndex serves as a cursor shared
            /// with GetNextIndexValue.
            /// </summary>
            public override RawDataStore<TResult> TryTransform<TResult>(TryTransform<TData, TResult> transformer,TResult fallbackResult,IList<int> invalidSamples)
            {
                RawDataStore<TResult> result = BufferPool.Default.GetRawDataStore<TResult>(_size);
                int invalidStartIndex = -1;
                // Collects the indices of the current group that were invalid on entry; the list
                // is cleared at the end of each group.
                List<int> preStatesSet = new List<int>(_stride);
                int nextInvalidSample = invalidSamples.GetNextIndexValue(ref invalidStartIndex);
                int firstStride = -_offset;
                TIncrement currentIncrement = _increment;
                for (int stride = firstStride; stride < _size; stride += _stride)
                {
                    int endIndex = Math.Min(_size, stride + _stride);
                    // Consumes every listed invalid index below this group's end; a negative value
                    // stops consumption.
                    while (nextInvalidSample >= 0 && nextInvalidSample < endIndex)
                    {
                        preStatesSet.Add(nextInvalidSample);
                        result[nextInvalidSample] = fallbackResult;
                        nextInvalidSample = invalidSamples.GetNextIndexValue(ref invalidStartIndex);
                    }

                    // The transformer isn't called for a group wholly before index 0, or when as
                    // many entries as the stride were collected for the group.
                    if (endIndex > 0 && preStatesSet.Count != _stride)
                    {
                        TData currentValue = (stride == firstStride) ? _start : ro.Add(_start, currentIncrement);
                        
                        TResult calculatedValue;
                        bool success = transformer(currentValue, out calculatedValue);
                        int startIndex = Math.Max(0, stride);
                        for (int i = startIndex; i < endIndex; ++i)
                        {
                            if (success && !preStatesSet.Contains(i))
                            {
                                // If the transformation succeeds for the stride, set all elements 
                                result[i] = calculatedValue;
                            }
                            else if(!success)
                            {
                                // The cursor may already sit past i's sorted position after
                                // reading ahead, so it steps back while the previous entry is i or
                                // larger. It then inserts i only if it isn't already there and
                                // moves past it. With invalidSamples {1, 4}, cursor 2 and i = 2,
                                // it steps back to 1, finds 4 there, inserts to give {1, 2, 4} and
                                // ends at 2.
                                result[i] = fallbackResult;

                                // Record that the elements that have been transformed into the invalid state during the expansion of the interval
                                while (invalidStartIndex > 0 && invalidSamples[invalidStartIndex - 1] >= i)
                                {
                                    --invalidStartIndex;
                                }

                                if (invalidStartIndex == invalidSamples.Count || invalidSamples[invalidStartIndex] != i)
                                {
                                    invalidSamples.Insert(invalidStartIndex, i);
                                }

                                ++invalidStartIndex;
                            }
                        }
                    }

                    preStatesSet.Clear();
                    if (stride != firstStride)
                    {
                        currentIncrement = ro.Add(currentIncrement, _increment);
                    }
                }

                return result;
            }

            /// <summary>
            /// The sequence store can't be written, so the materialized store from Transform is
            /// returned in place of an in-place change.
            /// </summary>
            public override RawDataStore<TData> TryTransformInPlace(Func<TData, TData> transformer)
            {
                return Transform(transformer);
            }

            public override RawDataStore<TData> TryTransformInPlace(Func<TData, int, TData> transformer)
            {
                return Transform(transformer);
            }
        }
    }
}
