using System;
using System.Linq;
using NationalInstruments.ModularInstruments.DrateMex.Internal;

namespace NationalInstruments.ModularInstruments.DrateMex
{
    /// <summary>
    /// A facade component around a set of properties, events, and child components that represent the NI Arb Sequence identity driver capability.
    /// </summary>
    /// <remarks>
    /// Use the methods and properties on this object to configure output arbitrary sequences.
    /// </remarks>
    public sealed class FgenArbitrarySequence : FgenSubObject, Ivi.Fgen.IIviFgenArbitrarySequence
    {
        /// <summary>
        /// Declares no fields of its own; every member below reaches the device only through the
        /// session passed here.
        /// </summary>
        internal FgenArbitrarySequence(DrateMex session)
            : base(session)
        {
        }

        #region IIviFgenArbitrarySequence Members

        /// <summary>Gets the maximum length of all the sequences that can be stored on the device.</summary>
        public int LengthMax
        {
            get
            {
                // The session lock is held for the driver read and released when the using block
                // exits, including when the read throws.
                using (Session.Utility.Lock())
                    return Session.Impl.GetAttributeInt32(String.Empty, FgenPropertyId.MaxSequenceLength);
            }
        }

        /// <summary>Gets the minimum length of all the sequences that can be stored on the device.</summary>
        public int LengthMin
        {
            get
            {
                using (Session.Utility.Lock())
                    return Session.Impl.GetAttributeInt32(String.Empty, FgenPropertyId.MinSequenceLength);
            }
        }

        /// <summary>Gets the maximum loop count for any sequence step.</summary>
        public int LoopCountMax
        {
            get
            {
                using (Session.Utility.Lock())
                    return Session.Impl.GetAttributeInt32(String.Empty, FgenPropertyId.MaxLoopCount);
            }
        }

        /// <summary>Gets the maximum number of sequences that can be stored on the device.</summary>
        public int NumberSequencesMax
        {
            get
            {
                // These limits are separate reads, each under its own lock, so comparing two of
                // them costs two independent driver queries.
                using (Session.Utility.Lock())
                    return Session.Impl.GetAttributeInt32(String.Empty, FgenPropertyId.MaxNumSequences);
            }
        }

        // The following hidden property fulfills the requirement of the interface.
        int Ivi.Fgen.IIviFgenArbitrarySequence.DepthMax
        {
            // Explicit interface member: it is hidden from the public surface, and reading it
            // through IIviFgenArbitrarySequence always throws. No lock is taken because no driver
            // call is made.
            get
            {
                throw FgenExceptionBuilder.OperationNotSupported();
            }
        }
        #endregion
        #region Methods

        /// <summary>Clears an arbitrary sequence from memory.</summary>
        /// <param name="handle">Specifies the sequence to clear from driver memory.</param>
        public void Clear(int handle)
        {
            // The handle is forwarded as given; nothing here checks that it names an existing
            // sequence.
            using (Session.Utility.Lock())
                Session.Impl.ClearArbitrarySequence(handle);
        }

        /// <summary>Configures the arbitrary sequence to generate.</summary>
        /// <param name="channelName">Specifies the output channel to configure. (Only applicable for multichannel instruments.)</param>
        /// <param name="handle">Specifies the sequence to generate.</param>
        /// <param name="gain">Specifies the gain.</param>
        /// <param name="offset">
        /// Specifies the offset.
        /// <para>
        /// Offset refers to the value coresponding to the baseline.
        /// </para>
        /// <para>
        /// When outputing the sequence directly, the units are volts.  
        /// For direct output the range of the offset value is [Voltage.Low + offset, Voltage.High + offset].    
        /// </para>
        /// <para>When outputting the sequence modulated onto a carrier signal, the units are percent.  When modulating the range of the offset is [(100 - Modulation Depth) / Modulation Depth, 100].    
        /// </para></param>
        public void Configure(string channelName, int handle, double gain, double offset)
        {
            // Gain and offset are passed through unchanged; any range enforcement happens in the
            // driver, not here.
            using (Session.Utility.Lock())
                Session.Impl.ConfigureArbitrarySequence(channelName, handle, gain, offset);
        }

