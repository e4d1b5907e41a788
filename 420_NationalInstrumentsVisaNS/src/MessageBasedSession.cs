/*
 * Runs message-based I/O over the VISA handle held by the Session base. Synchronous reads go
 * through a private Read that trims its buffer to the count returned. The reads that take no count
 * loop in DefaultBufferSize chunks until VISA stops reporting a full buffer. Asynchronous reads
 * and writes go through BeginIO, which installs a completion handler on first use. BeginIO and
 * OnIOCompletion meet in two dictionaries under one lock, so a completion that arrives before its
 * job is filed is kept and applied later. The ServiceRequest event installs its native handler for
 * the first subscriber and removes it after the last.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using NationalInstruments.VisaNS.Internal;

namespace NationalInstruments.VisaNS
{
    /// <summary>
    /// Provides the services of a message-based VISA session: reads, writes and queries (synchronous
    /// and asynchronous), file transfers, status byte, triggers, service-request events, and the
    /// formatted input that <see cref="MessageBasedSessionReader"/> reads through.
    /// </summary>
    public class MessageBasedSession : Session, IMessageBasedSession
    {
        /// <summary>
        /// Used by the no-count reads and by ReadToFile(fileName); the setter takes any value
        /// without checking it.
        /// </summary>
        private int _defaultBufferSize = 4096;
        private BufferedReaderImpl _bufferedReader;

        /// <summary>
        /// Asynchronous jobs by VISA job id, until their I/O completion event. A job whose event comes
        /// before BeginRead or BeginWrite has filed it (one that completed synchronously) leaves its
        /// status and count in _earlyCompletions.
        /// </summary>
        private readonly Dictionary<int, VisaAsyncResult> _pendingJobs = new Dictionary<int, VisaAsyncResult>();
        /// <summary>
        /// Each value is a two-element array: index 0 is the completion status and index 1 is the
        /// returned byte count, as OnIOCompletion stores them and BeginIO reads them back.
        /// </summary>
        private readonly Dictionary<int, int[]> _earlyCompletions = new Dictionary<int, int[]>();

        /// <summary>
        /// The native callbacks stay referenced as long as they are installed.
        /// </summary>
        private VisaDllEventHandler _ioCompletionHandler;
        /// <summary>
        /// Non-null only while the service-request handler is installed; the remove accessor checks
        /// it before uninstalling.
        /// </summary>
        private VisaDllEventHandler _serviceRequestHandler;
        /// <summary>
        /// The subscriber chain; null means no subscribers, so the next add installs the native
        /// handler.
        /// </summary>
        private MessageBasedSessionEventHandler _serviceRequest;

        internal MessageBasedSession(string resourceName, AccessModes accessMode, int openTimeout, string expectedResourceName)
            : base(resourceName, accessMode, openTimeout, expectedResourceName)
        {
            // Built once per session, so every GetService call returns the same reader.
            _bufferedReader = new BufferedReaderImpl(this);
        }

        /// <summary>
        /// The formatted input (<see cref="IBufferedReader"/>) of this session; null for any other service.
        /// </summary>
        public object GetService(Type serviceType)
        {
            // Compares the type exactly, so asking for a base type or the implementing class
            // returns null.
            return serviceType == typeof(IBufferedReader) ? _bufferedReader : null;
        }

        #region Attributes

        public bool ReadToFileAppends
        {
            // Booleans travel through the 64-bit attribute getter and setter of Session: nonzero
            // low 16 bits read as true, and true is written as 1.
            get { return GetAttributeBoolean(AttributeType.FileAppendEnabled); }
            set { SetAttributeBoolean(AttributeType.FileAppendEnabled, value); }
        }

        /// <summary>
        /// The size of each read when no count is given; such reads go on until the message ends.
        /// </summary>
        public int DefaultBufferSize
        {
            get { return _defaultBufferSize; }
            set { _defaultBufferSize = value; }
        }

        public IOProtocol IOProtocol
        {
            // IOProtocol is a 16-bit attribute, so the enum is cast to and from short.
            get { return (IOProtocol)GetAttributeInt16(AttributeType.IOProtocol); }
            set { SetAttributeInt16(AttributeType.IOProtocol, (short)value); }
        }

        public bool SendEndEnabled
        {
            get { return GetAttributeBoolean(AttributeType.SendEndEnabled); }
            set { SetAttributeBoolean(AttributeType.SendEndEnabled, value); }
        }

        public byte TerminationCharacter
        {
            get { return GetAttributeByte(AttributeType.TerminationCharacter); }
            set { SetAttributeByte(AttributeType.TerminationCharacter, value); }
        }

        public bool TerminationCharacterEnabled
        {
            get { return GetAttributeBoolean(AttributeType.TerminationCharacterEnabled); }
            set { SetAttributeBoolean(AttributeType.TerminationCharacterEnabled, value); }
        }
        #endregion

        #region Device operations

        public void Clear()
        {
            // Every device operation checks for disposal first, because Handle is meaningless once
            // the session is closed.
            CheckDisposedAndThrow();
            CheckStatusAndThrow(VisaDll.viClear(Handle));
        }

        public StatusByteFlags ReadStatusByte()
        {
            CheckDisposedAndThrow();
            short statusByte;
            CheckStatusAndThrow(VisaDll.viReadSTB(Handle, out statusByte));
            // VISA reports the status byte in a 16-bit value, which is cast straight to the flags
            // enum.
            return (StatusByteFlags)statusByte;
        }

        public void AssertTrigger()
        {
            CheckDisposedAndThrow();
            Common.AssertTrigger((short)TriggerProtocol.Default);
        }
        #endregion

        #region Synchronous I/O

        /// <summary>
        /// One viRead of at most count bytes; the array holds what was read.
        /// </summary>
        private byte[] Read(int count, out int status)
        {
            CheckDisposedAndThrow();
            // The buffer starts at the full count and is shrunk below: with count 4096 and
            // returnCount 10, the caller gets a 10-byte array.
            byte[] buffer = new byte[count];
            int returnCount;
            status = VisaDll.viRead(Handle, buffer, count, out returnCount);
            // The status is also passed out, so ReadByteArray can see a success code such as
            // SuccessMaxCountRead after this check returns.
            CheckStatusAndThrow(status);
            if (returnCount < count)
                Array.Resize(ref buffer, returnCount);
            return buffer;
        }

        public byte[] ReadByteArray(int countToRead)
        {
            int status;
            return Read(countToRead, out status);
        }

        /// <summary>
        /// Reads DefaultBufferSize bytes at a time while VISA reports the count filled before the end of
        /// the message (VI_SUCCESS_MAX_CNT).
        /// </summary>
        public byte[] ReadByteArray()
        {
            // For a 10000-byte message and a 4096-byte buffer, the first two reads return 4096
            // bytes with SuccessMaxCountRead. The third returns 1808 bytes with another status, so
            // the loop stops with all 10000 bytes.
            MemoryStream data = new MemoryStream();
            int status;
            do
            {
                byte[] chunk = Read(_defaultBufferSize, out status);
                data.Write(chunk, 0, chunk.Length);
            }
            while (status == (int)VisaStatusCode.SuccessMaxCountRead);
            return data.ToArray();
        }

        public string ReadString(int countToRead)
        {
            // Encoding.ASCII turns every byte above 127 into '?'.
            return Encoding.ASCII.GetString(ReadByteArray(countToRead));
        }

        public string ReadString()
        {
            return Encoding.ASCII.GetString(ReadByteArray());
        }

        public void ReadToFile(string fileName, int countToRead)
        {
            CheckDisposedAndThrow();
            int returnCount;
            // The count actually transferred is discarded; only the status is checked.
            CheckStatusAndThrow(VisaDll.viReadToFile(Handle, fileName, countToRead, out returnCount));
        }

        public void ReadToFile(string fileName)
        {
            // A single call reads at most DefaultBufferSize bytes; unlike ReadByteArray, it does
            // not loop.
            ReadToFile(fileName, _defaultBufferSize);
        }

        public void Write(string data)
        {
            CheckDisposedAndThrow();
            int returnCount;
            // The count passed is the string's character count.
            CheckStatusAndThrow(VisaDll.viWrite(Handle, data, data.Length, out returnCount));
        }

        public void Write(byte[] data)
        {
            CheckDisposedAndThrow();
            int returnCount;
            CheckStatusAndThrow(VisaDll.viWrite(Handle, data, data.Length, out returnCount));
        }

        public void WriteFromFile(string fileName, int countToWrite)
        {
            CheckDisposedAndThrow();
            int returnCount;
            CheckStatusAndThrow(VisaDll.viWriteFromFile(Handle, fileName, countToWrite, out returnCount));
        }

        /// <summary>
        /// Writes the whole file.
        /// </summary>
        public void WriteFromFile(string fileName)
        {
            // The count comes from the file's current length on disk.
            WriteFromFile(fileName, (int)new FileInfo(fileName).Length);
        }

        public string Query(string dataToWrite)
        {
            // The read starts only after the write has returned; if the write throws, nothing is
            // read.
            Write(dataToWrite);
            return ReadString();
        }

        public string Query(string dataToWrite, int countToRead)
        {
            Write(dataToWrite);
            return ReadString(countToRead);
        }

        public byte[] Query(byte[] dataToWrite)
        {
            Write(dataToWrite);
            return ReadByteArray();
        }

        public byte[] Query(byte[] dataToWrite, int countToRead)
        {
            Write(dataToWrite);
            return ReadByteArray(countToRead);
        }
        #endregion

        #region Asynchronous I/O

        /// <summary>
        /// Starts viReadAsync or viWriteAsync on a native buffer. Their I/O completion events come to
        /// a handler installed on the first call.
        /// </summary>
        private IAsyncResult BeginIO(bool isRead, byte[] data, int offset, int count, AsyncCallback callback, object state)
        {
            CheckDisposedAndThrow();
            // The lock keeps two threads from both installing the completion handler; the delegate
            // is kept in a field because native code calls it.
            lock (_pendingJobs)
            {
                if (_ioCompletionHandler == null)
                {
                    VisaDllEventHandler handler = OnIOCompletion;
                    InstallHandler(EventType.IOCompletion, handler);
                    _ioCompletionHandler = handler;
                    // The handler is installed before the event is enabled, so completions have a
                    // target as soon as they can arrive.
                    EnableEvent(EventType.IOCompletion, EventMechanism.Handler);
                }
            }
            // The result owns a native buffer of count bytes, which is freed with FreeHGlobal if
            // the start fails.
            VisaAsyncResult result = new VisaAsyncResult(isRead, count, callback, state);
            if (!isRead)
                Marshal.Copy(data, offset, result.Buffer, count);
            int jobId;
            int status = isRead ? VisaDll.viReadAsync(Handle, result.Buffer, count, out jobId)
                : VisaDll.viWriteAsync(Handle, result.Buffer, count, out jobId);
            // A negative status means the job never started: the native buffer is freed and the
            // job is never filed, then the status throws.
            if (status < 0)
            {
                Marshal.FreeHGlobal(result.Buffer);
                CheckStatusAndThrow(status);
            }
            result.JobId = jobId;
            int[] earlyCompletion;
            // The completion event can run on another thread before jobId is known here. Under the
            // same lock, the job is either completed from a stored early result or filed for
            // OnIOCompletion.
            lock (_pendingJobs)
            {
                if (_earlyCompletions.TryGetValue(jobId, out earlyCompletion))
                    _earlyCompletions.Remove(jobId);
                else
                    _pendingJobs[jobId] = result;
            }
            if (earlyCompletion != null)
                result.Complete(earlyCompletion[0], earlyCompletion[1]);
            return result;
        }

        private int OnIOCompletion(IntPtr vi, EventType eventType, IntPtr context, IntPtr userHandle)
        {
            ulong jobId = 0, status = 0, returnCount = 0;
            // The job id, status and count are read from the event context as 64-bit values and
            // narrowed to int below.
            VisaDll.GetAttributeUInt64(context, AttributeType.JobId, out jobId);
            VisaDll.GetAttributeUInt64(context, AttributeType.Status, out status);
            VisaDll.GetAttributeUInt64(context, AttributeType.ReturnCount, out returnCount);
            VisaAsyncResult result;
            // If BeginIO has already filed job 5, the job is removed and completed here. If not,
            // {status, count} is stored under 5 for BeginIO to pick up.
            lock (_pendingJobs)
            {
                if (_pendingJobs.TryGetValue((int)jobId, out result))
                    _pendingJobs.Remove((int)jobId);
                else
                    _earlyCompletions[(int)jobId] = new int[] { (int)status, (int)returnCount };
            }
            if (result != null)
                result.Complete((int)status, (int)returnCount);
            // Returns 0 to VISA as the handler's status.
            return 0;
        }

        /// <summary>
        /// Waits for the operation; a failing completion status (an aborted job among them) throws.
        /// </summary>
        private byte[] EndIO(IAsyncResult asyncResult)
        {
            if (asyncResult == null)
                throw ExceptionBuilder.ArgumentNull("asyncResult");
            // An IAsyncResult not created by this class fails this cast.
            VisaAsyncResult result = (VisaAsyncResult)asyncResult;
            // End waits for the job before the status is checked, so a failed job throws only
            // after it has finished.
            byte[] data = result.End();
            CheckStatusAndThrow(result.Status);
            return data;
        }

        public IAsyncResult BeginRead(int count)
        {
            return BeginRead(count, null, null);
        }

        public IAsyncResult BeginRead(int count, AsyncCallback callback, object state)
        {
            return BeginIO(true, null, 0, count, callback, state);
        }

        public string EndReadString(IAsyncResult asyncResult)
        {
            return Encoding.ASCII.GetString(EndIO(asyncResult));
        }

        public byte[] EndReadByteArray(IAsyncResult asyncResult)
        {
            return EndIO(asyncResult);
        }

        public IAsyncResult BeginWrite(string buffer)
        {
            return BeginWrite(buffer, null, null);
        }

        public IAsyncResult BeginWrite(string buffer, AsyncCallback callback, object state)
        {
            // Characters outside ASCII are sent as '?'.
            byte[] data = Encoding.ASCII.GetBytes(buffer);
            return BeginIO(false, data, 0, data.Length, callback, state);
        }

        public IAsyncResult BeginWrite(byte[] buffer, int offset, int count)
        {
            return BeginWrite(buffer, offset, count, null, null);
        }

        public IAsyncResult BeginWrite(byte[] buffer, int offset, int count, AsyncCallback callback, object state)
        {
            return BeginIO(false, buffer, offset, count, callback, state);
        }

        public void EndWrite(IAsyncResult asyncResult)
        {
            EndIO(asyncResult);
        }

        /// <summary>
        /// Aborts every operation of this session in the process (a job id of VI_NULL).
        /// </summary>
        public void Terminate()
        {
            CheckDisposedAndThrow();
            // A job id of 0 is passed here, unlike the overload below, which passes the job id of
            // one operation.
            CheckStatusAndThrow(VisaDll.viTerminate(Handle, 0));
        }

        public void Terminate(IAsyncResult asyncResult)
        {
            CheckDisposedAndThrow();
            if (asyncResult == null)
                throw ExceptionBuilder.ArgumentNull("asyncResult");
            CheckStatusAndThrow(VisaDll.viTerminate(Handle, ((VisaAsyncResult)asyncResult).JobId));
        }
        #endregion

        #region Events

        public void EnableEvent(MessageBasedSessionEventType eventToEnable, EventMechanism mechanism)
        {
            // MessageBasedSessionEventType values are cast directly to EventType, so the two enums
            // must share numeric values.
            EnableEvent((EventType)eventToEnable, mechanism);
        }

        public void DisableEvent(MessageBasedSessionEventType eventToDisable, EventMechanism mechanism)
        {
            DisableEvent((EventType)eventToDisable, mechanism);
        }

        public void DiscardEvent(MessageBasedSessionEventType eventToDiscard)
        {
            DiscardEvents((EventType)eventToDiscard);
        }

        /// <summary>
        /// Waits as long as the session's I/O timeout.
        /// </summary>
        public MessageBasedSessionEventArgs WaitOnEvent(MessageBasedSessionEventType eventToWaitOn)
        {
            // The timeout is read from the TimeoutValue attribute on every call.
            return WaitOnEvent(eventToWaitOn, GetAttributeInt32(AttributeType.TimeoutValue));
        }

        public MessageBasedSessionEventArgs WaitOnEvent(MessageBasedSessionEventType eventToWaitOn, int timeout)
        {
            EventType receivedEventType;
            VisaHandle context = WaitOnEvent((EventType)eventToWaitOn, timeout, out receivedEventType);
            // The context came from the queue, so the event data closes it once its values are
            // read.
            return new MessageBasedSessionEventArgs(context, receivedEventType, true);
        }

        /// <summary>
        /// Raised for each service request once it is enabled with the Handler mechanism; the first
        /// subscriber installs the session's handler and the last one removes it.
        /// </summary>
        public event MessageBasedSessionEventHandler ServiceRequest
        {
            add
            {
                // The handler is installed before the subscriber is added: if installing throws,
                // the subscriber is not added. Installing does not enable the event; that still
                // takes EnableEvent with the Handler mechanism.
                if (_serviceRequest == null)
                {
                    VisaDllEventHandler handler = OnServiceRequest;
                    InstallHandler(EventType.ServiceRequest, handler);
                    _serviceRequestHandler = handler;
                }
                _serviceRequest += value;
            }
            remove
            {
                _serviceRequest -= value;
                // Checking the stored handler avoids uninstalling when removing a delegate that
                // was never added left nothing installed.
                if (_serviceRequest == null && _serviceRequestHandler != null)
                {
                    UninstallHandler(EventType.ServiceRequest, _serviceRequestHandler);
                    _serviceRequestHandler = null;
                }
            }
        }

        private int OnServiceRequest(IntPtr vi, EventType eventType, IntPtr context, IntPtr userHandle)
        {
            // Copying the chain first means a concurrent remove cannot null it between the check
            // and the call.
            MessageBasedSessionEventHandler handler = _serviceRequest;
            if (handler != null)
                handler(this, new MessageBasedSessionEventArgs(new VisaHandle(context), eventType, false));
            return 0;
        }
        #endregion
    }
}
