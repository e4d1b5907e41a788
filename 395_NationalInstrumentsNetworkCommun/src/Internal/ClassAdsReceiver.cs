/*
 * Collects the single reply to one classified-ads request and lets a waiting thread block on it.
 * Socket callbacks arrive through OnStatusChange and OnReceive. A Connected status releases
 * WaitForConnection, and the first reply, or a Dead status before any reply, is stored as the
 * request status. WaitForResponse then returns or throws on timeout or on an error status.
 */
namespace NationalInstruments.NetworkCommunication.LogosXT.Internal
{
    #pragma warning disable 1591

    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Threading;
    using NationalInstruments.NetworkCommunication.LogosXT.DSC;

    /// <summary>
    /// Handles reception of messages from Portknox. The caller provides the expected response code
    /// in the constructor.    
    /// </summary>
    internal class ClassAdsReceiver : IDisposable
    {
        #region Members

        /// <summary>
        /// The reply code that counts as success; any other code except 255 is reported as an
        /// error.
        /// </summary>
        private readonly byte _expectedResponse;
        private StatusChain _requestStatus = new StatusChain();
        private AutoResetEvent _connectedEvent = new AutoResetEvent(false);
        private AutoResetEvent _responseEvent = new AutoResetEvent(false);
        /// <summary>
        /// Set by StoreResponse, and once true, later messages and Dead statuses are ignored, so
        /// only the first outcome is kept.
        /// </summary>
        private bool _haveResponse;
        private bool _disposed;

        #endregion
        #region Methods

        internal ClassAdsReceiver(byte expectedResponse)
        {
            _expectedResponse = expectedResponse;
        }

        public void Dispose()
        {
            if (false == _disposed)
            {
                _disposed = true;
                _connectedEvent.Close();
                _responseEvent.Close();
                GC.SuppressFinalize(this);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification="Exceptions are handled internally; implementing no-throw interface")]
        public void OnReceive(byte msgID, byte msgFlags, BinaryReader msg)
        {
            // After Dispose the events are closed, so callbacks return before touching them.
            if (_disposed)
            {
                return;
            }

            if (_haveResponse)
            {
                return;
            }

            // Accepts only message id 221 with at least one byte, and anything else is stored as a
            // fixed error status.
            if ((221 != msgID) || (msg.BaseStream.Length < 1))
            {
                TraceTags.Error("ClassAdsReceiver.Receive", "Classads returned garbage message (id={0:X2}, len={1})",
                    msgID, msg.BaseStream.Length);
                StoreResponse(new StatusChain(-1967370235));
                return;
            }

            byte response = msg.ReadByte();

            try
            {
                // A reply byte of 255 is followed by a little-endian status integer, which becomes
                // the request status as is; a message too short to hold it throws into the catch
                // below.
                if (255 == response)
                {
                    int status;
                    LittleEndian.Deserialize(out status, msg);
                    StoreResponse(new StatusChain(status));
                }
                else if (_expectedResponse != response)
                {
                    TraceTags.Error("ClassAdsReceiver.Receive", "Classads returned invalid response {0:X2}", response);
                    StoreResponse(new StatusChain(-1967370235));
                }
                else
                {
                    StoreResponse(new StatusChain(0));
                }
            }
            catch (Exception e)
            {
                TraceTags.UnhandledException("ClassAdsReceiver.Receive", e);
                StoreResponse(new StatusChain(e));
            }
        }

        public void OnStatusChange(ConnectionStatus socketStatus, StatusChain socketError)
        {
            if (_disposed)
            {
                return;
            }

            if (ConnectionStatus.Connected == socketStatus)
            {
                _connectedEvent.Set();
                return;
            }

            // Dead before any reply stores the socket error and also sets the connected event, so
            // a thread in WaitForConnection wakes and then meets the error in WaitForResponse.
            if (!_haveResponse && ConnectionStatus.Dead == socketStatus)
            {
                TraceTags.Log(TraceTags.ServiceRecordEE, "ClassAdsReceiver.Status", "Classads connection failed with error 0x{0:X8}", socketError.Status);
                StoreResponse(socketError);
                _connectedEvent.Set();
            }
        }

        internal void WaitForConnection()
        {
            // Waits with no timeout, returning only after a Connected status or an early Dead
            // status.
            _connectedEvent.WaitOne();
        }

        internal void WaitForResponse(int timeoutMS)
        {
            // A false result means no outcome arrived within timeoutMS.
            if (!_responseEvent.WaitOne(timeoutMS))
            {
                throw new LogosXTErrorException(-1967362045, "timed out waiting for classified ads");
            }

            if (_requestStatus.IsError)
            {
                throw new LogosXTErrorException(_requestStatus);
            }
        }

        /// <summary>
        /// The flag and status are set before the event is signalled, so a woken waiter reads the
        /// stored status.
        /// </summary>
        private void StoreResponse(StatusChain error)
        {
            _haveResponse = true;
            _requestStatus.Set(error);
            _responseEvent.Set();
        }

        #endregion
    }

    #pragma warning restore 1591
}
