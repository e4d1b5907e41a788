using NationalInstruments.MocCommon.Components.Compiler;
using NationalInstruments.SourceModel.Envoys;
using System.Collections.Generic;
using System.Linq.Expressions;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Core;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Exports an <see cref="EnvoyServiceFactory"/> that creates an <see cref="ComponentDefinitionInitializeEnvoyService"/>.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IInitializeEnvoy))]
    [BindsToModelDefinitionType("ComponentDefinition")]
    public class ComponentDefinitionInitializeEnvoyServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            // A new service is made for each bound envoy.
            return new ComponentDefinitionInitializeEnvoyService();
        }

        /// <inheritdoc/>
        protected override bool VerifyBinding(Envoy envoy)
        {
            // We don't want the MoC keyword assigned to a ComponentDefinition under an unsupported target.
            return !envoy.IsUnderNullTarget();
        }
    }

    /// <summary>
    /// A service for initializing an envoy marked as a Component Definition
    /// </summary>
    public class ComponentDefinitionInitializeEnvoyService : EnvoyService, IInitializeEnvoy
    {
        /// <inheritdoc/>
        public BindingKeyword InitializeItem(Envoy envoy, IList<BindingKeyword> addKeywords, IList<BindingKeyword> removeKeywords, bool newDefinition)
        {
            // The MoC keyword is added on every initialization, new definition or not. The factory
            // binds only when the envoy is not under a null target.
            addKeywords.Add(ComponentMocPlugin.ComponentMocEnvoyKeyword);
            return string.Empty;
        }

        /// <inheritdoc/>
        public void FinalizeInitialization(Envoy envoy, bool newDefinition)
        {
        }

        /// <inheritdoc/>
        public void InitializeProject()
        {
        }
    }
}
