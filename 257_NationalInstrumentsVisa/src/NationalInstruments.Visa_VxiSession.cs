using System;
using Ivi.Visa;
using NationalInstruments.Visa.Internal;

namespace NationalInstruments.Visa
{
    /// <summary>
    /// Represents a VISA session whose underlying VISA resource is a VXI device.
    /// </summary>
    public sealed class VxiSession : Session, IVxiSession
    {
        /// <summary>
        /// Message-based members (formatted and raw I/O, termination, END, trigger, clear, status
        /// byte) are forwarded to this helper, so this class keeps no message-based state of its
        /// own.
        /// </summary>
        MessageBasedSessionImpl _mbsImpl;
        /// <summary>
        /// Register-based members (DMA, increments, mapping, In/Out and Move operations) are
        /// forwarded to this helper; the memory allocation and command query calls below go
        /// straight to the native library instead.
        /// </summary>
        RegisterBasedSessionImpl _rbsImpl;

        #region ConstructorAndDestructor

        /// <summary>
        /// Initializes a <see cref="VxiSession"/> with the specified resource name.
        /// </summary>
        /// <param name="resourceName">The unique symbolic name of the resource.</param>
        public VxiSession(string resourceName) : this(resourceName, AccessModes.None, 0, true)
        {
        }

        /// <summary>
        /// Initializes a <see cref="VxiSession"/> with the specified resource name, 
        /// access mode and open timeout.
        /// </summary>
        /// <param name="resourceName">The unique symbolic name of the resource.</param>
        /// <param name="accessModes">The resource access mode.</param>
        /// <param name="openTimeout">Specifies the length of time the new session 
        /// waits before timing out. If 0, then the open operation times out immediately. 
        /// Use <see cref="TimeoutTimer.Infinite"/> to wait indefinitely.</param>
        public VxiSession(string resourceName, AccessModes accessModes, int openTimeout) : this(resourceName, accessModes, openTimeout, true)
        {
        }

        /// <summary>
        /// Initializes a <see cref="VxiSession"/> with the specified resource name, 
        /// access mode and open timeout.
        /// </summary>
        /// <param name="resourceName">The unique symbolic name of the resource.</param>
        /// <param name="accessModes">The resource access mode.</param>
        /// <param name="openTimeout">Specifies the length of time the new session 
        /// waits before timing out. If 0, then the open operation times out immediately. 
        /// Use <see cref="TimeoutTimer.Infinite"/> to wait indefinitely.</param>
        /// <param name="checkResourceType">The value for check resource type.</param>
        public VxiSession(string resourceName, AccessModes accessModes, int openTimeout, bool checkResourceType)
            : base(resourceName, accessModes, openTimeout, checkResourceType)
        {
            // Both helpers are built only after the base constructor has opened the session, and
            // they receive this instance, so they act on the same native handle as the session.
            _mbsImpl = new MessageBasedSessionImpl(this);
            // The helpers are assigned only here and are never replaced, so every forwarding
            // member below relies on the constructor having completed.
            _rbsImpl = new RegisterBasedSessionImpl(this);
        }

        #endregion ConstructorAndDestructor

        #region VxiSpecificProperties

        /// <summary>
        /// Gets the logical address of the VXI chassis of this resource.
        /// </summary>
        /// <value>A <see cref="Int16"/> representing the chassis logical address.</value>
        public short ChassisLogicalAddress
        {
            // Every property in this region reads the native attribute on each access and caches
            // nothing, so repeated reads each go to the driver and can fail if the session has
            // been closed.
            get { return NativeSession.GetAttributeInt16(NativeVisaAttribute.ChassisLogicalAddress); }
        }

        /// <summary>
        /// Gets the logical address of the commander of this device.
        /// </summary>
        /// <value>A <see cref="Int16"/> representing the commander logical address.</value>
        public short CommanderLogicalAddress
        {
            get { return NativeSession.GetAttributeInt16(NativeVisaAttribute.CommanderLogicalAddress); }
        }

        /// <summary>
        /// Gets the VXI access privilege of communications that the 
        /// target device initiates.
        /// </summary>
        /// <value>One of the <see cref="VxiAccessPrivilege"/> enumeration values.</value>
        public VxiAccessPrivilege DestinationAccessPrivilege
        {
            // This is a direct numeric cast with no mapping, so it assumes the native codes match
            // the VxiAccessPrivilege values; an unknown code still casts into an unnamed enum
            // value rather than throwing.
            get { return (VxiAccessPrivilege)NativeSession.GetAttributeInt16(NativeVisaAttribute.DestinationAccessPrivilege); }
        }

        /// <summary>
        /// Gets the byte order of communications that the 
        /// target device initiates.
        /// </summary>
        /// <value>One of the <see cref="ByteOrder"/> enumeration values.</value>
        public ByteOrder DestinationByteOrder
        {
            // This is a direct cast of the native code to ByteOrder, unlike MemorySpace, which
            // goes through a mapping table.
            get { return (ByteOrder)NativeSession.GetAttributeInt16(NativeVisaAttribute.DestinationByteOrder); }
        }

