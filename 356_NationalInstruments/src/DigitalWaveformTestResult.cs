using System;
using System.Security;
using System.Runtime.Serialization;

using NationalInstruments;
using NationalInstruments.Restricted;

namespace NationalInstruments
{
    /// <summary>
    /// Provides information about a match between two digital waveforms.
    /// </summary>
    [Serializable()]
    public class DigitalWaveformTestResult : ISerializable
    {
        #region Constructors / Fields / Properties

        /// <summary>
        /// An empty array means the waveforms matched; the array passed in is kept as is, not
        /// copied.
        /// </summary>
        internal DigitalWaveformTestResult(DigitalWaveformFailure[] failures)
        {
            _failures = failures;
        }

        private DigitalWaveformFailure[] _failures;
        private const string FailuresKey = "Failures";

        #endregion

        #region Serialization

        /// <summary>
        /// Instantiates a <see cref="DigitalWaveformTestResult"/> using the specified serialization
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
        protected DigitalWaveformTestResult(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("info");
            }

            // The failures array is restored as a whole; each element is rebuilt through
            // DigitalWaveformFailure's own serialization constructor.
            _failures = (DigitalWaveformFailure[])info.GetValue(FailuresKey, typeof(DigitalWaveformFailure[]));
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
            if (info == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("info");
            }

            // Stores the array under a single key, which the serialization constructor must read
            // with the same array type.
            info.AddValue(FailuresKey, _failures);
        }

        /// <summary>
        /// Forwards to the protected virtual method so that derived results can add their own data
        /// by overriding it.
        /// </summary>
        [SecurityCritical]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            GetObjectData(info, context);
        }

        #endregion

        #region Public members

        /// <summary>
        /// Gets a value indicating whether the waveforms matched.
        /// </summary>
        public bool Success
        {
            get
            {
                // Success is derived from the failure count, so it throws if the array is null.
                return _failures.Length == 0;
            }
        }

        /// <summary>
        /// Gets the <see cref="DigitalWaveformFailure"/>s associated with the test.
        /// </summary>
        /// <returns>
        /// The <see cref="DigitalWaveformFailure"/>s associated with the <see cref="DigitalWaveformTestResult"/>.
        /// </returns>
        public DigitalWaveformFailure[] GetFailures()
        {
            // Returns the stored array itself, so changes a caller makes to its elements are seen
            // by this result and by Success.
            return _failures;
        }

        #endregion
    }
}
