using System.Collections.Immutable;
using System.Xml.Linq;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Scope.SystemDesign.plugin;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;


using NationalInstruments.Scope.SystemDesign.plugin.SystemModel;

namespace NationalInstruments.Scope.SystemDesign.plugin.SystemModel
{
	/// <summary>
	/// Defines the catalog items exposed by this assembly.
	/// </summary>
	[ExportItemToCatalog(typeof(desktopConnectorDefinitionCatalogItem), AccessModifier= CatalogAccessModifier.Internal)]
	[WithConnectorMetadata(typeof(ScopeDesktopKind))]
	public class desktopConnectorDefinitionCatalogItem : ICatalogItemExport<ConnectorKind>
    {
		/// <summary>
		/// Name of a process instance for the ScopeDesktopConnector connector.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", Justification="Reviewed this error and suppressing this message is correct.")]
        public static readonly XName Name = XName.Get("desktopConnectorDefinition", "http://www.ni.com/Scope.SystemDesign.plugin/SystemModel");

        /// <summary>
        /// Creates the graph representation of the catalog item describing the connector.
        /// </summary>
        /// <param name="builder">The builder used to create the graph.</param>
		public void Build(ICatalogItemBuilder builder)
		{
			// The kind matches WithConnectorMetadata(typeof(ScopeDesktopKind)), and the name
			// repeats the local name of Name. Name's namespace is a literal copy of
			// ParsableNamespaceName, so changing the schema namespace needs this file changed too,
			// or Name falls outside that namespace.
			builder.GetHighLevelHelper<IConnectorHighLevelHelper>().CreateRoot(ScopeDesktopKind.Name, "desktopConnectorDefinition");
		}
	}
}
