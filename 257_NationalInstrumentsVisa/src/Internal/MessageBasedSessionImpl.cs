using System;
using System.Text;
using System.Diagnostics.CodeAnalysis;
using Ivi.Visa;
using Ivi.Visa.FormattedIO;

namespace NationalInstruments.Visa.Internal
{
    /// <summary>
    /// Raw and formatted message I/O for one session: synchronous reads and writes, asynchronous
    /// operations completed through the IO completion event, triggers, clears and status bytes.
    /// </summary>
    internal class MessageBasedSessionImpl : IMessageBasedRawIO
    {
        /// <summary>
        /// Non-ASCII characters or bytes throw instead of becoming '?'. Each character is therefore
        /// exactly one byte, so string lengths can serve as byte counts.
        /// </summary>
        private static Encoding _throwingASCIIEncoding = Encoding.GetEncoding("us-ascii", new EncoderExceptionFallback(), new DecoderExceptionFallback());

        internal Session _session;
        private INativeVisaSession _nativeSession;
        /// <summary>
        /// Set only when the session is a MessageBasedSession, otherwise null.
        /// </summary>
        private Lazy<IMessageBasedFormattedIO> _formattedIO;
        /// <summary>
        /// Kept in a field because native code holds this delegate. If it were garbage collected,
        /// the callback would call into freed memory.
        /// </summary>
        private VisaDllEventHandler _ioCompletionDllEventHandler;

        internal const EventType IOCompletionEventType = EventType.IOCompletion;
        /// <summary>
        /// Used by the parameterless Read. Responses longer than this need further reads.
        /// </summary>
        private const long DefaultReadBufferSize = 1024;
        private const short HandlerEventMechanism = 2;
        private const int ErrorInvalidEvent = unchecked((int)0xbfff0026);
        internal delegate void OnIOCompletion(int jobId, int jobStatus, long count);
        /// <summary>
        /// Pending VisaAsyncResult objects attach to this event through AddEventHandler and
        /// RemoveEventHandler.
        /// </summary>
        private event OnIOCompletion _ioCompletionEvent;

        internal MessageBasedSessionImpl(Session session)
        {
            _session = session;
            _nativeSession = _session.NativeSession;

            if (session is MessageBasedSession)
            {
                // Lazy, so the formatted layer is built only when FormattedIO is first read.
                _formattedIO = new Lazy<Ivi.Visa.IMessageBasedFormattedIO>(
                    () => new MessageBasedFormattedIO((MessageBasedSession)session));
            }

            // Call VISA to say what function to call when an I/O Completion event occurs.
            _ioCompletionDllEventHandler = new VisaDllEventHandler(OnIOCompletionCallback);
            // The handler is installed once per session. Events reach it only after
            // BeginAsyncOperation enables them.
            ErrorChecker.CheckStatusAndThrow(NativeMethods.viInstallHandler(
                _session.VisaHandle,
                IOCompletionEventType,
                _ioCompletionDllEventHandler));
        }

        private void AddEventHandler(OnIOCompletion handler)
        {
            _ioCompletionEvent += handler;
        }

        private void RemoveEventHandler(OnIOCompletion handler)
        {
            _ioCompletionEvent -= handler;
        }

        internal IOProtocol IOProtocol
        {
            get
            {
                return IOProtocolMap.ToStandard(_nativeSession.GetAttributeInt16(NativeVisaAttribute.IOProtocol));
            }

            set
            {
                _nativeSession.SetAttributeInt16(NativeVisaAttribute.IOProtocol, IOProtocolMap.ToNative(value));
            }
        }

        internal bool SendEndEnabled
        {
            get
            {
                return _nativeSession.GetAttributeBoolean(NativeVisaAttribute.SendEndEnabled);
            }

            set
            {
                _nativeSession.SetAttributeBoolean(NativeVisaAttribute.SendEndEnabled, value);
            }
        }

        internal byte TerminationCharacter
        {
            get
            {
                return _nativeSession.GetAttributeByte(NativeVisaAttribute.TerminationCharacter);
            }

            set
            {
                _nativeSession.SetAttributeByte(NativeVisaAttribute.TerminationCharacter, value);
            }
        }

        internal bool TerminationCharacterEnabled
        {
            get
            {
                return _nativeSession.GetAttributeBoolean(NativeVisaAttribute.TerminationCharacterEnabled);
            }

            set
            {
                _nativeSession.SetAttributeBoolean(NativeVisaAttribute.TerminationCharacterEnabled, value);
            }
        }

