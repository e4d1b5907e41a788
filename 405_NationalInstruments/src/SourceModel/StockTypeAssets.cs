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
    }
}
