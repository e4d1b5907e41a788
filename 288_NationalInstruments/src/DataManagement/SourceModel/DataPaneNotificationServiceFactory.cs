using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;

namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// Factory for the DataPaneNotificationService service.
    /// </summary>
    [ExportEnvoyServiceFactory]
    [BindsToModelDefinitionType(DataIndexDefinition.ModelDefinitionTypeLocalName, "http://www.ni.com/Data")]
    [BindOnLoaded]
    public class DataPaneNotificationServiceFactory : EnvoyServiceFactory
    {
        // Note: Services are not publicly accessibile to bind to yet, so to get the singleton pattern going we need to indirectly instantiate the service.
        protected override EnvoyService CreateService() 
            => Host.CreateInstance<DataPaneNotificationService>();

        /// <summary>
        /// There is one instance per data index envoy, and all of them forward to the shared
        /// DataPaneObserver singleton.
        /// </summary>
        private sealed class DataPaneNotificationService : EnvoyService
        {
            protected override void OnModelLoaded(Envoy associatedEnvoy)
            {
                base.OnModelLoaded(associatedEnvoy);
                // Observation starts only once the model is loaded, because the embedded data
                // scope cannot be resolved before then.
                RegisterDataPaneObserver(associatedEnvoy, add: true);
            }

            protected override void OnDetaching(Envoy associatedEnvoy)
            {
                base.OnDetaching(associatedEnvoy);
                // This mirrors OnModelLoaded so that the shared observer does not keep listening
                // to a scope that is being detached.
                RegisterDataPaneObserver(associatedEnvoy, add: false);
            }

            /// <summary>
            /// Starts or stops observing the data scope of the envoy.
            /// </summary>
            /// <param name="envoy">The envoy.</param>
            /// <param name="add">if set to <c>true</c>, starts observing; otherwise stops.</param>
            /// <exception cref="System.ArgumentException">
            /// The ModelDefinitionType of envoy is not the data index definition type.
            /// </exception>
            private void RegisterDataPaneObserver(Envoy envoy, bool add)
            {
                var observer = Host.GetSharedExportedValue<DataPaneObserver>();
                var dataScope = GetDataScope(envoy);
                if (add)
                {
                    observer.StartObserving(dataScope);
                }
                else
                {
                    observer.StopObserving(dataScope);
                }
            }

            private static Envoy GetDataScope(Envoy associatedEnvoy)
            {
                Envoy dataScope;
                if (associatedEnvoy.ModelDefinitionType == DataIndexDefinition.ModelDefinitionTypeKeyword)
                {
                    dataScope = EnvoyManager.FindEmbeddedEnvoyManagerScope(associatedEnvoy.ReferenceDefinition.File);
                }
                else
                {
                    // Any other definition type is rejected; the factory binds only to the data
                    // index definition, so this is not expected.
                    throw new ArgumentException("Unknown data scope", nameof(associatedEnvoy));
                }
                return dataScope;
            }
        }
    }
}