        /// <summary>Creates an arbitrary sequence.</summary>
        /// <param name="waveformHandle">Specifies an array of handles to the arbitrary waveforms that are to be used.</param>
        /// <param name="loopCount">Specifies the number of times to generate each step.  The values must be between 1 and loopCountMax.</param>
        /// <returns>Returns a handle that identifies the sequence.  You can use this handle to select the sequence to generate.</returns>
        public int Create(int[] waveformHandle, int[] loopCount)
        {
            using (Session.Utility.Lock())
            {
                // A null array counts as length 0, so null and empty arrays pass alike and only
                // unequal lengths are rejected. Example: two handles with a null loopCount compare
                // 2 against 0 and throw.
                int len_waveformHandle = waveformHandle == null ? 0 : waveformHandle.Length;
                int len_loopCount = loopCount == null ? 0 : loopCount.Length;
                if (len_waveformHandle != len_loopCount)
                {
                    // Only lengths are checked here; loop count values are not compared with
                    // loopCountMax.
                    throw NationalInstruments.Restricted.ExceptionBuilderBase.InvalidArgument("loopCount", "The lengths of waveformHandle and loopCount do not match. These arrays must be the same length.");
                }
                return Session.Impl.CreateArbitrarySequence(waveformHandle, loopCount);
            }
        }

        /// <summary>Creates an advanced arbitrary sequence to use during generation.</summary>
        /// <param name="waveformHandle">Specifies an array of arbitrary waveforms to include in the sequence.</param>
        /// <param name="loopCount">Specifies the number of times to generate each step.  The values must be between 1 and loopCountMax.</param>
        /// <param name="sampleCounts">
        /// Specifies the number of samples to skip step of the sequence.
        /// <para>Markers are not available for a step that skips samples (tells the driver the length of each step).</para>
        /// </param>
        /// <param name="markers">
        /// Specifies an array of integers to dictate when the arbitrary sequence engine issues markers.
        /// <para>The values specified in this array act as an index to the tSequenceStep.Marker.</para>
        /// </param>
        /// <param name="coercedMarkers">Returns an array markers that could actually be coerced to on device.</param>
        /// <returns>Returns a handle that identifies the advanced waveform sequence.  You can use this handle to select the sequence to generate.</returns>
        public int Create(int[] waveformHandle, int[] loopCount, int[] sampleCounts, int[] markers, out int[] coercedMarkers)
        {
            using (Session.Utility.Lock())
            {
                // The null-as-zero rule applies to all four arrays, and each is compared to
                // waveformHandle, so passing all three checks means all four lengths are equal.
                int len_waveformHandle = waveformHandle == null ? 0 : waveformHandle.Length;
                int len_loopCount = loopCount == null ? 0 : loopCount.Length;
                int len_sampleCounts = sampleCounts == null ? 0 : sampleCounts.Length;
                int len_markers = markers == null ? 0 : markers.Length;
                // The checks run in this order and the first mismatch throws. Example: lengths 2,
                // 2, 3, 1 report sampleCounts, not markers.
                if (len_waveformHandle != len_loopCount)
                {
                    throw NationalInstruments.Restricted.ExceptionBuilderBase.InvalidArgument("loopCount", "The lengths of waveformHandle and loopCount do not match. These arrays must be the same length.");
                }
                if (len_waveformHandle != len_sampleCounts)
                {
                    throw NationalInstruments.Restricted.ExceptionBuilderBase.InvalidArgument("sampleCounts", "The lengths of waveformHandle and sampleCounts do not match. These arrays must be the same length.");
                }
                if (len_waveformHandle != len_markers)
                {
                    throw NationalInstruments.Restricted.ExceptionBuilderBase.InvalidArgument("markers", "The lengths of waveformHandle and markers do not match. These arrays must be the same length.");
                }
                // When a length check throws, the driver is never called and the caller receives
                // no coercedMarkers.
                return Session.Impl.CreateArbitrarySequence(waveformHandle, loopCount, sampleCounts, markers, out coercedMarkers);
            }
        }

        #endregion

        #region Properties

        /// <summary>Gets a handle that identifies which arbitrary sequence to generate.</summary>
        /// <param name="channelName">Specifies the output channel. (Only applicable for multichannel instruments.)</param>
        /// <returns>Returns a handle that identifies the sequence to generate.</returns>
        public int GetHandle(string channelName)
        {
            // The handle is read and written per channel, so channelName decides which channel's
            // selected sequence this is.
            using (Session.Utility.Lock())
                return Session.Impl.GetAttributeInt32(channelName, FgenPropertyId.ArbSequenceHandle);
        }

        /// <summary>Sets a handle that identifies which arbitrary sequence to generate.</summary>
        /// <param name="channelName">Specifies the output channel. (Only applicable for multichannel instruments.)</param>
        /// <param name="handle">Specifies the sequence to generate.</param>
        public void SetHandle(string channelName, int handle)
        {
            using (Session.Utility.Lock())
                Session.Impl.SetAttributeInt32(channelName, FgenPropertyId.ArbSequenceHandle, handle);
        }

        #endregion
    }
}
