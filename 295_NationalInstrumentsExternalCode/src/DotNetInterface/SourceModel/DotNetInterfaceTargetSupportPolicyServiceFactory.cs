using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.NativeTarget;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ExternalCode.DotNetInterface.SourceModel
{
    /// <summary>
    /// This factory creates the service attached to each DotNetInterfaceEnvoy that determines which ModelDefinitionTypes that 
    /// definition is valid in. In this case, the definition is valid only in the NativeTarget.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(ITargetDefinitionTypeSupportPolicy))]
    [BindsToKeyword("AnyTarget")]
    internal class DotNetInterfaceTargetSupportPolicyServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc/>
        protected override EnvoyService CreateService()
        {
            // A new service is made per envoy, because the answer depends on that envoy's own
            // keywords.
            return new DotNetInterfaceTargetSupportPolicyService();
        }

        private class DotNetInterfaceTargetSupportPolicyService : EnvoyService, ITargetDefinitionTypeSupportPolicy
        {
            /// <inheritdoc/>
            public bool SupportsModelDefinitionType(BindingKeyword modelDefinitionType, BindingKeyword overridingModelDefinitionType)
            {
                // All targets besides native need no handling for support.
                if (modelDefinitionType != NationalInstruments.ExternalCode.SourceModel.DotNetInterfaceDefinition.ModelDefinitionTypeKeyword)
                {
                    // This policy restricts only the .NET interface definition type; every other
                    // type is accepted.
                    return true;
                }

                var currentKeywords = AssociatedEnvoy.BindingKeywords;
                // A .NET interface definition is supported only when the envoy carries the native
                // target keyword.
                return currentKeywords.Contains(NativeTargetDefinition.ModelDefinitionTypeKeyword);
            }
        }
    }
}
