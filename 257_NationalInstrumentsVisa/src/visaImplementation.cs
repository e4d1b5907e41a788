using Ivi.Visa;
using NationalInstruments.Visa.Internal;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

namespace NationalInstruments.Visa
{
    /// <summary>
    /// The PXI memory session supports exporting regions of memory for PXI Express slots.
    ///  National Instruments extends the Ivi.Visa.IPxiMemorySession to include MemoryAllocate and MemoryFree 
    ///  methods.
    /// </summary>
    public sealed class PxiMemory : RegisterBasedSession, IPxiMemorySession
    {
        /// <summary>
        /// Initializes a new instance of PxiMemory.
        /// </summary>
        /// <param name="resourceName">The resource name of the session to create.
        /// Passed directly to the base constructor VisaResourceManager.Open( ). </param>
        public PxiMemory(string resourceName)
        : this(resourceName, AccessModes.None, 0, true) { }

        /// <summary>
        /// Initializes a new instance of PxiMemory.
        /// </summary>
        /// <param name="resourceName">The resource name of the session to create.
        /// Passed directly to the base constructor VisaResourceManager.Open( ).</param>
        /// <param name="accessModes">AccessModes.NoLock is assumed by default.
        /// See IVisaResourceManager.Open.</param>
        /// <param name="openTimeout">Timeout for opening the session.
        /// See IVisaResourceManager.Open.</param>
        public PxiMemory(string resourceName, AccessModes accessModes, int openTimeout)
        : this(resourceName, accessModes, openTimeout, true) { }

        /// <summary>
        /// Initializes a new instance of PxiMemory.
        /// </summary>
        /// <param name="resourceName">The resource name of the session to create.  Passed directly
        ///  to the base constructor VisaResourceManager.Open( ).</param>
        /// <param name="accessModes">AccessModes.NoLock is assumed by default.
        /// See IVisaResourceManager.Open.</param>
        /// <param name="openTimeout">Timeout for opening the session.
        /// See IVisaResourceManager.Open.</param>
        /// <param name="checkResourceType">If true, the values of the resourceType and
        /// slot parameters are verified for consistency with the specified resource string.
        /// The first section (the interface type) must match resourceType and the 
        /// \"slot\" section (if it exists) must match slot.
        /// If the interface type is checked, the appropriate ResourceTypeMismatchException
        /// is thrown on error. If the slot is checked, an ArgumentException
        /// is thrown (without an InnerException) if it does not match.</param>
        public PxiMemory(string resourceName, AccessModes accessModes, int openTimeout,
            bool checkResourceType)
        : base(resourceName, accessModes, openTimeout, checkResourceType) { }

        /// <summary>
        /// National Instruments extends the Ivi.Visa.IPxiMemorySession to include MemoryAllocate.
        /// Allocates a memory region.
        /// </summary>
        /// <param name="size">Amount of memory to allocate.</param>
        /// <param name="require32BitRegion">Indicates whether the memory is required
        /// to reside in the first 32 bits of the PXI address space.</param>
        /// <returns>Offset of allocated memory region.</returns>
        /// <exception cref="ObjectDisposedException">Thrown if the class is disposed.</exception>
        /// <exception cref="VisaException">Failed to allocate memory region.</exception>
        public long MemoryAllocate(long size, bool require32BitRegion)
        {
            // Checks for disposal before VisaHandle is passed to native code.
            CheckDisposedAndThrow();

            long offset;
            // Which native allocator is used depends on the flag: viMemAlloc when the region must
            // sit in the first 32 bits of the address space, viMemAllocEx otherwise. Either way, a
            // failing status throws before offset is returned, so callers never receive an offset
            // that was not filled in.
            if (require32BitRegion)
            {
                CheckStatusAndThrow(NativeMethods.viMemAlloc(VisaHandle, size, out offset));
            }
            else
            {
                CheckStatusAndThrow(NativeMethods.viMemAllocEx(VisaHandle, size, out offset));
            }
            // The returned offset identifies the region and is the value MemoryFree expects.
            return offset;
        }

        /// <summary>
        /// Defaults to no 32-bit placement requirement, so viMemAllocEx is used.
        /// </summary>
        public long MemoryAllocate(long size)
        {
            return MemoryAllocate(size, false);
        }

        /// <summary>
        /// National Instruments extends the Ivi.Visa.IPxiMemorySession to include MemoryFree.
        /// Frees a previously allocated memory region.
        /// </summary>
        /// <param name="offset">Offset of memory region to free.</param>
        /// <exception cref="ObjectDisposedException">Thrown if the class is disposed.</exception>
        /// <exception cref="VisaException">Failed to free memory region.</exception>
        public void MemoryFree(long offset)
        {
            // Disposal is checked before VisaHandle is used.
            CheckDisposedAndThrow();

            // Always frees through viMemFreeEx, whichever allocator produced the offset.
            CheckStatusAndThrow(NativeMethods.viMemFreeEx(VisaHandle, offset));
        }
    }

    /// <summary>
    /// The PXI session supports all properties of the IVI.PxiSession and also includes properties
    ///  that extend Ivi.Visa.IPxiSession.
    /// </summary>
    public sealed class PxiSession : RegisterBasedSession, Ivi.Visa.IPxiSession
    {

        /// <summary>
        /// A single static key shared by all PxiSession instances. Interrupt handlers are
        /// registered under it, and GetEventArgs tags PXI interrupt events with it, so both must
        /// use this same instance.
        /// </summary>
        static readonly VisaEventKey PxiInterruptKey = new VisaEventKey(EventType.PxiInterrupt);

        /// <summary>
        /// Initializes a new instance of PxiSession.
        /// </summary>
        /// <param name="resourceName">The resource name of the session to create.
        /// Passed directly to the base constructor VisaResourceManager.Open( ).</param>
        public PxiSession(string resourceName)
        : this(resourceName, AccessModes.None, 0, true) { }

        /// <summary>
        /// Initializes a new instance of PxiSession.
        /// </summary>
        /// <param name="resourceName">The resource name of the session to create.
        /// Passed directly to the base constructor VisaResourceManager.Open( ).</param>
        /// <param name="accessModes">AccessModes.NoLock is assumed by default.
        /// See IVisaResourceManager.Open.</param>
        /// <param name="openTimeout">Timeout for opening the session.  See
        /// IVisaResourceManager.Open.</param>
        public PxiSession(string resourceName, AccessModes accessModes, int openTimeout)
        : this(resourceName, accessModes, openTimeout, true) { }

        /// <summary>
        /// Initializes a new instance of PxiSession.
        /// </summary> 
        /// <param name="resourceName">The resource name of the session to create.
        /// Passed directly to the base constructor VisaResourceManager.Open( ).</param>
        /// <param name="accessModes">AccessModes.NoLock is assumed by default.
        /// See IVisaResourceManager.Open.</param>
        /// <param name="openTimeout">Timeout for opening the session. 
        /// See IVisaResourceManager.Open.</param>
        /// <param name="checkResourceType">If true, the values of the resourceType and
        /// slot parameters are verified for consistency with the specified resource string.
        /// The first section (the interface type) must match resourceType and the 
        /// \"slot\" section (if it exists) must match slot.
        /// If the interface type is checked, the appropriate ResourceTypeMismatchException
        /// is thrown on error. If the slot is checked, an ArgumentException
        /// is thrown (without an InnerException) if it does not match.</param>
        public PxiSession(string resourceName, AccessModes accessModes, int openTimeout,
            bool checkResourceType) : base(resourceName, accessModes, openTimeout, checkResourceType) { }

        #region NationalInstruments-defined features

