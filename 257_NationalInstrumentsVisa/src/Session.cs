using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using NationalInstruments.Restricted;
using NationalInstruments.Visa.Internal;
using System.Security.Permissions;
using System.Diagnostics.CodeAnalysis;
using Ivi.Visa;

namespace NationalInstruments.Visa
{
    /// <summary>Provides a VISA specific implementation of the <see cref="INativeVisaSession"/> interface.  Session implements a VI/VISA session through which a user is able to control an instrument.</summary>
    public class Session : Disposable, IVisaSession, INativeVisaSession, IDisposable
    {
        /// <summary>Specifies the default AccessMode</summary>
        internal const AccessModes DefaultAccessMode = AccessModes.None;

        /// <summary>Specifies the default OpenTimeout</summary>
        internal const int DefaultOpenTimeout = 0;

        /// <summary>Specifies the default SynchronizeCallbacks value</summary>
        internal const bool DefaultSynchronizeCallbacks = true;

        private const int AccessKeySize = 256;

        private const int ImmediateTimeout = 0;
        private const int InfiniteTimeout = -1;

        private const int QueueMechanism = 1;
        private const int HandlerMechanism = 2;

        private const int StatusSuccess = 0;
        private const int ErrorSessionClosed = unchecked((int)0xBFFF000E);
        private const int ErrorNoListeners = unchecked((int)0xBFFF0026);
        private const int ErrorUnexpected = unchecked((int)0xBFFF0000);

        private const NativeVisaAttribute AttributeMaxQueueLength = (NativeVisaAttribute)0x3FFF0005;
        private const NativeVisaAttribute AttributeInterfaceInstanceName = unchecked((NativeVisaAttribute)(int)0xBFFF00E9);
        private const NativeVisaAttribute AttributeInterfaceNumber = (NativeVisaAttribute)0x3FFF0176;
        private const NativeVisaAttribute AttributeInterfaceType = (NativeVisaAttribute)0x3FFF0171;
        private const NativeVisaAttribute AttributeResourceClass = unchecked((NativeVisaAttribute)(int)0xBFFF0001);
        private const NativeVisaAttribute AttributeResourceImplementationVersion = (NativeVisaAttribute)0x3FFF0003;
        private const NativeVisaAttribute AttributeResourceLockState = (NativeVisaAttribute)0x3FFF0004;
        private const NativeVisaAttribute AttributeResourceManufacturerId = (NativeVisaAttribute)0x3FFF0175;
        private const NativeVisaAttribute AttributeResourceManufacturerName = unchecked((NativeVisaAttribute)(int)0xBFFF0174);
        private const NativeVisaAttribute AttributeResourceName = unchecked((NativeVisaAttribute)(int)0xBFFF0002);
        private const NativeVisaAttribute AttributeResourceSpecificationVersion = (NativeVisaAttribute)0x3FFF0170;
        private const NativeVisaAttribute AttributeTimeoutValue = (NativeVisaAttribute)0x3FFF001A;

        private ResourceManager _resourceManager;

        private SafeVisaHandle _sessionHandle;
        private VisaObjectWrapper _sessionObjectWrapper;
        private CallbackManager _callbacks;
        private Dictionary<EventType, int> _eventReferenceCounts;
        private ResourceOpenStatus _openStatus;
        private VisaDllEventHandler _dllEventHandler;
        private Object _eventStateSyncRoot;

