/*
 * Builds a system model from test catalog items and from the loadable types of two assemblies,
 * then reads a remote native target through RemoteNativeTargetInformation. Every model change goes
 * through a committed user transaction. The same information object reflects each change without
 * being recreated, as the address and secure checks show. A second test instantiates a target
 * whose catalog item omits the address and expects the symbol contract to reject it. LoadableTypes
 * keeps only the types of an assembly that reflect without error.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using NationalInstruments.RealTime.SystemModel;
using NationalInstruments.RemoteNativeTarget.DataTypes;
using NationalInstruments.RemoteNativeTarget.SystemModel;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.Tests.SystemDesign;
using Xunit;

namespace NationalInstruments.RemoteNativeTarget.Tests
{
    /// <summary>
    /// The remote native target's system model: a real-time device's target on a system diagram, its symbol contract and
    /// the target information the compiler and the protocol read from it (which addresses it gives, when it is unique).
    /// </summary>
    public class RemoteNativeTargetInformationTests
    {
        [Fact]
        public void ARealTimeDevicesTargetIsReadThroughItsInformationWithOnlyUsableAddresses()
        {
            // The device catalog item is added to the host so that Instantiate can find it by
            // name.
            var facade = CreateSystemModel(typeof(RealTimeDeviceCatalogItem));
            IProcess device;
            // Instantiation runs inside a committed transaction, and the device's descendants then
            // include its target process.
            using (var transaction = facade.TransactionManager.BeginTransaction("Build", TransactionPurpose.User))
            {
                device = facade.Instantiate(RealTimeDeviceCatalogItem.Name);
                transaction.Commit();
            }

            // Single fails the test unless the device holds exactly one process of the remote
            // native target kind.
            var target = device.SelfAndDescendantContent.OfType<IProcess>().OfKind<RemoteNativeTargetKind>().Single();
            Assert.Contains(target.QueryService<ValidationService>(), service => service is SymbolContractValidationService);
            // Only the target and its matchmaker are real; the remote systems manager finds
            // nothing and the last factory returns null.
            var information = RemoteNativeTargetInformation.Create(target, null, HardwareMatchmaker.GetMatchmaker(target), new NoRemoteSystems(), () => null);
            Assert.Equal(TargetOperatingSystem.Linux64, information.OperatingSystem);
            Assert.True(information.IsValidTargetProcessor(TargetProcessor.X64));
            Assert.Equal(3079, information.ProtocolPort);
            Assert.True(information.IsUniquelyIdentifiable);
            Assert.False(information.IsConnectionPermitted);
            // The new target's placeholder address (any) is no address; a host name is given as typed; IPv6 is not used.
            Assert.Empty(information.Addresses);
            SetAddress(facade, target, "rt-target");
            // A host name comes back unchanged as the only address.
            Assert.Equal(new[] { "rt-target" }, information.Addresses);
            SetAddress(facade, target, "::1");
            Assert.Empty(information.Addresses);
            // A secure connection asked for in the model stays off while its feature toggle (in progress) is off.
            using (var transaction = facade.TransactionManager.BeginTransaction("Secure", TransactionPurpose.User))
            {
                target.SetValue(RemoteNativeTargetSymbols.IsSecure, true);
                transaction.Commit();
            }
            Assert.False(information.IsSecure);
        }

        [Fact]
        public void ATargetWhoseCatalogItemLeavesItsAddressUnsetIsRefusedByTheContract()
        {
            var facade = CreateSystemModel(typeof(TargetWithoutAddressCatalogItem));

            // Record.Exception captures the failure instead of letting it escape; it is null if
            // instantiation succeeds, and the assertion then fails.
            var error = Record.Exception(() => facade.Instantiate(TargetWithoutAddressCatalogItem.Name));

            // The contract error may arrive directly or wrapped once; either way its message must
            // name the TargetAddress symbol.
            Assert.Contains("TargetAddress", (error as UnfulfilledContractException ?? error?.InnerException)?.Message);
        }

        /// <summary>
        /// Each address change is its own committed transaction, so the information sees it as soon
        /// as this returns.
        /// </summary>
        private static void SetAddress(IFacade facade, IProcess target, string address)
        {
            using (var transaction = facade.TransactionManager.BeginTransaction("Address", TransactionPurpose.User))
            {
                target.SetValue(RemoteNativeTargetSymbols.TargetAddress, address);
                transaction.Commit();
            }
        }

        /// <summary>
        /// The extra types come first, followed by the loadable types of the assemblies holding
        /// RemoteNativeTargetKind and RealTimeTargetKind; the system design file is created before
        /// the facade is returned.
        /// </summary>
        private static IFacade CreateSystemModel(params Type[] more)
        {
            var host = SystemDesignHost.NewHost(
                new TypeCatalog(more),
                new TypeCatalog(LoadableTypes(typeof(RemoteNativeTargetKind).Assembly)),
                new TypeCatalog(LoadableTypes(typeof(RealTimeTargetKind).Assembly)));
            var definition = SystemDesignDefinition.Create(new ElementCreateInfo(host));
            SystemDesignHost.CreateSystemDesignFile(host, definition);
            return definition.SystemModelFacade;
        }

        // The types that load without WPF (Mono has none), as tests/341 takes them.
        internal static Type[] LoadableTypes(System.Reflection.Assembly assembly)
        {
            Type[] types;
            try
            {
                // GetTypes throws ReflectionTypeLoadException if any type fails to load; that
                // exception's Types array still holds the loaded types, with null in the slots of
                // the ones that failed.
                types = assembly.GetTypes();
            }
            catch (System.Reflection.ReflectionTypeLoadException e)
            {
                types = e.Types;
            }
            // Drops the null slots, every type in a namespace containing ".Design", and any type
            // that Loads rejects.
            return types.Where(type => type != null && !(type.Namespace?.Contains(".Design") ?? false) && Loads(type)).ToArray();
        }

        /// <summary>
        /// Reading fields, properties and attributes can throw when a type they refer to cannot be
        /// resolved; any exception marks the type as unloadable.
        /// </summary>
        private static bool Loads(Type type)
        {
            try
            {
                type.GetFields();
                type.GetProperties();
                type.GetCustomAttributes(true);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>No system found on the network.</summary>
        private sealed class NoRemoteSystems : IRemoteSystemsManager
        {
            /// <summary>
            /// The collection is empty, and every other member throws, so the test fails if the
            /// information reaches for them.
            /// </summary>
            public ObservableCollection<IRemoteSystem> RemoteSystems { get; } = new ObservableCollection<IRemoteSystem>();
            public RemoteSystemsManagerState InitializationState => throw new NotSupportedException();
            public Task<RemoteSystemsManagerState> InitializeIfNeededAsync() => throw new NotSupportedException();
            public Task<RemoteSystemsManagerState> InitializeIfNeededAsync(bool reinitializeIfFailed) => throw new NotSupportedException();
            public Task<IRemoteSystem> RegisterSystemAsync(string systemAddress, string userName, string password) => throw new NotSupportedException();
            public Task<IRemoteSystem> RegisterSystemAsync(IRemoteSystem system, string userName, string password) => throw new NotSupportedException();
            public Task UnregisterSystemAsync(IRemoteSystem system) => throw new NotSupportedException();
            public Task UnregisterSystemAsync(string persistentSystemId) => throw new NotSupportedException();
            public Task<IRemoteSystem> PingSystemAsync(string systemAddress, string userName, string password) => throw new NotSupportedException();
        }
    }

    /// <summary>A device holding a real-time target, made by the real-time target's own helper as a plug-in's item makes it.</summary>
    [ExportItemToCatalog(typeof(RealTimeDeviceCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    public class RealTimeDeviceCatalogItem : ICatalogItemExport<DeviceKind>
    {
        /// <summary>
        /// The catalog name lives in a test namespace; Instantiate looks the item up by it.
        /// </summary>
        public static readonly XName Name = XName.Get("Device", "urn:tests:RemoteNativeTarget");

        public void Build(ICatalogItemBuilder builder)
        {
            // The root device is marked as a system controller, and the real-time helper then adds
            // a Linux x64 target named Target to it.
            var device = builder.CreateRootProcess<DeviceKind>(builder.CreateCatalogItem(Name.LocalName), Name.LocalName);
            builder.SetValue(device, DiscoverySymbols.IsSystemController, true);
            builder.GetHighLevelHelper<IRealTimeTargetHighLevelHelper>().AddRealTimeLinuxX64Target(device, builder.GetKind<RealTimeTargetKind>(), "Target", "Target");
        }
    }

    /// <summary>A real-time target whose catalog item sets its operating system and processor but no address.</summary>
    [ExportItemToCatalog(typeof(TargetWithoutAddressCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    public class TargetWithoutAddressCatalogItem : ICatalogItemExport<RealTimeTargetKind>
    {
        public static readonly XName Name = XName.Get("Target", "urn:tests:RemoteNativeTarget");

        public void Build(ICatalogItemBuilder builder)
        {
            // Only the operating system and processor are set, so TargetAddress stays unset and
            // the contract check fails when the item is instantiated.
            var target = builder.CreateRootProcess<RealTimeTargetKind>(builder.CreateCatalogItem(Name.LocalName), Name.LocalName);
            builder.SetValue(target, RemoteNativeTargetSymbols.OperatingSystem, TargetOperatingSystem.Linux64);
            builder.SetValue(target, RemoteNativeTargetSymbols.Processor, TargetProcessor.X64);
        }
    }
}
