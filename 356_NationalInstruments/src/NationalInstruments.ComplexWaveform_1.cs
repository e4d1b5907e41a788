using System;
using System.Linq;
using System.Security;

using NationalInstruments.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments
{
    partial class ComplexWaveform<TData>
    {
        /// <summary>Gets the array of real parts for the complex data.  The samples are returned either in the native form from the waveform object, or with the scaling mode applied.</summary>
        /// <returns>Returns an array of doubles that contains a set of real data.  The array is empty if the native type of the waveform is not supported in this scaling operation.</returns>
        public double[] GetRealDataArray(bool applyScaling)
        {
            double[] data = null;

            if (applyScaling)
            {
                // Scaling always produces ComplexDouble, so this one path serves every sample
                // type. It throws if the scale mode does not support TData.
                ComplexDouble[] complexData = GetScaledData();
                data = new double[complexData.Length];
                for (int index = 0; index < complexData.Length; index++)
                {
                    data[index] = complexData[index].Real;
                }
            }
            else if (typeof(TData) == typeof(ComplexDouble))
            {
                // The typeof test above guarantees TData is ComplexDouble, so this as-cast cannot
                // yield null; the same holds in the other branches.
                AnalogData<ComplexDouble> complexData = _complexData as AnalogData<ComplexDouble>;

                data = new double[complexData.SampleCount];
                for (int index = 0; index < data.Length; index++)
                {
                    data[index] = complexData[index].Real;
                }
            }
            else if (typeof(TData) == typeof(ComplexInt16))
            {
                AnalogData<ComplexInt16> complexData = _complexData as AnalogData<ComplexInt16>;

                data = new double[complexData.SampleCount];
                for (int index = 0; index < data.Length; index++)
                {
                    // The Int16 real part is widened to double without any scaling.
                    data[index] = complexData[index].Real;
                }
            }
            else if (typeof(TData) == typeof(ComplexSingle))
            {
                AnalogData<ComplexSingle> complexData = _complexData as AnalogData<ComplexSingle>;

                data = new double[complexData.SampleCount];
                for (int index = 0; index < data.Length; index++)
                {
                    data[index] = complexData[index].Real;
                }
            }

            return data;
        }

        private AnalogWaveform<double> CreateDoubleWaveform(double[] newData)
        {
            // Timing, unit and channel name are assigned after construction, so the timing is
            // validated against the new waveform's sample count. Scale mode and extended
            // properties are not carried over.
            var newWaveform = new AnalogWaveform<double>(newData)
            {
                PrecisionTiming = this.PrecisionTiming,
                UnitDescription = this.UnitDescription,
                ChannelName = this.ChannelName
            };

            return newWaveform;
        }

        /// <summary>Obtains a new double waveform of all the real parts of the complex samples in this waveform.</summary>
        /// <param name="applyScaling">Determines whether to return the samples scaled through the scaling mode setting of the waveform.</param>
        /// <returns>Returns a waveform of the real parts of the complex samples in the current waveform.</returns>
        public AnalogWaveform<double> GetRealDataWaveform(bool applyScaling)
        {
            double[] realData = GetRealDataArray(applyScaling);

            AnalogWaveform<double> newWaveform = CreateDoubleWaveform(realData);
            return newWaveform;
        }

        /// <summary>Gets the array of imaginary parts for the complex data.  The samples are returned either in the native form from the waveform object, or with the scaling mode applied.</summary>
        /// <returns>Returns an array of doubles that contains a set of imaginary data.  The array is empty if the native type of the waveform is not supported in this scaling operation.</returns>
        public double[] GetImaginaryDataArray(bool applyScaling)
        {
            double[] data = null;

            if (applyScaling)
            {
                ComplexDouble[] complexData = GetScaledData();
                data = new double[complexData.Length];
                for (int index = 0; index < complexData.Length; index++)
                {
                    data[index] = complexData[index].Imaginary;
                }
            }
            else if (typeof(TData) == typeof(ComplexDouble))
            {
                AnalogData<ComplexDouble> complexData = _complexData as AnalogData<ComplexDouble>;

                data = new double[_complexData.SampleCount];
                for (int index = 0; index < data.Length; index++)
                {
                    data[index] = complexData[index].Imaginary;
                }
            }
            else if (typeof(TData) == typeof(ComplexInt16))
            {
                AnalogData<ComplexInt16> complexData = _complexData as AnalogData<ComplexInt16>;

                data = new double[_complexData.SampleCount];
                for (int index = 0; index < data.Length; index++)
                {
                    data[index] = complexData[index].Imaginary;
                }
            }
            else if (typeof(TData) == typeof(ComplexSingle))
            {
                AnalogData<ComplexSingle> complexData = _complexData as AnalogData<ComplexSingle>;

                data = new double[_complexData.SampleCount];
                for (int index = 0; index < data.Length; index++)
                {
                    data[index] = complexData[index].Imaginary;
                }
            }

            return data;
        }

        /// <summary>Obtains a new double waveform of all the imaginary parts of the complex samples in this waveform.</summary>
        /// <param name="applyScaling">Determines whether to return the samples scaled through the scaling mode setting of the waveform.</param>
        /// <returns>Returns a waveform of the imaginary parts of the complex samples in the current waveform.</returns>
        public AnalogWaveform<double> GetImaginaryDataWaveform(bool applyScaling)
        {
            double[] imaginaryData = GetImaginaryDataArray(applyScaling);

            AnalogWaveform<double> newWaveform = CreateDoubleWaveform(imaginaryData);
            return newWaveform;
        }

        /// <summary>Gets the array of magnitude parts for the complex data. The samples are returned either in the native form from the waveform object, or with the scaling mode applied.</summary>
        /// <returns>Returns an array of doubles that contains a set of magnitude data.  The array is empty if the native type of the waveform is not supported in this scaling operation.</returns>
        /// <exception cref="ArgumentException">The GetMagnitudeDataArray method is called on a <see cref="ComplexInt16"/> waveform.</exception>
        public double[] GetMagnitudeDataArray(bool applyScaling)
        {
            // Polar parts are refused for ComplexInt16 before any work, even when scaling would
            // first convert to ComplexDouble. Real and imaginary parts have no such restriction.
            if (typeof(TData) == typeof(ComplexInt16))
            {
                throw ExceptionBuilder.ComplexInt16PolarValuesNotSupported();
            }

            double[] data = null;

            if (applyScaling)
            {
                ComplexDouble[] complexData = GetScaledData();
                data = new double[complexData.Length];
                for (int index = 0; index < complexData.Length; index++)
                {
                    data[index] = complexData[index].Magnitude;
                }
            }
            else if (typeof(TData) == typeof(ComplexDouble))
            {
                AnalogData<ComplexDouble> complexData = _complexData as AnalogData<ComplexDouble>;

                data = new double[_complexData.SampleCount];
                for (int index = 0; index < data.Length; index++)
                {
                    data[index] = complexData[index].Magnitude;
                }
            }
            else if (typeof(TData) == typeof(ComplexSingle))
            {
                AnalogData<ComplexSingle> complexData = _complexData as AnalogData<ComplexSingle>;

                data = new double[_complexData.SampleCount];
                for (int index = 0; index < data.Length; index++)
                {
                    data[index] = complexData[index].Magnitude;
                }
            }

            return data;
        }

        /// <summary>Obtains a new double waveform of all the magnitude parts of the complex samples in this waveform.</summary>
        /// <param name="applyScaling">Determines whether to return the samples scaled through the scaling mode setting of the waveform.</param>
        /// <returns>Returns a waveform of the magnitude parts of the complex samples in the current waveform.</returns>
        /// <exception cref="ArgumentException">The GetMagnitudeDataArray method is called on a <see cref="ComplexInt16"/> waveform.</exception>
        public AnalogWaveform<double> GetMagnitudeDataWaveform(bool applyScaling)
        {
            double[] magnitudeData = GetMagnitudeDataArray(applyScaling);

            AnalogWaveform<double> newWaveform = CreateDoubleWaveform(magnitudeData);
            return newWaveform;
        }

        /// <summary>Gets the array of phase parts for the complex data. The samples are returned either in the native form from the waveform object, or with the scaling mode applied.</summary>
        /// <returns>Returns an array of doubles that contains a set of phase data.  The array is empty if the native type of the waveform is not supported in this scaling operation.</returns>
        /// <exception cref="ArgumentException">The GetPhaseDataArray method is called on a <see cref="ComplexInt16"/> waveform.</exception>
        public double[] GetPhaseDataArray(bool applyScaling)
        {
            if (typeof(TData) == typeof(ComplexInt16))
            {
                throw ExceptionBuilder.ComplexInt16PolarValuesNotSupported();
            }

            double[] data = null;

            if (applyScaling)
            {
                ComplexDouble[] complexData = GetScaledData();
                data = new double[complexData.Length];
                for (int index = 0; index < complexData.Length; index++)
                {
                    data[index] = complexData[index].Phase;
                }
            }
            else if (typeof(TData) == typeof(ComplexDouble))
            {
                AnalogData<ComplexDouble> complexData = _complexData as AnalogData<ComplexDouble>;

                data = new double[_complexData.SampleCount];
                for (int index = 0; index < data.Length; index++)
                {
                    data[index] = complexData[index].Phase;
                }
            }
            else if (typeof(TData) == typeof(ComplexSingle))
            {
                AnalogData<ComplexSingle> complexData = _complexData as AnalogData<ComplexSingle>;

                data = new double[_complexData.SampleCount];
                for (int index = 0; index < data.Length; index++)
                {
                    data[index] = complexData[index].Phase;
                }
            }

            return data;
        }

        /// <summary>Obtains a new double waveform of all the phase parts of the complex samples in this waveform.</summary>
        /// <param name="applyScaling">Determines whether to return the samples scaled through the scaling mode setting of the waveform.</param>
        /// <returns>Returns a waveform of the phase parts of the complex samples in the current waveform.</returns>
        /// <exception cref="ArgumentException">The GetPhaseDataArray method is called on a <see cref="ComplexInt16"/> waveform.</exception>
        public AnalogWaveform<double> GetPhaseDataWaveform(bool applyScaling)
        {
            double[] phaseData = GetPhaseDataArray(applyScaling);

            AnalogWaveform<double> newWaveform = CreateDoubleWaveform(phaseData);
            return newWaveform;
        }

        /// <summary>
        /// Holds the back reference to its waveform and owns the Changed event, so subscribers
        /// attach here rather than to the waveform itself.
        /// </summary>
        private class InternalStorageService : IComplexWaveformService<TData[]>, IComplexWaveformService2<TData>
        {
            private readonly ComplexWaveform<TData> _waveform;

            public InternalStorageService(ComplexWaveform<TData> waveform)
            {
                _waveform = waveform;
            }

            #region IWaveformAccess<TData[]> Members

            /// <summary>Loads this waveform's data from an array.</summary>
            /// <remarks>This method takes ownership of the array containing the complex data. The caller can no longer manipulate the array after calling this method.</remarks>
            /// <param name="data">An array containing the complex data.</param>
            public void LoadData(TData[] data)
            {
                // A null array only supplies a length of zero here; the inner LoadData still
                // throws ArgumentNullException for it.
                LoadData(data, 0, (data ?? EmptyData).Length);
            }

            /// <summary>Loads this waveform's data from an array.</summary>
            /// <remarks>This method takes ownership of the array containing the complex data. The caller can no longer manipulate the array after calling this method.
            /// <para>The range specified by the sampleIndex and sampleCount parameters must be within the range of the array.</para></remarks>
            /// <param name="data">An array containing the complex data.</param>
            /// <param name="sampleIndex">The index in the source array at which loading should begin.</param>
            /// <param name="sampleCount">The number of samples to load from the array</param>
            public void LoadData(TData[] data, int sampleIndex, int sampleCount)
            {
                LoadData(data, sampleIndex, sampleCount, true);
            }

            /// <summary>Loads this waveform's data from an array without notifying any observers that the waveform's data has been replaced.</summary>
            /// <remarks>This method takes ownership of the array containing the complex data. The caller can no longer manipulate the array after calling this method.</remarks>
            /// <param name="data">An array containing the complex data.</param>
            public void LoadDataNoChangedEvent(TData[] data)
            {
                LoadDataNoChangedEvent(data, 0, (data ?? EmptyData).Length);
            }

            /// <summary>Loads this waveform's data from an array without notifying any observers that the waveform's data has been replaced.</summary>
            /// <remarks>This method takes ownership of the array containing the complex data. The caller can no longer manipulate the array after calling this method.
            /// <para>The range specified by the sampleIndex and sampleCount parameters must be within the range of the array.</para></remarks>
            /// <param name="data">An array containing the complex data.</param>
            /// <param name="sampleIndex">The index in the source array at which loading should begin.</param>
            /// <param name="sampleCount">The number of samples to load from the array</param>
            public void LoadDataNoChangedEvent(TData[] data, int sampleIndex, int sampleCount)
            {
                LoadData(data, sampleIndex, sampleCount, false);
            }

            /// <summary>
            /// This method wraps the given range without copying it, and capacity becomes exactly
            /// sampleCount. For example, data of length 100 loaded from index 10 with count 20
            /// gives 20 samples and Capacity 20.
            /// </summary>
            private void LoadData(TData[] data, int sampleIndex, int sampleCount, bool raiseChanged)
            {
                if (data == null)
                {
                    throw ExceptionBuilderBase.ArgumentNull("data");
                }
                if (sampleIndex < 0)
                {
                    throw ExceptionBuilder.ArgumentLessThanZero("sampleIndex");
                }
                if (sampleCount < 0)
                {
                    throw ExceptionBuilder.ArgumentLessThanZero("sampleCount");
                }
                // For example, with data.Length 10, sampleIndex 4 allows a sampleCount of at most
                // 6.
                if (sampleIndex + sampleCount > data.Length)
                {
                    throw ExceptionBuilder.ArrayCapacityOverflow("sampleIndex", "sampleCount", "samples", "data");
                }

                // Replacement goes through ComplexData, so a read-only waveform rejects the load
                // and the cached Samples collection is dropped.
                _waveform.ComplexData = new AnalogData<TData>(data, sampleIndex, sampleCount);
                _waveform._capacity = sampleCount;

                if (raiseChanged)
                {
                    // The event reports the whole new range, starting at index 0.
                    _waveform.OnChanged(new WaveformChangedEventArgs<TData>(_waveform, 0, sampleCount));
                }
            }

            /// <summary>Sets the waveform timing without raising the Changed event.</summary>
            public void SetTimingNoChangedEvent(PrecisionWaveformTiming timing)
            {
                _waveform.SetPrecisionTiming(timing, false);
            }

            /// <summary>
            /// Growing allocates a new array of exactly requestedSize, and no old samples are
            /// carried over. Within capacity, the existing array is re-wrapped at the same
            /// StartIndex; an equal size leaves the data as is. No Changed event is raised here.
            /// </summary>
            public ArraySegment<TData> RequestBuffer(int requestedSize)
            {
                if (_waveform._capacity < requestedSize)
                {
                    _waveform._capacity = requestedSize;
                    _waveform.ComplexData = new AnalogData<TData>(new TData[requestedSize], 0, requestedSize);
                }
                else if (requestedSize != _waveform.ComplexData.SampleCount)
                {
                    // We update the existing data instead of creating a new one because we have
                    // sufficient capacity and we don't want to lose the unallocated data.
                    _waveform.ComplexData = new AnalogData<TData>(_waveform.ComplexData.GetData(), _waveform.ComplexData.StartIndex, requestedSize);
                }

                return this.GetBuffer();
            }

            /// <summary>
            /// The segment spans SampleCount elements from StartIndex of the array GetData returns.
            /// After writing through it, callers can report the change with OnChanged or
            /// InvalidateData.
            /// </summary>
            public ArraySegment<TData> GetBuffer()
            {
                return new ArraySegment<TData>(_waveform.ComplexData.GetData(), _waveform.ComplexData.StartIndex, _waveform.ComplexData.SampleCount);
            }

            public int Capacity
            {
                get { return _waveform._capacity; }
            }

            /// <summary>
            /// Occurs when the waveform's sample or timing values have changed.
            /// </summary>
            public event EventHandler<WaveformChangedEventArgs<TData>> Changed;

            public void OnChanged(int sampleIndex, int sampleCount, WaveformChangeType changeType)
            {
                WaveformChangedEventArgs<TData> eventArgs = new WaveformChangedEventArgs<TData>(_waveform, sampleIndex, sampleCount, changeType);
                OnChanged(eventArgs);
            }

            ///<summary>Raises the Changed event.</summary>
            public void OnChanged(WaveformChangedEventArgs<TData> e)
            {
                if (e == null)
                {
                    throw ExceptionBuilderBase.ArgumentNull("e");
                }
                _waveform.OnChanged(e);
            }

            public void OnChangedInternal(WaveformChangedEventArgs<TData> e)
            {
                if (e == null)
                {
                    throw ExceptionBuilderBase.ArgumentNull("e");
                }

                if (Changed != null)
                {
                    // Subscribers receive the service as sender, not the waveform.
                    Changed(this, e);
                }
            }

            #endregion

            public void InvalidateData()
            {
                // Notifies the data object only; Changed subscribers are not told.
                _waveform._complexData.OnChanged();
            }
            
        }
    }
}
