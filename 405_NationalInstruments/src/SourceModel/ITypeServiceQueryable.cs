using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.DataTypes;

namespace NationalInstruments.SourceModel
{
    // Written new (no part declares it): the shared export that answers the type services of a data type (309's property
    // node, 313's native syntax rules and 351's UDR type services ask it); StockDiagramUIResources, which already answers
    // QueryTypeService from the exported type service providers, is that export.

    /// <summary>
    /// Answers the services the type service providers offer for a data type.
    /// </summary>
    public interface ITypeServiceQueryable
    {
        /// <summary>
        /// Gets the services of kind <typeparamref name="T"/> offered for <paramref name="type"/>.
        /// </summary>
        /// <typeparam name="T">The kind of service.</typeparam>
        /// <param name="type">The data type.</param>
        /// <returns>The services.</returns>
        IEnumerable<T> QueryTypeService<T>(ValriTor type) where T : class;
    }

    /// <summary>
    /// The stock diagram resources answer the type services of the composition (see <see cref="QueryTypeService{T}(ValriTor)"/>).
    /// </summary>
    [Export(typeof(ITypeServiceQueryable))]
    public partial class StockDiagramUIResources : ITypeServiceQueryable
    {
    }
}
