// Written new: declared nowhere in the tree; AnalogWaveformAdapter derives from it and WaveformViewer creates it.
using System;
using System.ComponentModel;
using System.Windows;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Stands between a waveform viewer's grid and its waveform: the grid edits the start time, the
    /// sample interval and the samples through the adapter, which writes each edit into a copy of
    /// the waveform and sets the copy on <see cref="WaveformProperty"/> (bound two-way to the
    /// control's waveform), so the control's waveform is never changed in place.
    /// </summary>
    internal abstract class WaveformAdapter : DependencyObject, INotifyPropertyChanged
    {
        /// <summary>Identifies the <see cref="WaveformData"/> dependency property.</summary>
        public static readonly DependencyProperty WaveformProperty = DependencyProperty.Register(
            "Waveform",
            typeof(object),
            typeof(WaveformAdapter),
            new PropertyMetadata(null, WaveformChanged));

        /// <summary>Occurs when a property the grid binds to changes.</summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets the source of the change being made; set while the adapter writes its waveform.
        /// </summary>
        protected ScopedVariable<PropertyChangeSource> WaveformDataChangedSource { get; private set; }

        /// <summary>Gets or sets the waveform.</summary>
        protected object WaveformData
        {
            get { return GetValue(WaveformProperty); }
            set { SetValue(WaveformProperty, value); }
        }

        /// <summary>
        /// Gets or sets the time of the first sample; setting it gives the waveform a copy of its timing
        /// with the new start time.
        /// </summary>
        public PrecisionDateTime TNaught
        {
            get
            {
                PrecisionWaveformTiming timing = GetWaveformTiming();
                return timing != null && timing.HasTimeStamp ? timing.TimeStamp : new PrecisionDateTime();
            }

            set
            {
                PrecisionWaveformTiming timing = GetWaveformTiming();
                SetTiming(value, timing != null && timing.SampleIntervalMode == WaveformSampleIntervalMode.Regular ? timing.SampleInterval : new PrecisionTimeSpan(), timing);
            }
        }

        /// <summary>
        /// Gets or sets the time between samples in seconds (0 when the waveform has no regular
        /// interval); setting it gives the waveform a copy of its timing with the new interval.
        /// </summary>
        public double TDelta
        {
            get
            {
                PrecisionWaveformTiming timing = GetWaveformTiming();
                return timing != null && timing.SampleIntervalMode == WaveformSampleIntervalMode.Regular ? timing.SampleInterval.TotalSeconds : 0.0;
            }

            set
            {
                PrecisionWaveformTiming timing = GetWaveformTiming();
                SetTiming(timing != null && timing.HasTimeStamp ? timing.TimeStamp : new PrecisionDateTime(), new PrecisionTimeSpan(value), timing);
            }
        }

        /// <summary>
        /// Creates the adapter for a waveform: an <see cref="AnalogWaveformAdapter{TData}"/> for an
        /// <see cref="AnalogWaveform{TData}"/>, a <see cref="DigitalWaveformAdapter"/> for a
        /// <see cref="DigitalWaveform"/>, else null.
        /// </summary>
        /// <param name="waveform">The waveform.</param>
        /// <param name="waveformDataChangedSource">The owner's record of the source of a change.</param>
        public static WaveformAdapter CreateAdapter(object waveform, ScopedVariable<PropertyChangeSource> waveformDataChangedSource)
        {
            Type type = waveform?.GetType();
            if (type == typeof(DigitalWaveform))
            {
                return new DigitalWaveformAdapter { WaveformDataChangedSource = waveformDataChangedSource };
            }

            if (type == null || !type.IsGenericType || type.GetGenericTypeDefinition() != typeof(AnalogWaveform<>))
            {
                return null;
            }

            var adapter = (WaveformAdapter)Activator.CreateInstance(typeof(AnalogWaveformAdapter<>).MakeGenericType(type.GetGenericArguments()));
            adapter.WaveformDataChangedSource = waveformDataChangedSource;
            return adapter;
        }

        /// <summary>Gets the waveform's timing, or null without a waveform.</summary>
        protected abstract PrecisionWaveformTiming GetWaveformTiming();

        /// <summary>Sets the timing of a waveform.</summary>
        protected abstract void SetWaveformTiming(object waveform, PrecisionWaveformTiming timing);

        /// <summary>Creates a copy of the waveform (an empty one without a waveform).</summary>
        protected abstract object CreateWaveformCopy();

        /// <summary>Gets the extended properties of a waveform.</summary>
        protected abstract ExtendedPropertyDictionary GetExtendedPropertyDictionary(object waveform);

        /// <summary>
        /// Copies extended properties from one dictionary to another.
        /// </summary>
        /// <param name="source">The properties to copy.</param>
        /// <param name="destination">The dictionary they are copied to.</param>
        /// <param name="overwrite">Whether a property the destination already holds is replaced.</param>
        protected static void CopyExtendedProperties(ExtendedPropertyDictionary source, ExtendedPropertyDictionary destination, bool overwrite)
        {
            foreach (var property in source)
            {
                if (!destination.Contains(property.Key))
                {
                    destination.Add(property.Key, property.Value);
                }
                else if (overwrite)
                {
                    destination[property.Key] = property.Value;
                }
            }
        }

        private void SetTiming(PrecisionDateTime startTime, PrecisionTimeSpan interval, PrecisionWaveformTiming oldTiming)
        {
            object copy = CreateWaveformCopy();
            PrecisionTimeSpan offset = oldTiming != null ? oldTiming.TimeOffset : new PrecisionTimeSpan();
            SetWaveformTiming(copy, PrecisionWaveformTiming.CreateWithRegularInterval(interval, startTime, offset));
            using (WaveformDataChangedSource?.SetValue(PropertyChangeSource.Code))
            {
                WaveformData = copy;
            }
        }

        private static void WaveformChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Every bound value is read from the waveform, so all of them change with it.
            var adapter = (WaveformAdapter)d;
            adapter.PropertyChanged?.Invoke(adapter, new PropertyChangedEventArgs(string.Empty));
        }
    }
}
