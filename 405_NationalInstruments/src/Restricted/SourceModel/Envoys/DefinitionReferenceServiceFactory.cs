using Foundation;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.SourceModel.Envoys
{
    /// <summary>
    /// Registered as the project service factory for IDefinitionReferenceService and bound by
    /// keyword, so a service is only offered for envoys that pass VerifyBinding.
    /// </summary>
    [ExportProjectServiceFactory(typeof(IDefinitionReferenceService))]
    [BindsToKeyword("DefinitionReference")]
    [Preserve(AllMembers = true)]
    internal class DefinitionReferenceServiceFactory : ProjectServiceFactory
    {
        /// <summary>
        /// Create the DefinitionReference service for each DefinitionReference Envoy.
        /// </summary>
        protected override IProjectService CreateService()
        {
            return Host.CreateInstance<DefinitionReferenceService>();
        }

        /// <summary>
        /// Requires both the definition-reference check and the base binding check; failing either
        /// leaves the envoy without this service.
        /// </summary>
        protected override bool VerifyBinding(Envoy envoy)
        {
            // This factory is bound to the keyword "DefinitionReference". We create a 
            // DefinitionReferenceService service for all model elements that inherit 
            // from the DefinitionReference class.
            return DefinitionReferenceExtensions.IsDefinitionReferenceEnvoy(envoy) && base.VerifyBinding(envoy);
        }
    }
}
