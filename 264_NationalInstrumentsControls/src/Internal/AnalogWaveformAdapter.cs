namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Provides a helper class for setting the values of a specific type of <see cref="AnalogWaveform"/> on an 
    /// <see cref="AnalogWaveformAdapter{TData}"/>.
    /// </summary>
    internal class AnalogWaveformAdapter<TData> : WaveformAdapter
    {
        /// <summary>
        /// Gets or sets the internal waveform as an <see cref="AnalogWaveform{TData}"/>.
        /// </summary>
        protected AnalogWaveform<TData> Waveform
        {
            get
            {
                // Null when WaveformData is absent or holds a waveform of a different element
                // type.
                return WaveformData as AnalogWaveform<TData>;
            }

            set
            {
                WaveformData = value;
            }
        }
        
        /// <summary>
        /// Gets the waveform's timing.
        /// </summary>
        /// <returns>PrecisionWaveformTiming.</returns>
        protected override PrecisionWaveformTiming GetWaveformTiming()
        {
            if (WaveformData == null)
            {
               return null;
            }

            return Waveform.PrecisionTiming;
        }

        /// <summary>
        /// Sets the waveform's timing.
        /// </summary>
        /// <param name="waveform">The waveform represented in internal-DSC. <seealso cref="DataTypeUtil.Unwrap(object)"/></param>
        /// <param name="timing">The new precision timing data.</param>
        protected override void SetWaveformTiming(object waveform, PrecisionWaveformTiming timing)
        {
            waveform.AssertType<AnalogWaveform<TData>>().PrecisionTiming = timing;
        }
        
        /// <summary>
        /// Creates a new instance of the waveform.
        /// </summary>
        /// <returns>A waveform.</returns>
        protected override object CreateWaveformCopy()
        {
            // With no waveform, the copy is built from a shared zero-length array instead of a
            // null one.
            AnalogWaveform<TData> newWCopy = Waveform != null 
                                                ? AnalogWaveform<TData>.FromArray1D(WaveformArray) 
                                                : AnalogWaveform<TData>.FromArray1D(_emptyDataArray);

            if (Waveform != null)
            {
                // Extended properties are copied only when a source waveform exists; an empty copy
                // has none.
                CopyExtendedProperties(Waveform.ExtendedProperties, newWCopy.ExtendedProperties, true);
            }
            return newWCopy;
        }

        /// <summary>
        /// Gets trhe extended propert dictionary from the waveform.
        /// </summary>
        /// <param name="waveform">The waveform represented in internal-DSC. <seealso cref="DataTypeUtil.Unwrap(object)"/></param>
        /// <returns>The ExtendedPropertyDictionary.</returns>
        protected override ExtendedPropertyDictionary GetExtendedPropertyDictionary(object waveform)
        {
            return waveform.AssertType<AnalogWaveform<TData>>().ExtendedProperties;
        }

        /// <summary>
        /// Gets or sets the waveform as an array.
        /// </summary>
        public TData[] WaveformArray
        {
            get
            {
                return Waveform?.GetRawData();
            }
            set
            {
                AnalogWaveform<TData> tmp;
                // A null array becomes a waveform with zero samples, so Waveform is never set to
                // null from here.
                tmp = value != null
                          ? AnalogWaveform<TData>.FromArray1D(value)
                          : new AnalogWaveform<TData>(0);

                if (Waveform == null)
                {
                    // The first assignment gets regular timing built from default time span and
                    // date values.
                    tmp.PrecisionTiming = PrecisionWaveformTiming.CreateWithRegularInterval(new PrecisionTimeSpan(), new PrecisionDateTime(), new PrecisionTimeSpan());
                }
                else
                {
                    // Replacing the samples keeps the existing timing and extended properties, so
                    // only the data changes.
                    tmp.PrecisionTiming = Waveform.PrecisionTiming;
                    CopyExtendedProperties(Waveform.ExtendedProperties, tmp.ExtendedProperties, false);
                }
                // The change is tagged as coming from code for the duration of the assignment, so
                // listeners can tell it apart from a user edit.
                using (WaveformDataChangedSource.SetValue(PropertyChangeSource.Code))
                {
                    Waveform = tmp;
                }
            }
        }

        /// <summary>
        /// An empty data array.
        /// </summary>
        private static readonly TData[] _emptyDataArray = new TData[0];
    }
}
