using System;
using System.Collections;
using System.Collections.Generic;
using NationalInstruments.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments
{
    /// <summary>
    /// A collection of <see cref="AnalogWaveform{TData}"/> objects arranged in a channel / record pattern, whose
    /// waveforms are windows into one shared buffer.
    /// </summary>
    public sealed class AnalogWaveformCollection<TData> : IServiceProvider, IEnumerable<AnalogWaveform<TData>>
    {
        private int _records;
        private int _channels;
        private AnalogWaveform<TData>[] _items = EnumerableExtensions.EmptyArray<AnalogWaveform<TData>>();
        private TData[] _data = EnumerableExtensions.EmptyArray<TData>();
        private InternalCollectionService _collectionService;

        /// <summary>Gets the number of channels in the collection.</summary>
        public int Channels
        {
            get { return _channels; }
        }

        /// <summary>Gets the number of records in the collection.</summary>
        public int Records
        {
            get { return _records; }
        }

        /// <summary>Gets the number of waveforms in the collection.</summary>
        public int Count
        {
            get { return _items.Length; }
        }

        /// <summary>Gets the waveform at <paramref name="index"/>; waveforms are stored record by record.</summary>
        public AnalogWaveform<TData> this[int index]
        {
            get
            {
                if (index >= Count || index < 0) throw new IndexOutOfRangeException();
                return _items[index];
            }
        }

        public IEnumerator<AnalogWaveform<TData>> GetEnumerator()
        {
            return ((IEnumerable<AnalogWaveform<TData>>)_items).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        object IServiceProvider.GetService(Type serviceType)
        {
            if (serviceType == typeof(IAnalogWaveformCollectionService<TData>))
            {
                return _collectionService ?? (_collectionService = new InternalCollectionService(this));
            }
            return null;
        }

        private sealed class InternalCollectionService : IAnalogWaveformCollectionService<TData>
        {
            private readonly AnalogWaveformCollection<TData> _collection;

            public InternalCollectionService(AnalogWaveformCollection<TData> collection)
            {
                _collection = collection;
            }

            /// <summary>
            /// Waveform i becomes the window of <paramref name="sampleCount"/> samples from i * sampleCount on. The
            /// waveforms are kept while the geometry stays; the per-waveform changes are reported again by
            /// <see cref="OnChanged"/>.
            /// </summary>
            public void LoadDataNoChangedEvent(TData[] data, int channelCount, int recordCount, int sampleCount)
            {
                if (data == null) throw ExceptionBuilderBase.ArgumentNull("data");
                if (channelCount < 0) throw ExceptionBuilder.ArgumentLessThanZero("channelCount");
                if (recordCount < 0) throw ExceptionBuilder.ArgumentLessThanZero("recordCount");
                if (sampleCount < 0) throw ExceptionBuilder.ArgumentLessThanZero("sampleCount");
                if ((long)channelCount * recordCount * sampleCount > data.Length)
                {
                    throw ExceptionBuilder.ArrayCapacityOverflow("0", "sampleCount", "samples", "data");
                }

                _collection._data = data;
                if (_collection._records != recordCount || _collection._channels != channelCount)
                {
                    _collection._records = recordCount;
                    _collection._channels = channelCount;
                    _collection._items = new AnalogWaveform<TData>[channelCount * recordCount];
                    for (int i = 0; i < _collection._items.Length; i++)
                    {
                        _collection._items[i] = new AnalogWaveform<TData>(0);
                    }
                }

                for (int i = 0; i < _collection._items.Length; i++)
                {
                    _collection._items[i].GetService<IAnalogWaveformService2<TData>>().LoadData(data, i * sampleCount, sampleCount);
                }
            }

            /// <summary>One timing for every waveform, or one per waveform.</summary>
            public void SetTimingNoChangedEvent(PrecisionWaveformTiming[] timings)
            {
                if (timings == null) throw ExceptionBuilderBase.ArgumentNull("timings");
                if (timings.Length != 1 && timings.Length != _collection.Count)
                {
                    throw ExceptionBuilder.ArgumentGreaterThanLength("timings");
                }

                for (int i = 0; i < _collection.Count; i++)
                {
                    var service = _collection._items[i].GetService<IAnalogWaveformService2<TData>>();
                    service.SetTimingNoChangedEvent(timings[timings.Length == 1 ? 0 : i]);
                }
            }

            public void OnChanged(WaveformChangeType changeType)
            {
                foreach (var waveform in _collection._items)
                {
                    var service = waveform.GetService<IAnalogWaveformService2<TData>>();
                    service.OnChanged(new WaveformChangedEventArgs<TData>(waveform, 0, waveform.SampleCount, changeType));
                }
            }

            /// <summary>Returns the buffer of the last load itself, not a copy.</summary>
            public TData[] GetData()
            {
                return _collection._data;
            }
        }
    }
}
