using Ivi.Driver;
using Ivi.Fgen;
using NationalInstruments.ModularInstruments.DrateMex.Internal;
using NationalInstruments;

namespace NationalInstruments.ModularInstruments.DrateMex
{
    /// <summary>
    /// Represents the NI-FGEN arbitrary waveform function. Use this function to accurately generate waveforms digitally with NI function generators.
    /// </summary>
    public sealed class FgenArbitrary : FgenSubObject, Ivi.Fgen.IIviFgenArbitrary
    {
        /// <summary>
        /// The sub-objects are created once in the constructor and shared for the life of this
        /// object. Repeated property reads return the same instance.
        /// </summary>
        private readonly FgenArbitrarySequence _sequence;
        private readonly FgenArbitraryWaveform _waveform;
        private readonly FgenDataTransfer _dataTransfer;
        private readonly FgenNamedWaveform _namedWaveform;
        private readonly FgenStreaming _streaming;
        private readonly FgenOnboardSignalProcessing _onboardSignalProcessing;
        
        /// <summary>
        /// All sub-objects receive the same session, so they share its lock and disposal state.
        /// </summary>
        internal FgenArbitrary(DrateMex session)
            : base(session)
        {
            // The sub-objects are built eagerly. Constructing FgenArbitrary constructs all six.
            _sequence = new FgenArbitrarySequence(session);
            _waveform = new FgenArbitraryWaveform(session);
            _dataTransfer = new FgenDataTransfer(session);
            _namedWaveform = new FgenNamedWaveform(session);
            _streaming = new FgenStreaming(session);
            _onboardSignalProcessing = new FgenOnboardSignalProcessing(session);
        }
        