        [CLSCompliant(false)]
        internal IMessageBasedFormattedIO FormattedIO
        {
            get
            {
                // Null for sessions that are not a MessageBasedSession.
                return _formattedIO == null ? null : _formattedIO.Value;
            }
        }

        [CLSCompliant(false)]
        internal IMessageBasedRawIO RawIO
        {
            get { return this; }
        }

        internal void AssertTrigger()
        {
            _session.CheckDisposedAndThrow();
            _session.CheckStatusAndThrow(NativeMethods.viAssertTrigger(_session.VisaHandle, NativeTriggerProtocol.Default));
        }

        internal void Clear()
        {
            _session.CheckDisposedAndThrow();

            // Checking IsValueCreated avoids building the formatted layer just to empty it.
            // Discarding before the device clear keeps stale buffered data from being returned
            // afterwards.
            if (_formattedIO != null && _formattedIO.IsValueCreated)
            {
                _formattedIO.Value.DiscardBuffers();
            }

            _session.CheckStatusAndThrow(NativeMethods.viClear(_session.VisaHandle));
        }

        internal StatusByteFlags ReadStatusByte()
        {
            _session.CheckDisposedAndThrow();

            short readStatusByte;
            _session.CheckStatusAndThrow(NativeMethods.viReadSTB(_session.VisaHandle, out readStatusByte));
            // The native status byte arrives as a short and is cast straight to the flags, with no
            // bits masked.
            return (StatusByteFlags)readStatusByte;
        }

        #region IMessageBasedRawIO Members

        public void AbortAsyncOperation(IVisaAsyncResult result)
        {
            _session.CheckDisposedAndThrow();
            ErrorChecker.CheckNullAndThrow(result, "result");

            // Only results created by this class hold the native job that can be aborted.
            VisaAsyncResult visaResult = result as VisaAsyncResult;
            if (visaResult == null)
            {
                throw new ArgumentException("The given asynchronous result is invalid for this method.");
            }

            visaResult.AbortOperation(_session.VisaHandle);
        }

        /// <summary>
        /// Instructs VISA to read data from an instrument or interface asynchronously.
        /// </summary>
        /// <param name="buffer">Data buffer that will receive read bytes.</param>
        /// <param name="index">Index of the beginning element of a buffer that will receive read bytes.</param>
        /// <param name="count">Number of the buffer elements in which requested read bytes will be stored.</param>
        /// <param name="callback">Optional callback that will be invoked when read operation is completed.</param>
        /// <param name="state">Optional state object that can be supplied for use in the completion callback.</param>
        /// <returns>Instance of the object that implements IVisaAsyncResult interface to represent pending asynchronous read operation.</returns>
        [CLSCompliant(false)]
        public IVisaAsyncResult BeginRead(byte[] buffer, long index, long count, VisaAsyncCallback callback, object state)
        {
            ErrorChecker.CheckNullAndThrow(buffer, "buffer");
            ErrorChecker.CheckNegativeAndThrow(index, "index");
            ErrorChecker.CheckNegativeAndThrow(count, "count");
            // Ensures count elements fit after index. The buffer-only overloads skip this check
            // because they use the whole array.
            ErrorChecker.CheckBufferCapacityAndThrow(buffer, index, "index", count);

            return BeginReadImpl(buffer, index, count, callback, state, false);
        }

        /// <summary>
        /// Instructs VISA to read data from an instrument or interface asynchronously.
        /// </summary>
        /// <param name="buffer">Data buffer that will receive read bytes.</param>
        /// <param name="callback">Optional callback that will be invoked when read operation is completed.</param>
        /// <param name="state">Optional state object that can be supplied for use in the completion callback.</param>
        /// <returns>Instance of the object that implements IVisaAsyncResult interface to represent pending asynchronous read operation.</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0#", Justification = "Arguments is being validated.")]
        [CLSCompliant(false)]
        public IVisaAsyncResult BeginRead(byte[] buffer, VisaAsyncCallback callback, object state)
        {
            ErrorChecker.CheckNullAndThrow(buffer, "buffer");
            // The whole array is used, so an empty array starts a zero-length read.
            return BeginReadImpl(buffer, 0, buffer.GetLongLength(0), callback, state, false);
        }

