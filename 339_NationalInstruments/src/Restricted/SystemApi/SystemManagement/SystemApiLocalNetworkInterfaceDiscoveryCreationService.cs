using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Linq;

namespace NationalInstruments.Restricted.SystemApi.SystemManagement
{
  /// <summary>
  /// Discovery service for network interface content.
  /// </summary>
  [Export(typeof(IDiscoveryCreationService<ISystemApiBackEnd>))]
  [ExportMetadata("SupportedTags", new string[] { "nisyscfg" })]
  [PartCreationPolicy(CreationPolicy.Shared)]
  internal sealed class SystemApiLocalNetworkInterfaceDiscoveryCreationService : IDiscoveryCreationService<ISystemApiBackEnd>
  {
    /// <summary>
    /// Gets a list of tags that this creation service is registered for.
    /// </summary>
    public IEnumerable<string> SupportedTags
    {
      get
      {
        yield return LocalizationHelpers.NotLocalized("nisyscfg");
      }
    }

    /// <summary>
    /// Called by the platform to handle consuming the resources linking to resource property bags, and to optionally create content for resources.
    /// </summary>
    /// <param name="backEnd">Resource change back end for this service.</param>
    /// <param name="resource">The resource to create content for.</param>
    /// <param name="helper">Change helper.</param>
    public void CreateContentForResource(ISystemApiBackEnd backEnd, IDiscoveryResource resource, IDiscoveryCreationHelper helper)
    {
      Debug.Assert(backEnd != null, "Back end required.");
      Debug.Assert(resource != null, "Resource required.");
      Debug.Assert(helper != null, "Content service helper required.");
      // Only the local system gets network interface content from this service.
      if (backEnd.PersistentSystemId != "localhost")
      {
        return;
      }

      IReadOnlyPropertyBag bag = backEnd.GetBagForResource(resource);
      // Resources without a network service are left to other services.
      if (bag == null || !bag.HasService(ServiceType.Network))
      {
        // Need the network service associated with the bag.
        return;
      }

      ISystemModelContent systemContent = helper.GetAssociatedContentForResource(backEnd.SystemResource);
      // Null-conditional so a system resource with no associated content yields no connector and
      // returns.
      IProcess ethernetConnector = systemContent?.SelfAndDescendantContent.OfType<IProcess>().OfKind<EthernetConnectorKind>().FirstOrDefault();
      if (ethernetConnector == null)
      {
        return;
      }

      // Reuses a network interface already in the model that has no resource yet, before creating
      // a new one. This keeps interfaces added by hand instead of duplicating them.
      IProcess networkInterface = ethernetConnector.Subprocesses
        .OfKind<NetworkInterfaceKind>()
        .FirstOrDefault(ec => !helper.IsContentAssociated(ec));
      // When every existing interface is already linked, a new one is created under the connector.
      if (networkInterface != null)
      {
        helper.AssociateResourceWithExistingContent(resource, networkInterface, bag.GetDiscoveryAddressItemUniqueName());
        return;
      }

      helper.CreateContentForResource(resource, NetworkInterfaceCatalogItem.Name, bag.GetDiscoveryAddressItemUniqueName(), ethernetConnector);
    }
  }
}
