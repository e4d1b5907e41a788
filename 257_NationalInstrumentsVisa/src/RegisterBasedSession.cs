/*
 * After the base constructor runs, a RegisterBasedSessionImpl is built for this session, and each
 * property and operation is forwarded to it with its arguments unchanged; this class adds no
 * checks of its own. Register reads and writes come in 8, 16, 32 and 64-bit widths, each using the
 * signed type of that width. Each block move has two overloads: one works on a caller's array at
 * an index and count, and the other takes or returns a whole array.
 */
using Ivi.Visa;
using NationalInstruments.Visa.Internal;

namespace NationalInstruments.Visa
{
    /// <summary>Base of the sessions to register-based resources: register reads and writes, block moves and memory maps.</summary>
    public abstract class RegisterBasedSession : Session, IRegisterBasedSession
    {
        /// <summary>
        /// Assigned only in the constructor, so every call on this session reaches the same impl.
        /// </summary>
        private RegisterBasedSessionImpl _rbsImpl;

        internal RegisterBasedSession(string resourceName, AccessModes accessModes, int openTimeout, bool checkResourceType)
            : base(resourceName, accessModes, openTimeout, checkResourceType)
        {
            // Until this line _rbsImpl is null, so nothing the base constructor reaches may call
            // these members.
            _rbsImpl = new RegisterBasedSessionImpl(this);
        }

        /// <summary>
        /// This property and the two increments store nothing here; reads and writes go straight to
        /// the impl.
        /// </summary>
        public bool AllowDma
        {
            get { return _rbsImpl.AllowDma; }
            set { _rbsImpl.AllowDma = value; }
        }

        public int DestinationIncrement
        {
            get { return _rbsImpl.DestinationIncrement; }
            set { _rbsImpl.DestinationIncrement = value; }
        }

        public int SourceIncrement
        {
            get { return _rbsImpl.SourceIncrement; }
            set { _rbsImpl.SourceIncrement = value; }
        }

        public IMemoryMap MapAddress(AddressSpace space, long offset, long size)
        {
            return _rbsImpl.MapAddress(space, offset, size);
        }

        public byte In8(AddressSpace space, long sourceOffset) { return _rbsImpl.In8(space, sourceOffset); }

        /// <summary>
        /// Values come back signed: a 16-bit register holding 0xFFFF reads as -1, and masking with
        /// &amp; 0xFFFF gives 65535.
        /// </summary>
        public short In16(AddressSpace space, long sourceOffset) { return _rbsImpl.In16(space, sourceOffset); }

        /// <summary>
        /// Likewise, a 32-bit register holding 0x80000000 reads as int.MinValue.
        /// </summary>
        public int In32(AddressSpace space, long sourceOffset) { return _rbsImpl.In32(space, sourceOffset); }

        /// <summary>
        /// In64 and Out64 use long, so the same sign rule holds at that width.
        /// </summary>
        public long In64(AddressSpace space, long sourceOffset) { return _rbsImpl.In64(space, sourceOffset); }

        public void Out8(AddressSpace space, long destinationOffset, byte value) { _rbsImpl.Out8(space, destinationOffset, value); }

        /// <summary>
        /// To write a 16-bit pattern above 0x7FFF, pass it as a short, for example
        /// unchecked((short)0x8000), which is -32768.
        /// </summary>
        public void Out16(AddressSpace space, long destinationOffset, short value) { _rbsImpl.Out16(space, destinationOffset, value); }

        public void Out32(AddressSpace space, long destinationOffset, int value) { _rbsImpl.Out32(space, destinationOffset, value); }

        public void Out64(AddressSpace space, long destinationOffset, long value) { _rbsImpl.Out64(space, destinationOffset, value); }

        /// <summary>
        /// Fills destinationBuffer from destinationIndex onward with count elements read from
        /// sourceOffset; the caller allocates the array and sizes it.
        /// </summary>
        public void MoveIn8(AddressSpace space, long sourceOffset, long count, byte[] destinationBuffer, long destinationIndex)
        {
            _rbsImpl.MoveIn8(space, sourceOffset, count, destinationBuffer, destinationIndex);
        }

        /// <summary>
        /// This overload takes no buffer and returns the array the impl produces, so the caller
        /// does not allocate one.
        /// </summary>
        public byte[] MoveIn8(AddressSpace space, long sourceOffset, long count) { return _rbsImpl.MoveIn8(space, sourceOffset, count); }

        public void MoveIn16(AddressSpace space, long sourceOffset, long count, short[] destinationBuffer, long destinationIndex)
        {
            _rbsImpl.MoveIn16(space, sourceOffset, count, destinationBuffer, destinationIndex);
        }

        public short[] MoveIn16(AddressSpace space, long sourceOffset, long count) { return _rbsImpl.MoveIn16(space, sourceOffset, count); }

        public void MoveIn32(AddressSpace space, long sourceOffset, long count, int[] destinationBuffer, long destinationIndex)
        {
            _rbsImpl.MoveIn32(space, sourceOffset, count, destinationBuffer, destinationIndex);
        }

        public int[] MoveIn32(AddressSpace space, long sourceOffset, long count) { return _rbsImpl.MoveIn32(space, sourceOffset, count); }

        public void MoveIn64(AddressSpace space, long sourceOffset, long count, long[] destinationBuffer, long destinationIndex)
        {
            _rbsImpl.MoveIn64(space, sourceOffset, count, destinationBuffer, destinationIndex);
        }

        public long[] MoveIn64(AddressSpace space, long sourceOffset, long count) { return _rbsImpl.MoveIn64(space, sourceOffset, count); }

        /// <summary>
        /// Writes count elements of sourceBuffer, starting at sourceIndex, to destinationOffset.
        /// Here count comes after the index, while the MoveIn overloads put count before the
        /// buffer.
        /// </summary>
        public void MoveOut8(AddressSpace space, long destinationOffset, byte[] sourceBuffer, long sourceIndex, long count)
        {
            _rbsImpl.MoveOut8(space, destinationOffset, sourceBuffer, sourceIndex, count);
        }

        /// <summary>
        /// The buffer-only overload passes no index or count, leaving the impl to decide how much
        /// of the array it writes.
        /// </summary>
        public void MoveOut8(AddressSpace space, long destinationOffset, byte[] sourceBuffer) { _rbsImpl.MoveOut8(space, destinationOffset, sourceBuffer); }

        public void MoveOut16(AddressSpace space, long destinationOffset, short[] sourceBuffer, long sourceIndex, long count)
        {
            _rbsImpl.MoveOut16(space, destinationOffset, sourceBuffer, sourceIndex, count);
        }

        public void MoveOut16(AddressSpace space, long destinationOffset, short[] sourceBuffer) { _rbsImpl.MoveOut16(space, destinationOffset, sourceBuffer); }

        public void MoveOut32(AddressSpace space, long destinationOffset, int[] sourceBuffer, long sourceIndex, long count)
        {
            _rbsImpl.MoveOut32(space, destinationOffset, sourceBuffer, sourceIndex, count);
        }

        public void MoveOut32(AddressSpace space, long destinationOffset, int[] sourceBuffer) { _rbsImpl.MoveOut32(space, destinationOffset, sourceBuffer); }

        public void MoveOut64(AddressSpace space, long destinationOffset, long[] sourceBuffer, long sourceIndex, long count)
        {
            _rbsImpl.MoveOut64(space, destinationOffset, sourceBuffer, sourceIndex, count);
        }

        public void MoveOut64(AddressSpace space, long destinationOffset, long[] sourceBuffer) { _rbsImpl.MoveOut64(space, destinationOffset, sourceBuffer); }
    }
}
