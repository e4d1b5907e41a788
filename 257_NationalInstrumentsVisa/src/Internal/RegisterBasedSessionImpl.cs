/*
 * Gives a Session register-level access to a device's address spaces: DMA and increment
 * attributes, a memory map, single reads and writes of 8 to 64 bits, and block moves. The register
 * and block methods check that the session is not disposed and validate their arguments. They then
 * convert the AddressSpace to a native short through AddressSpaceMap, call the matching
 * NativeMethods function with the session's VisaHandle, and pass the returned status to
 * CheckStatusAndThrow. Block reads pin the caller's array so the native call writes straight into
 * it, while block writes pass the array or a copied slice of it. Allocating overloads size an
 * array from count and delegate to the buffer overloads.
 */
namespace NationalInstruments.Visa.Internal
{
    using NationalInstruments;
    using Ivi.Visa;

    internal class RegisterBasedSessionImpl
    {
        private Session _session;
        /// <summary>
        /// Read once in the constructor and reused by all three attribute properties, so those
        /// properties do not go through the session's disposed check.
        /// </summary>
        private Ivi.Visa.INativeVisaSession _nativeSession;

        internal RegisterBasedSessionImpl(Session session)
        {
            _session = session;
            // Capturing NativeSession here means the object must be built from a session that
            // already has its native session set.
            _nativeSession = _session.NativeSession;
        }

        internal bool AllowDma
        {
            get
            {
                // Each attribute property reads or writes the device attribute directly on every
                // access; nothing is cached in this object.
                return _nativeSession.GetAttributeBoolean(NativeVisaAttribute.AllowDma);
            }
            set
            {
                _nativeSession.SetAttributeBoolean(NativeVisaAttribute.AllowDma, value);
            }
        }

        internal int DestinationIncrement
        {
            get
            {
                return _nativeSession.GetAttributeInt32(NativeVisaAttribute.DestinationIncrement);
            }
            set
            {
                _nativeSession.SetAttributeInt32(NativeVisaAttribute.DestinationIncrement, value);
            }
        }

        internal int SourceIncrement
        {
            get
            {
                return _nativeSession.GetAttributeInt32(NativeVisaAttribute.SourceIncrement);
            }
            set
            {
                _nativeSession.SetAttributeInt32(NativeVisaAttribute.SourceIncrement, value);
            }
        }

        /// <summary>
        /// The size must be non-negative; offset is not checked here, and MemoryMap is handed the
        /// session so the mapping works on the same handle.
        /// </summary>
        internal IMemoryMap MapAddress(AddressSpace space, long offset, long size)
        {
            _session.CheckDisposedAndThrow();
            ErrorChecker.CheckNegativeAndThrow(size, "size");
            return new MemoryMap(_session, space, offset, size);
        }

        /// <summary>
        /// The disposed check runs before VisaHandle is read, so a closed session fails with the
        /// session's own exception rather than a native error.
        /// </summary>
        internal unsafe byte In8(AddressSpace space, long sourceOffset)
        {
            _session.CheckDisposedAndThrow();
            // The zero initial value is overwritten by the out parameter; CheckStatusAndThrow
            // throws before a failed read's value can be returned.
            byte value = new byte();
            _session.CheckStatusAndThrow(NativeMethods.viIn8Ex(_session.VisaHandle, (short)AddressSpaceMap.ToNative(space), sourceOffset, out value));
            return value;
        }

        /// <summary>
        /// Same sequence as In8, with a 16-bit out value and viIn16Ex.
        /// </summary>
        internal short In16(AddressSpace space, long sourceOffset)
        {
            _session.CheckDisposedAndThrow();
            short value = new short();
            _session.CheckStatusAndThrow(NativeMethods.viIn16Ex(_session.VisaHandle, (short)AddressSpaceMap.ToNative(space), sourceOffset, out value));
            return value;
        }