        /// <summary>
        /// Gets the actual number of lanes in the PXI Express link.
        /// </summary>
        /// <returns>The actual number of lanes in the PXI Express link.</returns>
        public short ActualLinkWidth
        {
            get
            {
                // Each read queries the native attribute again. No value is cached.
                return NativeSession.GetAttributeInt16(PxiAttribute.ActualLinkWidth);
            }
        }

        /// <summary>
        /// If true, then the PXI Express data registers are mapped to the memory addresses that allow write
        /// combining; false, write combining is not enabled.
        /// </summary>
        /// <returns>True if allowed, false otherwise.</returns>
        public bool AllowWriteCombining
        {
            get
            {
                return NativeSession.GetAttributeBoolean(PxiAttribute.AllowWriteCombining);
            }
            set
            {
                // The new setting goes straight to the driver. The driver decides whether the
                // change is accepted.
                NativeSession.SetAttributeBoolean(PxiAttribute.AllowWriteCombining, value);
            }
        }

        /// <summary>
        /// Returns the logical bus number for a PXI device.
        /// </summary>
        public short BusNumber
        {
            get
            {
                return NativeSession.GetAttributeInt16(PxiAttribute.BusNumber);
            }
        }

        /// <summary>
        /// Returns the chassis number of a particular chassis. National Instruments
        /// extends the IVi.Visa.IPxiInstrument to include this attribute.
        /// </summary>
        public short ChassisNumber
        {
            get
            {
                return NativeSession.GetAttributeInt16(PxiAttribute.ChassisNumber);
            }
        }

        /// <summary>
        /// Obtains the PXIe device number for this resource.  National Instruments extends
        /// the Ivi.Visa.IPxiSession.DeviceNumber by including this additional attribute in 
        /// this class.
        /// </summary>
        public short DeviceNumber
        {
            get
            {
                return NativeSession.GetAttributeInt16(PxiAttribute.DevNumber);
            }
        }

        /// <summary>
        /// Specifies the PXI bus number to drive DSTAR lines on. National Instruments extends the IVI PXI standard
        /// to include this attribute.
        /// </summary>
        public short DstarBusNumber
        {
            get
            {
                return NativeSession.GetAttributeInt16(PxiAttribute.DstarBus);
            }
        }

        /// <summary>
        /// Specifies the PXI DSTAR lines to drive from a particular slot. National Instruments extends the IVI
        /// PXI standard to include this attribute.
        /// </summary>  
        public short DstarLineSet
        {
            get
            {
                return NativeSession.GetAttributeInt16(PxiAttribute.DstarLines);
            }
        }

        /// <summary>
        /// Obtains the PXI device function.
        /// </summary>
        public short FunctionNumber
        {
            get
            {
                return NativeSession.GetAttributeInt16(PxiAttribute.FunctionNumber);
            }
        }

        /// <summary>
        /// Returns whether a PXI Express linking structure exists for this function, device, or
        /// slot depending upon the specific PXI resource.
        /// </summary>
        public bool IsExpress
        {
            get
            {
                return NativeSession.GetAttributeBoolean(PxiAttribute.IsExpress);
            }
        }

        #endregion

        /// <summary>
        /// The manufacturerID as reported in the PCI/PCIe Configuration Header register for this instrument.
        /// </summary>
        public short ManufacturerId
        {
            get
            {
                return NativeSession.GetAttributeInt16(PxiAttribute.ManufacturerId);
            }
        }

        /// <summary>
        /// The name of the  Manufacturer.
        /// </summary>
        public string ManufacturerName
        {
            get
            {
                return NativeSession.GetAttributeString(PxiAttribute.ManufacturerName);
            }
        }

        /// <summary>
        /// Returns the maximum number of lanes in the PXI Express link.  National Instruments extends
        /// the IVi.Visa.IPxiInstrument to include this attribute.
        /// </summary> 
        public short MaxLinkWidth
        {
            get
            {
                return NativeSession.GetAttributeInt16(PxiAttribute.MaxLinkWidth);
            }
        }

        /// <summary>
        /// Returns the physical memory base address of BAR 0.
        /// </summary>
        public long MemBaseBar0
        {
            get
            {
                // Base addresses are read as 64-bit values.
                return NativeSession.GetAttributeInt64(PxiAttribute.MemBaseBar0);
            }
        }

        /// <summary>
        /// Returns the physical memory base address of BAR 1.
        /// </summary>
        public long MemBaseBar1
        {
            get
            {
                return NativeSession.GetAttributeInt64(PxiAttribute.MemBaseBar1);
            }
        }

        /// <summary>
        /// Returns the physical memory base address of BAR 2.
        /// </summary>
        public long MemBaseBar2
        {
            get
            {
                return NativeSession.GetAttributeInt64(PxiAttribute.MemBaseBar2);
            }
        }

        /// <summary>
        /// Returns the physical memory base address of BAR 3.
        /// </summary>
        public long MemBaseBar3
        {
            get
            {
                return NativeSession.GetAttributeInt64(PxiAttribute.MemBaseBar3);
            }
        }

        /// <summary>
        /// Returns the physical memory base address of BAR 4.
        /// </summary>
        public long MemBaseBar4
        {
            get
            {
                return NativeSession.GetAttributeInt64(PxiAttribute.MemBaseBar4);
            }
        }

        /// <summary>
        /// Returns the physical memory base address of BAR 5.
        /// </summary>
        public long MemBaseBar5
        {
            get
            {
                return NativeSession.GetAttributeInt64(PxiAttribute.MemBaseBar5);
            }
        }

        /// <summary>
        /// Returns the size of BAR 0.
        /// </summary>
        public long MemSizeBar0
        {
            get
            {
                return NativeSession.GetAttributeInt64(PxiAttribute.MemSizeBar0);
            }
        }

        /// <summary>
        /// Returns the size of BAR 1.
        /// </summary>
        public long MemSizeBar1
        {
            get
            {
                return NativeSession.GetAttributeInt64(PxiAttribute.MemSizeBar1);
            }
        }

        /// <summary>
        /// Returns the size of BAR 2.
        /// </summary>
        public long MemSizeBar2
        {
            get
            {
                return NativeSession.GetAttributeInt64(PxiAttribute.MemSizeBar2);
            }
        }

        /// <summary>
        /// Returns the size of BAR 3.
        /// </summary>
        public long MemSizeBar3
        {
            get
            {
                return NativeSession.GetAttributeInt64(PxiAttribute.MemSizeBar3);
            }
        }

        /// <summary>
        /// Returns the size of BAR 4.
        /// </summary>
        public long MemSizeBar4
        {
            get
            {
                return NativeSession.GetAttributeInt64(PxiAttribute.MemSizeBar4);
            }
        }

        /// <summary>
        /// Returns the size of BAR 5.
        /// </summary>
        public long MemSizeBar5
        {
            get
            {
                return NativeSession.GetAttributeInt64(PxiAttribute.MemSizeBar5);
            }
        }

        /// <summary>
        /// Returns the type of the address space being used in base address register (BAR) 0,
        /// as reported in the PCI/PCIe Configuration Header registers.
        /// </summary>
        public PxiMemoryType MemTypeBar0
        {
            get
            {
                // The raw Int16 attribute is cast to PxiMemoryType without validation. The same
                // applies to the other MemTypeBar properties.
                return (PxiMemoryType)NativeSession.GetAttributeInt16(PxiAttribute.MemTypeBar0);
            }
        }

        /// <summary>
        /// Returns the type of the address space being used in base address register (BAR) 1,
        /// as reported in the PCI/PCIe Configuration Header registers.
        /// </summary>
        public PxiMemoryType MemTypeBar1
        {
            get
            {
                return (PxiMemoryType)NativeSession.GetAttributeInt16(PxiAttribute.MemTypeBar1);
            }
        }