        /// <summary>
        /// Gets the VXI device class of this resource.
        /// </summary>
        /// <value>One of the <see cref="VxiDeviceClass"/> enumeration values.</value>
        public VxiDeviceClass DeviceClass
        {
            // This is a direct cast, so a native class code with no named member becomes an
            // unnamed VxiDeviceClass value.
            get { return (VxiDeviceClass)NativeSession.GetAttributeInt16(NativeVisaAttribute.DeviceClass); }
        }

        /// <summary>
        /// Gets or Sets the VXI fast data channel number.
        /// </summary>
        /// <value>A <see cref="Int16"/> representing the fast data transfer channel.</value>
        public short FastDataChannelNumber
        {
            get { return NativeSession.GetAttributeInt16(NativeVisaAttribute.FdcChannel); }
            // The value is written to the driver as given; this class does not check its range.
            set { NativeSession.SetAttributeInt16(NativeVisaAttribute.FdcChannel, value); }
        }

        /// <summary>
        /// Gets or Sets a value indicating whether we need to use a pair of words
        /// of the VXI fast data channel during fast data transfers.
        /// </summary>
        /// <value>A <see cref="Boolean"/> value.</value>
        public bool FastDataChannelUsePair
        {
            get { return NativeSession.GetAttributeBoolean(NativeVisaAttribute.FdcUsePair); }
            set { NativeSession.SetAttributeBoolean(NativeVisaAttribute.FdcUsePair, value); }
        }

        /// <summary>
        /// Gets or Sets a value indicating whether we should stream data using the VXI
        /// fast data channel.
        /// </summary>
        /// <value>A <see cref="Boolean"/> value.</value>
        public bool FastDataChannelUseStreaming
        {
            // The native mode is a 16-bit code rather than a boolean, so the map turns it into
            // true or false on read and back into a code on write.
            get { return FastDataChannelUseStreamingMap.ToStandard(NativeSession.GetAttributeInt16(NativeVisaAttribute.FdcMode)); }
            // The setter keeps the native code in step with the getter by sending the boolean
            // through the same map in the other direction.
            set { NativeSession.SetAttributeInt16(NativeVisaAttribute.FdcMode, FastDataChannelUseStreamingMap.ToNative(value)); }
        }

        /// <summary>
        /// Gets a value indicating whether this device is 488.2 compliant.
        /// </summary>
        /// <value>A <see cref="Boolean"/> value.</value>
        public bool Is4882Compliant
        {
            get { return NativeSession.GetAttributeBoolean(NativeVisaAttribute.Is4882Compliant); }
        }

        /// <summary>
        /// Gets a value indicating whether this device is an immediate servant.
        /// </summary>
        /// <value>A <see cref="Boolean"/> value.</value>
        public bool IsImmediateServant
        {
            get { return NativeSession.GetAttributeBoolean(NativeVisaAttribute.ImmediateServant); }
        }

        /// <summary>
        /// Gets the logical address of the device.
        /// </summary>
        /// <value>A <see cref="Int16"/> representing the logical address.</value>
        public short LogicalAddress
        {
            get { return NativeSession.GetAttributeInt16(NativeVisaAttribute.LogicalAddress); }
        }

        /// <summary>
        /// Gets the manufacturer identifier.
        /// </summary>
        /// <value>A <see cref="Int16"/> representing the manufacturer ID.</value>
        public short ManufacturerId
        {
            get { return NativeSession.GetAttributeInt16(NativeVisaAttribute.ManufacturerId); }
        }

        /// <summary>
        /// Gets the manufacturer name of the VXI device.
        /// </summary>
        /// <value>A <see cref="String"/> value.</value>
        public string ManufacturerName
        {
            get { return NativeSession.GetAttributeString(NativeVisaAttribute.ManufacturerName); }
        }

        /// <summary>
        /// Gets the base offset of the mapped memory space, relative to the VXI 
        /// address space.
        /// </summary>
        /// <value>A <see cref="Int64"/> representing the memory offset.</value>
        public long MemoryBase
        {
            // MemoryBase and MemorySize are read as 64-bit attributes, so offsets beyond the
            // 32-bit range are kept intact.
            get { return NativeSession.GetAttributeInt64(NativeVisaAttribute.MemoryBase); }
        }

        /// <summary>
        /// Gets the VXI access privilege of communications that the 
        /// target device initiates and any explicit map requests by the user.
        /// </summary>
        /// <value>One of the <see cref="VxiAccessPrivilege"/> enumeration values.</value>
        public VxiAccessPrivilege MemoryMapAccessPrivilege
        {
            // This is a direct cast, as for the other privilege properties.
            get { return (VxiAccessPrivilege)NativeSession.GetAttributeInt16(NativeVisaAttribute.MemoryMapAccessPrivilege); }
        }

        /// <summary>
        /// Gets the byte order of communications that the target 
        /// device initiates and any explicit map requests by the user.
        /// </summary>
        /// <value>One of the <see cref="ByteOrder"/> enumeration values.</value>
        public ByteOrder MemoryMapByteOrder
        {
            get { return (ByteOrder)NativeSession.GetAttributeInt16(NativeVisaAttribute.MemoryMapByteOrder); }
        }

        /// <summary>
        /// Gets the size of the mapped memory space.
        /// </summary>
        /// <value>A <see cref="Int64"/> representing the memory size.</value>
        public long MemorySize
        {
            get { return NativeSession.GetAttributeInt64(NativeVisaAttribute.MemorySize); }
        }

