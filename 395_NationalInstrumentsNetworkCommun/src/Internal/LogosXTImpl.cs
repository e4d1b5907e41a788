using System;
using System.Net;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using NationalInstruments.NetworkCommunication.LogosXT.DSC;
using NationalInstruments.NetworkCommunication.LogosXT.DSC.OSDependencies;

namespace NationalInstruments.NetworkCommunication.LogosXT.Internal
{
    /// @brief LogosXT library main implementatio object class.
    /// 
    /// This class implements exported routines (via ILogosXT)  for LabVIEW to C#.
    /// Routines covered are for the Network LogosXT library.
    /// 
    /// An instance of this object is constructed by calling the "Factory.LibraryInterfaceInstance"
    /// property which returns a reference to a LogosXT object  interface.  This makes sure
    /// that there is only one LogosXT object being shared by any programs running within the
    /// scope of an application domain.
    /// 
    /// All functions are exported through the ILogosXT interface.

    internal sealed class LogosXTImpl : ILogosXT, IDisposable
    {
        // Instance mutex is used to synchronize access to the shared instance and its
        // reference count.  The object is created as a singleton for multiple LabVIEW clients
        // and returned via the Instance() function.

        private static CriticalSection _instanceMutex = new CriticalSection();
        /// <summary>
        /// Set on first Instance() and cleared by Dispose(), so the next Instance() after the last
        /// shim is released builds a fresh object.
        /// </summary>
        private static LogosXTImpl _instance = null;
        /// <summary>
        /// Number of live LogosXTShim objects; read and changed only under _instanceMutex, since
        /// AddRef runs inside Instance() while the guard is held.
        /// </summary>
        private uint _refCount = 0;
        private ConnectionManager _connectionManager;

        /// @brief Constructs an instance of the underlying library and checks to make sure it initialized correctly.
        /// This routine increases the reference count of the object.
        /// @throw LogosXTErrorException
        ///   If the underlying object does not initialize correctly this exception is thrown.
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", Justification = "base constructed")]
        internal static LogosXTShim Instance()
        {
            // Creation, the ReadyForService check and the shim's AddRef all run under this one
            // guard, so a concurrent Release cannot drop the count to zero between them.
            using (new CriticalSection.Guard(_instanceMutex))
            {
                if (null == _instance)
                {
                    _instance = new LogosXTImpl();
                    // The half-built object stays in _instance when this throws, so later calls
                    // return a shim over it rather than retrying construction.
                    if (false == _instance.ReadyForService)
                    {
                        throw new LogosXTErrorException("library not initialized");
                    }
                }
                // Every call returns a new shim, and each shim adds one reference; two calls give
                // two shims and a count of 2.
                return new LogosXTShim(_instance);
            }
        }

        /// <summary>
        /// Private so that Instance() is the only way in and the reference count stays tied to
        /// shims.
        /// </summary>
        private LogosXTImpl()
        {
            _refCount = 0;
            // Trace setup comes before the ConnectionManager so that it can log while starting up.
            TraceTags.CreateInstance();
            _connectionManager = new ConnectionManager();
        }

        /// <summary>
        /// True while a ConnectionManager exists; Dispose() sets it to null, so a disposed object
        /// reports false.
        /// </summary>
        internal bool ReadyForService
        {
            get { return null != _connectionManager; }
        }

        /// @brief Increments reference count for shared object.
        /// This routine increases the reference count of the object.
        internal void AddRef()
        {
            // No guard here; it relies on being called only from the LogosXTShim constructor
            // inside Instance()'s guarded block.
            _refCount++;
        }

        /// @brief Releases this object.
        /// This routine decreases the reference count of the object and disposes it via the Dispose() function.
        internal void Release()
        {
            // This routine needs to be guarded because the Instance function could
            // be called simultaneous to this one.

            using (new CriticalSection.Guard(_instanceMutex))
            {
                // The count is unsigned, so a Release without a matching AddRef wraps from 0 to
                // uint.MaxValue instead of going negative.
                _refCount--;
                // The last release tears down the shared object; any later Instance() call will
                // build a new one.
                if (0 == _refCount)
                {
                    Dispose();
                }
            }
        }