        /// <summary>
        /// Instructs VISA to read data from an instrument or interface asynchronously.
        /// </summary>
        /// <param name="buffer">Data buffer that will receive read bytes.</param>
        /// <param name="index">Index of the beginning element of a buffer that will receive read bytes.</param>
        /// <param name="count">Number of the buffer elements in which requested read bytes will be stored.</param>
        /// <param name="state">Optional state object that can be supplied for use in the completion callback.</param>
        /// <returns>Instance of the object that implements IVisaAsyncResult interface to represent pending asynchronous read operation.</returns>
        [CLSCompliant(false)]
        public IVisaAsyncResult BeginRead(byte[] buffer, long index, long count, object state)
        {
            ErrorChecker.CheckNullAndThrow(buffer, "buffer");
            ErrorChecker.CheckNegativeAndThrow(index, "index");
            ErrorChecker.CheckNegativeAndThrow(count, "count");
            ErrorChecker.CheckBufferCapacityAndThrow(buffer, index, "index", count);

            return BeginReadImpl(buffer, index, count, null, state, false);
        }

        /// <summary>
        /// Instructs VISA to read data from an instrument or interface asynchronously.
        /// </summary>
        /// <param name="buffer">Data buffer that will receive read bytes.</param>
        /// <param name="index">Index of the beginning element of a buffer that will receive read bytes.</param>
        /// <param name="count">Number of the buffer elements in which requested read bytes will be stored.</param>
        /// <returns>Instance of the object that implements IVisaAsyncResult interface to represent pending asynchronous read operation.</returns>
        [CLSCompliant(false)]
        public IVisaAsyncResult BeginRead(byte[] buffer, long index, long count)
        {
            ErrorChecker.CheckNullAndThrow(buffer, "buffer");
            ErrorChecker.CheckNegativeAndThrow(index, "index");
            ErrorChecker.CheckNegativeAndThrow(count, "count");
            ErrorChecker.CheckBufferCapacityAndThrow(buffer, index, "index", count);

            return BeginReadImpl(buffer, index, count, null, null, false);
        }

        /// <summary>
        /// Instructs VISA to read data from an instrument or interface asynchronously.
        /// </summary>
        /// <param name="buffer">Data buffer that will receive read bytes.</param>
        /// <param name="state">Optional state object that can be supplied for use in the completion callback.</param>
        /// <returns>Instance of the object that implements IVisaAsyncResult interface to represent pending asynchronous read operation.</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0#", Justification = "Arguments is being validated.")]
        [CLSCompliant(false)]
        public IVisaAsyncResult BeginRead(byte[] buffer, object state)
        {
            ErrorChecker.CheckNullAndThrow(buffer, "buffer");
            return BeginReadImpl(buffer, 0, buffer.GetLongLength(0), null, state, false);
        }

        /// <summary>
        /// Instructs VISA to read data from an instrument or interface asynchronously.
        /// </summary>
        /// <param name="buffer">Data buffer that will receive read bytes.</param>
        /// <returns>Instance of the object that implements IVisaAsyncResult interface to represent pending asynchronous read operation.</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0#", Justification = "Arguments is being validated.")]
        [CLSCompliant(false)]
        public IVisaAsyncResult BeginRead(byte[] buffer)
        {
            ErrorChecker.CheckNullAndThrow(buffer, "buffer");
            return BeginReadImpl(buffer, 0, buffer.GetLongLength(0), null, null, false);
        }

        /// <summary>
        /// Instructs VISA to read data from an instrument or interface asynchronously.
        /// </summary>
        /// <param name="count">Size of internal buffer for read bytes.</param>
        /// <param name="callback">Optional callback that will be invoked when read operation is completed.</param>
        /// <param name="state">Optional state object that can be supplied for use in the completion callback.</param>
        /// <returns>Instance of the object that implements IVisaAsyncResult interface to represent pending asynchronous read operation.</returns>
        public IVisaAsyncResult BeginRead(int count, VisaAsyncCallback callback, object state)
        {
            ErrorChecker.CheckNegativeAndThrow(count, "count");
            // Only the overloads that allocate the array here pass resizeBuffer as true. The
            // caller never sees this array before completion.
            byte[] buffer = new byte[count];
            return BeginReadImpl(buffer, 0, count, callback, state, true);
        }

