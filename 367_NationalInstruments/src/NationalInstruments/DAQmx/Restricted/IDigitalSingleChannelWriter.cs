/*
 * Declares a contract for writing digital output samples on one channel: a single line value, an
 * array of line values, port values in several integer widths (singly or as arrays), or a digital
 * waveform. Each synchronous write has a Begin counterpart that follows the .NET asynchronous
 * programming model, and one EndWrite method completes all of them. Every scalar bool parameter is
 * marshaled as a one-byte value.
 */
using System;
using System.Runtime.InteropServices;
using NationalInstruments;
using System.ComponentModel;

namespace NationalInstruments.DAQmx.Restricted
{
    /// <summary>
    /// Hidden from editor code completion by EditorBrowsableState.Never, though code can still
    /// compile against it.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface IDigitalSingleChannelWriter
    {
        /// <summary>
        /// MarshalAs U1 makes each bool cross to unmanaged code as a single byte rather than the
        /// wider default boolean representation.
        /// </summary>
        void WriteSingleSampleSingleLine([MarshalAs(UnmanagedType.U1)]bool autoStart, [MarshalAs(UnmanagedType.U1)]bool data);

        void WriteSingleSampleMultiLine([MarshalAs(UnmanagedType.U1)]bool autoStart, bool[] data);

        /// <summary>
        /// The uint and ushort overloads are marked non-CLS-compliant because unsigned types are
        /// not CLS types, while the int and short overloads give CLS languages a compliant
        /// alternative.
        /// </summary>
        [CLSCompliant(false)]
        void WriteSingleSamplePort([MarshalAs(UnmanagedType.U1)]bool autoStart, uint data);

        void WriteSingleSamplePort([MarshalAs(UnmanagedType.U1)]bool autoStart, int data);

        [CLSCompliant(false)]
        void WriteSingleSamplePort([MarshalAs(UnmanagedType.U1)]bool autoStart, ushort data);

        void WriteSingleSamplePort([MarshalAs(UnmanagedType.U1)]bool autoStart, short data);

        void WriteSingleSamplePort([MarshalAs(UnmanagedType.U1)]bool autoStart, byte data);

        [CLSCompliant(false)]
        void WriteMultiSamplePort([MarshalAs(UnmanagedType.U1)]bool autoStart, uint[] data);

        void WriteMultiSamplePort([MarshalAs(UnmanagedType.U1)]bool autoStart, int[] data);

        [CLSCompliant(false)]
        void WriteMultiSamplePort([MarshalAs(UnmanagedType.U1)]bool autoStart, ushort[] data);
        
        void WriteMultiSamplePort([MarshalAs(UnmanagedType.U1)]bool autoStart, short[] data);

        void WriteMultiSamplePort([MarshalAs(UnmanagedType.U1)]bool autoStart, byte[] data);

        void WriteWaveform([MarshalAs(UnmanagedType.U1)]bool autoStart, DigitalWaveform data);

        /// <summary>
        /// Each Begin method returns an IAsyncResult that the caller passes to EndWrite, and
        /// callback and state follow the usual asynchronous-programming-model roles.
        /// </summary>
        IAsyncResult BeginWriteSingleSampleSingleLine([MarshalAs(UnmanagedType.U1)]bool autoStart, [MarshalAs(UnmanagedType.U1)]bool data, AsyncCallback callback, object state);

        IAsyncResult BeginWriteSingleSampleMultiLine([MarshalAs(UnmanagedType.U1)]bool autoStart, bool[] data, AsyncCallback callback, object state);

        [CLSCompliant(false)]
        IAsyncResult BeginWriteSingleSamplePort([MarshalAs(UnmanagedType.U1)]bool autoStart, uint data, AsyncCallback callback, object state);

        IAsyncResult BeginWriteSingleSamplePort([MarshalAs(UnmanagedType.U1)]bool autoStart, int data, AsyncCallback callback, object state);

        [CLSCompliant(false)]
        IAsyncResult BeginWriteSingleSamplePort([MarshalAs(UnmanagedType.U1)]bool autoStart, ushort data, AsyncCallback callback, object state);

        IAsyncResult BeginWriteSingleSamplePort([MarshalAs(UnmanagedType.U1)]bool autoStart, short data, AsyncCallback callback, object state);

        IAsyncResult BeginWriteSingleSamplePort([MarshalAs(UnmanagedType.U1)]bool autoStart, byte data, AsyncCallback callback, object state);

        [CLSCompliant(false)]
        IAsyncResult BeginWriteMultiSamplePort([MarshalAs(UnmanagedType.U1)]bool autoStart, uint[] data, AsyncCallback callback, object state);

        IAsyncResult BeginWriteMultiSamplePort([MarshalAs(UnmanagedType.U1)]bool autoStart, int[] data, AsyncCallback callback, object state);

        [CLSCompliant(false)]
        IAsyncResult BeginWriteMultiSamplePort([MarshalAs(UnmanagedType.U1)]bool autoStart, ushort[] data, AsyncCallback callback, object state);

        IAsyncResult BeginWriteMultiSamplePort([MarshalAs(UnmanagedType.U1)]bool autoStart, short[] data, AsyncCallback callback, object state);

        IAsyncResult BeginWriteMultiSamplePort([MarshalAs(UnmanagedType.U1)]bool autoStart, byte[] data, AsyncCallback callback, object state);

        IAsyncResult BeginWriteWaveform([MarshalAs(UnmanagedType.U1)]bool autoStart, DigitalWaveform data, AsyncCallback callback, object state);

        /// <summary>
        /// Completes any Begin overload, whichever kind of write started the operation.
        /// </summary>
        void EndWrite(IAsyncResult asyncResult);

        /// <summary>
        /// By .NET convention, an ISynchronizeInvoke object is used to run callbacks on the thread
        /// that owns it.
        /// </summary>
        ISynchronizeInvoke SynchronizingObject { get; set; }

        /// <summary>
        /// Redeclaring ToString makes it part of the interface contract, so it can be called
        /// through the interface type.
        /// </summary>
        string ToString();
    }
}