        /// <summary>
        /// Gets the VXIbus resource's address space.
        /// </summary>
        /// <value>One of the <see cref="AddressSpace"/> enumeration values.</value>
        public AddressSpace MemorySpace
        {
            // Address space values differ between the native library and the standard enum, so
            // they go through AddressSpaceMap instead of a cast.
            get { return AddressSpaceMap.ToStandard(NativeSession.GetAttributeInt16(NativeVisaAttribute.MemorySpace)); }
        }

        /// <summary>
        /// Gets the model code of the VXI device.
        /// </summary>
        /// <value>A <see cref="Int16"/> representing the model code.</value>
        public short ModelCode
        {
            get { return NativeSession.GetAttributeInt16(NativeVisaAttribute.ModelCode); }
        }

        /// <summary>
        /// Gets the model name of the VXI device.
        /// </summary>
        /// <value>A <see cref="String"/> value.</value>
        public string ModelName
        {
            get { return NativeSession.GetAttributeString(NativeVisaAttribute.ModelName); }
        }

        /// <summary>
        /// Gets the slot number of the resource.
        /// </summary>
        /// <value>A <see cref="Int16"/> representing the resource's slot number.</value>
        public short Slot
        {
            get { return NativeSession.GetAttributeInt16(NativeVisaAttribute.Slot); }
        }

        /// <summary>
        /// Gets the VXI access privilege of communications that the 
        /// target device receives.
        /// </summary>
        /// <value>One of the <see cref="VxiAccessPrivilege"/> enumeration values.</value>
        public VxiAccessPrivilege SourceAccessPrivilege
        {
            get { return (VxiAccessPrivilege)NativeSession.GetAttributeInt16(NativeVisaAttribute.SourceAccessPrivilege); }
        }

        /// <summary>
        /// Gets the byte order of communications that the 
        /// target device receives.
        /// </summary>
        /// <value>One of the <see cref="ByteOrder"/> enumeration values.</value>
        public ByteOrder SourceByteOrder
        {
            get { return (ByteOrder)NativeSession.GetAttributeInt16(NativeVisaAttribute.SourceByteOrder); }
        }

        /// <summary>
        /// Gets the trigger line being used for a valid trigger event.
        /// </summary>
        /// <value>One or more of the <see cref="TriggerLine"/> enumeration values,
        /// combined using a bitwise OR operator.</value>
        public TriggerLine TriggerLine
        {
            // TriggerLine is cast from a 16-bit attribute, while TriggerSupport below is cast from
            // a 32-bit one; the two are different enum types and must not be swapped.
            get { return (TriggerLine)NativeSession.GetAttributeInt16(NativeVisaAttribute.TriggerId); }
        }

        /// <summary>
        /// Gets a value specifying the trigger lines on which this device can assert
        /// triggers.
        /// </summary>
        /// <value>One or more of the <see cref="TriggerLines"/> enumeration values,
        /// combined using a bitwise OR operator.</value>
        public TriggerLines TriggerSupport
        {
            // The returned value can combine several TriggerLines flags with bitwise OR, so test
            // individual bits instead of comparing for equality.
            get { return (TriggerLines)NativeSession.GetAttributeInt32(NativeVisaAttribute.TriggerSupport); }
        }

        #endregion

        #region MessageBasedSessionProperties

        /// <summary>
        /// Gets the formatted I/O implementation for the session.
        /// </summary>
        /// <value>A <see cref="IMessageBasedFormattedIO"/> implementation for the session.</value>
        public IMessageBasedFormattedIO FormattedIO
        {
            // The same helper instance is returned on each call, because it belongs to _mbsImpl.
            get { return _mbsImpl.FormattedIO; }
        }

        /// <summary>
        /// Gets or Sets a value that specifies the input/output protocol for 
        /// the session.
        /// </summary>
        /// <value>One of the <see cref="IOProtocol"/> enumeration values.</value>
        public IOProtocol IOProtocol
        {
            get { return _mbsImpl.IOProtocol; }
            set { _mbsImpl.IOProtocol = value; }
        }

        /// <summary>
        /// Gets a raw I/O implementation for the session.
        /// </summary>
        /// <value>A <see cref="IMessageBasedRawIO"/> implementation for the session.</value>
        public IMessageBasedRawIO RawIO
        {
            get { return _mbsImpl.RawIO; }
        }

        /// <summary>
        /// Gets or Sets a value indicating whether END is sent with the 
        /// last byte of a write.
        /// </summary>
        /// <value>The <see cref="Boolean"/> values are True or False.</value>
        public bool SendEndEnabled
        {
            get { return _mbsImpl.SendEndEnabled; }
            set { _mbsImpl.SendEndEnabled = value; }
        }

        /// <summary>
        /// Gets or Sets the termination character of the session.
        /// </summary>
        /// <value>A <see cref="Byte"/> value.</value>
        public byte TerminationCharacter
        {
            get { return _mbsImpl.TerminationCharacter; }
            set { _mbsImpl.TerminationCharacter = value; }
        }

