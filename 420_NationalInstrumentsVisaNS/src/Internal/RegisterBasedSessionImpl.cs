/*
 * Exposes register-level reads and writes of an already open VISA session by forwarding each call,
 * with the session's Handle, to the matching VisaDll native function and passing the returned
 * StatusCode to the session's CheckStatusAndThrow. The In and Out methods move a single 8, 16, 32
 * or 64 bit value, while MoveIn and MoveOut move a block of them through a managed array. Each
 * operation comes in a form with an int offset and an Ex form with an Int64 offset. The increment
 * properties read and write session attributes, and AllowDma and AssertTrigger go through the
 * session's Common object. Apart from the session reference, no state is kept here.
 */
using System;

namespace NationalInstruments.VisaNS.Internal
{
    internal class RegisterBasedSessionImpl
    {
        /// <summary>
        /// The session comes from the constructor, and Handle is read again on every call, so each
        /// operation uses whatever handle the session holds at that moment.
        /// </summary>
        private Session _session;

        public RegisterBasedSessionImpl(Session s)
        {
            _session = s;
        }

        /// <summary>
        /// Reads and writes the DestIncrement attribute as a 32-bit integer on the session with no
        /// caching, so a get after a set queries the session again.
        /// </summary>
        public int DestinationIncrement
        {
            get { return _session.GetAttributeInt32(AttributeType.DestIncrement); }
            set { _session.SetAttributeInt32(AttributeType.DestIncrement, value); }
        }

        /// <summary>
        /// Same pattern as DestinationIncrement, for the SrcIncrement attribute.
        /// </summary>
        public int SourceIncrement
        {
            get { return _session.GetAttributeInt32(AttributeType.SrcIncrement); }
            set { _session.SetAttributeInt32(AttributeType.SrcIncrement, value); }
        }

        /// <summary>
        /// Delegates to the session's Common object instead of an attribute call here, so its
        /// storage and any checking live there.
        /// </summary>
        public bool AllowDma
        {
            get { return _session.Common.AllowDma; }
            set { _session.Common.AllowDma = value; }
        }

        /// <summary>
        /// The protocol value is passed through unchanged, and this class does not check it.
        /// </summary>
        public void AssertTrigger(Int16 protocol)
        {
            _session.Common.AssertTrigger(protocol);
        }

        public byte In8(AddressSpace addressSpace, int offset)
        {
            byte dataRead;
            // The native call fills dataRead through the out parameter, and the value is returned
            // only after CheckStatusAndThrow returns for that status.
            StatusCode status = VisaDll.viIn8(_session.Handle, addressSpace, offset, out dataRead);
            _session.CheckStatusAndThrow(status);
            return dataRead;
        }

        /// <summary>
        /// The Ex variants differ only in taking a 64-bit offset, so offsets outside int range
        /// reach the native call. A caller with an offset above int.MaxValue, such as 4294967296,
        /// has to use this form.
        /// </summary>
        public byte In8Ex(AddressSpace addressSpace, Int64 offset)
        {
            byte dataRead;
            StatusCode status = VisaDll.viIn8Ex(_session.Handle, addressSpace, offset, out dataRead);
            _session.CheckStatusAndThrow(status);
            return dataRead;
        }

        public short In16(AddressSpace addressSpace, int offset)
        {
            short dataRead;
            // A 16-bit read returns the raw signed short, so a register holding 0xFFFF comes back
            // as -1 and the caller reinterprets it if an unsigned value is wanted.
            StatusCode status = VisaDll.viIn16(_session.Handle, addressSpace, offset, out dataRead);
            _session.CheckStatusAndThrow(status);
            return dataRead;
        }

        public short In16Ex(AddressSpace addressSpace, Int64 offset)
        {
            short dataRead;
            StatusCode status = VisaDll.viIn16Ex(_session.Handle, addressSpace, offset, out dataRead);
            _session.CheckStatusAndThrow(status);
            return dataRead;
        }

        public int In32(AddressSpace addressSpace, int offset)
        {
            int dataRead;
            StatusCode status = VisaDll.viIn32(_session.Handle, addressSpace, offset, out dataRead);
            _session.CheckStatusAndThrow(status);
            return dataRead;
        }

        public int In32Ex(AddressSpace addressSpace, Int64 offset)
        {
            int dataRead;
            StatusCode status = VisaDll.viIn32Ex(_session.Handle, addressSpace, offset, out dataRead);
            _session.CheckStatusAndThrow(status);
            return dataRead;
        }