        /// <summary>
        /// Instructs VISA to read data from an instrument or interface asynchronously.
        /// </summary>
        /// <param name="count">Size of internal buffer for read bytes.</param>
        /// <param name="state">Optional state object that can be supplied for use in the completion callback.</param>
        /// <returns>Instance of the object that implements IVisaAsyncResult interface to represent pending asynchronous read operation.</returns>
        public IVisaAsyncResult BeginRead(int count, object state)
        {
            ErrorChecker.CheckNegativeAndThrow(count, "count");
            byte[] buffer = new byte[count];
            return BeginReadImpl(buffer, 0, count, null, state, true);
        }

        /// <summary>
        /// Instructs VISA to read data from an instrument or interface asynchronously.
        /// </summary>
        /// <param name="count">Size of internal buffer for read bytes.</param>
        /// <returns>Instance of the object that implements IVisaAsyncResult interface to represent pending asynchronous read operation.</returns>
        public IVisaAsyncResult BeginRead(int count)
        {
            ErrorChecker.CheckNegativeAndThrow(count, "count");
            byte[] buffer = new byte[count];
            return BeginReadImpl(buffer, 0, count, null, null, true);
        }

        /// <summary>
        /// Instructs VISA to write data to an instrument or interface asynchronously.
        /// </summary>
        /// <param name="buffer">Data buffer with bytes to be written.</param>
        /// <param name="index">Index of the beginning element of a buffer with bytes to be written.</param>
        /// <param name="count">Number of the buffer elements with bytes to be written.</param>
        /// <param name="callback">Optional callback that will be invoked when write operation is completed.</param>
        /// <param name="state">Optional state object that can be supplied for use in the completion callback.</param>
        /// <returns>Instance of the object that implements IVisaAsyncResult interface to represent pending asynchronous write operation.</returns>
        [CLSCompliant(false)]
        public IVisaAsyncResult BeginWrite(byte[] buffer, long index, long count, VisaAsyncCallback callback, object state)
        {
            ErrorChecker.CheckNullAndThrow(buffer, "buffer");
            ErrorChecker.CheckNegativeAndThrow(index, "index");
            ErrorChecker.CheckNegativeAndThrow(count, "count");
            ErrorChecker.CheckBufferCapacityAndThrow(buffer, index, "index", count);

            return BeginWriteImpl(buffer, index, count, callback, state);
        }

        /// <summary>
        /// Instructs VISA to write data to an instrument or interface asynchronously.
        /// </summary>
        /// <param name="buffer">Data buffer with bytes to be written.</param>
        /// <param name="callback">Optional callback that will be invoked when write operation is completed.</param>
        /// <param name="state">Optional state object that can be supplied for use in the completion callback.</param>
        /// <returns>Instance of the object that implements IVisaAsyncResult interface to represent pending asynchronous write operation.</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0#", Justification = "Arguments is being validated.")]
        [CLSCompliant(false)]
        public IVisaAsyncResult BeginWrite(byte[] buffer, VisaAsyncCallback callback, object state)
        {
            ErrorChecker.CheckNullAndThrow(buffer, "buffer");
            return BeginWriteImpl(buffer, 0, buffer.GetLongLength(0), callback, state);
        }

        /// <summary>
        /// Instructs VISA to write data to an instrument or interface asynchronously.
        /// </summary>
        /// <param name="buffer">Data buffer with bytes to be written.</param>
        /// <param name="index">Index of the beginning element of a buffer with bytes to be written.</param>
        /// <param name="count">Number of the buffer elements with bytes to be written.</param>
        /// <param name="state">Optional state object that can be supplied for use in the completion callback.</param>
        /// <returns>Instance of the object that implements IVisaAsyncResult interface to represent pending asynchronous write operation.</returns>
        [CLSCompliant(false)]
        public IVisaAsyncResult BeginWrite(byte[] buffer, long index, long count, object state)
        {
            ErrorChecker.CheckNullAndThrow(buffer, "buffer");
            ErrorChecker.CheckNegativeAndThrow(index, "index");
            ErrorChecker.CheckNegativeAndThrow(count, "count");
            ErrorChecker.CheckBufferCapacityAndThrow(buffer, index, "index", count);

            return BeginWriteImpl(buffer, index, count, null, state);
        }