        /// <summary>
        /// Same sequence as In8, with a 32-bit out value.
        /// </summary>
        internal int In32(AddressSpace space, long sourceOffset)
        {
            _session.CheckDisposedAndThrow();
            int value = new int();
            _session.CheckStatusAndThrow(NativeMethods.viIn32Ex(_session.VisaHandle, (short)AddressSpaceMap.ToNative(space), sourceOffset, out value));
            return value;
        }

        /// <summary>
        /// Same sequence as In8, with a 64-bit out value.
        /// </summary>
        internal long In64(AddressSpace space, long sourceOffset)
        {
            _session.CheckDisposedAndThrow();
            long value = new long();
            _session.CheckStatusAndThrow(NativeMethods.viIn64Ex(_session.VisaHandle, (short)AddressSpaceMap.ToNative(space), sourceOffset, out value));
            return value;
        }

        /// <summary>
        /// Writes one byte at destinationOffset. No value is read back; a failing status surfaces
        /// only as an exception from CheckStatusAndThrow.
        /// </summary>
        internal void Out8(AddressSpace space, long destinationOffset, byte value)
        {
            _session.CheckDisposedAndThrow();
            _session.CheckStatusAndThrow(NativeMethods.viOut8Ex(_session.VisaHandle, (short)AddressSpaceMap.ToNative(space), destinationOffset, value));
        }

        /// <summary>
        /// Same as Out8 for a 16-bit value.
        /// </summary>
        internal void Out16(AddressSpace space, long destinationOffset, short value)
        {
            _session.CheckDisposedAndThrow();
            _session.CheckStatusAndThrow(NativeMethods.viOut16Ex(_session.VisaHandle, (short)AddressSpaceMap.ToNative(space), destinationOffset, value));
        }

        /// <summary>
        /// Same as Out8 for a 32-bit value.
        /// </summary>
        internal void Out32(AddressSpace space, long destinationOffset, int value)
        {
            _session.CheckDisposedAndThrow();
            _session.CheckStatusAndThrow(NativeMethods.viOut32Ex(_session.VisaHandle, (short)AddressSpaceMap.ToNative(space), destinationOffset, value));
        }

        /// <summary>
        /// Same as Out8 for a 64-bit value.
        /// </summary>
        internal void Out64(AddressSpace space, long destinationOffset, long value)
        {
            _session.CheckDisposedAndThrow();
            _session.CheckStatusAndThrow(NativeMethods.viOut64Ex(_session.VisaHandle, (short)AddressSpaceMap.ToNative(space), destinationOffset, value));
        }

        /// <summary>
        /// Reads count bytes from the device into destinationBuffer starting at destinationIndex.
        /// The checks run in order: disposed, null buffer, negative index, negative count, then
        /// capacity. They must all pass before the pointer is taken, because the native call writes
        /// count elements at that address.
        /// </summary>
        internal unsafe void MoveIn8(AddressSpace space, long sourceOffset, long count, byte[] destinationBuffer, long destinationIndex)
        {
            _session.CheckDisposedAndThrow();
            ErrorChecker.CheckNullAndThrow(destinationBuffer, "destinationBuffer");
            ErrorChecker.CheckNegativeAndThrow(destinationIndex, "destinationIndex");
            ErrorChecker.CheckNegativeAndThrow(count, "count");
            ErrorChecker.CheckBufferCapacityAndThrow(destinationBuffer, destinationIndex, "destinationIndex", count);

            // fixed pins the array so the garbage collector cannot move it while native code
            // writes into it. Taking the element's address also throws if destinationIndex is not
            // a valid element of the array.
            fixed (byte* destinationBufferPointer = &destinationBuffer[destinationIndex])
            {
                _session.CheckStatusAndThrow(NativeMethods.viMoveIn8Ex(_session.VisaHandle, (short)AddressSpaceMap.ToNative(space), sourceOffset, count, destinationBufferPointer));
            }
        }

