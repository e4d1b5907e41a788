using System;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Attaches services (HTML and JSON generators, merge options, ...) to a property symbol as it is exposed.
    /// </summary>
    public static class PropertySymbolServiceExtensions
    {
        /// <summary>
        /// Attaches a service to the symbol's metadata for an owner type (by default the type that declares it).
        /// </summary>
        /// <param name="symbol">The symbol.</param>
        /// <param name="service">The service.</param>
        /// <param name="ownerType">The owner type the service is for, and the types derived from it.</param>
        /// <returns>The symbol.</returns>
        public static PropertySymbol WithService(this PropertySymbol symbol, object service, Type ownerType = null)
        {
            symbol.AttachService(service, ownerType ?? symbol.OwningType);
            return symbol;
        }

        /// <summary>
        /// Attaches a service to the symbol's metadata for an owner type.
        /// </summary>
        /// <typeparam name="TOwner">The owner type the service is for, and the types derived from it.</typeparam>
        /// <param name="symbol">The symbol.</param>
        /// <param name="service">The service.</param>
        /// <returns>The symbol.</returns>
        public static PropertySymbol WithService<TOwner>(this PropertySymbol symbol, object service)
        {
            return symbol.WithService(service, typeof(TOwner));
        }

        /// <summary>
        /// Gets the services of a type attached to the symbol's metadata for an owner (the metadata of the owner's type).
        /// </summary>
        /// <typeparam name="T">The service type.</typeparam>
        /// <param name="symbol">The symbol.</param>
        /// <param name="owner">The owner of the property.</param>
        /// <returns>The services.</returns>
        public static Core.QueryResult<T> QueryService<T>(this PropertySymbol symbol, object owner)
            where T : class
        {
            return symbol.GetMetadata(owner).QueryService<T>();
        }
    }
}
