using System;
using System.IO;
using NationalInstruments.NetworkCommunication.LogosXT.DSC.OSDependencies;

namespace NationalInstruments.NetworkCommunication.LogosXT.Internal
{
    /// <summary>
    /// This class is called to receive data and dispatch messages to be processed by the client command layer.  It is owned by the connection,
    /// and operates in the LTCP receive context.  This class must be completely safe to have its code execute from within that context.
    /// </summary>
    internal class Receiver : IDisposable
    {
        private Connection _connection;
        private LogosXTMessage _message;                    // incoming message object.

        // optimizing out buffer copies and allocations
        private int _maxLenOfCachedBigBuffer;               // will defer option from connection
        private byte[] _buffer, _standardBuffer, _bigBuffer;
        private int _logicalBufferLen;
        private int _writePoint, _readPoint;                // positioning state into rx buffer
        private bool _alreadyReadHeader;                    // for message correlation
        private bool _cacheBigBuffers;                      // will default to global options...
        private bool _usingBigBuffer;                       // incoming big buffer

        /// <summary>
        /// For diagnostic purposes, keep track of received bytes and messages.
        /// </summary>
        private uint _totalBytesRead;
        private uint _messagesDispatched;
        private uint _shiftCount;
        private uint _allocCount;
        private uint _sizeofLastMessage;

        #region construction and finalizers

        /// <summary>
        /// Constructs a receiver and initializes buffer logic.
        /// </summary>
        /// <param name="connection">parent connection</param>
        internal Receiver(Connection connection)
        {
            _connection = connection;
            _message = new LogosXTMessage();
            _maxLenOfCachedBigBuffer = Options.ReceiverMaxBigBufferToCache;

            _standardBuffer = new byte[Options.ReceiverPrimaryBufferSize];
            _buffer = _standardBuffer;
            _logicalBufferLen = _standardBuffer.Length;
            _writePoint = 0;
            _readPoint = 0;
            _bigBuffer = null;

            _alreadyReadHeader = false;
            _cacheBigBuffers = Options.ReceiverCacheBigBuffers;
            _usingBigBuffer = false;

            _totalBytesRead = 0;
            _messagesDispatched = 0;
            _shiftCount = 0;
            _allocCount = 0;
            _sizeofLastMessage = 0;
        }

        /// <summary>
        /// Frees up this object
        /// </summary>
        public void Dispose()
        {
            _connection = null;
            GC.SuppressFinalize(this);
        }

        #endregion

        #region recv buffer

        /// <summary>
        /// Helper to retrieve receive buffer.
        /// </summary>
        /// <param name="buffer">buffer to receive data into</param>
        /// <param name="writePoint">index to start receiving data</param>
        /// <param name="space">amount of buffer left to receive into</param>
        internal void GetReceiveBuffer(
            out byte[] buffer,
            out int writePoint,
            out int space
            )
        {
            buffer = _buffer;
            writePoint = _writePoint;
            space = SpaceLeft;
        }

        #endregion

        #region trace support

        /// <summary>
        /// Streaming buffer manipulation functions are exposed for CODE/DIAG
        /// purposes.
        /// </summary>
        internal int ReadPosition
        {
            get
            {
                return _readPoint;
            }
        }

        /// <summary>
        /// Streaming buffer manipulation functions are exposed for CODE/DIAG
        /// purposes.
        /// </summary>
        internal int WritePosition
        {
            get
            {
                return _writePoint;
            }
        }

        #endregion

        #region read/write position arithmetic

        /// <summary>
        /// Returns the number of bytes received but not yet consumed,
        /// which is the number of queued chars in the logical read buffer.
        /// </summary>
        private int BytesRead
        {
            get
            {
                return _writePoint - _readPoint;
            }
        }

        /// <summary>Returns the size of the logical user buffer.</summary>
        private int BufferLen
        {
            get
            {
                return _logicalBufferLen;
            }
        }

        /// <summary>
        /// Returns the space left in the logical receive buffer.
        /// </summary>
        private int SpaceLeft
        {
            get
            {
                return BufferLen - _writePoint;
            }
        }

        #endregion