        /// <summary>
        /// Allocates the result array itself. A negative count is rejected first, because new
        /// byte[count] would otherwise throw a less descriptive exception.
        /// </summary>
        internal byte[] MoveIn8(AddressSpace space, long sourceOffset, long count)
        {
            ErrorChecker.CheckNegativeAndThrow(count, "count");
            byte[] destinationBuffer = new byte[count];
            // For a count of 0 the native call is skipped and an empty array is returned. Taking
            // the address of element 0 of an empty array would throw, and skipping also means no
            // disposed check runs in that case.
            if (count > 0)
            {
                MoveIn8(space, sourceOffset, count, destinationBuffer, 0);
            }
            return destinationBuffer;
        }

        /// <summary>
        /// Same validation and pinning as the byte version. count is in 16-bit elements, not bytes.
        /// </summary>
        internal unsafe void MoveIn16(AddressSpace space, long sourceOffset, long count, short[] destinationBuffer, long destinationIndex)
        {
            _session.CheckDisposedAndThrow();
            ErrorChecker.CheckNullAndThrow(destinationBuffer, "destinationBuffer");
            ErrorChecker.CheckNegativeAndThrow(destinationIndex, "destinationIndex");
            ErrorChecker.CheckNegativeAndThrow(count, "count");
            ErrorChecker.CheckBufferCapacityAndThrow(destinationBuffer, destinationIndex, "destinationIndex", count);

            fixed (short* destinationBufferPointer = &destinationBuffer[destinationIndex])
            {
                _session.CheckStatusAndThrow(NativeMethods.viMoveIn16Ex(_session.VisaHandle, (short)AddressSpaceMap.ToNative(space), sourceOffset, count, destinationBufferPointer));
            }
        }

        /// <summary>
        /// Allocating 16-bit read; a zero count returns an empty array without calling the device,
        /// as in the byte version.
        /// </summary>
        internal short[] MoveIn16(AddressSpace space, long sourceOffset, long count)
        {
            ErrorChecker.CheckNegativeAndThrow(count, "count");
            short[] destinationBuffer = new short[count];
            if (count > 0)
            {
                MoveIn16(space, sourceOffset, count, destinationBuffer, 0);
            }
            return destinationBuffer;
        }

        /// <summary>
        /// 32-bit block read into a caller's buffer; count and destinationIndex are in int
        /// elements.
        /// </summary>
        internal unsafe void MoveIn32(AddressSpace space, long sourceOffset, long count, int[] destinationBuffer, long destinationIndex)
        {
            _session.CheckDisposedAndThrow();
            ErrorChecker.CheckNullAndThrow(destinationBuffer, "destinationBuffer");
            ErrorChecker.CheckNegativeAndThrow(destinationIndex, "destinationIndex");
            ErrorChecker.CheckNegativeAndThrow(count, "count");
            ErrorChecker.CheckBufferCapacityAndThrow(destinationBuffer, destinationIndex, "destinationIndex", count);

            fixed (int* destinationBufferPointer = &destinationBuffer[destinationIndex])
            {
                _session.CheckStatusAndThrow(NativeMethods.viMoveIn32Ex(_session.VisaHandle, (short)AddressSpaceMap.ToNative(space), sourceOffset, count, destinationBufferPointer));
            }
        }

        /// <summary>
        /// Allocating 32-bit read, following the same zero-count rule.
        /// </summary>
        internal int[] MoveIn32(AddressSpace space, long sourceOffset, long count)
        {
            ErrorChecker.CheckNegativeAndThrow(count, "count");
            int[] destinationBuffer = new int[count];
            if (count > 0)
            {
                MoveIn32(space, sourceOffset, count, destinationBuffer, 0);
            }
            return destinationBuffer;
        }

