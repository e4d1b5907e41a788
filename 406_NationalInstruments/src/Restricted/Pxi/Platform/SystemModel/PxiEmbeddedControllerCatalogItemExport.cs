/*
 * Embedded controllers extend the module build. Once the module connector and common symbols are
 * in place, the root is marked as the system controller. Real-time controllers, meaning any
 * operating system in the catalog metadata other than Windows x64, get an editable alias and an
 * empty user comment. Port connectors are then built in weight order. Subclasses choose their
 * ports through Ports, often through GetAllPortsWithEthernetInterfaceCount. The fixed weights 0.1
 * to 0.5 place Ethernet, USB, GPIB, Serial and Thunderbolt in that order, whatever order Ports
 * yields them in.
 */
using NationalInstruments.Core;
using NationalInstruments.Mxi.SystemModel;
using NationalInstruments.Pxi.Platform.Resources;
using NationalInstruments.Pxi.Platform.SystemModel;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemModel;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.Restricted.Pxi.Platform.SystemModel
{
  /// <summary>
  /// Defines a base PXI controller catalog item for both Haswell and Skylake systems.
  /// </summary>
  public abstract class PxiEmbeddedControllerCatalogItemExport<TKind> : PxiModuleCatalogItemExport<TKind>
    where TKind : PxiControllerKind
  {
    /// <summary>
    /// Usb and Gpib are single instances shared by every controller type. The builder classes have
    /// no fields, so sharing them carries no per-controller state.
    /// </summary>
    private protected static IPxiEmbeddedControllerPortBuilder Usb { get; } = new PxiEmbeddedControllerUsbPortBuilder();
    private protected static IPxiEmbeddedControllerPortBuilder Gpib { get; } = new PxiEmbeddedControllerGpibPortBuilder();
    /// <summary>
    /// These are expression-bodied, so each access creates a new builder instance. Behaviour is
    /// unchanged because these builders also have no fields.
    /// </summary>
    private protected static IPxiEmbeddedControllerPortBuilder Serial => new PxiEmbeddedControllerSerialPortBuilder();
    private protected static IPxiEmbeddedControllerPortBuilder Thunderbolt => new PxiEmbeddedControllerThunderboltPortBuilder();

    /// <summary>
    /// Ports may be yielded in any order because BuildPorts sorts them by Weight. An empty sequence
    /// produces no port connectors.
    /// </summary>
    private protected abstract IEnumerable<IPxiEmbeddedControllerPortBuilder> Ports { get; }

    /// <inheritdoc cref="PxiPlatformCatalogItemExport{TKind}.LocalizedHardwareName"/>
    protected override string LocalizedHardwareName => LocalizedStrings.ControllerAliasName;

    /// <inheritdoc cref="PxiModuleCatalogItemExport{TKind}.Build"/>
    protected override void Build(ICatalogItemBuilder builder, IModuleHighLevelHelper helper, IProcess root)
    {
      // This runs after SetCommonSymbols, because the module Build calls this hook last, so values
      // written here take effect over the common ones.
      builder.SetValue(root, DiscoverySymbols.IsSystemController, true);

      if (IsRealTime(builder))
      {
        // This replaces the read-only alias flag that SetCommonSymbols set to true, so real-time
        // controllers get an editable alias.
        builder.SetValue(root, DiscoverySymbols.IsHardwareAliasReadOnly, false);
        builder.SetValue(root, DiscoverySymbols.SystemUserComment, string.Empty);
      }

      BuildPorts(builder, helper, root);
    }

    /// <inheritdoc cref="PxiModuleCatalogItemExport{TKind}.GetSupportedSelfTestModes"/>
    protected override int GetSupportedSelfTestModes(ICatalogItemBuilder builder)
    {
      // A controller whose catalog metadata names the PXI-1 controller connector as its module
      // connector reports None. Every other controller reports Basic.
      return GetModuleConnectorNameFromMetadata(builder) == Pxi1ControllerConnectorCatalogItem.Name
      ? (int)SelfTestModes.None
      : (int)SelfTestModes.Basic;
    }

    /// <summary>
    /// Creates the PXI platform RealTime name with the specified local name.
    /// </summary>
    /// <param name="localName">The local name.</param>
    /// <returns>System.Xml.Linq.XName.</returns>
    protected static XName CreatePxiPlatformRealTimeName(string localName)
    {
      // This namespace is separate from the one used by CreatePxiPlatformName, so real-time names
      // never collide with ordinary platform names.
      return XName.Get(localName, "http://www.ni.com/Pxi.Platform.RT.LabVIEW.Extensions/SystemModel");
    }

    /// <summary>
    /// Adds port connector by taking port builders.
    /// </summary>
    /// <param name="builder">The builder.</param>
    /// <param name="helper">The helper.</param>
    /// <param name="root">The root.</param>
    /// <returns>Processes created.</returns>
    protected virtual IReadOnlyList<IProcess> BuildPorts(
      ICatalogItemBuilder builder,
      IModuleHighLevelHelper helper,
      IProcess root)
    {
      // OrderBy is stable, so ports with equal weights keep their enumeration order. IsRealTime is
      // evaluated once per port, and each evaluation reads the catalog metadata again. ToList
      // forces the builds to run now. Build discards the result, so a deferred query would never
      // create any connector.
      return Ports
        .OrderBy(p => p.Weight)
        .Select(p => p.Build(builder, helper, root, IsRealTime(builder)))
        .ToList();
    }

    private protected virtual bool IsRealTime(ICatalogItemBuilder builder)
    {
      // Controller metadata is looked up by this item's catalog name. For that reason, the lookup
      // depends on CatalogItemName, which comes from the type's static catalog name.
      var controllerMetadata = PxiEmbeddedControllerMetadata.GetFrom(builder.GetCatalogMetadata(CatalogItemName));
      // String == is ordinal and case-sensitive, so only the exact text "Windows x64" counts as
      // non-real-time. A value such as "windows x64" would be treated as real-time.
      return controllerMetadata.OperatingSystem != "Windows x64";
    }

    private protected static IPxiEmbeddedControllerPortBuilder GetEthernetWithInterfaceCount(int interfaceCount)
    {
      return new PxiEmbeddedControllerEthernetPortBuilder(interfaceCount);
    }

    private protected static IEnumerable<IPxiEmbeddedControllerPortBuilder> GetAllPortsWithEthernetInterfaceCount(int interfaceCount)
    {
      // The array holds one builder of each kind. Serial and Thunderbolt are new instances on
      // every call, while Usb and Gpib are the shared instances.
      return new IPxiEmbeddedControllerPortBuilder[]
      {
         GetEthernetWithInterfaceCount(interfaceCount),
         Usb,
         Gpib,
         Serial,
         Thunderbolt,
      };
    }

    /// <summary>
    /// This builder adds one bidirectional Ethernet connector, then adds interfaceCount network
    /// interfaces. The interfaces are attached to the root, not to the connector, and only the
    /// connector is returned. A count of zero or less yields the connector alone.
    /// </summary>
    private class PxiEmbeddedControllerEthernetPortBuilder : IPxiEmbeddedControllerPortBuilder
    {
      private readonly int _interfaceCount;

      public double Weight => 0.1;

      public PxiEmbeddedControllerEthernetPortBuilder(int interfaceCount)
      {
        _interfaceCount = interfaceCount;
      }

      /// <inheritdoc cref="IPxiEmbeddedControllerPortBuilder.Build"/>
      public IProcess Build(ICatalogItemBuilder builder, IModuleHighLevelHelper highLevelHelper, IProcess root, bool isRealTime)
      {
        var connector = builder.GetHighLevelHelper<IConnectorHighLevelHelper>()
                               .AddConnector(
                                    root,
                                    EthernetConnectorCatalogItem.Name,
                                    EthernetConnectorCatalogItem.DisplayName,
                                    ConnectorDirection.Bidirectional);

        for (var i = 0; i < _interfaceCount; i++)
        {
          // The interface is created with a null name, so any naming is left to the network
          // interface helper.
          var networkInterfaceProcess = builder.GetHighLevelHelper<INetworkInterfaceHighLevelHelper>()
                               .AddNetworkInterface(root, null, ConnectorDirection.InOut);

          // Interfaces on Windows controllers are marked as not configurable. On real-time
          // controllers the helper's default setting is left unchanged.
          if (!isRealTime)
          {
            builder.SetValue(networkInterfaceProcess, NetworkConfigurationSymbols.SupportsConfiguration, false);
          }
        }

        return connector;
      }
    }

    private class PxiEmbeddedControllerUsbPortBuilder : IPxiEmbeddedControllerPortBuilder
    {
      public double Weight => 0.2;

      /// <inheritdoc cref="IPxiEmbeddedControllerPortBuilder.Build"/>
      public IProcess Build(ICatalogItemBuilder builder, IModuleHighLevelHelper highLevelHelper, IProcess root, bool isRealTime)
      {
        var connectorHighLevelHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
        // The USB catalog item is instantiated directly rather than added through the connector
        // helper. It must therefore be configured here and then attached explicitly with
        // AddConnector.
        var connector = (IProcess)builder.InstantiateCatalogItem(
                                   UsbConnectorCatalogItem.Name,
                                   UsbConnectorCatalogItem.DisplayName);
        connectorHighLevelHelper.SetRequired(connector, false);
        connectorHighLevelHelper.SetIsCommunicationsConnector(connector, false);
        connectorHighLevelHelper.SetConnectorDirection(connector, ConnectorDirection.ToDevice);

        highLevelHelper.AddConnector(root, connector);
        return connector;
      }
    }

    private class PxiEmbeddedControllerGpibPortBuilder : IPxiEmbeddedControllerPortBuilder
    {
      public double Weight => 0.3;

      /// <inheritdoc cref="IPxiEmbeddedControllerPortBuilder.Build"/>
      public IProcess Build(ICatalogItemBuilder builder, IModuleHighLevelHelper highLevelHelper, IProcess root, bool isRealTime)
      {
        var connectorHighLevelHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
        var connector = (IProcess)builder.InstantiateCatalogItem(
                                   GpibConnectorCatalogItem.Name,
                                   GpibConnectorCatalogItem.DisplayName);
        connectorHighLevelHelper.SetRequired(connector, false);
        connectorHighLevelHelper.SetIsCommunicationsConnector(connector, false);
        connectorHighLevelHelper.SetConnectorDirection(connector, ConnectorDirection.ToDevice);

        // The GPIB connector gets a fixed vendor and product identifier and an alias equal to its
        // display name. It also reports its own reset and self-test modes, unlike the other ports.
        var hardwareIdentifier = new HardwareIdentifier("National Instruments", "Built-in GPIB");
        builder.SetValue(connector, Symbols.HardwareIdentifier, hardwareIdentifier);
        builder.SetValue(connector, Symbols.AliasName, GpibConnectorCatalogItem.DisplayName);

        // Both reset modes are combined with a bitwise OR into one integer, so the connector
        // reports support for each of them.
        builder.SetValue(connector, DiscoverySymbols.SupportedResetModes, (int)ResetMode.PreserveData | (int)ResetMode.PreserveState);
        builder.SetValue(connector, DiscoverySymbols.SupportedSelfTestModes, (int)SelfTestModes.Basic);
        highLevelHelper.AddConnector(root, connector);
        return connector;
      }
    }

    private class PxiEmbeddedControllerSerialPortBuilder : IPxiEmbeddedControllerPortBuilder
    {
      public double Weight => 0.4;

      /// <inheritdoc cref="IPxiEmbeddedControllerPortBuilder.Build"/>
      public IProcess Build(ICatalogItemBuilder builder, IModuleHighLevelHelper highLevelHelper, IProcess root, bool isRealTime)
      {
        // The serial port is handled entirely by the serial-interface helper, and the result is
        // returned as it stands. isRealTime is not used here.
        return builder.GetHighLevelHelper<ISerialInterfaceHighLevelHelper>()
                      .CreateSerialConnectorIfNeeded(root, null, ConnectorDirection.InOut);
      }
    }

    private class PxiEmbeddedControllerThunderboltPortBuilder : IPxiEmbeddedControllerPortBuilder
    {
      public double Weight => 0.5;
      
      /// <inheritdoc cref="IPxiEmbeddedControllerPortBuilder.Build"/>
      public IProcess Build(ICatalogItemBuilder builder, IModuleHighLevelHelper highLevelHelper, IProcess root, bool isRealTime)
      {
        var connectorHighLevelHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
        // The Thunderbolt connector is created and attached to the root in a single helper call,
        // with the ToDevice direction.
        return connectorHighLevelHelper.AddConnector(
               root,
               ThunderboltConnectorCatalogItem.Name,
               ThunderboltConnectorCatalogItem.DisplayName,
               ConnectorDirection.ToDevice);
      }
    }

    /// <summary>
    /// Each implementation builds one kind of port under the controller root. Weight controls only
    /// the order in which BuildPorts runs the builders.
    /// </summary>
    private protected interface IPxiEmbeddedControllerPortBuilder
    {
      /// <summary>
      /// Gets the weight.
      /// Determines the relative order in which ports appear on Remote controller and Local controller.
      /// </summary>
      /// <value>The weight.</value>
      double Weight { get; }

      /// <summary>
      /// Builds the specified builder.
      /// </summary>
      /// <param name="builder">The builder.</param>
      /// <param name="highLevelHelper">The high level helper.</param>
      /// <param name="root">The root.</param>
      /// <param name="isRealTime">Whether is realtime.</param>
      /// <returns>The created process.</returns>
      IProcess Build(ICatalogItemBuilder builder, IModuleHighLevelHelper highLevelHelper, IProcess root, bool isRealTime);
    }
  }
}