        ///<summary>Gets and sets a value that determines the rate at which the onboard memory is clocked out to generate the waveform.</summary>
        ///<value>Specifies the sample rate of the waveform that is generated.</value>
        ///<remarks>The sample rate expresses itself as an inverse of time in seconds.</remarks>
        public double SampleRate
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // This is the same attribute as FgenSampleClock.Rate.
                    return Session.Impl.GetAttributeDouble(string.Empty, FgenPropertyId.ArbSampleRate);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // Writing here also changes FgenSampleClock.Rate.
                    Session.Impl.SetAttributeDouble(string.Empty, FgenPropertyId.ArbSampleRate, value);
                }
            }
        }
        
        ///<summary>
        /// Exposes methods and properties that you can use to create or modify arbitrary sequences.
        ///</summary>
        public FgenArbitrarySequence Sequence
        {
            get
            {
                // The disposal check runs on every access, so a disposed session throws here even
                // though the cached field is still set.
                Session.ThrowIfDisposed();
                return _sequence;
            }
        }
        
        ///<summary>
        /// Exposes methods and properties that you can use to create or modify waveform memory.
        ///</summary>
        public FgenArbitraryWaveform Waveform
        {
            get
            {
                // The disposal check comes before the cached instance is returned.
                Session.ThrowIfDisposed();
                return _waveform;
            }
        }
        
        ///<summary>
        /// Exposes methods and properties that you can use to write data to a function generator.
        ///</summary>
        public FgenDataTransfer DataTransfer
        {
            get
            {
                // The disposal check comes before the cached instance is returned.
                Session.ThrowIfDisposed();
                return _dataTransfer;
            }
        }

        /// <summary>
        /// Exposes methods and properties that you can use to write new waveform values during waveform generation.
        /// </summary>
        public FgenStreaming Streaming
        {
            get
            {
                // The disposal check comes before the cached instance is returned.
                Session.ThrowIfDisposed();
                return _streaming;
            }
        }
        
        /// <summary>
        /// Exposes methods and properties to control the on-board signal processing resource allocation.
        /// </summary>
        public FgenOnboardSignalProcessing OnboardSignalProcessing
        {
            get
            {
                // The disposal check comes before the cached instance is returned.
                Session.ThrowIfDisposed();
                return _onboardSignalProcessing;
            }
        }
        
        /// <summary>
        /// Exposes methods that you can use to allocate, write and delete named waveforms.
        /// </summary>
        public FgenNamedWaveform NamedWaveform
        {
            get
            {
                // The disposal check comes before the cached instance is returned.
                Session.ThrowIfDisposed();
                return _namedWaveform;
            }
        }
        
        /// <summary>
        /// This IVI member is only available through the interface and always throws.
        /// </summary>
        Ivi.Fgen.BinaryAlignment Ivi.Fgen.IIviFgenArbitrary.BinaryAlignment
        {
            get
            {
                throw FgenExceptionBuilder.OperationNotSupported();
            }
        }
        
        /// <summary>
        /// The IVI DataMask always throws. Masks are set per channel through FgenOutputDataMask.
        /// </summary>
        int Ivi.Fgen.IIviFgenArbitrary.DataMask
        {
            get
            {
                throw FgenExceptionBuilder.OperationNotSupported();
            }
            set
            {
                throw FgenExceptionBuilder.OperationNotSupported();
            }
        }
        
        /// <summary>
        /// This IVI member always throws.
        /// </summary>
        int Ivi.Fgen.IIviFgenArbitrary.SampleBitResolution
        {
            get
            {
                throw FgenExceptionBuilder.OperationNotSupported();
            }
        }
        
        /// <summary>
        /// This goes through the public property, so the interface access also runs the disposal
        /// check.
        /// </summary>
        Ivi.Fgen.IIviFgenArbitrarySequence Ivi.Fgen.IIviFgenArbitrary.Sequence
        {
            get
            {
                return Sequence;
            }
        }
        
        /// <summary>
        /// This goes through the public property, so the disposal check applies here too.
        /// </summary>
        Ivi.Fgen.IIviFgenArbitraryWaveform Ivi.Fgen.IIviFgenArbitrary.Waveform
        {
            get
            {
                return Waveform;
            }
        }
        
        /// <summary>
        /// Clears all the data from the arbitrary waveform memory.
        /// </summary>
        /// <remarks>
        /// <p><b>Note:</b> When using the NI 5421/5441, the data is always cleared upon calling this method. </p>
        /// </remarks>
        /// <exception cref='IviDriverRuntime.IviDriverInducedException'>Thrown when operation with instrument driver fails.</exception>
        public void ClearMemory()
        {
            using (Session.Utility.Lock())
            {
                // This clears all arbitrary memory, not one waveform. Any handles or names that
                // referred to it must be recreated afterward.
                Session.Impl.ClearArbitraryMemory();
            }
        }
        
        /// <summary>
        /// Gets the gain of the arbitrary waveform output.
        /// </summary>
        /// <param name="channelName">
        /// Channel associated with this operation. Must not be an empty string.<br />Default Value:  None <br />
        /// </param>
        /// <returns> Returns the value of the gain attribute read.</returns>
        /// <exception cref="System.ArgumentNullException">
        ///     Thrown when one or more required arguments are null.
        /// </exception>
        /// <exception cref='IviDriverRuntime.IviDriverInducedException'>Thrown when operation with instrument driver fails.</exception>
        /// <seealso cref="FgenArbitrary.SetGain(string,double)" />
        public double GetGain(string channelName)
        {
            using (Session.Utility.Lock())
            {
                // The channel name is passed through unchecked.
                return Session.Impl.GetAttributeDouble(channelName, FgenPropertyId.ArbGain);
            }
        }
        
        /// <summary>
        /// Gets the value of the offset of the arbitrary waveform generator.
        /// </summary>
        /// <remarks>
        /// <para> For the NI 5411/5431/5441, you can only set or return zero. If you want to use
        /// a DC offset, you should use one of the two DC outputs. </para>
        /// <para>For all other
        /// devices, the DC offset always represents an absolute value that is added to the
        /// output regardless of any other changes to the device. </para>
        /// <p><b>Note:</b> For NI 5411, NI 5431, and NI 5441, you can only set or return zero.</p>
        /// </remarks>
        /// <param name="channelName">
        /// Channel associated with this operation. Must not be an empty string.<br />Default Value:  None <br />
        /// </param>
        /// <returns> Returns the value of the offset attribute read.</returns>
        /// <exception cref="System.ArgumentNullException">
        ///     Thrown when one or more required arguments are null.
        /// </exception>
        /// <exception cref='IviDriverRuntime.IviDriverInducedException'>Thrown when operation with instrument driver fails.</exception>
        /// <seealso cref="FgenArbitrary.SetOffset(string,double)" />
        public double GetOffset(string channelName)
        {
            using (Session.Utility.Lock())
            {
                // For NI 5411, NI 5431 and NI 5441 this reads back zero.
                return Session.Impl.GetAttributeDouble(channelName, FgenPropertyId.ArbOffset);
            }
        }
        
        /// <summary>
        /// Sets the gain of the arbitrary waveform output.
        /// </summary>
        /// <param name="channelName">
        /// Channel associated with this operation. Must not be an empty string.<br />Default Value:  None <br />
        /// </param>
        /// <param name="gain">
        /// The value of the gain of the arbitrary waveform output.<br />Default value:  1.0<br />
        /// </param>
        /// <exception cref="System.ArgumentNullException">
        ///     Thrown when one or more required arguments are null.
        /// </exception>
        /// <exception cref='IviDriverRuntime.IviDriverInducedException'>Thrown when operation with instrument driver fails.</exception>
        /// <seealso cref="FgenArbitrary.GetGain(string)" />
        public void SetGain(string channelName, double gain)
        {
            using (Session.Utility.Lock())
            {
                // The gain is written unchanged, with no range check here.
                Session.Impl.SetAttributeDouble(channelName, FgenPropertyId.ArbGain, gain);
            }
        }
        
        /// <summary>
        /// Sets the offset of the device.
        /// </summary>
        /// <remarks>
        /// <para> For the NI 5411/5431/5441, you can only set or return zero. If you want to use
        /// a DC offset, you should use one of the two DC outputs. </para>
        /// <para>For all other
        /// devices, the DC offset always represents an absolute value that is added to the
        /// output regardless of any other changes to the device. </para>
        /// <p><b>Note:</b> For NI 5411, NI 5431, and NI 5441, you can only set or return zero.</p>
        /// </remarks>
        /// <param name="channelName">
        /// Channel associated with this operation. Must not be an empty string.<br />Default Value:  None <br />
        /// </param>
        /// <param name="offset">
        /// The new value for offset.<br />Default value:  0.0<br />
        /// </param>
        /// <exception cref="System.ArgumentNullException">
        ///     Thrown when one or more required arguments are null.
        /// </exception>
        /// <exception cref='IviDriverRuntime.IviDriverInducedException'>Thrown when operation with instrument driver fails.</exception>
        /// <seealso cref="FgenArbitrary.GetOffset(string)" />
        public void SetOffset(string channelName, double offset)
        {
            using (Session.Utility.Lock())
            {
                // The offset is written unchanged. Devices that allow only zero reject other
                // values in the driver.
                Session.Impl.SetAttributeDouble(channelName, FgenPropertyId.ArbOffset, offset);
            }
        }
    }
}
