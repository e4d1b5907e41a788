/*
 * Carries device messages over a USB HID connection that hidapi native calls open by path. Connect
 * opens the handle and allocates the input and output report buffers. SendMessage then writes one
 * framed report, reads one reply with a short timeout and passes any decoded payload to the parent
 * device's MessageReceived. Disconnect, Disable and Dispose all go through DestructionWorker to
 * close the handle and the output writer. Each change made through State is reported to
 * Parent.UpdateTransport, so Parent must be set before any state change. Connect, Disable,
 * Disconnect and the buffer work in SendMessage all lock on one shared object.
 */
using System;

using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Threading;
using NationalInstruments.X3.Shared;

using Environment = System.Environment;

namespace NationalInstruments.Casper
{
    /// <summary>
    /// USB transport for the Casper library.  Implements the IDeviceTransport interface for USB.
    /// </summary>
    public sealed class HidApiTransport : IDeviceTransport, IDisposable
    {
        /// <summary>
        /// Timeout in milliseconds passed to hid_read_timeout, so a send with no reply waiting
        /// returns after about this long.
        /// </summary>
        private const int ReadTimeout = 50; //To start, shorter than typical ping rate.
        private readonly string _path;
        private string _productstring;
        private string _serial;

        // For reference, a brick has 1kB endpoints by default.

        private byte[] _inputBuffer;

        // This buffer can be longer than it needs to be, but it must not be shorter than the HID output reports can be.

        private byte[] _outputBuffer;
        private DeviceTransportStatus _transportStatus;
        /// <summary>
        /// Counts failed opens since the last successful one; on the third failure the transport
        /// becomes Broken instead of Disabled.
        /// </summary>
        private int _consecutiveConnectionFailures;
        private HidApiNativeMethods.HidDeviceSafeHandle _deviceHandle;
        private MemoryStream _outputMemoryStream;
        private BinaryWriter _outputWriter;
        private bool _disposed;
        /// <summary>
        /// Guards the handle, both buffers, the writer and the connection state against concurrent
        /// connect, send and teardown.
        /// </summary>
        private object _connectionMutex = new object();

