using System;
using System.IO;
using System.Threading;

namespace NationalInstruments.Skyline.SkylineUtilities.WebServices
{
    /// <summary>
    /// Streams a response body to the web server in numbered packets of at most packetSize bytes,
    /// the counterpart of <see cref="RequestDataStream"/>. Up to maxOutstandingPackets packets may
    /// wait for the web server's acknowledgment; each packet tells the last packet number that may
    /// be sent before an ack (ackDue), and a write past it blocks until <see cref="DeliverAck"/>,
    /// reporting a time-out after each timeout milliseconds. Disposing sends what is left as the
    /// last packet; after <see cref="Abort"/> nothing more is sent.
    /// </summary>
    internal sealed class ResponseDataStream : Stream
    {
        private readonly object _lock = new object();
        private readonly MemoryStream _pending = new MemoryStream();
        private readonly int _packetSize;
        private readonly int _maxOutstandingPackets;
        private readonly int _timeout;
        private readonly Action<string, int, bool, bool, int, byte[]> _sendPacket;
        private readonly Action<string> _reportTimeOut;
        private int _lastAckedPacket = -1;
        private int _nextPacket;
        private bool _aborted;
        private bool _disposed;

        /// <param name="sendPacket">Sends a packet: stream id, packet number, flush, is last packet, ack due, data.</param>
        public ResponseDataStream(int packetSize, int maxOutstandingPackets, int timeout,
            Action<string, int, bool, bool, int, byte[]> sendPacket, Action<string> reportTimeOut)
        {
            _packetSize = packetSize;
            _maxOutstandingPackets = maxOutstandingPackets;
            _timeout = timeout;
            _sendPacket = sendPacket;
            _reportTimeOut = reportTimeOut;
            Id = Guid.NewGuid().ToString();
        }

        public string Id { get; }

        public void DeliverAck(int packetNumber)
        {
            lock (_lock)
            {
                _lastAckedPacket = Math.Max(_lastAckedPacket, packetNumber);
                Monitor.PulseAll(_lock);
            }
        }

        public void Abort()
        {
            lock (_lock)
            {
                _aborted = true;
                Monitor.PulseAll(_lock);
            }
        }

        public override bool CanRead => false;
        public override bool CanSeek => false;
        public override bool CanWrite => true;
        public override long Length => throw new NotSupportedException();
        public override long Position { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }

        public override void Write(byte[] buffer, int offset, int count)
        {
            if (_disposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }

            while (count > 0)
            {
                var part = Math.Min(count, _packetSize - (int)_pending.Length);
                _pending.Write(buffer, offset, part);
                offset += part;
                count -= part;
                if (_pending.Length == _packetSize)
                {
                    SendPending(flush: false, isLastPacket: false);
                }
            }
        }

        public override void Flush()
        {
            if (_pending.Length > 0)
            {
                SendPending(flush: true, isLastPacket: false);
            }
        }

        public override int Read(byte[] buffer, int offset, int count) => throw new NotSupportedException();

        public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();

        public override void SetLength(long value) => throw new NotSupportedException();

        protected override void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }

            try
            {
                if (disposing && !_aborted)
                {
                    SendPending(flush: true, isLastPacket: true);
                }
            }
            finally
            {
                _disposed = true;
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Sends the pending bytes as the next packet, once the window allows it.
        /// </summary>
        private void SendPending(bool flush, bool isLastPacket)
        {
            int packetNumber;
            int ackDue;
            lock (_lock)
            {
                while (!_aborted && _nextPacket > _lastAckedPacket + _maxOutstandingPackets)
                {
                    if (!Monitor.Wait(_lock, _timeout))
                    {
                        try
                        {
                            _reportTimeOut(Id);
                        }
                        catch (TimeoutException e)
                        {
                            // Stream API contract: write failures are IOExceptions.
                            throw new IOException(e.Message, e);
                        }
                    }
                }

                if (_aborted)
                {
                    throw new IOException("The response stream was aborted by the web server");
                }

                packetNumber = _nextPacket++;
                ackDue = _lastAckedPacket + _maxOutstandingPackets;
            }

            var data = _pending.ToArray();
            _pending.SetLength(0);
            _sendPacket(Id, packetNumber, flush, isLastPacket, ackDue, data);
        }
    }
}
