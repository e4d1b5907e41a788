/*
 * Lets native code write named waveform attributes into a held array of waveforms. The Delegate
 * property hands out a callback bound to OnCallback, which converts each value with
 * DaqTypeConversion.GetWfmAttrValue. The result is stored under the attribute name in the
 * ExtendedProperties of the waveform at the given channel index. Any exception is turned into a
 * return code instead of leaving the callback.
 */
using System;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DAQmx.Internal;

namespace NationalInstruments.DAQmx.Internal
{
    #region WaveformAttributeCallback
    internal class WaveformAttributeCallback<T> where T : IWaveform
    {
        private T[] m_data;

        public DAQmxSetWfmAttrCallbackPtr Delegate
        {
            // Each read creates a new delegate instance, so callers must hold on to the one they
            // pass out.
            get { return new DAQmxSetWfmAttrCallbackPtr(OnCallback); }
        }

        public IntPtr CallbackData
        {
            get { return IntPtr.Zero; }
        }

        /// <summary>
        /// A single waveform is wrapped in a one-element array, so only channel index 0 is valid.
        /// </summary>
        public WaveformAttributeCallback(T data)
            : this(new T[] { data })
        {
        }

        public WaveformAttributeCallback(T[] data)
        {
            m_data = data;
        }

        /// <summary>
        /// channelIndex indexes m_data directly, so an index past the array end throws and comes
        /// back as an error code. Success returns 0.
        /// </summary>
        private int OnCallback(uint channelIndex, string attributeName, WfmAttrType attributeType, byte[] value, uint valueSizeInBytes, IntPtr callbackData)
        {
            try
            {
                m_data[channelIndex].ExtendedProperties[attributeName] = DaqTypeConversion.GetWfmAttrValue(attributeType, value);
                return 0;
            }
            catch (Exception e)
            {
                return ReaderUtilities.GetHRForExceptionWithoutSideEffects(e);
            }
        }
    }
    #endregion
} // namespace NationalInstruments.DAQmx.Internal
