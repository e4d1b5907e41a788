using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataInfrastructure.Internal
{
    /// <content> Defines the <see cref="JoinDataStore"/> class. </content>
    internal static class JoinDataStore
    {
        /// <summary>
        /// Joins a list of data stores, performing any necessary optimization. This is equivalent to concatenating the
        /// data stores together.
        /// </summary>
        /// <param name="dataStores">
        /// The data stores to join. The total size of the joined data buffer will be the sum of the sizes of all of the
        /// specified <paramref name="dataStores"/>.
        /// </param>
        /// <param name="joinLocations">
        /// Outputs local indices in the joined data buffer indicating the boundaries at which the specified
        /// <paramref name="dataStores"/> were joined. This will often be an optimization hint for spectral calculations
        /// to consider.
        /// </param>
        /// <typeparam name="TData">The type of data in the data store.</typeparam>
        public static RawDataStore<TData> Join<TData>(IList<RawDataStore<TData>> dataStores,
            out NamedIndicesTrait joinLocations)
        {
            // We need to take out an ownership reference on the joined data store, to ensure that we don't get bitten
            // by Data Destroyed exceptions.
            RawDataStore<TData> output;
            switch (dataStores.Count)
            {
                case 0:
                    joinLocations = null;
                    output = EmptyDataStore<TData>.Instance;
                    break;
                case 1:
                    joinLocations = null;
                    output = dataStores[0];
                    break;
                case 2:
                    // A two-way join first lets the left store choose a specialized layout. When
                    // that gives null, the general multi-store path is used.
                    output = TryJoin(dataStores[0], dataStores[1], out joinLocations) ??
                        JoinMultiple(dataStores, out joinLocations);
                    break;
                default:
                    output = JoinMultiple(dataStores, out joinLocations);
                    break;
            }
            // Every branch, including the one that returns an input store unchanged, adds a
            // reference. The caller therefore always owns one reference on the result.
            output.AddReference();
            return output;
        }

        /// <summary>Attempts to concatenate the specified data stores.</summary>
        /// <param name="left">The first data store.</param>
        /// <param name="right">The second data store.</param>
        /// <param name="joinLocations">
        /// Outputs local indices in the joined data buffer indicating the boundaries at which the specified
        /// <paramref name="left"/> and <paramref name="right"/> were joined. This will often be an optimization hint
        /// for spectral calculations to consider.
        /// </param>
        /// <typeparam name="TData">The type of data in the data store.</typeparam>
        private static RawDataStore<TData> TryJoin<TData>(RawDataStore<TData> left, RawDataStore<TData> right,
            out NamedIndicesTrait joinLocations)
        {
            var joinedDataStore = left.TryJoin(right);
            var joinableDataStore = joinedDataStore as IJoinDataStore<TData>;
            if (joinableDataStore == null)
            {
                joinLocations = null;
            }
            else
            {
                // The join locations are the beginnings of fragments and, indirectly, the ends of the preceding
                // fragments.
                var joinIndices = IndexSet.Create(joinableDataStore.GetJoinIndices());
                // For a pairwise join, boundaries are reported only when the result is itself a
                // join data store. Otherwise no join location trait is produced.
                joinLocations = new NamedIndicesTrait(new TraitScope(0, joinedDataStore.Size), "Join Locations",
                    joinIndices);
            }
            return joinedDataStore;
        }

        /// <summary>Joins items from the specified list that are compatible with automatic joins.</summary>
        /// <param name="dataStores">The data stores list.</param>
        /// <param name="joinLocations">
        /// Outputs local indices in the joined data buffer indicating the boundaries at which the specified
        /// <paramref name="dataStores"/> were joined. This will often be an optimization hint for spectral calculations
        /// to consider.
        /// </param>
        /// <typeparam name="TData">The data store item type.</typeparam>
        private static RawDataStore<TData> JoinMultiple<TData>(IList<RawDataStore<TData>> dataStores,
            out NamedIndicesTrait joinLocations)
        {
            var totalSize = 0;
            var isVolatile = false;
            var dataStoreSizeHistogram = new Dictionary<int, int>();
            var dataStoreIndices = new List<KeyValuePair<int, RawDataStore<TData>>>();
            // Each distinct effective data store gets one index, assigned in order of first
            // appearance. A repeated store therefore maps to the index it was first given.
            var dataStoreIndexMap = new Dictionary<RawDataStore<TData>, int>();

            var effectiveDataStores = EnumerableExtensions.EmptyArray<RawDataStore<TData>>();
            foreach (var dataStore in dataStores)
            {
                // Empty stores add no data and no join boundary, so they are skipped before
                // flattening.
                if (dataStore.Size == 0)
                {
                    continue;
                }
                // Nested join data stores are flattened to their atomic components, so the result
                // never wraps another join data store. The accumulator array is reused between
                // iterations.
                effectiveDataStores = GetEffectiveDataStores(dataStore, effectiveDataStores);
                foreach (var effectiveDataStore in effectiveDataStores)
                {
                    // Store mapping of original data stores to their index in the effective list, while tracking
                    // volatility.
                    int dataStoreIndex;
                    if (!dataStoreIndexMap.TryGetValue(effectiveDataStore, out dataStoreIndex))
                    {
                        // Volatility is read once for each distinct store, the first time it is
                        // seen.
                        isVolatile |= effectiveDataStore.IsVolatile;
                        dataStoreIndex = dataStoreIndexMap.Count;
                        dataStoreIndexMap.Add(effectiveDataStore, dataStoreIndex);
                    }

                    // Record the value offset of this data store.
                    dataStoreIndices.Add(new KeyValuePair<int, RawDataStore<TData>>(totalSize,
                        effectiveDataStore));

                    // Update the histogram of component data store sizes.
                    var dataStoreSize = effectiveDataStore.Size;
                    int sizeCount;
                    dataStoreSizeHistogram.TryGetValue(dataStoreSize, out sizeCount);
                    dataStoreSizeHistogram[dataStoreSize] = sizeCount + 1;

                    // Advance to the next one.
                    totalSize += dataStoreSize;
                }
            }

            // This counts every non-empty position, including repeats.
            var nonEmptyDataStoreCount = dataStoreIndices.Count;
            // This counts only the distinct stores.
            var effectiveDataStoreCount = dataStoreIndexMap.Count;

            RawDataStore<TData> output;
            if (effectiveDataStoreCount == 0)
            {
                output = EmptyDataStore<TData>.Instance;
                joinLocations = null;
            }
            else if (nonEmptyDataStoreCount == 1)
            {
                // Exactly one non-empty position remains, so that store is returned directly with
                // no join boundaries.
                output = dataStoreIndexMap.Keys.First();
                joinLocations = null;
            }
            else
            {
                if (effectiveDataStoreCount == 1)
                {
                    // There are several positions but only one distinct store, so the same store
                    // is repeated. For example, a store of size 4 appearing 3 times gives a total
                    // size of 12.
                    output = new SingleUniformJoinDataStore<TData>(dataStoreIndexMap.Keys.First(), totalSize);
                }
                else
                {
                    // Create the effective data stores list ordered by index.
                    var orderedEffectiveDataStores = new RawDataStore<TData>[effectiveDataStoreCount];
                    foreach (var kvp in dataStoreIndexMap)
                    {
                        orderedEffectiveDataStores[kvp.Value] = kvp.Key;
                    }
                    // Equal counts mean no store repeats, so the component array alone describes
                    // the order.
                    var isUniformlyPartitioned = effectiveDataStoreCount == nonEmptyDataStoreCount;
                    // A single histogram entry means every position has the same size.
                    if (isUniformlyPartitioned && dataStoreSizeHistogram.Count == 1)
                    {
                        output = new MultipleUniformJoinDataStore<TData>(orderedEffectiveDataStores, isVolatile);
                    }
                    else if (isUniformlyPartitioned &&
                        IsNearlyUniformlyPartitioned(orderedEffectiveDataStores, dataStoreSizeHistogram))
                    {
                        output = new MultipleNearlyUniformJoinDataStore<TData>(orderedEffectiveDataStores,
                            isVolatile);
                    }
                    else
                    {
                        // Repeats or mixed sizes need explicit tables: for each position, which
                        // component it uses and the value offset at which it starts.
                        var dataStoreIndexTable = new int[dataStoreIndices.Count];
                        var valueIndexTable = new int[dataStoreIndices.Count];
                        for (var i = 0; i < dataStoreIndices.Count; i++)
                        {
                            var dataStoreKeyValuePair = dataStoreIndices[i];
                            dataStoreIndexTable[i] = dataStoreIndexMap[dataStoreKeyValuePair.Value];
                            valueIndexTable[i] = dataStoreKeyValuePair.Key;
                        }
                        // All positions have the same size, so the start offsets can be computed
                        // and only the component table is kept.
                        if (dataStoreSizeHistogram.Count == 1)
                        {
                            output = new SparseUniformJoinDataStore<TData>(orderedEffectiveDataStores,
                                dataStoreIndexTable, isVolatile);
                        }
                        else
                        {
                            output = new NonuniformJoinDataStore<TData>(orderedEffectiveDataStores,
                                dataStoreIndexTable, valueIndexTable, totalSize, isVolatile);
                        }
                    }
                }
                // Every layout built in this branch implements the join interface, so the join
                // boundaries can always be read back.
                var joinableDataStore = output.AssertType<IJoinDataStore<TData>>();
                // The trait name must stay equal to the name tested in FilterJoinLocationsTrait,
                // or the filter will not remove it.
                joinLocations = new NamedIndicesTrait(new TraitScope(0, totalSize), "Join Locations",
                    IndexSet.Create(joinableDataStore.GetJoinIndices()));
            }
            return output;
        }

        internal static readonly Func<Trait, Trait> FilterJoinLocationsTrait = trait =>
        {
            var namedTrait = trait as NamedIndicesTrait;
            // Join location traits are recognized only by this exact ordinal name. Any other trait
            // passes through unchanged.
            return namedTrait != null && namedTrait.Name.OrdinalEqual("Join Locations") ? null : trait;
        };

        /// <summary>An index table referring to a single joined data store.</summary>
        private static readonly int[] SingleDataStoreIndexTable = new int[1];

        #region GetEffectiveDataStores

        /// <summary>Flattens the data store hierarchy to a list of atomic data stores.</summary>
        /// <param name="dataStore">The data store.</param>
        /// <param name="effectiveDataStores">
        /// The effective data store accumulator. The passed in array will be resized to hold the elements of
        /// <paramref name="dataStore"/>. A new reference will be allocated if resizing goes beyond the array's
        /// capacity.
        /// </param>
        private static RawDataStore<TData>[] GetEffectiveDataStores<TData>(RawDataStore<TData> dataStore,
            RawDataStore<TData>[] effectiveDataStores)
        {
            var output = effectiveDataStores;
            var joinDataStore = dataStore as IJoinDataStore<TData>;
            if (joinDataStore == null)
            {
                Array.Resize(ref output, 1);
                output[0] = dataStore;
            }
            else
            {
                // Copy references from the input data store's component data stores into the effective data stores
                // list.
                var componentDataStores = joinDataStore.GetComponentDataStores();
                var indices = joinDataStore.GetEffectiveDataStoreIndices();
                Array.Resize(ref output, indices.Length);
                for (var i = 0; i < output.Length; i++)
                {
                    var componentIndex = indices[i];
                    output[i] = componentDataStores[componentIndex];
                }
            }
            return output;
        }

        #endregion

        #region IsNearlyUniformlyPartitioned

        /// <summary>Determines whether the specified series of data stores represents a nearly uniform partitioning.</summary>
        /// <param name="dataStores">The effective data stores.</param>
        /// <param name="dataStoreSizeHistogram">The histogram of data store sizes.</param>
        /// <returns>
        /// True if the data stores are partitioned into a strict partitioning except the first and/or last data store
        /// are a different size than the others. False otherwise.
        /// </returns>
        private static bool IsNearlyUniformlyPartitioned<TData>(RawDataStore<TData>[] dataStores,
            Dictionary<int, int> dataStoreSizeHistogram)
        {
            var dataStoreCount = dataStores.Length;
            // This method runs only after the equal-size case has been ruled out, so two stores
            // here always differ in size and always form a nearly uniform layout.
            if (dataStoreCount == 2)
            {
                // We have two data stores with unequal sizes.
                return true;
            }
            // A head size, a tail size and a middle size make at most three distinct sizes.
            if (dataStoreSizeHistogram.Count > 3)
            {
                // Too many distinct sizes.
                return false;
            }
            // From here on there are at least three stores, so the second one is taken as the
            // middle size.
            var representativeSize = dataStores[1].Size;
            var headSize = dataStores[0].Size;
            var tailSize = dataStores[dataStoreCount - 1].Size;
            var isHeadDifferent = headSize != representativeSize;
            var isTailDifferent = tailSize != representativeSize;
            bool output;
            if (isHeadDifferent && isTailDifferent)
            {
                // To be nearly uniform, the head and tail sizes must each occur only once.
                output = dataStoreSizeHistogram[headSize] == 1 && dataStoreSizeHistogram[tailSize] == 1;
            }
            else if (isHeadDifferent)
            {
                // With only the head differing, exactly two sizes may exist, and the head size
                // must occur once.
                output = dataStoreSizeHistogram.Count == 2 && dataStoreSizeHistogram[headSize] == 1;
            }
            else if (isTailDifferent)
            {
                output = dataStoreSizeHistogram.Count == 2 && dataStoreSizeHistogram[tailSize] == 1;
            }
            else
            {
                // When the head and tail match the middle size but several sizes exist, the odd
                // size is somewhere in the middle, which this layout cannot index.
                output = false;
            }
            return output;
        }

        #endregion

        /// <summary>Resets each of the specified data stores.</summary>
        /// <param name="dataStores">The data stores.</param>
        /// <param name="dataStoresDirty">
        /// Outputs a value indicating whether one or more of the specified data stores are volatile.
        /// </param>
        private static RawDataStore<TData>[] ResetAll<TData>(RawDataStore<TData>[] dataStores, out bool dataStoresDirty)
        {
            dataStoresDirty = false;
            var outputList = new RawDataStore<TData>[dataStores.Length];
            for (var i = 0; i < outputList.Length; i++)
            {
                // Each component is replaced by its own copy. Volatility is recomputed from the
                // copies instead of being carried over.
                outputList[i] = dataStores[i].Copy();
                dataStoresDirty |= outputList[i].IsVolatile;
            }
            return outputList;
        }

        /// <summary>Transforms each of the specified data stores.</summary>
        /// <param name="areAnyTransformed">
        /// Outputs a value indicating whether one or more of the transformed data stores are volatile.
        /// </param>
        /// <param name="transformer">The data transform.</param>
        /// <param name="dataStores">The data stores.</param>
        private static RawDataStore<TResult>[] TransformAll<TData, TResult>(out bool areAnyTransformed,
            Func<TData, TResult> transformer, RawDataStore<TData>[] dataStores)
        {
            areAnyTransformed = false;
            var outputList = new RawDataStore<TResult>[dataStores.Length];
            for (var i = 0; i < outputList.Length; i++)
            {
                outputList[i] = dataStores[i].Transform(transformer);
                // The volatility flag of the result reflects the transformed stores, not the
                // inputs.
                areAnyTransformed |= outputList[i].IsVolatile;
            }
            return outputList;
        }

        #region GetConsecutiveIndices

        /// <summary>Gets a list that consecutively indexes the global value buffer.</summary>
        /// <param name="start">The offset at which indexing starts.</param>
        /// <param name="length">The length of the output collection.</param>
        private static int[] GetConsecutiveIndices(int start, int length)
        {
            var output = new int[length];
            for (var i = 0; i < length; i++)
            {
                output[i] = start + i;
            }
            return output;
        }

        /// <summary>Gets a list in which each item is the same value.</summary>
        /// <typeparam name="T">The output item type.</typeparam>
        /// <param name="value">The item value.</param>
        /// <param name="length">The length of the output collection.</param>
        private static T[] GetRepeatedValues<T>(T value, int length)
        {
            var output = new T[length];
            for (var i = 0; i < length; i++)
            {
                output[i] = value;
            }
            return output;
        }

        #endregion

        #region Join Internals

        /// <summary>Concatenates one or more data specifier arrays.</summary>
        /// <typeparam name="TItem">The item type.</typeparam>
        /// <param name="first"/>
        /// <param name="remainder"/>
        private static TItem[] Join<TItem>(TItem[] first, params TItem[] remainder)
        {
            var output = new TItem[first.Length + remainder.Length];
            Array.Copy(first, 0, output, 0, first.Length);
            Array.Copy(remainder, 0, output, first.Length, remainder.Length);
            return output;
        }

        /// <summary>Concatenates one or more data specifier arrays, removing duplicate items.</summary>
        /// <typeparam name="TItem">The item type.</typeparam>
        /// <param name="dataStoreIndexTable">The data store index table.</param>
        /// <param name="first"/>
        /// <param name="remainder"/>
        private static TItem[] Join<TItem>(out int[] dataStoreIndexTable, TItem[] first, params TItem[] remainder)
        {
            var output = new TItem[first.Length + remainder.Length];
            Array.Copy(first, 0, output, 0, first.Length);

            var outputCount = first.Length;
            List<int> dataStoreIndices = null;
            foreach (var item in remainder)
            {
                // A duplicate is detected by position in the first array only. Items from the
                // remainder that repeat each other are not collapsed.
                var dataStoreIndex = Array.IndexOf(first, item);
                if (dataStoreIndex >= 0)
                {
                    // The index table is built only once a duplicate appears, and it starts with
                    // the identity mapping for the items so far. A null table therefore means
                    // every item was distinct. For example, first [A, B] and remainder [B, C] give
                    // items [A, B, C] and table [0, 1, 1, 2].
                    if (dataStoreIndices == null)
                    {
                        dataStoreIndices = new List<int>(GetConsecutiveIndices(0, outputCount));
                    }
                    dataStoreIndices.Add(dataStoreIndex);
                }
                else
                {
                    if (dataStoreIndices != null)
                    {
                        dataStoreIndices.Add(outputCount);
                    }
                    output[outputCount] = item;
                    outputCount++;
                }
            }
            dataStoreIndexTable = dataStoreIndices == null ? null : dataStoreIndices.ToArray();
            Array.Resize(ref output, outputCount);
            return output;
        }

        /// <summary>Concatenates one or more data specifier arrays, preserving sources.</summary>
        /// <typeparam name="TItem">The item type.</typeparam>
        /// <param name="leftTable"/>
        /// <param name="left"/>
        /// <param name="rightTable"/>
        /// <param name="right"/>
        /// <param name="table"/>
        /// <param name="order"/>
        private static void Join<TItem>(TItem[] left, int[] leftTable, TItem[] right, int[] rightTable,
            out TItem[] order, out int[] table)
        {
            table = new int[leftTable.Length + rightTable.Length];
            Array.Copy(leftTable, table, leftTable.Length);
            
            order = new TItem[left.Length + right.Length];
            Array.Copy(left, order, left.Length);
            
            var orderCount = left.Length;
            // This maps each right component to its merged index. It is resolved lazily and
            // cached, so a right component used many times is searched for in the left array only
            // once.
            var resolutionTable = GetRepeatedValues(-1, right.Length);
            for (var i = 0; i < rightTable.Length; i++)
            {
                var rj = rightTable[i];
                var item = right[rj];

                if (resolutionTable[rj] < 0)
                {
                    // A right component that already exists on the left reuses the left index
                    // instead of being added again.
                    resolutionTable[rj] = Array.IndexOf(left, item);
                }
                if (resolutionTable[rj] < 0)
                {
                    resolutionTable[rj] = orderCount;
                    order[orderCount] = item;
                    orderCount++;
                }
                // For example, left [A, B] with table [0, 1, 0] and right [B, C] with table [1, 0]
                // give order [A, B, C] and table [0, 1, 0, 2, 1].
                table[leftTable.Length + i] = resolutionTable[rj];
            }

            // The order array was sized for the case where no components are shared. It is trimmed
            // to the number actually used.
            Array.Resize(ref order, orderCount);
        }
        #endregion

        /// <summary>Joins a set of local (unordered with duplicates) data stores to another nonuniform data store.</summary>
        /// <param name="isVolatile">A value indicating whether the output is volatile.</param>
        /// <param name="totalSize">The total data store size.</param>
        /// <param name="leftIndices">The data store indices for the left side.</param>
        /// <param name="leftDataStores">The left data stores.</param>
        /// <param name="rightIndices">The data store indices for the right side.</param>
        /// <param name="rightDataStores">The right data stores.</param>
        private static RawDataStore<TData> NonuniformJoin<TData>(bool isVolatile, int totalSize, int[] leftIndices,
            RawDataStore<TData>[] leftDataStores, int[] rightIndices, params RawDataStore<TData>[] rightDataStores)
        {
            int[] outputTable;
            RawDataStore<TData>[] dataStoreOrder;
            Join(leftDataStores, leftIndices, rightDataStores, rightIndices, out dataStoreOrder, out outputTable);
            return new NonuniformJoinDataStore<TData>(dataStoreOrder, outputTable, null, totalSize,
                isVolatile);
        }

        #region TakeRange

        /// <summary>Extracts the elements of the specified range from the joined data store.</summary>
        /// <typeparam name="TData">The data type of the data store.</typeparam>
        /// <param name="joinableDataStore">The joinable data store.</param>
        /// <param name="startIndex">The start index.</param>
        /// <param name="length">The length.</param>
        private static RawDataStore<TData> TakeRange<TData>(IJoinDataStore<TData> joinableDataStore, int startIndex,
            int length)
        {
            var slicedDataStores = new List<RawDataStore<TData>>();
            var componentDataStores = joinableDataStore.GetComponentDataStores();
            foreach (var componentDataStoreIndex in joinableDataStore.GetEffectiveDataStoreIndices())
            {
                var componentDataStore = componentDataStores[componentDataStoreIndex];
                var componentDataStoreSize = componentDataStore.Size;
                // Components that end before the start offset are skipped, and the start is
                // reduced by their size. Once the slice begins, each later component is read from
                // its own offset 0. For example, components of size 10, 10 and 10 with start 15
                // and length 10 give slices (5, 5) of the second and (0, 5) of the third.
                if (startIndex < componentDataStoreSize)
                {
                    var sliceLength = Math.Min(length, componentDataStoreSize - startIndex);
                    var slicedComponentDataStore = componentDataStore.Slice(startIndex, sliceLength);
                    slicedDataStores.Add(slicedComponentDataStore);
                    startIndex = 0;
                    length -= sliceLength;
                }
                else if (startIndex > 0)
                {
                    startIndex -= componentDataStoreSize;
                }
                // The walk stops as soon as the requested length is used up, so trailing
                // components are never sliced.
                if (length <= 0)
                {
                    break;
                }
            }
            NamedIndicesTrait joinLocations;
            var joinedSlices = Join(slicedDataStores, out joinLocations);
            // Join has added its own reference to the result, so the references held by the
            // temporary slices are released here.
            foreach (var slice in slicedDataStores)
            {
                slice.RemoveReference();
            }
            return joinedSlices;
        }

        #endregion

        /// <summary>
        /// Transforms a data store within a join data store. Unresolved elements are specified in an in-out collection.
        /// </summary>
        /// <typeparam name="TData">The input data type.</typeparam>
        /// <typeparam name="TResult">The output data type.</typeparam>
        /// <param name="dataStore">The data store.</param>
        /// <param name="transformer">The transformer callback.</param>
        /// <param name="fallbackResult">
        /// A result that is assigned to a slot in the output data in case the transform callback returns false.
        /// </param>
        /// <param name="invalidIndices">A fixed size monotonically increasing list of invalid indices.</param>
        /// <param name="startValueIndex">The global starting value index.</param>
        /// <param name="dataStoreInvalidIndexDelta">
        /// An output list of newly found invalid indices, offset by <paramref name="startValueIndex"/>.
        /// </param>
        /// <param name="latestInvalidIndexIndex">The previously encountered invalid index index.</param>
        private static RawDataStore<TResult> TransformJoinComponent<TData, TResult>(RawDataStore<TData> dataStore,
            TryTransform<TData, TResult> transformer, TResult fallbackResult, IList<int> invalidIndices,
            int startValueIndex, List<int> dataStoreInvalidIndexDelta, ref int latestInvalidIndexIndex)
        {
            var dataStoreSize = dataStore.Size;
            // The output comes from the input's pool when that pool can allocate. Otherwise it
            // comes from the default pool.
            var allocatingBufferPool = (dataStore.BufferPool as AllocatingBufferPool) ?? BufferPool.Default;
            var output = allocatingBufferPool.GetRawDataStore<TResult>(dataStoreSize);

            // Transform the input data store. Elements that are already invalid, or for which the callback returns
            // false, are assigned the fallback result.
            var invalidIndex = invalidIndices.GetNextIndexValue(ref latestInvalidIndexIndex) - startValueIndex;
            for (var j = 0; j < dataStoreSize; j++)
            {
                TResult outputDatum;
                // An element already marked invalid is never passed to the transformer. It
                // receives the fallback result instead.
                if (j != invalidIndex && transformer(dataStore[j], out outputDatum))
                {
                    output[j] = outputDatum;
                }
                else
                {
                    output[j] = fallbackResult;
                    // Only failures found by this transform are reported, as global indices.
                    // Already known invalid indices are not reported again. Instead the next known
                    // invalid index is fetched.
                    if (j != invalidIndex)
                    {
                        dataStoreInvalidIndexDelta.Add(j + startValueIndex);
                    }
                    else
                    {
                        invalidIndex = invalidIndices.GetNextIndexValue(ref latestInvalidIndexIndex) - startValueIndex;
                    }
                }
            }
            return output;
        }

        /// <summary>Updates an ordered index table with index values from an unordered index collection.</summary>
        /// <param name="ordered">The ordered index table.</param>
        /// <param name="unordered">The unordered indices.</param>
        /// <param name="prefixOffset">The prefix boundary.</param>
        /// <param name="writeOffset">The write offset for unordered indices greater than or equal to the prefix.</param>
        private static void MergeIndices(IList<int> ordered, List<int> unordered, int prefixOffset, int writeOffset)
        {
            if (unordered.Count == 0)
            {
                return;
            }
            var readOffset = -1;
            while (unordered[0] < prefixOffset)
            {
                for (var i = 0; i < unordered.Count; i++)
                {
                    var invalidIndex = unordered[i];
                    unordered[i] += writeOffset;
                    do
                    {
                        readOffset++;
                    } while (readOffset < ordered.Count && invalidIndex > ordered[readOffset]);
                    ordered.Insert(readOffset, invalidIndex);
                }
            }
        }

        /// <summary>Transforms the specified data store.</summary>
        /// <param name="dataStore">The input data store.</param>
        /// <param name="transformer">The transformer callback.</param>
        /// <param name="fallbackResult">
        /// A result that is assigned to a slot in the output data in case the transform callback returns false.
        /// </param>
        /// <param name="invalidIndices">A fixed size monotonically increasing list of invalid indices.</param>
        /// <param name="containsUpstreamInvalids">An output value indicating whether any transformed data store is volatile.</param>
        private static RawDataStore<TResult>[] Transform<TData, TResult>(IJoinDataStore<TData> dataStore,
            TryTransform<TData, TResult> transformer, TResult fallbackResult, IList<int> invalidIndices,
            out bool containsUpstreamInvalids)
        {
            containsUpstreamInvalids = false;
            var startValueIndex = 0;
            var latestInvalidIndexIndex = 0;

            var invalidIndicesDelta = new List<int>();
            var componentDataStores = dataStore.GetComponentDataStores();
            // Invalid indices found in a component are kept relative to that component. Later
            // repeats can then be shifted to their own start offset without running the transform
            // again.
            var componentInvalidIndices = new int[componentDataStores.Length][];
            var outputList = new RawDataStore<TResult>[componentDataStores.Length];

            var effectiveDataStoreIndices = dataStore.GetEffectiveDataStoreIndices();
            for (var i = 0; i < effectiveDataStoreIndices.Length; i++)
            {
                latestInvalidIndexIndex--;

                var componentDataStoreIndex = effectiveDataStoreIndices[i];
                var unterminatedDataStore = componentDataStores[componentDataStoreIndex];

                var outputDataStore = outputList[componentDataStoreIndex];
                if (outputDataStore == null)
                {
                    // This data store needs to be transformed.
                    var dataStoreInvalidIndexCount = invalidIndicesDelta.Count;
                    // Outputs are stored by component index, not by position. A component that
                    // appears several times is transformed only once, and every position shares
                    // the result.
                    outputDataStore = outputList[componentDataStoreIndex] = TransformJoinComponent(
                        unterminatedDataStore, transformer, fallbackResult, invalidIndices, startValueIndex,
                        invalidIndicesDelta, ref latestInvalidIndexIndex);
                    containsUpstreamInvalids |= outputDataStore.IsVolatile;

                    // Check if there are new invalid indices added.
                    var totalInvalidIndexCount = invalidIndicesDelta.Count - dataStoreInvalidIndexCount;
                    if (totalInvalidIndexCount > 0)
                    {
                        var dataStoreInvalidIndices = new int[totalInvalidIndexCount];
                        componentInvalidIndices[componentDataStoreIndex] = dataStoreInvalidIndices;
                        for (var j = 0; j < dataStoreInvalidIndices.Length; j++)
                        {
                            // The new global indices are converted back to component-local offsets
                            // for reuse by later repeats.
                            dataStoreInvalidIndices[j] = invalidIndicesDelta[dataStoreInvalidIndexCount + j] -
                                startValueIndex;
                        }
                    }
                    startValueIndex += unterminatedDataStore.Size;
                }
                else
                {
                    // This data store has already been transformed. Just add the consecutive invalid indices.
                    var previouslyTransformedInvalidIndices = componentInvalidIndices[componentDataStoreIndex];
                    if (previouslyTransformedInvalidIndices != null)
                    {
                        foreach (var invalidIndex in previouslyTransformedInvalidIndices)
                        {
                            // A repeated component reports the failures of its first transform at
                            // the repeat's own global offset.
                            invalidIndicesDelta.Add(invalidIndex + startValueIndex);
                        }
                    }

                    // Advance the invalid index index to evaluate the next store.
                    startValueIndex += unterminatedDataStore.Size;
                    int nextInvalidIndex;
                    // The known invalid indices that fall inside the skipped repeat are stepped
                    // past. The next component must then start its comparison at the first index
                    // beyond this range.
                    do
                    {
                        nextInvalidIndex = invalidIndices.GetNextIndexValue(ref latestInvalidIndexIndex);
                    } while (nextInvalidIndex >= 0 && nextInvalidIndex < startValueIndex);
                }
            }

            // The newly found invalid indices are merged into the caller's ordered invalid index
            // list.
            MergeIndices(invalidIndices, invalidIndicesDelta, startValueIndex, startValueIndex);

            return outputList;
        }

        /// <summary>Represents a data store that supports joining and quick index computation.</summary>
        /// <typeparam name="TData">The element type.</typeparam>
        private interface IJoinDataStore<TData>
        {
            RawDataStore<TData>[] GetComponentDataStores();

            int[] GetEffectiveDataStoreIndices();

            Indices GetJoinIndices();
        }

        /// <summary>Joins a single data store to itself a fixed number of times.</summary>
        /// <typeparam name="TData">The element data type.</typeparam>
        private sealed class SingleUniformJoinDataStore<TData> : RawDataStore<TData>, IJoinDataStore<TData>
        {
            private readonly RawDataStore<TData> _dataStore;

            private readonly int _totalSize;

            private readonly int _dataStoreSize;

            public SingleUniformJoinDataStore(RawDataStore<TData> dataStore, int totalSize)
                : base(new RawDataStore[] { dataStore })
            {
                _dataStore = dataStore;
                _totalSize = totalSize;
                _dataStoreSize = _dataStore.Size;
            }

            public override TData this[int index]
            {
                get
                {
                    if (index < 0 || index >= _totalSize)
                    {
                        throw ExceptionBuilderBase.IndexOutOfRange();
                    }
                    // Every repeat has the same size, so the position within the repeated store is
                    // the index modulo that size.
                    return _dataStore[index % _dataStoreSize];
                }
                set { throw ExceptionBuilderBase.NotSupported("Join data store cannot be modified."); }
            }

            public override int Size
            {
                get { return _totalSize; }
            }

            public override bool IsVolatile
            {
                get { return _dataStore.IsVolatile; }
            }

            public override BufferPool BufferPool
            {
                // A repeat of one store reports that store's buffer pool.
                get { return _dataStore.BufferPool; }
            }

            private int DataStoreCount
            {
                // This assumes the total size is a whole multiple of the repeated store's size.
                get { return _totalSize / _dataStoreSize; }
            }

            public override void AddReference()
            {
                _dataStore.AddReference();
            }

            public override void RemoveReference()
            {
                _dataStore.RemoveReference();
            }

            public override RawDataStore<TData> Copy()
            {
                var reference = _dataStore.Copy();
                return new SingleUniformJoinDataStore<TData>(reference, _totalSize);
            }

            protected override RawDataStore<TData> SliceCore(int startIndex, int length)
            {
                return TakeRange(this, startIndex, length);
            }

            protected override TData[] GetUnderlyingArrayForIndexer(out int offset)
            {
                // An underlying array for the indexer is taken from the repeated store only when
                // joined data stores are allowed to expose one.
                return AllowJoinedDataStoresArrayIndexer ? _dataStore.TryGetUnderlyingArrayForIndexer(out offset) :
                    base.GetUnderlyingArrayForIndexer(out offset);
            }

            public override RawDataStore<TData> TryJoin(RawDataStore<TData> other)
            {
                var otherSingleUniformJoinDataStore = other as SingleUniformJoinDataStore<TData>;
                RawDataStore<TData> joinedDataStore;
                var isVolatile = IsVolatile || other.IsVolatile;
                // Other may be the same store or a repeat of it. Either way, the result is a
                // longer repeat of one store.
                if (_dataStore == (otherSingleUniformJoinDataStore == null ?
                    other : otherSingleUniformJoinDataStore._dataStore))
                {
                    // Other repeats the same data store.
                    joinedDataStore = new SingleUniformJoinDataStore<TData>(_dataStore, _totalSize + other.Size);
                }
                else if (otherSingleUniformJoinDataStore != null &&
                    _dataStoreSize == otherSingleUniformJoinDataStore._dataStoreSize)
                {
                    // Other is an algorithmic join data store.
                    var componentDataStores = new[] { _dataStore, otherSingleUniformJoinDataStore._dataStore };
                    // Each side becomes a run of component indices: 0 for this store and 1 for the
                    // other. For example, 2 repeats and 3 repeats give [0, 0, 1, 1, 1].
                    var indicesTable = Join(
                        GetRepeatedValues(0, DataStoreCount),
                        GetRepeatedValues(1, otherSingleUniformJoinDataStore.DataStoreCount));
                    joinedDataStore = new SparseUniformJoinDataStore<TData>(componentDataStores, indicesTable,
                        isVolatile);
                }
                else if (otherSingleUniformJoinDataStore != null)
                {
                    // Other is an algorithmic join data store.
                    var componentDataStores = new[] { _dataStore, otherSingleUniformJoinDataStore._dataStore };
                    var indicesTable = Join(
                        GetRepeatedValues(0, DataStoreCount),
                        GetRepeatedValues(1, otherSingleUniformJoinDataStore.DataStoreCount));
                    joinedDataStore = new NonuniformJoinDataStore<TData>(componentDataStores, indicesTable, null,
                        _totalSize + otherSingleUniformJoinDataStore._totalSize, isVolatile);
                }
                else
                {
                    joinedDataStore = base.TryJoin(other);
                }
                return joinedDataStore;
            }

            public override RawDataStore<TResult> Transform<TResult>(Func<TData, TResult> transformer)
            {
                var dataStore = _dataStore.Transform(transformer);
                return new SingleUniformJoinDataStore<TResult>(dataStore, _totalSize);
            }

            public override RawDataStore<TResult> TryTransform<TResult>(TryTransform<TData, TResult> transformer,
                TResult fallbackResult, IList<int> invalidSamples)
            {
                var latestInvalidIndexIndex = -1;
                var invalidIndices = new List<int>();
                // Only the single underlying store is transformed, so each failure is found at its
                // offset in one repeat.
                var dataStore = TransformJoinComponent(_dataStore, transformer, fallbackResult, invalidSamples, 0,
                    invalidIndices, ref latestInvalidIndexIndex);
                // The failures found in the single repeat are merged into the caller's invalid
                // index list, passing the total size and the repeat size.
                MergeIndices(invalidSamples, invalidIndices, _totalSize, _dataStoreSize);
                return new SingleUniformJoinDataStore<TResult>(dataStore, _totalSize);
            }

            public override RawDataStore<TData> TryTransformInPlace(Func<TData, TData> transformer)
            {
                return Transform(transformer);
            }

            public override RawDataStore<TData> TryTransformInPlace(Func<TData, int, TData> transformer)
            {
                return Transform(transformer);
            }

            RawDataStore<TData>[] IJoinDataStore<TData>.GetComponentDataStores()
            {
                return new[] { _dataStore };
            }

            int[] IJoinDataStore<TData>.GetEffectiveDataStoreIndices()
            {
                // An all-zero table means every position refers to the one component.
                return new int[DataStoreCount];
            }

            Indices IJoinDataStore<TData>.GetJoinIndices()
            {
                // The boundaries start after the first repeat and then follow every repeat size.
                // For example, size 4 repeated 3 times gives 4 and 8.
                return Indices.FromUniformInterval(_dataStoreSize, _dataStoreSize, DataStoreCount - 1);
            }
        }

        /// <summary>Joins a data store to itself multiple times.</summary>
        /// <typeparam name="TData">The atomic element type.</typeparam>
        private sealed class MultipleUniformJoinDataStore<TData> : RawDataStore<TData>, IJoinDataStore<TData>
        {
            private readonly RawDataStore<TData>[] _dataStores;

            private readonly bool _isVolatile;

            private readonly int _dataStoreSize;

            public MultipleUniformJoinDataStore(RawDataStore<TData>[] dataStores, bool isVolatile)
                : base(dataStores)
            {
                _dataStores = dataStores;
                _dataStoreSize = _dataStores[0].Size;
                _isVolatile = isVolatile;
            }

            public override TData this[int index]
            {
                get
                {
                    // The component is chosen by integer division, because every component has the
                    // same size.
                    var dataStore = _dataStores[index / _dataStoreSize];
                    var localOffset = index % _dataStoreSize;
                    return dataStore[localOffset];
                }
                set { throw ExceptionBuilderBase.NotSupported("Join data store cannot be modified."); }
            }

            public override int Size
            {
                get { return _dataStoreSize*_dataStores.Length; }
            }

            public override bool IsVolatile
            {
                get { return _isVolatile; }
            }

            public override BufferPool BufferPool
            {
                // A join over several components reports no single buffer pool.
                get { return null; }
            }

            public override void AddReference()
            {
                foreach (var dataStore in _dataStores)
                {
                    dataStore.AddReference();
                }
            }

            public override void RemoveReference()
            {
                foreach (var dataStore in _dataStores)
                {
                    dataStore.RemoveReference();
                }
            }

            public override RawDataStore<TData> Copy()
            {
                bool isVolatile;
                var dataStores = ResetAll(_dataStores, out isVolatile);
                return new MultipleUniformJoinDataStore<TData>(dataStores, isVolatile);
            }

            protected override RawDataStore<TData> SliceCore(int startIndex, int length)
            {
                return TakeRange(this, startIndex, length);
            }

            public override RawDataStore<TData> TryJoin(RawDataStore<TData> other)
            {
                var isOtherJoinable = other is IJoinDataStore<TData>;
                var otherMultipleUniformJoinDataStore = other as MultipleUniformJoinDataStore<TData>;
                RawDataStore<TData> joinedDataStore;
                var isVolatile = IsVolatile || other.IsVolatile;
                // Two uniform joins with the same size merge into one uniform layout. Any stores
                // shared between the two sides are collapsed through an index table.
                if (otherMultipleUniformJoinDataStore != null && _dataStoreSize == otherMultipleUniformJoinDataStore._dataStoreSize)
                {
                    // Can join algorithmically with multiple enough to remove duplicates.
                    joinedDataStore = JoinAlgorithmicallyWithDuplicates(isVolatile, _dataStores,
                        otherMultipleUniformJoinDataStore._dataStores);
                }
                else if (otherMultipleUniformJoinDataStore != null)
                {
                    // Can join algorithmically with multiple to nonuniform.
                    joinedDataStore = JoinAlgorithmicallyWithNonuniformDuplicates(isVolatile, Size + other.Size,
                        _dataStores, otherMultipleUniformJoinDataStore._dataStores);
                }
                else if (!isOtherJoinable && other.Size == _dataStoreSize)
                {
                    // Can join with a new data store instance of "self" size.
                    joinedDataStore = JoinAlgorithmicallyWithDuplicates(isVolatile, _dataStores, other);
                }
                else if (!isOtherJoinable && other.Size > 0)
                {
                    // Can join with a new data store to nonuniform.
                    joinedDataStore = JoinAlgorithmicallyWithNonuniformDuplicates(isVolatile, Size + other.Size,
                        _dataStores, other);
                }
                else
                {
                    // Nonalgorithmic join.
                    joinedDataStore = base.TryJoin(other);
                }
                return joinedDataStore;
            }

            private static RawDataStore<TData> JoinAlgorithmicallyWithDuplicates(bool isVolatile,
                RawDataStore<TData>[] left, params RawDataStore<TData>[] remainder)
            {
                int[] dataStoreIndexTable;
                var localDataStores = Join(out dataStoreIndexTable, left, remainder);
                RawDataStore<TData> joinedDataStore;
                if (dataStoreIndexTable == null)
                {
                    // All distinct.
                    joinedDataStore = new MultipleUniformJoinDataStore<TData>(localDataStores, isVolatile);
                }
                else
                {
                    joinedDataStore = new SparseUniformJoinDataStore<TData>(localDataStores, dataStoreIndexTable,
                        isVolatile);
                }
                return joinedDataStore;
            }

            private static RawDataStore<TData> JoinAlgorithmicallyWithNonuniformDuplicates(bool isVolatile,
                int totalSize, RawDataStore<TData>[] left, params RawDataStore<TData>[] remainder)
            {
                var localDataStores = Join(left, remainder);
                RawDataStore<TData> joinedDataStore;
                // A single appended store can only differ at the tail, which the nearly uniform
                // layout supports. Several appended stores need the general nonuniform layout with
                // one entry per position.
                if (remainder.Length == 1)
                {
                    // Joined with single data store.
                    joinedDataStore = new MultipleNearlyUniformJoinDataStore<TData>(localDataStores, isVolatile);
                }
                else
                {
                    // Joined with multiple data store.
                    joinedDataStore = new NonuniformJoinDataStore<TData>(localDataStores,
                        GetConsecutiveIndices(0, localDataStores.Length), null, totalSize, isVolatile);
                }
                return joinedDataStore;
            }

            public override RawDataStore<TData> TryTransformInPlace(Func<TData, TData> transformer)
            {
                return Transform(transformer);
            }

            public override RawDataStore<TData> TryTransformInPlace(Func<TData, int, TData> transformer)
            {
                return Transform(transformer);
            }

            RawDataStore<TData>[] IJoinDataStore<TData>.GetComponentDataStores()
            {
                return _dataStores;
            }

            int[] IJoinDataStore<TData>.GetEffectiveDataStoreIndices()
            {
                return GetConsecutiveIndices(0, _dataStores.Length);
            }

            Indices IJoinDataStore<TData>.GetJoinIndices()
            {
                return Indices.FromUniformInterval(_dataStoreSize, _dataStoreSize, _dataStores.Length - 1);
            }
        }

        /// <summary>Joins a set of data stores in which all data stores except the first and the last have the same
        /// size.</summary>
        /// <typeparam name="TData">The data store element type.</typeparam>
        private sealed class MultipleNearlyUniformJoinDataStore<TData> : RawDataStore<TData>, IJoinDataStore<TData>
        {
            private readonly RawDataStore<TData>[] _dataStores;
            
            private readonly bool _isVolatile;
            
            private readonly int _firstDataStoreSize;
            
            private readonly int _secondDataStoreSize;
            
            private readonly int _defaultDataStoreSize;
            
            public MultipleNearlyUniformJoinDataStore(RawDataStore<TData>[] dataStores, bool isVolatile)
                : base(dataStores)
            {
                _dataStores = dataStores;
                _firstDataStoreSize = _dataStores[0].Size;
                _secondDataStoreSize = _dataStores[1].Size;
                _isVolatile = isVolatile;
                // This is the offset where the last store begins. For example, sizes 3, 5, 5 and 2
                // give 3 + 5 × 2 = 13, for a total size of 15.
                _defaultDataStoreSize = _firstDataStoreSize + _secondDataStoreSize * (_dataStores.Length - 2);
            }

            public override TData this[int index]
            {
                get
                {
                    int localIndex;
                    RawDataStore<TData> dataStore;
                    // The first store may have any size, so the first range is tested on its own.
                    if (index < _firstDataStoreSize)
                    {
                        localIndex = index;
                        dataStore = _dataStores[0];
                    }
                    else if (index > _defaultDataStoreSize)
                    {
                        localIndex = index - _defaultDataStoreSize;
                        dataStore = _dataStores[_dataStores.Length - 1];
                    }
                    else
                    {
                        // An index equal to the tail offset lands here and still resolves to the
                        // last store at local offset 0. For example, with sizes 3, 5, 5 and 2,
                        // index 9 gives offset 6 from the end of the first store, which is store 2
                        // at local offset 1.
                        var restOffset = index - _firstDataStoreSize;
                        var dataStoreIndex = 1 + (restOffset / _secondDataStoreSize);
                        localIndex = restOffset % _secondDataStoreSize;
                        dataStore = _dataStores[dataStoreIndex];
                    }
                    return dataStore[localIndex];
                }
                set { throw ExceptionBuilderBase.NotSupported("Join data store cannot be modified."); }
            }

            private int TailSize
            {
                get { return _dataStores[_dataStores.Length - 1].Size; }
            }

            public override int Size
            {
                get { return _defaultDataStoreSize + TailSize; }
            }

            public override bool IsVolatile
            {
                get { return _isVolatile; }
            }

            public override BufferPool BufferPool
            {
                get { return null; }
            }

            public override void AddReference()
            {
                foreach (var dataStore in _dataStores)
                {
                    dataStore.AddReference();
                }
            }

            public override void RemoveReference()
            {
                foreach (var dataStore in _dataStores)
                {
                    dataStore.RemoveReference();
                }
            }

            public override RawDataStore<TData> Copy()
            {
                bool isVolatile;
                var dataStores = ResetAll(_dataStores, out isVolatile);
                return new MultipleNearlyUniformJoinDataStore<TData>(dataStores, isVolatile);
            }

            protected override RawDataStore<TData> SliceCore(int startIndex, int length)
            {
                return TakeRange(this, startIndex, length);
            }

            public override RawDataStore<TData> TryJoin(RawDataStore<TData> other)
            {
                var otherAsJoinable = other as IJoinDataStore<TData>;
                RawDataStore<TData> output;
                // A plain store can be appended only when the current tail has the middle size, so
                // that the old tail joins the uniform middle. The store must also not already be
                // present, because this layout has no index table for repeats.
                if (otherAsJoinable == null && _secondDataStoreSize == TailSize && other.Size > 0 &&
                    !_dataStores.Contains(other))
                {
                    var dataStores = Join(_dataStores, other);
                    output = new MultipleNearlyUniformJoinDataStore<TData>(dataStores, _isVolatile || other.IsVolatile);
                }
                else
                {
                    output = base.TryJoin(other);
                }
                return output;
            }

            public override RawDataStore<TData> TryTransformInPlace(Func<TData, TData> transformer)
            {
                return Transform(transformer);
            }

            public override RawDataStore<TData> TryTransformInPlace(Func<TData, int, TData> transformer)
            {
                return Transform(transformer);
            }

            RawDataStore<TData>[] IJoinDataStore<TData>.GetComponentDataStores()
            {
                return _dataStores;
            }

            int[] IJoinDataStore<TData>.GetEffectiveDataStoreIndices()
            {
                return GetConsecutiveIndices(0, _dataStores.Length);
            }

            Indices IJoinDataStore<TData>.GetJoinIndices()
            {
                // The boundaries start at the first store's size and then follow every middle
                // size.
                return Indices.FromUniformInterval(_firstDataStoreSize, _secondDataStoreSize, _dataStores.Length - 1);
            }
        }
        
        /// <summary>Joins multiple data store with uniform size.</summary>
        /// <typeparam name="TData">The primitive element type.</typeparam>
        private sealed class SparseUniformJoinDataStore<TData> : RawDataStore<TData>, IJoinDataStore<TData>
        {
            /// <summary>The data stores.</summary>
            private readonly RawDataStore<TData>[] _dataStores;

            /// <summary>The data store index table in which
            /// <c>_dataStoreIndexTable[localOffset] = dataStoreIndex</c>.</summary>
            private readonly int[] _dataStoreIndexTable;

            /// <summary>A value indicating whether the store is volatile.</summary>
            private readonly bool _isVolatile;

            /// <summary>The data store size.</summary>
            private readonly int _dataStoreSize;

            /// <summary>Initializes a new instance of the <see cref="SparseUniformJoinDataStore{TData}"/> class.</summary>
            /// <param name="dataStores">The data stores.</param>
            /// <param name="dataStoreIndexTable">The data store index table.</param>
            /// <param name="isVolatile">if set to <c>true</c> [is volatile].</param>
            public SparseUniformJoinDataStore(RawDataStore<TData>[] dataStores, int[] dataStoreIndexTable,
                bool isVolatile) :
                    base(dataStores)
            {
                _dataStores = dataStores;
                _dataStoreIndexTable = dataStoreIndexTable;
                _dataStoreSize = _dataStores[0].Size;
                _isVolatile = isVolatile;
            }

            /// <inheritdoc/>
            public override TData this[int index]
            {
                get
                {
                    // Each position has the same size, so the table is indexed by integer division
                    // and the offset within the component is the remainder.
                    var dataStoreIndex = _dataStoreIndexTable[index/_dataStoreSize];
                    var localOffset = index%_dataStoreSize;
                    var dataStore = _dataStores[dataStoreIndex];
                    return dataStore[localOffset];
                }
                set { throw ExceptionBuilderBase.NotSupported("Join data store cannot be modified."); }
            }

            /// <inheritdoc/>
            public override int Size
            {
                // The size counts positions, not distinct components, so repeats add to it.
                get { return _dataStoreSize * _dataStoreIndexTable.Length; }
            }

            /// <inheritdoc/>
            public override bool IsVolatile
            {
                get { return _isVolatile; }
            }

            /// <inheritdoc/>
            public override BufferPool BufferPool
            {
                get { return null; }
            }

            /// <inheritdoc/>
            public override void AddReference()
            {
                foreach (var dataStore in _dataStores)
                {
                    dataStore.AddReference();
                }
            }

            /// <inheritdoc/>
            public override void RemoveReference()
            {
                foreach (var dataStore in _dataStores)
                {
                    dataStore.RemoveReference();
                }
            }

            /// <inheritdoc/>
            public override RawDataStore<TData> Copy()
            {
                bool isVolatile;
                var dataStores = ResetAll(_dataStores, out isVolatile);
                // Only the components are copied. The index table is shared, because it is never
                // modified after construction.
                return new SparseUniformJoinDataStore<TData>(dataStores, _dataStoreIndexTable, isVolatile);
            }

            /// <inheritdoc/>
            protected override RawDataStore<TData> SliceCore(int startIndex, int length)
            {
                return TakeRange(this, startIndex, length);
            }

            /// <inheritdoc/>
            public override RawDataStore<TData> TryJoin(RawDataStore<TData> other)
            {
                var isOtherJoinable = other is IJoinDataStore<TData>;
                var otherSparseUniformJoinDataStore = other as SparseUniformJoinDataStore<TData>;
                RawDataStore<TData> joinedDataStore;
                var isVolatile = IsVolatile || other.IsVolatile;
                // Stores of the same size keep the sparse uniform layout, with components shared
                // between the two sides merged.
                if (otherSparseUniformJoinDataStore != null && _dataStoreSize == otherSparseUniformJoinDataStore._dataStoreSize)
                {
                    // Can join algorithmically with multiple enough to remove duplicates.
                    joinedDataStore = JoinSparseWithDuplicates(isVolatile, _dataStoreIndexTable, _dataStores,
                        otherSparseUniformJoinDataStore._dataStoreIndexTable,
                        otherSparseUniformJoinDataStore._dataStores);
                }
                else if (otherSparseUniformJoinDataStore != null)
                {
                    // Can join algorithmically with multiple to nonuniform.
                    joinedDataStore = NonuniformJoin(isVolatile, Size + other.Size, _dataStoreIndexTable, _dataStores,
                        otherSparseUniformJoinDataStore._dataStoreIndexTable,
                        otherSparseUniformJoinDataStore._dataStores);
                }
                else if (!isOtherJoinable && other.Size == _dataStoreSize)
                {
                    // Can join with a new data store instance of "self" size.
                    joinedDataStore = JoinSparseWithDuplicates(isVolatile, _dataStoreIndexTable, _dataStores,
                        SingleDataStoreIndexTable, other);
                }
                else if (!isOtherJoinable && other.Size > 0)
                {
                    // Can join with a new data store to nonuniform.
                    joinedDataStore = NonuniformJoin(isVolatile, Size + other.Size, _dataStoreIndexTable, _dataStores,
                        SingleDataStoreIndexTable, other);
                }
                else
                {
                    // Nonalgorithmic join.
                    joinedDataStore = base.TryJoin(other);
                }
                return joinedDataStore;
            }

            /// <summary>Joins a set of sparse data stores whose data store indices may have duplicates to a single
            /// data store.</summary>
            /// <param name="isVolatile">A value indicating whether the output is volatile.</param>
            /// <param name="dataStoreIndexTable">The data store index table.</param>
            /// <param name="dataStores">The local data stores.</param>
            /// <param name="rightIndices">The right indices.</param>
            /// <param name="rightStores">The right stores.</param>
            private static RawDataStore<TData> JoinSparseWithDuplicates(bool isVolatile, int[] dataStoreIndexTable,
                RawDataStore<TData>[] dataStores, int[] rightIndices, params RawDataStore<TData>[] rightStores)
            {
                int[] localDataStoreIndices;
                RawDataStore<TData>[] localDataStores;
                Join(dataStores, dataStoreIndexTable, rightStores, rightIndices, out localDataStores,
                    out localDataStoreIndices);
                return new SparseUniformJoinDataStore<TData>(localDataStores, localDataStoreIndices, isVolatile);
            }

            /// <inheritdoc/>
            public override RawDataStore<TResult> Transform<TResult>(Func<TData, TResult> transformer)
            {
                bool areAnyTransformed;
                var effectiveDataStores = TransformAll(out areAnyTransformed, transformer, _dataStores);
                return new SparseUniformJoinDataStore<TResult>(effectiveDataStores, _dataStoreIndexTable,
                    areAnyTransformed);
            }

            /// <inheritdoc/>
            public override RawDataStore<TResult> TryTransform<TResult>(TryTransform<TData, TResult> transformer,
                TResult fallbackResult, IList<int> invalidSamples)
            {
                // When there are as many positions as components, nothing repeats, so the
                // shared-transform path brings nothing and the base transform is used.
                if (_dataStoreIndexTable.Length == _dataStores.Length)
                {
                    return base.TryTransform(transformer, fallbackResult, invalidSamples);
                }
                bool containsUpstreamInvalids;
                var effectiveDataStores = JoinDataStore.Transform(this, transformer, fallbackResult, invalidSamples,
                    out containsUpstreamInvalids);
                return new SparseUniformJoinDataStore<TResult>(effectiveDataStores, _dataStoreIndexTable,
                    containsUpstreamInvalids);
            }

            /// <inheritdoc/>
            public override RawDataStore<TData> TryTransformInPlace(Func<TData, TData> transformer)
            {
                return Transform(transformer);
            }

            /// <inheritdoc/>
            public override RawDataStore<TData> TryTransformInPlace(Func<TData, int, TData> transformer)
            {
                return Transform(transformer);
            }

            RawDataStore<TData>[] IJoinDataStore<TData>.GetComponentDataStores()
            {
                return _dataStores;
            }

            int[] IJoinDataStore<TData>.GetEffectiveDataStoreIndices()
            {
                return _dataStoreIndexTable;
            }

            Indices IJoinDataStore<TData>.GetJoinIndices()
            {
                return Indices.FromUniformInterval(_dataStoreSize, _dataStoreSize, _dataStoreIndexTable.Length - 1);
            }
        }

        /// <summary>Joins data stores to a single data store that has a non-uniform partitioning.</summary>
        /// <typeparam name="TData">The element type.</typeparam>
        private sealed class NonuniformJoinDataStore<TData> : RawDataStore<TData>, IJoinDataStore<TData>
        {
            /// <summary>The data stores.</summary>
            private readonly RawDataStore<TData>[] _dataStores;

            /// <summary>The data index table <c>_dataStoreIndexTable[localOffset] = dataStoreIndex</c>.</summary>
            private readonly int[] _dataStoreIndexTable;

            /// <summary>The element index at which each component data store begins.</summary>
            private readonly int[] _valueIndexTable;

            /// <summary>The combined data size.</summary>
            private readonly int _totalSize;

            /// <summary>A value indicating whether this data store is volatile.</summary>
            private readonly bool _isVolatile;

            /// <summary>The cached table index comprising the table index in the upper 32 bits and the value index in
            /// the lower 32 bits. This is manipulated using atomic operations.</summary>
            private long _tableIndexCache;

            /// <summary>Initializes a new instance of the <see cref="NonuniformJoinDataStore{TData}"/> class.</summary>
            /// <param name="dataStores">The data stores.</param>
            /// <param name="dataStoreIndexTable">The data store index table.</param>
            /// <param name="valueIndexTable">The element index at which each component data store begins.</param>
            /// <param name="totalSize">The combined data size.</param>
            /// <param name="isVolatile">A value indicating whether this data store is volatile.</param>
            public NonuniformJoinDataStore(RawDataStore<TData>[] dataStores, int[] dataStoreIndexTable,
                int[] valueIndexTable, int totalSize, bool isVolatile)
                : base(dataStores)
            {
                _dataStores = dataStores;
                _dataStoreIndexTable = dataStoreIndexTable;
                _valueIndexTable = valueIndexTable;
                _totalSize = totalSize;
                _isVolatile = isVolatile;

                // If we don't have explicit value index table, compute a cumulative sum of the component data store
                // sizes.
                if (_valueIndexTable == null)
                {
                    // Without an explicit table, the component start offsets are a running sum of
                    // the sizes of the preceding entries. For example, sizes 10, 15 and 5 give
                    // starts 0, 10 and 25. Entry 0 always stays at 0.
                    _valueIndexTable = new int[_dataStoreIndexTable.Length];
                    for (var i = 1; i < _valueIndexTable.Length; i++)
                    {
                        var dataStoreIndex = _dataStoreIndexTable[i - 1];
                        var dataStoreSize = _dataStores[dataStoreIndex].Size;
                        var previousValueIndex = _valueIndexTable[i - 1];
                        _valueIndexTable[i] = previousValueIndex + dataStoreSize;
                    }
                }
            }

            public override TData this[int index]
            {
                get
                {
                    var tableIndex = GetTableIndex(index);
                    var displacement = _dataStoreIndexTable[tableIndex];
                    // The local offset is the distance from the start of the resolved entry. The
                    // same component can appear at several table positions, each with its own
                    // start.
                    var localOffset = index - _valueIndexTable[tableIndex];
                    var dataStore = _dataStores[displacement];
                    return dataStore[localOffset];
                }
                set { throw ExceptionBuilderBase.NotSupported("Join data store cannot be modified."); }
            }

            public override int Size
            {
                get { return _totalSize; }
            }

            public override bool IsVolatile
            {
                get { return _isVolatile; }
            }

            public override BufferPool BufferPool
            {
                get { return null; }
            }

            public override void AddReference()
            {
                foreach (var dataStore in _dataStores)
                {
                    dataStore.AddReference();
                }
            }

            public override void RemoveReference()
            {
                foreach (var dataStore in _dataStores)
                {
                    dataStore.RemoveReference();
                }
            }

            public override RawDataStore<TData> Copy()
            {
                bool isVolatile;
                var dataStores = ResetAll(_dataStores, out isVolatile);
                return new NonuniformJoinDataStore<TData>(dataStores, _dataStoreIndexTable, _valueIndexTable,
                    _totalSize, isVolatile);
            }

            protected override RawDataStore<TData> SliceCore(int startIndex, int length)
            {
                return TakeRange(this, startIndex, length);
            }

            public override RawDataStore<TData> TryJoin(RawDataStore<TData> other)
            {
                var isOtherJoinable = other is IJoinDataStore<TData>;
                var otherAsNonuniformJoinDataStore = other as NonuniformJoinDataStore<TData>;
                RawDataStore<TData> joinedDataStore;
                var isVolatile = IsVolatile || other.IsVolatile;
                if (otherAsNonuniformJoinDataStore != null)
                {
                    // We are being joined with another nonuniform join data store.
                    joinedDataStore = NonuniformJoin(isVolatile, Size + other.Size, _dataStoreIndexTable, _dataStores,
                        otherAsNonuniformJoinDataStore._dataStoreIndexTable,
                        otherAsNonuniformJoinDataStore._dataStores);
                }
                else if (!isOtherJoinable && other.Size > 0)
                {
                    // We are being joined with a new data store. Leverage heap space optimizations of non-uniform
                    // operator to avoid deep join.
                    joinedDataStore = NonuniformJoin(isVolatile, Size + other.Size, _dataStoreIndexTable, _dataStores,
                        SingleDataStoreIndexTable, other);
                }
                else
                {
                    joinedDataStore = base.TryJoin(other);
                }
                return joinedDataStore;
            }

            public override RawDataStore<TResult> Transform<TResult>(Func<TData, TResult> transformer)
            {
                bool areAnyTransformed;
                var effectiveDataStores = TransformAll(out areAnyTransformed, transformer, _dataStores);
                // Positions and offsets stay the same under a transform, so both tables are reused
                // as they are.
                return new NonuniformJoinDataStore<TResult>(effectiveDataStores, _dataStoreIndexTable, _valueIndexTable,
                    _totalSize, areAnyTransformed);
            }

            public override RawDataStore<TResult> TryTransform<TResult>(TryTransform<TData, TResult> transformer,
                TResult fallbackResult, IList<int> invalidSamples)
            {
                // With no repeated components, the base transform is used.
                if (_dataStoreIndexTable.Length == _dataStores.Length)
                {
                    return base.TryTransform(transformer, fallbackResult, invalidSamples);
                }
                bool containsUpstreamInvalids;
                var effectiveDataStores = JoinDataStore.Transform(this, transformer, fallbackResult, invalidSamples,
                    out containsUpstreamInvalids);
                return new NonuniformJoinDataStore<TResult>(effectiveDataStores, _dataStoreIndexTable,
                    _valueIndexTable, _totalSize, containsUpstreamInvalids);
            }

            public override RawDataStore<TData> TryTransformInPlace(Func<TData, TData> transformer)
            {
                return Transform(transformer);
            }

            public override RawDataStore<TData> TryTransformInPlace(Func<TData, int, TData> transformer)
            {
                return Transform(transformer);
            }

            /// <summary>Gets or sets a value indicating the last encountered element index.</summary>
            private long TableIndexCache
            {
                // The getter and the setter are marked for inlining because every indexed read of
                // a nonuniform join goes through this cache.
                [MethodImpl(MethodImplOptions.AggressiveInlining)]
                get { return Environment.Is64BitProcess ? _tableIndexCache : Interlocked.Read(ref _tableIndexCache); }
                [MethodImpl(MethodImplOptions.AggressiveInlining)]
                set
                {
                    if (Environment.Is64BitProcess)
                    {
                        _tableIndexCache = value;
                    }
                    else
                    {
                        // On a 32-bit process the write goes through Interlocked.Exchange so a
                        // reader never sees half of an update. The cached table index and element
                        // index must always come from the same call.
                        Interlocked.Exchange(ref _tableIndexCache, value);
                    }
                }
            }

            /// <summary>Finds the greatest index in the inner index table whose value index is less than or equal
            /// to the given value.</summary>
            /// <param name="elementIndex">The element index.</param>
            private int GetTableIndex(int elementIndex)
            {
                // Both halves are taken from one snapshot of the cache, so a concurrent update
                // cannot pair one call's element index with another call's table index.
                var cache = TableIndexCache;
                var cachedElementIndex = (int) cache;
                if (cachedElementIndex == elementIndex)
                {
                    return (int) (cache >> 32);
                }

                int tableIndex;
                // This is the fast path for sequential reads. The next element is either in the
                // same component or at the start of the following one, so one comparison settles
                // it without a search.
                if (cachedElementIndex + 1 == elementIndex)
                {
                    var nextTableIndex = (int) (cache >> 32) + 1;
                    tableIndex = nextTableIndex < _valueIndexTable.Length &&
                        elementIndex >= _valueIndexTable[nextTableIndex] ? nextTableIndex : (nextTableIndex - 1);
                }
                else
                {
                    // When the element is not itself a component start, BinarySearch returns the
                    // complement of the insertion point. Taking the complement and subtracting one
                    // gives the last component starting at or before the element. For example,
                    // with starts {0, 10, 25}, element 12 gives ~2, which resolves to table index
                    // 1.
                    tableIndex = Array.BinarySearch(_valueIndexTable, elementIndex);
                    if (tableIndex < 0)
                    {
                        tableIndex = ~tableIndex - 1;
                    }
                }
                // The table index goes in the upper 32 bits and the element index in the lower 32.
                // The element index is cast to uint first so a sign extension cannot overwrite the
                // table index bits. For example, table index 3 and element index 70 pack to (3 <<
                // 32) | 70.
                TableIndexCache = (long)tableIndex << 32 | (uint) elementIndex;
                return tableIndex;
            }

            RawDataStore<TData>[] IJoinDataStore<TData>.GetComponentDataStores()
            {
                return _dataStores;
            }

            int[] IJoinDataStore<TData>.GetEffectiveDataStoreIndices()
            {
                return _dataStoreIndexTable;
            }

            Indices IJoinDataStore<TData>.GetJoinIndices()
            {
                // The last element table index is the past-the-end element table index.
                var effectiveDataStoreCount = _dataStoreIndexTable.Length - 1;
                var joinLocations = new List<int>(effectiveDataStoreCount);
                for (int tableIndex = 0, previousDataStoreIndex = 0;
                    tableIndex < effectiveDataStoreCount; tableIndex++)
                {
                    var dataStoreIndex = _dataStoreIndexTable[tableIndex];
                    var lastDataStoreBoundary = previousDataStoreIndex < joinLocations.Count ?
                        joinLocations[previousDataStoreIndex] : 0;
                    var dataStoreSize = _dataStores[dataStoreIndex].Size;
                    joinLocations.Add(lastDataStoreBoundary + dataStoreSize);
                    previousDataStoreIndex = tableIndex;
                }
                return Indices.FromOrderedValues(joinLocations);
            }
        }
    }
}