        /// <summary>
        /// Returns the type of the address space being used in base address register (BAR) 2,
        /// as reported in the PCI/PCIe Configuration Header registers.
        /// </summary>
        public PxiMemoryType MemTypeBar2
        {
            get
            {
                return (PxiMemoryType)NativeSession.GetAttributeInt16(PxiAttribute.MemTypeBar2);
            }
        }

        /// <summary>
        /// Returns the type of the address space being used in base address register (BAR) 3,
        /// as reported in the PCI/PCIe Configuration Header registers.
        /// </summary>
        public PxiMemoryType MemTypeBar3
        {
            get
            {
                return (PxiMemoryType)NativeSession.GetAttributeInt16(PxiAttribute.MemTypeBar3);
            }
        }

        /// <summary>
        /// Returns the type of the address space being used in base address register (BAR) 4,
        /// as reported in the PCI/PCIe Configuration Header registers.
        /// </summary>
        public PxiMemoryType MemTypeBar4
        {
            get
            {
                return (PxiMemoryType)NativeSession.GetAttributeInt16(PxiAttribute.MemTypeBar4);
            }
        }

        /// <summary>
        /// Returns the type of the address space being used in base address register (BAR) 5,
        /// as reported in the PCI/PCIe Configuration Header registers.
        /// </summary>
        public PxiMemoryType MemTypeBar5
        {
            get
            {
                return (PxiMemoryType)NativeSession.GetAttributeInt16(PxiAttribute.MemTypeBar5);
            }
        }

        /// <summary>
        /// The modelCode as reported in the PCI/PCIe Configuration Header register for this instrument.
        /// </summary>
        public short ModelCode
        {
            get
            {
                return NativeSession.GetAttributeInt16(PxiAttribute.ModelCode);
            }
        }

        /// <summary>
        /// The name of the Model.
        /// </summary>
        public string ModelName
        {
            get
            {
                return NativeSession.GetAttributeString(PxiAttribute.ModelName);
            }
        }

        /// <summary>
        /// Returns the physical slot number that this function occupies.
        /// </summary>
        public short Slot
        {
            get
            {
                return NativeSession.GetAttributeInt16(PxiAttribute.Slot);
            }
        }

        /// <summary>
        /// Returns the link width of the PXI Express slot in which this device is installed.
        /// National Instruments extends the IVI PXI standard to include this attribute.
        /// </summary> 
        public short SlotLinkWidth
        {
            get
            {
                return NativeSession.GetAttributeInt16(PxiAttribute.SlotLinkWidth);
            }
        }

        /// <summary>
        /// Specifies the left local bus line connected to a particular PXI slot.
        /// </summary>
        public short SlotLocalBusLeft
        {
            get
            {
                return NativeSession.GetAttributeInt16(PxiAttribute.SlotLocBusL);
            }
        }

        /// <summary>
        /// Specifies the right local bus line connected to a particular PXI slot.
        /// </summary>
        public short SlotLocalBusRight
        {
            get
            {
                return NativeSession.GetAttributeInt16(PxiAttribute.SlotLocBusR);
            }
        }

        /// <summary>
        /// Obtains the PXI_SLOTPATH information for this resource.
        /// </summary>
        public string SlotPath
        {
            get
            {
                return NativeSession.GetAttributeString(PxiAttribute.SlotPath);
            }
        }

        /// <summary>
        /// Specifies the PXI bus number to drive the star trigger to.
        /// </summary>
        public short StarTriggerBus
        {
            get
            {
                return NativeSession.GetAttributeInt16(PxiAttribute.StarTrigBus);
            }
        }

        /// <summary>
        /// Indicates which line of the star trigger bus from the PXI System Timing Controller to be driven from
        /// this slot. National Instruments extends the IVI PXI standard to include this attribute.
        /// </summary>
        public short StarTriggerLine
        {
            get
            {
                return NativeSession.GetAttributeInt16(PxiAttribute.StarTrigLines);
            }
        }

        /// <summary>
        /// Specifies the trigger bus number to drive the reference trigger to. 
        /// </summary>
        public short TriggerBus
        {
            get
            {
                return NativeSession.GetAttributeInt16(PxiAttribute.TrigBus);
            }
        }

        /// <summary>
        /// Installs the InterruptHandler after enabling PXI interrupts.
        /// </summary>
        /// <param name="InterruptHandler">Takes an InterruptEventArgs parameter.</param>
        /// <param name="value"></param>
        /// <returns>The installed interrupt handler.</returns>
        public event EventHandler<PxiInterruptEventArgs> Interrupt
        {
            // Adding a handler goes through EnableEvent with the PXI interrupt key. Removing one
            // goes through DisableEvent with the same key.
            add { EnableEvent(PxiInterruptKey, value); }
            remove { DisableEvent(PxiInterruptKey, value); }
        }

        /// <summary>
        /// Extends the Ivi.Visa.VisaSession Class' GetEventArgs method to enable PXI-related values.
        /// </summary>
        /// <param name="eventType"></param>
        /// <param name="eventContext"></param>
        /// <returns></returns>
        internal override NativeVisaEventArgs GetEventArgs(EventType eventType,
                                                    SafeVisaHandle eventContext)
        {
            switch (eventType)
            {
                case EventType.PxiInterrupt:
                    {
                        // The source device and interrupt status are read from the event context
                        // here, while the event is being dispatched. They are copied into the
                        // event arguments so handlers do not need the context.
                        VisaObjectWrapper eventContextWrapper = new VisaObjectWrapper(eventContext);
                        PxiInterruptEventArgs eventArgs = new PxiInterruptEventArgs(
                            eventContextWrapper.GetAttributeInt16(PxiInterruptAttribute.SourceDevice),
                            eventContextWrapper.GetAttributeInt32(PxiInterruptAttribute.InterruptStatus));
                        // The key returned here must match the key used in the Interrupt
                        // accessors, so the event reaches the handlers registered there.
                        return new NativeVisaEventArgs(eventArgs, eventContext, PxiInterruptKey);
                    }
                default:
                    // Event types not handled here fall through to the base session's handling.
                    return base.GetEventArgs(eventType, eventContext);
            }
        }
    }

    /// <summary>
    /// The .ResourceManager class maps to a VISA Resource Manager.
    /// </summary>
    public sealed class ResourceManager : Disposable, IResourceManager
    {
        /// <summary>
        /// Shared capacity for the StringBuilder buffers passed to the native parse and find calls.
        /// </summary>
        static readonly int DefaultBufferSize = 256;

        /// <summary>
        /// Assigned only by viOpenDefaultRM in the constructor, and disposed in
        /// DisposeManagedResources.
        /// </summary>
        SafeVisaHandle _resourceManagerHandle;

        /// <summary>
        /// Initializes a new instance of ResourceManager and tells the operating system to prepare 
        /// itself for VISA use.
        /// </summary>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        public ResourceManager()
        {
            // Opens the default native resource manager. If the status is an error, the
            // constructor throws and no usable ResourceManager exists. All later Parse and Find
            // calls depend on this handle.
            ErrorChecker.CheckStatusAndThrow(
                NativeMethods.viOpenDefaultRM(out _resourceManagerHandle));
        }

        #region Instrument-Independent Attributes

        /// <summary>
        /// Extends the Ivi.Visa.IResourceManager.ImplementationVersion property 
        /// by returning the version of this assembly.
        /// </summary>
        public Version ImplementationVersion
        {
            // Reports the version of this assembly, not the version of the native driver.
            get { return Assembly.GetExecutingAssembly().GetName().Version; }
        }

