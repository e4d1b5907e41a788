using System;

namespace NationalInstruments.VisaNS
{
    /// <summary> Provides common register-based services. </summary>
    public class RegisterBasedSession : Session, IRegisterBasedSession
    {
        /// <summary>
        /// Created once in the internal constructor and never replaced, so every register call
        /// below goes through the same implementation bound to this session.
        /// </summary>
        private Internal.RegisterBasedSessionImpl _rbsImpl;

        #region Session Management

        /// <summary> Creates a session to a VISA resource. </summary>
        /// <param name="resourceName">The name of the VISA resource to which the session will communicate.</param>
        public RegisterBasedSession( string resourceName ) : this( resourceName, DefaultAccessMode, DefaultOpenTimeout )
        {
        }

        /// <summary> Creates a session to a VISA resource. </summary>
        /// <param name="resourceName">The name of the VISA resource to which the session will communicate.</param>
        /// <param name="accessMode">The access mode to open the resource with.</param>
        /// <param name="openTimeout">The maximum time, in milliseconds, to wait for a resource to open.</param>
        public RegisterBasedSession( string resourceName, AccessModes accessMode, int openTimeout ) : this( resourceName, accessMode, openTimeout, null )
        {
        }

        /// <summary> Creates a session to a VISA resource. </summary>
        /// <param name="resourceName">The name of the VISA resource to which the session will communicate.</param>
        /// <param name="accessMode">The access mode to open the resource with.</param>
        /// <param name="openTimeout">The maximum time, in milliseconds, to wait for a resource to open.</param>
        /// <param name="expectedResourceName">The name of the instrument to open.</param>
        internal RegisterBasedSession( string resourceName, AccessModes accessMode, int openTimeout, string expectedResourceName ) : base( resourceName, accessMode, openTimeout, expectedResourceName )
        {
            // Built only after the base constructor has opened the resource, so the implementation
            // is handed a session that already exists. Every public constructor chains here, so no
            // instance is left without it.
            _rbsImpl = new Internal.RegisterBasedSessionImpl( this );
        }
        #endregion

        #region IRegisterBasedSession

        /// <summary> Determines whether VISA uses increment-after-read semantics for the destination during block-transfer read operations. </summary>
        /// <value>The destination increment.</value>
        public int DestinationIncrement
        {
            // Each accessor checks for disposal before touching the implementation, so a disposed
            // session throws instead of passing a closed session on to VISA.
            get
            {
                // This check must stay ahead of the forwarded call. Moving it later would let a
                // read reach the implementation of a disposed session.
                CheckDisposedAndThrow();
                return _rbsImpl.DestinationIncrement;
            }
            // The value is forwarded without any range check here. Whatever validation applies
            // happens in the implementation or in VISA.
            set
            {
                CheckDisposedAndThrow();
                // The new value is stored only in the implementation. This class keeps no copy, so
                // the getter always reads back from the implementation.
                _rbsImpl.DestinationIncrement = value;
            }
        }

        /// <summary> Determines whether VISA uses increment-after-write semantics for the source during block-transfer write operations. </summary>
        /// <value>The source increment.</value>
        public int SourceIncrement
        {
            // The same disposal-first rule as DestinationIncrement applies to both accessors.
            get
            {
                CheckDisposedAndThrow();
                return _rbsImpl.SourceIncrement;
            }
            // The value is forwarded unchecked, as with DestinationIncrement.
            set
            {
                CheckDisposedAndThrow();
                _rbsImpl.SourceIncrement = value;
            }
        }

        /// <summary> Determines whether VISA is allowed to perform block-transfer operations with direct-memory access. </summary>
        /// <value>true if [allow DMA], false if not.</value>
        public bool AllowDma
        {
            // The getter and setter both check for disposal first, like the increment properties.
            get
            {
                CheckDisposedAndThrow();
                return _rbsImpl.AllowDma;
            }
            // The flag is forwarded as given. This class never decides whether DMA is used.
            set
            {
                CheckDisposedAndThrow();
                _rbsImpl.AllowDma = value;
            }
        }