        /// <summary>
        /// Gets or Sets a value indicating whether the termination character is enabled.
        /// </summary>
        /// <value>The <see cref="Boolean"/> values are True or False.</value>
        public bool TerminationCharacterEnabled
        {
            get { return _mbsImpl.TerminationCharacterEnabled; }
            set { _mbsImpl.TerminationCharacterEnabled = value; }
        }

        #endregion MessageBasedSessionProperties

        #region RegisterBasedSessionProperties

        /// <summary>
        /// Gets or Sets a value indicating whether we should try DMA-based I/O.
        /// </summary>
        /// <value>A <see cref="Boolean"/> value.</value>
        public bool AllowDma
        {
            get { return _rbsImpl.AllowDma; }
            set { _rbsImpl.AllowDma = value; }
        }

        /// <summary>
        /// Gets or Sets the increment of the destination address for following 
        /// move-out operations (relative to the element size of the operations).
        /// </summary>
        /// <value>A <see cref="Int32"/> representing the increment.</value>
        public int DestinationIncrement
        {
            get { return _rbsImpl.DestinationIncrement; }
            set { _rbsImpl.DestinationIncrement = value; }
        }

        /// <summary>
        /// Gets or Sets the increment of the source address for following 
        /// move-in operations (relative to the element size of the operations).
        /// </summary>
        /// <value>A <see cref="Int32"/> representing the increment.</value>
        public int SourceIncrement
        {
            get { return _rbsImpl.SourceIncrement; }
            set { _rbsImpl.SourceIncrement = value; }
        }

        #endregion RegisterBasedSessionProperties

        #region RegisterBasedSessionOperations

        /// <summary>
        /// Asserts a trigger on the specified trigger protocol.
        /// </summary>
        /// <param name="protocol">Specifies the protocol to be used to assert trigger.</param>
        public void AssertTrigger(VxiTriggerProtocol protocol)
        {
            CheckDisposedAndThrow();
            // The check for a disposed session comes first so that a closed handle is never passed
            // to the native call; the protocol is then converted to its native code, and a failing
            // status throws.
            CheckStatusAndThrow(NativeMethods.viAssertTrigger(VisaHandle, VxiTriggerProtocolMap.ToNative(protocol)));
        }

        /// <summary>
        /// Sends a command out to the VXI interconnect, and reads back a response
        /// from the VXI device.
        /// </summary>
        /// <param name="mode">Specifies the mode of the command send request.</param>
        /// <param name="command">Specifies the command to be sent.</param>
        /// <returns>A <see cref="Int32"/> representing the returned word.</returns>
        public int CommandQuery(VxiCommandMode mode, int command)
        {
            // The session is checked before the native call, so a disposed session never reaches
            // the driver.
            CheckDisposedAndThrow();
            int response;
            // The response is read only after the status check passes, so a failed query throws
            // and never returns an unset word.
            CheckStatusAndThrow(NativeMethods.viVxiCommandQuery(VisaHandle, VxiCommandModeMap.ToNative(mode), command, out response));
            return response;
        }

        /// <summary>
        /// Allocates memory from a resource's memory space.
        /// </summary>
        /// <param name="size">Specifies the size of the allocation.</param>
        /// <returns>The <see cref="Int64"/> offset of the allocated block.</returns>
        public long MemoryAllocate(long size)
        {
            CheckDisposedAndThrow();
            long offset;
            // The offset is returned only after a successful status; pass the same value to
            // MemoryFree to release the block.
            CheckStatusAndThrow(NativeMethods.viMemAllocEx(VisaHandle, size, out offset));
            return offset;
        }

        /// <summary>
        /// Frees memory previously allocated using <see cref="MemoryAllocate"/>.
        /// </summary>
        /// <param name="offset">Specifies the offset in memory.</param>
        public void MemoryFree(long offset)
        {
            CheckDisposedAndThrow();
            // Only offsets returned by MemoryAllocate on this session are meant to be freed here.
            CheckStatusAndThrow(NativeMethods.viMemFreeEx(VisaHandle, offset));
        }

        #endregion RegisterBasedSessionOperations

        #region MessageBasedSessionOperations

        /// <summary>
        /// Asserts hardware trigger. For a session on a device, asserts hardware 
        /// trigger. For a session on an interface, asserts hardware trigger only 
        /// if that interface is a System Controller.
        /// </summary>
        public void AssertTrigger()
        {
            // This parameterless overload uses the message-based path, while
            // AssertTrigger(VxiTriggerProtocol) calls the native function directly; the two
            // overloads do not share code.
            _mbsImpl.AssertTrigger();
        }

        /// <summary>
        /// Clears this device and all comand buffers.
        /// </summary>
        public void Clear()
        {
            _mbsImpl.Clear();
        }

        /// <summary>
        /// Reads the status byte of the service request.
        /// </summary>
        public StatusByteFlags ReadStatusByte()
        {
            return _mbsImpl.ReadStatusByte();
        }

        #endregion MessageBasedSessionOperations

        #region RegisterBasedSessionOperations

