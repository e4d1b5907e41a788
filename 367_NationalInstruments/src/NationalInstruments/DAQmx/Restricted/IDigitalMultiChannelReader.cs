/*
 * A multi-channel digital reader contract, hidden from editor completion. It returns arrays sized
 * across channels: single-sample reads give one-dimensional arrays and multi-sample reads give
 * two-dimensional ones, each as bool lines, byte, signed or unsigned port values, or a
 * DigitalWaveform array. Every synchronous read has a Begin/End pair. The IAsyncResult from a
 * Begin call is passed to the matching End method, which returns the same type as the synchronous
 * twin. SynchronizingObject names the object used to marshal calls to a control's thread.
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
    public interface IDigitalMultiChannelReader
    {

        /// <summary>
        /// Gets or sets the object used to marshal calls to the control's thread.
        /// </summary>
        System.ComponentModel.ISynchronizeInvoke SynchronizingObject { get; set; }

        // Single sample methods.
        bool[] ReadSingleSampleSingleLine();
        /// <summary>
        /// Adds a second dimension over the single-line read's one-dimensional result, so it cannot
        /// share that method's return type or name.
        /// </summary>
        bool[,] ReadSingleSampleMultiLine();
        byte[] ReadSingleSamplePortByte();
        short[] ReadSingleSamplePortInt16();
        /// <summary>
        /// ushort and uint are not part of the Common Language Specification, so members that
        /// return them are marked CLSCompliant(false). The byte and signed variants need no mark.
        /// </summary>
        [CLSCompliant(false)]
        ushort[] ReadSingleSamplePortUInt16();
        int[] ReadSingleSamplePortInt32();
        [CLSCompliant(false)]
        uint[] ReadSingleSamplePortUInt32();

        // Multiple sample methods.
        byte[,] ReadMultiSamplePortByte(int samplesPerChannel);
        short[,] ReadMultiSamplePortInt16(int samplesPerChannel);
        [CLSCompliant(false)]
        ushort[,] ReadMultiSamplePortUInt16(int samplesPerChannel);
        int[,] ReadMultiSamplePortInt32(int samplesPerChannel);
        [CLSCompliant(false)]
        uint[,] ReadMultiSamplePortUInt32(int samplesPerChannel);

        // Waveforms methods.
        DigitalWaveform[] ReadWaveform(int samplesPerChannel);
        
        //Async methods.
        IAsyncResult BeginReadSingleSampleSingleLine(AsyncCallback callback, object state);
        /// <summary>
        /// Each End method returns exactly the type of its synchronous counterpart, so the same
        /// code can handle results from either path.
        /// </summary>
        bool[] EndReadSingleSampleSingleLine(IAsyncResult asyncResult);

        IAsyncResult BeginReadSingleSampleMultiLine(AsyncCallback callback, object state);
        bool[,] EndReadSingleSampleMultiLine(IAsyncResult asyncResult);

        IAsyncResult BeginReadSingleSamplePortByte(AsyncCallback callback, object state);
        byte[] EndReadSingleSamplePortByte(IAsyncResult asyncResult);

        IAsyncResult BeginReadSingleSamplePortInt16(AsyncCallback callback, object state);
        short[] EndReadSingleSamplePortInt16(IAsyncResult asyncResult);

        IAsyncResult BeginReadSingleSamplePortUInt16(AsyncCallback callback, object state);
        [CLSCompliant(false)]
        ushort[] EndReadSingleSamplePortUInt16(IAsyncResult asyncResult);

        IAsyncResult BeginReadSingleSamplePortInt32(AsyncCallback callback, object state);
        int[] EndReadSingleSamplePortInt32(IAsyncResult asyncResult);

        IAsyncResult BeginReadSingleSamplePortUInt32(AsyncCallback callback, object state);
        [CLSCompliant(false)]
        uint[] EndReadSingleSamplePortUInt32(IAsyncResult asyncResult);

        /// <summary>
        /// The sample count goes only to Begin. End receives just the IAsyncResult, so the shape of
        /// the returned array is fixed when the read is started.
        /// </summary>
        IAsyncResult BeginReadMultiSamplePortByte(int samplesPerChannel, AsyncCallback callback, object state);
        byte[,] EndReadMultiSamplePortByte(IAsyncResult asyncResult);

        IAsyncResult BeginReadMultiSamplePortInt16(int samplesPerChannel, AsyncCallback callback, object state);
        short[,] EndReadMultiSamplePortInt16(IAsyncResult asyncResult);

        IAsyncResult BeginReadMultiSamplePortUInt16(int samplesPerChannel, AsyncCallback callback, object state);
        [CLSCompliant(false)]
        ushort[,] EndReadMultiSamplePortUInt16(IAsyncResult asyncResult);

        IAsyncResult BeginReadMultiSamplePortInt32(int samplesPerChannel, AsyncCallback callback, object state);
        int[,] EndReadMultiSamplePortInt32(IAsyncResult asyncResult);

        IAsyncResult BeginReadMultiSamplePortUInt32(int samplesPerChannel, AsyncCallback callback, object state);
        [CLSCompliant(false)]
        uint[,] EndReadMultiSamplePortUInt32(IAsyncResult asyncResult);

        // Waveform.
        IAsyncResult BeginReadWaveform(int samplesPerChannel, AsyncCallback callback, object state);
        DigitalWaveform[] EndReadWaveform(IAsyncResult asyncResult);

        /// <summary>
        /// Restating ToString puts it in the interface's own member list. Any implementing class
        /// already satisfies it through the ToString it inherits from object.
        /// </summary>
        string ToString();
    }
}