        /// <summary>
        /// 64-bit block read into a caller's buffer; count and destinationIndex are in long
        /// elements.
        /// </summary>
        internal unsafe void MoveIn64(AddressSpace space, long sourceOffset, long count, long[] destinationBuffer, long destinationIndex)
        {
            _session.CheckDisposedAndThrow();
            ErrorChecker.CheckNullAndThrow(destinationBuffer, "destinationBuffer");
            ErrorChecker.CheckNegativeAndThrow(destinationIndex, "destinationIndex");
            ErrorChecker.CheckNegativeAndThrow(count, "count");
            ErrorChecker.CheckBufferCapacityAndThrow(destinationBuffer, destinationIndex, "destinationIndex", count);

            fixed (long* destinationBufferPointer = &destinationBuffer[destinationIndex])
            {
                _session.CheckStatusAndThrow(NativeMethods.viMoveIn64Ex(_session.VisaHandle, (short)AddressSpaceMap.ToNative(space), sourceOffset, count, destinationBufferPointer));
            }
        }

        /// <summary>
        /// Allocating 64-bit read, following the same zero-count rule.
        /// </summary>
        internal long[] MoveIn64(AddressSpace space, long sourceOffset, long count)
        {
            ErrorChecker.CheckNegativeAndThrow(count, "count");
            long[] destinationBuffer = new long[count];
            if (count > 0)
            {
                MoveIn64(space, sourceOffset, count, destinationBuffer, 0);
            }
            return destinationBuffer;
        }

        /// <summary>
        /// Writes count bytes from sourceBuffer, starting at sourceIndex, to the device. Nothing is
        /// pinned here: the array, or a copy made by GetSourceSegment, is passed straight to the
        /// native call.
        /// </summary>
        internal void MoveOut8(AddressSpace space, long destinationOffset, byte[] sourceBuffer, long sourceIndex, long count)
        {
            _session.CheckDisposedAndThrow();
            ErrorChecker.CheckNullAndThrow(sourceBuffer, "sourceBuffer");
            ErrorChecker.CheckNegativeAndThrow(sourceIndex, "sourceIndex");
            ErrorChecker.CheckNegativeAndThrow(count, "count");
            ErrorChecker.CheckBufferCapacityAndThrow(sourceBuffer, sourceIndex, "sourceIndex", count);
            _session.CheckStatusAndThrow(NativeMethods.viMoveOut8Ex(_session.VisaHandle, (short)AddressSpaceMap.ToNative(space), destinationOffset, count, GetSourceSegment(sourceBuffer, sourceIndex, count)));
        }

        /// <summary>
        /// The null check must come first, because reading LongLength on a null array would throw
        /// before the inner overload could report the argument name.
        /// </summary>
        internal void MoveOut8(AddressSpace space, long destinationOffset, byte[] sourceBuffer)
        {
            ErrorChecker.CheckNullAndThrow(sourceBuffer, "sourceBuffer");
            // Sends the whole array. For an empty array the count is 0 and the native call still
            // runs.
            MoveOut8(space, destinationOffset, sourceBuffer, 0, sourceBuffer.LongLength);
        }

        /// <summary>
        /// 16-bit block write. count and sourceIndex are in short elements and are validated before
        /// any copy is made.
        /// </summary>
        internal void MoveOut16(AddressSpace space, long destinationOffset, short[] sourceBuffer, long sourceIndex, long count)
        {
            _session.CheckDisposedAndThrow();
            ErrorChecker.CheckNullAndThrow(sourceBuffer, "sourceBuffer");
            ErrorChecker.CheckNegativeAndThrow(sourceIndex, "sourceIndex");
            ErrorChecker.CheckNegativeAndThrow(count, "count");
            ErrorChecker.CheckBufferCapacityAndThrow(sourceBuffer, sourceIndex, "sourceIndex", count);
            _session.CheckStatusAndThrow(NativeMethods.viMoveOut16Ex(_session.VisaHandle, (short)AddressSpaceMap.ToNative(space), destinationOffset, count, GetSourceSegment(sourceBuffer, sourceIndex, count)));
        }

