using NationalInstruments.Internal;
using NationalInstruments.Restricted;
using System;
using System.Collections;
using System.Collections.Generic;

namespace NationalInstruments
{
    /// <summary>
    /// Represents a collection of <see cref="DigitalState"/> objects.
    /// </summary>
    public class DigitalStateCollection : ICollection, ICollection<DigitalState>
    {
        private readonly DigitalStatesBase _digitalStates;

        /// <summary>
        /// Wraps the given states without copying them, so reads and writes go straight through to
        /// them.
        /// </summary>
        internal DigitalStateCollection(DigitalStatesBase digitalStates)
        {
            _digitalStates = digitalStates;
        }

        #region ICollection Members

        /// <summary>
        /// Gets the number of <see cref="DigitalState"/> objects in the collection.
        /// </summary>
        public int Count
        {
            get { return _digitalStates.Count; }
        }

        bool ICollection.IsSynchronized
        {
            get { return _digitalStates.IsSynchronized; }
        }
        
        /// <summary>
        /// Copies <see cref="DigitalState"/> objects from the collection to the specified single dimensional array, starting at the specified index.
        /// </summary>
        /// <param name="array">
        /// The <see cref="Array"/> that is the destination of the elements copied from this collection of type DigitalState.
        /// </param>
        /// <param name="index">
        /// A <see cref="Int32"/> that represents the zero-based index in the <see cref="Array"/> at which copying begins.
        /// </param>
        /// <seealso cref="ICollection.CopyTo"/>
        public void CopyTo(DigitalState[] array, int index)
        {
            if (array == null)
                throw ExceptionBuilderBase.ArgumentNull("array");
            if (index < 0)
                throw ExceptionBuilder.ArgumentLessThanZero("index");
            // An index equal to the array length is rejected, except index 0 on an empty array, so
            // an empty collection can still be copied into an empty array.
            if ((index >= array.Length) && !(index == 0 && array.Length == 0))
                throw ExceptionBuilder.ArgumentGreaterThanLength("index");
            // Compared as remaining room rather than index + Count, which avoids overflow; e.g.
            // Length 5, index 2 leaves 3 slots, so Count 4 throws.
            if (Count > array.Length - index)
                throw ExceptionBuilder.NotEnoughCapacity("array");

            for (int i = 0; i < Count; i++, index++)
                array[index] = this[i];
        }

        void ICollection.CopyTo(Array array, int index)
        {
            WaveformUtility.VerifyArray1DIsAssignable(array, typeof(DigitalState));
            // A DigitalState array is copied into directly; any other assignable array is filled
            // through a same-length buffer, so the bounds checks in CopyTo apply either way.
            DigitalState[] states = array as DigitalState[];
            if (states != null)
            {
                CopyTo(states, index);
                return;
            }
            DigitalState[] buffer = new DigitalState[array.Length];
            CopyTo(buffer, index);
            Array.Copy(buffer, index, array, index, Count);
        }

        object ICollection.SyncRoot
        {
            get { return _digitalStates.SyncRoot; }
        }


        #endregion

        #region ICollection<DigitalState> members
        bool ICollection<DigitalState>.IsReadOnly
        {
            get
            {
                // Reports the owning waveform's flag, so this can be false even though Add, Clear
                // and Remove always throw.
                IWaveform waveform = _digitalStates.Waveform;
                return waveform.IsReadOnly;
            }
        }

        bool ICollection<DigitalState>.Contains(DigitalState item)
        {
            // Linear scan through the enumerator, costing one indexer read per state.
            return EnumerableExtensions.IndexOf<DigitalState>(this, item) >= 0;
        }

        #endregion

        #region IEnumerable Members

        #region Collection<DigitalState> members

        /// <summary>
        /// Get or set the <see cref="NationalInstruments.DigitalState"/> at the specified index.
        /// </summary>
        /// <param name="stateIndex">
        /// The index of the <see cref="NationalInstruments.DigitalState"/> to get or set.
        /// </param>
        /// <returns>
        /// The <see cref="NationalInstruments.DigitalState"/> at the specified index.
        /// </returns>
        /// <exception cref="System.ArgumentOutOfRangeException">
        /// stateIndex is not a valid index in the DigitalStateCollection.
        /// </exception>
        public DigitalState this[int stateIndex]
        {
            get
            {
                return _digitalStates[stateIndex];
            }
            set
            {
                _digitalStates[stateIndex] = value;
            }
        }

        /// <summary>
        /// Returns an enumerator that iterates through the collection.
        /// </summary>
        /// <returns>
        /// A <see cref="IEnumerator"/> that can be used to iterate through the collection.
        /// </returns>
        public IEnumerator GetEnumerator()
        {
            return EnumerateStates();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return EnumerateStates();
        }

        IEnumerator<DigitalState> IEnumerable<DigitalState>.GetEnumerator()
        {
            return EnumerateStates();
        }

        private IEnumerator<DigitalState> EnumerateStates()
        {
            // Count and the indexer are read on every step, with no version check, so changes made
            // while enumerating show up in the sequence.
            for (int i = 0; i < Count; i++)
                yield return this[i];
        }

        void ICollection<DigitalState>.Add(DigitalState item)
        {
            // The number of states is fixed by the wrapped object, so the size cannot change here.
            throw ExceptionBuilder.MethodNotSupported();
        }

        void ICollection<DigitalState>.Clear()
        {
            throw ExceptionBuilder.MethodNotSupported();
        }

        bool ICollection<DigitalState>.Remove(DigitalState item)
        {
            throw ExceptionBuilder.MethodNotSupported();
        }

        #endregion

        #endregion
    }
}