        /// <summary> Reads an 8-bit value from the specified address space and offset.  This method is deprecated as offsets will be changed to 64-bit integers in NI-VISA 3.0.  Use other protocol agnostic methods to correct this deprecation warning. </summary>
        /// <returns> Data read from the address space. </returns>
        /// <param name="addressSpace">The address space from which to read the data.</param>
        /// <param name="offset">Offset (in bytes) of the address to read the data.</param>
        /// <remarks>Please refer to the NI-VISA help file for more information on address spaces available for each interface type.</remarks>
        [Obsolete( "Use the other overload of In8 to achieve the same functionality." )]
        public byte In8( AddressSpace addressSpace, int offset )
        {
            // Every register method follows the same two steps: check for disposal, then forward
            // unchanged. Keep that order in any new overload. The int-offset overloads call the
            // plain implementation method, and the long-offset overloads call the matching "Ex"
            // method.
            CheckDisposedAndThrow();
            return _rbsImpl.In8( addressSpace, offset );
        }

        /// <summary> Reads an 8-bit value from the specified address space and offset. </summary>
        /// <returns> Data read from the address space. </returns>
        /// <param name="addressSpace">The address space from which to read the data.</param>
        /// <param name="offset">Offset (in bytes) of the address to read the data.</param>
        /// <remarks>Please refer to the NI-VISA help file for more information on address spaces available for each interface type.</remarks>
        public byte In8( AddressSpace addressSpace, long offset )
        {
            // A long offset always goes to the "Ex" variant, so offsets beyond the int range reach
            // the implementation without being truncated.
            CheckDisposedAndThrow();
            // The offset is passed straight through. It is not scaled by the element size, because
            // it is in bytes, as the parameter comment says.
            return _rbsImpl.In8Ex( addressSpace, offset );
        }

        /// <summary> Reads a 16-bit value from the specified address space and offset.  This method is deprecated as offsets will be changed to 64-bit integers in NI-VISA 3.0.  Use other protocol agnostic methods to correct this deprecation warning. </summary>
        /// <returns> Data read from the address space. </returns>
        /// <param name="addressSpace">The address space from which to read the data.</param>
        /// <param name="offset">Offset (in bytes) of the address to read the data.</param>
        /// <remarks>Please refer to the NI-VISA help file for more information on address spaces available for each interface type.</remarks>
        [Obsolete( "Use the other overload of In16 to achieve the same functionality." )]
        public Int16 In16( AddressSpace addressSpace, int offset )
        {
            // This is the int-offset path, so the offset is limited to the int range before it
            // reaches the implementation.
            CheckDisposedAndThrow();
            return _rbsImpl.In16( addressSpace, offset );
        }

        /// <summary> Reads a 16-bit value from the specified address space and offset. </summary>
        /// <returns> Data read from the address space. </returns>
        /// <param name="addressSpace">The address space from which to read the data.</param>
        /// <param name="offset">Offset (in bytes) of the address to read the data.</param>
        /// <remarks>Please refer to the NI-VISA help file for more information on address spaces available for each interface type.</remarks>
        public Int16 In16( AddressSpace addressSpace, long offset )
        {
            // This is the 64-bit-offset path for 16-bit reads.
            CheckDisposedAndThrow();
            return _rbsImpl.In16Ex( addressSpace, offset );
        }

        /// <summary> Reads a 32-bit value from the specified address space and offset.  This method is deprecated as offsets will be changed to 64-bit integers in NI-VISA 3.0.  Use other protocol agnostic methods to correct this deprecation warning. </summary>
        /// <returns> Data read from the address space. </returns>
        /// <param name="addressSpace">The address space from which to read the data.</param>
        /// <param name="offset">Offset (in bytes) of the address to read the data.</param>
        /// <remarks>Please refer to the NI-VISA help file for more information on address spaces available for each interface type.</remarks>
        [Obsolete( "Use the other overload of In32 to achieve the same functionality." )]
        public int In32( AddressSpace addressSpace, int offset )
        {
            // This is the int-offset path for 32-bit reads.
            CheckDisposedAndThrow();
            return _rbsImpl.In32( addressSpace, offset );
        }

