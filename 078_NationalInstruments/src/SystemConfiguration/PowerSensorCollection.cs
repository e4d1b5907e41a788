using System;
using System.Collections;
using System.Collections.Generic;
using NationalInstruments.Restricted.SystemConfiguration;

namespace NationalInstruments.SystemConfiguration
{
    /// <summary>
    /// Represents a read-only <see cref="PowerSensor"/> collection.
    /// </summary>
    [Obsolete("2017-12: Use the method QueryPowerSensors to get an array instead.")]
    public sealed class PowerSensorCollection : ICollection<PowerSensor>
    {
        readonly ProductResourceBase _resource;
        internal PowerSensorCollection(ProductResourceBase resource)
        {
            _resource = resource;    
        }
        
        /// <summary>
        /// Gets the element at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the element to get.</param>
        public PowerSensor this[int index]
        {
            get
            {
                // Count is re-queried from the resource on every index access, so the valid range
                // follows the current driver count.
                if (index >= this.Count || index < 0)
                {
                    throw ExceptionBuilder.IndexOutOfRange();
                }

                // Items are live sensors bound to the resource and index, not cached snapshots, so
                // reads fail once the resource is disposed.
                return new PowerSensor(_resource, index);
            }
        }

        /// <summary>
        /// Gets the number of elements contained in the collection.
        /// </summary>
        public int Count 
        {
            get { return _resource.NumberOfPowerSensors; }
        }

        /// <summary>
        /// Gets a value indicating whether the collection is read-only.
        /// </summary>
        public bool IsReadOnly
        {
            get { return true; }
        }

        /// <summary>
        /// Returns an enumerator that iterates through the elements of the collection.
        /// </summary>
        public IEnumerator<PowerSensor> GetEnumerator()
        {
           // The count is captured once at the start. If it drops mid-enumeration, the indexer
           // throws for the remaining indices.
           for (int count = Count, x = 0; x < count; x++)
            {
                yield return this[x];
            }
        }

        #region IEnumerable Implementation

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return ((ICollection<PowerSensor>)this).GetEnumerator();
        }

        #endregion

        #region ICollection Implementation

        /// <summary>
        /// The collection is read-only, and all mutating and searching ICollection members throw.
        /// </summary>
        void ICollection<PowerSensor>.Add(PowerSensor item)
        {
            throw ExceptionBuilder.MethodNotSupported();
        }

        void ICollection<PowerSensor>.Clear()
        {
            throw ExceptionBuilder.MethodNotSupported();
        }

        bool ICollection<PowerSensor>.Contains(PowerSensor item)
        {
            throw ExceptionBuilder.MethodNotSupported();
        }

        void ICollection<PowerSensor>.CopyTo(PowerSensor[] array, int arrayIndex)
        {
            throw ExceptionBuilder.MethodNotSupported();
        }

        bool ICollection<PowerSensor>.Remove(PowerSensor item)
        {
            throw ExceptionBuilder.MethodNotSupported();
        }

        #endregion
    }
}