        /// <summary>
        /// This is the primary message receiving service.  Bytes received 
        /// from the far end are handed into this method.  If any incoming
        /// messages are complete, they can dispatch to client layers.
        /// </summary>
        /// <param name="bytesReceived">number of bytes received from LTCP Reactor</param>
        /// <returns>-1 for probable peer disconnect; 0 for all-is-well status</returns>
        internal int Receive(int bytesReceived)
        {
            if (null == _connection)
            {
                TraceTags.Error(
                    "Receiver.Receive",
                    "Receive called when we are not connected");
                return -1;
            }

            int rc = 0;
            // bytes read...
            _writePoint += bytesReceived;
            _connection.UpdatePingTime();


            while (true)
            {
                if (!_alreadyReadHeader)
                {
                    if (BytesRead < 14) 
                    {
                        ShiftToTopOfBuffer();
                        return rc;
                    } 
                    else 
                    {
                        try 
                        {
                            ReadHeader();
                        } 
                        catch (IOException exc) 
                        {
                            TraceTags.Error(
                                "Receiver.Receive",
                                "Failed to deserialize message header: {0}", exc);
                            rc = -1;
                            return rc;
                        }

                        if (!_message.MagicValueIsCorrect) 
                        {
                            TraceTags.Error(
                                "Receiver.Receive",
                                "Framing error detected in stream (value=0x{0:X8}).  Connection will be closed.",
                                _message.MagicValue);
                            rc = -1;
                            return rc;
                        }

                        if (_message.BodyLen > (uint)int.MaxValue)
                        {
                            TraceTags.Error(
                                "Receiver.Receive",
                                "Invalid message length detected in stream (len={0}).  Connection will be closed.",
                                _message.BodyLen);
                            rc = -1;
                            return rc;
                        }

                        _alreadyReadHeader = true;

                        if (_message.BodyLen != _sizeofLastMessage) 
                        {
                            TraceTags.Log(
                                TraceTags.ReceiverInfo,
                                "Receiver.Receive",
                                "New Message Len={0}",_message.BodyLen);
                            _sizeofLastMessage = _message.BodyLen;
                        }
                    }
                }

                // if we havent read enough data, just break here, indicating we
                // need to wait for more data before we inch forward in the stream...
                if (_message.BodyLenAsInt > BytesRead)
                {
                    break;
                }
                else
                {
                    _message.Body = new MemoryStream(_buffer, _readPoint, _message.BodyLenAsInt, false, true);

                    DispatchMessage();

                    _readPoint += _message.BodyLenAsInt;
                    _alreadyReadHeader = false;
                    if (_usingBigBuffer)
                    {
                        SwitchToStandardBuffer();
                    }
                }
            }
            if (SpaceLeft < (_message.BodyLenAsInt - BytesRead))
            {
                if (_readPoint > 0 && _message.BodyLenAsInt <= BufferLen - 14)
                {
                    ShiftToTopOfBuffer();
                }
                else
                {
                    SwitchToBigBuffer();
                }
            }

            return rc;
        }

        /// <summary>
        /// When the local read point is non-zero, we need to copy read bytes
        /// down to the top of the logical buffer, and recompute the
        /// logical writing point.
        /// </summary>
        private void ShiftToTopOfBuffer()
        {
            int bytesRead = BytesRead;

            if (_readPoint > 0 && bytesRead != 0)
            {
                _shiftCount++;

                Array.Copy(
                    _buffer,
                    _readPoint,
                    _buffer,
                    0,
                    bytesRead);
            }

            _writePoint = bytesRead;
            _readPoint = 0;
        }

        /// <summary>
        /// This method switches the receive buffer to a big buffer that
        /// can handle larger messages.  These big buffers will be cached
        /// optimistically, which can reduce garbage collection operations
        /// in the system.
        /// </summary>
        private void SwitchToBigBuffer()
        {
            if (!_usingBigBuffer)
            {
                if (_bigBuffer != null)
                {
                    if (_bigBuffer.Length < _message.BodyLen)
                    {
                        _bigBuffer = null;
                    }
                }

                if (_bigBuffer == null)
                {
                    TraceTags.Log(
                        TraceTags.ReceiverInfo,
                        "Receiver.SwitchToBigBuffer",
                        "Allocating big buffer of size {0}",
                        _message.BodyLen);
                    _allocCount++;
                    _bigBuffer = new byte[_message.BodyLen];
                }

                int bytesRead = BytesRead;

                // copy what we have read in so far...
                Array.Copy(
                    _buffer,
                    _readPoint,
                    _bigBuffer,
                    0,
                    bytesRead);

                // the write point should only reference unconsumed
                // buffers.  We do not need to shift it after the copy
                // to a zero based index.  rather we can adjust it by 
                // the number of read points.
                _writePoint -= _readPoint;
                _readPoint = 0;

                _buffer = _bigBuffer;
                _logicalBufferLen = _message.BodyLenAsInt;
                _usingBigBuffer = true;
            }
            else
            {
                TraceTags.Error(
                    "Receiver.SwitchToBigBuffer",
                    "error... shouldn't be using the big buffer right now.");
            }
        }

        /// <summary>
        /// Switches the buffer back to the primary message buffer.
        /// </summary>
        private void SwitchToStandardBuffer()
        {
            if (!_cacheBigBuffers || _bigBuffer.Length > _maxLenOfCachedBigBuffer)
            {
                _bigBuffer = null;
            }

            _usingBigBuffer = false;
            _buffer = _standardBuffer;
            _logicalBufferLen = _standardBuffer.Length;
            _readPoint = 0;
            _writePoint = 0;
        }

        /// <summary>
        /// This reads a header from the read chars at the read point.
        /// </summary>
        private void ReadHeader()
        {
            using (MemoryStream ms = new MemoryStream(_buffer, _readPoint, 14, false))
            {
                _message.DeserializeHeader(new BinaryReader(ms));
                _readPoint += 14;
            }
        }

        /// <summary>
        /// Dispatches an incoming client message.  This could be via
        /// one of the user command event handlers or via a special
        /// wire client command such as file or bye.
        /// </summary>
        private void DispatchMessage()
        {
            _totalBytesRead += _message.BodyLen;

            // we must exit the lock context, because we want to avoid
            // deadlock scenarios while the client is executing critical
            // session operations such as shutdown (which interlocks with
            // client code blocking on File Open operations, for example).
            using (new CriticalSection.Unguard(_connection.PeerHandler.Mutex))
            {
                LogosXTMessageProcessor.ProcessMessage(_connection, _message);
            }

            _messagesDispatched++;
        }
    }
}