        /// <summary> Reads a 32-bit value from the specified address space and offset. </summary>
        /// <returns> Data read from the address space. </returns>
        /// <param name="addressSpace">The address space from which to read the data.</param>
        /// <param name="offset">Offset (in bytes) of the address to read the data.</param>
        /// <remarks>Please refer to the NI-VISA help file for more information on address spaces available for each interface type.</remarks>
        public int In32( AddressSpace addressSpace, long offset )
        {
            // This is the 64-bit-offset path for 32-bit reads.
            CheckDisposedAndThrow();
            return _rbsImpl.In32Ex( addressSpace, offset );
        }

        /// <summary> Reads a 64-bit value from the specified address space and offset.  This method is deprecated as offsets will be changed to 64-bit integers in NI-VISA 3.0.  Use other protocol agnostic methods to correct this deprecation warning. </summary>
        /// <returns> Data read from the address space. </returns>
        /// <param name="addressSpace">The address space from which to read the data.</param>
        /// <param name="offset">Offset (in bytes) of the address to read the data.</param>
        /// <remarks>Please refer to the NI-VISA help file for more information on address spaces available for each interface type.</remarks>
        [Obsolete( "Use the other overload of In64 to achieve the same functionality." )]
        public Int64 In64( AddressSpace addressSpace, int offset )
        {
            // The element width is 64 bits, but the offset here is still int.
            CheckDisposedAndThrow();
            return _rbsImpl.In64( addressSpace, offset );
        }

        /// <summary> Reads a 64-bit value from the specified address space and offset. </summary>
        /// <returns> Data read from the address space. </returns>
        /// <param name="addressSpace">The address space from which to read the data.</param>
        /// <param name="offset">Offset (in bytes) of the address to read the data.</param>
        /// <remarks>Please refer to the NI-VISA help file for more information on address spaces available for each interface type.</remarks>
        public Int64 In64( AddressSpace addressSpace, long offset )
        {
            // This is the 64-bit-offset path for 64-bit reads.
            CheckDisposedAndThrow();
            return _rbsImpl.In64Ex( addressSpace, offset );
        }

        /// <summary> Moves a block of 8-bit elements from the specified address space and offset to local memory.  This method is deprecated as offsets will be changed to 64-bit integers in NI-VISA 3.0.  Use other protocol agnostic methods to correct this deprecation warning. </summary>
        /// <returns> A copied block of memory containing data read from the address space. </returns>
        /// <param name="addressSpace">The address space from which to read the data.</param>
        /// <param name="offset">Offset (in bytes) of the address to read the data.</param>
        /// <param name="length">Number of 8-bit elements to move.</param>
        /// <remarks>Please refer to the NI-VISA help file for more information on address spaces available for each interface type.</remarks>
        [Obsolete( "Use the other overload of MoveIn8 to achieve the same functionality." )]
        public byte[] MoveIn8( AddressSpace addressSpace, int offset, int length )
        {
            // The length counts elements, not bytes. For example, a length of 4 here moves 4
            // bytes, and in MoveIn32 it moves 16 bytes. The offset stays in bytes.
            CheckDisposedAndThrow();
            return _rbsImpl.MoveIn8( addressSpace, offset, length );
        }

        /// <summary> Moves a block of 8-bit elements from the specified address space and offset to local memory. </summary>
        /// <returns> A copied block of memory containing data read from the address space. </returns>
        /// <param name="addressSpace">The address space from which to read the data.</param>
        /// <param name="offset">Offset (in bytes) of the address to read the data.</param>
        /// <param name="length">Number of 8-bit elements to move.</param>
        /// <remarks>Please refer to the NI-VISA help file for more information on address spaces available for each interface type.</remarks>
        public byte[] MoveIn8( AddressSpace addressSpace, long offset, int length )
        {
            // Length stays int in the "Ex" block calls, and only the offset is widened to long.
            CheckDisposedAndThrow();
            return _rbsImpl.MoveIn8Ex( addressSpace, offset, length );
        }

