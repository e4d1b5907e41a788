/*
 * A single-channel digital reader contract, hidden from editor completion. It mirrors the
 * multi-channel reader with one dimension fewer. A single sample is a scalar, except the
 * multi-line read, which gives a bool array. Multiple samples come as a one-dimensional array, and
 * a waveform read gives one DigitalWaveform. Each synchronous read has a Begin/End pair, and End
 * takes the IAsyncResult from Begin and returns the synchronous method's type.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace NationalInstruments.DAQmx.Restricted
{
    /// <summary>
    /// Kept for backwards compatibility with a beta version of the API.
    /// </summary>
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public interface IDigitalSingleChannelReader
    {

        /// <summary>
        /// Gets or sets the object used to marshal calls to the control's thread.
        /// </summary>
        System.ComponentModel.ISynchronizeInvoke SynchronizingObject { get; set; }

        /// <summary>
        /// Marshals the bool result as a one-byte value rather than the wider default
        /// representation when the method is reached through interop.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool ReadSingleSampleSingleLine();
        /// <summary>
        /// Several lines on one channel give a one-dimensional bool array, where the multi-channel
        /// reader needs bool[,].
        /// </summary>
        bool[] ReadSingleSampleMultiLine();
        byte ReadSingleSamplePortByte();
        short ReadSingleSamplePortInt16();
        [CLSCompliant(false)]
        ushort ReadSingleSamplePortUInt16();
        int ReadSingleSamplePortInt32();
        [CLSCompliant(false)]
        uint ReadSingleSamplePortUInt32();
        /// <summary>
        /// The count parameter is named numberOfSamples here, where multi-channel readers use
        /// samplesPerChannel, since there is only one channel to size.
        /// </summary>
        byte[] ReadMultiSamplePortByte(int numberOfSamples);
        short[] ReadMultiSamplePortInt16(int numberOfSamples);
        [CLSCompliant(false)]
        ushort[] ReadMultiSamplePortUInt16(int numberOfSamples);
        int[] ReadMultiSamplePortInt32(int numberOfSamples);
        [CLSCompliant(false)]
        uint[] ReadMultiSamplePortUInt32(int numberOfSamples);
        /// <summary>
        /// Returns a single DigitalWaveform, not an array, because only one channel is read.
        /// </summary>
        DigitalWaveform ReadWaveform(int numberOfSamples);

        //Async.
        IAsyncResult BeginReadSingleSampleSingleLine(AsyncCallback callback, object state);
        /// <summary>
        /// Repeats the one-byte bool marshalling so the asynchronous result has the same layout as
        /// the synchronous read.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool EndReadSingleSampleSingleLine(IAsyncResult asyncResult);

        IAsyncResult BeginReadSingleSampleMultiLine(AsyncCallback callback, object state);
        bool[] EndReadSingleSampleMultiLine(IAsyncResult asyncResult);

        IAsyncResult BeginReadSingleSamplePortByte(AsyncCallback callback, object state);
        byte EndReadSingleSamplePortByte(IAsyncResult asyncResult);

        IAsyncResult BeginReadSingleSamplePortInt16(AsyncCallback callback, object state);
        short EndReadSingleSamplePortInt16(IAsyncResult asyncResult);

        IAsyncResult BeginReadSingleSamplePortUInt16(AsyncCallback callback, object state);
        /// <summary>
        /// Only End needs CLSCompliant(false), because it returns ushort. The paired Begin returns
        /// IAsyncResult.
        /// </summary>
        [CLSCompliant(false)]
        ushort EndReadSingleSamplePortUInt16(IAsyncResult asyncResult);

        IAsyncResult BeginReadSingleSamplePortInt32(AsyncCallback callback, object state);
        int EndReadSingleSamplePortInt32(IAsyncResult asyncResult);

        IAsyncResult BeginReadSingleSamplePortUInt32(AsyncCallback callback, object state);
        [CLSCompliant(false)]
        uint EndReadSingleSamplePortUInt32(IAsyncResult asyncResult);

        IAsyncResult BeginReadMultiSamplePortByte(int numberOfSamples, AsyncCallback callback, object state);
        byte[] EndReadMultiSamplePortByte(IAsyncResult asyncResult);

        IAsyncResult BeginReadMultiSamplePortInt16(int numberOfSamples, AsyncCallback callback, object state);
        short[] EndReadMultiSamplePortInt16(IAsyncResult asyncResult);

        IAsyncResult BeginReadMultiSamplePortUInt16(int numberOfSamples, AsyncCallback callback, object state);
        [CLSCompliant(false)]
        ushort[] EndReadMultiSamplePortUInt16(IAsyncResult asyncResult);

        IAsyncResult BeginReadMultiSamplePortInt32(int numberOfSamples, AsyncCallback callback, object state);
        int[] EndReadMultiSamplePortInt32(IAsyncResult asyncResult);

        IAsyncResult BeginReadMultiSamplePortUInt32(int numberOfSamples, AsyncCallback callback, object state);
        [CLSCompliant(false)]
        uint[] EndReadMultiSamplePortUInt32(IAsyncResult asyncResult);

        IAsyncResult BeginReadWaveform(int numberOfSamples, AsyncCallback callback, object state);
        DigitalWaveform EndReadWaveform(IAsyncResult asyncResult);

        /// <summary>
        /// Listing ToString makes it an interface member. Implementations satisfy it with the
        /// ToString inherited from object.
        /// </summary>
        string ToString();
    }
}
