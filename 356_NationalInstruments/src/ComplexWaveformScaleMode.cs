using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security;
using NationalInstruments.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments
{
    /// <summary>Determines how complex waveform data is transformed when it is retrieved.</summary>
    [Serializable]
    public abstract class ComplexWaveformScaleMode
    {
        /// <summary>A mode wherein data is not transformed.</summary>
        [Serializable]
        private sealed class NoneImpl : ComplexWaveformScaleMode
        {
            /// <summary>The singleton instance of this class.</summary>
            public static readonly NoneImpl Instance = new NoneImpl();

            private NoneImpl()
            {
            }

            /// <summary>Gets a string that represents this object.</summary>
            /// <returns>A string representation of the object.</returns>
            public override string ToString()
            {
                return "None";
            }

            /// <summary>
            /// Returns the input unchanged and uncopied; callers get back the very array they
            /// passed in.
            /// </summary>
            protected override ComplexDouble[] TransformData(ComplexDouble[] data)
            {
                return data;
            }

            protected override ComplexSingle[] TransformData(ComplexSingle[] data)
            {
                return data;
            }

            protected override IEnumerable<KeyValuePair<string, object>> GetPropertyValues()
            {
                // The Name entry is what distinguishes this mode in the property dictionary,
                // matching the name the linear mode reports.
                yield return new KeyValuePair<string, object>(NameKey, "None");
            }
        }

        /// <summary>Class which implements linear mode scaling.</summary>
        [Serializable]
        private sealed class LinearModeImpl : ComplexWaveformScaleMode, ISerializable
        {
            private const string GainKey = "Gain";
            private const string OffsetKey = "Offset";

            private readonly double _gain;
            private readonly double _offset;

            /// <summary>Creates a new instance of the <see cref="LinearModeImpl"/> class.</summary>
            /// <param name="gain">The gain value to apply to incoming data.</param>
            /// <param name="offset">The offset value to apply to incoming data.</param>
            public LinearModeImpl(double gain, double offset)
            {
                _gain = gain;
                _offset = offset;
            }

            /// <summary>
            /// Deserialization constructor called by the formatter; it reads back exactly the two
            /// keys written in GetObjectData, so the key names must stay in step.
            /// </summary>
            private LinearModeImpl(SerializationInfo info, StreamingContext context)
            {
                if (info == null)
                {
                    throw ExceptionBuilderBase.ArgumentNull("info");
                }

                _gain = info.GetDouble(GainKey);
                _offset = info.GetDouble(OffsetKey);
            }

            /// <summary>
            /// Writes only gain and offset; the lazily built property dictionary is rebuilt from
            /// these on first access after deserialization.
            /// </summary>
            [SecurityCritical]
            void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
            {
                if (info == null)
                {
                    throw ExceptionBuilderBase.ArgumentNull("info");
                }

                info.AddValue(GainKey, _gain);
                info.AddValue(OffsetKey, _offset);
            }

            public override string ToString()
            {
                // Formats with the current culture, so the decimal separator in this text follows
                // the thread's culture; do not parse it back in code.
                return "Linear: Gain={0}, Offset={1}".FormatWithCurrentCulture(_gain, _offset);
            }

            private double Transform(double data)
            {
                return (data * _gain) + _offset;
            }

            protected override ComplexDouble[] TransformData(ComplexDouble[] data)
            {
                if (data == null)
                {
                    throw ExceptionBuilderBase.ArgumentNull("data");
                }

                // Scales the array in place and returns the same instance, so callers must not
                // pass an array whose original values they still need.
                for (int i = 0; i < data.Length; i++)
                {
                    // Real and imaginary parts are scaled independently with the same gain and
                    // offset, so the offset is added to both parts, not just to the magnitude.
                    // Example: gain 2, offset 1 maps (3, -4) to (7, -7).
                    data[i].Real = Transform(data[i].Real);
                    data[i].Imaginary = Transform(data[i].Imaginary);
                }

                return data;
            }

            private float Transform(float data)
            {
                // Computes in double and narrows once at the end, so a result above float range
                // becomes infinity rather than throwing.
                return (float)Transform((double)data);
            }

            /// <summary>
            /// Overrides the base conversion so single-precision data is scaled in place without
            /// the round trip to a double array.
            /// </summary>
            protected override ComplexSingle[] TransformData(ComplexSingle[] data)
            {
                if (data == null)
                {
                    throw ExceptionBuilderBase.ArgumentNull("data");
                }

                for (int i = 0; i < data.Length; i++)
                {
                    data[i].Real = Transform(data[i].Real);
                    data[i].Imaginary = Transform(data[i].Imaginary);
                }

                return data;
            }

            protected override IEnumerable<KeyValuePair<string, object>> GetPropertyValues()
            {
                // The Name entry comes first, then Gain and Offset under the same keys used for
                // serialization.
                yield return new KeyValuePair<string, object>(NameKey, "Linear");
                yield return new KeyValuePair<string, object>(GainKey, _gain);
                yield return new KeyValuePair<string, object>(OffsetKey, _offset);
            }
        }

        private ExtendedPropertyDictionary _properties;

        /// <summary>
        /// Initializes a new instance of the <see cref="ComplexWaveformScaleMode"/> class.
        /// </summary>
        protected ComplexWaveformScaleMode()
        {
        }

        /// <summary>
        /// Gets the properties that define this scaling mode.
        /// </summary>
        public ExtendedPropertyDictionary Properties
        {
            get
            {
                // Built on first access and cached, which is sound only because every shown mode
                // is immutable. Two threads reaching this at once may each build a dictionary, and
                // the last assignment wins.
                if (_properties == null)
                {
                    // Create dictionary with properties for this scaling mode
                    ExtendedPropertyDictionary properties = new ExtendedPropertyDictionary();
                    foreach (KeyValuePair<string, object> pair in GetPropertyValues())
                    {
                        // Add is used rather than an indexer, so GetPropertyValues must not yield
                        // the same key twice.
                        properties.Add(pair.Key, pair.Value);
                    }

                    _properties = properties;
                }

                return _properties;
            }
        }

        private const string NameKey = "Name";

        /// <summary>
        /// Transforms complex data.
        /// </summary>
        /// <param name="data">Data values to transform, may be modified or replaced</param>
        /// <returns>Modified array which may or may not be same instance as <paramref name="data"/>.</returns>
        protected abstract ComplexDouble[] TransformData(ComplexDouble[] data);

        /// <summary>
        /// No scaling is performed; values are reported exactly as they are in the data.
        /// </summary>
        public static ComplexWaveformScaleMode None
        {
            get
            {
                return NoneImpl.Instance;
            }
        }

        /// <summary>
        /// Scales values by a linear transformation: Y = mX + b.
        /// </summary>
        /// <param name="gain">Gain (slope) for linear scaling.</param>
        /// <param name="offset">Offset for linear scaling.</param>
        /// <returns>A new instance of <see cref="ComplexWaveformScaleMode"/> that has a linear
        /// transformation applied.</returns>
        public static ComplexWaveformScaleMode CreateLinearMode(double gain, double offset)
        {
            // Each call returns a new instance; unlike None, linear modes are not shared.
            return new LinearModeImpl(gain, offset);
        }

        /// <summary>
        /// Retrieves all the data in this container, scaled to a human-readable range.
        /// </summary>
        /// <typeparam name="TData">Type of data that the waveform contains.</typeparam>
        /// <param name="waveform">Waveform containing raw data which specifies the scaling algorithms to use.</param>
        /// <exception cref="ArgumentNullException">
        /// Thrown if <paramref name="waveform"/> is <c>null</c>.
        /// </exception>
        /// <returns>An array of scaled data.</returns>
        public ComplexDouble[] GetScaledData<TData>(ComplexWaveform<TData> waveform)
        {
            if (waveform == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("waveform");
            }

            // Covers the whole waveform by starting at sample 0 and taking SampleCount samples.
            return GetScaledData(waveform, 0, waveform.SampleCount);
        }

        /// <summary>
        /// Retrieves a portion of the data in the waveform, scaled to a human-readable range.
        /// </summary>
        /// <typeparam name="TData">Type of data that the waveform contains.</typeparam>
        /// <param name="waveform">Waveform containing raw data which specifies the scaling algorithms to use.</param>
        /// <param name="sampleIndex">The zero-based, absolute sample index at which to start.</param>
        /// <param name="count">Number of samples to retrieve.</param>
        /// <exception cref="ArgumentNullException">
        /// Thrown if <paramref name="waveform"/> is <c>null</c>.
        /// </exception>
        /// <returns>Array of converted values.</returns>
        public ComplexDouble[] GetScaledData<TData>(ComplexWaveform<TData> waveform, int sampleIndex, int count)
        {
            if (waveform == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("waveform");
            }

            TData[] buf = waveform.GetRawData(sampleIndex, count);
            // Raw samples are converted to double before scaling, so a mode always sees
            // ComplexDouble values whatever TData is.
            ComplexDouble[] scaledData = DataConverter.Convert<ComplexDouble[]>(buf);
            // The array from the converter is handed to TransformData, which may overwrite it in
            // place.
            return TransformData(scaledData);
        }

        /// <summary>
        /// Retrieves a portion of the data in the waveform, scaled to a human-readable range.
        /// </summary>
        /// <typeparam name="TData">Type of data that the waveform contains.</typeparam>
        /// <param name="waveform">The waveform to get.</param>
        /// <param name="sampleIndex">The zero-based, absolute sample index at which to start.</param>
        /// <param name="count">Number of samples to retrieve.</param>
        /// <param name="buffer">The buffer in which to write the data.</param>
        /// <param name="arrayIndex">The zero-based starting index of the data to be written.</param>
        public void GetScaledData<TData>(ComplexWaveform<TData> waveform, int sampleIndex, int count, ComplexDouble[] buffer, int arrayIndex)
        {
            // Arguments are checked before any data is read, so an out-of-range request leaves the
            // buffer untouched.
            WaveformUtility.VerifyGetScaledDataArguments(waveform, sampleIndex, count, buffer, arrayIndex);

            ComplexDouble[] scaledBuffer = GetScaledData(waveform, sampleIndex, count);
            // Copies exactly count elements starting at arrayIndex; the rest of the buffer is left
            // as it was.
            Array.Copy(scaledBuffer, 0, buffer, arrayIndex, count);
        }

        /// <summary>
        /// Retrieves a portion of the data in the waveform, scaled to a human-readable range.
        /// </summary>
        /// <typeparam name="TData">Type of data that the waveform contains.</typeparam>
        /// <param name="waveform">The waveform to get.</param>
        /// <param name="sampleIndex">The zero-based, absolute sample index at which to start.</param>
        /// <param name="count">Number of samples to retrieve.</param>
        /// <param name="buffer">The buffer in which to write the data.</param>
        /// <param name="arrayIndex">The zero-based starting index of the data to be written.</param>
        public void GetScaledData<TData>(ComplexWaveform<TData> waveform, int sampleIndex, int count, ComplexSingle[] buffer, int arrayIndex)
        {
            WaveformUtility.VerifyGetScaledDataArguments(waveform, sampleIndex, count, buffer, arrayIndex);

            TData[] buf = waveform.GetRawData(sampleIndex, count);
            // Converts straight to single precision so that a mode overriding the ComplexSingle
            // overload can scale without widening.
            ComplexSingle[] convertedData = DataConverter.Convert<ComplexSingle[]>(buf);
            ComplexSingle[] scaledData = TransformData(convertedData);
            Array.Copy(scaledData, 0, buffer, arrayIndex, count);
        }

        /// <summary>
        /// Transforms single-precision complex data.
        /// </summary>
        /// <param name="data">Data values to transform, may be modified or replaced.</param>
        /// <returns>Modified array which may or may not be same instance as <paramref name="data"/>.</returns>
        protected virtual ComplexSingle[] TransformData(ComplexSingle[] data)
        {
            // The default path widens to double, scales, and narrows again, so a mode only has to
            // implement the double overload. It allocates two extra arrays per call.
            ComplexDouble[] inputData = DataConverter.Convert<ComplexDouble[]>(data);
            ComplexDouble[] outputData = TransformData(inputData);
            return DataConverter.Convert<ComplexSingle[]>(outputData);
        }

        /// <summary>
        /// Override this method to provide property information describing this mode.
        /// </summary>
        /// <returns>Property values of this scaling mode instance.</returns>
        protected virtual IEnumerable<KeyValuePair<string, object>> GetPropertyValues()
        {
            // Probably won't be reached, but there could be a valid scaling mode
            // out there that just doesn't have any properties associated with it.
            yield break;
        }
    }
}