        /// @brief Final cleanup and deallocation of the object.
        /// This is part of the disposable pattern for C#.
        public void Dispose()
        {
            // Clearing the static first means a later Instance() never hands out this torn-down
            // object.
            _instance = null;

            // The null check lets Dispose run twice without error.
            if (_connectionManager != null)
            {
                _connectionManager.Dispose();
            }
            _connectionManager = null;

            // Paired with TraceTags.CreateInstance() in the constructor and run after the
            // ConnectionManager is disposed, so its shutdown can still log.
            TraceTags.DisposeInstance();
            GC.SuppressFinalize(this);
        }

        #region implementations of public interface methods

        /// @brief Connects to a service, returning a new socket object
        ///
        /// The service information describes a service provided by a peer on one of the
        /// local network(s).  An IP address must be provided for the service.
        public ISocket Connect(ServiceInfo service, byte protocolVersion, OnReceiveCallback recvCallback, OnStatusChangeCallback statusCallback)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(service, "service");
            DSCArgumentValidation.DSCVerifyArgumentIsNotNullOrEmpty(service.Machine, "service.Machine");
            DSCArgumentValidation.DSCVerifyArgumentIsNotNullOrEmpty(service.ServiceName, "service.ServiceName");
            DSCArgumentValidation.DSCVerifyArgumentIsNotNullOrEmpty(service.ServiceType, "service.ServiceType");
            // An unresolved service keeps the IPAddress.None default of ServiceInfo, so connecting
            // without an address is rejected here.
            if (IPAddress.None == service.Address)
            {
                Exception ex = new ArgumentException("must provide an IP address to connect", "service");
                // The LabVIEW error code is attached to the exception so LabVIEW callers see a
                // numeric error.
                throw ExceptionHelpers.SetLabVIEWErrorCode(ex, -1967362033);
            }
            return _connectionManager.ConnectToRemoteService(service, protocolVersion, recvCallback, statusCallback);
        }

