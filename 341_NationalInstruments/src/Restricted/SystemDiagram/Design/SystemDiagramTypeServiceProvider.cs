/*
 * Supplies one shared asset provider for the cable type through the type service query.
 * QueryService answers only a request for ITypeAssetProvider and hands it to
 * GetTypeAssetProviderForType. That method compares the requested type with CableWire.CableType
 * and returns the single static CableTypeAssetProvider instance. Other services get an empty
 * QueryResult, and other types get a null provider.
 */
using System;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// Exports a ITypeServiceProvider for SystemDiagramCable
    /// </summary>
    [ExportTypeServiceProvider(typeof(ITypeAssetProvider))]
    [BindsToKeyword("SystemDiagramCable")]
    internal class SystemDiagramTypeServiceProvider : ITypeServiceProvider
    {
        /// <summary>
        /// The ITypeAssetProvider for CableType.
        /// </summary>
        public static readonly CableTypeAssetProvider CableTypeAssetProvider = new CableTypeAssetProvider(null,
            PlatformColor.FromArgb(255, 43, 48, 51),
            PlatformColor.FromArgb(255, 229, 229, 229),
            LocalizedStrings.CableTypeAssetProvider_Cable);

        /// <inheritdoc/>
        public QueryResult<T> QueryService<T>(ValriTor type) where T : class
        {
            // This is an exact type comparison, so asking for any other service type gives the
            // empty result, even one the provider might satisfy.
            if (typeof(T) == typeof(ITypeAssetProvider))
            {
                // For any type other than the cable type, this wraps a null value.
                return new QueryResult<T>(GetTypeAssetProviderForType(type) as T);
            }

            // Empty result for every service other than ITypeAssetProvider.
            return new QueryResult<T>();
        }

        /// <summary>
        /// Gets the ITypeAssetProvider for type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>An ITypeAssetProvider.</returns>
        public ITypeAssetProvider GetTypeAssetProviderForType(ValriTor type)
        {
            // The match uses Equals, so an equal type value matches even if it is not the same
            // instance as CableWire.CableType.
            if (type.Equals(CableWire.CableType))
            {
                // Every caller gets the same static instance.
                return CableTypeAssetProvider;
            }

            return null;
        }
    }
}