        /// <summary>
        /// Extends the Ivi.Visa.IResourceManager.ManufacturerId property
        /// by returning an ID that correlates to National Instruments.
        /// </summary>
        public short ManufacturerId
        {
            // A fixed value returned for every instance. It is not queried from the driver.
            get { return 0x1093; }
        }

        /// <summary>
        /// Extends the Ivi.Visa.IResourceManager.ManufacturerName property
        /// by returning the name of the manufacturer.
        /// </summary>
        public string ManufacturerName
        {
            get { return "National Instruments"; }
        }
        /// <summary>
        /// Extends the Ivi.Visa.IResourceManager.SpecificationVersion property
        /// by returning the version of the implemented VISA.
        /// </summary>
        public Version SpecificationVersion
        {
            // A fixed specification version. It is not read from the installed driver.
            get { return new Version(5, 5); }
        }

        #endregion
        #region Methods that don't depend on the specific Resource

        /// <summary>
        /// Extends the Ivi.Visa.IResourceManager.Open method to return
        /// an IVisaSession that possesses a subtype of the IVisaSession
        /// more closely related to the resourceName's intended resource.
        /// </summary>
        /// <param name="resourceName">The resource to open for I/O.</param>
        /// <returns>An IVisaSession object that will be a Ivi.visa.IMessageBasedSession,
        /// Ivi.visa.IRegisterBasedSession, or Ivi.visa.IVisaSession depending on the specific
        /// resource opened.</returns>
        public IVisaSession Open(string resourceName)
        {
            ResourceOpenStatus session;
            // The resource open status is discarded. This overload uses AccessModes.None and a
            // timeout of 0.
            return Open(resourceName, AccessModes.None, 0, out session);
        }

        /// <summary>
        /// Extends the Ivi.Visa.IResourceManager.Open method to return
        /// an IVisaSession that possesses a subtype of the IVisaSession
        /// more closely related to the resourceName's intended resource. Also
        /// sets attributes of the IVisaSession.
        /// </summary>
        /// <param name="resourceName">The resource to open for I/O.</param>
        /// <param name="accessModes">A set of flags that specify the modes in which to open
        /// the resource.</param>
        /// <param name="timeoutMilliseconds">The timeout value in milliseconds, for operations
        /// on this session.  Use Timeout.Infinite for infinite timeout.</param>
        /// <returns>An IVisaSession object that will be a Ivi.visa.IMessageBasedSession,
        /// Ivi.visa.IRegisterBasedSession, or Ivi.visa.IVisaSession depending on the specific
        /// resoure opened.</returns>
        public IVisaSession Open(string resourceName, AccessModes accessModes, int timeoutMilliseconds)
        {
            ResourceOpenStatus session;
            // Same as the four-argument Open, with the open status discarded.
            return Open(resourceName, accessModes, timeoutMilliseconds, out session);
        }

        /// <summary>
        /// Extends the Ivi.Visa.IResourceManager.Open method to return
        /// an IVisaSession that possesses a subtype of the IVisaSession
        /// more closely related to the resourceName's intended resource. Also
        /// sets attributes of the IVisaSession.
        /// </summary>
        /// <param name="resourceName">The resource to open for I/O.</param>
        /// <param name="accessModes">A set of flags that specify the modes in which to open
        /// the resource.</param>
        /// <param name="timeoutMilliseconds">The timeout value in milliseconds, for operations
        /// on this session.  Use Timeout.Infinite for infinite timeout.</param>
        /// <param name="openStatus">Indicates whether the resource was configured before it was
        /// opened by the ResourceManager.</param>
        /// <returns>An IVisaSession object that will be a Ivi.visa.IMessageBasedSession,
        /// Ivi.visa.IRegisterBasedSession, or Ivi.visa.IVisaSession depending on the specific
        /// resource opened.</returns>
        public IVisaSession Open(string resourceName, AccessModes accessModes,
            int timeoutMilliseconds, out ResourceOpenStatus openStatus)
        {
            // Checks for null before Parse. Parse repeats the check, but checking here reports the
            // failure against Open's own argument name.
            ErrorChecker.CheckNullAndThrow(resourceName, "resourceName");

            // Success is the default for the out value. It is replaced below by the status the
            // session reports after it opens.
            openStatus = ResourceOpenStatus.Success;


            // Parsing goes through the resource manager's native handle, so it fails with
            // ObjectDisposedException once this manager is disposed. Open has no disposed check of
            // its own and relies on this call for it.
            ParseResult resource = Parse(resourceName);

            // Maps the interface type and resource class to a concrete session type. Open depends
            // on this mapping: a resource that cannot be mapped fails here, before any native
            // session is opened.
            Type resourceType = ResourceTypeMap.GetResourceType(resource.InterfaceType,
               resource.ResourceClass);

            //The next three lines invoke the constructor for the session
            //we are about to open.
            try
            {
                // Builds the session class that matches the parsed interface type and resource
                // class, using its four-argument constructor (resource name, access modes,
                // timeout, checkResourceType). checkResourceType is passed as false because
                // ResourceTypeMap already chose the type from this same resource string, so
                // checking it again is not needed. Any session type registered in ResourceTypeMap
                // must have a public constructor with exactly this signature, or CreateInstance
                // throws a MissingMethodException, which the catch below does not handle.
                IVisaSession session = (IVisaSession)Activator.CreateInstance(resourceType,
                    resourceName, accessModes, timeoutMilliseconds, false);
                // The cast assumes every type returned by ResourceTypeMap derives from Session.
                // openStatus is assigned only after construction succeeds, so the caller sees the
                // actual status, which may differ from the Success default set above.
                openStatus = ((Session)session).ResourceOpenStatus;
                return session;
            }
            catch (TargetInvocationException targetInvocation)
            {
                //If the constructor for this resource's type throws an exception, an InnerException is
                //found in the exception message and must be rethrown.
                throw targetInvocation.InnerException;
            }
        }

        /// <summary>
        /// Extends the Ivi.Visa.IResourceManager.Parse method to return
        /// to the parameters of a parsed string and return a ParseResult.
        /// </summary>
        /// <param name="resourceName">The resource whose descriptive string is to be parsed.</param>
        /// <returns>The Ivi.Visa.IResourceManager.ParseResult of the parsed string.</returns>
        public ParseResult Parse(string resourceName)
        {

            // Parse checks for disposal first because it uses the native resource-manager handle,
            // which is invalid after disposal.
            CheckDisposedAndThrow();
            ErrorChecker.CheckNullAndThrow(resourceName, "resourceName");



            short interfaceType;
            short interfaceNumber;

            // The three output buffers are each allocated with a capacity of 256. The native
            // parser writes the raw resource, the resource class and the expanded name into them.
            StringBuilder rawResource = new StringBuilder(DefaultBufferSize);
            StringBuilder resourceClass = new StringBuilder(DefaultBufferSize);
            StringBuilder expandedResourceName = new StringBuilder(DefaultBufferSize);

            // Passing the resource-manager handle as the second argument lets the error checker
            // look up status details against that handle.
            ErrorChecker.CheckStatusAndThrow(NativeMethods.viParseRsrcEx(_resourceManagerHandle,
                resourceName, out interfaceType, out interfaceNumber, rawResource,
                    resourceClass, expandedResourceName), _resourceManagerHandle);

            // interfaceType is reported natively as a short. Here it is cast to
            // HardwareInterfaceType without range checking, so a code with no matching enum member
            // passes through unchanged.
            return new ParseResult(resourceName, (HardwareInterfaceType)interfaceType, interfaceNumber,
                rawResource.ToString(), resourceClass.ToString(), expandedResourceName.ToString());
        }

