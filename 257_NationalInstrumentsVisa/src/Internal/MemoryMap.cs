/*
 * The constructor maps part of a session's address space and keeps the base address it gets back.
 * Each Peek and Poke turns its offset into an absolute address through AddressOf, which validates
 * the offset first. Disposing the map unmaps the region through the owning session.
 */
using System;
using Ivi.Visa;

namespace NationalInstruments.Visa.Internal
{
    /// <summary>
    /// A region of a session's address space mapped into this process (viMapAddressEx), read and
    /// written at offsets from its start; disposing unmaps it.
    /// </summary>
    internal sealed class MemoryMap : Disposable, IMemoryMap
    {
        private Session _session;
        /// <summary>
        /// Base of the mapped region, written by viMapAddressEx; every accessed address is this
        /// value plus an offset.
        /// </summary>
        private IntPtr _address;
        private long _size;

        internal MemoryMap(Session session, AddressSpace space, long offset, long size)
        {
            _session = session;
            _size = size;
            // A failing map status throws here, so no MemoryMap is returned for a region that was
            // not mapped.
            _session.CheckStatusAndThrow(NativeMethods.viMapAddressEx(_session.VisaHandle, AddressSpaceMap.ToNative(space), offset, size, out _address));
        }

        public byte Peek8(long offset) { byte value; NativeMethods.viPeek8(_session.VisaHandle, AddressOf(offset), out value); return value; }

        public short Peek16(long offset) { short value; NativeMethods.viPeek16(_session.VisaHandle, AddressOf(offset), out value); return value; }

        public int Peek32(long offset) { int value; NativeMethods.viPeek32(_session.VisaHandle, AddressOf(offset), out value); return value; }

        public long Peek64(long offset) { long value; NativeMethods.viPeek64(_session.VisaHandle, AddressOf(offset), out value); return value; }

        public void Poke8(long offset, byte value) { NativeMethods.viPoke8(_session.VisaHandle, AddressOf(offset), value); }

        public void Poke16(long offset, short value) { NativeMethods.viPoke16(_session.VisaHandle, AddressOf(offset), value); }

        public void Poke32(long offset, int value) { NativeMethods.viPoke32(_session.VisaHandle, AddressOf(offset), value); }

        public void Poke64(long offset, long value) { NativeMethods.viPoke64(_session.VisaHandle, AddressOf(offset), value); }

        /// <summary>Peek and poke report no status, so an offset outside the region is refused here.</summary>
        private IntPtr AddressOf(long offset)
        {
            // Both objects must still be alive: a disposed map or a disposed session stops the
            // access before any native call.
            CheckDisposedAndThrow();
            _session.CheckDisposedAndThrow();
            ErrorChecker.CheckNegativeAndThrow(offset, "offset");
            // Only the start offset is tested. With a size of 16, offset 15 passes and offset 16
            // throws.
            if (offset >= _size)
            {
                throw new ArgumentOutOfRangeException("offset");
            }
            // checked makes a sum beyond the range of long throw OverflowException instead of
            // wrapping.
            return new IntPtr(checked(_address.ToInt64() + offset));
        }

        protected override void DisposeManagedResources()
        {
            // When the session was disposed first, the unmap call is skipped rather than made on
            // its handle.
            if (!_session.IsDisposed)
            {
                _session.CheckStatusAndThrow(NativeMethods.viUnmapAddress(_session.VisaHandle));
            }
        }
    }
}
