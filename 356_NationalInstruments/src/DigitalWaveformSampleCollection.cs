using System;
using System.Collections.Generic;
using System.Collections;

using NationalInstruments.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments
{
    /// <summary>
    /// Represents a collection of <see cref="DigitalWaveformSample"/> objects that supports random
    /// access of the samples.
    /// </summary>
    public class DigitalWaveformSampleCollection : ICollection, ICollection<DigitalWaveformSample>
    {
        #region Constructors / Fields / Properties

        /// <summary>
        /// Samples are views onto this waveform; the collection holds no sample data itself.
        /// </summary>
        private readonly DigitalWaveform _waveform;
        private readonly DigitalWaveformSample[] _samples;

        internal DigitalWaveformSampleCollection(DigitalWaveform waveform)
        {
            _waveform = waveform;
            // The cache is sized once from the sample count at construction, so it assumes the
            // waveform's sample count does not change afterwards.
            _samples = new DigitalWaveformSample[waveform.DigitalData.SampleCount];
        }

        /// <summary>
        /// Gets the <see cref="DigitalWaveformSample"/> at the specified location in the 
        /// <see cref="DigitalWaveform"/>. 
        /// </summary>
        /// <value>
        /// The <see cref="DigitalWaveformSample"/> object at the specified location.
        /// </value>
        /// <param name="sampleIndex">
        /// The location of the sample within the <see cref="DigitalWaveform"/>.
        /// </param>
        public DigitalWaveformSample this[int sampleIndex]
        {
            get
            {
                // Rejects both negative indexes and indexes at or past Count, so index 5 in a
                // 5-sample waveform throws.
                if (sampleIndex >= Count || sampleIndex < 0)
                {
                    throw ExceptionBuilder.WaveformSampleOutOfRange("sampleIndex");
                }

                // Sample objects are created lazily and cached, so repeated access to the same
                // index returns the same instance, which is what IndexOf's reference comparison
                // relies on.
                if (_samples[sampleIndex] == null)
                {
                    _samples[sampleIndex] = new DigitalWaveformSample(_waveform, sampleIndex);
                }

                return _samples[sampleIndex];
            }
        }

        /// <summary>
        /// Gets the total number of samples in the <see cref="DigitalWaveform"/>.
        /// </summary>
        /// <value>
        /// The total number of samples in the <see cref="DigitalWaveform"/>.
        /// </value>
        public int Count
        {
            get
            {
                // Count is read from the waveform each time rather than from the cache array's
                // length.
                return _waveform.DigitalData.SampleCount;
            }
        }

        bool ICollection<DigitalWaveformSample>.IsReadOnly
        {
            get
            {
                // Reports the waveform's read-only flag, though Add, Clear and Remove always throw
                // regardless of it.
                return ((IWaveform)_waveform).IsReadOnly;
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Searches for the specified sample and returns the zero-based index of the first 
        /// occurrence within the entire collection.
        /// </summary>
        /// <param name="sample">
        /// The <see cref="DigitalWaveformSample"/> to locate.
        /// </param>
        /// <returns>
        /// The zero-based index of the first occurrence of <paramref name="sample"/> within
        /// the entire collection. Returns -1 if no matching <see cref="DigitalWaveformSample"/>
        /// is found.
        /// </returns>
        public int IndexOf(DigitalWaveformSample sample)
        {
            int index;
            // Materializes and caches every sample up to the match, so a search for a missing
            // sample creates all Count samples.
            for (index = 0; index < Count; index++)
            {
                // Compares by reference, not by value, so a separately built sample with identical
                // states is not found; a null argument always gives -1 because the indexer never
                // returns null.
                if ((object)this[index] == (object)sample)
                {
                    return index;
                }
            }

            return -1;
        }

        /// <summary>
        /// Determines whether a <see cref="DigitalWaveformSample"/> is in the 
        /// <see cref="DigitalWaveform"/>.
        /// </summary>
        /// <param name="item">
        /// The <see cref="DigitalWaveformSample"/> to locate.
        /// </param>
        /// <returns>
        /// True if <paramref name="item"/> is found in the <see cref="DigitalWaveform"/>; 
        /// otherwise, false.
        /// </returns>
        bool ICollection<DigitalWaveformSample>.Contains(DigitalWaveformSample item)
        {
            return IndexOf(item) >= 0;
        }

        #endregion

        #region ICollection

        bool ICollection.IsSynchronized
        {
            get
            {
                // Synchronization is delegated to the waveform's digital data so that one lock
                // guards both views.
                return _waveform.DigitalData.IsSynchronized;
            }
        }

        /// <summary>
        /// Copies the <see cref="DigitalWaveform"/> samples to the specified array.
        /// </summary>
        /// <param name="array">
        /// The one-dimensional, zero-based array that receives the copied data.
        /// </param>
        /// <param name="index">
        /// The zero-based index in <paramref name="array"/> where the copied data should start.
        /// </param>
        public void CopyTo(DigitalWaveformSample[] array, int index)
        {
            if (array == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("array");
            }
            if (index < 0)
            {
                throw ExceptionBuilder.ArgumentLessThanZero("index");
            }
            // An index equal to the array length is allowed only for an empty array at index 0, so
            // copying an empty waveform into an empty array succeeds.
            if (index >= array.Length && !(index == 0 && array.Length == 0))
            {
                throw ExceptionBuilder.ArgumentGreaterThanLength("index");
            }
            // Written as Count > Length - index to avoid overflow; for example Count 3, Length 5,
            // index 3 fails because only 2 slots remain.
            if (Count > array.Length - index)
            {
                throw ExceptionBuilder.NotEnoughCapacity("array");
            }

            for (int i = 0; i < Count; i++)
            {
                array[index++] = this[i];
            }
        }

        void ICollection.CopyTo(Array array, int index)
        {
            // Checks that the untyped array is one-dimensional and can hold samples, so a wrong
            // array type gets a library exception. Any other assignable array, such as object[],
            // is filled through a same-length buffer.
            WaveformUtility.VerifyArray1DIsAssignable(array, typeof(DigitalWaveformSample));
            DigitalWaveformSample[] samples = array as DigitalWaveformSample[];
            if (samples != null)
            {
                CopyTo(samples, index);
                return;
            }
            DigitalWaveformSample[] buffer = new DigitalWaveformSample[array.Length];
            CopyTo(buffer, index);
            Array.Copy(buffer, index, array, index, Count);
        }

        object ICollection.SyncRoot
        {
            get
            {
                return _waveform.DigitalData.SyncRoot;
            }
        }

        #endregion

        #region IEnumerable

        /// <summary>
        /// Returns an enumerator that iterates through the collection.
        /// </summary>
        /// <returns>
        /// An enumerator that can iterate through the collection.
        /// </returns>
        public IEnumerator GetEnumerator()
        {
            return GetEnumeratorHelper();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumeratorHelper();
        }

        IEnumerator<DigitalWaveformSample> System.Collections.Generic.IEnumerable<DigitalWaveformSample>.GetEnumerator()
        {
            return GetEnumeratorHelper();
        }

        /// <summary>
        /// Yields through the indexer, so enumeration also fills the cache and reads Count on each
        /// step.
        /// </summary>
        private IEnumerator<DigitalWaveformSample> GetEnumeratorHelper()
        {
            for (int i = 0; i < Count; i++)
            {
                yield return this[i];
            }
        }

        #endregion

        /// <summary>
        /// The collection is fixed to the waveform's samples, so mutating members always throw.
        /// </summary>
        void ICollection<DigitalWaveformSample>.Add(DigitalWaveformSample item)
        {
            throw NationalInstruments.Internal.ExceptionBuilder.MethodNotSupported();
        }

        void ICollection<DigitalWaveformSample>.Clear()
        {
            throw NationalInstruments.Internal.ExceptionBuilder.MethodNotSupported();
        }

        bool ICollection<DigitalWaveformSample>.Remove(DigitalWaveformSample item)
        {
            throw NationalInstruments.Internal.ExceptionBuilder.MethodNotSupported();
        }
    }
}
