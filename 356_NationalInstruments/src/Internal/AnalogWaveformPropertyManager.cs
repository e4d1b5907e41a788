using System;

namespace NationalInstruments.Internal
{
    /// <summary>
    /// Holds what an analog or complex waveform knows besides its samples: timing, scaling and
    /// the extended properties, where the channel name and unit description are kept. The timing
    /// is kept in the form it was last set in and converted to the other form on demand.
    /// </summary>
    [Serializable]
    internal sealed class AnalogWaveformPropertyManager
    {
        private const string ChannelNameKey = "NI_ChannelName";
        private const string UnitDescriptionKey = "NI_UnitDescription";

        private ExtendedPropertyDictionary _extendedProperties = new ExtendedPropertyDictionary
        {
            { ChannelNameKey, string.Empty },
            { UnitDescriptionKey, string.Empty },
        };

        private WaveformTiming _timing = WaveformTiming.Empty;
        private PrecisionWaveformTiming _precisionTiming;
        private ComplexWaveformScaleMode _complexScaleMode = ComplexWaveformScaleMode.None;
        private WaveformScaleMode _scaleMode = WaveformScaleMode.None;

        public ExtendedPropertyDictionary ExtendedProperties => _extendedProperties;

        public string ChannelName
        {
            get { return WaveformUtility.GetExtendedStringProperty(_extendedProperties, ChannelNameKey); }
            set { WaveformUtility.SetExtendedStringProperty(_extendedProperties, ChannelNameKey, value, string.Empty); }
        }

        public string UnitDescription
        {
            get { return WaveformUtility.GetExtendedStringProperty(_extendedProperties, UnitDescriptionKey); }
            set { WaveformUtility.SetExtendedStringProperty(_extendedProperties, UnitDescriptionKey, value, string.Empty); }
        }

        /// <summary>Gets whether the timing was last set as a <see cref="PrecisionWaveformTiming"/>.</summary>
        public bool IsPrecisionTimingInitialized => _precisionTiming != null;

        public WaveformTiming Timing
        {
            get { return _timing ?? (_timing = _precisionTiming.ToWaveformTiming()); }
            set
            {
                _timing = value;
                _precisionTiming = null;
            }
        }

        public PrecisionWaveformTiming PrecisionTiming
        {
            get { return _precisionTiming ?? PrecisionWaveformTiming.FromWaveformTiming(_timing); }
            set
            {
                _precisionTiming = value;
                _timing = null;
            }
        }

        public ComplexWaveformScaleMode ComplexScaleMode
        {
            get { return _complexScaleMode; }
            set { _complexScaleMode = value; }
        }

        public WaveformScaleMode ScaleMode
        {
            get { return _scaleMode; }
            set { _scaleMode = value; }
        }

        /// <summary>Extends the irregular timing by the time stamps of an appended waveform's timing.</summary>
        public void AppendPrecisionTiming(PrecisionWaveformTiming timing)
        {
            PrecisionTiming = PrecisionTiming.AppendTiming(timing);
        }

        public AnalogWaveformPropertyManager Clone()
        {
            var clone = (AnalogWaveformPropertyManager)MemberwiseClone();
            clone._extendedProperties = _extendedProperties.Clone();
            return clone;
        }
    }
}
