/*
 * Keeps a case-insensitive map from full service name to ServiceRecord. Both primary names and
 * aliases point at the owning record. The ConnectionManager's listener is tied to that map: the
 * first registration starts listening, and unregistering a record that leaves the map empty stops
 * it. Every internal entry point takes _mutex; the helpers at the end expect it to be held
 * already. ServiceRecord's Dispose and failed registrations call in while holding their own lock,
 * so on those paths this lock is the inner one.
 */
namespace NationalInstruments.NetworkCommunication.LogosXT.Internal
{
    #region Using Directives
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using NationalInstruments.NetworkCommunication.LogosXT.DSC.OSDependencies;
    #endregion  // Using Directives

    internal sealed class ServiceRegistry
    {
        CriticalSection _mutex;
        ConnectionManager _connectionManager;
        /// <summary>
        /// OrdinalIgnoreCase means "Foo" and "FOO" are the same name, and registering both throws a
        /// duplicate error.
        /// </summary>
        IDictionary<string, ServiceRecord> _services;
        /// <summary>
        /// True from the first registration's StartListening until the map is emptied through
        /// UnregisterServiceRecord.
        /// </summary>
        bool _listening;

        internal ServiceRegistry(ConnectionManager manager)
        {
            _mutex = new CriticalSection(ValidateMutexOrdering);
            _connectionManager = manager;
            _services = new Dictionary<string, ServiceRecord>(StringComparer.OrdinalIgnoreCase);
            _listening = false;
        }

        internal ConnectionManager ConnectionManager
        {
            get { return _connectionManager; }
        }

        internal CriticalSection Mutex
        {
            get { return _mutex; }
        }

        internal void RegisterServiceRecord(ServiceRecord record, out int port, out int silverlightPort)
        {
            // Both outputs stay 0 unless set below.
            port = 0;
            silverlightPort = 0;
            using (new CriticalSection.Guard(_mutex))
            {
                // The entry is added before the port checks. If a check below throws, the entry
                // stays until the caller unregisters it, as ServiceRecord's catch does.
                DoRegisterService(record.FullName, record, "ServiceRegistry.RegisterServiceRecord");

                if (!_listening)
                {
                    TraceTags.Log(TraceTags.ServiceRegistryInfo, "ServiceRegistry.RegisterServiceRecord", "First service record created -- creating acceptor");
                    // The first record decides the listening port. A classified ads record asks
                    // for the Logos port.
                    port = _connectionManager.StartListening(record.UseLogosPort);
                    _listening = true;
                }
                else
                {
                    port = _connectionManager.ListenPort;
                    // Example: an ordinary service registers first and listening starts on another
                    // port, so a later classified ads record throws here.
                    if (record.UseLogosPort && ServiceTypes.IPPortLogos != port)
                    {
                        throw new UnableToBindPortException("classified ads must be the first listener to register");
                    }
                }

                if (!record.UseLogosPort)
                {
                    // Only non-classified records are given a Silverlight port; the classified ads
                    // record keeps 0.
                    silverlightPort = _connectionManager.GetSilverlightPublishingPort();
                }
            }
        }

        internal void RegisterPrivateServiceRecord(ServiceRecord record, int port)
        {
            using (new CriticalSection.Guard(_mutex))
            {
                DoRegisterService(record.FullName, record,
                  "ServiceRegistry.RegisterServiceRecord");

                if (!_listening)
                {
                    TraceTags.Log(TraceTags.ServiceRegistryInfo,
                      "ServiceRegistry.RegisterServiceRecord",
                      "First service record created -- creating acceptor");
                    _connectionManager.StartPrivateListening(port);

                    _listening = true;
                }
                else
                {
                    // Any running listener refuses a private record, so it must be the first
                    // entry. Its name is already in the map when this throws.
                    throw new UnableToBindPortException("classified ads must be the first listener to register");
                }
            }
        }

        internal void UnregisterServiceRecord(ServiceRecord record)
        {
            using (new CriticalSection.Guard(_mutex))
            {
                // Removing a name that is not present does nothing, so repeated calls do no harm. A
                // record refused as a duplicate leaves the record that holds the name in place.
                ServiceRecord registered;
                if (_services.TryGetValue(record.FullName, out registered) && ReferenceEquals(registered, record))
                {
                    _services.Remove(record.FullName);
                }
                // Alias entries still pointing at the record are removed and logged as leaked.
                CleanupAliases(record);
                TraceTags.Log(TraceTags.ServiceRegistryInfo, "ServiceRegistry.UnregisterServiceRecord", "Unregistering {0}", record.FullName);

                // Aliases count as entries, so the listener stays open while any of them remain.
                if (_services.Count == 0)
                {
                    TraceTags.Log(TraceTags.ServiceRegistryInfo, "ServiceRegistry.UnregisterServiceRecord", "Last service record gone -- closing acceptor to stop listening");

                    _connectionManager.StopListening();
                    _listening = false;
                }
            }
        }

        internal void RegisterAlias(string fullServiceName, ServiceRecord sourceRecord)
        {
            using (new CriticalSection.Guard(_mutex))
            {
                // NOTE: we point to the record of the service itself,
                // not the record when we registered this alias, so that
                // all clients of the alias will go to the same receive
                // callback as the actual service name
                DoRegisterService(fullServiceName, sourceRecord,
                  "ServiceRegistry.RegisterAlias");
            }
        }

        internal void UnregisterAlias(string fullServiceName)
        {
            using (new CriticalSection.Guard(_mutex))
            {
                TraceTags.Log(TraceTags.ServiceRegistryInfo,
                              "ServiceRegistry.UnregisterAlias", "Unregistering {0}",
                              fullServiceName);
                // The key is removed whichever record it points to. A missing key does nothing.
                // Listening is not stopped here, even if the map becomes empty.
                _services.Remove(fullServiceName);
            }
        }

        internal ServiceRecord FindServiceRecordByName(string fullServiceName)
        {
            ServiceRecord record = null;
            using (new CriticalSection.Guard(_mutex))
            {
                // Returns null when the name is not registered.
                _services.TryGetValue(fullServiceName, out record);
            }
            return record;
        }

        #region Helpers (no locking done within helper functions)

        void DoRegisterService(string fullServiceName, ServiceRecord sourceRecord, string callingFunction)
        {
            // A duplicate name throws instead of replacing the existing entry.
            if (!_services.ContainsKey(fullServiceName))
            {
                TraceTags.Log(TraceTags.ServiceRegistryInfo, callingFunction, "Registering {0}", fullServiceName);
                _services.Add(fullServiceName, sourceRecord);
            }
            else
            {
                throw new DuplicateServiceRegistrationException(fullServiceName);
            }
        }

        void CleanupAliases(ServiceRecord record)
        {
            // Matches are copied into a list first, because removing from a Dictionary while
            // enumerating it throws.
            var zombies = (from it in _services
                          where object.ReferenceEquals(it.Value, record)
                          select it).ToList();

            foreach (var zombie in zombies)
            {
                TraceTags.Error("ServiceRegistry.CleanupAliases", "Service Alias {0} was leaked", zombie.Key);
                // Removes the exact key/value pair through the collection interface.
                _services.Remove(zombie);
            }
        }

        void ValidateMutexOrdering(bool alreadyHadCS)
        {
            System.Diagnostics.Debug.Assert(alreadyHadCS, "We should not be trying to acquire an unowned critical section");
        }

        #endregion
    }
}
