using System;

using Ivi.Driver;
using Ivi.Fgen;
using NationalInstruments;
using NationalInstruments.Restricted;
using NationalInstruments.ModularInstruments.DrateMex.Internal;

namespace NationalInstruments.ModularInstruments.DrateMex
{
    /// <summary>
    /// Represents the standard waveform configuration of the session.
    /// </summary>
    public sealed class FgenStandardWaveform : FgenSubObject, IIviFgenStandardWaveform
    {
        internal FgenStandardWaveform(DrateMex session)
            : base(session)
        {
        }

        /// <summary>
        /// Gets the number of elements of cached waveform data allocated to store waveforms generated
        /// from standard waveform mode functions.
        /// </summary>
        public int BufferSize
        {
            get
            {
                // String.Empty as the channel name makes this a session-wide attribute rather than
                // a per-channel one.
                using (Session.Utility.Lock())
                {
                    // String.Empty selects the session-wide attribute rather than one tied to a
                    // single channel.
                    return Session.Impl.GetAttributeInt32(String.Empty, FgenPropertyId.FuncBufferSize);
                }
            }
        }

        /// <summary>
        /// Gets or sets the maximum number of elements of cached waveform data allocated to store waveforms
        /// generated from standard waveform mode functions.
        /// </summary>
        public int MaximumBufferSize
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Impl.GetAttributeInt32(String.Empty, FgenPropertyId.FuncMaxBufferSize);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Impl.SetAttributeInt32(String.Empty, FgenPropertyId.FuncMaxBufferSize, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the output terminal for the exported Standard Waveform Sync signal.
        /// The sync signal outputs a rising edge at the start of every standard waveform cycle.
        /// </summary>
        public string SyncOutOutputTerminal
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Impl.GetAttributeString(String.Empty, FgenPropertyId.SyncOutOutputTerminal);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Impl.SetAttributeString(String.Empty, FgenPropertyId.SyncOutOutputTerminal, value);
                }
            }
        }

        /// <summary>
        /// Frees waveform resources from the end of the user data cache and clears the waveform data.
        /// </summary>
        public void ClearUserStandardWaveform(string channelName)
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.ClearUserStandardWaveform(channelName);
            }
        }

        /// <summary>
        /// Configures common standard waveform attributes.
        /// </summary>
        public void Configure(string channelName, StandardWaveform waveformFunction, double amplitude, double dcOffset, double frequency, double startPhase)
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.ConfigureStandardWaveform(channelName, waveformFunction, amplitude, dcOffset, frequency, startPhase);
            }
        }

        /// <summary>
        /// Defines a user standard waveform from the given data.
        /// </summary>
        public void DefineUserStandardWaveform(string channelName, double[] data)
        {
            // Null data is rejected before the lock is taken, so the driver is never called with a
            // null array.
            if (data == null)
                throw ExceptionBuilderBase.ArgumentNull("data");
            using (Session.Utility.Lock())
            {
                Session.Impl.DefineUserStandardWaveform(channelName, data);
            }
        }

        /// <summary>
        /// Gets the peak-to-peak voltage of the waveform that the function generator produces.
        /// </summary>
        public double GetAmplitude(string channelName)
        {
            using (Session.Utility.Lock())
            {
                // The channel name is passed through unchanged, so these standard-waveform values
                // are per channel, unlike the session-wide properties above.
                return Session.Impl.GetAttributeDouble(channelName, FgenPropertyId.FuncAmplitude);
            }
        }

        /// <summary>
        /// Gets the DC voltage level on which the function generator superimposes the selected waveform.
        /// </summary>
        public double GetDCOffset(string channelName)
        {
            using (Session.Utility.Lock())
            {
                return Session.Impl.GetAttributeDouble(channelName, FgenPropertyId.FuncDcOffset);
            }
        }

        /// <summary>
        /// Gets the percentage of the duty cycle during which a square waveform is high.
        /// </summary>
        public double GetDutyCycleHigh(string channelName)
        {
            using (Session.Utility.Lock())
            {
                return Session.Impl.GetAttributeDouble(channelName, FgenPropertyId.FuncDutyCycleHigh);
            }
        }

        /// <summary>
        /// Gets the frequency in Hz of the waveform that the function generator produces.
        /// </summary>
        public double GetFrequency(string channelName)
        {
            using (Session.Utility.Lock())
            {
                return Session.Impl.GetAttributeDouble(channelName, FgenPropertyId.FuncFrequency);
            }
        }

        /// <summary>
        /// Gets the horizontal offset of the standard waveform expressed in degrees.
        /// </summary>
        public double GetStartPhase(string channelName)
        {
            using (Session.Utility.Lock())
            {
                return Session.Impl.GetAttributeDouble(channelName, FgenPropertyId.FuncStartPhase);
            }
        }

        /// <summary>
        /// Gets the shape of the waveform that the function generator produces.
        /// This attribute is used only in standard waveform mode.
        /// Units: one of the following:
        /// Sine, Square, Triangle, Ramp Up, Ramp Down, DC
        /// </summary>
        public StandardWaveform GetWaveformFunction(string channelName)
        {
            using (Session.Utility.Lock())
            {
                // The driver returns a raw Int32, which is cast straight to the enumeration
                // without any range check. A value that no StandardWaveform member defines will
                // pass through unchanged.
                return (StandardWaveform)Session.Impl.GetAttributeInt32(channelName, FgenPropertyId.FuncWaveform);
            }
        }

        /// <summary>
        /// Sets the peak-to-peak voltage of the waveform that the function generator produces.
        /// </summary>
        public void SetAmplitude(string channelName, double amplitude)
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.SetAttributeDouble(channelName, FgenPropertyId.FuncAmplitude, amplitude);
            }
        }

        /// <summary>
        /// Sets the DC voltage level on which the function generator superimposes the selected waveform.
        /// </summary>
        public void SetDCOffset(string channelName, double dcOffset)
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.SetAttributeDouble(channelName, FgenPropertyId.FuncDcOffset, dcOffset);
            }
        }

        /// <summary>
        /// Sets the percentage of the duty cycle during which a square waveform is high.
        /// </summary>
        public void SetDutyCycleHigh(string channelName, double dutyCycleHigh)
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.SetAttributeDouble(channelName, FgenPropertyId.FuncDutyCycleHigh, dutyCycleHigh);
            }
        }

        /// <summary>
        /// Sets the frequency in Hz of the waveform that the function generator produces.
        /// </summary>
        public void SetFrequency(string channelName, double frequency)
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.SetAttributeDouble(channelName, FgenPropertyId.FuncFrequency, frequency);
            }
        }

        /// <summary>
        /// Sets the horizontal offset of the standard waveform expressed in degrees.
        /// </summary>
        public void SetStartPhase(string channelName, double startPhase)
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.SetAttributeDouble(channelName, FgenPropertyId.FuncStartPhase, startPhase);
            }
        }

        /// <summary>
        /// Sets the shape of the waveform that the function generator produces.
        /// This attribute is used only in standard waveform mode.
        /// Units: one of the following:
        /// Sine, Square, Triangle, Ramp Up, Ramp Down, DC
        /// </summary>
        public void SetWaveformFunction(string channelName, StandardWaveform waveformFunction)
        {
            using (Session.Utility.Lock())
            {
                // The enumeration is written as its underlying Int32. GetWaveformFunction relies
                // on this same numeric mapping when it reads the value back.
                Session.Impl.SetAttributeInt32(channelName, FgenPropertyId.FuncWaveform, (Int32)waveformFunction);
            }
        }

        #region IIviFgenStandardWaveform Members

        void IIviFgenStandardWaveform.Configure(string channelName, Ivi.Fgen.StandardWaveform waveformFunction, double amplitude, double dcOffset, double frequency, double startPhase)
        {
            // The IVI enumeration is mapped to the NI enumeration first. The value is then passed
            // to the public Configure method, so the same session lock path is used.
            var converted = TypeConverter.ToDrateMexStandardWaveform(waveformFunction);
            Configure(channelName, converted, amplitude, dcOffset, frequency, startPhase);
        }

        /// <summary>
        /// This goes through the NI getter and then maps the result back to the IVI enumeration.
        /// The lock is therefore taken only once, inside GetWaveformFunction.
        /// </summary>
        Ivi.Fgen.StandardWaveform IIviFgenStandardWaveform.GetWaveformFunction(string channelName)
        {
            return TypeConverter.ToIviFgenStandardWaveform(GetWaveformFunction(channelName));
        }

        void IIviFgenStandardWaveform.SetWaveformFunction(string channelName, Ivi.Fgen.StandardWaveform waveformFunction)
        {
            // The IVI value is converted before the lock is taken. SetWaveformFunction then
            // acquires the lock itself.
            var converted = TypeConverter.ToDrateMexStandardWaveform(waveformFunction);
            SetWaveformFunction(channelName, converted);
        }
        #endregion
    }

    /// <summary>
    /// Represents the sample clock timebase settings of the session.
    /// </summary>
    public sealed class FgenSampleClockTimebase : FgenSubObject
    {
        internal FgenSampleClockTimebase(DrateMex session)
            : base(session)
        {
        }

        /// <summary>
        /// Gets or sets the timebase divisor to use to create an exported sample clock.
        /// By default, NI-FGEN configures this attribute after you configure the Sample Clock
        /// Timebase Source attribute. The export is invalid when the DRATEMEX_ATTR_SAMPLE_CLOCK_TIMEBASE_SOURCE
        /// attribute value is Clk OnBoard. By default, you should export the
        /// sample clock timebase with a divisor of 1.
        /// </summary>
        public int ExportedDivisor
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Impl.GetAttributeInt32(String.Empty, FgenPropertyId.ExportedSampleClockTimebaseDivisor);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Impl.SetAttributeInt32(String.Empty, FgenPropertyId.ExportedSampleClockTimebaseDivisor, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the device terminal to which to export the sample clock timebase.
        /// </summary>
        public string OutputTerminal
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Impl.GetAttributeString(String.Empty, FgenPropertyId.ExportedSampleClockTimebaseOutputTerminal);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Impl.SetAttributeString(String.Empty, FgenPropertyId.ExportedSampleClockTimebaseOutputTerminal, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the rate in Hz of the timebase.
        /// </summary>
        public double Rate
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Impl.GetAttributeDouble(String.Empty, FgenPropertyId.SampleClockTimebaseRate);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Impl.SetAttributeDouble(String.Empty, FgenPropertyId.SampleClockTimebaseRate, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the source of the timebase.
        /// </summary>
        public string Source
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Impl.GetAttributeString(String.Empty, FgenPropertyId.SampleClockTimebaseSource);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Impl.SetAttributeString(String.Empty, FgenPropertyId.SampleClockTimebaseSource, value);
                }
            }
        }
    }

    public sealed class FgenStartedEvent : FgenSubObject
    {
        internal FgenStartedEvent(DrateMex session)
            : base(session)
        {
        }

        /// <summary>
        /// Gets or sets the level at which the exported Started event signal is active.
        /// For a high polarity this corresponds to a high level pulse,
        /// and for low polarity this corresponds to a low level pulse.
        /// </summary>
        public LogicLevel ActiveLevel
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The raw Int32 is cast to LogicLevel without any range check, and the setter
                    // writes the enumeration back as Int32.
                    return (LogicLevel)Session.Impl.GetAttributeInt32(String.Empty, FgenPropertyId.StartedEventLevelActiveLevel);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Impl.SetAttributeInt32(String.Empty, FgenPropertyId.StartedEventLevelActiveLevel, (Int32)value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the delay for the exported Started event.
        /// The delay is from when the pattern execution actually starts to where the Started event is exported.
        /// </summary>
        public double Delay
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Impl.GetAttributeDouble(String.Empty, FgenPropertyId.StartedEventDelay);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Impl.SetAttributeDouble(String.Empty, FgenPropertyId.StartedEventDelay, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the units for Started Event Delay.
        /// </summary>
        public DelayUnits DelayUnits
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return (DelayUnits)Session.Impl.GetAttributeInt32(String.Empty, FgenPropertyId.StartedEventDelayUnits);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Impl.SetAttributeInt32(String.Empty, FgenPropertyId.StartedEventDelayUnits, (Int32)value);
                }
            }
        }

        /// <summary>
        /// Gets a value indicating just the status flag of a latched value from the exported Started event signal.
        /// It gets cleared once the attribute value is read.
        /// The latched value is also referred to as a sticky bit persistence mode status.
        /// </summary>
        public bool IsLatched
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The driver clears the latched flag when it is read, so each read uses it up.
                    // Two reads in a row can return different values.
                    return Session.Impl.GetAttributeBoolean(String.Empty, FgenPropertyId.StartedEventLatchedStatus);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating the output behavior for the exported Started event.
        /// </summary>
        public OutputBehavior OutputBehavior
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return (OutputBehavior)Session.Impl.GetAttributeInt32(String.Empty, FgenPropertyId.StartedEventOutputBehavior);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Impl.SetAttributeInt32(String.Empty, FgenPropertyId.StartedEventOutputBehavior, (Int32)value);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating the output terminal for the exported Started event.
        /// </summary>
        public string OutputTerminal
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Impl.GetAttributeString(String.Empty, FgenPropertyId.StartedEventOutputTerminal);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Impl.SetAttributeString(String.Empty, FgenPropertyId.StartedEventOutputTerminal, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the polarity of the exported Started event, whether pulse or level behavior is exported.
        /// </summary>
        public LogicLevel PulsePolarity
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return (LogicLevel)Session.Impl.GetAttributeInt32(String.Empty, FgenPropertyId.StartedEventPulsePolarity);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Impl.SetAttributeInt32(String.Empty, FgenPropertyId.StartedEventPulsePolarity, (Int32)value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the width of the exported Started event pulse.
        /// </summary>
        public double PulseWidth
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Impl.GetAttributeDouble(String.Empty, FgenPropertyId.StartedEventPulseWidth);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Impl.SetAttributeDouble(String.Empty, FgenPropertyId.StartedEventPulseWidth, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the units for the exported Started event pulse width.
        /// </summary>
        public PulseWidthUnits PulseWidthUnits
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return (PulseWidthUnits)Session.Impl.GetAttributeInt32(String.Empty, FgenPropertyId.StartedEventPulseWidthUnits);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Impl.SetAttributeInt32(String.Empty, FgenPropertyId.StartedEventPulseWidthUnits, (Int32)value);
                }
            }
        }
    }

    /// <summary>
    /// Represents the streaming settings of the session.
    /// </summary>
    public sealed class FgenStreaming : FgenSubObject
    {
        internal FgenStreaming(DrateMex session)
            : base(session)
        {
        }

        /// <summary>
        /// Gets or sets the write timeout for blocking streaming writes.
        /// </summary>
        public TimeSpan WriteTimeout
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The driver stores the timeout as a double in seconds. A stored 2.5, for
                    // example, comes back as a TimeSpan of 2 seconds 500 milliseconds.
                    return TimeSpan.FromSeconds(Session.Impl.GetAttributeDouble(String.Empty, FgenPropertyId.StreamingWriteTimeout));
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // TotalSeconds keeps the fractional part, so a value of 1500 milliseconds is
                    // passed to the driver as 1.5.
                    Session.Impl.SetAttributeDouble(String.Empty, FgenPropertyId.StreamingWriteTimeout, value.TotalSeconds);
                }
            }
        }

        /// <summary>
        /// Gets or sets the space available, in samples, in the streaming waveform.
        /// </summary>
        public int SpaceAvailableInWaveform
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Impl.GetAttributeInt32(String.Empty, FgenPropertyId.StreamingSpaceAvailableInWaveform);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Impl.SetAttributeInt32(String.Empty, FgenPropertyId.StreamingSpaceAvailableInWaveform, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the waveform handle to assign the waveform being streamed.
        /// The allowed value transitions are dependent on the stage during which the attribute value is accessed. 
        /// </summary>
        public int WaveformHandle
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Impl.GetAttributeInt32(String.Empty, FgenPropertyId.StreamingWaveformHandle);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Impl.SetAttributeInt32(String.Empty, FgenPropertyId.StreamingWaveformHandle, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the waveform name to assign the waveform being streamed.
        /// The allowed value transitions are dependent on the stage during which the attribute value is accessed. 
        /// </summary>
        public string WaveformName
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Impl.GetAttributeString(String.Empty, FgenPropertyId.StreamingWaveformName);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Impl.SetAttributeString(String.Empty, FgenPropertyId.StreamingWaveformName, value);
                }
            }
        }
    }

    /// <summary>
    /// Base class for objects that belong to a session.
    /// </summary>
    public abstract class FgenSubObject
    {
        /// <summary>
        /// The session reference is set once by the constructor and never replaced. A sub-object
        /// therefore stays bound to the session that created it for its whole lifetime.
        /// </summary>
        DrateMex _session;

        /// <summary>
        /// No null check is made here. A null session would only fail later, on the first access
        /// through Session.
        /// </summary>
        internal FgenSubObject(DrateMex session)
        {
            _session = session;
        }

        internal DrateMex Session
        {
            get
            {
                // Every sub-object reaches the driver through this getter, so once the session is
                // disposed any property or method on any sub-object throws instead of touching a
                // closed driver handle. The check runs on each access, not once at construction.
                _session.ThrowIfDisposed();
                return _session;
            }
        }
    }

    /// <summary>
    /// Represents the arbitrary waveform settings and operations of the session.
    /// </summary>
    public sealed class FgenArbitraryWaveform : FgenSubObject, IIviFgenArbitraryWaveform
    {
        internal FgenArbitraryWaveform(DrateMex session)
            : base(session)
        {
        }

        /// <summary>
        /// Gets or sets the offset in samples relative to the start of the arbitrary waveform to place the arbitrary waveform sequence marker.
        /// </summary>
        public int MarkerPosition
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Impl.GetAttributeInt32(String.Empty, FgenPropertyId.ArbMarkerPosition);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Impl.SetAttributeInt32(String.Empty, FgenPropertyId.ArbMarkerPosition, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the number of times to repeat generation of the waveform once the initiate method is called.
        /// </summary>
        public int RepeatCount
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Impl.GetAttributeInt32(String.Empty, FgenPropertyId.ArbRepeatCount);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Impl.SetAttributeInt32(String.Empty, FgenPropertyId.ArbRepeatCount, value);
                }
            }
        }

        /// <summary>
        /// Gets the maximum number of waveforms that can be allocated per session.
        /// The value of this attribute is equal to the number of waveforms that can be allocated onboard the device.
        /// </summary>
        public int NumberWaveformsMax
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Impl.GetAttributeInt32(String.Empty, FgenPropertyId.MaxNumWaveforms);
                }
            }
        }

        /// <summary>
        /// Gets the number that a waveform's sample count must be a multiple of.
        /// </summary>
        public int Quantum
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Impl.GetAttributeInt32(String.Empty, FgenPropertyId.WaveformQuantum);
                }
            }
        }

        /// <summary>
        /// Gets the maximum waveform size, in samples. 
        /// This value is the maximum size of a waveform you can create using the onboard memory without interleaving.
        /// </summary>
        public long SizeMax
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The attribute is read as a 32-bit value and widened to long, so SizeMax can
                    // never exceed Int32.MaxValue even though the property type allows it.
                    return Session.Impl.GetAttributeInt32(String.Empty, FgenPropertyId.MaxWaveformSize);
                }
            }
        }

        /// <summary>
        /// Gets the minimum waveform size, in samples.
        /// </summary>
        public long SizeMin
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The value is widened from Int32 in the same way as SizeMax, so it always
                    // fits in 32 bits.
                    return Session.Impl.GetAttributeInt32(String.Empty, FgenPropertyId.MinWaveformSize);
                }
            }
        }

        /// <summary>
        /// Allocates onboard memory for an arbitrary waveform of the given number of samples and returns its handle.
        /// You can use the returned waveform handle as the value of the Arb Waveform Handle attribute.
        /// </summary>
        public int Allocate(string channelName, int numberOfSamples)
        {
            // The lock covers the whole driver call, so the handle returned cannot overlap an
            // allocation made at the same moment by another thread through the same session.
            using (Session.Utility.Lock())
            {
                return Session.Impl.AllocateArbitraryWaveform(channelName, numberOfSamples);
            }
        }

        /// <summary>
        /// Removes the selected waveform from the onboard memory of the function generator.
        /// </summary>
        public void Clear(int handle)
        {
            using (Session.Utility.Lock())
            {
                // Nothing here stops a handle that is still selected through SetHandle from being
                // cleared.
                Session.Impl.ClearArbitraryWaveform(handle);
            }
        }

        /// <summary>
        /// Specifies values NI-FGEN uses when scaling integers to voltages when generating the
        /// waveform specified in the Arb Waveform Handle property.
        /// </summary>
        public void Configure(string channelName, int handle, double gain, double offset)
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.ConfigureArbitraryWaveform(channelName, handle, gain, offset);
            }
        }

        /// <summary>
        /// Creates an onboard waveform from an array of 16-bit integer data.
        /// You can use the returned waveform handle as the value of
        /// the Waveform Handle attribute located on the Channel node. This allows you to select that
        /// waveform for generation.
        /// </summary>
        public int CreateChannelWaveform(string channelName, short[] waveform)
        {
            // Null is rejected before the lock is taken. An empty array is not rejected here and
            // is passed on to the driver as it is.
            if (waveform == null)
                throw ExceptionBuilderBase.ArgumentNull("waveform");
            using (Session.Utility.Lock())
            {
                return Session.Impl.CreateChannelWaveform(channelName, waveform);
            }
        }
        /// <summary>
        /// Creates an onboard waveform from an array of complex double data.
        /// You can use the returned waveform handle as the value of the onboard waveform handle attribute, allowing
        /// you to select that waveform for generation.
        /// </summary>
        public int CreateChannelWaveform(string channelName, ComplexDouble[] waveform)
        {
            if (waveform == null)
                throw ExceptionBuilderBase.ArgumentNull("waveform");
            using (Session.Utility.Lock())
            {
                return Session.Impl.CreateChannelWaveform(channelName, waveform);
            }
        }

        /// <summary>
        /// Gets an array of floating point data and creates an onboard waveform. You can use the
        /// returned waveform handle as the value of the Arb Waveform Handle attribute. This allows you to
        /// select that waveform for generation.
        /// </summary>
        public int CreateChannelWaveform(string channelName, double[] waveform)
        {
            if (waveform == null)
                throw ExceptionBuilderBase.ArgumentNull("waveform");
            using (Session.Utility.Lock())
            {
                return Session.Impl.CreateChannelWaveform(channelName, waveform);
            }
        }

        /// <summary>
        /// Gets the analog waveform containing floating point voltage data and creates an onboard waveform.
        /// You can use the returned waveform handle as the value of the Waveform Handle attribute.
        /// This allows you to select that waveform for generation.
        /// </summary>
        public int CreateChannelWaveform<T>(string channelName, AnalogWaveform<T> waveform)
        {
            if (waveform == null)
                throw ExceptionBuilderBase.ArgumentNull("waveform");
            using (Session.Utility.Lock())
            {
                return Session.Impl.CreateChannelWaveform(channelName, waveform);
            }
        }

        /// <summary>
        /// Reads an array of floating point data from a file and creates an onboard waveform.
        /// You can use the returned waveform handle as the value of the Arb Waveform Handle attribute.
        /// This allows you to select that waveform for generation.
        /// </summary>
        public int CreateChannelWaveformDoubleFromFile(string channelName, string fileName, ByteOrder byteOrder)
        {
            // Only a null file name is checked here. Whether the file exists or is readable is not
            // checked before the driver call.
            if (fileName == null)
                throw ExceptionBuilderBase.ArgumentNull("fileName");
            using (Session.Utility.Lock())
            {
                return Session.Impl.CreateChannelWaveformDoubleFromFile(channelName, fileName, byteOrder);
            }
        }

        /// <summary>
        /// Reads an array of 16-bit integer data from a file and creates an onboard waveform.
        /// You can use the returned waveform handle as the value of the Arb Waveform Handle attribute.
        /// This allows you to select that waveform for generation.
        /// </summary>
        public int CreateChannelWaveformInt16FromFile(string channelName, string fileName, ByteOrder byteOrder)
        {
            if (fileName == null)
                throw ExceptionBuilderBase.ArgumentNull("fileName");
            using (Session.Utility.Lock())
            {
                return Session.Impl.CreateChannelWaveformInt16FromFile(channelName, fileName, byteOrder);
            }
        }

        #region IIviFgenArbitraryWaveform Members

        int IIviFgenArbitraryWaveform.CreateChannelWaveform<T>(string channelName, IWaveform<T> waveform)
        {
            // The IVI entry point passes the waveform straight through to the same driver call
            // that the public overloads use.
            if (waveform == null)
                throw ExceptionBuilderBase.ArgumentNull("waveform");
            using (Session.Utility.Lock())
            {
                return Session.Impl.CreateChannelWaveform(channelName, waveform);
            }
        }
        #endregion

        /// <summary>
        /// Specifies where in the waveform to write data next, and what operation to perform at the location.
        /// </summary>
        public void SetNextWritePosition(string channelName, int handle, WaveformWritePosition relativeTo, int offset)
        {
            using (Session.Utility.Lock())
            {
                // The position set here applies to the next Write on the same handle. Holding the
                // session lock does not keep other threads from changing the position between the
                // two calls.
                Session.Impl.SetNextWritePosition(channelName, handle, relativeTo, offset);
            }
        }

        /// <summary>
        /// Fill a buffer with a waveform previously created with CreateWaveform.
        /// Refer to the CreateWaveform topic for more information. 
        /// </summary>
        public void Write(string channelName, int handle, short[] waveform)
        {
            if (waveform == null)
                throw ExceptionBuilderBase.ArgumentNull("waveform");
            using (Session.Utility.Lock())
            {
                Session.Impl.Write(channelName, handle, waveform);
            }
        }

        /// <summary>
        /// Writes complex double data to a waveform previously created with CreateWaveform.
        /// Refer to the CreateWaveform topic for more information. 
        /// </summary>
        public void Write(string channelName, int handle, ComplexDouble[] waveform)
        {
            if (waveform == null)
                throw ExceptionBuilderBase.ArgumentNull("waveform");
            using (Session.Utility.Lock())
            {
                Session.Impl.Write(channelName, handle, waveform);
            }
        }

        /// <summary>
        /// Specifies an array of complex 16-bit integer elements to write to the previously specified waveform handle.
        /// The waveform handle is a result of the CreateWaveform function.
        /// <para/>
        /// Refer to the CreateWaveform topic for more information. 
        /// </summary>
        public void Write(string channelName, int handle, ComplexInt16[] waveform)
        {
            if (waveform == null)
                throw ExceptionBuilderBase.ArgumentNull("waveform");
            using (Session.Utility.Lock())
            {
                Session.Impl.Write(channelName, handle, waveform);
            }
        }

        /// <summary>
        /// Fill a buffer with a waveform previously created with CreateWaveform.
        /// Refer to the CreateWaveform topic for more information. 
        /// </summary>
        public void Write(string channelName, int handle, double[] waveform)
        {
            // Null is rejected before the lock is taken. The generic Write<T> overload also passes
            // through this check when it calls this method.
            if (waveform == null)
                throw ExceptionBuilderBase.ArgumentNull("waveform");
            using (Session.Utility.Lock())
            {
                Session.Impl.Write(channelName, handle, waveform);
            }
        }

        /// <summary>
        /// Fill a buffer with a waveform previously created with CreateWaveform.
        /// Refer to the CreateWaveform topic for more information. 
        /// </summary>
        public void Write<T>(string channelName, int handle, AnalogWaveform<T> waveform)
        {
            if (waveform == null)
                throw ExceptionBuilderBase.ArgumentNull("waveform");
            // The session lock is held across both the scaling and the nested Write call. The
            // nested call takes Session.Utility.Lock() a second time while this one is still held,
            // so this path only works while that lock can be re-entered by the same thread.
            using (Session.Utility.Lock())
            {
                // GetScaledData produces a separate double array, so the sample data is copied
                // once more before it reaches the driver. The non-generic double[] overload of
                // Write is then reused, and that overload repeats the null check and takes the
                // session lock again.
                double[] waveData = waveform.GetScaledData();
                // This is a bit inefficient, but you can always use the non-convenience Write() APIs if this
                // inefficiency is unacceptable.
                Write(channelName, handle, waveData);
            }
        }

        /// <summary>
        /// Gets the handle that identifies the allocated waveform to use during generation.
        /// </summary>
        public int GetHandle(string channelName)
        {
            using (Session.Utility.Lock())
            {
                // The handle is read per channel, so the channel name given here selects which
                // channel's waveform handle is returned.
                return Session.Impl.GetAttributeInt32(channelName, FgenPropertyId.ArbWaveformHandle);
            }
        }

        /// <summary>
        /// Sets the handle that identifies the allocated waveform to use during generation.
        /// </summary>
        public void SetHandle(string channelName, int handle)
        {
            using (Session.Utility.Lock())
            {
                // The handle is set per channel, for the channel named by channelName.
                Session.Impl.SetAttributeInt32(channelName, FgenPropertyId.ArbWaveformHandle, handle);
            }
        }

        #region IIviFgenArbitraryWaveform Members

        int IIviFgenArbitraryWaveform.CreateChannelWaveform(string channelName, int[] waveform)
        {
            // Integer arrays are not accepted through the IVI interface. This throws every time
            // and never reaches the driver.
            throw FgenExceptionBuilder.OperationNotSupported();
        }

        /// <summary>
        /// Reading the arbitrary frequency through the IVI interface is not supported and always
        /// throws.
        /// </summary>
        double IIviFgenArbitraryWaveform.GetFrequency(string channelName)
        {
            throw FgenExceptionBuilder.OperationNotSupported();
        }

        void IIviFgenArbitraryWaveform.SetFrequency(string channelName, double frequency)
        {
            throw FgenExceptionBuilder.OperationNotSupported();
        }

        #endregion
    }

    /// <summary>
    /// Represents the timing settings of the session.
    /// </summary>
    public sealed class FgenTiming : FgenSubObject
    {
        FgenSampleClock _sampleClock;
        FgenSampleClockTimebase _sampleClockTimebase;
        FgenReferenceClock _referenceClock;

        internal FgenTiming(DrateMex session)
            : base(session)
        {
            // The child objects are built once, here, and all of them share this session. The
            // getters below always hand back these same instances, so settings made through one
            // reference can be seen through any other reference to the same child.
            _sampleClock = new FgenSampleClock(session);
            _sampleClockTimebase = new FgenSampleClockTimebase(session);
            _referenceClock = new FgenReferenceClock(session);
        }

        /// <summary>
        /// Gets the Sample Clock object for this session.
        /// </summary>
        public FgenSampleClock SampleClock
        {
            get
            {
                // Reading these properties touches no driver attribute. The dispose check is
                // repeated here so that a disposed session fails at this point rather than later,
                // when a member of the returned child is used.
                Session.ThrowIfDisposed();
                return _sampleClock;
            }
        }

        /// <summary>
        /// Gets the Sample Clock Timebase object for this session.
        /// </summary>
        public FgenSampleClockTimebase SampleClockTimebase
        {
            get
            {
                Session.ThrowIfDisposed();
                return _sampleClockTimebase;
            }
        }

        /// <summary>
        /// Gets the Reference Clock object for this session.
        /// </summary>
        public FgenReferenceClock ReferenceClock
        {
            get
            {
                Session.ThrowIfDisposed();
                return _referenceClock;
            }
        }
    }

    /// <summary>
    /// Represents the start trigger settings of the session.
    /// </summary>
    public sealed class FgenStartTrigger : FgenSubObject, IIviFgenTriggerStart
    {
        FgenDigitalEdgeStartTrigger _digitalEdge;
        FgenSoftwareEdgeStartTrigger _softwareEdge;

        internal FgenStartTrigger(DrateMex session)
            : base(session)
        {
            // Both trigger children are created eagerly and bound to the same session. Their
            // getters never rebuild them.
            _digitalEdge = new FgenDigitalEdgeStartTrigger(session);
            _softwareEdge = new FgenSoftwareEdgeStartTrigger(session);
        }

        /// <summary>
        /// Gets the Digital Edge object for this session.
        /// </summary>
        public FgenDigitalEdgeStartTrigger DigitalEdge
        {
            get
            {
                // The cached child is only returned after this check, so a disposed session cannot
                // hand out a usable-looking child object.
                Session.ThrowIfDisposed();
                return _digitalEdge;
            }
        }

        /// <summary>
        /// Gets or sets the output terminal for the exported Start trigger.
        /// </summary>
        public string OutputTerminal
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Impl.GetAttributeString(String.Empty, FgenPropertyId.ExportedStartTriggerOutputTerminal);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Impl.SetAttributeString(String.Empty, FgenPropertyId.ExportedStartTriggerOutputTerminal, value);
                }
            }
        }

        /// <summary>
        /// Gets the Software Edge object for this session.
        /// </summary>
        public FgenSoftwareEdgeStartTrigger SoftwareEdge
        {
            get
            {
                Session.ThrowIfDisposed();
                return _softwareEdge;
            }
        }

        /// <summary>
        /// Gets or sets the type of the start trigger.
        /// </summary>
        public TriggerType TriggerType
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The raw Int32 is cast to TriggerType without any range check. The setter
                    // below writes the value back using the same numeric mapping.
                    return (TriggerType)Session.Impl.GetAttributeInt32(String.Empty, FgenPropertyId.StartTriggerType);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Impl.SetAttributeInt32(String.Empty, FgenPropertyId.StartTriggerType, (Int32)value);
                }
            }
        }

        /// <summary>
        /// Configures the signal that starts generation to immediately begin.
        /// </summary>
        public void Disable()
        {
            using (Session.Utility.Lock())
            {
                // The session lock is held around the driver call, so this runs as one step with
                // respect to other threads using the same session.
                Session.Impl.DisableStartTrigger();
            }
        }

        #region IIviFgenTriggerStart Members

        /// <summary>
        /// Of the IVI start-trigger members, only SendSoftwareTrigger is implemented. Every other
        /// member throws without touching the driver.
        /// </summary>
        void IIviFgenTriggerStart.Configure(string channelName, string source, Ivi.Fgen.TriggerSlope slope)
        {
            throw FgenExceptionBuilder.OperationNotSupported();
        }

        /// <summary>
        /// Always throws, and no driver call is made.
        /// </summary>
        int IIviFgenTriggerStart.GetBurstCount(string channelName)
        {
            throw FgenExceptionBuilder.OperationNotSupported();
        }

        Ivi.Driver.PrecisionTimeSpan IIviFgenTriggerStart.GetDelay(string channelName)
        {
            throw FgenExceptionBuilder.OperationNotSupported();
        }

        Ivi.Fgen.TriggerSlope IIviFgenTriggerStart.GetSlope(string channelName)
        {
            throw FgenExceptionBuilder.OperationNotSupported();
        }

        string IIviFgenTriggerStart.GetSource(string channelName)
        {
            throw FgenExceptionBuilder.OperationNotSupported();
        }

        double IIviFgenTriggerStart.GetThreshold(string channelName)
        {
            throw FgenExceptionBuilder.OperationNotSupported();
        }

        void IIviFgenTriggerStart.SendSoftwareTrigger()
        {
            // The session lock is taken here and SoftwareEdge.Send() is called while it is held.
            // Whatever Send locks internally is therefore entered a second time on the same
            // thread, so the lock has to stay re-entrant for this path to work.
            using (Session.Utility.Lock())
            {
                // This goes through the SoftwareEdge property rather than the field, so a disposed
                // session throws before any trigger is sent.
                SoftwareEdge.Send();
            }
        }

        /// <summary>
        /// Always throws, and no driver call is made.
        /// </summary>
        void IIviFgenTriggerStart.SetBurstCount(string channelName, int burstCount)
        {
            throw FgenExceptionBuilder.OperationNotSupported();
        }

        void IIviFgenTriggerStart.SetDelay(string channelName, Ivi.Driver.PrecisionTimeSpan delay)
        {
            throw FgenExceptionBuilder.OperationNotSupported();
        }

        void IIviFgenTriggerStart.SetSlope(string channelName, Ivi.Fgen.TriggerSlope slope)
        {
            throw FgenExceptionBuilder.OperationNotSupported();
        }

        void IIviFgenTriggerStart.SetSource(string channelName, string source)
        {
            throw FgenExceptionBuilder.OperationNotSupported();
        }

        void IIviFgenTriggerStart.SetThreshold(string channelName, double threshold)
        {
            throw FgenExceptionBuilder.OperationNotSupported();
        }

        #endregion

    }
}