        /// @brief Creates a network service and publishes it on the LAN
        ///
        /// This method returns a ServiceRegistrationHandle object that can be managed by
        /// the caller.
        public IServiceRegistration RegisterService(String serviceName, String serviceType, String vendor,
                                                        String version, Byte[] extra, OnServiceConnectCallback serviceConnectCallback)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNullOrEmpty(serviceName, "serviceName");
            DSCArgumentValidation.DSCVerifyArgumentIsNotNullOrEmpty(serviceType, "serviceType");
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(serviceConnectCallback, "serviceConnectCallback");
            // The type is checked before a ServiceRecord is built, so a bad type leaves nothing to
            // dispose.
            ServiceRecord.ValidateService(serviceType);
            ServiceRecord serviceRecord = new ServiceRecord(_connectionManager.ServiceRegistry,serviceName, serviceType,  serviceConnectCallback);
            try
            {
                serviceRecord.RegisterService(vendor, version, extra);
                return serviceRecord;
            }
            catch (Exception)
            {
                // If publishing fails, the half-registered record is disposed so it does not stay
                // in the ServiceRegistry; the original exception is then rethrown.
                serviceRecord.Dispose();
                throw;
            }
        }

        /// @brief Creates a network service and publishes it on the LAN
        ///
        /// This method returns a ServiceRegistrationHandle object that can be managed by
        /// the caller.  A private service does not publish its service on the network.
        public IServiceRegistration CreatePrivateService(String serviceName, String serviceType, int port, String vendor,
                                                            String version, Byte[] extra, OnServiceConnectCallback serviceConnectCallback)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(serviceConnectCallback, "serviceConnectCallback");
            // The trailing true marks the record private; unlike RegisterService, the name and
            // type are not checked here.
            ServiceRecord serviceRecord = new ServiceRecord(_connectionManager.ServiceRegistry, serviceName, serviceType, serviceConnectCallback, true);
            try
            {
                serviceRecord.RegisterPrivateService(port, vendor, version, extra);
                return serviceRecord;
            }
            catch (Exception)
            {
                serviceRecord.Dispose();
                throw;
            }
        }


        /// @brief Performs a search for services existing on the network.
        ///
        /// This routine finds or constructs a ServiceQuery object which is used to search
        /// for services perviously registered on the network by peers.
        public IServiceQuery NewServiceQuery(String host)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNullOrEmpty(host, "host");
            // Queries for the same host may be shared, so a caller can get back an existing query
            // object.
            return _connectionManager.FindOrCreateServiceQuery(host);
        }

        /// @brief Schedules time event notifications for system clock.
        ///
        /// This routine constructs a Timer object that's used to schedule timing events.
        /// The timer is started right away when running is true.
        public ITimer ScheduleTimer(double periodS, Boolean repeats, Boolean running, Object userData, OnTimerTickCallback timerTickCallback)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(timerTickCallback, "timerTickCallback");
            // The timer takes milliseconds, so a period of 0.25 s becomes 250.
            LogosXTTimer result = new LogosXTTimer(_connectionManager, timerTickCallback, userData, periodS * 1000.0, repeats);
            if (running)
            {
                try
                {
                    // If Start throws, the new timer is disposed, so the caller never receives a
                    // half-started timer.
                    result.Start();
                }
                catch (Exception)
                {
                    result.Dispose();
                    throw;
                }
            }
            return result;
        }

        #endregion
    }

    /// @brief C# source & header layer to implement reference counting.
    /// 
    /// This class delegates all ILogosXT interface member functions to the LogosXTImpl class.
    /// It does not itself produce any functionality.  In so doing, it counts the hooked references to
    /// the LogosXTImpl object.  When all references go away, the LogosXTImpl resources can be reclaimed.

    internal class LogosXTShim : ILogosXT, IDisposable
    {
        /// <summary>
        /// Null once the shim is disposed; each delegating method checks it and throws
        /// ShutdownInProgressException.
        /// </summary>
        private LogosXTImpl _library;

        /// @brief Constructs an instance of the shim object used to pass along interface function calls.
        /// This routine increases the reference count of the object.
        internal LogosXTShim(LogosXTImpl library)
        {
            _library = library;
            _library.AddRef();
        }

        /// @brief Releases this object.
        /// This routine decreases the reference count of the object and disposes it via the Dispose() function.
        public void Dispose()
        {
            // Only the first Dispose releases the reference, so calling Dispose twice cannot
            // decrement the shared count twice.
            if (null != _library)
            {
                _library.Release();
                _library = null;
                GC.SuppressFinalize(this);
            }
        }

        #region Delegation of interface functions

        /// @brief Delegate to LogosXTImpl method of same name.
        /// @throw ShutdownInProgressException
        ///   Thrown if this shim object have been disposed.
        public ISocket Connect(ServiceInfo service, byte protocolVersion, OnReceiveCallback recvCallback, OnStatusChangeCallback statusCallback)
        {
            if (null != _library)
            {
                return _library.Connect(service, protocolVersion, recvCallback, statusCallback);
            }
            throw new ShutdownInProgressException("object disposed");
        }

        /// @brief Delegate to LogosXTImpl method of same name.
        /// @throw ShutdownInProgressException
        ///   Thrown if this shim object have been disposed.
        public IServiceRegistration RegisterService(String serviceName, String serviceType, String vendor,
                                                        String version, Byte[] extra, OnServiceConnectCallback serviceConnectCallback)
        {
            if (null != _library)
            {
                return _library.RegisterService(serviceName, serviceType, vendor, version, extra, serviceConnectCallback);
            }
            throw new ShutdownInProgressException("object disposed");
        }

        /// @brief Delegate to LogosXTImpl method of same name.
        /// @throw ShutdownInProgressException
        ///   Thrown if this shim object have been disposed.
        public IServiceRegistration CreatePrivateService(String serviceName, String serviceType, int port,
                                                            String vendor, String version, Byte[] extra,
                                                            OnServiceConnectCallback serviceConnectCallback)
        {
            if (null != _library)
            {
                return _library.CreatePrivateService(serviceName, serviceType, port, vendor, version, extra, serviceConnectCallback);
            }
            throw new ShutdownInProgressException("object disposed");
        }

        /// @brief Delegate to LogosXTImpl method of same name.
        /// @throw ShutdownInProgressException
        ///   Thrown if this shim object have been disposed.
        public IServiceQuery NewServiceQuery(String host)
        {
            if (null != _library)
            {
                return _library.NewServiceQuery(host);
            }
            throw new ShutdownInProgressException("object disposed");
        }

        /// @brief Delegate to LogosXTImpl method of same name.
        /// @throw ShutdownInProgressException
        ///   Thrown if this shim object have been disposed.
        public ITimer ScheduleTimer(double periodS, Boolean repeats, Boolean running, Object userData, OnTimerTickCallback timerTickCallback)
        {
            if (null != _library)
            {
                return _library.ScheduleTimer(periodS, repeats, running, userData, timerTickCallback);
            }
            throw new ShutdownInProgressException("object disposed");
        }

        #endregion
    }
}
