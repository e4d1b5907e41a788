using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SystemModel.Envoys
{
    /// <summary>
    /// This factory registers the given definition to show alerts on dirty contents to show errors triggered during dynamic catalog build.
    /// </summary>
    [ExportEnvoyServiceFactory]
    [BindsToModelDefinitionType("NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition")]
    [ImmediateBind]
    internal sealed class DynamicCatalogBuilderErrorLoggerRegistrationFactory : EnvoyServiceFactory
    {
        #region Methods

        protected override EnvoyService CreateService()
        {
            return new DynamicCatalogBuilderErrorLoggerRegistrationService();
        }
        #endregion

        private sealed class DynamicCatalogBuilderErrorLoggerRegistrationService : EnvoyService
        {
            #region Methods
            protected override void OnAttached(Envoy associatedEnvoy)
            {
                base.OnAttached(associatedEnvoy);

                // Envoy.ReferenceDefinition is the model defintion type referred to by ExportEnvoyServiceFactory attribute. For system design,
                // it is list/sublist of SystemDiagram model definition type.
                var definition = (SystemDesignDefinition)associatedEnvoy.ReferenceDefinition;
                definition.AddDynamicCatalogBuilderErrorsListener();
            }

            /// <summary>
            /// This method will remove the dynamic catalog build errors listener for definition. It is called when the system diagram
            /// definition is detached from envoy.
            /// </summary>
            /// <param name="associatedEnvoy">The envoy the definition is being detached from.</param>
            protected override void OnDetaching(Envoy associatedEnvoy)
            {
                // Envoy.ReferenceDefinition is the model defintion type referred to by ExportEnvoyServiceFactory attribute. For system design,
                // it is list/sublist of SystemDiagram model definition type.
                var definition = (SystemDesignDefinition)associatedEnvoy.ReferenceDefinition;
                // The listener is removed before base detaching, which mirrors the add that
                // happens after base attaching.
                definition.RemoveDynamicCatalogBuilderErrorsListener();

                base.OnDetaching(associatedEnvoy);
            }
            #endregion Methods
        }
    }
}
