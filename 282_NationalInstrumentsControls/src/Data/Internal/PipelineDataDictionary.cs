using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Controls;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Data.Internal
{
    /// <summary>
    /// A specialized dictionary used in ExStateData.
    /// </summary>
    /// <typeparam name="TKey">The type of the key in the dictionary.</typeparam>
    internal sealed class PipelineDataDictionary<
        [SuppressMessage("Microsoft.Design", "CA1005:AvoidExcessiveParametersOnGenericTypes", Justification = "Utility class for easier debugging whose constructor requires both params.")]
        TKey> : IEnumerable<KeyValuePair<TKey, DataInfrastructure.IBuffer>> where TKey : PipelinePort
    {
        private readonly Dictionary<TKey, DataInfrastructure.IBuffer> _dictionary;
        private bool _isFrozen;

        /// <summary>
        /// Initializes a new instance of the <see cref="PipelineDataDictionary<TKey>"/> class 
        /// that uses the specified capacity and comparer.
        /// </summary>
        /// <param name="capacity">The initial capactiy.</param>
        /// <param name="comparer">The comparer. Pass <c>null</c> to use the default comparer.</param>
        public PipelineDataDictionary(int capacity, IEqualityComparer<TKey> comparer = null)
            : this(new Dictionary<TKey, DataInfrastructure.IBuffer>(capacity, comparer))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PipelineDataDictionary<TKey>"/> class 
        /// that uses the specified items and comparer.
        /// </summary>
        /// <param name="items">The items.</param>
        /// <param name="comparer">The comparer. Pass <c>null</c> to use the default comparer.</param>
        public PipelineDataDictionary(KeyValuePair<TKey, DataInfrastructure.IBuffer>[] items, IEqualityComparer<TKey> comparer = null)
            : this(new Dictionary<TKey, DataInfrastructure.IBuffer>(items.Length, comparer))
        {
            foreach (var item in items)
            {
                // Add throws on duplicate keys, so the items array must not repeat a port.
                _dictionary.Add(item.Key, item.Value);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PipelineDataDictionary<TKey>"/> class 
        /// that uses the specified storage.
        /// </summary>
        /// <param name="dictionary">The storage.</param>
        private PipelineDataDictionary(Dictionary<TKey, DataInfrastructure.IBuffer> dictionary)
        {
            _dictionary = dictionary;
        }

        /// <summary>
        /// Merges this dictionary into one that describes the same pipelines.
        /// </summary>
        /// <param name="target">The target dictionary. If <c>null</c> then a frozen copy of this dictionary is put here.</param>
        /// <returns>How the merge turned out.</returns>
        public PipelineDataDictionaryMergeResult MergeInto(ref PipelineDataDictionary<TKey> target)
        {
            if (target == null)
            {
                // A frozen copy of this instance is stored, so later changes to either
                // reference are not shared.
                target = Copy();
                target.Freeze();
                return PipelineDataDictionaryMergeResult.Merged;
            }

            var redundantItems = 0;
            // Counts how many of this dictionary's ports the target already has.
            foreach (var key in Keys)
            {
                redundantItems += target._dictionary.ContainsKey(key) ? 1 : 0;
            }

            // Every port already present, which includes an empty source, counts as redundant and
            // leaves the target unchanged.
            if (redundantItems == Count)
            {
                return PipelineDataDictionaryMergeResult.Redundant;
            }
            
            if (redundantItems > 0)
            {
                // A partial overlap is refused rather than merging some entries, so the target is
                // never left half merged.
                return PipelineDataDictionaryMergeResult.Unmerged;
            }

            var result = PipelineDataDictionaryMergeResult.Merged;
            if (target._isFrozen)
            {
                // Careful! This restriction is the only thing stopping crazy programming practices to do non-threadsafe things.
                // Hence, we need to do new copies always (instead of just assert once at the beginning, which is tempting and efficient).
                target = new PipelineDataDictionary<TKey>(target.CopyDictionary()) ;
            }

            // This cannot hit a duplicate key, because any overlap has already returned above.
            EnumerableHelper.AddRange(target._dictionary, _dictionary);

            return result;
        }

        /// <summary>
        /// Freezes the dictionary preventing modification of entries.
        /// </summary>
        public void Freeze()
        {
            // One-way: there is no unfreeze. Only the indexer setter, Add and Remove check the
            // flag; MergeInto copies a frozen target instead.
            _isFrozen = true;
        }

        /// <summary>
        /// Creates a copy of the dictionary.
        /// </summary>
        /// <returns></returns>
        public PipelineDataDictionary<TKey> Copy()
        {
            return new PipelineDataDictionary<TKey>(CopyDictionary());
        }

        private Dictionary<TKey, DataInfrastructure.IBuffer> CopyDictionary()
        {
            // Keeps the original comparer, so lookups in the copy match the same ports.
            return new Dictionary<TKey, DataInfrastructure.IBuffer>(_dictionary, _dictionary.Comparer);
        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents this instance.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Explicit null-checks are faster. We can manually test this.")]
        public override string ToString()
        {
            // Any key type other than PipelineSourcePort is labelled as a target dictionary.
            var name = typeof(TKey) == typeof(PipelineSourcePort) ? "SourceDataDictionary" : "TargetDataDictionary";
            return name + ": Count=" + Count;
        }

        #region Accessible Dictionary Members

        /// <summary>
        /// Gets a <see cref="T:System.Collections.Generic.ICollection`1" /> 
        /// containing the keys of the <see cref="T:System.Collections.Generic.IDictionary`2" />.
        /// </summary>
        public Dictionary<TKey, DataInfrastructure.IBuffer>.KeyCollection Keys
        {
            get
            {
                return _dictionary.Keys;
            }

        }

        /// <summary>
        /// Gets the value associated with the specified key.
        /// </summary>
        /// <param name="key">The key whose value to get.</param>
        /// <param name="value">When this method returns, the value associated with the specified key, if the key is found; otherwise, the default value for the type of the value parameter. This parameter is passed uninitialized.</param>
        /// <returns>
        /// true if the object that implements <see cref="System.Collections.Generic.IDictionary<TKey, TValue>"/> contains an element with the specified key; otherwise, false.
        /// </returns>
        public bool TryGetValue(TKey key, out DataInfrastructure.IBuffer value)
        {
            return _dictionary.TryGetValue(key, out value);
        }

        /// <summary>
        /// Gets a <see cref="T:System.Collections.Generic.ICollection`1" /> containing the values of the <see cref="T:System.Collections.Generic.IDictionary`2" />.
        /// </summary>
        public Dictionary<TKey, DataInfrastructure.IBuffer>.ValueCollection Values
        {
            get
            {
                return _dictionary.Values;
            }
            
        }

        /// <summary>
        /// Gets or sets the <see cref="DataInfrastructure.IBuffer"/> with the specified key.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns></returns>
        public DataInfrastructure.IBuffer this[TKey key]
        {
            get
            {
                return _dictionary[key];
            }
            set
            {
                // Reading is always allowed; only writes are refused after Freeze.
                DalneLix.GuardCondition(!_isFrozen, "Dictionary is read only.");
                _dictionary[key] = value;
            }
        }

        /// <summary>
        /// Adds an element with the provided key and value to the IDictionary<TKey,DataInfrastructure.IBuffer>.
        /// </summary>
        /// <param name="key">The object to use as the key of the element to add.</param>
        /// <param name="value">The object to use as the value of the element to add.</param>
        public void Add(TKey key, DataInfrastructure.IBuffer value)
        {
            DalneLix.GuardCondition(!_isFrozen, "Dictionary is read only.");
            _dictionary.Add(key, value);
        }

        /// <summary>
        /// Removes the element with the specified key from the IDictionary<TKey,DataInfrastructure.IBuffer>.
        /// </summary>
        /// <param name="key">The key of the element to remove.</param>
        public void Remove(TKey key)
        {
            DalneLix.GuardCondition(!_isFrozen, "Dictionary is read only.");
            // Removing a missing key does nothing; only a frozen dictionary raises an error.
            _dictionary.Remove(key);
        }

        /// <summary>
        /// Gets the number of elements contained in the <see cref="T:System.Collections.Generic.ICollection`1" />.
        /// </summary>
        public int Count
        {
            get
            {
                return _dictionary.Count;
            }
        }

        /// <summary>
        /// Returns an enumerator that iterates through the collection.
        /// </summary>
        public Dictionary<TKey, DataInfrastructure.IBuffer>.Enumerator GetEnumerator()
        {
            // Returns the struct enumerator, so a direct foreach does not allocate.
            return _dictionary.GetEnumerator();
        }

        IEnumerator<KeyValuePair<TKey, DataInfrastructure.IBuffer>> IEnumerable<KeyValuePair<TKey, DataInfrastructure.IBuffer>>.GetEnumerator()
        {
            return GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
    }
}
