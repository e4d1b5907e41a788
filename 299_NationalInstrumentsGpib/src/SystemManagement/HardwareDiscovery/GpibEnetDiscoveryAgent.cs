/*
 * A single shared agent keeps one observable list of network GPIB controllers. The discovery
 * service fills the list in the background, and controllers already registered on localhost are
 * added to it. Subscribing starts the service and unsubscribing stops it and empties the list.
 * Adding hardware splits the selection by serial number into controllers the discovery catalog
 * already holds and controllers that are deployed as new resources in one batch. Forgetting
 * hardware deploys a removal and then drops the entry from the list. When the native discovery
 * library isn't available, subscribing does nothing and an address lookup throws.
 */
namespace NationalInstruments.Gpib.SystemManagement.HardwareDiscovery
{
   using System;
   using System.Collections.Generic;
   using System.Collections.ObjectModel;
   using System.ComponentModel.Composition;
   using System.Linq;
   using System.Threading.Tasks;
   using NationalInstruments.Core;
   using NationalInstruments.Gpib.SystemModel;
   using NationalInstruments.SourceModel;
   using NationalInstruments.SystemManagement;
   using NationalInstruments.SystemApi;

   [Export(typeof(INetworkHardwareDiscovery))]
   [PartCreationPolicy(CreationPolicy.Shared)]
   public sealed class GpibEnetDiscoveryAgent : INetworkHardwareDiscovery
   {
      private readonly IScheduledActivityManager _activityManager;
      private readonly ICatalog _catalog;
      private readonly IDeploymentManager _deploymentManager;
      private readonly IDiscoveryCatalog _discoveryCatalog;
      private readonly IDiscoveryManager _discoveryManager;
      /// <summary>
      /// Null when the native library couldn't be loaded; subscribing and address lookup both check
      /// for this before using it.
      /// </summary>
      private readonly GpibEnetDiscoveryLibrary _hardwareDiscoveryLibrary;
      /// <summary>
      /// Set only by SubscribeToDiscoveryEvents and null until then, which is why unsubscribing
      /// uses null-conditional calls.
      /// </summary>
      private GpibEnetDiscoveryService _discoveryService;

      /// <summary>
      /// The same collection instance is handed to the discovery service, which appends to it from
      /// the native callback.
      /// </summary>
      public ObservableCollection<AvailableHardwareInfo> DiscoveredHardware { get; } =
         new ObservableCollection<AvailableHardwareInfo>();

      [ImportingConstructor]
      internal GpibEnetDiscoveryAgent(
         IScheduledActivityManager activityManager,
         ICatalog catalog,
         IDeploymentManager deploymentManager,
         IDiscoveryCatalog discoveryCatalog,
         IDiscoveryManager discoveryManager)
      {
         _activityManager = activityManager;
         _catalog = catalog;
         _deploymentManager = deploymentManager;
         _discoveryCatalog = discoveryCatalog;
         _discoveryManager = discoveryManager;
         _hardwareDiscoveryLibrary = GpibEnetDiscoveryLibrary.Load();
      }

      public bool SupportsAddToRemoteSystems => false;

      public void SubscribeToDiscoveryEvents()
      {
         if (_hardwareDiscoveryLibrary == null)
         {
            return;
         }

         // Constructing the service starts native discovery at once, so the list may begin filling
         // before the offline controllers below are added.
         _discoveryService = new GpibEnetDiscoveryService(_hardwareDiscoveryLibrary, DiscoveredHardware);
         IncludeAddedOfflineGpibEnetControllers();
      }

      private void IncludeAddedOfflineGpibEnetControllers()
      {
         var unassociatedHardware = _discoveryManager.GetUnassociatedResourceInfo("localhost");
         DiscoveredHardware.AddRange(unassociatedHardware.Where(IsUndiscoveredGpibEnet));
      }

      private bool IsUndiscoveredGpibEnet(AvailableHardwareInfo info)
      {
         // A registered controller qualifies only if it is on the LAN bus type, is tagged
         // "ni-488.2", and isn't already listed. The Contains check uses base equality, so a
         // controller found live isn't added a second time.
         return info.HardwareIdentifier.BusType == (int)AttrBusType.Lan &&
                info.Resource.Tags.Contains("ni-488.2") &&
                !DiscoveredHardware.Contains(info);
      }

      public void UnsubscribeFromDiscoveryEvents()
      {
         // Stop runs before Close; Close then calls ReleaseHandle, which calls Stop again, and
         // that second call does nothing once the first has succeeded.
         _discoveryService?.Stop();
         _discoveryService?.Close();
         DiscoveredHardware.Clear();
      }

