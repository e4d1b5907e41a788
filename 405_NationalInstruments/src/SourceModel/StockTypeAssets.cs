using NationalInstruments.Composition;
using NationalInstruments.DataTypes;

namespace NationalInstruments.SourceModel
{
    // Written new (no part declares it; 309's literals, data accessors and property nodes, 362's I/O name control
    // ask it): the domain of a model element as its data type gives it. The type assets built here (the private
    // StockDiagramUIResources.StockTypeAssets) hold one neutral asset for every type and name no domain of their own,
    // so the element's own domain stands.

    /// <summary>
    /// The stock answers about data types that elements ask.
    /// </summary>
    public static partial class StockTypeAssets
    {
        /// <summary>Gets the domain name of an element whose data type is <paramref name="type"/>.</summary>
        /// <param name="type">The data type.</param>
        /// <param name="host">The composition host.</param>
        /// <param name="defaultDomainName">The element's own domain name.</param>
        /// <returns>The domain name: the element's own, since no type asset names a domain.</returns>
        public static string GetDomainName(this ValriTor type, ICompositionHost host, string defaultDomainName)
        {
            return defaultDomainName;
        }

        /// <summary>The resource name of the wire pattern of type definitions (their wires are drawn with it when their
        /// definition names none).</summary>
        public const string TypeDefinitionDefaultPatternResourceName = "Resources/TypeDefinitionWirePattern";

        /// <summary>Gets the type assets of value classes (the neutral assets every type has here).</summary>
        public static ITypeAssetProvider ValueTypeObjectAssets => DefaultAssets;

        /// <summary>Gets the type assets of the error cluster (the neutral assets every type has here).</summary>
        public static ITypeAssetProvider ErrorClusterAssets => DefaultAssets;

        /// <summary>Gets the type assets of I/O name controls (the neutral assets every type has here).</summary>
        public static ITypeAssetProvider GenericIONameControlAssets => DefaultAssets;

        /// <summary>Gets the type assets of references (the neutral assets every type has here).</summary>
        public static ITypeAssetProvider ReferenceAssets => DefaultAssets;

        /// <summary>Gets the assets of the void type (a function's missing return value): the stock assets every type has
        /// here, as no part gives the void type assets of its own.</summary>
        public static ITypeAssetProvider VoidAssets => DefaultAssets;

        /// <summary>Gets the assets of the variant type (the neutral assets every type has here).</summary>
        public static ITypeAssetProvider VariantAssets => DefaultAssets;

        /// <summary>Gets the assets of a data type: those the host's diagram resources give, else the neutral ones.</summary>
        /// <param name="type">The data type.</param>
        /// <param name="host">The host, or null.</param>
        /// <param name="owner">The element that shows the type, or null.</param>
        /// <returns>The assets.</returns>
        public static ITypeAssetProvider GetTypeAssets(this ValriTor type, ICompositionHost host, Element owner = null)
        {
            var resources = host?.GetSharedExportedValue<StockDiagramUIResources>();
            return resources == null ? DefaultAssets : resources.GetTypeAssets(owner, type);
        }

        /// <summary>
        /// Gets the id of a data type's help topic: the name of the type's kind (for an array, its element type's; the
        /// caller marks the array itself), empty for an unset type.
        /// </summary>
        /// <param name="type">The data type.</param>
        /// <param name="host">The host, or null.</param>
        /// <returns>The help id.</returns>
        public static string GetHelpId(this ValriTor type, ICompositionHost host)
        {
            if (type.IsUnset())
            {
                return string.Empty;
            }
            return type.IsArray() ? GetHelpId(type.GetElementType(), host) : type.GetKind().ToString();
        }
    }
}
