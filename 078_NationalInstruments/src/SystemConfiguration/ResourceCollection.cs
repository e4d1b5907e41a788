/*
 * Drains a native resource enumeration once, in the constructor, into a private list. Each valid
 * handle is wrapped as a SystemResource, NetworkAdapterResource or ProductResource, depending on
 * the services it reports. After that, the indexer, Count and the enumerators only read that list.
 * The ICollection members that change or search it throw instead.
 */
using NationalInstruments.Restricted.SystemConfiguration;
using System;
using System.Collections.Generic;
using System.Collections;

namespace NationalInstruments.SystemConfiguration
{
    /// <summary>
    /// This is a container class for resources, read-only
    /// </summary>
    public sealed class ResourceCollection : ICollection<HardwareResourceBase>, IEnumerable<HardwareResourceBase>
    {
        readonly SessionHandle _sessionHandle;
        readonly List<HardwareResourceBase> _listOfResources = new List<HardwareResourceBase>();

        /// <summary>
        /// Creates a new resource collection
        /// </summary>
        /// <param name="session">The SysCfg session</param>
        /// <param name="enumHandle">The resource enumeration handle</param>
        internal ResourceCollection(SystemConfiguration session, ResourceEnumerationHandle enumHandle)
        {
            _sessionHandle = session.SessionHandle;

            // An invalid enumeration handle leaves the collection empty without making any native
            // call.
            if (enumHandle.IsInvalid)
                return;

            var status = 0;
            ResourceHandle resource;
            // The loop stops at the first nonzero status. A valid handle returned by that last
            // call is still wrapped and kept before the status goes to CheckErrorAndThrow.
            while (status == 0)
            {
                status = NationalInstruments.Restricted.SystemConfiguration.NativeMethods.NISysCfgNextResource(_sessionHandle, enumHandle, out resource);
                if (!resource.IsInvalid)
                {
                    // The order of the tests decides the type: a resource reporting both services
                    // becomes a SystemResource. Only SystemResource receives the whole session
                    // object; the other two receive just the session handle.
                    if (HardwareResourceBase.HasService(resource, ServiceType.LocalSystem))
                        _listOfResources.Add(new SystemResource(session, resource));
                    else if (HardwareResourceBase.HasService(resource, ServiceType.LocalNetInterface))
                        _listOfResources.Add(new NetworkAdapterResource(_sessionHandle, resource));
                    else
                        _listOfResources.Add(new ProductResource(_sessionHandle, resource));
                }
            }
            ExceptionBuilder.CheckErrorAndThrow(status, _sessionHandle);

            // The enumeration handle is closed and disposed under the shared global lock, and only
            // after the status check has passed.
            lock (SystemConfigurationThreading.GlobalLockObject) 
            {
                enumHandle?.Close();
                enumHandle?.Dispose();
            }
        }

        /// <summary>
        /// Indexer for resource collection
        /// </summary>
        /// <param name="index">Defines the Resource in the collection</param>
        public HardwareResourceBase this[int index]
        {
            get
            {
                return _listOfResources[index];
            }
        }

        /// <summary>
        /// Gets the number of items in the current collection of resources
        /// </summary>
        public int Count
        {
            get
            {
                return _listOfResources.Count;
            }
        }

        /// <summary>
        /// Check access to this resource collection
        /// </summary>
        public bool IsReadOnly
        {
            get { return true; }
        }

        /// <summary>
        /// Returns an enumerator for the resource collection
        /// </summary>
        /// <returns>Enumerator</returns>
        public System.Collections.Generic.IEnumerator<HardwareResourceBase> GetEnumerator()
        {   
            return _listOfResources.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _listOfResources.GetEnumerator();
        }

        /// <summary>
        /// These members are explicit interface implementations, so they are reachable only through
        /// an ICollection reference. Contains and CopyTo also throw, so callers must use the
        /// indexer or enumeration instead.
        /// </summary>
        void ICollection<HardwareResourceBase>.Add(HardwareResourceBase item)
        {
            throw ExceptionBuilder.MethodNotSupported(); 
        }
        void ICollection<HardwareResourceBase>.Clear()
        {
            throw ExceptionBuilder.MethodNotSupported();
        }
        bool ICollection<HardwareResourceBase>.Contains(HardwareResourceBase item)
        {
            throw ExceptionBuilder.MethodNotSupported();
        }
        void ICollection<HardwareResourceBase>.CopyTo(HardwareResourceBase[] array, int arrayIndex)
        {
            throw ExceptionBuilder.MethodNotSupported();
        }
        bool ICollection<HardwareResourceBase>.Remove(HardwareResourceBase item)
        {
            throw ExceptionBuilder.MethodNotSupported();
        }
    }
}