        /// <summary>
        /// Maps a region of memory from the VXI device to a region that is local 
        /// to the calling process.
        /// </summary>
        /// <param name="space">One of the <see cref="AddressSpace"/> enumeration values that specifies 
        /// the address space of the VXI device. </param>
        /// <param name="offset">The base offset to be mapped. </param>
        /// <param name="size">Specifies the amount of memory to be mapped.</param>
        /// <returns>A <see cref="IMemoryMap"/> object which provides direct access
        /// to the mapped address region.</returns>
        public IMemoryMap MapAddress(AddressSpace space, long offset, long size)
        {
            // The disposed check and argument validation are left to the register-based helper,
            // because this method only forwards the call.
            return _rbsImpl.MapAddress(space, offset, size);
        }

        /// <summary>
        /// Reads an 8-bit value from the specified location of VXI device.
        /// </summary>
        /// <param name="space">One of the <see cref="AddressSpace"/> enumeration values that 
        /// represents the address space of VXI device.</param>
        /// <param name="sourceOffset">Offset of the 8-bit source value to read.</param>
        /// <returns>A 8-bit <see cref="Byte"/> that is read by this operation.</returns>
        public byte In8(AddressSpace space, long sourceOffset)
        {
            return _rbsImpl.In8(space, sourceOffset);
        }

        /// <summary>
        /// Reads a 16-bit value from the specified location of VXI device.
        /// </summary>
        /// <param name="space">One of the <see cref="AddressSpace"/> enumeration values that 
        /// represents the address space of VXI device.</param>
        /// <param name="sourceOffset">Offset of the 16-bit source value to read.</param>
        /// <returns>A 16-bit <see cref="Int16"/> that is read by this operation.</returns>
        public short In16(AddressSpace space, long sourceOffset)
        {
            return _rbsImpl.In16(space, sourceOffset);
        }

        /// <summary>
        /// Reads a 32-bit value from the specified location of VXI device.
        /// </summary>
        /// <param name="space">One of the <see cref="AddressSpace"/> enumeration values that 
        /// represents the address space of VXI device.</param>
        /// <param name="sourceOffset">Offset of the 32-bit source value to read.</param>
        /// <returns>A 32-bit <see cref="Int32"/> that is read by this operation.</returns>
        public int In32(AddressSpace space, long sourceOffset)
        {
            return _rbsImpl.In32(space, sourceOffset);
        }

        /// <summary>
        /// Reads a 64-bit value from the specified location of VXI device.
        /// </summary>
        /// <param name="space">One of the <see cref="AddressSpace"/> enumeration values that 
        /// represents the address space of VXI device.</param>
        /// <param name="sourceOffset">Offset of the 64-bit source value to read.</param>
        /// <returns>A 64-bit <see cref="Int64"/> that is read by this operation.</returns>
        public long In64(AddressSpace space, long sourceOffset)
        {
            return _rbsImpl.In64(space, sourceOffset);
        }

        /// <summary>
        ///Writes an 8-bit value to the specified location of VXI device.
        /// </summary>
        /// <param name="space">One of the <see cref="AddressSpace"/> enumeration values that 
        /// represents the address space of VXI device.</param>
        /// <param name="destinationOffset">Offset of the 8-bit value to write.</param>
        /// <param name="value">The 8-bit value to write to the device.</param>
        public void Out8(AddressSpace space, long destinationOffset, byte value)
        {
            _rbsImpl.Out8(space, destinationOffset, value);
        }

        /// <summary>
        /// Writes a 16-bit value to the specified location of VXI device.
        /// </summary>
        /// <param name="space">One of the <see cref="AddressSpace"/> enumeration values that 
        /// represents the address space of VXI device.</param>
        /// <param name="destinationOffset">Offset of the 16-bit value to write.</param>
        /// <param name="value">The 16-bit value to write to the device.</param>
        public void Out16(AddressSpace space, long destinationOffset, short value)
        {
            _rbsImpl.Out16(space, destinationOffset, value);
        }

        /// <summary>
        /// Writes an 32-bit value to the specified location of VXI device.
        /// </summary>
        /// <param name="space">One of the <see cref="AddressSpace"/> enumeration values that 
        /// represents the address space of VXI device.</param>
        /// <param name="destinationOffset">Offset of the 32-bit value to write.</param>
        /// <param name="value">The 32-bit value to write to the device.</param>
        public void Out32(AddressSpace space, long destinationOffset, int value)
        {
            _rbsImpl.Out32(space, destinationOffset, value);
        }

        /// <summary>
        /// Writes an 64-bit value to the specified location of VXI device.
        /// </summary>
        /// <param name="space">One of the <see cref="AddressSpace"/> enumeration values that 
        /// represents the address space of VXI device.</param>
        /// <param name="destinationOffset">Offset of the 64-bit value to write.</param>
        /// <param name="value">The 64-bit value to write to the device.</param>
        public void Out64(AddressSpace space, long destinationOffset, long value)
        {
            _rbsImpl.Out64(space, destinationOffset, value);
        }

        /// <summary>
        /// Moves a block of 8-bit values from the VXI device.
        /// </summary>
        /// <param name="space">One of the <see cref="AddressSpace"/> enumeration values that 
        /// represents the address space of VXI device.</param>
        /// <param name="sourceOffset">Offset of the 8-bit source value to read.</param>
        /// <param name="count">Number of elements to transfer, where 1 element = 1 byte.</param> 
        /// <param name="destinationBuffer">Buffer that receives the data.</param> 
        /// <param name="destinationIndex">A zero-based index into the buffer, specifying 
        /// where the data is stored.</param> 
        public void MoveIn8(AddressSpace space, long sourceOffset, long count, byte[] destinationBuffer, long destinationIndex)
        {
            // The buffer overloads fill the caller's array starting at destinationIndex, while the
            // overloads without a buffer return a new array of count elements.
            _rbsImpl.MoveIn8(space, sourceOffset, count, destinationBuffer, destinationIndex);
        }

