/*
 * For model definitions of type "ReferencedComponentDefinition", registers an envoy initializer
 * that the factory creates through the composition host.
 */
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    [ExportEnvoyServiceFactory(typeof(IInitializeEnvoy)), BindsToModelDefinitionType("ReferencedComponentDefinition")]
    internal class ReferencedComponentEnvoyInitializerFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return Host.CreateInstance<ReferencedComponentEnvoyInitializer>();
        }
    }

    internal class ReferencedComponentEnvoyInitializer : EnvoyService, IInitializeEnvoy
    {
        public BindingKeyword InitializeItem(Envoy envoy, IList<BindingKeyword> addKeywords,
            IList<BindingKeyword> removeKeywords, bool newDefinition)
        {
            // The keyword is the same whatever the envoy, keyword lists or newDefinition flag, and
            // the other two hooks do nothing.
            return (BindingKeyword)"ComponentDefinition";
        }

        public void FinalizeInitialization(Envoy envoy, bool newDefinition)
        {
        }

        public void InitializeProject()
        {
        }
    }
}
