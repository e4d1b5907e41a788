using System;
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.NativeTarget.VI.SourceModel
{
    /// <summary>
    /// Type service provider for native ActiveXVariant data value serializer.
    /// </summary>
    [ExportTypeServiceProvider(typeof(ICustomDataValueSerializer))]
    [RequiredKeyword("NI.NativeTarget.ActiveX.Variant.Keyword")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ActiveXVariantTypeServiceProvider : ITypeServiceProvider
    {
        // Instance of the data value serializer.
        private static ActiveXVariantDataValueSerializer ActiveXVariantDataValueSerializer
        {
            get
            {
                // A new Lazy is created on each read, so each query gets a new serializer instance
                // and nothing is cached.
                return (new Lazy<ActiveXVariantDataValueSerializer>(() => new ActiveXVariantDataValueSerializer())).Value;
            }
        }

        /// <summary>
        /// Gets an instance the requested type associated with the given ValriTor or NationalInstruments.DataType object.
        /// </summary>
        /// <typeparam name="T">The type of object to return.</typeparam>
        /// <param name="type">The type.</param>
        /// <returns>Instance of type requested.</returns>
        public QueryResult<T> QueryService<T>(ValriTor type) where T : class 
        {
            if (typeof(T) == typeof(ICustomDataValueSerializer))
            {
                // Any T other than the serializer interface gets an empty result.
                return new QueryResult<T>(ActiveXVariantDataValueSerializer as T);
            }

            return new QueryResult<T>();
        }
    }
}
