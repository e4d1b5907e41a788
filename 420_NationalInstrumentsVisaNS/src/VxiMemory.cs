using System;
using NationalInstruments.VisaNS.Internal;

namespace NationalInstruments.VisaNS
{
    /// <summary>
    /// Represents a VISA VXI MEMACC (Memory Access) session for use communicating with 
    /// message-based VXI devices.
    /// </summary>
    public class VxiMemory : RegisterBasedSession
    {
        /// <summary>
        /// This text is passed to the base constructor as the resource type to check, and only when
        /// checkResourceType is true; null turns the check off.
        /// </summary>
        private const string ResourceIdentifierName = "VXI MEMACC or GPIB-VXI MEMACC"; //$NON-NLS-1$ 

        /// <summary>
        /// Initializes a new instance of the <see cref="VxiMemory"/> class using a default
        /// access mode, a default open timeout, and setting the resource type to check.
        /// </summary>
        /// <param name="resourceName">
        /// The resource to which this session is to connect.
        /// </param>
        /// <exception cref="System.Exception">
        /// Thrown when the VXI MEMACC or GPIB-VXI MEMACC resource could not be located.
        /// </exception>
        public VxiMemory(string resourceName)
            : this(resourceName, Session.DefaultAccessMode,
            Session.DefaultOpenTimeout, true)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VxiMemory"/> class.
        /// </summary>
        /// <param name="resourceName">
        /// The resource to which this session is to connect.
        /// </param>
        /// <param name="accessMode">
        /// The mode in which to access the session.
        /// </param>
        /// <param name="openTimeout">
        /// The timeout to use when opening the session; zero means the timeout is 
        /// immediate, and infinite mean to never time out.
        /// </param>
        /// <param name="checkResourceType">
        /// Specify <see langword="true"/> to ensure that this session references a  
        /// VXI MEMACC or GPIB-VXI MEMACC resource; otherwise <see langword="false"/>.
        /// </param>
        /// <exception cref="NationalInstruments.VisaNS.VisaException">
        /// Thrown when the VXI MEMACC or GPIB-VXI MEMACC resource could not be located.
        /// </exception>
        public VxiMemory(string resourceName, AccessModes accessMode, int openTimeout,
            bool checkResourceType)
            : base(resourceName, accessMode, openTimeout,
            checkResourceType ? ResourceIdentifierName : null)
        {
        }

        /// <summary>
        /// Gets or sets the byte order when accessing the buffer or port in which to write data.
        /// </summary>
        public ByteOrder DestinationByteOrder
        {
            get
            {
                // Every accessor checks for disposal first, so using a closed session throws
                // ObjectDisposedException instead of reaching the session's Common member.
                CheckDisposedAndThrow();
                return Common.DestinationByteOrder;
            }
            set
            {
                CheckDisposedAndThrow();
                // The value is written through Common; it applies to Move calls made after it is
                // set.
                Common.DestinationByteOrder = value;
            }
        }

        /// <summary>
        /// Gets or sets the address modifier to use when accessing the buffer and port in which to 
        /// write data.
        /// </summary>
        public AccessPrivilege DestinationPrivilege
        {
            get
            {
                // The disposal check comes before the call to Common, as in the other accessors.
                CheckDisposedAndThrow();
                return Common.DestinationPrivilege;
            }
            set
            {
                CheckDisposedAndThrow();
                // The destination privilege is kept separate from the source privilege, so reads
                // and writes in one Move can use different access modes.
                Common.DestinationPrivilege = value;
            }
        }

        /// <summary>
        /// Gets the logical address of the Extended VXI device. Use this attribute to recognize 
        /// when an event corresponds to an extended logical address.
        /// </summary>
        public short LogicalAddress
        {
            get
            {
                CheckDisposedAndThrow();
                // This property is read-only and has no setter.
                return Common.LogicalAddress;
            }
        }

        /// <summary>
        /// Gets or sets an address modifier that specifies the access mode and address map size to 
        /// use when accessing a buffer or port from which to read data.
        /// </summary>
        public AccessPrivilege SourcePrivilege
        {
            get
            {
                CheckDisposedAndThrow();
                return Common.SourcePrivilege;
            }
            set
            {
                CheckDisposedAndThrow();
                // The source setting governs only the read side of Move; the destination settings
                // are kept separately.
                Common.SourcePrivilege = value;
            }
        }