        /// <summary>
        /// Whole-array 16-bit write; the null check guards the LongLength read.
        /// </summary>
        internal void MoveOut16(AddressSpace space, long destinationOffset, short[] sourceBuffer)
        {
            ErrorChecker.CheckNullAndThrow(sourceBuffer, "sourceBuffer");
            MoveOut16(space, destinationOffset, sourceBuffer, 0, sourceBuffer.LongLength);
        }

        /// <summary>
        /// 32-bit block write, with the same checks as MoveOut8.
        /// </summary>
        internal void MoveOut32(AddressSpace space, long destinationOffset, int[] sourceBuffer, long sourceIndex, long count)
        {
            _session.CheckDisposedAndThrow();
            ErrorChecker.CheckNullAndThrow(sourceBuffer, "sourceBuffer");
            ErrorChecker.CheckNegativeAndThrow(sourceIndex, "sourceIndex");
            ErrorChecker.CheckNegativeAndThrow(count, "count");
            ErrorChecker.CheckBufferCapacityAndThrow(sourceBuffer, sourceIndex, "sourceIndex", count);
            _session.CheckStatusAndThrow(NativeMethods.viMoveOut32Ex(_session.VisaHandle, (short)AddressSpaceMap.ToNative(space), destinationOffset, count, GetSourceSegment(sourceBuffer, sourceIndex, count)));
        }

        /// <summary>
        /// Whole-array 32-bit write.
        /// </summary>
        internal void MoveOut32(AddressSpace space, long destinationOffset, int[] sourceBuffer)
        {
            ErrorChecker.CheckNullAndThrow(sourceBuffer, "sourceBuffer");
            MoveOut32(space, destinationOffset, sourceBuffer, 0, sourceBuffer.LongLength);
        }

        /// <summary>
        /// 64-bit block write, with the same checks as MoveOut8.
        /// </summary>
        internal void MoveOut64(AddressSpace space, long destinationOffset, long[] sourceBuffer, long sourceIndex, long count)
        {
            _session.CheckDisposedAndThrow();
            ErrorChecker.CheckNullAndThrow(sourceBuffer, "sourceBuffer");
            ErrorChecker.CheckNegativeAndThrow(sourceIndex, "sourceIndex");
            ErrorChecker.CheckNegativeAndThrow(count, "count");
            ErrorChecker.CheckBufferCapacityAndThrow(sourceBuffer, sourceIndex, "sourceIndex", count);
            _session.CheckStatusAndThrow(NativeMethods.viMoveOut64Ex(_session.VisaHandle, (short)AddressSpaceMap.ToNative(space), destinationOffset, count, GetSourceSegment(sourceBuffer, sourceIndex, count)));
        }

        /// <summary>
        /// Whole-array 64-bit write.
        /// </summary>
        internal void MoveOut64(AddressSpace space, long destinationOffset, long[] sourceBuffer)
        {
            ErrorChecker.CheckNullAndThrow(sourceBuffer, "sourceBuffer");
            MoveOut64(space, destinationOffset, sourceBuffer, 0, sourceBuffer.LongLength);
        }

        /// <summary>
        /// Yields an array whose first element is the one at sourceIndex, because the native write
        /// functions take an array and a count but no start index.
        /// </summary>
        private static T[] GetSourceSegment<T>(T[] sourceBuffer, long sourceIndex, long count)
        {
            // With index 0 the original array is returned without copying, even if count is
            // smaller than its length. The native call is given count, so any trailing elements
            // are not sent.
            if (sourceIndex == 0)
            {
                return sourceBuffer;
            }
            // Otherwise exactly count elements are copied. For example, sourceIndex 3 and count 4
            // copy elements 3 through 6 into a new 4-element array.
            T[] segment = new T[count];
            System.Array.Copy(sourceBuffer, sourceIndex, segment, 0, count);
            return segment;
        }
    }
}