        internal HidApiTransport(string path, HidApiNativeMethods.hid_device_info info)
        {
            _path = path;
            // The serial is stored upper-case whatever case the native string had.
            _serial = NativeWideCharString.IntPtrToString(info.serial_number).ToUpperInvariant();
            _productstring = NativeWideCharString.IntPtrToString(info.product_string);
            _transportStatus = DeviceTransportStatus.Available;
        }

        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "NationalInstruments.Casper.HidApi.HidApiNativeMethods.hid_set_nonblocking(NationalInstruments.Casper.HidApi.HidApiNativeMethods+HidDeviceSafeHandle,System.Int32)", Justification = "The return value for this function is vestigal and is always zero as of 0.6.0.  Therefore, checking it just creates dead code.")]
        public CasperErrorCode Connect()
        {
            X3Log.DebugLog.WriteLine("USB:Connect sn:({0})", SerialNumber);
            lock (_connectionMutex)
            {
                // Calling Connect on an open transport does nothing and returns NoError without
                // reopening the handle.
                if (State == DeviceTransportStatus.Connected)
                {
                    X3Log.DebugLog.WriteLine("USB:Already connected to brick sn:({0:X})", SerialNumber);
                    return CasperErrorCode.NoError;
                }
                X3Log.DebugLog.WriteLine("USB:Connecting to brick sn:({0:X})  path:({1})", SerialNumber, _path);

                _deviceHandle = HidApiNativeMethods.hid_open_path(_path);
                if (_deviceHandle.IsInvalid)
                {
                    X3Log.DebugLog.WriteLine("USB:Connection failed native Handle is {0}, attempts {1}", _deviceHandle, _consecutiveConnectionFailures);
                    // After the first and second failures the transport is left Disabled, which
                    // Revive can undo. The third consecutive failure sets Broken, which Revive
                    // leaves alone.
                    _consecutiveConnectionFailures++;
                    if (_consecutiveConnectionFailures < 3)
                        State = DeviceTransportStatus.Disabled;
                    else
                    {
                        X3Log.DebugLog.WriteLine("USB:Connection repeatedly failed.  Marking as Broken.");
                        State = DeviceTransportStatus.Broken;
                    }
                    return CasperErrorCode.TransportUnavailable;
                }
                _consecutiveConnectionFailures = 0; //Reset the connection counter

                // Each buffer is MaxMessageSize + 1 = 1025 bytes because hidapi uses the first
                // byte of a report for the report ID. Every write sends the whole output buffer.
                _inputBuffer = new byte[MaxMessageSize + 1];
                _outputBuffer = new byte[MaxMessageSize + 1];

                // The writer writes straight into _outputBuffer, so SendMessage builds a frame by
                // seeking in the stream rather than copying.
                _outputMemoryStream = new MemoryStream(_outputBuffer);
                _outputWriter = new BinaryWriter(_outputMemoryStream);

                X3Log.DebugLog.WriteLine("USB:Connection Successful. USB:" + SerialNumber);
                State = DeviceTransportStatus.Connected;
            }
            return CasperErrorCode.NoError;
        }

        #region IDisposable Support

        public void Dispose()
        {
            Dispose(true);
        }

        private void Dispose(bool freeManagedObjectsAlso)
        {
            if (!_disposed)
            {
                if (freeManagedObjectsAlso)
                {
                    // Only the managed-dispose path closes anything, and _disposed is set either
                    // way, so any later Dispose call does nothing.
                    DestructionWorker();
                }
            }
            _disposed = true;
        }

        #endregion IDisposable Support

        public void Disable()
        {
            X3Log.DebugLog.WriteLine("USB:Disable sn:({0:X})", SerialNumber);
            lock (_connectionMutex)
            {
                // Differs from Disconnect only in the state left behind: Revive can return
                // Disabled to Available, while Disconnect leaves Available at once.
                State = DeviceTransportStatus.Disabled;
                DestructionWorker();
            }
        }

        public void Disconnect()
        {
            X3Log.DebugLog.WriteLine("USB:Disconnect sn:({0:X})", SerialNumber);
            lock (_connectionMutex)
            {
                State = DeviceTransportStatus.Available;
                DestructionWorker();
            }
        }

        public void DestructionWorker()
        {
            if (_deviceHandle != null)
            {
                X3Log.DebugLog.WriteLine("USB:Connection closing handle sn:({0:X}) handle:{1}.", SerialNumber, _deviceHandle);
                // The handle field is not cleared here, so the next successful Connect replaces
                // it.
                _deviceHandle.CloseHandleNow();
            }

            // Each field is cleared before it is disposed, so a second teardown, such as Dispose
            // after Disconnect, finds null and skips it.
            var temp = _outputWriter;
            _outputWriter = null;
            if (temp != null)
                temp.Dispose();

            var temp2 = _outputMemoryStream;
            _outputMemoryStream = null;
            if (temp2 != null)
                temp2.Dispose();
        }

        public int MaxMessageSize
        {
            get
            {
                // Fixed payload limit; Connect sizes both report buffers from it, and SendMessage
                // checks reply sizes against it.
                return 1024;
            }
        }

        public CasperDevice Parent { get; set; }

        public void Revive()
        {
            // Broken is final: only Disabled goes back to Available.
            if (State == DeviceTransportStatus.Disabled) //Only do this if you're not broken.  
                State = DeviceTransportStatus.Available;
        }

        public CasperErrorCode SendMessage(byte[] buffer, short sequenceId)
        {
            int written = 0;
            int read = 0;
            byte[] input = null;

            // This check runs outside the lock; inside the lock the handle's validity is checked
            // again.
            if (State != DeviceTransportStatus.Connected)
            {
                X3Log.DebugLog.WriteLine("USB:Send, not currently connected sn:({0:X})", SerialNumber);
                return CasperErrorCode.NotConnected;
            }

            lock (_connectionMutex)
            {
                if (_deviceHandle.IsInvalid)
                {
                    X3Log.DebugLog.WriteLine("USB:Send, device handle invalid sn:({0:X})", SerialNumber);
                    return CasperErrorCode.TransportUnavailable;
                }

                // A frame takes one report-ID byte, a two-byte length and a two-byte sequence ID,
                // so the payload can be at most 1025 − 5 = 1020 bytes.
                if (buffer.Length > _outputBuffer.Length - 5)
                {
                    X3Log.DebugLog.WriteLine("USB:Send, message to large sn:({0:X})", SerialNumber);
                    return CasperErrorCode.MessageTooLarge;
                }

                if (buffer.Length > 0)
                {
                    // From byte 1 the frame holds a little-endian UInt16 length that counts the
                    // sequence ID plus the payload, then the Int16 sequence ID, then the payload.
                    // Byte 0 is never written and stays zero. For example, a 10-byte payload
                    // writes a length of 12.
                    _outputWriter.Seek(1, SeekOrigin.Begin);
                    _outputWriter.Write((UInt16)(buffer.Length + 2));
                    _outputWriter.Write(sequenceId);
                    _outputWriter.Write(buffer);

                    // On macOS, outside firmware update mode, each send waits 20 ms before
                    // writing.
                    if (Helpers.IsMac && !Parent.FirmwareUpdateMode)
                        System.Threading.Thread.Sleep(20);

                    //A retry here 
                    for (int i = 0; i < 3; i++)
                    {
                        // Makes up to three attempts and stops at the first write that reports the
                        // full buffer length; otherwise written keeps the result of the last
                        // attempt.
                        written = HidApiNativeMethods.hid_write(_deviceHandle, _outputBuffer, (UIntPtr)_outputBuffer.Length);
                        if (written == _outputBuffer.Length) break;
                    }
                }
                else
                    written = 0;
                // A read is attempted even when the payload is empty, so sending zero bytes polls
                // for a waiting reply.
                read = HidApiNativeMethods.hid_read_timeout(_deviceHandle, _inputBuffer, (UIntPtr)_inputBuffer.Length, ReadTimeout);
                // The reply is copied while the lock is still held, so decoding after the lock
                // cannot see another send overwrite the shared buffer.
                input = (byte[])_inputBuffer.Clone();
            }

            // A timeout (0), an error (-1) or a reply of four bytes or fewer carries no payload,
            // so decoding is skipped.
            if (read > 4)
            {
                // The reply is read from offset 0 with no report-ID byte. Bytes 0–1 hold the
                // length of the sequence ID plus the payload and bytes 2–3 hold the sequence ID,
                // so a length of 12 gives a 10-byte payload starting at offset 4.
                int size = BitConverter.ToInt16(input, 0) - 2;
                // A size that is negative, above MaxMessageSize, or longer than the bytes read
                // after the four-byte header makes the transport Broken. Disable closes the handle
                // first, and the Disabled state it sets is then overwritten.
                if (size < 0 || size > MaxMessageSize || size > read - 4)  // Workaround for a received message size that is out of bounds.
                {
                    X3Log.DebugLog.WriteLine("USB:Message Size received out of bounds: " + size);
                    X3Log.DebugLog.WriteLine("USB:  Sent Buffer: " + Environment.NewLine + (String.Join(", ", _outputBuffer)));
                    X3Log.DebugLog.WriteLine("USB:  Rcvd Buffer: " + Environment.NewLine + (String.Join(", ", input)));
                    Disable();  // don't return a broken transport again
                    State = DeviceTransportStatus.Broken;
                    return CasperErrorCode.TransportUnavailable;
                }

                short sequence = BitConverter.ToInt16(input, 2);
                var outputBuffer = new byte[size];
                try
                {
                    // The bound check above keeps size within the bytes read after offset 4.
                    Array.ConstrainedCopy(input, 4, outputBuffer, 0, size);
                }
                catch (ArgumentException ex)
                {
                    X3Log.DebugLog.WriteLine("Constrained Copy Failed.");
                    X3Log.DebugLog.WriteLine("      InputBuffer Length: " + input.Length);
                    X3Log.DebugLog.WriteLine("      Message Length: " + outputBuffer.Length);
                    X3Log.DebugLog.WriteLine("      Message Size: " + size);
                    X3Log.DebugLog.WriteLine("      State: " + State);
                    X3Log.DebugLog.ReportError(ex, "Constrained Copy Failed");
                    Disable(); //Constrained copy failed, disable.
                    return CasperErrorCode.TransportUnavailable;
                }
                // Decoded payloads go to the parent with their sequence ID, and this call runs
                // outside the lock.
                Parent.MessageReceived(outputBuffer, sequence, this);
            }

            //Clear the buffer before the next transmission.
            lock (_connectionMutex)
                Array.Clear(_outputBuffer, 1, buffer.Length + 4);

            // A partial write still counts as success. Only a -1 from the write or the read
            // disables the transport; an empty send counts written as 0.
            if (written != -1 && read != -1)
                return CasperErrorCode.NoError;
            else
            {
                X3Log.DebugLog.WriteLine("USB:Transaction failed send:({0}) recv:({1}).", written, read);
                Disable();
            }
            return CasperErrorCode.TransportUnavailable;
        }

        public string SerialNumber
        {
            get
            {
                return _serial;
            }

            internal set
            {
                _serial = value;
            }
        }

        public DeviceTransportStatus State
        {
            get
            {
                return _transportStatus;
            }

            private set
            {
                // Parent is notified only when the value actually changes; the constructor sets
                // the field directly and notifies no one.
                bool stateChanged = _transportStatus != value;
                _transportStatus = value;
                if (stateChanged)
                    Parent.UpdateTransport(this);
            }
        }

        public int TripTime
        {
            get
            {
                return 2;
            }
        }

        public string UserVisibleType
        {
            get
            {
                return "USB";
            }
        }

        internal string UserVisibleName
        {
            set { _productstring = value; }
            get { return _productstring; }
        }
    }
}