        /// <summary>
        /// Extends the Ivi.Visa.IResourceManager.Find method to return
        /// to the resource string for each device in agreement with the search pattern.
        /// </summary>
        /// <param name="pattern">The resource pattern to match</param>
        /// <returns>An enumerator containing the resource string of each device agreeing with the
        /// specified search pattern.</returns>
        public IEnumerable<string> Find(string pattern)
        {

            CheckDisposedAndThrow();
            ErrorChecker.CheckNullAndThrow(pattern, "pattern");

            // Each returned resource string is limited to this buffer capacity of 256.
            StringBuilder resource = new StringBuilder(DefaultBufferSize);
            // The returned array is sized from the count reported at find time. Resources that
            // appear or disappear afterwards are not reflected in it.
            string[] returnValue = new string[0];
            int resourceNumber;

            SafeVisaHandle findListHandle;
            // viFindRsrc returns the total match count and writes the first match into the buffer.
            // Later matches must be fetched one at a time with viFindNext on the returned list
            // handle. If the status is an error, this call throws before the using block, so no
            // list handle is entered there.
            ErrorChecker.CheckStatusAndThrow(NativeMethods.viFindRsrc(_resourceManagerHandle, pattern,
                out findListHandle, out resourceNumber, resource), _resourceManagerHandle);

            // The using block disposes the find-list handle on every path, including when a
            // viFindNext call throws partway through the loop.
            using (findListHandle)
            {
                // When there are no matches, the empty array created above is returned, not null,
                // so callers can always enumerate the result.
                if (resourceNumber > 0)
                {
                    returnValue = new string[resourceNumber];
                    // Slot 0 comes from the first viFindRsrc call. The loop starts at 1 so that
                    // match is not fetched twice. For example, a count of 3 means one viFindRsrc
                    // result and then two viFindNext calls.
                    returnValue[0] = resource.ToString();
                    for (int i = 1; i < resourceNumber; i++)
                    {
                        // The shared StringBuilder is overwritten on each call, so its text must
                        // be copied out with ToString before the next call.
                        ErrorChecker.CheckStatusAndThrow(
                            NativeMethods.viFindNext(findListHandle, resource), findListHandle);
                        returnValue[i] = resource.ToString();
                    }
                }
                return returnValue;
            }
        }

        /// <summary>
        /// Extends the dispose to dispose the ResourceManagerHandle.
        /// </summary>
        protected override void DisposeManagedResources()
        {
            // Releases the native resource-manager handle. After this, Parse, Find and
            // ResourceManagerHandle throw ObjectDisposedException through their disposed checks.
            _resourceManagerHandle.Dispose();
        }

        #endregion
        /// <summary>
        /// Gets the handle to the VISA Resource Manager associated with
        /// this session.
        /// </summary>
        internal SafeVisaHandle ResourceManagerHandle
        {
            get
            {
                // Internal callers get an ObjectDisposedException here instead of a disposed
                // native handle.
                CheckDisposedAndThrow();
                return _resourceManagerHandle;
            }
        }
    }

    /// <summary>
    /// The exception that is thrown when the required type does not match the resource string.
    /// </summary>
    [Serializable]
    public sealed class ResourceTypeMismatchException : VisaException
    {
        /// <summary>
        /// Initializes a new instance of ResourceTypeMismatchException.
        /// </summary>
        /// <param name="resourceName">Name of the resource.</param>
        /// <param name="expectedTypeName">Name of the expected type.</param>
        internal ResourceTypeMismatchException(string resourceName, string expectedTypeName)
            : base("The resource " + resourceName + " is valid but is not compatible with type "
            + expectedTypeName)
        {
        }
    }

    /// <summary>
    /// The serial session allows you to control asynchronous serial interfaces.
    /// </summary>
    public sealed class SerialSession : MessageBasedSession, ISerialSession
    {
        #region serial_specific constants
        //These constants are not part of the shipped API, so are internal.
        internal const int SerialDiscardNull = 0x3FFF00B0;
        /// <summary>
        /// Attribute identifiers that are not part of the shipped API. They are passed straight to
        /// the native attribute calls below.
        /// </summary>
        internal const int SerialConnected = 0x3FFF01BB;
        internal const int SerialBreakState = 0x3FFF01BC;
        internal const int SerialBreakLength = 0x3FFF01BD;
        internal const int SerialAllowTransmit = 0x3FFF01BE;
        internal const int SerialWireMode = 0x3FFF01BF;

        /// <summary>
        /// Event type codes that are not among the standard EventType members. GetEventArgs matches
        /// on these codes, so the constants and the switch cases must stay in step.
        /// </summary>
        internal const EventType EventTypeBreak = (EventType)0x3FFF2023;
        internal const EventType EventTypeClearToSend = (EventType)0x3FFF2029;
        internal const EventType EventTypeDataSetReady = (EventType)0x3FFF202A;
        internal const EventType EventTypeDataCarrierDetect = (EventType)0x3FFF202C;
        internal const EventType EventTypeRingIndicator = (EventType)0x3FFF202E;
        internal const EventType EventTypeAnyCharacterReceived = (EventType)0x3FFF2035;
        internal const EventType EventTypeTerminationCharacterReceived = (EventType)0x3FFF2024;
        #endregion

        /// <summary>
        /// One static key per serial event type. The same key instance must be used by the event
        /// accessors and by GetEventArgs for a handler to be reached.
        /// </summary>
        static readonly VisaEventKey BreakKey = new VisaEventKey(EventTypeBreak);
        static readonly VisaEventKey ClearToSendKey = new VisaEventKey(EventTypeClearToSend);
        static readonly VisaEventKey DataSetReadyKey = new VisaEventKey(EventTypeDataSetReady);
        static readonly VisaEventKey DataCarrierDetectKey = new VisaEventKey(EventTypeDataCarrierDetect);
        static readonly VisaEventKey RingIndicatorKey = new VisaEventKey(EventTypeRingIndicator);
        static readonly VisaEventKey AnyCharacterReceivedKey = new VisaEventKey(EventTypeAnyCharacterReceived);
        static readonly VisaEventKey TerminationCharacterReceivedKey =
            new VisaEventKey(EventTypeTerminationCharacterReceived);

        #region Constructors

        /// <summary>
        /// Initializes a new instance of SerialSession.
        /// </summary>
        /// <param name="resourceName">The resource name of the session to create.
        /// Passed directly to the base constructor Ivi.Visa.VisaResourceManager.Open( ).</param>
        public SerialSession(string resourceName)
         : this(resourceName, AccessModes.None, 0, true) { }

        /// <summary>
        /// Initializes a new instance of SerialSession.
        /// </summary>
        /// <param name="resourceName">The resource name of the session to create.
        /// Passed directly to the base constructor Ivi.Visa.VisaResourceManager.Open( ).</param>
        /// <param name="accessModes">AccessModes.NoLock is assumed by default.
        /// See Ivi.Visa.IVisaResourceManager.Open.</param>
        /// <param name="openTimeout">Timeout for opening the session.
        /// See Ivi.Visa.IVisaResourceManager.Open.</param>
        public SerialSession(string resourceName, AccessModes accessModes, int openTimeout)
        : this(resourceName, accessModes, openTimeout, true) { }