        public Int64 In64(AddressSpace addressSpace, int offset)
        {
            Int64 dataRead;
            StatusCode status = VisaDll.viIn64(_session.Handle, addressSpace, offset, out dataRead);
            _session.CheckStatusAndThrow(status);
            return dataRead;
        }

        public Int64 In64Ex(AddressSpace addressSpace, Int64 offset)
        {
            Int64 dataRead;
            StatusCode status = VisaDll.viIn64Ex(_session.Handle, addressSpace, offset, out dataRead);
            _session.CheckStatusAndThrow(status);
            return dataRead;
        }

        public byte[] MoveIn8(AddressSpace addressSpace, int offset, int length)
        {
            // The buffer is sized from length before the native call. Length 0 gives an empty
            // array, and a negative length throws OverflowException at allocation before VisaDll
            // is reached. For length 4, a byte[4] is handed over with a count of 4.
            byte[] returnData = new byte[length];
            StatusCode status = VisaDll.viMoveIn8(_session.Handle, addressSpace, offset, length, returnData);
            _session.CheckStatusAndThrow(status);
            return returnData;
        }

        public byte[] MoveIn8Ex(AddressSpace addressSpace, Int64 offset, int length)
        {
            // The allocation is the same as in MoveIn8, and only the offset width changes, so the
            // same length limits hold.
            byte[] returnData = new byte[length];
            StatusCode status = VisaDll.viMoveIn8Ex(_session.Handle, addressSpace, offset, length, returnData);
            _session.CheckStatusAndThrow(status);
            return returnData;
        }

        public short[] MoveIn16(AddressSpace addressSpace, int offset, int length)
        {
            // Here length counts 16-bit elements, not bytes: length 4 allocates short[4], which is
            // 8 bytes of storage, and 4 is the count passed to the native call.
            short[] returnData = new short[length];
            StatusCode status = VisaDll.viMoveIn16(_session.Handle, addressSpace, offset, length, returnData);
            _session.CheckStatusAndThrow(status);
            return returnData;
        }

        public short[] MoveIn16Ex(AddressSpace addressSpace, Int64 offset, int length)
        {
            short[] returnData = new short[length];
            StatusCode status = VisaDll.viMoveIn16Ex(_session.Handle, addressSpace, offset, length, returnData);
            _session.CheckStatusAndThrow(status);
            return returnData;
        }

        public int[] MoveIn32(AddressSpace addressSpace, int offset, int length)
        {
            int[] returnData = new int[length];
            StatusCode status = VisaDll.viMoveIn32(_session.Handle, addressSpace, offset, length, returnData);
            _session.CheckStatusAndThrow(status);
            return returnData;
        }

        public int[] MoveIn32Ex(AddressSpace addressSpace, Int64 offset, int length)
        {
            int[] returnData = new int[length];
            StatusCode status = VisaDll.viMoveIn32Ex(_session.Handle, addressSpace, offset, length, returnData);
            _session.CheckStatusAndThrow(status);
            return returnData;
        }

        public Int64[] MoveIn64(AddressSpace addressSpace, int offset, int length)
        {
            Int64[] returnData = new Int64[length];
            // The 64-bit block read follows the same pattern with Int64 elements, so length 2
            // allocates 16 bytes.
            StatusCode status = VisaDll.viMoveIn64(_session.Handle, addressSpace, offset, length, returnData);
            _session.CheckStatusAndThrow(status);
            return returnData;
        }

        public Int64[] MoveIn64Ex(AddressSpace addressSpace, Int64 offset, int length)
        {
            Int64[] returnData = new Int64[length];
            StatusCode status = VisaDll.viMoveIn64Ex(_session.Handle, addressSpace, offset, length, returnData);
            _session.CheckStatusAndThrow(status);
            return returnData;
        }

        /// <summary>
        /// The element count sent is the length argument, passed separately from dataToMove, so the
        /// caller keeps length no larger than dataToMove.Length. The array itself is passed as
        /// given.
        /// </summary>
        public void MoveOut8(AddressSpace addressSpace, int offset, int length, byte[] dataToMove)
        {
            StatusCode status = VisaDll.viMoveOut8(_session.Handle, addressSpace, offset, length, dataToMove);
            _session.CheckStatusAndThrow(status);
        }