        /// <summary> Moves a block of 16-bit elements from the specified address space and offset to local memory.  This method is deprecated as offsets will be changed to 64-bit integers in NI-VISA 3.0.  Use other protocol agnostic methods to correct this deprecation warning. </summary>
        /// <returns> A copied block of memory containing data read from the address space. </returns>
        /// <param name="addressSpace">The address space from which to read the data.</param>
        /// <param name="offset">Offset (in bytes) of the address to read the data.</param>
        /// <param name="length">Number of 16-bit elements to move.</param>
        /// <remarks>Please refer to the NI-VISA help file for more information on address spaces available for each interface type.</remarks>
        [Obsolete( "Use the other overload of MoveIn16 to achieve the same functionality." )]
        public Int16[] MoveIn16( AddressSpace addressSpace, int offset, int length )
        {
            // A length of 10 reads 10 Int16 values, which is 20 bytes.
            CheckDisposedAndThrow();
            return _rbsImpl.MoveIn16( addressSpace, offset, length );
        }

        /// <summary> Moves a block of 16-bit elements from the specified address space and offset to local memory. </summary>
        /// <returns> A copied block of memory containing data read from the address space. </returns>
        /// <param name="addressSpace">The address space from which to read the data.</param>
        /// <param name="offset">Offset (in bytes) of the address to read the data.</param>
        /// <param name="length">Number of 16-bit elements to move.</param>
        /// <remarks>Please refer to the NI-VISA help file for more information on address spaces available for each interface type.</remarks>
        public Int16[] MoveIn16( AddressSpace addressSpace, long offset, int length )
        {
            // This is the 64-bit-offset path for 16-bit block reads. Length and offset are
            // forwarded unchanged.
            CheckDisposedAndThrow();
            return _rbsImpl.MoveIn16Ex( addressSpace, offset, length );
        }

        /// <summary> Moves a block of 32-bit elements from the specified address space and offset to local memory.  This method is deprecated as offsets will be changed to 64-bit integers in NI-VISA 3.0.  Use other protocol agnostic methods to correct this deprecation warning. </summary>
        /// <returns> A copied block of memory containing data read from the address space. </returns>
        /// <param name="addressSpace">The address space from which to read the data.</param>
        /// <param name="offset">Offset (in bytes) of the address to read the data.</param>
        /// <param name="length">Number of 32-bit elements to move.</param>
        /// <remarks>Please refer to the NI-VISA help file for more information on address spaces available for each interface type.</remarks>
        [Obsolete( "Use the other overload of MoveIn32 to achieve the same functionality." )]
        public Int32[] MoveIn32( AddressSpace addressSpace, int offset, int length )
        {
            // A length of 10 reads 10 Int32 values, which is 40 bytes.
            CheckDisposedAndThrow();
            return _rbsImpl.MoveIn32( addressSpace, offset, length );
        }

        /// <summary> Moves a block of 32-bit elements from the specified address space and offset to local memory. </summary>
        /// <returns> A copied block of memory containing data read from the address space. </returns>
        /// <param name="addressSpace">The address space from which to read the data.</param>
        /// <param name="offset">Offset (in bytes) of the address to read the data.</param>
        /// <param name="length">Number of 32-bit elements to move.</param>
        /// <remarks>Please refer to the NI-VISA help file for more information on address spaces available for each interface type.</remarks>
        public Int32[] MoveIn32( AddressSpace addressSpace, long offset, int length )
        {
            // This is the 64-bit-offset path for 32-bit block reads.
            CheckDisposedAndThrow();
            return _rbsImpl.MoveIn32Ex( addressSpace, offset, length );
        }

