using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.ComponentModel;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Factory used to create component lock services.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(ILockDocument))]
    [BindsToModelDefinitionType("ComponentDefinition")]
    public class ComponentLockServiceFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// Creates an <see cref="ILockDocument"/> service.
        /// </summary>
        protected override EnvoyService CreateService()
        {
            // A new service is created per envoy. It starts observing members only when its model
            // loads.
            return new ComponentLockService();
        }

        /// <summary>
        /// Verifies that binding to the envoy should occur.
        /// </summary>
        protected override bool VerifyBinding(Envoy envoy)
        {
            // We don't want to create a lock service in the referenced component
            // definition.
            if (envoy.OverridingModelDefinitionType == (BindingKeyword) "ReferencedComponentDefinition")
            {
                return false;
            }

            // Every other envoy falls back to the base binding check for ComponentDefinition.
            return base.VerifyBinding(envoy);
        }
    }
}
