/*
 * Builds catalog processes from MXI configuration data by choosing a private overload from the
 * runtime type of the data. The public method checks through reflection that such an overload
 * exists, then dispatches with dynamic binding. Upstream and downstream connectors share
 * CreateMxiConnector, which instantiates the catalog item and sets its direction. Reconfigurable
 * banks are instead created as orphaned processes carrying their width and support flags.
 */
using System.Linq;
using System.Reflection;
using Microsoft.CSharp.RuntimeBinder;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Mxi.SystemModel
{
    /// <summary>
    /// Provides extensions to the catalog builder helper.
    /// </summary>
    public static class CatalogBuilderHelperExtensions
    {
        /// <summary>
        /// Creates a configuration that should be available from the catalog.
        /// </summary>
        /// <param name="helper">The helper on which to invoke this method.</param>
        /// <param name="configurationData">The configuration data for the item.</param>
        public static IProcess BuildConfigurationData(
            this ICatalogBuilderHelper helper,
            MxiConnectorConfigData configurationData)
        {
            // Without this guard, data with no matching private overload would bind back to this
            // public method and recurse without end. Null data also fails the check and throws.
            if (!HasPrivateOverload(configurationData))
            {
                throw new RuntimeBinderException("No overload of BuildConfigurationData accepts " + configurationData?.GetType());
            }
            // The dynamic cast defers overload resolution to run time, so the most specific
            // private overload for the actual type is chosen.
            return BuildConfigurationData(helper, (dynamic)configurationData);
        }

        private static bool HasPrivateOverload(object configurationData)
        {
            // A private static overload counts only if its second parameter type accepts the
            // instance, so subclasses of a handled type also match.
            return typeof(CatalogBuilderHelperExtensions)
                .GetMethods(BindingFlags.NonPublic | BindingFlags.Static)
                .Any(m => m.Name == nameof(BuildConfigurationData)
                    && m.GetParameters()[1].ParameterType.IsInstanceOfType(configurationData));
        }

        private static IProcess BuildConfigurationData(ICatalogBuilderHelper helper, DownstreamMxiConnectorConfigData configurationData)
        {
            var process = CreateMxiConnector(helper, configurationData, ConnectorDirection.Downstream);
            // Only downstream connectors store a port index; upstream ones need nothing beyond
            // their direction.
            helper.SetValue(process, MxiSymbols.DownstreamPortIndex, configurationData.DownstreamPortIndex);
            return process;
        }

        private static IProcess BuildConfigurationData(ICatalogBuilderHelper helper, UpstreamMxiConnectorConfigData configurationData)
        {
            return CreateMxiConnector(helper, configurationData, ConnectorDirection.Upstream);
        }

        private static IProcess BuildConfigurationData(ICatalogBuilderHelper helper, ReconfigurableMxiBankConfigurationData configurationData)
        {
            // A bank is not instantiated from a catalog connector. It is created as an orphaned
            // process of the reconfigurable bank kind, and the three values below define its width
            // and the directions it supports.
            var process = helper.CreateOrphanedProcess(configurationData.Name, ReconfigurableMxiBankKind.Name);
            helper.SetValue(process, MxiSymbols.AvailableLinkWidth, configurationData.AvailableLinkWidth);
            helper.SetValue(process, MxiSymbols.SupportsUpstreamConfigurations, configurationData.SupportsUpstreamConfiguration);
            helper.SetValue(process, MxiSymbols.SupportsDownstreamConfigurations, configurationData.SupportsDownstreamConfiguration);
            return process;
        }

        private static IProcess CreateMxiConnector(ICatalogBuilderHelper helper, MxiConnectorConfigData configurationData, ConnectorDirection direction)
        {
            var connectorHelper = helper.GetHighLevelHelper<IConnectorHighLevelHelper>();
            var process = helper.InstantiateCatalogItem(configurationData.ConnectorName, configurationData.Name) as IProcess;
            connectorHelper.SetConnectorDirection(process, direction);
            return process;
        }
    }
}