        /// <summary> Moves a block of 64-bit elements from the specified address space and offset to local memory.  This method is deprecated as offsets will be changed to 64-bit integers in NI-VISA 3.0.  Use other protocol agnostic methods to correct this deprecation warning. </summary>
        /// <returns> A copied block of memory containing data read from the address space. </returns>
        /// <param name="addressSpace">The address space from which to read the data.</param>
        /// <param name="offset">Offset (in bytes) of the address to read the data.</param>
        /// <param name="length">Number of 64-bit elements to move.</param>
        /// <remarks>Please refer to the NI-VISA help file for more information on address spaces available for each interface type.</remarks>
        [Obsolete( "Use the other overload of MoveIn64 to achieve the same functionality." )]
        public Int64[] MoveIn64( AddressSpace addressSpace, int offset, int length )
        {
            // A length of 10 reads 10 Int64 values, which is 80 bytes.
            CheckDisposedAndThrow();
            return _rbsImpl.MoveIn64( addressSpace, offset, length );
        }

        /// <summary> Moves a block of 64-bit elements from the specified address space and offset to local memory. </summary>
        /// <returns> A copied block of memory containing data read from the address space. </returns>
        /// <param name="addressSpace">The address space from which to read the data.</param>
        /// <param name="offset">Offset (in bytes) of the address to read the data.</param>
        /// <param name="length">Number of 64-bit elements to move.</param>
        /// <remarks>Please refer to the NI-VISA help file for more information on address spaces available for each interface type.</remarks>
        public Int64[] MoveIn64( AddressSpace addressSpace, long offset, int length )
        {
            // This is the 64-bit-offset path for 64-bit block reads.
            CheckDisposedAndThrow();
            return _rbsImpl.MoveIn64Ex( addressSpace, offset, length );
        }

        /// <summary> Moves a block of 8-bit elements from local memory to the specified address space and offset.  This method is deprecated as offsets will be changed to 64-bit integers in NI-VISA 3.0.  Use other protocol agnostic methods to correct this deprecation warning. </summary>
        /// <param name="addressSpace">The address space to which the data is written.</param>
        /// <param name="offset">Offset (in bytes) of the address to write the data.</param>
        /// <param name="length">Number of 8-bit elements to move.</param>
        /// <param name="dataToMove">An array of values to write to the specified offset in the specified address space.</param>
        /// <remarks>Please refer to the NI-VISA help file for more information on address spaces available for each interface type.</remarks>
        [Obsolete( "Use the other overload of MoveOut8 to achieve the same functionality." )]
        public void MoveOut8( AddressSpace addressSpace, int offset, int length, byte[] dataToMove )
        {
            // The length and the array are passed separately and are not compared here. How a
            // length that differs from dataToMove.Length is handled is left to the implementation.
            CheckDisposedAndThrow();
            _rbsImpl.MoveOut8( addressSpace, offset, length, dataToMove );
        }

        /// <summary> Moves a block of 8-bit elements from local memory to the specified address space and offset. </summary>
        /// <param name="addressSpace">The address space to which the data is written.</param>
        /// <param name="offset">Offset (in bytes) of the address to write the data.</param>
        /// <param name="length">Number of 8-bit elements to move.</param>
        /// <param name="dataToMove">An array of values to write to the specified offset in the specified address space.</param>
        /// <remarks>Please refer to the NI-VISA help file for more information on address spaces available for each interface type.</remarks>
        public void MoveOut8( AddressSpace addressSpace, long offset, int length, byte[] dataToMove )
        {
            // This is the 64-bit-offset path for 8-bit block writes. The array is forwarded as
            // given, with no null check at this level.
            CheckDisposedAndThrow();
            _rbsImpl.MoveOut8Ex( addressSpace, offset, length, dataToMove );
        }

