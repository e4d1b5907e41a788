using NationalInstruments.Core;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// An interface that maps signal indexes to native datatypes. It provides a method that, given a signal index, returns the datatype of
    /// the signal in its main buffer.
    /// </summary>
    public interface ISignalTypeMap
    {
        /// <summary>
        ///  Method that provides the native datatype of a signal with the given <see cref="SignalIndex"/> index.
        /// </summary>
        /// <param name="signalIndex">The signal index.</param>
        /// <returns>The native datatype.</returns>
        NativeDataType GetSignalNativeDataType(SignalIndex signalIndex);
    }
}
