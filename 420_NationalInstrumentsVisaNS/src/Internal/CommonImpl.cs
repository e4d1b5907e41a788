/*
 * Gathers attribute accessors and buffer, trigger and move operations for a Session, each one a
 * single call through that session. Attributes go through its typed GetAttribute and SetAttribute
 * helpers. Operations go to VisaDll with the session's handle, and their status is passed to the
 * session's CheckStatusAndThrow. Enum-valued attributes travel as Int16 and are cast both ways.
 */
using System;

namespace NationalInstruments.VisaNS.Internal
{
    /// <summary>
    /// The operations and attributes that several session types share; each session type exposes the
    /// ones its resource supports. Every call goes through the wrapped session's handle.
    /// </summary>
    internal class CommonImpl
    {
        private Session _session;

        public CommonImpl(Session s)
        {
            _session = s;
        }

        public string Address
        {
            // Read as a string; TcpipAddress is one of the identifiers that became negative
            // through the unchecked cast.
            get { return _session.GetAttributeString(AttributeType.TcpipAddress); }
        }

        public string HostName
        {
            get { return _session.GetAttributeString(AttributeType.TcpipHostName); }
        }

        public bool AllowDma
        {
            get { return _session.GetAttributeBoolean(AttributeType.AllowDma); }
            set { _session.SetAttributeBoolean(AttributeType.AllowDma, value); }
        }

        public ByteOrder DestinationByteOrder
        {
            // The stored short is cast straight to ByteOrder, so a value with no named member
            // still comes back as that number.
            get { return (ByteOrder)_session.GetAttributeInt16(AttributeType.DestByteOrder); }
            set { _session.SetAttributeInt16(AttributeType.DestByteOrder, (short)value); }
        }

        public ByteOrder SourceByteOrder
        {
            get { return (ByteOrder)_session.GetAttributeInt16(AttributeType.SrcByteOrder); }
            set { _session.SetAttributeInt16(AttributeType.SrcByteOrder, (short)value); }
        }

        public AccessPrivilege DestinationPrivilege
        {
            get { return (AccessPrivilege)_session.GetAttributeInt16(AttributeType.DestAccessPrivilege); }
            set { _session.SetAttributeInt16(AttributeType.DestAccessPrivilege, (short)value); }
        }

        public AccessPrivilege SourcePrivilege
        {
            get { return (AccessPrivilege)_session.GetAttributeInt16(AttributeType.SrcAccessPrivilege); }
            set { _session.SetAttributeInt16(AttributeType.SrcAccessPrivilege, (short)value); }
        }

        /// <summary>
        /// Getter only: no setter is offered here.
        /// </summary>
        public short LogicalAddress
        {
            get { return _session.GetAttributeInt16(AttributeType.VxiLogicalAddress); }
        }

        /// <summary>
        /// BufferTypes are VISA's low-level I/O buffer bits (VI_IO_IN_BUF, VI_IO_OUT_BUF); the discard
        /// bit of each (VI_IO_IN_BUF_DISCARD, VI_IO_OUT_BUF_DISCARD) stands two places higher.
        /// </summary>
        public void Flush(BufferTypes mask, bool discard)
        {
            // With discard set, the mask is shifted two places left to reach the discard bits, so
            // a mask of 1 becomes 4 and 3 becomes 12. Without discard the mask is passed
            // unchanged.
            _session.CheckStatusAndThrow(VisaDll.viFlush(_session.Handle, discard ? (short)((short)mask << 2) : (short)mask));
        }

        public void SetBufferSize(BufferTypes mask, int size)
        {
            // The buffer types and size go to the native call unchanged; a size the library
            // rejects comes back as a failing status.
            _session.CheckStatusAndThrow(VisaDll.viSetBuf(_session.Handle, mask, size));
        }

        public void AssertTrigger(short protocol)
        {
            _session.CheckStatusAndThrow(VisaDll.viAssertTrigger(_session.Handle, protocol));
        }

        /// <summary>
        /// Offsets are int here, so an offset past int.MaxValue needs MoveEx.
        /// </summary>
        public void Move(AddressSpace srcSpace, int srcOffset, DataWidth srcWidth,
            AddressSpace destSpace, int destOffset, DataWidth destWidth, int length)
        {
            _session.CheckStatusAndThrow(VisaDll.viMove(_session.Handle, srcSpace, srcOffset, srcWidth, destSpace, destOffset, destWidth, length));
        }

        /// <summary>
        /// The same move as Move but with 64-bit offsets, for example for A64 addresses; length
        /// stays an int.
        /// </summary>
        public void MoveEx(AddressSpace srcSpace, long srcOffset, DataWidth srcWidth,
            AddressSpace destSpace, long destOffset, DataWidth destWidth, int length)
        {
            _session.CheckStatusAndThrow(VisaDll.viMoveEx(_session.Handle, srcSpace, srcOffset, srcWidth, destSpace, destOffset, destWidth, length));
        }
    }
}
