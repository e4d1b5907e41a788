using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Core.Web;
using NationalInstruments.RemoteNativeTarget;
using NationalInstruments.RemoteNativeTarget.DataTypes;
using NationalInstruments.RemoteNativeTarget.SystemModel;
using NationalInstruments.Restricted.RemoteNativeTarget.Execution;
using NationalInstruments.Restricted.RemoteNativeTarget.Protocol;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.RemoteNativeTarget.SystemModel
{
    /// <summary>
    /// Implementation of IRemoteNativeTargetInformationService for the BuiltApplicationDebugTarget model of computation.  All service
    /// functionality is internal to this class.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IRemoteNativeTargetInformationService))]
    [ProvidedInterface(typeof(IRemoteDebugPortLookup))]
    [ProvidedInterface(typeof(IMutableTargetInformation))]
    [NationalInstruments.Core.BindsToKeyword("BuiltApplicationDebugTarget", "NationalInstruments.RemoteNativeTarget.SourceModel")]
    public sealed class BuiltApplicationDebugTargetInformationServiceInitialization : EnvoyServiceFactory
    {
        /// <summary>
        /// Method to create an instance of the service used by the factory.
        /// </summary>
        /// <returns>A service object</returns>
        protected override EnvoyService CreateService()
        {
            // Each call builds a new service, and with it a new information object, so no target
            // state is shared between service instances.
            return new BuiltApplicationDebugTargetInformationService();
        }

        /// <summary>
        /// The implementation for the service functionality.
        /// </summary>
        private class BuiltApplicationDebugTargetInformationService : EnvoyService, IRemoteNativeTargetInformationService, IMutableTargetInformation, IRemoteDebugPortLookup
        {
            /// <summary>
            /// Assigned in OnAttached and null before then, so every member that reads it relies on
            /// attachment having already happened.
            /// </summary>
            private BuiltApplicationDebugTargetInformation _targetInfo;

            /// <summary>
            /// Called when the envoy is attached to the model.
            /// </summary>
            /// <param name="associatedEnvoy">The envoy attached to the model</param>
            protected override void OnAttached(Envoy associatedEnvoy)
            {
                // The last segment of the envoy's name becomes the alias shown to users. All other
                // fields start at their defaults: Unknown processor and OS, no addresses, empty
                // credentials and an unset port.
                _targetInfo = new BuiltApplicationDebugTargetInformation(AssociatedEnvoy.Name.Last);
            }

            /// <summary>
            /// Gets the appropriate remote debug port.
            /// </summary>
            /// <param name="remoteDebugServiceName">Remote debug service GUID</param>
            /// <param name="cancellationToken">A <see cref="CompileCancellationToken"/> that can be used to cancel the lookup.</param>
            /// <returns>Task with no return type</returns>
            public async Task LookupRemoteDebugPortAsync(string remoteDebugServiceName, CompileCancellationToken cancellationToken)
            {
                // Tries each stored address in order, and for each one every IPv4 address it
                // resolves to, stopping at the first that yields a port. A locator failure moves
                // on to the next address, while cancellation and other exceptions propagate. The
                // translator gives the resolver a system token and is disposed once every address
                // has been tried.
                using (CancellationTokenTranslator cancellationTokenTranslator = cancellationToken.AllocateSystemTokenTranslator())
                {
                    foreach (string hostName in TargetInformation.Addresses)
                    {
                        cancellationToken.ThrowIfCanceled();
                        var ipAddressesToTry = new List<IPAddress>();
                        // An empty resolution result skips this host name without trying anything.
                        ipAddressesToTry.AddRange(await hostName.TryResolveToIPv4AddressesAsync(cancellationTokenTranslator.SystemToken));
                        foreach (var ipAddress in ipAddressesToTry)
                        {
                            try
                            {
                                cancellationToken.ThrowIfCanceled();
                                IHttpServiceLocator serviceLocator = Host.GetHttpServiceLocator(ipAddress);
                                // The port is only queried after the service reports itself
                                // available on this address.
                                await serviceLocator.WaitForRemoteDebugServiceAvailableAsync(remoteDebugServiceName, cancellationToken);
                                // The port is stored only on success. ProtocolPort keeps throwing
                                // while it is still 0.
                                _targetInfo.ProtocolPort = await serviceLocator.LookupRemoteDebugPortAsync(remoteDebugServiceName, cancellationToken);
                                return;
                            }
                            catch (HttpServiceLocatorException)
                            {
                            }
                        }
                    }
                }

                // Reached when every address failed or when no addresses were stored, and the port
                // stays unset in both cases.
                throw new FailedToLookupDebugPortException($"Unable to get debug port for {remoteDebugServiceName}");
            }

            /// <summary>
            /// Updates the stored target information. The implementation must guarantee the update is atomic. It is acceptable
            /// if sequential calls to this method do not happen atomically (as long as this state will either be updated to null
            /// or to some other valid set of values). Once the state is non-null, the implementation must guarantee that it 
            /// does not become null again. Even if the state is updated to null, some clients may still be holding onto
            /// the old state and can use it as normal.
            /// </summary>
            /// <param name="processor">The updated processor information.</param>
            /// <param name="operatingSystem">The updated operating system information.</param>
            void IMutableTargetInformation.UpdateTargetInformation(TargetProcessor processor, TargetOperatingSystem operatingSystem)
            {
                // Only the first assignment away from Unknown is expected. A later call with
                // different values is logged as an error but still applied, so the newest values
                // always win.
                if (_targetInfo.Processor != TargetProcessor.Unknown || _targetInfo.OperatingSystem != TargetOperatingSystem.Unknown)
                {
                    if (_targetInfo.Processor != processor || _targetInfo.OperatingSystem != operatingSystem)
                    {
                        Log.ReportError(2444878830, "Currently once the debug target is created, the target information should be already set correctly.  However we are now " +
                            $"updating {_targetInfo.Processor} to {processor} and {_targetInfo.OperatingSystem} to {operatingSystem}, indicating " +
                            "that the debug target was created with incorrect information.  There likely is an issue with the debug target creation code.");
                    }
                }

                _targetInfo.Processor = processor;
                _targetInfo.OperatingSystem = operatingSystem;
            }

            /// <summary>
            /// Updates the list of target addresses. This method operates the same as <see cref="IMutableTargetInformation.UpdateTargetInformation(TargetProcessor, TargetOperatingSystem)"/>.
            /// </summary>
            /// <param name="addresses">The list of target addresses.</param>
            void IMutableTargetInformation.UpdateTargetAddresses(IEnumerable<string> addresses)
            {
                // Copied into a list, so later changes to the caller's sequence do not alter the
                // stored addresses the lookup enumerates.
                _targetInfo.Addresses = addresses.ToList();
            }

            /// <summary>
            /// Updates the username and password. This method operates the same as <see cref="IMutableTargetInformation.UpdateTargetInformation(TargetProcessor, TargetOperatingSystem)"/>.
            /// </summary>
            /// <param name="userName">The username.</param>
            /// <param name="password">The password.</param>
            void IMutableTargetInformation.UpdateTargetUserNameAndPassword(string userName, string password)
            {
                _targetInfo.UserName = userName;
                _targetInfo.Password = password;
            }

            /// <summary>
            /// The target information.
            /// </summary>
            public IRemoteNativeTargetInformation TargetInformation => _targetInfo;

            /// <summary>
            /// The target status.
            /// </summary>
            public IRemoteNativeTargetStatus TargetStatus => _targetInfo;
        }

        /// <summary>
        /// A simple implementation of the IRemoteNativeTargetInformation.
        /// </summary>
        private class BuiltApplicationDebugTargetInformation : IRemoteNativeTargetInformation, IRemoteNativeTargetStatus
        {
            /// <summary>
            /// Zero means the port has not been looked up yet, and it is set only by a successful
            /// lookup.
            /// </summary>
            private int _port;
            /// <summary>
            /// Constructor for the BuiltApplicationDebugTargetInformation class.
            /// </summary>
            /// <param name="targetName">Name of the remote target. The name is not used to connect to the target, just for user identification.</param>
            internal BuiltApplicationDebugTargetInformation(string targetName)
            {
                // An Unknown processor makes IsValidTargetProcessor accept any processor until
                // UpdateTargetInformation sets a real one.
                OperatingSystem = TargetOperatingSystem.Unknown;
                Processor = TargetProcessor.Unknown;
                Addresses = Enumerable.Empty<string>();
                // IsSecure, IsRestartInProgress, IsConnectionPermitted and IsUniquelyIdentifiable
                // have no setters, so the values given here hold for the object's lifetime.
                IsSecure = false;
                Password = String.Empty;
                UserName = String.Empty;
                AliasName = targetName;
                IsRestartInProgress = false;
                IsConnectionPermitted = true;
                IsUniquelyIdentifiable = true;
            }

            /// <summary>
            /// Gets the app entry operating system.
            /// </summary>
            public TargetOperatingSystem OperatingSystem
            {
                get;
                set;
            }

            /// <summary>
            /// Gets the target processors.
            /// </summary>
            public TargetProcessor Processor
            {
                get;
                set;
            }

            /// <summary>
            /// Gets the target addresses.
            /// </summary>
            public IEnumerable<string> Addresses
            {
                get;
                set;
            }

            /// <summary>
            /// Gets the protocol port of the remote target.
            /// </summary>
            public int ProtocolPort
            {
                get
                {
                    // Zero is treated as unset, so a lookup that returned 0 would still leave this
                    // getter throwing.
                    if (_port == 0)
                    {
                        throw new InvalidOperationException("ProtocolPort is not initialized.");
                    }

                    return _port;
                }
                internal set
                {
                    _port = value;
                }
            }

            /// <summary>
            /// Gets the name of the target model.
            /// </summary>
            public string ModelName
            {
                get
                {
                    // Same string as the keyword the BuiltApplicationDebugTarget factories bind
                    // to.
                    return "BuiltApplicationDebugTarget";
                }
            }

            /// <summary>
            /// Gets a value indicating whether the target is secure.
            /// </summary>
            public bool IsSecure
            {
                get;
            }

            /// <summary>
            /// Gets the password to authenticate with from the desktop to the remote target.
            /// </summary>
            public string Password
            {
                get;
                set;
            }

            /// <summary>
            /// Gets the username to authenticate with from the desktop to the remote target.
            /// </summary>
            public string UserName
            {
                get;
                set;
            }

            /// <summary>
            /// The target alias name used to identify token replacements of the form ConnectionName::Name:FirstHalf.
            /// </summary>
            public string AliasName
            {
                get;
            }

            /// <summary>
            /// Checks whether the target is in the middle of restarting.
            /// </summary>
            public bool IsRestartInProgress
            {
                get;
            }

            /// <summary>
            /// Checks whether a connection to the target is permitted or not.
            /// </summary>
            public bool IsConnectionPermitted
            {
                get;
            }

            /// <summary>
            /// Checks whether the target represented by this information
            /// allows for this target to be uniquely resolved, and its software
            /// items ordered and compared via hashes.
            /// </summary>
            public bool IsUniquelyIdentifiable
            {
                get;
            }

            /// <summary>
            /// Describes whether this target is capable of accepting a variant of the given processor.
            /// </summary>
            /// <param name="processor">A value from the <see cref="TargetProcessor"/> enumeration.</param>
            /// <returns>True if this target is able to accept a piece of software compiled for the requested target. False otherwise.</returns>
            public bool IsValidTargetProcessor(TargetProcessor processor)
            {
                // This target is only for the ARCH that it was compiled for.
                return Processor == TargetProcessor.Unknown || Processor == processor;
            }
        }
    }
}