        /// <summary>
        /// Instructs VISA to write data to an instrument or interface asynchronously.
        /// </summary>
        /// <param name="buffer">Data buffer with bytes to be written.</param>
        /// <param name="index">Index of the beginning element of a buffer with bytes to be written.</param>
        /// <param name="count">Number of the buffer elements with bytes to be written.</param>
        /// <returns>Instance of the object that implements IVisaAsyncResult interface to represent pending asynchronous write operation.</returns>
        [CLSCompliant(false)]
        public IVisaAsyncResult BeginWrite(byte[] buffer, long index, long count)
        {
            ErrorChecker.CheckNullAndThrow(buffer, "buffer");
            ErrorChecker.CheckNegativeAndThrow(index, "index");
            ErrorChecker.CheckNegativeAndThrow(count, "count");
            ErrorChecker.CheckBufferCapacityAndThrow(buffer, index, "index", count);

            return BeginWriteImpl(buffer, index, count, null, null);
        }

        /// <summary>
        /// Instructs VISA to write data to an instrument or interface asynchronously.
        /// </summary>
        /// <param name="buffer">Data buffer with bytes to be written.</param>
        /// <param name="state">Optional state object that can be supplied for use in the completion callback.</param>
        /// <returns>Instance of the object that implements IVisaAsyncResult interface to represent pending asynchronous write operation.</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0#", Justification = "Arguments is being validated.")]
        [CLSCompliant(false)]
        public IVisaAsyncResult BeginWrite(byte[] buffer, object state)
        {
            ErrorChecker.CheckNullAndThrow(buffer, "buffer");
            return BeginWriteImpl(buffer, 0, buffer.GetLongLength(0), null, state);
        }

        /// <summary>
        /// Instructs VISA to write data to an instrument or interface asynchronously.
        /// </summary>
        /// <param name="buffer">Data buffer with bytes to be written.</param>
        /// <returns>Instance of the object that implements IVisaAsyncResult interface to represent pending asynchronous write operation.</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0#", Justification = "Arguments is being validated.")]
        [CLSCompliant(false)]
        public IVisaAsyncResult BeginWrite(byte[] buffer)
        {
            ErrorChecker.CheckNullAndThrow(buffer, "buffer");
            return BeginWriteImpl(buffer, 0, buffer.GetLongLength(0), null, null);
        }

        /// <summary>
        /// Instructs VISA to write data to an instrument or interface asynchronously.
        /// </summary>
        /// <param name="buffer">String buffer with characters to be written.</param>
        /// <param name="callback">Optional callback that will be invoked when write operation is completed.</param>
        /// <param name="state">Optional state object that can be supplied for use in the completion callback.</param>
        /// <returns>Instance of the object that implements IVisaAsyncResult interface to represent pending asynchronous write operation.</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0#", Justification = "Arguments is being validated.")]
        public IVisaAsyncResult BeginWrite(string buffer, VisaAsyncCallback callback, object state)
        {
            ErrorChecker.CheckNullAndThrow(buffer, "buffer");
            // The throwing encoding gives one byte per character, so buffer.Length is also the
            // byte count. Non-ASCII text throws EncoderFallbackException before anything is sent.
            return BeginWriteImpl(_throwingASCIIEncoding.GetBytes(buffer), 0, buffer.Length, callback, state);
        }

        /// <summary>
        /// Instructs VISA to write data to an instrument or interface asynchronously.
        /// </summary>
        /// <param name="buffer">String buffer with characters to be written.</param>
        /// <param name="state">Optional state object that can be supplied for use in the completion callback.</param>
        /// <returns>Instance of the object that implements IVisaAsyncResult interface to represent pending asynchronous write operation.</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0#", Justification = "Arguments is being validated.")]
        public IVisaAsyncResult BeginWrite(string buffer, object state)
        {
            ErrorChecker.CheckNullAndThrow(buffer, "buffer");
            return BeginWriteImpl(_throwingASCIIEncoding.GetBytes(buffer), 0, buffer.Length, null, state);
        }

        /// <summary>
        /// Instructs VISA to write data to an instrument or interface asynchronously.
        /// </summary>
        /// <param name="buffer">String buffer with characters to be written.</param>
        /// <returns>Instance of the object that implements IVisaAsyncResult interface to represent pending asynchronous write operation.</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0#", Justification = "Arguments is being validated.")]
        public IVisaAsyncResult BeginWrite(string buffer)
        {
            ErrorChecker.CheckNullAndThrow(buffer, "buffer");
            return BeginWriteImpl(_throwingASCIIEncoding.GetBytes(buffer), 0, buffer.Length, null, null);
        }

