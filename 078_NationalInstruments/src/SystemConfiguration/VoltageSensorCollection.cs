using System;
using System.Collections;
using System.Collections.Generic;
using NationalInstruments.Restricted.SystemConfiguration;

namespace NationalInstruments.SystemConfiguration
{
    /// <summary>
    /// Class for obtaining voltage sensor information for a particular hardware product.
    /// </summary>
    [Obsolete("2017-12: Use the method QueryVoltageSensors to get an array instead.")]
    public sealed class VoltageSensorCollection : ICollection<VoltageSensor>
    {
        // Members
        private readonly ProductResourceBase _resource;

        internal VoltageSensorCollection(ProductResourceBase resource)
        {
            _resource = resource;
        }

        /// <summary>
        /// Gets a particular <see cref="VoltageSensor"/> from the collection.
        /// </summary>
        /// <param name="index">Voltage sensor index.</param>
        public VoltageSensor this[int index]
        {
            get
            {
                // Count is read again on each indexer call, so the bound follows the device's
                // current sensor count.
                if (index >= Count || index < 0)
                    throw ExceptionBuilder.IndexOutOfRange();

                return new VoltageSensor(_resource, index);
            }
        }

        /// <summary>
        /// Gets the number of voltage sensors in the collection.
        /// </summary>
        public int Count
        {
            get
            {
                // Unlike the temperature collection there is no probe here, so a reported zero
                // means an empty collection.
                return _resource.NumberOfVoltageSensors;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the collection is read-only.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Returns a <see cref="System.Collections.Generic.IEnumerator{VoltageSensor}"/>
        /// for the <see cref="VoltageSensorCollection"/>.
        /// </summary>
        public IEnumerator<VoltageSensor> GetEnumerator()
        {
            // Count is taken once; if the device count falls during enumeration, the indexer
            // throws for the remaining indices.
            int count = Count;
            for (int i = 0; i < count; i++)
            {
                yield return this[i];
            }
        }

        System.Collections.IEnumerator IEnumerable.GetEnumerator()
        {
            foreach (VoltageSensor vs in this)
            {
                yield return vs;
            }
        }

        /// <summary>
        /// The collection is read-only, so every mutating or searching ICollection member throws.
        /// </summary>
        void ICollection<VoltageSensor>.Add(VoltageSensor item)
        {
            throw ExceptionBuilder.MethodNotSupported();
        }

        void ICollection<VoltageSensor>.Clear()
        {
            throw ExceptionBuilder.MethodNotSupported();
        }

        bool ICollection<VoltageSensor>.Contains(VoltageSensor item)
        {
            throw ExceptionBuilder.MethodNotSupported();
        }

        void ICollection<VoltageSensor>.CopyTo(VoltageSensor[] array, int arrayIndex)
        {
            throw ExceptionBuilder.MethodNotSupported();
        }

        bool ICollection<VoltageSensor>.Remove(VoltageSensor item)
        {
            throw ExceptionBuilder.MethodNotSupported();
        }
    }
}