        /// <summary> Moves a block of 16-bit elements from local memory to the specified address space and offset.  This method is deprecated as offsets will be changed to 64-bit integers in NI-VISA 3.0.  Use other protocol agnostic methods to correct this deprecation warning. </summary>
        /// <param name="addressSpace">The address space to which the data is written.</param>
        /// <param name="offset">Offset (in bytes) of the address to write the data.</param>
        /// <param name="length">Number of 16-bit elements to move.</param>
        /// <param name="dataToMove">An array of values to write to the specified offset in the specified address space.</param>
        /// <remarks>Please refer to the NI-VISA help file for more information on address spaces available for each interface type.</remarks>
        [Obsolete( "Use the other overload of MoveOut16 to achieve the same functionality." )]
        public void MoveOut16( AddressSpace addressSpace, int offset, int length, Int16[] dataToMove )
        {
            // A length of 10 writes 10 Int16 values, which is 20 bytes.
            CheckDisposedAndThrow();
            _rbsImpl.MoveOut16( addressSpace, offset, length, dataToMove );
        }

        /// <summary> Moves a block of 16-bit elements from local memory to the specified address space and offset. </summary>
        /// <param name="addressSpace">The address space to which the data is written.</param>
        /// <param name="offset">Offset (in bytes) of the address to write the data.</param>
        /// <param name="length">Number of 16-bit elements to move.</param>
        /// <param name="dataToMove">An array of values to write to the specified offset in the specified address space.</param>
        /// <remarks>Please refer to the NI-VISA help file for more information on address spaces available for each interface type.</remarks>
        public void MoveOut16( AddressSpace addressSpace, long offset, int length, Int16[] dataToMove )
        {
            // This is the 64-bit-offset path for 16-bit block writes.
            CheckDisposedAndThrow();
            _rbsImpl.MoveOut16Ex( addressSpace, offset, length, dataToMove );
        }

        /// <summary> Moves a block of 32-bit elements from local memory to the specified address space and offset.  This method is deprecated as offsets will be changed to 64-bit integers in NI-VISA 3.0.  Use other protocol agnostic methods to correct this deprecation warning. </summary>
        /// <param name="addressSpace">The address space to which the data is written.</param>
        /// <param name="offset">Offset (in bytes) of the address to write the data.</param>
        /// <param name="length">Number of 32-bit elements to move.</param>
        /// <param name="dataToMove">An array of values to write to the specified offset in the specified address space.</param>
        /// <remarks>Please refer to the NI-VISA help file for more information on address spaces available for each interface type.</remarks>
        [Obsolete( "Use the other overload of MoveOut32 to achieve the same functionality." )]
        public void MoveOut32( AddressSpace addressSpace, int offset, int length, Int32[] dataToMove )
        {
            // A length of 10 writes 10 Int32 values, which is 40 bytes.
            CheckDisposedAndThrow();
            _rbsImpl.MoveOut32( addressSpace, offset, length, dataToMove );
        }

        /// <summary> Moves a block of 32-bit elements from local memory to the specified address space and offset. </summary>
        /// <param name="addressSpace">The address space to which the data is written.</param>
        /// <param name="offset">Offset (in bytes) of the address to write the data.</param>
        /// <param name="length">Number of 32-bit elements to move.</param>
        /// <param name="dataToMove">An array of values to write to the specified offset in the specified address space.</param>
        /// <remarks>Please refer to the NI-VISA help file for more information on address spaces available for each interface type.</remarks>
        public void MoveOut32( AddressSpace addressSpace, long offset, int length, Int32[] dataToMove )
        {
            // This is the 64-bit-offset path for 32-bit block writes.
            CheckDisposedAndThrow();
            _rbsImpl.MoveOut32Ex( addressSpace, offset, length, dataToMove );
        }