        /// <summary>
        /// Initializes a new instance of SerialSession.
        /// </summary>
        /// <param name="resourceName">The resource name of the session to create.
        /// Passed directly to the base constructor Ivi.Visa.VisaResourceManager.Open( ).</param>
        /// <param name="accessModes">AccessModes.NoLock is assumed by default.
        /// See Ivi.Visa.IVisaResourceManager.Open.</param>
        /// <param name="openTimeout">Timeout for opening the session.
        /// See Ivi.Visa.IVisaResourceManager.Open.</param>
        /// <param name="checkResourceType">If true, the values of the resourceType and
        /// slot parameters are verified for consistency with the specified resource string.
        /// The first section (the interface type) must match resourceType and the 
        /// \"slot\" section (if it exists) must match slot.
        /// If the interface type is checked, the appropriate ResourceTypeMismatchException
        /// is thrown on error. If the slot is checked, an ArgumentException
        /// is thrown (without an InnerException) if it does not match.</param>
        public SerialSession(string resourceName, AccessModes accessModes, int openTimeout,
            bool checkResourceType)
        : base(resourceName, accessModes, openTimeout, checkResourceType) { }
        #endregion

        /// <summary>
        /// Gets and sets the baud rate of the serial interface.
        /// </summary>
        public int BaudRate
        {
            get { return NativeSession.GetAttributeInt32(SerialAttribute.BaudRate); }
            set { NativeSession.SetAttributeInt32(SerialAttribute.BaudRate, value); }
        }

        /// <summary>
        /// National Instruments extends the Ivi.Visa.ISerialSession to include BytesAvailable,
        /// which gets how many bytes are available in the input buffer.
        /// </summary>
        public int BytesAvailable
        {
            get { return NativeSession.GetAttributeInt32(SerialAttribute.BytesAvailable); }
        }

        /// <summary>
        /// National Instruments extends the Ivi.Visa.ISerialSession to include ClearToSendState,
        /// which gets the Clear To Send (CTS) state. 
        /// </summary> 
        public LineState ClearToSendState
        {
            get { return (LineState)NativeSession.GetAttributeInt16(SerialAttribute.CTSState); }
        }

        /// <summary>
        /// Gets and sets the number of data bits contained in each frame.
        /// </summary>
        public short DataBits
        {
            get { return NativeSession.GetAttributeInt16(SerialAttribute.DataBits); }
            set { NativeSession.SetAttributeInt16(SerialAttribute.DataBits, value); }
        }

        /// <summary>
        /// National Instruments extends the Ivi.Visa.ISerialSession to include DataCarrierDetectState,
        /// which gets the Data Carrier Detect (DCD) state.
        /// </summary> 
        public LineState DataCarrierDetectState
        {
            get { return (LineState)NativeSession.GetAttributeInt16(SerialAttribute.DCDState); }
        }

        /// <summary>
        /// National Instruments extends the Ivi.Visa.ISerialSession to include DataSetReadyState,
        /// which gets the Data Set Ready (DSR) state.
        /// </summary>
        public LineState DataSetReadyState 
        {
            get { return (LineState)NativeSession.GetAttributeInt16(SerialAttribute.DSRState); }
        }

        /// <summary>
        /// National Instruments extends the Ivi.Visa.ISerialSession to include DataTerminalReadyState,
        /// which gets the Data Terminal Ready (DTR) state.
        /// </summary> 
        public LineState DataTerminalReadyState 
        {
            get { return (LineState)NativeSession.GetAttributeInt16(SerialAttribute.DTRState); }
        }

        /// <summary>
        /// Gets and sets the flow control used by the transfer mechanism.
        /// </summary> 
        public SerialFlowControlModes FlowControl
        {
            // The value is cast from Int16 without
            // validation.
            get { return (SerialFlowControlModes)NativeSession.GetAttributeInt16(SerialAttribute.FlowControl); }
            set { NativeSession.SetAttributeInt16(SerialAttribute.FlowControl, (short)value); }
        }

        /// <summary>
        /// Gets and sets the parity used with every frame transmitted and received.
        /// </summary> 
        public SerialParity Parity
        {
            // The value is cast from Int16 without validation.
            get { return (SerialParity)NativeSession.GetAttributeInt16(SerialAttribute.Parity); }
            set { NativeSession.SetAttributeInt16(SerialAttribute.Parity, (short)value); }
        }

        /// <summary>
        /// National Instruments extends the Ivi.Visa.ISerialSession to include ReadTermination,
        /// which gets the read termination mode for message-based sessions.
        /// </summary> 
        public SerialTerminationMethod ReadTermination
        {
            get { return (SerialTerminationMethod)NativeSession.GetAttributeInt16(SerialAttribute.TerminationMethodRead); }
        }

        /// <summary>
        /// Gets and sets the character that is used to replace an erroneous character 
        /// from the input or output buffer.
        /// </summary>
        public byte ReplacementCharacter
        {
            get { return NativeSession.GetAttributeByte(SerialAttribute.ErrorCharacter); }
            set { NativeSession.SetAttributeByte(SerialAttribute.ErrorCharacter, value); }
        }

        /// <summary>
        /// National Instruments extends the Ivi.Visa.ISerialSession to include RequestToSendState,
        /// which gets the Request To Send (RTS) state.
        /// </summary> 
        public LineState RequestToSendState {
            get
            { return (LineState)NativeSession.GetAttributeInt16(SerialAttribute.RTSState); }
        }

        /// <summary>
        /// National Instruments extends the Ivi.Visa.ISerialSession to include RingIndicatorState,
        /// which gets the Ring Indicator (RI) state.
        /// </summary> 
        public LineState RingIndicatorState 
        {
            get { return (LineState)NativeSession.GetAttributeInt16(SerialAttribute.RIState); }
        }

        /// <summary>
        /// Gets and sets the number of stop bits used to indicate the end of a frame.
        /// </summary>
        public SerialStopBitsMode StopBits
        {
            get
            {
                // The driver's native stop-bits code is converted to the standard enum through
                // SerialStopBitsModeMap, not cast directly. The setter applies the inverse
                // mapping, so the two directions must stay in step.
                short standard = NativeSession.GetAttributeInt16(SerialAttribute.StopBits);
                return SerialStopBitsModeMap.ToStandard(standard);
            }
            set 
            {
                NativeSession.SetAttributeInt16(SerialAttribute.StopBits, 
                    SerialStopBitsModeMap.ToNative(value));
            }
        }

        /// <summary>
        /// National Instruments extends the Ivi.Visa.ISerialSession to include
        /// WriteTermination, which gets the write termination mode for message-based sessions.
        /// </summary>
        public SerialTerminationMethod WriteTermination
        {
            get { return (SerialTerminationMethod)NativeSession.GetAttributeInt16(SerialAttribute.TerminationMethodWrite); }
        }

        /// <summary>
        /// Gets and sets the character to transmit to signal XOFF (a request to stop
        /// transmission) to the other end of the line during XON/XOFF flow control.
        /// </summary> 
        public byte XOffCharacter
        {
            get { return NativeSession.GetAttributeByte(SerialAttribute.XOffChar); }
            set { NativeSession.SetAttributeByte(SerialAttribute.XOffChar, value); }
        }

        /// <summary>
        /// Gets and sets the character to transmit to signal XON (a request to start
        /// transmission) to the other end of the line during XON/XOFF flow control.
        /// </summary> 
        public byte XOnCharacter
        {
            get { return NativeSession.GetAttributeByte(SerialAttribute.XOnChar); }
            set { NativeSession.SetAttributeByte(SerialAttribute.XOnChar, value); }
        }

        #region Serial Methods

        /// <summary>
        /// National Instruments extends the Ivi.Visa.ISerialSession to
        /// include the Flush method that discards all characters from a buffer.
        /// </summary>
        /// <param name="buffers">Specifies which buffer or buffers to clear.</param>
        /// <param name="discard">Specifies whether to discard all data in the buffer
        /// or to allow it to be transmitted before clearing the buffer.</param> 
        public void Flush(IOBuffers buffers, bool discard)
        {
            // Public entry point that forwards to the base message-based implementation.
            base.Flush(buffers, discard);
        }

