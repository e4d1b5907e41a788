/*
 * A multi-channel digital writer contract, hidden from editor completion. It takes per-channel
 * arrays: one dimension for a single sample, two for multiple samples, or a DigitalWaveform array.
 * Each synchronous write has an asynchronous Begin counterpart with the same data parameters plus
 * a callback and state. Every Begin overload returns an IAsyncResult that goes to the single
 * EndWrite.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.DAQmx.Restricted
{
    /// <summary>
    /// Kept for backwards compatibility with a beta version of the API.
    /// </summary>
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public interface IDigitalMultiChannelWriter
    {

        /// <summary>
        /// Gets or sets the object used to marshal calls to the control's thread.
        /// </summary>
        System.ComponentModel.ISynchronizeInvoke SynchronizingObject { get; set; }

        //Sync.
        void WriteSingleSampleSingleLine(bool autoStart, bool[] data);
        /// <summary>
        /// A bool[,] carries several line values per channel for one sample, where the single-line
        /// write takes only one bool per array element.
        /// </summary>
        void WriteSingleSampleMultiLine(bool autoStart, bool[,] data);
        /// <summary>
        /// Writes can share one name across element types because C# overloads on parameter types.
        /// Readers cannot, so their methods carry the type in the name.
        /// </summary>
        [CLSCompliant(false)]
        void WriteSingleSamplePort(bool autoStart, uint[] data);
        void WriteSingleSamplePort(bool autoStart, int[] data);
        [CLSCompliant(false)]
        void WriteSingleSamplePort(bool autoStart, ushort[] data);
        void WriteSingleSamplePort(bool autoStart, short[] data);
        void WriteSingleSamplePort(bool autoStart, byte[] data);
        [CLSCompliant(false)]
        void WriteMultiSamplePort(bool autoStart, uint[,] data);
        void WriteMultiSamplePort(bool autoStart, int[,] data);
        [CLSCompliant(false)]
        void WriteMultiSamplePort(bool autoStart, ushort[,] data);
        void WriteMultiSamplePort(bool autoStart, short[,] data);
        void WriteMultiSamplePort(bool autoStart, byte[,] data);
        /// <summary>
        /// Waveform data is written as one DigitalWaveform per array element, one level above the
        /// raw port arrays.
        /// </summary>
        void WriteWaveform(bool autoStart, DigitalWaveform[] data);

        //Async.
        IAsyncResult BeginWriteSingleSampleSingleLine(bool autoStart, bool[] data, AsyncCallback callback, object state);
        IAsyncResult BeginWriteSingleSampleMultiLine(bool autoStart, bool[,] data, AsyncCallback callback, object state);
        [CLSCompliant(false)]
        IAsyncResult BeginWriteSingleSamplePort(bool autoStart, uint[] data, AsyncCallback callback, object state);
        IAsyncResult BeginWriteSingleSamplePort(bool autoStart, int[] data, AsyncCallback callback, object state);
        [CLSCompliant(false)]
        IAsyncResult BeginWriteSingleSamplePort(bool autoStart, ushort[] data, AsyncCallback callback, object state);
        IAsyncResult BeginWriteSingleSamplePort(bool autoStart, short[] data, AsyncCallback callback, object state);
        IAsyncResult BeginWriteSingleSamplePort(bool autoStart, byte[] data, AsyncCallback callback, object state);
        [CLSCompliant(false)]
        IAsyncResult BeginWriteMultiSamplePort(bool autoStart, uint[,] data, AsyncCallback callback, object state);
        IAsyncResult BeginWriteMultiSamplePort(bool autoStart, int[,] data, AsyncCallback callback, object state);
        [CLSCompliant(false)]
        IAsyncResult BeginWriteMultiSamplePort(bool autoStart, ushort[,] data, AsyncCallback callback, object state);
        IAsyncResult BeginWriteMultiSamplePort(bool autoStart, short[,] data, AsyncCallback callback, object state);
        IAsyncResult BeginWriteMultiSamplePort(bool autoStart, byte[,] data, AsyncCallback callback, object state);
        IAsyncResult BeginWriteWaveform(bool autoStart, DigitalWaveform[] data, AsyncCallback callback, object state);

        /// <summary>
        /// One EndWrite serves every Begin overload, since a write yields no value. It accepts the
        /// IAsyncResult returned by any of them.
        /// </summary>
        void EndWrite(IAsyncResult asyncResult);

        string ToString();
    }
}