        /// <summary> Moves a block of 64-bit elements from local memory to the specified address space and offset.  This method is deprecated as offsets will be changed to 64-bit integers in NI-VISA 3.0.  Use other protocol agnostic methods to correct this deprecation warning. </summary>
        /// <param name="addressSpace">The address space to which the data is written.</param>
        /// <param name="offset">Offset (in bytes) of the address to write the data.</param>
        /// <param name="length">Number of 64-bit elements to move.</param>
        /// <param name="dataToMove">An array of values to write to the specified offset in the specified address space.</param>
        /// <remarks>Please refer to the NI-VISA help file for more information on address spaces available for each interface type.</remarks>
        [Obsolete( "Use the other overload of MoveOut64 to achieve the same functionality." )]
        public void MoveOut64( AddressSpace addressSpace, int offset, int length, Int64[] dataToMove )
        {
            // A length of 10 writes 10 Int64 values, which is 80 bytes.
            CheckDisposedAndThrow();
            _rbsImpl.MoveOut64( addressSpace, offset, length, dataToMove );
        }

        /// <summary> Moves a block of 64-bit elements from local memory to the specified address space and offset. </summary>
        /// <param name="addressSpace">The address space to which the data is written.</param>
        /// <param name="offset">Offset (in bytes) of the address to write the data.</param>
        /// <param name="length">Number of 64-bit elements to move.</param>
        /// <param name="dataToMove">An array of values to write to the specified offset in the specified address space.</param>
        /// <remarks>Please refer to the NI-VISA help file for more information on address spaces available for each interface type.</remarks>
        public void MoveOut64( AddressSpace addressSpace, long offset, int length, Int64[] dataToMove )
        {
            // This is the 64-bit-offset path for 64-bit block writes.
            CheckDisposedAndThrow();
            _rbsImpl.MoveOut64Ex( addressSpace, offset, length, dataToMove );
        }

        /// <summary> Writes an 8-bit value to the specified address space and offset.  This method is deprecated as offsets will be changed to 64-bit integers in NI-VISA 3.0.  Use other protocol agnostic methods to correct this deprecation warning. </summary>
        /// <param name="addressSpace">The address space to which the data is written.</param>
        /// <param name="offset">Offset (in bytes) of the address to write the data.</param>
        /// <param name="data">Data write to the specified address space at the specified offset.</param>
        /// <remarks>Please refer to the NI-VISA help file for more information on address spaces available for each interface type.</remarks>
        [Obsolete( "Use the other overload of Out8 to achieve the same functionality." )]
        public void Out8( AddressSpace addressSpace, int offset, byte data )
        {
            // Single-value writes follow the same order as the reads: check for disposal, then
            // forward.
            CheckDisposedAndThrow();
            _rbsImpl.Out8( addressSpace, offset, data );
        }

        /// <summary> Writes an 8-bit value to the specified address space and offset. </summary>
        /// <param name="addressSpace">The address space to which the data is written.</param>
        /// <param name="offset">Offset (in bytes) of the address to write the data.</param>
        /// <param name="data">Data write to the specified address space at the specified offset.</param>
        /// <remarks>Please refer to the NI-VISA help file for more information on address spaces available for each interface type.</remarks>
        public void Out8( AddressSpace addressSpace, long offset, byte data )
        {
            // This is the 64-bit-offset path for 8-bit writes.
            CheckDisposedAndThrow();
            _rbsImpl.Out8Ex( addressSpace, offset, data );
        }

        /// <summary> Writes a 16-bit value to the specified address space and offset.  This method is deprecated as offsets will be changed to 64-bit integers in NI-VISA 3.0.  Use other protocol agnostic methods to correct this deprecation warning. </summary>
        /// <param name="addressSpace">The address space to which the data is written.</param>
        /// <param name="offset">Offset (in bytes) of the address to write the data.</param>
        /// <param name="data">Data write to the specified address space at the specified offset.</param>
        /// <remarks>Please refer to the NI-VISA help file for more information on address spaces available for each interface type.</remarks>
        [Obsolete( "Use the other overload of Out16 to achieve the same functionality." )]
        public void Out16( AddressSpace addressSpace, int offset, Int16 data )
        {
            // This is the int-offset path for 16-bit writes.
            CheckDisposedAndThrow();
            _rbsImpl.Out16( addressSpace, offset, data );
        }