        public void MoveOut8Ex(AddressSpace addressSpace, Int64 offset, int length, byte[] dataToMove)
        {
            StatusCode status = VisaDll.viMoveOut8Ex(_session.Handle, addressSpace, offset, length, dataToMove);
            _session.CheckStatusAndThrow(status);
        }

        public void MoveOut16(AddressSpace addressSpace, int offset, int length, short[] dataToMove)
        {
            StatusCode status = VisaDll.viMoveOut16(_session.Handle, addressSpace, offset, length, dataToMove);
            _session.CheckStatusAndThrow(status);
        }

        public void MoveOut16Ex(AddressSpace addressSpace, Int64 offset, int length, short[] dataToMove)
        {
            StatusCode status = VisaDll.viMoveOut16Ex(_session.Handle, addressSpace, offset, length, dataToMove);
            _session.CheckStatusAndThrow(status);
        }

        public void MoveOut32(AddressSpace addressSpace, int offset, int length, int[] dataToMove)
        {
            StatusCode status = VisaDll.viMoveOut32(_session.Handle, addressSpace, offset, length, dataToMove);
            _session.CheckStatusAndThrow(status);
        }

        public void MoveOut32Ex(AddressSpace addressSpace, Int64 offset, int length, int[] dataToMove)
        {
            StatusCode status = VisaDll.viMoveOut32Ex(_session.Handle, addressSpace, offset, length, dataToMove);
            _session.CheckStatusAndThrow(status);
        }

        public void MoveOut64(AddressSpace addressSpace, int offset, int length, Int64[] dataToMove)
        {
            StatusCode status = VisaDll.viMoveOut64(_session.Handle, addressSpace, offset, length, dataToMove);
            _session.CheckStatusAndThrow(status);
        }

        public void MoveOut64Ex(AddressSpace addressSpace, Int64 offset, int length, Int64[] dataToMove)
        {
            StatusCode status = VisaDll.viMoveOut64Ex(_session.Handle, addressSpace, offset, length, dataToMove);
            _session.CheckStatusAndThrow(status);
        }

        /// <summary>
        /// Single-value writes take the value by copy and return nothing, so a failure shows up
        /// only through CheckStatusAndThrow on the returned status.
        /// </summary>
        public void Out8(AddressSpace addressSpace, int offset, byte data)
        {
            StatusCode status = VisaDll.viOut8(_session.Handle, addressSpace, offset, data);
            _session.CheckStatusAndThrow(status);
        }

        public void Out8Ex(AddressSpace addressSpace, Int64 offset, byte data)
        {
            StatusCode status = VisaDll.viOut8Ex(_session.Handle, addressSpace, offset, data);
            _session.CheckStatusAndThrow(status);
        }

        public void Out16(AddressSpace addressSpace, int offset, short data)
        {
            StatusCode status = VisaDll.viOut16(_session.Handle, addressSpace, offset, data);
            _session.CheckStatusAndThrow(status);
        }

        public void Out16Ex(AddressSpace addressSpace, Int64 offset, short data)
        {
            StatusCode status = VisaDll.viOut16Ex(_session.Handle, addressSpace, offset, data);
            _session.CheckStatusAndThrow(status);
        }

        public void Out32(AddressSpace addressSpace, int offset, int data)
        {
            StatusCode status = VisaDll.viOut32(_session.Handle, addressSpace, offset, data);
            _session.CheckStatusAndThrow(status);
        }

        public void Out32Ex(AddressSpace addressSpace, Int64 offset, int data)
        {
            StatusCode status = VisaDll.viOut32Ex(_session.Handle, addressSpace, offset, data);
            _session.CheckStatusAndThrow(status);
        }

        /// <summary>
        /// The 64-bit write follows the same path, passing the Int64 data to viOut64 unchanged with
        /// an int offset. Out64Ex is the form for Int64 offsets.
        /// </summary>
        public void Out64(AddressSpace addressSpace, int offset, Int64 data)
        {
            StatusCode status = VisaDll.viOut64(_session.Handle, addressSpace, offset, data);
            _session.CheckStatusAndThrow(status);
        }

        public void Out64Ex(AddressSpace addressSpace, Int64 offset, Int64 data)
        {
            StatusCode status = VisaDll.viOut64Ex(_session.Handle, addressSpace, offset, data);
            _session.CheckStatusAndThrow(status);
        }
    }
}
