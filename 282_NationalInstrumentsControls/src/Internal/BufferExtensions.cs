/*
 * Extension helpers for plot data buffers: named trait keys, buffer creation, binary search over
 * monotonic buffers, joining and expanding buffers, visible index computation, range adjustment
 * and reading sequence information from traits. Public methods that only know an IBuffer, an
 * IDataMapper or a Type ask a maker field for a delegate built for the runtime data type and
 * invoke it, so typed code runs without the caller naming the type. GetSequenceInfos reduces the
 * monotonicity, stride and interval traits to values that cover the whole buffer through
 * TryFlatten and Flatten. It then checks the interval against the join locations through
 * IsValidInterval. The only shared state is the readonly static fields, which are created once and
 * never reassigned.
 */
#define CODE_ANALYSIS

using System;
using NationalInstruments.Controls.Primitives;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "It's complicated")]
    internal static partial class BufferExtensions
    {
        /// <summary>
        /// These strings are trait names; ZeroValue, for example, is looked up in GetSequenceInfos
        /// and matched ordinally in IsSequenceTraitForRemoval, so the exact text matters.
        /// </summary>
        public static readonly string Aggregator = "Aggregator";
        public static readonly string IsMultiSample = "Is Multi-Sample";
        public static readonly string InvalidData = "Invalid Data";
        /// <summary>
        /// GetInvalidBuffer adds this trait to buffers whose every sample holds the type's invalid
        /// value.
        /// </summary>
        public static readonly NamedValueTrait InvalidDataTrait = new NamedValueTrait(InvalidData, true);
        public static readonly NamedValueTrait BypassMappingTrait = new NamedValueTrait("Graph.Internal.Buffers.BypassMapping", true);
        public static readonly NamedValueTrait AllowRelativeTimingTrait = new NamedValueTrait(NamedValueTrait.AllowRelativeTiming, true);
        public static readonly NamedValueTrait InteractiveDataTrait = new NamedValueTrait("InteractiveData", true);
        public static readonly NamedValueTrait DecimatedLinearDataTrait = new NamedValueTrait("PerformedDecimation", true);
        public static readonly string GeneratedData = "Generated Data";
        public static readonly string DigitalData = "Digital Data";
        public static readonly string ObservedDataSource = "Observed Data Source";
        public static readonly string DisablePreCull = "Disable Pre Cull";
        public static readonly string ZeroValue = "Zero Value";
        public static readonly string EnablePostMappingDecimation = "Enable Post Mapping Decimation";
        public static readonly string FindExtremesAcrossAllValues = "Find Extremes Across All Values";
        /// <summary>
        /// When a buffer carries this boolean trait, GetSequenceInfos returns one SequenceInfo per
        /// interval run instead of requiring a single interval, and the generic IsValidInterval
        /// skips the join direction check.
        /// </summary>
        private static readonly string _validInterval = "ValidInterval";
        public static readonly string HasReset = "HasReset";
        public static readonly string CachedStart = "CachedStart";
        public static readonly string Verifier = "Verifier";
        public static readonly string ScaleRefreshValue = "ScaleRefreshValue";
        public static readonly string VolatileDataDisposed = "VolatileDataDisposed";
        public static readonly string IgnoredDataUpdate = "Ignored Data Update";
        public static readonly string TestForIndexData = "Test For Index Data";
        /// <summary>
        /// Each maker turns a runtime Type into a delegate of the signature in its field type;
        /// callers invoke Make on every call rather than caching the delegate themselves.
        /// </summary>
        private static readonly IGenericMaker<Func<object, IBuffer>> _getBufferMaker = new GetBufferMaker();
        private static readonly IGenericMaker<Func<IBuffer>> _getEmptyBufferMaker = new GetEmptyBufferMaker();
        private static readonly IGenericMaker<Func<int, Unit, IBuffer>> _getInvalidBufferMaker = new GetInvalidBufferMaker();
        private static readonly IGenericMaker<Func<IEnumerable, IEnumerable, bool>> _sequenceEqualMaker = new SequenceEqualMaker();
        private static readonly IGenericMaker<Func<IList<IBuffer>, Func<Trait, Trait>, bool, IBuffer>> _joinBuffersMaker = new JoinBuffersMaker();
        private static readonly IGenericMaker<Func<IBuffer, Buffer<object>>> _boxBufferMaker = new BoxBufferMaker();
        private static readonly IGenericMaker<Func<IBuffer, IList<int>, IBuffer>> _expandBufferMaker = new ExpandBufferMaker();
        private static readonly IGenericMaker<Func<IBuffer, IDataMapper, NamedIndicesTrait>> _getScatterVisibleIndicesMaker = new GetScatterVisibleIndicesMaker();
        private static readonly IGenericMaker<Func<IBuffer, IDataMapper, NamedIndicesTrait>> _getMonotonicVisibleIndicesMaker = new GetMonotonicVisibleIndicesMaker();
        private static readonly IGenericMaker<Func<IDataMapper, IList<IBuffer>, double, double, ScaleChangeTrait>> _adjustRangeMaker = new AdjustRangeMaker();
        private static readonly IGenericMaker<Func<IBuffer, TraitSet, object, Pair<bool, IndexSet>>> _isValidIntervalMaker = new IsValidIntervalMaker();

        /// <summary>
        /// Gets the decompose option.
        /// </summary>
        /// <param name="coordinateSystem">The coordinate system.</param>
        /// <param name="preferIndexData">The value of VisualData.PreferIndexData in your decompose option</param>
        /// <returns>A named value trait holding the coordinate system if preferIndexData is null, if not returns the group of CoordinateSystemTrait and IndexBufferTrait.Instance or AllowRelativeTiming.</returns>
        public static Trait GetDecomposeOption(this CoordinateSystemTrait coordinateSystem, bool? preferIndexData)
        {
            bool? decomposeOption = preferIndexData;
            const bool trueBool = true;
            // Three-way choice on the nullable flag: false groups the coordinate system with
            // AllowRelativeTimingTrait, true groups it with IndexBufferTrait.Instance, and null
            // wraps it in a NamedValueTrait named TestForIndexData.
            return decomposeOption == false ?
            (Trait)
            new TraitGroup(coordinateSystem, AllowRelativeTimingTrait)
            : decomposeOption == trueBool ? (Trait)new TraitGroup(coordinateSystem, IndexBufferTrait.Instance) :
                new NamedValueTrait(TestForIndexData, coordinateSystem);
        }

        #region BufferLifetimeOperations methods / extensions
        /// <summary>
        /// Disposes all buffers in a given collection that was created from plot data.
        /// </summary>
        public static void DisposeAllPlotDataBuffers(this BufferLifetimeOperations ops, IEnumerable<PlotData> plotData)
        {
            // A null collection is a no-op; otherwise each PlotData hands its Buffers to the
            // lifetime operations for disposal.
            if (plotData == null)
            {
                return;
            }
            foreach (var item in plotData)
            {
                ops.DisposeAllBuffers(item.Buffers);
            }
        }
        #endregion

        #region TraitScope extensions
        /// <summary>
        /// Simplified version of the IsAlwaysIncluded method when we don't care what the size is.
        /// </summary>
        public static bool IsGlobalScope(this TraitScope scope)
        {
            // A scope with no length is not bound to any buffer size, so it is treated as global.
            return scope.Length == null;
        }

        #endregion
        
        #region Create buffer methods / extensions
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "Purpose of method is to return new buffer.")]
        public static Buffer<TData> GetInvalidBuffer<TData>(int size, Unit unit)
        {
            // The indices trait spans positions 0 to size and marks all of them as invalid
            // samples.
            var indicesTrait = new NamedIndicesTrait(new TraitScope(0, size), "Invalid Samples", IndexSet.All);
            TData invalidValue = Default<TData>.InvalidValue;

            Buffer<TData> buffer;
            // Only the pooled constant buffer is disposed by the using block; the readable buffer
            // made from it is what gets returned, and its filter drops every trait from the
            // source.
            using (Buffer<TData> invalidBuffer = SequenceBufferPool.CreateConstantBuffer<TData>(size, unit, invalidValue))
            {
                // Remove aggregation infra
                buffer = invalidBuffer.GetReadable(trait => null);
            }

            // The traits are added after GetReadable, because that filter would otherwise remove
            // them.
            buffer.Traits.Add(InvalidDataTrait);
            buffer.Traits.Add(indicesTrait);

            return buffer;
        }

        /// <summary>
        /// The count is the largest "Largest Sample Size" value among the traits, starting from -1;
        /// a non-int value counts as -1. Only the first sample is checked against it. For example,
        /// traits of 3 and 5 give 5, and a first sample with 6 signals then fails the guard.
        /// </summary>
        public static int GetSignalCount(this Buffer<DigitalSample> data, int bufferIndex = -1)
        {
            // Digital Sample buffers should not have sampleSize values larger than what the trait specifies.
            int signalCount = NamedValueTrait.GetNamedTraits(data.Traits, "Largest Sample Size")
                .Aggregate(-1, (c, t) => Math.Max(c, (t.Value as int?) ?? -1));

            if (data.Size > 0)
            {
                if (data[0].Count > signalCount)
                {
                    // A non-negative bufferIndex names the buffer's position in the caller's
                    // collection in the guard message.
                    var extra = bufferIndex < 0 ? "Digital sample buffer" : "Buffer " + bufferIndex + " in data collection";
                    DalneLix.GuardParam(data, "data").Satisfies(false, extra + " did not have valid 'Largest Sample Size' trait.");
                }
            }
            
            MathUtility.UseIfLarger(0, ref signalCount);
            return signalCount;
        }

        public static IList<int> GetCullLocations(params IBuffer[] values)
        {
            return GetCullLocations(values.AsEnumerable());
        }

        public static IList<int> GetCullLocations(this IEnumerable<IBuffer> values)
        {
            // Gathers the indices of every NamedIndicesTrait named "Remove Locations" across all
            // of the given buffers.
            return NamedIndicesTrait.GetAllIndices(values
            .SelectMany(buffer => buffer.Traits.GetTraits<NamedIndicesTrait>()), "Remove Locations");
        }
        #endregion

        /// <summary>
        /// Gets the size of the first buffer in an buffer collection.
        /// </summary>
        /// <remarks>Zero if collection is empty</remarks>
        public static int GetSize(this IBufferCollection buffers)
        {
            return buffers.Count > 0 ? buffers[0].Size : 0;
        }

        /// <summary>
        /// Returns how many elements equal value and sets index to the first of them. When nothing
        /// matches, it returns 0 and index is the insertion point, the first element that compares
        /// greater. For [1,2,2,2,5] and value 2, index is 1 and the result is 3. For value 3, index
        /// is 4 and the result is 0.
        /// </summary>
        public static int BinarySearch<TData>(this Buffer<TData> buffer, TData value, IOpComparison<TData> comparer, out int index)
        {
            Monotonicity monotonicity = MonotonicityTrait.GetMonotonicity(buffer.Traits);
            // Buffers of zero or one element are monotonic by definition, so the guard is applied
            // only to larger buffers.
            if (buffer.Size > 1)
            {
                DalneLix.GuardParam(buffer, "buffer").Satisfies(monotonicity != Monotonicity.NonMonotonic, "BinarySearch requires a buffer that is monotonically increasing or decreasing.");
            }
            // A decreasing buffer is searched through an inverted comparer, so the same ascending
            // bound logic below applies to it.
            if (monotonicity == Monotonicity.Decreasing)
            {
                comparer = new InvertedComparer<TData>(comparer);
            }

            // Here count is the exclusive end of the search window, not a number of elements.
            int first = 0;
            int count = buffer.Size;
            while (count > first)
            {
                int halfCount = first + ((count - first) / 2);
                TData item = buffer[halfCount];
                int comp = comparer.Compare(item, value);
                if (comp < 0)
                {
                    first = halfCount + 1;
                }
                else if (comp > 0)
                {
                    count = halfCount;
                }
                else
                {
                    // Ok, we found the right spot, but we need to find the lower and upper bounds now.
                    int last = count;
                    int mid = halfCount;

                    // Lower bound
                    count = mid;
                    // Lower bound: finds the first element not less than value in [first, mid);
                    // mid itself is known to match, so the search ends at mid at the latest.
                    while (count > first)
                    {
                        halfCount = first + ((count - first) / 2);
                        item = buffer[halfCount];
                        comp = comparer.Compare(item, value);
                        if (comp < 0)
                        {
                            first = halfCount + 1;
                        }
                        else
                        {
                            count = halfCount;
                        }
                    }
                    index = first;

                    // Upper bound
                    first = mid;
                    count = last;
                    while (count > first)
                    {
                        halfCount = first + ((count - first) / 2);
                        item = buffer[halfCount];
                        comp = comparer.Compare(item, value);
                        if (comp <= 0)
                        {
                            first = halfCount + 1;
                        }
                        else
                        {
                            count = halfCount;
                        }
                    }
                    return first - index;
                }
            }
            // No match: first has converged on the insertion point.
            index = first;
            return 0;
        }

        public static Buffer<TData> GetBuffer<TData>(this TData value)
        {
            // Wraps the single value in an array so that the pooled ToBuffer overload builds a
            // one-element buffer with no traits and no unit.
            return new[] { value }.ToBuffer();
        }

        public static IBuffer GetBuffer(object value)
        {
            // The runtime type of value, not its static type, picks the element type of the new
            // buffer.
            return _getBufferMaker.Make(value.GetType())(value);
        }

        public static IBuffer GetEmptyBuffer(Type valueType)
        {
            return _getEmptyBufferMaker.Make(valueType)();
        }

        public static IBuffer GetInvalidBuffer(Type valueType)
        {
            // The invalid buffer has exactly one sample and no unit.
            return _getInvalidBufferMaker.Make(valueType)(1, Unit.None);
        }

        public static Buffer<TData> ToRelativeBuffer<TData>(this IEnumerable<TData> samples, params Trait[] traits)
        {
            return ToBuffer(samples, traits.AsEnumerable(), RelativeValueUnit.Instance);
        }

        public static Buffer<TData> ToBuffer<TData>(this IEnumerable<TData> samples, params Trait[] traits)
        {
            return ToBuffer(samples, traits.AsEnumerable(), Unit.None);
        }

        public static Buffer<TData> ToBuffer<TData>(this IEnumerable<TData> samples, IEnumerable<Trait> traits, Unit unit = null)
        {
            // A null unit falls back to Unit.None; the traits are merged into the pooled buffer
            // after it is filled.
            var buffer = BufferPool.Default.GetBuffer(samples, unit ?? Unit.None);
            buffer.Traits.UnionWith(traits);
            return buffer;
        }

        public static Buffer<TData> ToBuffer<TData>(this IEnumerable<TData> samples, Buffer<TData> referenceBuffer)
        {
            // Only the unit of the reference buffer is carried over; its traits are not copied.
            return BufferPool.Default.GetBuffer(samples, referenceBuffer.Unit);
        }

        public static bool SequenceEqual(this IBuffer left, IBuffer right)
        {
            var dataType = left.DataType;
            // The delegate is chosen by the left buffer's data type, and both buffers are compared
            // as plain sequences.
            return _sequenceEqualMaker.Make(dataType).Invoke(left.AssertType<IEnumerable>(), right.AssertType<IEnumerable>());
        }

        public static IBuffer JoinBuffers(this IList<IBuffer> buffers, Func<Trait, Trait> traitFilter = null, bool allowMixedTypes = false)
        {
            // A single buffer is not joined; a readable copy filtered by traitFilter is returned
            // instead. Lists with more buffers dispatch on the data type of the first one.
            if (buffers.Count == 1)
            {
                return buffers[0].GetReadable(traitFilter);
            }
            var dataType = buffers[0].DataType;
            return _joinBuffersMaker.Make(dataType)(buffers, traitFilter, allowMixedTypes);
        }

        public static IBuffer Expand(this IBuffer buffer, IBuffer reference)
        {
            // An empty buffer has no values to spread, so it is returned as it is.
            if (buffer.Size == 0)
            {
                return buffer;
            }

            // There will always be one more join location than there are buffer members.
            var joinLocations = NamedIndicesTrait.GetAllIndices(reference.Traits, "Join Locations");
            // The reference size closes the last segment, so that each entry in joinLocations ends
            // the segment for one value of buffer. For example, joins {3} with a reference size of
            // 7 give [3,7].
            joinLocations.Add(reference.Size);

            return _expandBufferMaker.Make(buffer.DataType)(buffer, joinLocations);
        }

        public static NamedIndicesTrait CreateVisibleIndicesTrait(this IBuffer buffer, IDataMapper referenceDataMapper)
        {
            if (buffer == null)
            {
                return null;
            }
            // Non-monotonic data is scanned sample by sample against the mapper's range; monotonic
            // data is bounded by binary searches. A null buffer gives a null trait.
            var getVisibleIndicesMaker = MonotonicityTrait.GetMonotonicity(buffer.Traits) == Monotonicity.NonMonotonic // monotonic data?
                ? _getScatterVisibleIndicesMaker : _getMonotonicVisibleIndicesMaker;
            return getVisibleIndicesMaker.Make(buffer.DataType)(buffer, referenceDataMapper);
        }

        public static ScaleChangeTrait AdjustRange(this IDataMapper dataMapper, IList<IBuffer> buffers, double minimumMargin, double maximumMargin)
        {
            // The typed range adjustment is chosen by the mapper's data type, not by the buffers'
            // data type.
            return _adjustRangeMaker.Make(dataMapper.DataType)(dataMapper, buffers, minimumMargin, maximumMargin);
        }

        /// <summary>
        /// Gets the <see cref="SequenceInfo"/> object referring to 
        /// the given buffer if such an object can be identified.
        /// </summary>
        /// <param name="buffer">
        /// The buffer.
        /// </param>
        /// <param name="useRelativeInterval">
        /// Whether or not to use the interval from the buffer or any relative interval trait on the buffer, if one exists.
        /// </param>
        /// <returns>
        /// If a valid <see cref="SequenceInfo"/> object describes the given buffer, returns it.
        /// If not, returns the default value.
        /// </returns>
        public static SequenceInfo GetSequenceInfo(this IBuffer buffer, bool useRelativeInterval = false)
        {
            SequenceInfo[] resultArray = buffer.GetSequenceInfos(useRelativeInterval);
            // Only a buffer that yields exactly one SequenceInfo gets a real result; zero or
            // several yield a default-constructed SequenceInfo.
            return resultArray.Length.Equals(1) ? resultArray[0] : new SequenceInfo();
        }

        public static SequenceInfo[] GetSequenceInfos(this IBuffer buffer, bool useRelativeInterval = false)
        {
            Pair<Monotonicity, bool> seqInfo;
            // First all important parts of the sequence info must be found and validated.
            if (!TryFlatten(buffer.Traits.GetTraits<MonotonicityTrait>(), buffer.Size, t => Create.Pair(t.Monotonicity, t.IsSequence), out seqInfo) ||
                !seqInfo.Item2)
            {
                return Default<SequenceInfo>.EmptyArray;
            }

            IEnumerable<NamedValueTrait> namedValueTraits = buffer.Traits.GetTraits<NamedValueTrait>();
            int stride;
            // Every Stride trait must agree across the buffer; the value is unboxed straight to
            // int.
            if (!TryFlatten(namedValueTraits.Where(t => t.Name.OrdinalEqual("Stride")), buffer.Size, strideTrait => (int)strideTrait.Value, out stride))
            {
                return Default<SequenceInfo>.EmptyArray;
            }
            // The zero value is read at buffer scope and is not needed for the checks that follow.
            object zeroValue = NamedValueTrait.GetNamedValue(buffer.Traits, TraitScope.BufferScope, ZeroValue);

            IndexSet joins;
            Monotonicity mono = seqInfo.Item1;
            object intervalValue;
            if (useRelativeInterval)
            {
                // In relative mode, the interval is the sum of the lower and upper relative
                // intervals evaluated at NaN; a NaN sum means no usable interval.
                if (!TryFlatten(buffer.Traits.GetTraits<RelativeIntervalTrait>(), buffer.Size, trait => (object)GetFixedInterval(trait.GetRelativeInterval(double.NaN)), out intervalValue) ||
                   double.IsNaN((double)intervalValue))
                {
                    return Default<SequenceInfo>.EmptyArray;
                }
            }
            else
            {
                var intervalTraits = namedValueTraits.Where(t => t.Name.OrdinalEqual("Interval"));
                // With the valid-interval flag set, differing interval runs are allowed: each run
                // becomes its own SequenceInfo, and no join check is made.
                if (MathUtility.HasBooleanTrait(buffer.Traits, _validInterval))
                {
                    return GetSequenceInfoForAllIntervals(intervalTraits, mono, zeroValue, stride, buffer.Traits, buffer.Size);
                }

                // Without that flag, all Interval traits must reduce to one value covering the
                // buffer.
                if (!TryFlatten(intervalTraits, buffer.Size, intervalTrait => intervalTrait.Value, out intervalValue))
                {
                    return Default<SequenceInfo>.EmptyArray;
                }
            }
            // The interval must also agree in direction with the data at every join location,
            // which is checked by the typed IsValidInterval.
            if (!IsValidInterval(buffer, buffer.Traits, intervalValue, out joins))
            {
                return Default<SequenceInfo>.EmptyArray;
            }

            // The single result spans the whole buffer from index 0.
            return new[]
            {
                new SequenceInfo(mono, zeroValue, intervalValue, stride, new TraitScope(0, buffer.Size), joins,
                    buffer.Traits)
            };
        }

        /// <summary>
        /// Removes/Retains the collection of index arrays when we are expecting absolute indexes. 
        /// </summary>
        public static IEnumerable<Trait> RemoveSequenceTraits(this IEnumerable<Trait> traits, bool removeZeroValue = false, bool removeAllIndices = false)
        {
            // The filter is lazy; IsSequenceTraitForRemoval decides, per trait, what counts as
            // sequence metadata.
            return traits.Where(t => !IsSequenceTraitForRemoval(t, removeZeroValue, removeAllIndices));
        }

        #region Helper method implementations
        private static IBuffer JoinBuffers<TData>(IList<IBuffer> buffers, Func<Trait, Trait> traitFilter, bool allowMixedTypes)
        {
            IBuffer joinedBuffer;
            // The joined unit is None if the first buffer has none; otherwise it is the common
            // unit when every buffer shares it. For example, [V, V, A] reduces to V and then to
            // None.
            var joinedUnit = buffers[0].Unit == Unit.None ? Unit.None : buffers.Select(b => b.Unit).Aggregate((l, r) => l == r ? l : Unit.None);
            // Mixed element types, when allowed, are joined as boxed objects. Otherwise every
            // buffer is cast to Buffer<TData>, which assumes they all share the first buffer's
            // type.
            if (allowMixedTypes && buffers.Any(b => b.DataType != buffers[0].DataType))
            {
                joinedBuffer = BufferPool.Join(buffers.Select(BoxBuffer), joinedUnit, traitFilter);
            }
            else
            {
                joinedBuffer = BufferPool.Join(buffers.Cast<Buffer<TData>>(), joinedUnit, traitFilter);
                // The index-buffer marker survives the join only when every input buffer carries
                // it.
                if (buffers.All(b => b.Traits.Contains(IndexBufferTrait.Instance)))
                {
                    joinedBuffer.Traits.Add(IndexBufferTrait.Instance);
                }
            }
            return joinedBuffer;
        }

        private static Buffer<object> BoxBuffer(IBuffer buffer)
        {
            return _boxBufferMaker.Make(buffer.DataType)(buffer);
        }

        private static Buffer<object> BoxBuffer<T>(Buffer<T> buffer)
        {
            // The using block disposes the typed input once the boxed copy exists, so the caller
            // must not use that buffer afterwards.
            using (buffer)
            {
                return buffer.Transform(t => (object)t, buffer.Unit, buffer.Traits);
            }
        }

        /// <summary>
        /// Expands one value per segment into a constant run. For example, buffer [a,b] with
        /// joinLocations [3,7] gives three a's followed by four b's. If b equals a, the second step
        /// merges both into a single run of 7.
        /// </summary>
        private static IBuffer ExpandBuffer<TData>(Buffer<TData> buffer, IList<int> joinLocations)
        {
            // Construct a list of constant buffers based on the join locations
            var previousJoin = 0;
            var comparer = EqualityComparer<TData>.Default;
            var buffers = new List<Buffer<TData>>(joinLocations.Count);

            for (var i = 0; i < joinLocations.Count; i++)
            {
                var value = buffer[i];
                var currentJoin = joinLocations[i];
                var size = currentJoin - previousJoin;

                // When a value equals the previous one, the last constant buffer is replaced by a
                // longer one instead of a second buffer being appended.
                if ((i > 0) && comparer.Equals(value, buffer[i - 1]))
                {
                    // If the buffers are continuous, merge the buffers
                    var position = buffers.Count - 1;

                    // The replaced buffer is disposed because its length has been folded into the
                    // new one.
                    using (var tempBuffer = buffers[position])
                    {
                        size += tempBuffer.Size;
                        buffers.RemoveAt(position);
                    }
                }

                buffers.Add(SequenceBufferPool.CreateConstantBuffer(size, buffer.Unit, value));
                previousJoin = currentJoin;
            }

            // Join the constant buffers to create one large constant buffer.
            var result = BufferPool.Join(buffers, buffer.Unit, t => null);

            // Merge traits
            var traitQueryOptions = new TraitQueryOptions { Scope = TraitScope.BufferScope, ScopeComparison = ScopeComparison.Overlaps };
            // Index traits and the Interval and Stride values describe positions and spacing of
            // the unexpanded buffer, so they are left out; all other buffer-scope traits are kept.
            foreach (var trait in buffer.Traits.GetTraits(traitQueryOptions))
            {
                if (trait is IndicesTrait)
                {
                    continue;
                }

                var namedValue = trait as NamedValueTrait;
                if ((namedValue == null) || !(namedValue.Name.OrdinalEqual("Interval") || namedValue.Name.OrdinalEqual("Stride")))
                {
                    result.Traits.Add(trait);
                }
            }

            // The constant pieces are disposed once the joined result exists.
            buffers.DisposeAll();
            return result;
        }

        private static NamedIndicesTrait CreateScatterVisibleIndicesTrait<TData>(Buffer<TData> buffer, IDataMapper<TData> dataMapper)
        {
            IRangeDataMapper<TData> rangeMapper;
            // An empty buffer, or a mapper that cannot be unwrapped to a range mapper, yields no
            // trait.
            if ((buffer.Size == 0) || !dataMapper.TryUnwrapTo(out rangeMapper))
            {
                return null;
            }

            var range = rangeMapper.Range;
            // Every index whose sample lies inside the mapper's range is listed, in order; the
            // query is lazy and is handed to the trait as it is.
            var indices = Enumerable.Range(0, buffer.Size).Where(i => range.Contains(buffer[i]));

            return new NamedIndicesTrait(new TraitScope(0, buffer.Size), "Visible Indices", indices);
        }

        /// <summary>
        /// Finds the first and last visible samples with two binary searches. For an increasing
        /// buffer [0,2,4,6,8] and range [3,7], the search for 3 inserts at 2, where 4 does not pass
        /// 7, so start is 2. The search for 7 inserts at 4, and the element before it, 6, gives
        /// stop 3.
        /// </summary>
        private static NamedIndicesTrait CreateMonotonicVisibleIndicesTrait<TData>(Buffer<TData> buffer, IDataMapper<TData> dataMapper)
        {
            IRangeDataMapper<TData> rangeMapper;
            if ((buffer.Size == 0) || !dataMapper.TryUnwrapTo(out rangeMapper))
            {
                return null;
            }

            var range = rangeMapper.Range;
            var comparer = range.Comparer;
            int start;
            int stopCompFactor;
            TData startValue, stopValue;

            // For a decreasing buffer, the search starts at the range maximum and ends at the
            // minimum. stopCompFactor flips the sign of the comparer so that the "not past the
            // stop value" test reads the same in both directions.
            if (MonotonicityTrait.GetMonotonicity(buffer.Traits) == Monotonicity.Increasing)
            {
                stopCompFactor = 1;
                startValue = range.Minimum;
                stopValue = range.Maximum;
            }
            else
            {
                stopCompFactor = -1;
                startValue = range.Maximum;
                stopValue = range.Minimum;
            }

            int index;
            var found = buffer.BinarySearch(startValue, comparer, out index);
            if (found > 0)
            {
                start = index;
            }
            else if ((index < buffer.Size) && (comparer.Compare(buffer[index], stopValue) * stopCompFactor <= 0))
            {
                start = index;
            }
            else
            {
                start = -1;
            }

            int stop;
            found = buffer.BinarySearch(stopValue, comparer, out index);
            if (found > 0)
            {
                stop = index + found - 1;
            }
            else if (start >= 0 && --index > 0 && (comparer.Compare(buffer[index], stopValue) * stopCompFactor <= 0))
            {
                stop = index;
            }
            else
            {
                stop = -1;
            }

            IndexSet indexSet;
            // When neither bound is found, nothing is visible; when only one is found, the scope
            // is built from the bound that is non-negative.
            if ((start < 0) && (stop < 0))
            {
                indexSet = IndexSet.Empty;
            }
            else if ((start < 0) || (stop < 0))
            {
                indexSet = IndexSet.Create(new TraitScope(System.Math.Max(start, stop)));
            }
            else
            {
                indexSet = IndexSet.Create(Create.TraitScope(start, stop));
            }
            return new NamedIndicesTrait(new TraitScope(0, buffer.Size), "Visible Indices", indexSet);
        }

        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "Buffers owned by caller.")]
        private static ScaleChangeTrait AdjustRange<TData, TOffset, TOperations>(IDataMapper<TData> dataMapper, IList<IBuffer> plotData, double minimumMargin, double maximumMargin)
            where TOperations : struct, IOpSubtraction<TData, TOffset>, IOpRatio<TOffset>
        {
            IRangeDataMapper<TData> rangeDataMapper;
            if (!dataMapper.TryUnwrapTo(out rangeDataMapper))
            {
                // A mapper without a range is adjusted anyway, but no scale change can be
                // measured, so the result is null.
                return AdjustRange<TData>(dataMapper, plotData, minimumMargin, maximumMargin);
            }

            var oldRange = rangeDataMapper.Range;
            AdjustRange<TData>(dataMapper, plotData, minimumMargin, maximumMargin);
            var newRange = rangeDataMapper.Range;

            var operations = new TOperations();
            var rangeDifference = operations.Difference(newRange.Maximum, newRange.Minimum);
            var startOffset = operations.Difference(newRange.Minimum, oldRange.Minimum);
            var stopOffset = operations.Difference(newRange.Maximum, oldRange.Maximum);
            var startChange = operations.Ratio(startOffset, rangeDifference);
            var stopChange = operations.Ratio(stopOffset, rangeDifference);
            if (rangeDataMapper.IsInverted)
            {
                startChange = -startChange;
                stopChange = -stopChange;
            }

            // When both ends are exactly unchanged, the shared Zero trait is returned and no
            // buffer is tagged.
            if (MathUtility.IsExactly(startChange, 0D) && MathUtility.IsExactly(stopChange, 0D))
            {
                return ScaleChangeTrait.Zero;
            }

            var scaleChangeTrait = new ScaleChangeTrait(startChange, stopChange);
            foreach (var buffer in plotData)
            {
                // This method, AdjustRange, is part of the data mapping code. This is meant to affect
                // how the mapper sees these buffers in relation to all other buffers, but not how the
                // data is used once it is mapped. As a result, it doesn't matter whether we use the
                // original buffer or the input buffer to add a trait: one buffer is just a unity mapped
                // version of the other and the buffers are shared along the data flow --- they are
                // immutable in that sense. Currently, that means that since we aren't actually replacing
                // the buffers, we should do this on the input buffer because the buffer returned by the
                // data mapper may not be the exact same object.
                buffer?.Traits.Add(scaleChangeTrait);
            }
            return scaleChangeTrait;
        }

        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "Buffers owned by caller.")]
        private static ScaleChangeTrait AdjustRange<TData>(IDataMapper<TData> dataMapper, IList<IBuffer> plotData, double minimumMargin, double maximumMargin)
        {
            // Cast the result buffer to a buffer collection so that we can pass it to AdjustRange.
            var buffers = new BufferCollection<TData>(plotData.OfType<Buffer<TData>>());
            dataMapper.AdjustRange(buffers, minimumMargin, maximumMargin);
            return null;
        }

        private static double GetFixedInterval(RelativeInterval relativeInterval)
        {
            // The fixed interval is the sum of both sides of the relative interval.
            return relativeInterval.LowerInterval + relativeInterval.UpperInterval;
        }

        private static SequenceInfo[] GetSequenceInfoForAllIntervals(
            IEnumerable<NamedValueTrait> intervals, Monotonicity monotonicity, object zeroValue, int stride, TraitSet traits, int bufferSize)
        {
            // All intervals share the same join sets, monotonicity, zero value and stride; only
            // the interval value and its scope differ between the results.
            var joins = NamedIndicesTrait.GetAllSets(traits, "Join Locations");

            // Generate absolute interval and index offsets. Each interval offset controls each generated
            // interval. Each index offset controls how many times the generated interval is used.
            IList<Pair<TraitScope, object>> intervalData = Flatten(intervals, bufferSize, intervalTrait => intervalTrait.Value);
            var result = new SequenceInfo[intervalData.Count];
            for (var i = 0; i < intervalData.Count; i++)
            {
                var pair = intervalData[i];
                var intervalValue = pair.Item2;
                var scope = pair.Item1;

                result[i] = new SequenceInfo(monotonicity, zeroValue, intervalValue, stride, scope, joins, traits);
            }
            return result;
        }

        private static bool IsValidInterval(IBuffer buffer, TraitSet traits, object interval, out IndexSet joinIndices)
        {
            var returnInterval = _isValidIntervalMaker.Make(buffer.DataType)(buffer, traits, interval);
            var returnBool = returnInterval.Item1;
            joinIndices = returnInterval.Item2;
            return returnBool;
        }

        private static Pair<bool, IndexSet> IsValidInterval<TData, TOffset, TOperations>(Buffer<TData> buffer, TraitSet traits, object rawInterval)
            where TOperations : struct, IOpComparison<TData>, IOpAddition<TData, TOffset>
        {
            // An interval of the wrong offset type cannot be checked, so the default pair is
            // returned.
            if (!(rawInterval is TOffset))
            {
                return default(Pair<bool, IndexSet>);
            }
            var joins = NamedIndicesTrait.GetAllSets(traits, "Join Locations");
            if (MathUtility.HasBooleanTrait(traits, _validInterval))
            {
                return Create.Pair(true,joins);
            }

            // For each join strictly inside the buffer, compares the sample at the join with the
            // one before it. The query runs lazily inside All below.
            var joinComparisions = joins.Values.Where(join => (join > 0) && (join < buffer.Size))
                .Select(join => new TOperations().Compare(buffer[join], buffer[join - 1]));

            var interval = (TOffset)rawInterval;
            // Operations that do not implement IOpSigned treat the interval as positive.
            var intervalSign = (new TOperations() as IOpSigned<TOffset>)?.Sign(interval) ?? 1;
            // Valid when no comparison has the opposite sign to the interval. For example, a
            // positive interval over [0,1,2,1,2] with a join at 3 compares 1 with 2, gets a
            // negative sign and fails.
            return  Create.Pair(joinComparisions.All(comparison => (intervalSign * System.Math.Sign(comparison)) >= 0),joins);
        }

        /// <summary>
        /// Merges traits, sorted by start index, into runs of equal value and returns each run's
        /// scope and value. For size 10 with values 1 at (0,4), 1 at (4,3) and 2 at (7,3), the
        /// result is (0,7) holding 1 and (7,3) holding 2. A gap or short coverage returns an empty
        /// list.
        /// </summary>
        private static IList<Pair<TraitScope, T>> Flatten<T, TTrait>(IEnumerable<TTrait> valuesEnumerable, int bufferSize, Func<TTrait, T> getValue)
            where TTrait : Trait
        {
            var values = valuesEnumerable.ToList();
            // The comparer treats a missing start as -1, so such traits sort first.
            values.Sort(CompareTraitStarts);
            if (values.Count == 0)
            {
                return Default<Pair<TraitScope, T>>.EmptyList;
            }

            // Ignore stream scoped values at the beginning
            if (values.Count > 1)
            {
                var scope = values[0].Scope;
                if (scope.IsStreamScope)
                {
                    values.RemoveAt(0);
                }
            }

            var previousValue = default(T);
            var previousEnd = 0;
            var length = 0;
            var results = new List<Pair<TraitScope, T>>();

            // Loop through each of the traits.
            for (var i = 0; (previousEnd >= 0) && (i < values.Count); i++)
            {
                var currTrait = values[i];
                var currScope = currTrait.Scope;
                var currValue = getValue(currTrait);

                // A change of value closes the current run; its start is found by stepping back
                // its accumulated length from the previous end.
                if (i != 0 && !EqualityComparer<T>.Default.Equals(currValue, previousValue))
                {
                    var scopeStart = previousEnd - length;
                    var scope = new TraitScope(scopeStart, length);
                    results.Add(Create.Pair(scope, previousValue));
                    length = 0;
                }
                
                int traitLength;
                if (currScope.IsStreamScope)
                {
                    traitLength = int.MaxValue;
                    previousEnd = int.MaxValue;
                }
                else if (currScope.StartIndex <= previousEnd)
                {
                    // A scope without a length is taken to span the whole buffer.
                    traitLength = currScope.Length ?? bufferSize;
                    previousEnd = currScope.StartIndex.AssertValue() + traitLength;
                }
                else
                {
                    // A trait that starts after the previous end leaves a gap; the -1 end stops
                    // the loop and makes the coverage check below fail.
                    traitLength = -1;
                    previousEnd = -1;
                }
                previousValue = currValue;
                length += traitLength;
            }

            // Coverage that ends before the buffer size yields no runs, so TryFlatten reports
            // failure.
            if (previousEnd < bufferSize)
            {
                results.Clear();
            }
            else
            {
                var lastScope = results.LastOrDefault().Item1;
                // The final run starts where the last closed run ended, or at 0 when no run was
                // closed.
                var lastScopeStart = lastScope.StartIndex + lastScope.Length ?? 0;
                var missingScope = new TraitScope(lastScopeStart, length);
                results.Add(Create.Pair(missingScope, previousValue));
            }
            return results;
        }

        private static bool TryFlatten<T, TTrait>(IEnumerable<TTrait> valuesEnumerable, int bufferSize, Func<TTrait, T> getValue, out T result)
            where TTrait : Trait
        {
            // Succeeds only when exactly one run covers the buffer; result then holds that run's
            // value.
            IList<Pair<TraitScope, T>> results = Flatten(valuesEnumerable, bufferSize, getValue);
            result = results.FirstOrDefault().Item2;
            return results.Count == 1;
        }

        private static int CompareTraitStarts(Trait left, Trait right)
        {
            int lStart, rStart;
            lStart = left.Scope.StartIndex ?? -1;
            rStart = right.Scope.StartIndex ?? -1;
            return lStart.CompareTo(rStart);
        }

        private static bool IsSequenceTraitForRemoval(Trait trait, bool removeZeroValue, bool removeAllIndices)
        {
            // Monotonicity is always removed, as are Interval and Stride values. ZeroValue is
            // removed only on request. Indices traits named "Join Locations" are removed, or all
            // indices traits when removeAllIndices is set.
            if (trait is MonotonicityTrait)
            {
                return true;
            }

            var namedValueTrait = trait as NamedValueTrait;
            if (namedValueTrait != null)
            {
                string name = namedValueTrait.Name;
                return name.OrdinalEqual("Interval") ||
                       name.OrdinalEqual("Stride") ||
                      (removeZeroValue && name.OrdinalEqual(ZeroValue));
            }
            var namedIndicesTrait = trait as NamedIndicesTrait;
            if (namedIndicesTrait != null)
            {
                var name = namedIndicesTrait.Name;
                return removeAllIndices || name.OrdinalEqual("Join Locations");
            }
            return false;
        }
        #endregion

        #region Nested types
        [SuppressMessage("Microsoft.Design", "CA1812:BufferExtensions.InvertedComparer<TData> is an internal class that is apparently never instantiated. If so, remove the code from the assembly. If this class is intended to contain only static members, make it static (Shared in Visual Basic).", Justification = "Moving to roslyn")]
        private sealed class InvertedComparer<TData> : IOpComparison<TData>
        {
            private readonly IOpComparison<TData> _baseComparer;

            public InvertedComparer(IOpComparison<TData> baseComparer)
            {
                _baseComparer = baseComparer;
            }

            public int Compare(TData left, TData right)
            {
                return _baseComparer.Compare(right, left);
            }

            public bool IsDefined(TData value)
            {
                return _baseComparer.IsDefined(value);
            }

            public bool IsInfinite(TData value)
            {
                return _baseComparer.IsInfinite(value);
            }
        }
        #endregion

    }
}
