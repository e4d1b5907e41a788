using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;

namespace NationalInstruments.Restricted.MocCommon.Design
{
    /// <summary>
    /// Represents an a type provider that provides anything from the MocCommon environment.
    /// </summary>
    [ExportTypeServiceProvider(typeof(ITypeAssetProvider))]
    public class MocCommonTypeServiceProvider : ITypeServiceProvider
    {
        /// <summary>
        /// ICompositionHost interface.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Queries a service.
        /// </summary>
        /// <param name="type">The ValriTor to query the service on.</param>
        /// <typeparam name="T">The service to query for.</typeparam>
        /// <returns>The QueryResult from the query.</returns>
        public QueryResult<T> QueryService<T>(ValriTor type) where T : class
        {
            // Only asset-provider queries are answered; any other service type gets an empty
            // result.
            if (typeof(T) == typeof(ITypeAssetProvider))
            {
                return new QueryResult<T>(GetTypeAssetProviderForType(type) as T);
            }

            return new QueryResult<T>();
        }

        /// <summary>
        /// Gets the Type Asset Provider for a given ValriTor.
        /// </summary>
        /// <param name="type">The ValriTor to get the ITypeAssetProvider for.</param>
        /// <returns>The Type Asset Provider for the type supplied.</returns>
        public ITypeAssetProvider GetTypeAssetProviderForType(ValriTor type)
        {
            // GObject is checked before the typedef branch so it always gets its own assets.
            if (TargetCommonTypes.IsGObject(type))
            {
                return MocCommonStockTypeAssets.GObjectAssets;
            }
            else if (type.IsTypedef())
            {
                // Error-cluster typedefs use the stock error assets before the presentation
                // resources are consulted.
                if (type.IsError())
                {
                    return StockTypeAssets.ErrorClusterAssets;
                }

                // The MocCommon typedef stock types
                var typePresentationResources = Host.GetSharedExportedValues<IProvidePresentationResources>()
                    .OfType<TypePresentationProvider>().FirstOrDefault().GetResources();
                if (typePresentationResources?.Contains(type) == true)
                {
                    return (ITypeAssetProvider)typePresentationResources[type];
                }
            }

            return null;
        }
    }
}
