using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Serialization;
using System.Security;
using NationalInstruments.Restricted;
using NationalInstruments.Internal;

namespace NationalInstruments
{
    /// <summary>
    /// Represents a mode that determines the way in which waveform raw data
    /// is scaled prior to being explicitly converted to floating point form.
    /// </summary>
    /// <seealso cref="NationalInstruments.AnalogWaveform{TData}"/>
    [Serializable]
    public abstract class WaveformScaleMode
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WaveformScaleMode"/> class.
        /// </summary>
        protected WaveformScaleMode()
        {
        }

        private const string NameKey = "Name";

        /// <summary>
        /// Built on first access from GetPropertyValues and cached, so later edits to the
        /// dictionary persist for this instance.
        /// </summary>
        private ExtendedPropertyDictionary _properties;

        /// <summary>
        /// Gets the extended properties associated with this instance.
        /// </summary>
        /// <value>An <see cref="ExtendedPropertyDictionary"/> containing a set of custom properties.</value>
        /// <seealso cref="ExtendedPropertyDictionary"/>
        public ExtendedPropertyDictionary Properties
        {
            get
            {
                if (_properties == null)
                {
                    _properties = new ExtendedPropertyDictionary();
                    // Derived classes supply the initial entries; the base yields none.
                    foreach(KeyValuePair<string, object> pair in this.GetPropertyValues())
                    {
                        _properties.Add(pair.Key, pair.Value);
                    }
                }
                return _properties;
            }
        }

        /// <summary>
        /// A mode where raw data is exposed without any scaling.
        /// </summary>
        public static WaveformScaleMode None
        {
            // A single shared instance, so None can be compared by reference.
            get { return NoneImpl.Instance; }
        }

        /// <summary>
        /// Creates a linear waveform scale mode with the specified gain and offset.
        /// </summary>
        /// <param name="gain">The gain.</param>
        /// <param name="offset">The offset.</param>
        /// <remarks>
        /// Scaled data is calculated by multiplying the raw data by the gain and
        /// adding the offset.
        /// <para>(scaledDataIndex = rawDataIndex * gain + offset)</para>
        /// </remarks>
        public static WaveformScaleMode CreateLinearMode(Double gain, Double offset)
        {
            return new LinearModeImpl(gain, offset);
        }

        /// <summary>
        /// Returns a copy of the scaled data contained in the specified analog waveform.
        /// </summary>
        /// <typeparam name="TData">The type of data to get.</typeparam>
        /// <param name="waveform">The analog waveform.</param>
        /// <returns>A new array containing the scaled data in <paramref name="waveform"/>.</returns>
        public Double[] GetScaledData<TData>(AnalogWaveform<TData> waveform)
        {
            if(waveform == null) 
                throw ExceptionBuilderBase.ArgumentNull("waveform");

            // Covers the whole waveform, from sample 0 through SampleCount.
            return GetScaledData(waveform, 0, waveform.SampleCount);
        }

        /// <summary>
        /// Returns a copy of the scaled data contained in the specified analog waveform.
        /// </summary>
        /// <typeparam name="TData">The type of data to get.</typeparam>
        /// <param name="waveform">The analog waveform.</param>
        /// <param name="sampleIndex">The zero-based index of the starting sample.</param>
        /// <param name="count">The number of samples to read.</param>
        /// <returns>A new array containing the scaled data in <paramref name="waveform"/>.</returns>
        public Double[] GetScaledData<TData>(
            AnalogWaveform<TData> waveform,
            Int32 sampleIndex,
            Int32 count)
        {
            if(waveform == null) 
                throw ExceptionBuilderBase.ArgumentNull("waveform");

            TData[] data = waveform.GetRawData(sampleIndex, count);
            // Converted to a new array first, since TransformData may scale in place and the raw
            // samples must stay untouched.
            Double[] scaledData = DataConverter.Convert<Double[]>(data);
            return TransformData(scaledData);
        }

        /// <summary>
        /// Copies samples from the specified analog waveform to the specified buffer as scaled values.
        /// </summary>
        /// <typeparam name="TData">The type of data to get.</typeparam>
        /// <param name="waveform">The analog waveform.</param>
        /// <param name="sampleIndex">The zero-based index of the starting sample.</param>
        /// <param name="count">The number of samples to read.</param>
        /// <param name="buffer">The buffer to receive the data.</param>
        /// <param name="arrayIndex">The zero-based index of where the data should be written to in <paramref name="buffer"/>.</param>
        public void GetScaledData<TData>(
            AnalogWaveform<TData> waveform,
            Int32 sampleIndex,
            Int32 count,
            Double[] buffer,
            Int32 arrayIndex)
        {
            // Arguments are checked before any data is read, so a bad buffer or range fails
            // without reading samples.
            WaveformUtility.VerifyGetScaledDataArguments(waveform, sampleIndex, count, buffer, arrayIndex);

            Double[] scaledData = GetScaledData(waveform, sampleIndex, count);
            // Copies exactly count values; the intermediate array is sized by the read.
            Array.Copy(scaledData, 0, buffer, arrayIndex, count);
        }