        /// <summary>
        /// Retrieves asynchronous read status and closes appropriate visa object when needed.
        /// </summary>
        /// <remarks>
        /// This method should be called after asynchronous operation was completed when you can do it without blocking.
        /// Usually it means that you should call this method in your asynchronous callback before any else.
        /// </remarks>
        /// <param name="result">
        /// An instance of IVisaAsyncResult used to identify corresponding asynchronous operation.
        /// </param>
        /// <returns>Number of actually transfered bytes. Should be 0 in the case of failure or abort.</returns>
        public long EndRead(IVisaAsyncResult result)
        {
            // The session must still be open to finish a pending read.
            _session.CheckDisposedAndThrow();
            ErrorChecker.CheckNullAndThrow(result, "result");

            VisaAsyncResult visaResult = result as VisaAsyncResult;
            // Rejects a write result, or a result from another implementation, so each kind is
            // ended by its own method.
            if ((visaResult == null) || !visaResult.IsReadOperation)
            {
                throw new ArgumentException("The given asynchronous result is invalid for this method.");
            }

            return visaResult.EndOperation();
        }

        /// <summary>
        /// Retrieves string read asynchronous read status and closes appropriate visa object when needed.
        /// </summary>
        /// <remarks>
        /// This method is a convenience wrapper for the EndRead method. See EndRead method for more details.
        /// </remarks>
        /// <param name="result">
        /// An instance of IVisaAsyncResult used to identify corresponding asynchronous operation.
        /// </param>
        /// <returns>A string containing bytes read from instrument or interface.</returns>
        public string EndReadString(IVisaAsyncResult result)
        {
            EndRead(result);
            // Decodes the whole result buffer. Non-ASCII bytes throw DecoderFallbackException.
            return _throwingASCIIEncoding.GetString(result.Buffer);
        }

        /// <summary>
        /// Retrieves asynchronous write status and closes appropriate visa object when needed.
        /// </summary>
        /// <remarks>
        /// This method should be called after asynchronous operation was completed when you can do it without blocking.
        /// Usually it means that you should call this method in your asynchronous callback before any else.
        /// </remarks>
        /// <param name="result">
        /// An instance of IVisaAsyncResult used to identify corresponding asynchronous operation.
        /// </param>
        /// <returns>Number of actually written bytes. Should be 0 in the case of failure or abort.</returns>
        public long EndWrite(IVisaAsyncResult result)
        {
            _session.CheckDisposedAndThrow();
            ErrorChecker.CheckNullAndThrow(result, "result");

            VisaAsyncResult visaResult = result as VisaAsyncResult;
            // Mirror of EndRead: a read result is rejected here.
            if ((visaResult == null) || visaResult.IsReadOperation)
            {
                throw new ArgumentException("The given asynchronous result is invalid for this method.");
            }

            return visaResult.EndOperation();
        }

        /// <summary>
        /// This overload cannot check bounds. The caller must make sure index plus count bytes are
        /// writable.
        /// </summary>
        [CLSCompliant(false)]
        public unsafe void Read(byte* buffer, long index, long count, out long actualCount, out ReadStatus readStatus)
        {
            _session.CheckDisposedAndThrow();
            readStatus = 0;
            ErrorChecker.CheckNullAndThrow(buffer, "buffer");
            ErrorChecker.CheckNegativeAndThrow(index, "index");
            ErrorChecker.CheckNegativeAndThrow(count, "count");
            // The native call takes a 32-bit count.
            if (count > int.MaxValue)
            {
                throw new ArgumentOutOfRangeException("count");
            }

            int visaCount;
            int visaStatus = checked(NativeMethods.viRead(_session.VisaHandle, buffer + index, (int)count, out visaCount));
            actualCount = visaCount;

            // Timeout is tested before the general status check. This way the caller gets
            // IOTimeoutException with the partial data instead of a plain native error.
            CheckTimeoutAndThrow(visaStatus, buffer + index, visaCount);

            _session.CheckStatusAndThrow(visaStatus);

            // Reached only for non-negative status, which is then mapped to ReadStatus.
            readStatus = ReadStatusMap.ToStandard(visaStatus);
        }

