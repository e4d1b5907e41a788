using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.Restricted.SystemManagement
{
    /// <summary>
    /// Process-wide registry that blocks a second operation on the same address or system until the
    /// first is disposed.
    /// </summary>
    sealed class DeploymentOperationStatusTracker
    {
        private DeploymentOperationStatusTracker()
        {

        }

        /// <summary>
        /// Gets the singleton/static instance of this class.
        /// </summary>
        public static DeploymentOperationStatusTracker Instance { get; } = new DeploymentOperationStatusTracker();

        /// <summary>
        /// The system model content for non-device resources is a subcontent of the system illustration on which the system
        /// unique name is stored. Because of this, a search has to be done to get the system unique name and start the
        /// operation.
        /// </summary>
        /// <param name="discoveryContent">The discovery content that has the persistent system ID.</param>
        /// <returns>An IDisposable that will complete the system specific operation.</returns>
        public IDisposable BeginSystemOperation(ISystemModelContent discoveryContent)
        {
            DiscoveryAddress discoveryAddress = GetSelfOrAncestorDiscoveryAddress(discoveryContent);
            // Throws NullReferenceException when neither the content nor any ancestor has a
            // discovery address.
            return BeginSystemOperation(discoveryAddress.PersistentSystemId);
        }

        private DiscoveryAddress GetSelfOrAncestorDiscoveryAddress(ISystemModelContent discoveryContent)
        {
            // The nearest content with an address wins, starting from the content itself; null
            // when none has one.
            return discoveryContent.SelfAndAncestorContent
                                    .Select(x => x.GetDiscoveryAddress())
                                    .FirstOrDefault(x => x != null);
        }

        /// <summary>
        /// Gets an IDisposable object that represents an operation on an entire system which can
        /// later be turned off using <see cref="IDisposable.Dispose()"/>
        /// </summary>
        /// <param name="systemUniqueName">The unique name for the system.</param>
        /// <returns>An IDisposable that will complete the system specific operation.</returns>
        /// <exception cref="ArgumentException"><paramref name="systemUniqueName"/> is null or empty.</exception>
        public IDisposable BeginSystemOperation(string systemUniqueName)
        {
            if (string.IsNullOrEmpty(systemUniqueName))
            {
                throw new ArgumentException("The system unique name cannot be empty.", nameof(systemUniqueName));
            }

            // The check and the add share one lock, so two callers cannot both start on the same
            // system.
            lock (_lock)
            {
                if (_deploymentOperationsBySystem.Contains(systemUniqueName))
                {
                    // A second start on a busy system throws instead of waiting.
                    throw new ArgumentException($"Should not start an operation on {systemUniqueName} while another one is still in progress.", nameof(systemUniqueName));
                }

                _deploymentOperationsBySystem.Add(systemUniqueName);
            }

            // Disposing removes the entry so a new operation can start. Disposing twice is
            // harmless, since List.Remove on an absent entry does nothing.
            return new DisposeAction(() =>
            {
                lock (_lock)
                {
                    _deploymentOperationsBySystem.Remove(systemUniqueName);
                }
            });
        }

        /// <summary>
        /// Gets an IDisposable object that represents an operation which can later
        /// be turned off using <see cref="IDisposable.Dispose()"/>
        /// </summary>
        /// <param name="discoveryContent">The content correspoinding to a discovered resource.</param>
        /// <returns>An IDisposable that will complete the discovery operation.</returns>
        /// <exception cref="ArgumentNullException">No discovery address is found for discoveryContent.</exception>
        public IDisposable BeginOperation(ISystemModelContent discoveryContent)
        {
            var discoveryAddress = GetSelfOrAncestorDiscoveryAddress(discoveryContent);
            // A null address from the search reaches the null check below and throws
            // ArgumentNullException.
            return BeginOperation(discoveryAddress);
        }

        /// <summary>
        /// Gets an IDisposable object that represents an operation which can later
        /// be turned off using <see cref="IDisposable.Dispose()"/>
        /// </summary>
        /// <param name="discoveryAddress">The discovery address for the operation</param>
        /// <returns>An IDisposable that will complete the discovery operation.</returns>
        /// <exception cref="ArgumentNullException">discoveryAddress is null.</exception>
        public IDisposable BeginOperation(DiscoveryAddress discoveryAddress)
        {
            if (discoveryAddress == null)
            {
                throw new ArgumentNullException(nameof(discoveryAddress));
            }

            lock (_lock)
            {
                // Matching relies on DiscoveryAddress equality; without an Equals override only
                // the same instance matches.
                if (_deploymentOperationsByAddress.Contains(discoveryAddress))
                {
                    throw new ArgumentException($"Should not start an operation on {discoveryAddress} while another one is still in progress.", nameof(discoveryAddress));
                }

                _deploymentOperationsByAddress.Add(discoveryAddress);
            }

            return new DisposeAction(() =>
            {
                lock (_lock)
                {
                    _deploymentOperationsByAddress.Remove(discoveryAddress);
                }
            });
        }

        /// <summary>
        /// Returns whether an operation is in progress or not.
        /// </summary>
        /// <param name="discoveryContent">The discovery content related to the operation.</param>
        /// <returns>  True if the operation is in progress; otherwise, false.</returns>
        public bool IsOperationInProgress(ISystemModelContent discoveryContent)
        {
            var discoveryAddress = GetSelfOrAncestorDiscoveryAddress(discoveryContent);
            return IsOperationInProgress(discoveryAddress);
        }

        /// <summary>
        /// Returns whether an operation is in progress or not.
        /// </summary>
        /// <param name="discoveryAddress">The discovery address to check for an operation.</param>
        /// <returns>True if the operation is in progress; otherwise, false.</returns>
        /// <exception cref="ArgumentNullException">discoveryAddress is null</exception>
        public bool IsOperationInProgress(DiscoveryAddress discoveryAddress)
        {
            if (discoveryAddress == null)
            {
                throw new ArgumentNullException(nameof(discoveryAddress));
            }

            lock (_lock)
            {
                // A system-wide operation also counts as busy for every address that shares its
                // PersistentSystemId.
                return _deploymentOperationsByAddress.Contains(discoveryAddress)
                      || _deploymentOperationsBySystem.Contains(discoveryAddress.PersistentSystemId);
            }
        }

        /// <summary>
        /// Lists are fine here because start throws on a duplicate, so each key is held at most
        /// once.
        /// </summary>
        private readonly List<DiscoveryAddress> _deploymentOperationsByAddress = new List<DiscoveryAddress>();
        private readonly List<string> _deploymentOperationsBySystem = new List<string>();
        /// <summary>
        /// One lock guards both lists, so IsOperationInProgress sees them in a consistent state.
        /// </summary>
        private readonly object _lock = new object();
    }
}
