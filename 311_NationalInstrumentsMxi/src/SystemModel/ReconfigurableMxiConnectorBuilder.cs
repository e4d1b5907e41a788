using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using System.Xml.Linq;

namespace NationalInstruments.Mxi.SystemModel
{
    public static class ReconfigurableMxiConnectorBuilder
    {
        /// <summary>
        /// Builds a connector with the given configuration.
        /// </summary>
        /// <typeparam name="T">Generic helper class that can be cast to IPropertyValueSetter and ICatalogItemInstantiator</typeparam>
        /// <param name="helper">Helper class</param>
        /// <param name="connector">Connector configuration</param>
        /// <param name="parent">Parent process to add the connector to</param>
        public static IProcess BuildConnector<T>(T helper, ConnectorConfiguration connector, IProcess parent)
            where T : IPropertyValueSetter, ICatalogItemInstantiator
        {
            // Downstream uses the downstream catalog item; every other direction gets the upstream
            // one.
            XName CatalogItemName = connector.Direction == ConnectorDirection.Downstream ?
                 Sff8644MxiDownstreamConnectorCatalogItem.Name : Sff8644MxiUpstreamConnectorCatalogItem.Name;

            var newConnector = helper.Instantiate(CatalogItemName, parent);

            // Width, offset and alias are set after instantiation so they override catalog
            // defaults.
            helper.SetValue(newConnector, MxiSymbols.AvailableLinkWidth, connector.Width);
            helper.SetValue(newConnector, MxiSymbols.LinkOffset, connector.Offset);
            helper.SetValue(newConnector, Symbols.AliasName, connector.DisplayName);

            return newConnector;
        }
    }
}
