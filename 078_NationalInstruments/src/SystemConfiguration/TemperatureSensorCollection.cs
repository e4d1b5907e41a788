using System;
using System.Collections;
using System.Collections.Generic;
using NationalInstruments.Restricted.SystemConfiguration;

namespace NationalInstruments.SystemConfiguration
{
    /// <summary>
    /// Class for obtaining temperature sensor information for a particular hardware product.
    /// </summary>
    [Obsolete("2017-12: Use the method QueryTemperatureSensors to get an array instead.")]
    public sealed class TemperatureSensorCollection : ICollection<TemperatureSensor>
    {
        // Members
        private readonly ProductResourceBase _resource;

        internal TemperatureSensorCollection(ProductResourceBase resource)
        {
            _resource = resource;
        }

        /// <summary>
        /// Gets a particular <see cref="TemperatureSensor"/> from the collection.
        /// </summary>
        /// <param name="index">Temperature sensor index.</param>
        public TemperatureSensor this[int index]
        {
            get
            {
                // Count is read again on each indexer call, which for this collection can mean a
                // probing device read.
                if (index >= Count || index < 0)
                    throw ExceptionBuilder.IndexOutOfRange();

                return new TemperatureSensor(_resource, index);
            }
        }

        /// <summary>
        /// Gets the number of temperature sensors in the collection.
        /// </summary>
        public int Count
        {
            get
            {
                int count = _resource.NumberOfTemperatureSensors;
                // A non-zero count is trusted; only zero triggers the probe below.
                if (count != 0)
                {
                    return count;
                }

                // Our error behavior has changed in NXG, so we can't rely on a -1 being thrown
                // from QueryArraySize here.  Let's make a simple call to see if we've got a real sensor.

                try
                {
                    // Reads the reading without an index; success means one sensor is present, so
                    // the count becomes 1, and a SystemConfigurationException means there are
                    // none.
                    _resource.GetDoubleProperty(SystemProperties.TemperatureSensorsReading);
                }
                catch (SystemConfigurationException)
                {
                    return 0;
                }

                return 1;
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
        /// Returns a <see cref="System.Collections.Generic.IEnumerator{TemperatureSensor}"/>
        /// for the <see cref="TemperatureSensorCollection"/>.
        /// </summary>
        public IEnumerator<TemperatureSensor> GetEnumerator()
        {
            // Count is taken once, but the indexer reads it again on each step, so a change in
            // sensor count during enumeration makes this[i] throw.
            int count = Count;
            for (int i = 0; i < count; i++)
            {
                yield return this[i];
            }
        }

        System.Collections.IEnumerator IEnumerable.GetEnumerator()
        {
            // The non-generic enumerator reuses the generic one so both follow the same order and
            // count.
            foreach (TemperatureSensor ts in this)
            {
                yield return ts;
            }
        }

        /// <summary>
        /// The collection is read-only, so every mutating or searching ICollection member throws.
        /// </summary>
        void ICollection<TemperatureSensor>.Add(TemperatureSensor item)
        {
            throw ExceptionBuilder.MethodNotSupported();
        }

        void ICollection<TemperatureSensor>.Clear()
        {
            throw ExceptionBuilder.MethodNotSupported();
        }

        bool ICollection<TemperatureSensor>.Contains(TemperatureSensor item)
        {
            throw ExceptionBuilder.MethodNotSupported();
        }

        void ICollection<TemperatureSensor>.CopyTo(TemperatureSensor[] array, int arrayIndex)
        {
            throw ExceptionBuilder.MethodNotSupported();
        }

        bool ICollection<TemperatureSensor>.Remove(TemperatureSensor item)
        {
            throw ExceptionBuilder.MethodNotSupported();
        }
    }
}