        /// <summary> Writes a 16-bit value to the specified address space and offset. </summary>
        /// <param name="addressSpace">The address space to which the data is written.</param>
        /// <param name="offset">Offset (in bytes) of the address to write the data.</param>
        /// <param name="data">Data write to the specified address space at the specified offset.</param>
        /// <remarks>Please refer to the NI-VISA help file for more information on address spaces available for each interface type.</remarks>
        public void Out16( AddressSpace addressSpace, long offset, Int16 data )
        {
            // This is the 64-bit-offset path for 16-bit writes.
            CheckDisposedAndThrow();
            _rbsImpl.Out16Ex( addressSpace, offset, data );
        }

        /// <summary> Writes a 32-bit value to the specified address space and offset.  This method is deprecated as offsets will be changed to 64-bit integers in NI-VISA 3.0.  Use other protocol agnostic methods to correct this deprecation warning. </summary>
        /// <param name="addressSpace">The address space to which the data is written.</param>
        /// <param name="offset">Offset (in bytes) of the address to write the data.</param>
        /// <param name="data">Data write to the specified address space at the specified offset.</param>
        /// <remarks>Please refer to the NI-VISA help file for more information on address spaces available for each interface type.</remarks>
        [Obsolete( "Use the other overload of Out32 to achieve the same functionality." )]
        public void Out32( AddressSpace addressSpace, int offset, Int32 data )
        {
            // This is the int-offset path for 32-bit writes.
            CheckDisposedAndThrow();
            _rbsImpl.Out32( addressSpace, offset, data );
        }

        /// <summary> Writes a 32-bit value to the specified address space and offset. </summary>
        /// <param name="addressSpace">The address space to which the data is written.</param>
        /// <param name="offset">Offset (in bytes) of the address to write the data.</param>
        /// <param name="data">Data write to the specified address space at the specified offset.</param>
        /// <remarks>Please refer to the NI-VISA help file for more information on address spaces available for each interface type.</remarks>
        public void Out32( AddressSpace addressSpace, long offset, Int32 data )
        {
            // This is the 64-bit-offset path for 32-bit writes.
            CheckDisposedAndThrow();
            _rbsImpl.Out32Ex( addressSpace, offset, data );
        }

        /// <summary> Writes a 64-bit value to the specified address space and offset.  This method is deprecated as offsets will be changed to 64-bit integers in NI-VISA 3.0.  Use other protocol agnostic methods to correct this deprecation warning. </summary>
        /// <param name="addressSpace">The address space to which the data is written.</param>
        /// <param name="offset">Offset (in bytes) of the address to write the data.</param>
        /// <param name="data">Data write to the specified address space at the specified offset.</param>
        /// <remarks>Please refer to the NI-VISA help file for more information on address spaces available for each interface type.</remarks>
        [Obsolete( "Use the other overload of Out64 to achieve the same functionality." )]
        public void Out64( AddressSpace addressSpace, int offset, Int64 data )
        {
            // This is the int-offset path for 64-bit writes.
            CheckDisposedAndThrow();
            _rbsImpl.Out64( addressSpace, offset, data );
        }

        /// <summary> Writes a 64-bit value to the specified address space and offset. </summary>
        /// <param name="addressSpace">The address space to which the data is written.</param>
        /// <param name="offset">Offset (in bytes) of the address to write the data.</param>
        /// <param name="data">Data write to the specified address space at the specified offset.</param>
        /// <remarks>Please refer to the NI-VISA help file for more information on address spaces available for each interface type.</remarks>
        public void Out64( AddressSpace addressSpace, long offset, Int64 data )
        {
            // This is the 64-bit-offset path for 64-bit writes.
            CheckDisposedAndThrow();
            _rbsImpl.Out64Ex( addressSpace, offset, data );
        }
        #endregion

        /// <summary>
        /// Unlike the public members, this accessor does not check for disposal, so internal
        /// callers get the implementation even after the session is disposed.
        /// </summary>
        internal Internal.RegisterBasedSessionImpl RbsImpl
        {
            get { return _rbsImpl; }
        }
    }
}
