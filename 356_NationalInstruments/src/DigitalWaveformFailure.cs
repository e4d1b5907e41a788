using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Security;

using NationalInstruments;
using NationalInstruments.Restricted;

namespace NationalInstruments
{
    /// <summary>
    /// Provides information about a failure to match an expected <see cref="DigitalWaveform"/>.
    /// </summary>
    [Serializable()]
    public class DigitalWaveformFailure : ISerializable
    {
        #region Constructors / Fields / Properties

        /// <summary>
        /// Holds one mismatch found by comparing an actual waveform with an expected one; all
        /// values are fixed at construction and exposed read-only.
        /// </summary>
        internal DigitalWaveformFailure(int sampleIndex, int expectedSampleIndex, int signalIndex,
            DigitalState actualState, DigitalState expectedState)
        {
            _sampleIndex = sampleIndex;
            // The expected index is stored apart from the actual index, so a failure can point at
            // different sample positions in the two waveforms.
            _expectedSampleIndex = expectedSampleIndex;
            _signalIndex = signalIndex;
            _actualState = actualState;
            _expectedState = expectedState;
        }

        private int _sampleIndex;
        private int _expectedSampleIndex;
        private int _signalIndex;
        private DigitalState _actualState;
        private DigitalState _expectedState;

        /// <summary>
        /// These key strings are the names written into the serialized stream; renaming one stops
        /// data written under the old name from being read back.
        /// </summary>
        private const string SampleIndexKey = "SampleIndex";
        private const string ExpectedSampleIndexKey = "ExpectedSampleIndex";
        private const string SignalIndexKey = "SignalIndex";
        private const string ActualStateKey = "ActualState";
        private const string ExpectedStateKey = "ExpectedState";

        #endregion

        #region Serialization

        /// <summary>
        /// Instantiates a <see cref="DigitalWaveformFailure"/> using the specified serialization
        /// data.
        /// </summary>
        /// <param name="info">
        /// A required <see cref="System.Runtime.Serialization.SerializationInfo"/> object containing 
        /// serialized object data.
        /// </param>
        /// <param name="context">
        /// A required <see cref="System.Runtime.Serialization.StreamingContext"/> structure containing
        /// source and destination context information.
        /// </param>
        protected DigitalWaveformFailure(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("info");
            }

            // Every field is read by key, so the order of these reads need not match the order of
            // the AddValue calls, but each key must exist or deserialization throws.
            _sampleIndex = info.GetInt32(SampleIndexKey);
            _expectedSampleIndex = info.GetInt32(ExpectedSampleIndexKey);
            _signalIndex = info.GetInt32(SignalIndexKey);
            // The states are stored as objects and read back with GetValue, then cast, because
            // SerializationInfo has no typed getter for DigitalState.
            _actualState = (DigitalState)info.GetValue(ActualStateKey, typeof(DigitalState));
            _expectedState = (DigitalState)info.GetValue(ExpectedStateKey, typeof(DigitalState));
        }

        /// <summary>
        /// Gets a <see cref="System.Runtime.Serialization.SerializationInfo"/> object with the 
        /// data necessary to serialize the current instance.
        /// </summary>
        /// <param name="info">The object to populate with serialization data.</param>
        /// <param name="context">
        /// The destination (<see cref="System.Runtime.Serialization.StreamingContextStates"/>) 
        /// for this serialization.
        /// </param>
        [SecurityCritical]
        protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Writes the same five keys the serialization constructor reads; adding a field means
            // adding it in both places.
            if (info == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("info");
            }

            info.AddValue(SampleIndexKey, _sampleIndex);
            info.AddValue(ExpectedSampleIndexKey, _expectedSampleIndex);
            info.AddValue(SignalIndexKey, _signalIndex);
            info.AddValue(ActualStateKey, _actualState);
            info.AddValue(ExpectedStateKey, _expectedState);
        }

        /// <summary>
        /// The explicit interface method forwards to the protected virtual one, so subclasses can
        /// extend serialization by overriding without reimplementing the interface.
        /// </summary>
        [SecurityCritical]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            GetObjectData(info, context);
        }

        #endregion

        #region Public members

        /// <summary>
        /// Gets the sample index of the failure in the actual waveform.
        /// </summary>
        public int SampleIndex
        {
            get
            {
                return _sampleIndex;
            }
        }

        /// <summary>
        /// Gets the sample index of the failure in the expected waveform.
        /// </summary>
        public int ExpectedSampleIndex
        {
            get
            {
                return _expectedSampleIndex;
            }
        }

        /// <summary>
        /// Gets the signal index of the failure.
        /// </summary>
        public int SignalIndex
        {
            get
            {
                return _signalIndex;
            }
        }

        /// <summary>
        /// Gets the actual state of the failure.
        /// </summary>
        public DigitalState ActualState
        {
            get
            {
                return _actualState;
            }
        }

        /// <summary>
        /// Gets the expected state of the failure
        /// </summary>
        public DigitalState ExpectedState
        {
            get
            {
                return _expectedState;
            }
        }

        #endregion
    }
}
