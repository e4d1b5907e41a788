using System;
using System.Collections;
using System.Collections.Generic;
using NationalInstruments.Restricted.SystemConfiguration;

namespace NationalInstruments.SystemConfiguration
{
    /// <summary>
    /// Represents an individual Activated Feature in the Activation Feature collection.
    /// </summary>
    public sealed class ActivatedFeature
    {
        /// <summary>
        /// Holds only the resource and an index. Each property queries the native engine again, so
        /// values reflect the current state.
        /// </summary>
        private readonly ProductResourceBase _resource;
        private readonly int _index;

        internal ActivatedFeature(ProductResourceBase productResource, int index)
        {
            _resource = productResource;
            _index = index;
        }

        /// <summary>
        /// Gets the feature name of the activated feature
        /// </summary>
        public string FeatureName
        {
            get
            {
                // The index must be below the collection's Count at the time of the call; it is
                // not rechecked here.
                return _resource.GetStringProperty(17526784, _index);
            }
        }

        /// <summary>
        /// Gets the feature id of the activated feature
        /// </summary>
        public int FeatureId
        {
            get
            {
                return _resource.GetIntegerProperty(17522688, _index);
            }
        }
    }

    /// <summary>
    /// Represents a read-only list of activated features.
    /// </summary>
    public sealed class ActivatedFeatureCollection : ICollection<ActivatedFeature>
    {
        /// <summary>
        /// Read-only live view over the product resource. Nothing is cached, so every member goes
        /// back to the native engine.
        /// </summary>
        private readonly ProductResourceBase _resource;

        internal ActivatedFeatureCollection(ProductResourceBase resource)
        {
            _resource = resource;
        }

        public ActivatedFeature this[int index]
        {
            get
            {
                // Bounds are checked against the current Count, which costs one native query per
                // indexer access.
                if (index >= Count || index < 0)
                    throw ExceptionBuilder.IndexOutOfRange();

                return new ActivatedFeature(_resource, index);
            }
        }

        /// <summary>Gets the count of activated features.</summary>
        public int Count
        {
            get
            {
                // Read fresh on every call, with no index argument, so the count can change
                // between calls.
                return _resource.GetIntegerProperty(17518592);
            }
        }

        /// <summary>
        /// Gets whether the collection is read-only.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets an enumerator of activated features.
        /// </summary>
        /// <returns>Enumerator of activated features.</returns>
        public IEnumerator<ActivatedFeature> GetEnumerator()
        {
            // Count is captured once. If the feature list shrinks during enumeration, the indexer
            // throws IndexOutOfRangeException.
            int max = Count;

            for (int i = 0; i < max; i++)
            {
                yield return this[i];
            }
        }

        /// <summary>
        /// Returns enumerator based on member, GetEnumerator()
        /// </summary>
        /// <returns></returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            // Duplicates the generic enumerator; keep the two in step.
            int max = Count;

            for (int i = 0; i < max; i++)
            {
                yield return this[i];
            }
        }

        /// <summary>
        /// Not supported. Only the read-only list is supported
        /// </summary>
        /// <param name="item"></param>
        void ICollection<ActivatedFeature>.Add(ActivatedFeature item)
        {
            // Hidden behind explicit implementation. CopyTo and Contains also throw, so the
            // List<T> constructor and ToList fail with NotSupportedException.
            throw ExceptionBuilder.MethodNotSupported();
        }

        /// <summary>
        /// Not supported. Only the read-only list is supported
        /// </summary>
        void ICollection<ActivatedFeature>.Clear()
        {
            throw ExceptionBuilder.MethodNotSupported();
        }

        /// <summary>
        /// Not supported. Only the read-only list is supported
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        bool ICollection<ActivatedFeature>.Contains(ActivatedFeature item)
        {
            throw ExceptionBuilder.MethodNotSupported();
        }

        /// <summary>
        /// Not supported. Only the read-only list is supported
        /// </summary>
        /// <param name="array"></param>
        /// <param name="arrayIndex"></param>
        void ICollection<ActivatedFeature>.CopyTo(ActivatedFeature[] array, int arrayIndex)
        {
            throw ExceptionBuilder.MethodNotSupported();
        }

        /// <summary>
        /// Not supported. Only the read-only list is supported
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        bool ICollection<ActivatedFeature>.Remove(ActivatedFeature item)
        {
            throw ExceptionBuilder.MethodNotSupported();
        }
    }
}