        /// <summary>
        /// Copies data from memory on this device to a local buffer on the controller. 
        /// </summary>
        /// <param name="space">One of the <see cref="AddressSpace"/> enumeration values that 
        /// represents the address space of VXI device.</param>
        /// <param name="sourceOffset">Offset of the 8-bit source value to read.</param>
        /// <param name="count">Number of elements to transfer, where 1 element = 1 byte.</param> 
        /// <returns>A <see cref="Byte"/> array that was read.</returns>
        public byte[] MoveIn8(AddressSpace space, long sourceOffset, long count)
        {
            return _rbsImpl.MoveIn8(space, sourceOffset, count);
        }

        /// <summary>
        /// Moves a block of 16-bit values from the VXI device.
        /// </summary>
        /// <param name="space">One of the <see cref="AddressSpace"/> enumeration values that 
        /// represents the address space of VXI device.</param>
        /// <param name="sourceOffset">Offset of the 16-bit source value to read.</param>
        /// <param name="count">Number of elements to transfer, where 1 element = 2 bytes.</param> 
        /// <param name="destinationBuffer">Buffer that receives the data.</param> 
        /// <param name="destinationIndex">A zero-based index into the buffer, specifying 
        /// where the data is stored.</param> 
        public void MoveIn16(AddressSpace space, long sourceOffset, long count, short[] destinationBuffer, long destinationIndex)
        {
            _rbsImpl.MoveIn16(space, sourceOffset, count, destinationBuffer, destinationIndex);
        }

        /// <summary>
        /// Copies data from memory on this device to a local buffer on the controller. 
        /// </summary>
        /// <param name="space">One of the <see cref="AddressSpace"/> enumeration values that 
        /// represents the address space of VXI device.</param>
        /// <param name="sourceOffset">Offset of the 16-bit source value to read.</param>
        /// <param name="count">Number of elements to transfer, where 1 element = 2 bytes.</param> 
        /// <returns>A <see cref="Int16"/> array that was read.</returns>
        public short[] MoveIn16(AddressSpace space, long sourceOffset, long count)
        {
            return _rbsImpl.MoveIn16(space, sourceOffset, count);
        }

        /// <summary>
        /// Moves a block of 32-bit values from the VXI device.
        /// </summary>
        /// <param name="space">One of the <see cref="AddressSpace"/> enumeration values that 
        /// represents the address space of VXI device.</param>
        /// <param name="sourceOffset">Offset of the 32-bit source value to read.</param>
        /// <param name="count">Number of elements to transfer, where 1 element = 4 bytes.</param> 
        /// <param name="destinationBuffer">Buffer that receives the data.</param> 
        /// <param name="destinationIndex">A zero-based index into the buffer, specifying 
        /// where the data is stored.</param> 
        public void MoveIn32(AddressSpace space, long sourceOffset, long count, int[] destinationBuffer, long destinationIndex)
        {
            _rbsImpl.MoveIn32(space, sourceOffset, count, destinationBuffer, destinationIndex);
        }

        /// <summary>
        /// Copies data from memory on this device to a local buffer on the controller. 
        /// </summary>
        /// <param name="space">One of the <see cref="AddressSpace"/> enumeration values that 
        /// represents the address space of VXI device.</param>
        /// <param name="sourceOffset">Offset of the 32-bit source value to read.</param>
        /// <param name="count">Number of elements to transfer, where 1 element = 4 bytes.</param> 
        /// <returns>A <see cref="Int32"/> array that was read.</returns>
        public int[] MoveIn32(AddressSpace space, long sourceOffset, long count)
        {
            return _rbsImpl.MoveIn32(space, sourceOffset, count);
        }

        /// <summary>
        /// Moves a block of 64-bit values from the VXI device.
        /// </summary>
        /// <param name="space">One of the <see cref="AddressSpace"/> enumeration values that 
        /// represents the address space of VXI device.</param>
        /// <param name="sourceOffset">Offset of the 64-bit source value to read.</param>
        /// <param name="count">Number of elements to transfer, where 1 element = 8 bytes.</param> 
        /// <param name="destinationBuffer">Buffer that receives the data.</param> 
        /// <param name="destinationIndex">A zero-based index into the buffer, specifying 
        /// where the data is stored.</param> 
        public void MoveIn64(AddressSpace space, long sourceOffset, long count, long[] destinationBuffer, long destinationIndex)
        {
            _rbsImpl.MoveIn64(space, sourceOffset, count, destinationBuffer, destinationIndex);
        }

