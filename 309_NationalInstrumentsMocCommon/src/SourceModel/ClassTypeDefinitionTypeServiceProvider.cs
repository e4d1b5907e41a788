using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Core;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// ElementTypeServiceProvider which directs service requests for type class asset providers.
    /// </summary>
    [ExportElementTypeServiceProviderAttribute(typeof(ITypeAssetProvider))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [RequiredKeyword("UserDefinedClassType")]
    public class ClassTypeDefinitionTypeServiceProvider : IElementTypeServiceProvider
    {
        /// <summary>
        /// Creates a ClassTypeServiceProvider.
        /// </summary>
        public ClassTypeDefinitionTypeServiceProvider()
        {
        }
   
        /// <inheritDoc />
        public QueryResult<T> QueryService<T>(ValriTor type, Element source) where T : class
        {
            // Only ITypeAssetProvider requests for class types get a provider; every other request
            // gets an empty result.
            if (typeof(T) == typeof(ITypeAssetProvider))
            {
                if (type.IsClass())    
                {
                    // The cast with as gives null if the created provider is not a T, and the
                    // result then holds null.
                    return new QueryResult<T>(GetTypeAssetProviderForType(type, source) as T);
                }
            }
            return new QueryResult<T>();
        }
        
        /// <summary>
        /// Gets the asset provider for the given type
        /// </summary>
        /// <param name="type">The class type</param>
        /// <param name="source">The source element</param>
        /// <returns>The asset provider for the given type</returns>
        private ITypeAssetProvider GetTypeAssetProviderForType(ValriTor type, Element source)
        {
            return TypeDefinitionAssetProvider.Create(type, source);
        }
    }
}
