using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using NationalInstruments.Restricted;
#if !ADONETWAVEFORM
using NationalInstruments.Internal;
#endif

namespace NationalInstruments
{
    public sealed class ComplexWaveformSampleCollection<TData> : ICollection, ICollection<ComplexWaveformSample<TData>>
    {
        readonly ComplexWaveform<TData> _waveform;
        readonly ComplexWaveformSample<TData>[] _samples;

        internal ComplexWaveformSampleCollection(ComplexWaveform<TData> waveform)
        {
            _waveform = waveform;
            _samples = new ComplexWaveformSample<TData>[waveform.ComplexData.SampleCount];
        }

        public ComplexWaveformSample<TData> this[int sampleIndex]
        {
            get
            {
                if (sampleIndex >= Count || sampleIndex < 0)
                {
                    throw ExceptionBuilder.WaveformSampleOutOfRange("sampleIndex");
                }

                if (_samples[sampleIndex] == null)
                {
                    _samples[sampleIndex] = new ComplexWaveformSample<TData>(_waveform, sampleIndex);
                }

                return _samples[sampleIndex];
            }
        }

        public int Count
        {
            get { return _waveform.ComplexData.SampleCount; }
        }

        public void CopyTo(ComplexWaveformSample<TData>[] array, int index)
        {
            if (array == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("array");
            }
            if (index < 0)
            {
                throw ExceptionBuilder.ArgumentLessThanZero("index");
            }
            if (index >= array.Length)
            {
                if (index != 0 || array.Length != 0)
                {
                    throw ExceptionBuilder.ArgumentGreaterThanLength("index");
                }
            }
            if (Count > array.Length - index)
            {
                throw ExceptionBuilder.NotEnoughCapacity("array");
            }

            for (int i = 0; i < Count; i++)
            {
                array[index] = this[i];
                index++;
            }
        }

        public override string ToString()
        {
            return String.Format(CultureInfo.InvariantCulture, "{0}: Count={1}", GetType().GetDisplayName(), Count);
        }

        void ICollection.CopyTo(System.Array array, int index)
        {
            WaveformUtility.VerifyArray1DIsAssignable(array, typeof(ComplexWaveformSample<TData>));
            ComplexWaveformSample<TData>[] samples = array as ComplexWaveformSample<TData>[];
            if (samples != null)
            {
                CopyTo(samples, index);
                return;
            }
            ComplexWaveformSample<TData>[] buffer = new ComplexWaveformSample<TData>[array.Length];
            CopyTo(buffer, index);
            Array.Copy(buffer, index, array, index, Count);
        }
        void ICollection<ComplexWaveformSample<TData>>.CopyTo(ComplexWaveformSample<TData>[] array, int index)
        {
            CopyTo(array, index);
        }

        public int IndexOf(ComplexWaveformSample<TData> sample)
        {
            if (sample == null || !ReferenceEquals(_waveform, sample.Owner))
            {
                return -1;
            }

            return sample.Index;
        }

		#region ICollection
#pragma warning disable 1591 // missing XML comment

		object ICollection.SyncRoot
		{
			get { return ((ICollection)_samples).SyncRoot; }
		}

		bool ICollection.IsSynchronized
		{
			get { return false; }
		}

		bool ICollection<ComplexWaveformSample<TData>>.IsReadOnly
		{
            get { return ((IWaveform)_waveform).IsReadOnly; }
		}

		bool ICollection<ComplexWaveformSample<TData>>.Contains(ComplexWaveformSample<TData> item)
		{
			return IndexOf(item) >= 0;
		}

		bool ICollection<ComplexWaveformSample<TData>>.Remove(ComplexWaveformSample<TData> item)
		{
			throw ExceptionBuilder.MethodNotSupported();
		}

		void ICollection<ComplexWaveformSample<TData>>.Clear()
		{
			throw ExceptionBuilder.MethodNotSupported();
		}

		void ICollection<ComplexWaveformSample<TData>>.Add(ComplexWaveformSample<TData> item)
		{
			throw ExceptionBuilder.MethodNotSupported();
		}

#pragma warning restore 1591 // missing XML comment
		#endregion

		#region IEnumerable
#pragma warning disable 1591 // missing XML comment

        public IEnumerator<ComplexWaveformSample<TData>> GetEnumerator()
        {
            return GetEmumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEmumerator();
        }

        IEnumerator<ComplexWaveformSample<TData>> IEnumerable<ComplexWaveformSample<TData>>.GetEnumerator()
        {
            return GetEmumerator();
        }

        IEnumerator<ComplexWaveformSample<TData>> GetEmumerator()
        {
            for (int i = 0; i < Count; ++i)
            {
                yield return this[i];
            }
        }

#pragma warning restore 1591 // missing XML comment
        #endregion
    }
}