        /// <summary>
        /// Copies data from memory on this device to a local buffer on the controller. 
        /// </summary>
        /// <param name="space">One of the <see cref="AddressSpace"/> enumeration values that 
        /// represents the address space of VXI device.</param>
        /// <param name="sourceOffset">Offset of the 64-bit source value to read.</param>
        /// <param name="count">Number of elements to transfer, where 1 element = 8 bytes.</param> 
        /// <returns>A <see cref="Int64"/> array that was read.</returns>
        public long[] MoveIn64(AddressSpace space, long sourceOffset, long count)
        {
            return _rbsImpl.MoveIn64(space, sourceOffset, count);
        }

        /// <summary>
        /// Moves a block of 8-bit values to the VXI device.
        /// </summary>
        /// <param name="space">One of the <see cref="AddressSpace"/> enumeration values that 
        /// represents the address space of VXI device.</param>
        /// <param name="destinationOffset">Offset of the 8-bit destination value to write.</param>
        /// <param name="sourceBuffer">Buffer of data to be moved.</param>
        /// <param name="sourceIndex">A zero-based index into the buffer, specifying 
        /// the part of the buffer to be moved.</param> 
        /// <param name="count">Number of elements to transfer, where 1 element = 1 byte.</param> 
        public void MoveOut8(AddressSpace space, long destinationOffset, byte[] sourceBuffer, long sourceIndex, long count)
        {
            // Count is in elements of the operation's size, not in bytes, just as it is for
            // MoveIn.
            _rbsImpl.MoveOut8(space, destinationOffset, sourceBuffer, sourceIndex, count);
        }

        /// <summary>
        /// Moves a block of 8-bit values to the VXI device.
        /// </summary>
        /// <param name="space">One of the <see cref="AddressSpace"/> enumeration values that 
        /// represents the address space of VXI device.</param>
        /// <param name="destinationOffset">Offset of the 8-bit destination value to write.</param>
        /// <param name="sourceBuffer">Buffer of data to be moved.</param>
        public void MoveOut8(AddressSpace space, long destinationOffset, byte[] sourceBuffer)
        {
            // The overload without an index or count moves the whole sourceBuffer, starting at
            // element 0.
            _rbsImpl.MoveOut8(space, destinationOffset, sourceBuffer);
        }

        /// <summary>
        /// Moves a block of 16-bit values to the VXI device.
        /// </summary>
        /// <param name="space">One of the <see cref="AddressSpace"/> enumeration values that 
        /// represents the address space of VXI device.</param>
        /// <param name="destinationOffset">Offset of the 16-bit destination value to write.</param>
        /// <param name="sourceBuffer">Buffer of data to be moved.</param>
        /// <param name="sourceIndex">A zero-based index into the buffer, specifying 
        /// the part of the buffer to be moved.</param> 
        /// <param name="count">Number of elements to transfer, where 1 element = 2 bytes.</param> 
        public void MoveOut16(AddressSpace space, long destinationOffset, short[] sourceBuffer, long sourceIndex, long count)
        {
            _rbsImpl.MoveOut16(space, destinationOffset, sourceBuffer, sourceIndex, count);
        }

        /// <summary>
        /// Moves a block of 16-bit values to the VXI device.
        /// </summary>
        /// <param name="space">One of the <see cref="AddressSpace"/> enumeration values that 
        /// represents the address space of VXI device.</param>
        /// <param name="destinationOffset">Offset of the 16-bit destination value to write.</param>
        /// <param name="sourceBuffer">Buffer of data to be moved.</param>
        public void MoveOut16(AddressSpace space, long destinationOffset, short[] sourceBuffer)
        {
            _rbsImpl.MoveOut16(space, destinationOffset, sourceBuffer);
        }

        /// <summary>
        /// Moves a block of 32-bit values to the VXI device.
        /// </summary>
        /// <param name="space">One of the <see cref="AddressSpace"/> enumeration values that 
        /// represents the address space of VXI device.</param>
        /// <param name="destinationOffset">Offset of the 32-bit destination value to write.</param>
        /// <param name="sourceBuffer">Buffer of data to be moved.</param>
        /// <param name="sourceIndex">A zero-based index into the buffer, specifying 
        /// the part of the buffer to be moved.</param> 
        /// <param name="count">Number of elements to transfer, where 1 element = 4 bytes.</param> 
        public void MoveOut32(AddressSpace space, long destinationOffset, int[] sourceBuffer, long sourceIndex, long count)
        {
            _rbsImpl.MoveOut32(space, destinationOffset, sourceBuffer, sourceIndex, count);
        }

        /// <summary>
        /// Moves a block of 32-bit values to the VXI device.
        /// </summary>
        /// <param name="space">One of the <see cref="AddressSpace"/> enumeration values that 
        /// represents the address space of VXI device.</param>
        /// <param name="destinationOffset">Offset of the 32-bit destination value to write.</param>
        /// <param name="sourceBuffer">Buffer of data to be moved.</param>
        public void MoveOut32(AddressSpace space, long destinationOffset, int[] sourceBuffer)
        {
            _rbsImpl.MoveOut32(space, destinationOffset, sourceBuffer);
        }