        /// <summary>
        /// National Instruments extends the Ivi.Visa.ISerialSession to
        /// include the SetBufferSize method that configures the number
        /// of bytes the transport allocates for the associated I/O buffers.
        /// </summary> 
        /// <param name="buffers">Specifies which buffer or buffers to resize.</param>
        /// <param name="size">Specifies the new size (in bytes) for the buffer identified by
        /// <paramref name="buffers"/>.</param>
        /// <returns>True on success, false on failure.</returns>
        /// <remarks>Supported on GPIB, VXI, and serial.</remarks>
        public bool SetBufferSize(IOBuffers buffers, int size)
        {
            // Forwards to the base implementation. The result reports success or failure.
            return base.SetBufferSize(buffers, size);
        }

        #endregion

        #region Additional Serial Features


        /// <summary>
        /// National Instruments extends the Ivi.Visa.ISerialSession to include AllowTransmit,
        /// which gets and sets the XOn/XOff flow-control transmission state.
        /// </summary>
        public bool AllowTransmit
        {
            get { return NativeSession.GetAttributeBoolean(SerialAllowTransmit); }
            set { NativeSession.SetAttributeBoolean(SerialAllowTransmit, value); }
        }

        /// <summary>
        /// National Instruments extends the Ivi.Visa.ISerialSession to include BreakLength,
        /// which gets and sets the length of the Break signal (in milliseconds).
        /// </summary> 
        public short BreakLength
        {
            get { return NativeSession.GetAttributeInt16(SerialBreakLength); }
            set { NativeSession.SetAttributeInt16(SerialBreakLength, value); }
        }

        /// <summary>
        /// National Instruments extends the Ivi.Visa.ISerialSession to include BreakState,
        /// which gets the Break line state.
        /// </summary>
        public LineState BreakState 
        {
            get { return (LineState)NativeSession.GetAttributeInt16(SerialBreakState); }
        }

        /// <summary>
        /// National Instruments extends the Ivi.Visa.ISerialSession to include Connected,
        /// which indicates if the port is connected.
        /// </summary> 
        public bool Connected
        {
            get { return NativeSession.GetAttributeBoolean(SerialConnected); }
        }

        /// <summary>
        /// National Instruments extends the Ivi.Visa.ISerialSession to include DiscardNull,
        /// which gets and sets whether to discard null characters on receipt.
        /// </summary>
        public bool DiscardNull
        {
            get { return NativeSession.GetAttributeBoolean(SerialDiscardNull); }
            set { NativeSession.SetAttributeBoolean(SerialDiscardNull, value); }
        }

        /// <summary>
        /// National Instruments extends the Ivi.Visa.ISerialSession to include WireMode,
        /// which gets and sets the electrical wire mode.
        /// </summary>
        public WireMode WireMode
        {
            get { return (WireMode)NativeSession.GetAttributeInt16(SerialWireMode); }
            // WireMode is written as its underlying value narrowed to a short.
            set { NativeSession.SetAttributeInt16(SerialWireMode, (short)value); }
        }

        #endregion

        #region Serial Events

        /// <summary>
        /// National Instruments extends the Ivi.Visa.ISerialSession to include Break,
        /// which installs an event handler that is called when the Break state changes
        /// from Asserted to Deasserted.
        /// </summary>
        /// <param name="value"></param>
        /// <returns>The fully installed event handler.</returns>
        public event EventHandler<VisaEventArgs> Break
        {
            // Adding a handler enables the native Break event through EnableEvent. Removing one
            // calls DisableEvent with the same key.
            add { EnableEvent(BreakKey, value); }
            remove { DisableEvent(BreakKey, value); }
        }

        /// <summary>
        /// National Instruments extends the Ivi.Visa.ISerialSession to include ClearToSend,
        /// which installs an event handler that is called when the Clear To Send (CTS) line state changes.
        /// </summary>
        /// <param name="value"></param>
        /// <returns>The fully installed event handler.</returns>
        public event EventHandler<VisaEventArgs> ClearToSend
        {
            add { EnableEvent(ClearToSendKey, value); }
            remove { DisableEvent(ClearToSendKey, value); }
        }

        /// <summary>
        /// National Instruments extends the Ivi.Visa.ISerialSession to include DataSetReady,
        /// which installs an event handler that is called when the Data Set Ready state changes
        /// from Asserted to Deasserted.
        /// </summary>
        /// <param name="value"></param>
        /// <returns>The fully installed event handler.</returns>
        public event EventHandler<VisaEventArgs> DataSetReady
        {
            add { EnableEvent(DataSetReadyKey, value); }
            remove { DisableEvent(DataSetReadyKey, value); }
        }

        /// <summary>
        /// National Instruments extends the Ivi.Visa.ISerialSession to include DataCarrierDetect,
        /// which installs an event handler that is called when the data carrier detect line state changes.
        /// </summary>
        /// <param name="value"></param>
        /// <returns>The fully installed event handler.</returns>
        public event EventHandler<VisaEventArgs> DataCarrierDetect
        {
            add { EnableEvent(DataCarrierDetectKey, value); }
            remove { DisableEvent(DataCarrierDetectKey, value); }
        }

        /// <summary>
        /// National Instruments extends the Ivi.Visa.ISerialSession to include RingIndicator,
        /// which installs an event handler that is called when the ring indicator line state changes.
        /// </summary>
        /// <param name="value"></param>
        /// <returns>The fully installed event handler.</returns>
        public event EventHandler<VisaEventArgs> RingIndicator
        {
            add { EnableEvent(RingIndicatorKey, value); }
            remove { DisableEvent(RingIndicatorKey, value); }
        }

        /// <summary>
        /// National Instruments extends the Ivi.Visa.ISerialSession to include AnyCharacterReceived,
        /// which installs an event handler that is called when any character is
        /// received on the serial port.
        /// </summary>
        /// <param name="value"></param>
        /// <returns>The fully installed event handler.</returns>
        public event EventHandler<VisaEventArgs> AnyCharacterReceived
        {
            add { EnableEvent(AnyCharacterReceivedKey, value); }
            remove { DisableEvent(AnyCharacterReceivedKey, value); }
        }

        /// <summary>
        /// National Instruments extends the Ivi.Visa.ISerialSession to include TerminationCharacterReceived,
        /// which installs an event handler that is called when a termination character is received.
        /// </summary>
        /// <param name="value"></param>
        /// <returns>The fully installed event handler.</returns>
        public event EventHandler<VisaEventArgs> TerminationCharacterReceived
        {
            add { EnableEvent(TerminationCharacterReceivedKey, value); }
            remove { DisableEvent(TerminationCharacterReceivedKey, value); }
        }

      