        /// <summary>
        /// Copies samples from the specified analog waveform to the specified buffer as scaled values.
        /// </summary>
        /// <typeparam name="TData">The type of data to get.</typeparam>
        /// <param name="waveform">The analog waveform.</param>
        /// <param name="sampleIndex">The zero-based index of the starting sample.</param>
        /// <param name="count">The number of samples to read.</param>
        /// <param name="buffer">The buffer to receive the data.</param>
        /// <param name="arrayIndex">The zero-based index of where the data should be written to in <paramref name="buffer"/>.</param>
        public void GetScaledData<TData>(
            AnalogWaveform<TData> waveform,
            Int32 sampleIndex,
            Int32 count,
            Single[] buffer,
            Int32 arrayIndex)
        {
            WaveformUtility.VerifyGetScaledDataArguments(waveform, sampleIndex, count, buffer, arrayIndex);

            TData[] data = waveform.GetRawData(sampleIndex, count);
            Single[] scaledData = DataConverter.Convert<Single[]>(data);
            // The single precision path keeps the conversion in Single unless a mode falls back to
            // the double precision base implementation.
            scaledData = TransformData(scaledData);
            Array.Copy(scaledData, 0, buffer, arrayIndex, count);
        }

        /// <summary>
        /// Transforms an array of scaled data. The default implementation
        /// provides precision for linear scaling operations, but may
        /// have performance problems (because of the conversions). Derived
        /// classes should override this method to guarantee performance.
        /// </summary>
        /// <param name="data">The data to transform.</param>
        /// <returns>An array of scaled data.</returns>
        protected virtual Single[] TransformData(Single[] data)
        {
            // Round-trips through Double so that modes overriding only the Double overload still
            // work for Single data.
            Double[] scaledData = DataConverter.Convert<Double[]>(data);
            Double[] transformedData = TransformData(scaledData);
            return DataConverter.Convert<Single[]>(transformedData);
        }

        /// <summary>
        /// Transforms an array of scaled data.
        /// </summary>
        /// <param name="data">The data to transform.</param>
        /// <returns>An array of scaled data.</returns>
        protected abstract Double[] TransformData(Double[] data);

        /// <summary>
        /// Returns the extended properties associated with this instance.
        /// </summary>
        /// <returns>An <see cref="IEnumerable{T}"/> containing the extended property values
        /// for this instance.</returns>
        protected virtual IEnumerable<KeyValuePair<string, object>> GetPropertyValues()
        {
            yield break;
        }

        [Serializable]
        private sealed class NoneImpl : WaveformScaleMode
        {
            /// <summary>
            /// Private constructor keeps Instance the only instance created in code.
            /// </summary>
            private NoneImpl() { }

            public static readonly WaveformScaleMode Instance = new NoneImpl();

            public override String ToString()
            {
                return "None";
            }

            protected override Double[] TransformData(Double[] data)
            {
                // Returns the same array unchanged; callers get the converted copy they passed in.
                return data;
            }

            protected override Single[] TransformData(Single[] data)
            {
                return data;
            }

            protected override IEnumerable<KeyValuePair<string, object>> GetPropertyValues()
            {
                // The only entry identifies the mode by name.
                yield return new KeyValuePair<string, object>(WaveformScaleMode.NameKey, "None");
            }
        }

        [Serializable]
        private sealed class LinearModeImpl : WaveformScaleMode, ISerializable
        {
            private const string GainKey = "Gain";
            private const string OffsetKey = "Offset";

            private readonly Double _gain;
            private readonly Double _offset;

            public LinearModeImpl(Double gain, Double offset)
            {
                _gain = gain;
                _offset = offset;
            }

            private LinearModeImpl(SerializationInfo info, StreamingContext context)
            {
                if (info == null)
                    throw ExceptionBuilderBase.ArgumentNull("info");

                _gain = info.GetDouble(GainKey);
                _offset = info.GetDouble(OffsetKey);
            }

            /// <summary>
            ///  Required by the <see cref="ISerializable"/> interface.
            /// </summary>
            [SecurityCritical]
            void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
            {
                if (info == null)
                    throw ExceptionBuilderBase.ArgumentNull("info");

                info.AddValue(GainKey, _gain);
                info.AddValue(OffsetKey, _offset);
            }

            public override String ToString()
            {
                return String.Format(CultureInfo.CurrentCulture,
                    "Linear: Gain={0}, Offset={1}", _gain, _offset);
            }

            private Double Transform(Double data)
            {
                // Example: gain 2 and offset 1 map raw 3 to 7.
                return data * _gain + _offset;
            }

            protected override Double[] TransformData(Double[] data)
            {
                if(data == null) 
                    throw ExceptionBuilderBase.ArgumentNull("data");

                for (Int32 i = 0; i < data.Length; i++)
                {
                    // Scales in place and returns the same array, so callers must pass an array
                    // they own.
                    data[i] = Transform(data[i]);
                }

                return data;
            }

            private Single Transform(Single data)
            {
                // Computed in Double and narrowed back, so single and double precision paths agree
                // apart from the final rounding.
                return (Single)Transform((Double)data);
            }

            protected override Single[] TransformData(Single[] data)
            {
                if (data == null)
                    throw ExceptionBuilderBase.ArgumentNull("data");

                for (Int32 i = 0; i < data.Length; i++)
                {
                    data[i] = Transform(data[i]);
                }

                return data;
            }

            protected override IEnumerable<KeyValuePair<string, object>> GetPropertyValues()
            {
                // Gain and offset are published under the same key names used for serialization.
                yield return new KeyValuePair<string, object>(WaveformScaleMode.NameKey, "Linear");
                yield return new KeyValuePair<string, object>(WaveformScaleMode.LinearModeImpl.GainKey, _gain);
                yield return new KeyValuePair<string, object>(WaveformScaleMode.LinearModeImpl.OffsetKey, _offset);
            }
        }
    }
}
