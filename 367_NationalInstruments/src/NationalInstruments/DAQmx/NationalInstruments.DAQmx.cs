/*
 * Exposes digital reading and writing of several channels of a DaqStream through two thin façade
 * classes, a reader and a writer, which forward each read or write call to an implementation
 * object. Each constructor asks the stream for a service by a fixed Id and casts the result to the
 * matching interface; every later read, write or callback setting goes through that one private
 * field. Synchronous, memory-optimized and Begin/End asynchronous forms all forward arguments
 * unchanged. The only local logic is zeroing out counts before passing them by ref, supplying
 * ReallocationPolicy.ToGrow when no policy is given, and an obsolete SynchronizingObject property
 * that keeps nothing.
 */
namespace NationalInstruments.DAQmx
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    using NationalInstruments.Restricted;

    /// <summary>
    /// Reader façade; deriving from MarshalByRefObject lets callers in another AppDomain use it
    /// through a proxy, with calls then running where the object lives.
    /// </summary>
    public class DigitalMultiChannelReader : MarshalByRefObject, ISynchronizeCallbacks, ISupportSynchronizationContext
    {
        /// <summary>
        /// Set once in the constructor and never reassigned, so each method's result and any state
        /// between calls live in this implementation object, not in the façade.
        /// </summary>
        private IDigitalMultiChannelReader m_pImpl;

        /// <summary>
        /// A null stream throws NullReferenceException here; a service that does not implement
        /// IDigitalMultiChannelReader throws InvalidCastException, and a null service is accepted
        /// by the cast but makes every later call throw NullReferenceException.
        /// </summary>
        public DigitalMultiChannelReader(DaqStream stream)
        {
            // The Id of the internal implementation type selects which service the stream returns,
            // so the stream decides what concrete reader backs this façade.
            m_pImpl = (IDigitalMultiChannelReader) stream.GetService(NationalInstruments.DAQmx.Internal.DigitalMultiChannelReaderImpl.Id);
        }

        /// <summary>
        /// Each element type of the single-sample reads maps to a separately named method rather
        /// than an overload, because these methods differ only by return type, which C# cannot
        /// overload on.
        /// </summary>
        public bool[] ReadSingleSampleSingleLine()
        {
            return m_pImpl.ReadSingleSampleSingleLine();
        }

        public bool[,] ReadSingleSampleMultiLine()
        {
            return m_pImpl.ReadSingleSampleMultiLine();
        }

        public byte[] ReadSingleSamplePortByte()
        {
            return m_pImpl.ReadSingleSamplePortByte();
        }

        public short[] ReadSingleSamplePortInt16()
        {
            return m_pImpl.ReadSingleSamplePortInt16();
        }

        /// <summary>
        /// Marked non-CLS-compliant because ushort is not a CLS type; languages without unsigned
        /// types can still use the signed Int16 and Int32 forms.
        /// </summary>
        [CLSCompliant(false)]
        public ushort[] ReadSingleSamplePortUInt16()
        {
            return m_pImpl.ReadSingleSamplePortUInt16();
        }

        public int[] ReadSingleSamplePortInt32()
        {
            return m_pImpl.ReadSingleSamplePortInt32();
        }

        [CLSCompliant(false)]
        public uint[] ReadSingleSamplePortUInt32()
        {
            return m_pImpl.ReadSingleSamplePortUInt32();
        }

        /// <summary>
        /// samplesPerChannel is not checked here; any range or zero handling is left to the
        /// implementation.
        /// </summary>
        public byte[,] ReadMultiSamplePortByte(int samplesPerChannel)
        {
            return m_pImpl.ReadMultiSamplePortByte(samplesPerChannel);
        }

        public short[,] ReadMultiSamplePortInt16(int samplesPerChannel)
        {
            return m_pImpl.ReadMultiSamplePortInt16(samplesPerChannel);
        }

        [CLSCompliant(false)]
        public ushort[,] ReadMultiSamplePortUInt16(int samplesPerChannel)
        {
            return m_pImpl.ReadMultiSamplePortUInt16(samplesPerChannel);
        }

        public int[,] ReadMultiSamplePortInt32(int samplesPerChannel)
        {
            return m_pImpl.ReadMultiSamplePortInt32(samplesPerChannel);
        }

        [CLSCompliant(false)]
        public uint[,] ReadMultiSamplePortUInt32(int samplesPerChannel)
        {
            return m_pImpl.ReadMultiSamplePortUInt32(samplesPerChannel);
        }

        /// <summary>
        /// Two ReadWaveform overloads let the amount to read be given either as a TimeSpan or as a
        /// sample count; both return one DigitalWaveform per array element as produced by the
        /// implementation.
        /// </summary>
        public DigitalWaveform[] ReadWaveform(TimeSpan duration)
        {
            return m_pImpl.ReadWaveform(duration);
        }

        public DigitalWaveform[] ReadWaveform(int samplesPerChannel)
        {
            return m_pImpl.ReadWaveform(samplesPerChannel);
        }

        /// <summary>
        /// Passes the caller's buffer to the overload of ReadSingleSampleMultiLine that takes one;
        /// callers should take the returned array, since this method hands back whatever the
        /// implementation returns rather than data itself.
        /// </summary>
        public bool[,] MemoryOptimizedReadSingleSampleMultiLine(bool[,] data)
        {
            return m_pImpl.ReadSingleSampleMultiLine(data);
        }

        public byte[,] MemoryOptimizedReadMultiSamplePortByte(int samplesPerChannel, ref byte[,] data, ReallocationPolicy policy, out int actualNumberOfSamplesPerChannelRead)
        {
            // An out parameter must be definitely assigned before it can be passed by ref, so it
            // is zeroed first; after the call it holds the count the implementation wrote, for
            // example 0 in, 100 out after reading 100 samples per channel.
            actualNumberOfSamplesPerChannelRead = 0;
            // data is passed by ref, so the implementation can replace the caller's array variable
            // with a new one according to policy; the returned array is the one to use.
            return m_pImpl.ReadMultiSamplePortByte(samplesPerChannel, ref data, policy, ref actualNumberOfSamplesPerChannelRead);
        }

        /// <summary>
        /// Overload without a policy; it behaves like the one above with ReallocationPolicy.ToGrow.
        /// </summary>
        public byte[,] MemoryOptimizedReadMultiSamplePortByte(int samplesPerChannel, ref byte[,] data, out int actualNumberOfSamplesPerChannelRead)
        {
            actualNumberOfSamplesPerChannelRead = 0;
            // ToGrow is hard-coded here, so changing the default policy means editing every such
            // overload in both the synchronous and asynchronous forms.
            return m_pImpl.ReadMultiSamplePortByte(samplesPerChannel, ref data, ReallocationPolicy.ToGrow, ref actualNumberOfSamplesPerChannelRead);
        }

        [CLSCompliant(false)]
        public ushort[,] MemoryOptimizedReadMultiSamplePortUInt16(int samplesPerChannel, ref ushort[,] data, ReallocationPolicy policy, out int actualNumberOfSamplesPerChannelRead)
        {
            actualNumberOfSamplesPerChannelRead = 0;
            return m_pImpl.ReadMultiSamplePortUInt16(samplesPerChannel, ref data, policy, ref actualNumberOfSamplesPerChannelRead);
        }

        [CLSCompliant(false)]
        public ushort[,] MemoryOptimizedReadMultiSamplePortUInt16(int samplesPerChannel, ref ushort[,] data, out int actualNumberOfSamplesPerChannelRead)
        {
            actualNumberOfSamplesPerChannelRead = 0;
            return m_pImpl.ReadMultiSamplePortUInt16(samplesPerChannel, ref data, ReallocationPolicy.ToGrow, ref actualNumberOfSamplesPerChannelRead);
        }

        public int[,] MemoryOptimizedReadMultiSamplePortInt32(int samplesPerChannel, ref int[,] data, ReallocationPolicy policy, out int actualNumberOfSamplesPerChannelRead)
        {
            actualNumberOfSamplesPerChannelRead = 0;
            return m_pImpl.ReadMultiSamplePortInt32(samplesPerChannel, ref data, policy, ref actualNumberOfSamplesPerChannelRead);
        }

        public int[,] MemoryOptimizedReadMultiSamplePortInt32(int samplesPerChannel, ref int[,] data, out int actualNumberOfSamplesPerChannelRead)
        {
            actualNumberOfSamplesPerChannelRead = 0;
            return m_pImpl.ReadMultiSamplePortInt32(samplesPerChannel, ref data, ReallocationPolicy.ToGrow, ref actualNumberOfSamplesPerChannelRead);
        }

        [CLSCompliant(false)]
        public uint[,] MemoryOptimizedReadMultiSamplePortUInt32(int samplesPerChannel, ref uint[,] data, ReallocationPolicy policy, out int actualNumberOfSamplesPerChannelRead)
        {
            actualNumberOfSamplesPerChannelRead = 0;
            return m_pImpl.ReadMultiSamplePortUInt32(samplesPerChannel, ref data, policy, ref actualNumberOfSamplesPerChannelRead);
        }

        [CLSCompliant(false)]
        public uint[,] MemoryOptimizedReadMultiSamplePortUInt32(int samplesPerChannel, ref uint[,] data, out int actualNumberOfSamplesPerChannelRead)
        {
            actualNumberOfSamplesPerChannelRead = 0;
            return m_pImpl.ReadMultiSamplePortUInt32(samplesPerChannel, ref data, ReallocationPolicy.ToGrow, ref actualNumberOfSamplesPerChannelRead);
        }

        /// <summary>
        /// Asynchronous reads follow the Begin/End pattern: Begin returns an IAsyncResult and the
        /// matching End method, given that same object, returns the data; callback and state are
        /// handed to the implementation untouched.
        /// </summary>
        public IAsyncResult BeginReadSingleSampleSingleLine(AsyncCallback callback, object state)
        {
            return m_pImpl.BeginReadSingleSampleSingleLine(callback, state);
        }

        /// <summary>
        /// Result comes only from the implementation's matching End method; this façade keeps no
        /// record of pending operations.
        /// </summary>
        public bool[] EndReadSingleSampleSingleLine(IAsyncResult asyncResult)
        {
            return m_pImpl.EndReadSingleSampleSingleLine(asyncResult);
        }

        public IAsyncResult BeginReadSingleSampleMultiLine(AsyncCallback callback, object state)
        {
            return m_pImpl.BeginReadSingleSampleMultiLine(callback, state);
        }

        public bool[,] EndReadSingleSampleMultiLine(IAsyncResult asyncResult)
        {
            return m_pImpl.EndReadSingleSampleMultiLine(asyncResult);
        }

        public IAsyncResult BeginReadSingleSamplePortByte(AsyncCallback callback, object state)
        {
            return m_pImpl.BeginReadSingleSamplePortByte(callback, state);
        }

        public byte[] EndReadSingleSamplePortByte(IAsyncResult asyncResult)
        {
            return m_pImpl.EndReadSingleSamplePortByte(asyncResult);
        }

        public IAsyncResult BeginReadSingleSamplePortInt16(AsyncCallback callback, object state)
        {
            return m_pImpl.BeginReadSingleSamplePortInt16(callback, state);
        }

        public short[] EndReadSingleSamplePortInt16(IAsyncResult asyncResult)
        {
            return m_pImpl.EndReadSingleSamplePortInt16(asyncResult);
        }

        public IAsyncResult BeginReadSingleSamplePortUInt16(AsyncCallback callback, object state)
        {
            return m_pImpl.BeginReadSingleSamplePortUInt16(callback, state);
        }

        [CLSCompliant(false)]
        public ushort[] EndReadSingleSamplePortUInt16(IAsyncResult asyncResult)
        {
            return m_pImpl.EndReadSingleSamplePortUInt16(asyncResult);
        }

        public IAsyncResult BeginReadSingleSamplePortInt32(AsyncCallback callback, object state)
        {
            return m_pImpl.BeginReadSingleSamplePortInt32(callback, state);
        }

        public int[] EndReadSingleSamplePortInt32(IAsyncResult asyncResult)
        {
            return m_pImpl.EndReadSingleSamplePortInt32(asyncResult);
        }

        public IAsyncResult BeginReadSingleSamplePortUInt32(AsyncCallback callback, object state)
        {
            return m_pImpl.BeginReadSingleSamplePortUInt32(callback, state);
        }

        [CLSCompliant(false)]
        public uint[] EndReadSingleSamplePortUInt32(IAsyncResult asyncResult)
        {
            return m_pImpl.EndReadSingleSamplePortUInt32(asyncResult);
        }

        /// <summary>
        /// samplesPerChannel is fixed when the read starts; the End method takes only the
        /// IAsyncResult.
        /// </summary>
        public IAsyncResult BeginReadMultiSamplePortByte(int samplesPerChannel, AsyncCallback callback, object state)
        {
            return m_pImpl.BeginReadMultiSamplePortByte(samplesPerChannel, callback, state);
        }

        public byte[,] EndReadMultiSamplePortByte(IAsyncResult asyncResult)
        {
            return m_pImpl.EndReadMultiSamplePortByte(asyncResult);
        }

        public IAsyncResult BeginReadMultiSamplePortInt16(int samplesPerChannel, AsyncCallback callback, object state)
        {
            return m_pImpl.BeginReadMultiSamplePortInt16(samplesPerChannel, callback, state);
        }

        public short[,] EndReadMultiSamplePortInt16(IAsyncResult asyncResult)
        {
            return m_pImpl.EndReadMultiSamplePortInt16(asyncResult);
        }

        public IAsyncResult BeginReadMultiSamplePortUInt16(int samplesPerChannel, AsyncCallback callback, object state)
        {
            return m_pImpl.BeginReadMultiSamplePortUInt16(samplesPerChannel, callback, state);
        }

        [CLSCompliant(false)]
        public ushort[,] EndReadMultiSamplePortUInt16(IAsyncResult asyncResult)
        {
            return m_pImpl.EndReadMultiSamplePortUInt16(asyncResult);
        }

        public IAsyncResult BeginReadMultiSamplePortInt32(int samplesPerChannel, AsyncCallback callback, object state)
        {
            return m_pImpl.BeginReadMultiSamplePortInt32(samplesPerChannel, callback, state);
        }

        public int[,] EndReadMultiSamplePortInt32(IAsyncResult asyncResult)
        {
            return m_pImpl.EndReadMultiSamplePortInt32(asyncResult);
        }

        public IAsyncResult BeginReadMultiSamplePortUInt32(int samplesPerChannel, AsyncCallback callback, object state)
        {
            return m_pImpl.BeginReadMultiSamplePortUInt32(samplesPerChannel, callback, state);
        }

        [CLSCompliant(false)]
        public uint[,] EndReadMultiSamplePortUInt32(IAsyncResult asyncResult)
        {
            return m_pImpl.EndReadMultiSamplePortUInt32(asyncResult);
        }

        /// <summary>
        /// As in the synchronous form, the amount to read can be a TimeSpan or a sample count, and
        /// both Begin overloads share one EndReadWaveform.
        /// </summary>
        public IAsyncResult BeginReadWaveform(TimeSpan duration, AsyncCallback callback, object state)
        {
            return m_pImpl.BeginReadWaveform(duration, callback, state);
        }

        public IAsyncResult BeginReadWaveform(int samplesPerChannel, AsyncCallback callback, object state)
        {
            return m_pImpl.BeginReadWaveform(samplesPerChannel, callback, state);
        }

        public DigitalWaveform[] EndReadWaveform(IAsyncResult asyncResult)
        {
            return m_pImpl.EndReadWaveform(asyncResult);
        }

        /// <summary>
        /// Unlike the synchronous form, data comes last, after callback and state, and is passed by
        /// value, so the caller's variable is never replaced.
        /// </summary>
        public IAsyncResult BeginMemoryOptimizedReadSingleSampleMultiLine(AsyncCallback callback, object state, bool[,] data)
        {
            return m_pImpl.BeginReadSingleSampleMultiLine(callback, state, data);
        }

        public bool[,] EndMemoryOptimizedReadSingleSampleMultiLine(IAsyncResult asyncResult)
        {
            // Forwards to the same implementation method as EndReadSingleSampleMultiLine, so the
            // plain and memory-optimized End methods are interchangeable for this read.
            return m_pImpl.EndReadSingleSampleMultiLine(asyncResult);
        }

        /// <summary>
        /// data is passed by value, so if the implementation allocates a larger buffer the caller
        /// sees it only through the array returned by the End method, not through its own variable.
        /// </summary>
        public IAsyncResult BeginMemoryOptimizedReadMultiSamplePortByte(int samplesPerChannel, AsyncCallback callback, object state, byte[,] data, ReallocationPolicy policy)
        {
            return m_pImpl.BeginReadMultiSamplePortByte(samplesPerChannel, callback, state, data, policy);
        }

        public IAsyncResult BeginMemoryOptimizedReadMultiSamplePortByte(int samplesPerChannel, AsyncCallback callback, object state, byte[,] data)
        {
            // Defaults to ReallocationPolicy.ToGrow, matching the synchronous overloads without a
            // policy.
            return m_pImpl.BeginReadMultiSamplePortByte(samplesPerChannel, callback, state, data, ReallocationPolicy.ToGrow);
        }

        /// <summary>
        /// Pair with either BeginMemoryOptimizedReadMultiSamplePortByte overload; the count of
        /// samples per channel actually read arrives through the out parameter.
        /// </summary>
        public byte[,] EndMemoryOptimizedReadMultiSamplePortByte(IAsyncResult asyncResult, out int actualNumberOfSamplesPerChannelRead)
        {
            // Zeroed so the out parameter can be passed by ref to the implementation, which sets
            // the real count.
            actualNumberOfSamplesPerChannelRead = 0;
            return m_pImpl.EndReadMultiSamplePortByte(asyncResult, ref actualNumberOfSamplesPerChannelRead);
        }

        [CLSCompliant(false)]
        public IAsyncResult BeginMemoryOptimizedReadMultiSamplePortUInt16(int samplesPerChannel, AsyncCallback callback, object state, ushort[,] data, ReallocationPolicy policy)
        {
            return m_pImpl.BeginReadMultiSamplePortUInt16(samplesPerChannel, callback, state, data, policy);
        }

        [CLSCompliant(false)]
        public IAsyncResult BeginMemoryOptimizedReadMultiSamplePortUInt16(int samplesPerChannel, AsyncCallback callback, object state, ushort[,] data)
        {
            return m_pImpl.BeginReadMultiSamplePortUInt16(samplesPerChannel, callback, state, data, ReallocationPolicy.ToGrow);
        }

        public IAsyncResult BeginMemoryOptimizedReadMultiSamplePortInt32(int samplesPerChannel, AsyncCallback callback, object state, int[,] data, ReallocationPolicy policy)
        {
            return m_pImpl.BeginReadMultiSamplePortInt32(samplesPerChannel, callback, state, data, policy);
        }

        public IAsyncResult BeginMemoryOptimizedReadMultiSamplePortInt32(int samplesPerChannel, AsyncCallback callback, object state, int[,] data)
        {
            return m_pImpl.BeginReadMultiSamplePortInt32(samplesPerChannel, callback, state, data, ReallocationPolicy.ToGrow);
        }

        /// <summary>
        /// Completes either BeginMemoryOptimizedReadMultiSamplePortUInt16 overload; the count is
        /// zeroed then set by the implementation, as in the Byte form.
        /// </summary>
        [CLSCompliant(false)]
        public ushort[,] EndMemoryOptimizedReadMultiSamplePortUInt16(IAsyncResult asyncResult, out int actualNumberOfSamplesPerChannelRead)
        {
            actualNumberOfSamplesPerChannelRead = 0;
            return m_pImpl.EndReadMultiSamplePortUInt16(asyncResult, ref actualNumberOfSamplesPerChannelRead);
        }

        /// <summary>
        /// Completes either BeginMemoryOptimizedReadMultiSamplePortInt32 overload, reporting the
        /// samples per channel read through the out parameter.
        /// </summary>
        public int[,] EndMemoryOptimizedReadMultiSamplePortInt32(IAsyncResult asyncResult, out int actualNumberOfSamplesPerChannelRead)
        {
            actualNumberOfSamplesPerChannelRead = 0;
            return m_pImpl.EndReadMultiSamplePortInt32(asyncResult, ref actualNumberOfSamplesPerChannelRead);
        }

        [CLSCompliant(false)]
        public IAsyncResult BeginMemoryOptimizedReadMultiSamplePortUInt32(int samplesPerChannel, AsyncCallback callback, object state, uint[,] data, ReallocationPolicy policy)
        {
            return m_pImpl.BeginReadMultiSamplePortUInt32(samplesPerChannel, callback, state, data, policy);
        }

        [CLSCompliant(false)]
        public IAsyncResult BeginMemoryOptimizedReadMultiSamplePortUInt32(int samplesPerChannel, AsyncCallback callback, object state, uint[,] data)
        {
            return m_pImpl.BeginReadMultiSamplePortUInt32(samplesPerChannel, callback, state, data, ReallocationPolicy.ToGrow);
        }

        /// <summary>
        /// Completes either BeginMemoryOptimizedReadMultiSamplePortUInt32 overload in the same way
        /// as the other memory-optimized End methods.
        /// </summary>
        [CLSCompliant(false)]
        public uint[,] EndMemoryOptimizedReadMultiSamplePortUInt32(IAsyncResult asyncResult, out int actualNumberOfSamplesPerChannelRead)
        {
            actualNumberOfSamplesPerChannelRead = 0;
            return m_pImpl.EndReadMultiSamplePortUInt32(asyncResult, ref actualNumberOfSamplesPerChannelRead);
        }

        /// <summary>
        /// Hidden from editors and marked obsolete; kept as a public virtual member, but it neither
        /// stores nor uses a synchronizing object.
        /// </summary>
        [Obsolete("Use SynchronizeCallbacks to specify that the object marshals callbacks across threads appropriately."), EditorBrowsable(EditorBrowsableState.Never)]
        public virtual ISynchronizeInvoke SynchronizingObject
        {
            get
            {
                // Always returns null, whatever was assigned.
                return null;
            }

            // Discards the assigned value.
            set
            {
            }
        }

        /// <summary>
        /// The setting lives in the implementation, so reading it back returns whatever the
        /// implementation holds.
        /// </summary>
        public virtual bool SynchronizeCallbacks
        {
            // MarshalAs U1 makes the bool cross interop boundaries as a single byte in both getter
            // and setter.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return m_pImpl.SynchronizeCallbacks;
            }

            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                m_pImpl.SynchronizeCallbacks = value;
            }
        }

        /// <summary>
        /// Returns the runtime type name, so a subclass reports its own name; no stream or channel
        /// details appear.
        /// </summary>
        public override string ToString()
        {
            return GetType().Name;
        }
    }

    /// <summary>
    /// Writer façade, built like the reader: a MarshalByRefObject whose every write is forwarded to
    /// one implementation object taken from the stream.
    /// </summary>
    public class DigitalMultiChannelWriter : MarshalByRefObject, ISynchronizeCallbacks, ISupportSynchronizationContext
    {
        /// <summary>
        /// Assigned once in the constructor; all write behaviour and the callback setting come from
        /// this object.
        /// </summary>
        private IDigitalMultiChannelWriter m_pImpl;

        /// <summary>
        /// Fails as the reader constructor does: NullReferenceException for a null stream,
        /// InvalidCastException for a service of the wrong type, and later NullReferenceException
        /// on every call if the service is null.
        /// </summary>
        public DigitalMultiChannelWriter(DaqStream stream)
        {
            // The Id of the internal writer implementation selects the service, so the stream
            // decides what backs this façade.
            m_pImpl = (IDigitalMultiChannelWriter) stream.GetService(NationalInstruments.DAQmx.Internal.DigitalMultiChannelWriterImpl.Id);
        }

        /// <summary>
        /// autoStart and data are forwarded unchanged; their meaning and validation are up to the
        /// implementation.
        /// </summary>
        public void WriteSingleSampleSingleLine([MarshalAs(UnmanagedType.U1)] bool autoStart, bool[] data)
        {
            m_pImpl.WriteSingleSampleSingleLine(autoStart, data);
        }

        /// <summary>
        /// The two-dimensional bool array is forwarded as is; its expected dimensions are defined
        /// by the implementation.
        /// </summary>
        public void WriteSingleSampleMultiLine([MarshalAs(UnmanagedType.U1)] bool autoStart, bool[,] data)
        {
            m_pImpl.WriteSingleSampleMultiLine(autoStart, data);
        }

        /// <summary>
        /// WriteSingleSamplePort is overloaded by array element type, unlike the reader's
        /// separately named methods, because here the type appears in a parameter; the compile-time
        /// element type of data picks the overload.
        /// </summary>
        public void WriteSingleSamplePort([MarshalAs(UnmanagedType.U1)] bool autoStart, byte[] data)
        {
            m_pImpl.WriteSingleSamplePort(autoStart, data);
        }

        public void WriteSingleSamplePort([MarshalAs(UnmanagedType.U1)] bool autoStart, short[] data)
        {
            m_pImpl.WriteSingleSamplePort(autoStart, data);
        }

        [CLSCompliant(false)]
        public void WriteSingleSamplePort([MarshalAs(UnmanagedType.U1)] bool autoStart, ushort[] data)
        {
            m_pImpl.WriteSingleSamplePort(autoStart, data);
        }

        public void WriteSingleSamplePort([MarshalAs(UnmanagedType.U1)] bool autoStart, int[] data)
        {
            m_pImpl.WriteSingleSamplePort(autoStart, data);
        }

        [CLSCompliant(false)]
        public void WriteSingleSamplePort([MarshalAs(UnmanagedType.U1)] bool autoStart, uint[] data)
        {
            m_pImpl.WriteSingleSamplePort(autoStart, data);
        }

        /// <summary>
        /// Multi-sample writes take two-dimensional arrays of the same element types as the
        /// single-sample port writes.
        /// </summary>
        public void WriteMultiSamplePort([MarshalAs(UnmanagedType.U1)] bool autoStart, byte[,] data)
        {
            m_pImpl.WriteMultiSamplePort(autoStart, data);
        }

        public void WriteMultiSamplePort([MarshalAs(UnmanagedType.U1)] bool autoStart, short[,] data)
        {
            m_pImpl.WriteMultiSamplePort(autoStart, data);
        }

        [CLSCompliant(false)]
        public void WriteMultiSamplePort([MarshalAs(UnmanagedType.U1)] bool autoStart, ushort[,] data)
        {
            m_pImpl.WriteMultiSamplePort(autoStart, data);
        }

        public void WriteMultiSamplePort([MarshalAs(UnmanagedType.U1)] bool autoStart, int[,] data)
        {
            m_pImpl.WriteMultiSamplePort(autoStart, data);
        }

        [CLSCompliant(false)]
        public void WriteMultiSamplePort([MarshalAs(UnmanagedType.U1)] bool autoStart, uint[,] data)
        {
            m_pImpl.WriteMultiSamplePort(autoStart, data);
        }

        /// <summary>
        /// Waveform data is forwarded as an array of DigitalWaveform objects.
        /// </summary>
        public void WriteWaveform([MarshalAs(UnmanagedType.U1)] bool autoStart, DigitalWaveform[] data)
        {
            m_pImpl.WriteWaveform(autoStart, data);
        }

        /// <summary>
        /// Asynchronous writes start here and are completed by EndWrite with the returned
        /// IAsyncResult; callback and state go to the implementation unchanged.
        /// </summary>
        public IAsyncResult BeginWriteSingleSampleSingleLine([MarshalAs(UnmanagedType.U1)] bool autoStart, bool[] data, AsyncCallback callback, object state)
        {
            return m_pImpl.BeginWriteSingleSampleSingleLine(autoStart, data, callback, state);
        }

        public IAsyncResult BeginWriteSingleSampleMultiLine([MarshalAs(UnmanagedType.U1)] bool autoStart, bool[,] data, AsyncCallback callback, object state)
        {
            return m_pImpl.BeginWriteSingleSampleMultiLine(autoStart, data, callback, state);
        }

        /// <summary>
        /// Each BeginWriteSingleSamplePort overload is chosen by the element type of data, as in
        /// the synchronous form.
        /// </summary>
        public IAsyncResult BeginWriteSingleSamplePort([MarshalAs(UnmanagedType.U1)] bool autoStart, byte[] data, AsyncCallback callback, object state)
        {
            return m_pImpl.BeginWriteSingleSamplePort(autoStart, data, callback, state);
        }

        public IAsyncResult BeginWriteSingleSamplePort([MarshalAs(UnmanagedType.U1)] bool autoStart, short[] data, AsyncCallback callback, object state)
        {
            return m_pImpl.BeginWriteSingleSamplePort(autoStart, data, callback, state);
        }

        [CLSCompliant(false)]
        public IAsyncResult BeginWriteSingleSamplePort([MarshalAs(UnmanagedType.U1)] bool autoStart, ushort[] data, AsyncCallback callback, object state)
        {
            return m_pImpl.BeginWriteSingleSamplePort(autoStart, data, callback, state);
        }

        public IAsyncResult BeginWriteSingleSamplePort([MarshalAs(UnmanagedType.U1)] bool autoStart, int[] data, AsyncCallback callback, object state)
        {
            return m_pImpl.BeginWriteSingleSamplePort(autoStart, data, callback, state);
        }

        [CLSCompliant(false)]
        public IAsyncResult BeginWriteSingleSamplePort([MarshalAs(UnmanagedType.U1)] bool autoStart, uint[] data, AsyncCallback callback, object state)
        {
            return m_pImpl.BeginWriteSingleSamplePort(autoStart, data, callback, state);
        }

        /// <summary>
        /// Multi-sample Begin overloads mirror the synchronous WriteMultiSamplePort set, one per
        /// element type.
        /// </summary>
        public IAsyncResult BeginWriteMultiSamplePort([MarshalAs(UnmanagedType.U1)] bool autoStart, byte[,] data, AsyncCallback callback, object state)
        {
            return m_pImpl.BeginWriteMultiSamplePort(autoStart, data, callback, state);
        }

        public IAsyncResult BeginWriteMultiSamplePort([MarshalAs(UnmanagedType.U1)] bool autoStart, short[,] data, AsyncCallback callback, object state)
        {
            return m_pImpl.BeginWriteMultiSamplePort(autoStart, data, callback, state);
        }

        [CLSCompliant(false)]
        public IAsyncResult BeginWriteMultiSamplePort([MarshalAs(UnmanagedType.U1)] bool autoStart, ushort[,] data, AsyncCallback callback, object state)
        {
            return m_pImpl.BeginWriteMultiSamplePort(autoStart, data, callback, state);
        }

        public IAsyncResult BeginWriteMultiSamplePort([MarshalAs(UnmanagedType.U1)] bool autoStart, int[,] data, AsyncCallback callback, object state)
        {
            return m_pImpl.BeginWriteMultiSamplePort(autoStart, data, callback, state);
        }

        [CLSCompliant(false)]
        public IAsyncResult BeginWriteMultiSamplePort([MarshalAs(UnmanagedType.U1)] bool autoStart, uint[,] data, AsyncCallback callback, object state)
        {
            return m_pImpl.BeginWriteMultiSamplePort(autoStart, data, callback, state);
        }

        /// <summary>
        /// Starts an asynchronous waveform write, completed by the same EndWrite as all other
        /// writes.
        /// </summary>
        public IAsyncResult BeginWriteWaveform([MarshalAs(UnmanagedType.U1)] bool autoStart, DigitalWaveform[] data, AsyncCallback callback, object state)
        {
            return m_pImpl.BeginWriteWaveform(autoStart, data, callback, state);
        }

        /// <summary>
        /// One EndWrite serves every BeginWrite overload because writes return no data; it only
        /// hands the IAsyncResult to the implementation.
        /// </summary>
        public void EndWrite(IAsyncResult asyncResult)
        {
            m_pImpl.EndWrite(asyncResult);
        }

        /// <summary>
        /// Obsolete and hidden from editors, like the reader's property; nothing is stored.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Obsolete("Use SynchronizeCallbacks to specify that the object marshals callbacks across threads appropriately.")]
        public virtual ISynchronizeInvoke SynchronizingObject
        {
            get
            {
                // Always null, regardless of any earlier assignment.
                return null;
            }

            // The value is ignored.
            set
            {
            }
        }

        /// <summary>
        /// Reads and writes the implementation's setting directly, so reader and writer each
        /// control callback synchronization for their own implementation only.
        /// </summary>
        public virtual bool SynchronizeCallbacks
        {
            // Marshals the bool as one byte, as in the reader.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return m_pImpl.SynchronizeCallbacks;
            }

            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                m_pImpl.SynchronizeCallbacks = value;
            }
        }

        /// <summary>
        /// Reports only the runtime type name, so subclasses report their own names.
        /// </summary>
        public override string ToString()
        {
            return GetType().Name;
        }
    }
}