        internal override NativeVisaEventArgs GetEventArgs(EventType eventType, SafeVisaHandle eventContext)
        {
            // The raw event type code is what each VisaEventArgs carries. Nothing else from the
            // event context is read.
            int value = (int)eventType;
            switch (eventType)
            {
                case EventTypeBreak:
                    {
                        // Each case pairs its event type with the key used by the matching event
                        // accessor.
                        return new NativeVisaEventArgs(new VisaEventArgs(value),
                            eventContext, BreakKey);
                    }
                case EventTypeClearToSend:
                    {
                        return new NativeVisaEventArgs(new VisaEventArgs(value),
                            eventContext, ClearToSendKey);
                    }
                case EventTypeDataSetReady:
                    {
                        return new NativeVisaEventArgs(new VisaEventArgs(value),
                            eventContext, DataSetReadyKey);
                    }
                case EventTypeDataCarrierDetect:
                    {
                        return new NativeVisaEventArgs(new VisaEventArgs(value),
                            eventContext, DataCarrierDetectKey);
                    }
                case EventTypeRingIndicator:
                    {
                        return new NativeVisaEventArgs(new VisaEventArgs(value),
                            eventContext, RingIndicatorKey);
                    }
                case EventTypeAnyCharacterReceived:
                    {
                        return new NativeVisaEventArgs(new VisaEventArgs(value),
                            eventContext, AnyCharacterReceivedKey);
                    }
                case EventTypeTerminationCharacterReceived:
                    {
                        return new NativeVisaEventArgs(new VisaEventArgs(value),
                            eventContext, TerminationCharacterReceivedKey);
                    }
                default:
                    // Event types not handled here fall through to the base message-based session.
                    return base.GetEventArgs(eventType, eventContext);
            }
        }
        #endregion

    }

    /// <summary>
    /// This class maps to a VISA TCPIP session.
    /// </summary>
    public sealed class TcpipSession : MessageBasedSession, ITcpipSession
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of TcpipSession.
        /// </summary>
        /// <param name="resourceName">The resource name of the session to create.
        /// Passed directly to the base constructor Ivi.Visa.VisaResourceManager.Open( ).</param>
        public TcpipSession(string resourceName)
        : this(resourceName, AccessModes.None, 0, true) { }

        /// <summary>
        /// Initializes a new instance of TcpipSession.
        /// </summary>
        /// <param name="resourceName">The resource name of the session to create.
        /// Passed directly to the base constructor Ivi.Visa.VisaResourceManager.Open( ).</param>
        /// <param name="accessModes">AccessModes.NoLock is assumed by default.
        /// See Ivi.Visa.IVisaResourceManager.Open(...).</param>
        /// <param name="openTimeout">Timeout for opening the session.
        /// See Ivi.Visa.IVisaResourceManager.Open(...).</param>
        public TcpipSession(string resourceName, AccessModes accessModes, int openTimeout)
        : this(resourceName, accessModes, openTimeout, true) { }

        /// <summary>
        /// Initializes a new instance of TcpipSession.
        /// </summary>
        /// <param name="resourceName">The resource name of the session to create.
        /// Passed directly to the base constructor Ivi.Visa.VisaResourceManager.Open( ).</param>
        /// <param name="accessModes">AccessModes.NoLock is assumed by default.
        /// See Ivi.Visa.IVisaResourceManager.Open(...).</param>
        /// <param name="openTimeout">Timeout for opening the session.
        /// See Ivi.Visa.IVisaResourceManager.Open(...).</param>
        /// <param name="checkResourceType">If true, the values of the resourceType and
        /// slot parameters are verified for consistency with the specified resource string.
        /// The first section (the interface type) must match resourceType and the 
        /// \"slot\" section (if it exists) must match slot.
        /// If the interface type is checked, the appropriate ResourceTypeMismatchException
        /// is thrown on error. If the slot is checked, an ArgumentException
        /// is thrown (without an InnerException) if it does not match.</param>
        public TcpipSession(string resourceName, AccessModes accessModes, int openTimeout,
            bool checkResourceType)
        : base(resourceName, accessModes, openTimeout, checkResourceType) { }

        #endregion
        #region TCP/IP-defined attributes
        //All attributes in this region unless otherwise specified come from
        //the Ivi.Visa.ITcpipSession interface.
        /// <summary>
        /// Gets the Fully Qualified Domain Name (e.g. \"127.0.0.1\", \"mymachine\").
        /// </summary>
        public string Address
        {
            get
            {
                return NativeSession.GetAttributeString(TcpipAttribute.Address);
            }
        }

        /// <summary>
        /// Used for HiSLIP sessions, to specify which device to connect to if there are multiple
        /// sub-devices. VXI-11 sessions will return the Sub Address of the device within the chassis.
        /// </summary>
        public string DeviceName
        {
            get
            {
                return NativeSession.GetAttributeString(TcpipAttribute.DeviceName);
            }
        }

        /// <summary>
        /// Gets or sets the maximum size of fragments used when sending large messages over a
        /// HiSLIP connection.
        /// </summary>
        public int HiSLIPMaximumMessageKBytes
        {
            get
            {
                return NativeSession.GetAttributeInt32(TcpipAttribute.HiSlipMaximumMessageKBytes);
            }
            set
            {
                // The value goes straight to the driver without validation here.
                NativeSession.SetAttributeInt32(TcpipAttribute.HiSlipMaximumMessageKBytes, value);
            }
        }

        /// <summary>
        /// Gets or sets whether to enable the HiSLIP Overlap mode.
        /// </summary>
        public bool HiSLIPOverlapEnabled
        {
            get
            {
                return NativeSession.GetAttributeBoolean(TcpipAttribute.HiSlipOverlapEnabled);
            }
            set
            {
                NativeSession.SetAttributeBoolean(TcpipAttribute.HiSlipOverlapEnabled, value);
            }
        }

        /// <summary>
        /// Gets the HiSLIP protocol version currently being used for this session.
        /// </summary>
        public Version HiSLIPProtocolVersion
        {
            get
            {
                // The driver reports the HiSLIP protocol version as one packed integer.
                // FormatVersion turns it into a Version.
                int encodedVersion = NativeSession.GetAttributeInt32(TcpipAttribute.HiSlipProtocolVersion);
                return FormatVersion(encodedVersion);
            }
        }

        /// <summary>
        /// The host name or IP address of the device.
        /// </summary>
        public string HostName
        {
            get
            {
                return NativeSession.GetAttributeString(TcpipAttribute.HostName);
            }
        }

        /// <summary>
        /// True if the specified session is HiSLIP, false if it is VXI-11.
        /// </summary>
        public bool IsHiSLIP
        {
            get
            {
                return NativeSession.GetAttributeBoolean(TcpipAttribute.IsHiSlip);
            }
        }

        /// <summary>
        /// Returns the logical port number of the device, or zero if a port number is not being 
        /// used.
        /// </summary>
        public short Port
        {
            get
            {
                return NativeSession.GetAttributeInt16(TcpipAttribute.Port);
            }
        }

        /// <summary>
        /// Sends the Remote/Local command to the device.
        /// </summary>
        /// <param name="mode">The Remote/Local action to perform.</param>
        /// <exception cref="InvalidOperationException">An attempt was made to send remote-local commands
        /// to a VXI-11 or HiSLIP session (the command only works with the raw socket 
        /// protocol), or to a device other than an IEEE 488.2 compliant device.</exception>
        public void SendRemoteLocalCommand(RemoteLocalMode mode)
        {
            // Disposal is checked before VisaHandle is used.
            CheckDisposedAndThrow();
            // The Remote/Local mode is converted to its native code through RemoteLocalModeMap
            // before the call. A failing status throws.
            CheckStatusAndThrow(NativeMethods.viGpibControlREN(VisaHandle,
               RemoteLocalModeMap.ToNative(mode)));
        }

        #endregion
        /// <summary>
        /// Extends the Ivi.Visa.ITcpipSession to include setting the buffer size.
        /// </summary>
        /// <param name="buffers">Specifies which buffer or buffers to resize.</param>
        /// <param name="size">Specifies the new size (in bytes) for the buffer identified by
        /// <paramref name="buffers"/>.</param>
        /// <returns>True on success, false on failure.</returns>
        public bool SetBufferSize(IOBuffers buffers, int size)
        {
            // Forwards to the base implementation and returns its result.
            return base.SetBufferSize(buffers, size);
        }

    }
}