        /// <summary>
        /// Gets or sets the byte order when accessing the buffer or port from which to read data.
        /// </summary>
        public ByteOrder SourceByteOrder
        {
            get
            {
                CheckDisposedAndThrow();
                return Common.SourceByteOrder;
            }
            set
            {
                CheckDisposedAndThrow();
                // The source and destination byte orders are kept separately, so a Move can read
                // in one order and write in the other.
                Common.SourceByteOrder = value;
            }
        }

        /// <summary>
        /// Performs a VXI memory access (MEMACC) move operation using the specified parameters. Moves 
        /// data from the specified buffer or port +source (one vxiMemacc session) to the specified buffer 
        /// or port +destination (either the same or a different vxiMemacc session).
        /// <para>
        /// Note: This version is here for backward compatibility. New code should use the overload 
        /// that takes 64-bit offsets.
        /// </para>
        /// </summary>
        /// <param name="srcSpace">
        /// The address space of the buffer or port in Extended VXI +source from which to read data.
        /// </param>
        /// <param name="srcOffset">
        /// The offset in bytes of the buffer or port from which to read data.
        /// </param>
        /// <param name="srcWidth">
        /// The width in bits of the source data element.
        /// </param>
        /// <param name="destSpace">
        /// The address space of the buffer or port in Extended VXI +destination to write data.
        /// </param>
        /// <param name="destOffset">
        /// The offset in bytes of the buffer or port to which to write data.
        /// </param>
        /// <param name="destWidth">
        /// The width in bits of the destination data element.
        /// </param>
        /// <param name="length">
        /// The total length of data in bytes of the source data element. Depending on the 
        /// <paramref name="srcWidth"/> and <paramref name="destWidth"/> given, the actual bytes 
        /// read/written may be larger.
        /// </param>
        /// <exception cref="NationalInstruments.VisaNS.VisaException">
        /// Thrown when the move operation cannot be completed.
        /// </exception>
        /// <exception cref="System.ObjectDisposedException">
        /// Thrown when the instance has been disposed of, but a method is still being called.
        /// </exception>
        [Obsolete("Use the other overload of Move to achieve similar functionality.")]
        public void Move(AddressSpace srcSpace, int srcOffset, DataWidth srcWidth,
            AddressSpace destSpace, int destOffset, DataWidth destWidth, int length)
        {
            // The disposal check runs before any arguments are passed on, so a disposed session
            // throws even if the arguments are valid.
            CheckDisposedAndThrow();
            // The int offsets are passed on to the older Move call.
            Common.Move(srcSpace, srcOffset, srcWidth,
                destSpace, destOffset, destWidth, length);
        }

        /// <summary>
        /// Performs a VXI memory access (MEMACC) move operation using the specified parameters. Moves 
        /// data from the specified buffer or port +source (one vxiMemacc session) to the specified buffer 
        /// or port +destination (either the same or a different vxiMemacc session).
        /// </summary>
        /// <param name="srcSpace">
        /// The address space of the buffer or port in Extended VXI +source from which to read data.
        /// </param>
        /// <param name="srcOffset">
        /// The offset in bytes of the buffer or port from which to read data.
        /// </param>
        /// <param name="srcWidth">
        /// The width in bits of the source data element.
        /// </param>
        /// <param name="destSpace">
        /// The address space of the buffer or port in Extended VXI +destination to write data.
        /// </param>
        /// <param name="destOffset">
        /// The offset in bytes of the buffer or port to which to write data.
        /// </param>
        /// <param name="destWidth">
        /// The width in bits of the destination data element.
        /// </param>
        /// <param name="length">
        /// The total length of data in bytes of the source data element. Depending on the 
        /// <paramref name="srcWidth"/> and <paramref name="destWidth"/> given, the actual bytes 
        /// read/written may be larger.
        /// </param>
        /// <exception cref="NationalInstruments.VisaNS.VisaException">
        /// Thrown when the move operation cannot be completed.
        /// </exception>
        /// <exception cref="System.ObjectDisposedException">
        /// Thrown when the instance has been disposed of, but a method is still being called.
        /// </exception>
        public void Move(AddressSpace srcSpace, long srcOffset, DataWidth srcWidth,
            AddressSpace destSpace, long destOffset, DataWidth destWidth, int length)
        {
            // The disposal check runs before the call to Common, as in the other Move overload.
            CheckDisposedAndThrow();
            // MoveEx takes long offsets, so it can reach offsets past int.MaxValue. The length is
            // still an int.
            Common.MoveEx(srcSpace, srcOffset, srcWidth,
                destSpace, destOffset, destWidth, length);
        }
    }
}
