using System;
using System.Collections.Generic;
using NationalInstruments;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataTypes;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Provides a <see cref="IValueObserver{SamplingProbeWaveform}"/> implementation.
    /// </summary>
    internal class SamplingProbeWaveformObserver : IValueObserver<SamplingProbeWaveform>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SamplingProbeWaveformObserver"/> class.
        /// </summary>
        /// <param name="value">The observed value.</param>
        /// <param name="decomposeOption">The <see cref="Trait"/> about how to decompose.</param>
        public SamplingProbeWaveformObserver(SamplingProbeWaveform value, Trait decomposeOption)
        {
            ObservedValue = value;
            DecomposeOption = decomposeOption;
        }

        /// <summary>
        /// Gets or sets the observed value.
        /// </summary>
        public SamplingProbeWaveform ObservedValue { get; set; }

        /// <summary>
        /// Gets the <see cref="Trait"/> about how to decompose.
        /// </summary>
        public Trait DecomposeOption
        {
            get;
            private set;
        }

        /// <summary>
        /// Raised when the observed value is changed.
        /// </summary>
        public event EventHandler<ObservedValueChangedEventArgs> ObservedValueChanged;

        /// <summary>
        /// Notifies all <see cref="ObservedValueChanged" /> subscribers.
        /// </summary>
        public void NotifyChanged()
        {
            // Copied to a local so a subscriber removed on another thread between the null check
            // and the call cannot cause a null invocation.
            var handler = ObservedValueChanged;
            if (handler != null && !ObservedValue.IsDisposed)
            {
                // Decomposes a fresh buffer list on every notification, and only while the
                // waveform is not disposed, so a late notify after disposal raises nothing instead
                // of reading a released value.
                handler(this, new ObservedValueChangedEventArgs((IList<IBuffer>)SamplingProbeWaveformDescriptor.DecomposeCore(ObservedValue, DecomposeOption)));
            }
        }
    }
}