        [CLSCompliant(false)]
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0#", Justification = "Arguments is being validated.")]
        public unsafe void Read(byte[] buffer, long index, long count, out long actualCount, out ReadStatus readStatus)
        {
            _session.CheckDisposedAndThrow();
            readStatus = 0;
            ErrorChecker.CheckNullAndThrow(buffer, "buffer");
            ErrorChecker.CheckNegativeAndThrow(index, "index");
            ErrorChecker.CheckNegativeAndThrow(count, "count");
            ErrorChecker.CheckBufferCapacityAndThrow(buffer, index, "index", count);

            // Pinning stops the garbage collector from moving the array while native code writes
            // into it.
            fixed (byte* ptrToBuffer = buffer)
            {
                Read(ptrToBuffer, index, checked((int)count), out actualCount, out readStatus);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Has to behave differently from the properties")]
        public byte[] Read(long count, out ReadStatus readStatus)
        {
            _session.CheckDisposedAndThrow();
            ErrorChecker.CheckNegativeAndThrow(count, "count");

            readStatus = 0;

            long actualCount;
            // The buffer is allocated at full size and then trimmed. Asking for 1024 bytes and
            // receiving 10 returns a 10-byte array.
            byte[] buffer = new byte[count];
            Read(buffer, 0, count, out actualCount, out readStatus);

            if (actualCount < count)
            {
                Array.Resize<byte>(ref buffer, checked((int)actualCount));
            }
            return buffer;
        }

        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Has to behave differently from the properties")]
        public byte[] Read(long count)
        {
            ReadStatus readStatus;
            return Read(count, out readStatus);
        }

        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Has to behave differently from the properties")]
        public byte[] Read()
        {
            return Read(DefaultReadBufferSize);
        }

        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Has to behave differently from the properties")]
        public string ReadString(long count, out ReadStatus readStatus)
        {
            return _throwingASCIIEncoding.GetString(Read(count, out readStatus));
        }

        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Has to behave differently from the properties")]
        public string ReadString(long count)
        {
            return _throwingASCIIEncoding.GetString(Read(count));
        }

        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Has to behave differently from the properties")]
        public string ReadString()
        {
            return _throwingASCIIEncoding.GetString(Read());
        }

        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0#", Justification = "Arguments is being validated.")]
        public void Write(string buffer, long index, long count)
        {
            ErrorChecker.CheckNullAndThrow(buffer, "buffer");
            // index and count apply to the encoded bytes, which match the characters one for one
            // under ASCII.
            Write(_throwingASCIIEncoding.GetBytes(buffer), index, count);
        }

        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0#", Justification = "Arguments is being validated.")]
        public void Write(string buffer)
        {
            ErrorChecker.CheckNullAndThrow(buffer, "buffer");
            Write(buffer, 0, buffer.Length);
        }

        [CLSCompliant(false)]
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0#", Justification = "Arguments is being validated.")]
        public unsafe void Write(byte* buffer, long index, long count)
        {
            _session.CheckDisposedAndThrow();
            ErrorChecker.CheckNullAndThrow(buffer, "buffer");
            ErrorChecker.CheckNegativeAndThrow(index, "index");
            ErrorChecker.CheckNegativeAndThrow(count, "count");
            if (count > int.MaxValue)
            {
                throw new ArgumentOutOfRangeException("count");
            }

            int visaCount;
            int visaStatus = checked(NativeMethods.viWrite(_session.VisaHandle, buffer + index, (int)count, out visaCount));
            // Same order as Read. A timed-out write throws IOTimeoutException carrying the bytes
            // already sent.
            CheckTimeoutAndThrow(visaStatus, buffer + index, visaCount);
            _session.CheckStatusAndThrow(visaStatus);
        }

        [CLSCompliant(false)]
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0#", Justification = "Arguments is being validated.")]
        public unsafe void Write(byte[] buffer, long index, long count)
        {
            ErrorChecker.CheckNullAndThrow(buffer, "buffer");
            ErrorChecker.CheckNegativeAndThrow(index, "index");
            ErrorChecker.CheckNegativeAndThrow(count, "count");
            ErrorChecker.CheckBufferCapacityAndThrow(buffer, index, "index", count);

            // Pinned for the duration of the native write.
            fixed (byte* ptrToBuffer = buffer)
            {
                Write(ptrToBuffer, index, count);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0#", Justification = "Arguments is being validated.")]
        public void Write(byte[] buffer)
        {
            ErrorChecker.CheckNullAndThrow(buffer, "buffer");
            Write(buffer, 0, buffer.LongLength);
        }

        #endregion IMessageBasedRawIO Members

        #region Implementation

        /// <summary>
        /// Reads may have their buffer resized; writes never do.
        /// </summary>
        private IVisaAsyncResult BeginReadImpl(byte[] buffer, long index, long count, VisaAsyncCallback callback, object state, bool resizeBuffer)
        {
            return BeginAsyncOperation(true, buffer, index, count, callback, state, resizeBuffer);
        }

        private IVisaAsyncResult BeginWriteImpl(byte[] buffer, long index, long count, VisaAsyncCallback callback, object state)
        {
            return BeginAsyncOperation(false, buffer, index, count, callback, state, false);
        }

        /// <summary>
        /// Shared by reads and writes. It validates count, enables completion events, then starts
        /// the native job.
        /// </summary>
        private IVisaAsyncResult BeginAsyncOperation(bool isReadOperation, byte[] buffer, long index, long count, VisaAsyncCallback callback, object state, bool resizeBuffer)
        {
            // count will get converted into ViUInt32.
            // That has an implicit limit of Int32.MaxValue.
            if (count > Int32.MaxValue)
            {
                throw new ArgumentOutOfRangeException("count");
            }

            // The count check runs first, so an oversized count throws ArgumentOutOfRangeException
            // even on a disposed session.
            _session.CheckDisposedAndThrow();

            // Request to be notified about IO_COMPLETION events through the installed handler.
            ErrorChecker.CheckStatusAndThrow(NativeMethods.viEnableEvent(_session.VisaHandle, IOCompletionEventType, HandlerEventMechanism));

            // These delegates let the result attach to and detach from _ioCompletionEvent without
            // direct access to the event.
            VisaAsyncResult asyncResult = new VisaAsyncResult(
                AddEventHandler,
                RemoveEventHandler,
                _session.SynchronizeCallbacks,
                buffer,
                index,
                callback,
                state,
                resizeBuffer);
            // Cannot overflow, because count was limited to Int32.MaxValue above.
            asyncResult.BeginOperation(isReadOperation, _session.VisaHandle, checked((int)count));
            return asyncResult;
        }

        /// <summary>
        /// Native handler for every IO completion on this session. It reads the job id, status and
        /// byte count from the event and forwards them to subscribers.
        /// </summary>
        private int OnIOCompletionCallback(IntPtr vi, EventType eventType, IntPtr context, IntPtr userHandle)
        {
            // A callback arriving after the session handle closed is refused without reading any
            // attributes.
            if (_session.VisaHandle.IsClosed)
            {
                return VisaStatusCode.ErrorInvalidObject;
            }

            // The context is the event object, whose attributes describe the finished job.
            using (SafeVisaHandle contextHandle = new SafeVisaHandle(context))
            {
                VisaObjectWrapper visaObject = new VisaObjectWrapper(contextHandle);

                int jobId = visaObject.GetAttributeInt32(NativeVisaAttribute.JobId);
                Int32 jobStatus = visaObject.GetAttributeInt32(NativeVisaAttribute.EventStatus);
                Int64 actualCount = visaObject.GetAttributeInt64(NativeVisaAttribute.ReturnCount);
                // Copying to a local means a handler removed on another thread between the test
                // and the call cannot cause a NullReferenceException.
                var handler = _ioCompletionEvent;
                if (handler == null)
                {
                    // With no subscribers, an error status is returned instead of success.
                    return ErrorInvalidEvent;
                }

                handler(jobId, jobStatus, actualCount);

                return ErrorChecker.VisaSuccessCode;
            }
        }

        /// <summary>
        /// For callers holding a managed array. It pins the array and checks from the given offset.
        /// </summary>
        internal static unsafe void CheckTimeoutAndThrow(int visaStatus, byte[] buffer, long index, int count)
        {
            fixed (byte* ptrToBuffer = buffer)
            {
                CheckTimeoutAndThrow(visaStatus, ptrToBuffer + index, count);
            }
        }

        /// <summary>
        /// Does nothing unless the status is a timeout.
        /// </summary>
        private static unsafe void CheckTimeoutAndThrow(int visaStatus, byte* buffer, int count)
        {
            if (visaStatus == VisaStatusCode.ErrorTimeout)
            {
                byte[] bufferWithReceivedData = null;
                // If no bytes arrived before the timeout, the data array is null, not empty. If 12
                // of 100 requested bytes arrived, a 12-byte copy is attached.
                if (count > 0)
                {
                    bufferWithReceivedData = new byte[count];
                    // Copied into a new array because the exception outlives the pinned pointer.
                    System.Runtime.InteropServices.Marshal.Copy((IntPtr)buffer, bufferWithReceivedData, 0, count);
                }

                throw new IOTimeoutException((long)count, bufferWithReceivedData);
            }
        }

        #endregion Implementation
   }
}