      public async Task<IEnumerable<AvailableHardwareInfo>> GetHardwareAtAddressAsync(
         string systemAddress,
         string userName,
         string password)
      {
         if (_hardwareDiscoveryLibrary == null)
         {
            // A missing library throws with the required driver named, which is distinct from the
            // plain not-found thrown below when no controller answers at the address.
            throw new AvailableHardwareNotFoundException(GpibHardwareDriverService.RequiredDriver);
         }

         // Moves the rest of the method onto a background worker before the blocking native lookup
         // runs.
         await _activityManager
            .ContinueOnBackground(AsyncTaskPriorityToken.WorkerNormal, nameof(GetHardwareAtAddressAsync));

         if (!_hardwareDiscoveryLibrary.GetEnetAtAddress(systemAddress, out var bagHandle))
         {
            throw new AvailableHardwareNotFoundException();
         }

         // The bag is disposed when the using block ends, but Build has already copied its values
         // into managed strings, so the returned entry still holds them.
         using (var bag = SafePropertyBagHandle.WrapHandle(_hardwareDiscoveryLibrary, bagHandle))
         {
            var info = GpibEnetAvailableHardwareInfo.Build(bag);
            if (info == null)
            {
               throw new AvailableHardwareNotFoundException();
            }

            return info.ToEnumerable();
         }
      }

      public async Task<IEnumerable<IProcess>> AddHardwareToSystemAsync(
         string persistentSystemId,
         IEnumerable<AvailableHardwareInfo> hardware,
         string userName,
         string password)
      {
         // Catalog controllers are keyed by serial number; ToDictionary throws if two of them
         // share a serial.
         var discoveredContent = _discoveryCatalog.Hardware.OfKind<GpibEnet1000DeviceKind>()
            .ToDictionary(content => content.GetValue<string>(DiscoverySymbols.SerialNumber));
         var connectedHardware = new List<IProcess>();
         var deploymentHardware = new List<GpibEnetAvailableHardwareInfo>();
         // Cast throws if any selected item isn't a GPIB-ENET entry.
         foreach (var info in hardware.Cast<GpibEnetAvailableHardwareInfo>())
         {
            if (TryGetDiscoveredContent(discoveredContent, info, out var content))
            {
               connectedHardware.Add(content as IProcess);
            }
            else
            {
               deploymentHardware.Add(info);
            }
         }

         var newHardware = await DeployAddHardwareAsync(persistentSystemId, deploymentHardware);

         connectedHardware.AddRange(newHardware);

         return connectedHardware;
      }

      private static bool TryGetDiscoveredContent(
         IReadOnlyDictionary<string, ISystemModelContent> discoveredContent,
         GpibEnetAvailableHardwareInfo info,
         out ISystemModelContent content)
      {
         // A match needs both the same serial and the GPIB-ENET/1000 kind name; a catalog entry
         // with serial 01ABCDEF but another kind falls through to deployment.
         return discoveredContent.TryGetValue(info.SerialNumber, out content) &&
                content.Kind.Name == GpibEnet1000DeviceKind.Name;
      }

      private async Task<IEnumerable<IProcess>> DeployAddHardwareAsync(
         string persistentSystemId,
         IEnumerable<GpibEnetAvailableHardwareInfo> hardware)
      {
         var descriptorBuilder = ResourceChangeDescriptor.CreateBuilder();
         // Each controller becomes a child Create change built from its catalog item, with the
         // hostname symbol set from null to its network address. Placing them all under one parent
         // means a single deployment call covers the whole batch.
         foreach (var builder in hardware.Select(info => ResourceChangeDescriptor.CreateBuilder()
                                                        .WithMode(ResourceChangeMode.Create)
                                                        .WithCatalogInfo(info.CatalogItemName, _catalog)
                                                        .WithSymbolValueChange(
                                                           GpibSymbols.EnetHostname,
                                                           null,
                                                           info.NetworkConnectionAddress)))
         {
            descriptorBuilder.WithChild(builder);
         }

         var deploymentResult = await _deploymentManager.DeployResourceChangesAsync(
                                   persistentSystemId,
                                   descriptorBuilder.Build(),
                                   ResourceDependencyMode.IncludeDependencies);

         // A failure throws, so the caller gets neither the new hardware nor the already-connected
         // entries gathered earlier.
         if (deploymentResult.Failed)
         {
            throw new DeploymentException(deploymentResult);
         }

         return deploymentResult.HardwareAdded;
      }

      public bool CanForgetHardware(AvailableHardwareInfo hardware)
      {
         // Returns false for a null entry or one with no resource, so only resources tagged
         // "ni-488.2" can be forgotten.
         return hardware?.Resource != null
             && hardware.Resource.Tags.Contains("ni-488.2");
      }

      public async Task ForgetHardwareAsync(AvailableHardwareInfo hardware)
      {
         var descriptor = ResourceChangeDescriptor.CreateBuilder()
                                                  .WithMode(ResourceChangeMode.Remove)
                                                  .WithResource(hardware.Resource)
                                                  .Build();
         // The removal is deployed on localhost without pulling in dependent resources.
         var deploymentResult = await _deploymentManager.DeployResourceChangesAsync(
               "localhost",
               descriptor,
               ResourceDependencyMode.IgnoreDependencies);
         if (deploymentResult.Failed)
         {
            throw new DeploymentException(deploymentResult);
         }

         // The entry leaves the list only after the removal has deployed successfully; Remove
         // matches it using base equality.
         DiscoveredHardware.Remove(hardware);
      }
   }
}
