/*
 * A BinaryWriter over a growable MemoryStream, used as a reusable send buffer. Length comes from
 * the stream position, Space is capacity minus position, RawBytes returns a copy of the contents,
 * and Reset empties the stream so the buffer can be written again.
 */
using System.IO;
using System.Threading;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.NetworkCommunication.LogosXT.Internal
{
    internal class XmitBuffer : BinaryWriter
    {
        AutoResetEvent _evt;

        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope",
            Justification = "the stream is owned by the base class")]
        internal XmitBuffer(int size)
            : base(new MemoryStream(size))
        {
            _evt = null;
        }

        /// <summary>
        /// Holds at most one event. A registration while another event is pending is ignored, and
        /// the held event is set and then dropped by SignalObservers, so each registration is
        /// signalled once.
        /// </summary>
        internal void RegisterObserverInterest(AutoResetEvent evt)
        {
            if (_evt == null)
            {
                _evt = evt;
            }
        }

        internal void SignalObservers()
        {
            if (_evt != null)
            {
                _evt.Set();
                _evt = null;
            }
        }

        internal int Length
        {
            get
            {
                return (int)BaseStream.Position;
            }
        }

        internal int Capacity
        {
            get
            {
                MemoryStream stream = BaseStream as MemoryStream;
                return stream.Capacity;
            }
        }
        
        internal uint Space
        {
            get
            {
                MemoryStream stream = this.BaseStream as MemoryStream;
                return (uint)(stream.Capacity - stream.Position);
            }
        }
        internal byte[] RawBytes
        {
            get
            {
                return (BaseStream as MemoryStream).ToArray();
            }
        }
        internal void Reset()
        {
            BaseStream.SetLength(0);
        }
    }
}