        /// <summary>
        /// Moves a block of 64-bit values to the VXI device.
        /// </summary>
        /// <param name="space">One of the <see cref="AddressSpace"/> enumeration values that 
        /// represents the address space of VXI device.</param>
        /// <param name="destinationOffset">Offset of the 64-bit destination value to write.</param>
        /// <param name="sourceBuffer">Buffer of data to be moved.</param>
        /// <param name="sourceIndex">A zero-based index into the buffer, specifying 
        /// the part of the buffer to be moved.</param> 
        /// <param name="count">Number of elements to transfer, where 1 element = 8 bytes.</param> 
        public void MoveOut64(AddressSpace space, long destinationOffset, long[] sourceBuffer, long sourceIndex, long count)
        {
            _rbsImpl.MoveOut64(space, destinationOffset, sourceBuffer, sourceIndex, count);
        }

        /// <summary>
        /// Moves a block of 64-bit values to the VXI device.
        /// </summary>
        /// <param name="space">One of the <see cref="AddressSpace"/> enumeration values that 
        /// represents the address space of VXI device.</param>
        /// <param name="destinationOffset">Offset of the 64-bit destination value to write.</param>
        /// <param name="sourceBuffer">Buffer of data to be moved.</param>
        public void MoveOut64(AddressSpace space, long destinationOffset, long[] sourceBuffer)
        {
            _rbsImpl.MoveOut64(space, destinationOffset, sourceBuffer);
        }

        #endregion RegisterBasedSessionOperations

        #region EventHandling

        /// <summary>
        /// One static key per event type is shared by every instance; subscription and dispatch
        /// must use the same key, or handlers will never be called.
        /// </summary>
        static readonly VisaEventKey InterruptKey = new VisaEventKey(EventType.VxiVmeInterrupt);

        static readonly VisaEventKey ServiceRequestKey = new VisaEventKey(EventType.ServiceRequest);

        static readonly VisaEventKey SignalProcessorKey = new VisaEventKey(EventType.VxiSignalProcessor);

        static readonly VisaEventKey TriggerKey = new VisaEventKey(EventType.Trigger);

        /// <summary>
        /// Occurs when the hardware detects an interrupt.
        /// </summary>
        public event EventHandler<VxiInterruptEventArgs> Interrupt
        {
            // The first subscriber enables the native event and the last removal disables it; both
            // are handled by the base class EnableEvent and DisableEvent, keyed by InterruptKey.
            add { this.EnableEvent(InterruptKey, value); }
            remove { this.DisableEvent(InterruptKey, value); }
        }

        /// <summary>
        /// Occurs when a signal processor event is received.
        /// </summary>
        public event EventHandler<VxiSignalProcessorEventArgs> SignalProcessor
        {
            add { this.EnableEvent(SignalProcessorKey, value); }
            remove { this.DisableEvent(SignalProcessorKey, value); }
        }

        /// <summary>
        /// Occurs when trigger is received.
        /// </summary>
        public event EventHandler<VxiTriggerEventArgs> Trigger
        {
            add { this.EnableEvent(TriggerKey, value); }
            remove { this.DisableEvent(TriggerKey, value); }
        }

        /// <summary>
        /// Occurs when a service request has been received.
        /// </summary>
        public event EventHandler<VisaEventArgs> ServiceRequest
        {
            // A service request carries no type-specific data, so its handlers receive a plain
            // VisaEventArgs.
            add { this.EnableEvent(ServiceRequestKey, value); }
            remove { this.DisableEvent(ServiceRequestKey, value); }
        }

        /// <summary>
        /// This builds typed event arguments from the native event context; the attributes are read
        /// here, while the context is still valid.
        /// </summary>
        internal override NativeVisaEventArgs GetEventArgs(EventType eventType, SafeVisaHandle eventContext)
        {
            // The wrapper reads attributes from the event context, not from the session handle.
            VisaObjectWrapper eventInfo = new VisaObjectWrapper(eventContext);

            switch (eventType)
            {
                case EventType.ServiceRequest:
                    // Service requests have no extra attributes, so the wrapper is not read for
                    // this case.
                    return new NativeVisaEventArgs(new VisaEventArgs(eventType), eventContext, ServiceRequestKey);
                case EventType.Trigger:
                    // The received trigger ID is cast directly to TriggerLine with no mapping.
                    var triggerArgs = new VxiTriggerEventArgs((TriggerLine)eventInfo.GetAttributeInt16(NativeVisaAttribute.ReceivedTriggerId));
                    return new NativeVisaEventArgs(triggerArgs, eventContext, TriggerKey);
                case EventType.VxiSignalProcessor:
                    var sysArgs = new VxiSignalProcessorEventArgs(eventInfo.GetAttributeInt16(NativeVisaAttribute.SignalProcessorStatusId));
                    return new NativeVisaEventArgs(sysArgs, eventContext, SignalProcessorKey);
                case EventType.VxiVmeInterrupt:
                    // The interrupt level is read as a 16-bit value and the status ID as a 32-bit
                    // value; swapping these widths would misread the attributes.
                    var interruptArgs = new VxiInterruptEventArgs(eventInfo.GetAttributeInt16(NativeVisaAttribute.ReceivedInterruptLevel), eventInfo.GetAttributeInt32(NativeVisaAttribute.InterruptStatusId));
                    return new NativeVisaEventArgs(interruptArgs, eventContext, InterruptKey);
            }
            // Event types this class does not handle fall back to the base class, so it can still
            // produce arguments for common event types.
            return base.GetEventArgs(eventType, eventContext);
        }

        #endregion
    }
}
