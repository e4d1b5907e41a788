using System;
using System.Reflection;
using System.Xml.Linq;
using NationalInstruments.Pxi.Platform.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Pxi.Platform.SystemModel
{
    /// <summary>
    /// A set of utilities for the PXI System Module.
    /// </summary>
    internal static class PxiSystemModelUtilities
    {
        /// <summary>
        /// Gets the static name for an <see cref="ICatalogItemExport"/>.
        /// </summary>
        /// <returns>The catalog item static name for the export.</returns>
        /// <typeparam name="TExport">The type of catalog item export.</typeparam>
        public static XName GetCatalogItemStaticName<TExport>()
            where TExport : ICatalogItemExport
        {
            // TExport must declare a public static Name field typed XName. See the overload below.
            return GetCatalogItemStaticName(typeof(TExport));
        }

        /// <summary>
        /// Gets the static name for an <see cref="ICatalogItemExport"/> type.
        /// </summary>
        /// <returns>The catalog item static name for the export.</returns>
        /// <param name="type">The type of catalog item export.</param>
        public static XName GetCatalogItemStaticName(Type type)
        {
            // Only a field declared on the type itself is found. If the field is missing, GetField
            // returns null and the call throws NullReferenceException. Any other field type causes
            // an InvalidCastException.
            return (XName)type.GetField("Name", BindingFlags.DeclaredOnly | BindingFlags.Static | BindingFlags.Public).GetValue(null);
        }

        public static KindName CreatePxiPlatformKindName(string localName)
        {
            // Uses the same namespace as PxiSymbols.
            return KindName.Get(localName, "http://www.ni.com/Pxi.Platform.LabVIEW.Extensions/SystemModel");
        }

        /// <summary>
        /// Adds the required thunderbolt connections to make a daisy-chaining device look like it belongs to a chassis
        /// which has thunderbolt compatibility, required for users to configure device software integration into an NX-G project.
        /// </summary>
        /// <param name="builder">The catalog item builder access to create additional processes</param>
        /// <param name="root">The root process to populate with Thunderbolt upstream and downstream connectors</param>
        public static void BuildDaisyChainThunderboltConnectors(ICatalogItemBuilder builder, IProcess root)
        {
            // Two Thunderbolt ports are added in order, upstream and then downstream. Each one's
            // identifier comes from its direction, such as "UpstreamThunderbolt", which keeps the
            // two apart.
            var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();

            void GeneratePortInstance(string localizedName, ConnectorDirection direction)
            {
                XName thunderboltKind = ThunderboltConnectorCatalogItem.Name;
                var portProcess = connectorHelper.CreateInstance(thunderboltKind, localizedName, $"{direction}Thunderbolt");
                connectorHelper.SetConnectorDirection(portProcess, direction);
                builder.AddSubprocess(root, portProcess);
            }

            GeneratePortInstance(LocalizedStrings.UpstreamThunderboltDisplayName, ConnectorDirection.Upstream);
            GeneratePortInstance(LocalizedStrings.DownstreamThunderboltDisplayName, ConnectorDirection.Downstream);
        }
    }
}