        [SecurityPermission(
            SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        internal Session(string resourceName, AccessModes accessModes, int openTimeout, bool checkResourceType)
        {
            //constructed session is *unopen* until initialization is completed successfully.
            _openStatus = ResourceOpenStatus.Success;

            try
            {
                // Create a ResourceManager session
                _resourceManager = new ResourceManager();
                ParseResult results;

                // Validate the object being constructed derives from the proper type
                if (checkResourceType)
                {
                    results = _resourceManager.Parse(resourceName);
                    var expectedType = ResourceTypeMap.GetResourceType(results.InterfaceType, results.ResourceClass);

                    // Type validation runs before viOpen, so a mismatch throws before any session
                    // handle exists. The base Session type itself never matches; only a more
                    // specific subclass whose type derives from the mapped type passes.
                    if (expectedType.Equals(typeof(Session)) || !expectedType.IsAssignableFrom(this.GetType()))
                        throw new ResourceTypeMismatchException(resourceName, this.GetType().FullName);
                }


                // Open Session
                int result = NativeMethods.viOpen(_resourceManager.ResourceManagerHandle, resourceName, AccessModesMap.ToNative(accessModes), openTimeout, out _sessionHandle);
                // Throws on error statuses only. Warning or success codes fall through, and the
                // open status captured next keeps them.
                CheckStatusAndThrow(result);

                //capture the open status
                _openStatus = ResourceOpenStatusMap.ToStandard(result);

                // The attribute wrapper, lock object, reference counts and callback manager are
                // created only after a successful open, so the event members assume a live handle.
                _sessionObjectWrapper = new VisaObjectWrapper(_sessionHandle);

                _eventStateSyncRoot = new Object();
                _eventReferenceCounts = new Dictionary<EventType, int>();
                _callbacks = new CallbackManager();
                _callbacks.SynchronizeCallbacks = true;
                // The delegate is kept in a field so the same instance is passed to install and
                // uninstall, and so it stays reachable while native code may still call it.
                _dllEventHandler = OnDllEventCallback;

            }
            catch (Exception)
            {
                // The caller should never see the half-constructed session object,
                // so free unmanaged resources. Session.Dispose must be able
                // to handle being called after an failed constructor call.
                DisposeManagedResources();
                // DisposeManagedResources has already released the handle, callbacks and resource
                // manager. Each field may still be null at this point, so it must tolerate nulls.
                throw;
            }
        }

        internal SafeVisaHandle VisaHandle
        {
            get
            {
                return _sessionHandle;
            }
        }

        internal ResourceOpenStatus ResourceOpenStatus
        {
            get
            {
                return _openStatus;
            }
        }

        #region IVisaSession Properties

        /// <summary>Gets or sets the maximum number of events that can be queued for a given session. </summary>
        public int EventQueueCapacity
        {
            get
            {
                return NativeSession.GetAttributeInt32(AttributeMaxQueueLength);
            }
            set
            {
                NativeSession.SetAttributeInt32(AttributeMaxQueueLength, value);
            }
        }

        /// <summary>Gets the name of the hardware interface.</summary>
        public string HardwareInterfaceName
        {
            get
            {
                return NativeSession.GetAttributeString(AttributeInterfaceInstanceName);
            }
        }

        /// <summary>Gets the physical number which indicates the logical board number of the hardware interface.  </summary>      
        public Int16 HardwareInterfaceNumber
        {
            get 
            {
                return NativeSession.GetAttributeInt16(AttributeInterfaceNumber);
            }
            
        }

        /// <summary>Gets the type of the hardware interface used in this session. </summary>
        public HardwareInterfaceType HardwareInterfaceType
        {
            get
            {
                return (HardwareInterfaceType)NativeSession.GetAttributeInt16(AttributeInterfaceType);
            }
        }

        /// <summary>Gets the class for the given resource.</summary>
        public string ResourceClass
        {
            get
            {
                return NativeSession.GetAttributeString(AttributeResourceClass);
            }
        }

        /// <summary>Gets the implementation version of the resource.  </summary>      
        public Version ResourceImplementationVersion
        {
            get
            {
                return FormatVersion(NativeSession.GetAttributeInt32(AttributeResourceImplementationVersion));
            }

        }

        /// <summary>Gets the current locking state of the resource.  </summary>      
        public ResourceLockState ResourceLockState
        {
            get
            {
                return ResourceLockTypeMap.ToStandard(NativeSession.GetAttributeInt32(AttributeResourceLockState));
            }

        }

        /// <summary>Gets the resource manufacturer's ID; this is not the same as the VXI manufacturer ID.  </summary>      
        public Int16 ResourceManufacturerId
        {
            get
            {
                return NativeSession.GetAttributeInt16(AttributeResourceManufacturerId);
            }

        }

        /// <summary>Gets the resource manufacturer name.</summary>      
        public string ResourceManufacturerName
        {
            get
            {
                return NativeSession.GetAttributeString(AttributeResourceManufacturerName);
            }

        }

        /// <summary>Gets the unique identifier, or name, for the resource referred to by a session. </summary>      
        public string ResourceName
        {
            get
            {
                return NativeSession.GetAttributeString(AttributeResourceName);
            }
        }

        /// <summary>Gets the VISA version that corresponds to the version of the VPP specification to which the implementation is compliant.</summary>
        public Version ResourceSpecificationVersion
        {
            get
            {
                return FormatVersion(NativeSession.GetAttributeInt32(AttributeResourceSpecificationVersion));
            }
        }

        /// <summary>Gets or sets whether callback handlers are synchronized such that only one will execute at a given moment. </summary>
        public bool SynchronizeCallbacks
        {
            get { return _callbacks.SynchronizeCallbacks; }
            set { _callbacks.SynchronizeCallbacks = value; }
        }

        /// <summary>Gets or sets the timeout value in milliseconds for this VISA session.</summary>
        public int TimeoutMilliseconds
        {
            get
            {
                return NativeSession.GetAttributeInt32(AttributeTimeoutValue);
            }
            set
            {
                NativeSession.SetAttributeInt32(AttributeTimeoutValue, value);
            }
        }

        /// <summary>Used to obtain a lock on the specified resource.</summary>
        public string LockResource(int timeoutMilliseconds, string sharedKey)
        {
            CheckDisposedAndThrow();
            StringBuilder builder = new StringBuilder(AccessKeySize);
            // The native call writes the access key into the builder, so its capacity must stay at
            // least AccessKeySize. A null sharedKey is passed through unchanged.
            CheckStatusAndThrow(NativeMethods.viLock(_sessionHandle, ResourceLockTypeMap.ToNative(ResourceLockState.SharedLock), timeoutMilliseconds, sharedKey, builder));
            return builder.ToString();
        }

        /// <summary>Used to obtain a lock on the specified resource.</summary>
        public string LockResource(TimeSpan timeout, string sharedKey)
        {
            return LockResource(TimeSpanToVisaMillisec(timeout), sharedKey);
        }

        /// <summary>Used to obtain a lock on the specified resource.</summary>
        public void LockResource(int timeoutMilliseconds)
        {
            CheckDisposedAndThrow();
            // An exclusive lock takes no requested key and returns none, so both key arguments are
            // null.
            CheckStatusAndThrow(NativeMethods.viLock(_sessionHandle, ResourceLockTypeMap.ToNative(ResourceLockState.ExclusiveLock), timeoutMilliseconds, null, null));
        }

        /// <summary>Used to obtain a lock on the specified resource.</summary>
        public void LockResource(TimeSpan timeout)
        {
            LockResource(TimeSpanToVisaMillisec(timeout));
        }

        /// <summary>Used to obtain a lock on the specified resource.</summary>
        public void LockResource()
        {
            // Waits with no time limit until the lock is granted.
            LockResource(InfiniteTimeout);
        }

        /// <summary>Disables notification of event.</summary>      
        public void DisableEvent(EventType eventType)
        {
            // Event types are unsigned 32-bit values, and they are reinterpreted bit-for-bit as
            // int to cross the native interface.
            NativeSession.DisableEvent(unchecked((int)(uint)eventType));
        }
        
        /// <summary>Discards events of eventType that are currently queued for the session.</summary>      
        public void DiscardEvents(EventType eventType)
        {
            // Only the queue mechanism is discarded. Handler-based delivery is not affected.
            NativeSession.DiscardEvents(unchecked((int)(uint)eventType));
        }

        /// <summary>Enables notification of event. </summary> 
        public void EnableEvent(EventType eventType)
        {
            // This public overload enables the queue mechanism only. Handler delivery is enabled
            // separately through the keyed EnableEvent overload.
            NativeSession.EnableEvent(unchecked((int)(uint)eventType));
        }

        /// <summary>Unlocks the object (session or hardware interface) associated with this session.</summary>
        public void UnlockResource()
        {
            CheckDisposedAndThrow();
            CheckStatusAndThrow(NativeMethods.viUnlock(_sessionHandle));
        }

        /// <summary>Suspends execution until an event of the specified type is recognized for this session or until timeout elapses. (This function ignores events which the application has asked the system to queue.)</summary>      
        public VisaEventArgs WaitOnEvent(EventType eventType, TimeSpan timeout, out EventQueueStatus status)
        {
            // The native args are disposed on return, which closes the event context. Only the
            // managed VisaEventArgs survives past this call.
            using (INativeVisaEventArgs eventArgs = NativeSession.WaitOnEvent(unchecked((int)(uint)eventType), timeout, out status))
            {
                return eventArgs.EventArgs;
            }
        }

        /// <summary>Suspends execution until an event of the specified type is recognized for this session or until timeout elapses. (This function ignores events which the application has asked the system to queue.)</summary>
        public VisaEventArgs WaitOnEvent(EventType eventType, int timeoutMilliseconds, out EventQueueStatus status)
        {
            using (INativeVisaEventArgs eventArgs = NativeSession.WaitOnEvent(unchecked((int)(uint)eventType), timeoutMilliseconds, out status))
            {
                return eventArgs.EventArgs;
            }
        }

        /// <summary>Suspends execution until an event of the specified type is recognized for this session or until timeout elapses. (This function ignores events which the application has asked the system to queue.)</summary>
        public VisaEventArgs WaitOnEvent(EventType eventType, TimeSpan timeout)
        {
            using (INativeVisaEventArgs eventArgs = NativeSession.WaitOnEvent(unchecked((int)(uint)eventType), timeout))
            {
                return eventArgs.EventArgs;
            }
        }
        
        /// <summary>Suspends execution until an event of the specified type is recognized for this session or until timeout elapses. (This function ignores events which the application has asked the system to queue.)</summary>
        public VisaEventArgs WaitOnEvent(EventType eventType, int timeoutMilliseconds)
        {
            using (INativeVisaEventArgs eventArgs = NativeSession.WaitOnEvent(unchecked((int)(uint)eventType), timeoutMilliseconds))
            {
                return eventArgs.EventArgs;
            }
        }

        /// <summary>Suspends execution until an event of the specified type is recognized for this session or until the default is timeout value defined by the VISA attribute VI_ATTR_TMO_VALUE elapses. (This function ignores events which the application has asked the system to queue.)</summary>
        public VisaEventArgs WaitOnEvent(EventType eventType, out EventQueueStatus status)
        {
            using (INativeVisaEventArgs eventArgs = NativeSession.WaitOnEvent(unchecked((int)(uint)eventType), out status))
            {
                return eventArgs.EventArgs;
            }
        }

        /// <summary>Suspends execution until an event of the specified type is recognized for this session or until the default is timeout value defined by the VISA attribute VI_ATTR_TMO_VALUE elapses. (This function ignores events which the application has asked the system to queue.)</summary>

        public VisaEventArgs WaitOnEvent(EventType eventType)
        {
            using (INativeVisaEventArgs eventArgs = NativeSession.WaitOnEvent(unchecked((int)(uint)eventType)))
            {
                return eventArgs.EventArgs;
            }
        }

        #endregion

        #region IDisposable Members

        /// <summary>Releases managed resources.</summary>
        protected override void DisposeManagedResources()
        {
            DisposableHelpers.DisposeIfNotNull(_callbacks);
            DisposableHelpers.DisposeIfNotNull(_sessionHandle);
            DisposableHelpers.DisposeIfNotNull(_resourceManager);
        }

        #endregion

        #region Explicit Interface Members

        internal INativeVisaSession NativeSession
        {
            get { return this; }
        }

        int INativeVisaSession.Handle
        {
            // Truncates the pointer to 32 bits, because the native session identifier is a 32-bit
            // value.
            get { return unchecked((int)_sessionHandle.DangerousGetHandle().ToInt64()); }
        }

        void INativeVisaSession.DisableEvent(int eventType)
        {
            CheckDisposedAndThrow();
            // This overload always uses the queue mechanism, so handler registrations made through
            // the keyed EnableEvent are untouched.
            CheckStatusAndThrow(NativeMethods.viDisableEvent(_sessionHandle, (EventType)unchecked((uint)eventType), QueueMechanism));
        }

        void INativeVisaSession.DiscardEvents(int eventType)
        {
            CheckDisposedAndThrow();
            CheckStatusAndThrow(NativeMethods.viDiscardEvents(_sessionHandle, eventType, QueueMechanism));
        }

        void INativeVisaSession.EnableEvent(int eventType)
        {
            CheckDisposedAndThrow();
            CheckStatusAndThrow(NativeMethods.viEnableEvent(_sessionHandle, (EventType)unchecked((uint)eventType), QueueMechanism));
        }

        bool INativeVisaSession.GetAttributeBoolean(Int32 attribute)
        {
            // The Int32 overloads reinterpret the bits as the attribute enum. Attribute ids with
            // the high bit set, which show up as negative int constants, survive unchanged.
            return NativeSession.GetAttributeBoolean(unchecked((NativeVisaAttribute)(uint)attribute));
        }

        bool INativeVisaSession.GetAttributeBoolean(NativeVisaAttribute attribute)
        {
            CheckDisposedAndThrow();
            return _sessionObjectWrapper.GetAttributeBoolean(attribute);
        }

        byte INativeVisaSession.GetAttributeByte(Int32 attribute)
        {
            return NativeSession.GetAttributeByte(unchecked((NativeVisaAttribute)(uint)attribute));
        }

        byte INativeVisaSession.GetAttributeByte(NativeVisaAttribute attribute)
        {
            CheckDisposedAndThrow();
            return _sessionObjectWrapper.GetAttributeByte(attribute);
        }

        Int16 INativeVisaSession.GetAttributeInt16(Int32 attribute)
        {
            return NativeSession.GetAttributeInt16(unchecked((NativeVisaAttribute)(uint)attribute));
        }

        Int16 INativeVisaSession.GetAttributeInt16(NativeVisaAttribute attribute)
        {
            CheckDisposedAndThrow();
            return _sessionObjectWrapper.GetAttributeInt16(attribute);
        }

        Int32 INativeVisaSession.GetAttributeInt32(Int32 attribute)
        {
            return NativeSession.GetAttributeInt32(unchecked((NativeVisaAttribute)(uint)attribute));
        }

        Int32 INativeVisaSession.GetAttributeInt32(NativeVisaAttribute attribute)
        {
            CheckDisposedAndThrow();
            return _sessionObjectWrapper.GetAttributeInt32(attribute);
        }

        Int64 INativeVisaSession.GetAttributeInt64(Int32 attribute)
        {
            return NativeSession.GetAttributeInt64(unchecked((NativeVisaAttribute)(uint)attribute));
        }

        Int64 INativeVisaSession.GetAttributeInt64(NativeVisaAttribute attribute)
        {
            CheckDisposedAndThrow();
            return _sessionObjectWrapper.GetAttributeInt64(attribute);
        }

        string INativeVisaSession.GetAttributeString(Int32 attribute)
        {
            return NativeSession.GetAttributeString(unchecked((NativeVisaAttribute)(uint)attribute));
        }

        string INativeVisaSession.GetAttributeString(NativeVisaAttribute attribute)
        {
            CheckDisposedAndThrow();
            return _sessionObjectWrapper.GetAttributeString(attribute);
        }

        void INativeVisaSession.SetAttributeBoolean(Int32 attribute, Boolean value)
        {
            NativeSession.SetAttributeBoolean(unchecked((NativeVisaAttribute)(uint)attribute), value);
        }

        void INativeVisaSession.SetAttributeBoolean(NativeVisaAttribute attribute, bool value)
        {
            CheckDisposedAndThrow();
            _sessionObjectWrapper.SetAttributeBoolean(attribute, value);
        }

        void INativeVisaSession.SetAttributeByte(Int32 attribute, Byte value)
        {
            NativeSession.SetAttributeByte(unchecked((NativeVisaAttribute)(uint)attribute), value);
        }

        void INativeVisaSession.SetAttributeByte(NativeVisaAttribute attribute, Byte value)
        {
            CheckDisposedAndThrow();
            _sessionObjectWrapper.SetAttributeByte(attribute, value);
        }

        void INativeVisaSession.SetAttributeInt16(Int32 attribute, Int16 value)
        {
            NativeSession.SetAttributeInt16(unchecked((NativeVisaAttribute)(uint)attribute), value);
        }

        void INativeVisaSession.SetAttributeInt16(NativeVisaAttribute attribute, Int16 value)
        {
            CheckDisposedAndThrow();
            _sessionObjectWrapper.SetAttributeInt16(attribute, value);
        }

        void INativeVisaSession.SetAttributeInt32(Int32 attribute, Int32 value)
        {
            NativeSession.SetAttributeInt32(unchecked((NativeVisaAttribute)(uint)attribute), value);
        }

        void INativeVisaSession.SetAttributeInt32(NativeVisaAttribute attribute, Int32 value)
        {
            CheckDisposedAndThrow();
            _sessionObjectWrapper.SetAttributeInt32(attribute, value);
        }

        void INativeVisaSession.SetAttributeInt64(Int32 attribute, Int64 value)
        {
            NativeSession.SetAttributeInt64(unchecked((NativeVisaAttribute)(uint)attribute), value);
        }

        void INativeVisaSession.SetAttributeInt64(NativeVisaAttribute attribute, Int64 value)
        {
            CheckDisposedAndThrow();
            _sessionObjectWrapper.SetAttributeInt64(attribute, value);
        }

        void INativeVisaSession.SetAttributeString(Int32 attribute, string value)
        {
            NativeSession.SetAttributeString(unchecked((NativeVisaAttribute)(uint)attribute), value);
        }

        void INativeVisaSession.SetAttributeString(NativeVisaAttribute attribute, string value)
        {
            CheckDisposedAndThrow();
            _sessionObjectWrapper.SetAttributeString(attribute, value);
        }

        INativeVisaEventArgs INativeVisaSession.WaitOnEvent(int eventType, TimeSpan timeout, out EventQueueStatus status)
        {
            return NativeSession.WaitOnEvent(eventType, TimeSpanToVisaMillisec(timeout), out status);
        }

        INativeVisaEventArgs INativeVisaSession.WaitOnEvent(int eventType, int timeoutMilliseconds, out EventQueueStatus status)
        {
            CheckDisposedAndThrow();
            SafeVisaHandle eventContext;
            EventType type;
            // The returned event context comes back owned by a SafeVisaHandle, and whoever
            // disposes the returned args releases it.
            int result = NativeMethods.viWaitOnEvent(_sessionHandle, eventType, timeoutMilliseconds, out type, out eventContext);
            CheckStatusAndThrow(result);
            // A status that passed CheckStatusAndThrow may still carry a non-error completion
            // code, and the mapping here reports it to the caller.
            status = EventQueueStatusMap.ToStandard(result);
            return GetEventArgs(type, eventContext);
        }

        INativeVisaEventArgs INativeVisaSession.WaitOnEvent(int eventType, TimeSpan timeout)
        {
            return NativeSession.WaitOnEvent(eventType, TimeSpanToVisaMillisec(timeout));
        }

        INativeVisaEventArgs INativeVisaSession.WaitOnEvent(int eventType, int timeoutMilliseconds)
        {
            EventQueueStatus status;
            return NativeSession.WaitOnEvent(eventType, timeoutMilliseconds, out status);
        }

        INativeVisaEventArgs INativeVisaSession.WaitOnEvent(int eventType, out EventQueueStatus status)
        {
            // These overloads use the session timeout attribute as the wait timeout.
            return NativeSession.WaitOnEvent(eventType, TimeoutMilliseconds, out status);
        }

        INativeVisaEventArgs INativeVisaSession.WaitOnEvent(int eventType)
        {
            return NativeSession.WaitOnEvent(eventType, TimeoutMilliseconds);
        }

        #endregion

        #region Callback
        /// <summary>
        /// Native entry point for handler-mechanism events. It returns a status code to the native
        /// layer and never lets an exception escape into unmanaged code.
        /// </summary>
        private Int32 OnDllEventCallback(IntPtr vi, EventType eventType, IntPtr context, IntPtr userHandle)
        {
            try
            {
                // The native layer can deliver an event after the handle has been closed. In that
                // case the call reports session-closed and touches nothing else.
                if (_sessionHandle.IsClosed)
                {
                    return ErrorSessionClosed;
                }
                // Wraps the native context in a handle, and the using block below disposes the
                // args built from it. The context's lifetime is therefore bound to this callback.
                SafeVisaHandle eventContext = new SafeVisaHandle(context);

                VisaEventArgs eventArgs;
                
                using (NativeVisaEventArgs nativeArgs = GetEventArgs(eventType, eventContext))
                {
                    // The base GetEventArgs always supplies a null key. Only a derived type that
                    // maps the event to a key gets past this check, and returning no-listeners
                    // tells the native layer nobody handled the event.
                    if (nativeArgs.EventKey == null)
                    {
                        //there are no callbacks associated with this event type
                        return ErrorNoListeners;
                    }
                                    
                    eventArgs = nativeArgs.EventArgs;

                    // Only allow one event handler to be active at a time.  This
                    // is necessary because the user may have enabled the event with a
                    // a different handle that they want to control queueing for and
                    // we would need to handle the graceful unlock of all event handler.  
                    // This design is acceptable in a language like C/C++ but not 
                    // in the managed world, so we opted to require a single thread.  
                    // It is up to the user spawn another thread  
                    //and process events on their own terms.
                    lock (_eventStateSyncRoot)
                    {
                        // Raising happens under the same lock that EnableEvent and DisableEvent
                        // take. Handler lists and reference counts therefore cannot change while
                        // an event is being dispatched.
                        _callbacks.RaiseEventAsync(nativeArgs.EventKey, this, eventArgs);
                    }

                    return StatusSuccess;
                }
            }
            catch(NativeVisaException ex)
            {
                // VISA errors keep their own status code. Any other exception is reported as the
                // generic unexpected error.
                return ex.ErrorCode;
            }
            catch (Exception)
            {
                //Unexpected failure in event handler.
                return ErrorUnexpected;
            }
        }

        /// <summary>
        /// Virtual so subclasses can attach a VisaEventKey and richer arguments. An event type not
        /// defined in the EventType enum is passed on as its raw int value.
        /// </summary>
        internal virtual NativeVisaEventArgs GetEventArgs(EventType eventType, SafeVisaHandle eventContext)
        {
            VisaEventArgs eventArgs = Enum.IsDefined(typeof(EventType), eventType) ?
                new VisaEventArgs(eventType) :
                new VisaEventArgs(unchecked((int)(uint)eventType));

            return new NativeVisaEventArgs(eventArgs, eventContext, null);
        }

        /// <summary>
        /// Installs the native handler if needed, then registers the delegate. If registration
        /// fails, the reference count taken just before is given back, so the count stays equal to
        /// the number of registered delegates.
        /// </summary>
        internal virtual void EnableEvent(VisaEventKey key, Delegate value)
        {
            CheckDisposedAndThrow();
            lock (_eventStateSyncRoot)
            {
                InstallHandlerEnableEvent(key.EventType);
                try
                {
                    _callbacks.AddEventHandler(key, value);
                }
                catch(Exception)
                {
                    DisableEventRemoveHandler(key.EventType);

                    //continue throwing so the user knows something happened
                    throw;
                }
            }
        }

        /// <summary>
        /// The native handler is installed and enabled only for the first subscriber of an event
        /// type. Later subscribers only bump the count, so two subscribers give a count of 2 and
        /// one native install.
        /// </summary>
        private void InstallHandlerEnableEvent(EventType eventType)
        {
            // Called from EnableEvent while the event state lock is held.
            if (_eventReferenceCounts.ContainsKey(eventType) == false)
            {
                //we don't care about the session notice of the install handler
                //because we manage callback registration and deregistration
                //explicitly based on event type.
                
                CheckStatusAndThrow(NativeMethods.viInstallHandler(this.VisaHandle, eventType, _dllEventHandler));
                // The raw status is kept so the handler can be uninstalled before throwing.
                // Otherwise a failed enable would leave a native handler installed with no count
                // entry to ever remove it.
                int status = NativeMethods.viEnableEvent(this.VisaHandle, eventType, HandlerMechanism);

                if (status < 0)
                    NativeMethods.viUninstallHandler(this.VisaHandle, eventType, _dllEventHandler);
                    
                CheckStatusAndThrow(status);

                // The count entry is added only after both native calls succeed. An exception
                // above therefore leaves the dictionary unchanged.
                _eventReferenceCounts.Add(eventType, 1);
            }
            else
            {
                _eventReferenceCounts[eventType]++;
            }
        }

        /// <summary>
        /// The delegate is removed before the count is decremented. A failed native disable or
        /// uninstall is thrown after the managed state is already updated.
        /// </summary>
        internal virtual void DisableEvent(VisaEventKey key, Delegate value)
        {
            CheckDisposedAndThrow();
            lock (_eventStateSyncRoot)
            {
                _callbacks.RemoveEventHandler(key, value);
                CheckStatusAndThrow(DisableEventRemoveHandler(key.EventType));
            }
        }

        /// <summary>
        /// Returns a native status instead of throwing, so the rollback path in EnableEvent can
        /// call it without masking the original exception. An event type that is not in the
        /// dictionary is a no-op that returns success.
        /// </summary>
        private Int32 DisableEventRemoveHandler(EventType eventType)
        {
            // Called from EnableEvent or DisableEvent while the event state lock is held.
            if (_eventReferenceCounts.ContainsKey(eventType))
            {
                // When the count reaches zero the entry is removed first. A failing native disable
                // or uninstall is then reported, but the type counts as unsubscribed, so the next
                // enable reinstalls the handler.
                if ((--_eventReferenceCounts[eventType]) == 0)
                {
                    _eventReferenceCounts.Remove(eventType);
                    int status = NativeMethods.viDisableEvent(this.VisaHandle, eventType, HandlerMechanism);

                    // Uninstall is attempted only if disable did not fail. On a disable error the
                    // handler stays installed and that error status is returned.
                    if (status >= 0)
                        status = NativeMethods.viUninstallHandler(this.VisaHandle, eventType, _dllEventHandler);

                    return status;
                }
            }
            return 0;
        }

        /// <summary>
        /// The session handle is passed along with the status so the error checker has the session
        /// context when it builds its exception.
        /// </summary>
        internal void CheckStatusAndThrow(int status)
        {
            ErrorChecker.CheckStatusAndThrow(status, _sessionHandle);
        }

        #endregion

        /// <summary>
        /// Unpacks a packed version integer. Major is bits 20 and up, minor is bits 8 to 19, and
        /// build is the low 8 bits. For example, 0x00500100 gives 5.1.0.
        /// </summary>
        internal static Version FormatVersion(int intVersion)
        {
            // The mask keeps a negative input from sign-extending into major.
            var major = (intVersion >> 20) & 0xFFF;
            var minor = (intVersion >> 8) & 0xFFF;
            var build = intVersion & 0xFF;
            return new Version(major, minor, build);
        }

        /// <summary>
        /// Zero maps to the immediate timeout and TimeSpan.MaxValue maps to infinite. Any other
        /// value is rounded to whole milliseconds.
        /// </summary>
        private static int TimeSpanToVisaMillisec(TimeSpan timeSpan)
        {
            if (timeSpan == TimeSpan.Zero)
                return ImmediateTimeout;

            if (timeSpan == TimeSpan.MaxValue)
                return InfiniteTimeout;

            try
            {
                // Negative spans and spans of 2^32 ms or more fail in ToUInt32. Values from 2^31
                // ms up to 2^32 - 1 ms overflow the checked cast to int. For example, 25 days is
                // 2,160,000,000 ms and is rejected. Both overflow cases end up as the
                // VisaException below.
                return checked((int)Convert.ToUInt32(timeSpan.TotalMilliseconds));
            }
            catch (OverflowException)
            {
                throw new VisaException("The TimeSpan value is too large for the operation.");
            }
        }

        internal void Flush(IOBuffers buffers, bool discard)
        {
            CheckDisposedAndThrow();
            CheckStatusAndThrow(NativeMethods.viFlush(_sessionHandle, IOBuffersMap.ToNative(buffers, discard)));
        }

        internal bool SetBufferSize(IOBuffers buffers, int size)
        {
            CheckDisposedAndThrow();
            int result = NativeMethods.viSetBuf(_sessionHandle, IOBuffersMap.ToNative(buffers), size);
            CheckStatusAndThrow(result);

            // Non-error statuses other than zero make this return false without throwing.
            return 0 == result;
        }
    }
}
