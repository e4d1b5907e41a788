using NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager;

using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    using NativeTarget = NationalInstruments.NativeTarget;
    /// <summary>
    /// Class that represents a raw value of an indicator or control or wire terminal. It holds the
    /// actual type data and a byte buffer that contains the signal data.
    /// </summary>
    internal class SignalValue
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public SignalValue(NativeTarget.Runtime.SignalIndex signalIndex, byte[] signalDataBuffer)
        {
            // A null buffer is rejected here. An empty buffer is accepted.
            Verifier.VerifyArgumentIsNotNull(signalDataBuffer, "signalDataBuffer");

            _signalIndex = signalIndex;
            _signalDataBuffer = signalDataBuffer;
        }

        public NativeTarget.Runtime.SignalIndex SignalIndex
        {
            get { return _signalIndex; }
        }

        public byte[] SignalDataBuffer
        {
            get { return _signalDataBuffer; }
        }

        private readonly byte[] _signalDataBuffer;
        private readonly NativeTarget.Runtime.SignalIndex _signalIndex;
    }
}
