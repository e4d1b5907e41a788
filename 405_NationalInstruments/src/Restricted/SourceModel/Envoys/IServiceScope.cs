using NationalInstruments.Core;

namespace NationalInstruments.Restricted.SourceModel.Envoys
{
    /// <summary>
    /// An element that scopes the services of the elements below it: they inherit its services.
    /// </summary>
    public interface IServiceScope
    {
        /// <summary>
        /// Queries the services of the scope, and of its enclosing scopes where it has none of the type.
        /// </summary>
        /// <typeparam name="T">The service type.</typeparam>
        /// <returns>The services.</returns>
        QueryResult<T> QueryInheritedService<T>() where T : class;
    }
}
