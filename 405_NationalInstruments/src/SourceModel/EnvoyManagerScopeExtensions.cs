using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Scopes added under an envoy of an envoy manager, and mirrors of target scopes. Written new (declared in no part):
    /// 341's system model adds a target's scope under the envoy of its owner when the target is made, and 023's
    /// development system adds its anchor scope under the root envoy; a mirroring subtarget's scope mirrors its owner's.
    /// </summary>
    public static class EnvoyManagerScopeExtensions
    {
        /// <summary>
        /// Adds a new target scope under an envoy of the manager: a name scoping envoy of the model definition type (holding a
        /// new definition when a definition factory makes that type), with the extra binding keyword when one is given.
        /// </summary>
        /// <param name="envoyManager">The envoy manager the parent stands in.</param>
        /// <param name="parent">The envoy the scope is added under.</param>
        /// <param name="modelDefinitionType">The scope's model definition type.</param>
        /// <param name="bindingKeyword">An extra keyword the scope's envoy services bind by, or the empty keyword.</param>
        /// <param name="name">The scope's name; by default the type's local name.</param>
        /// <returns>The scope's target scope service.</returns>
        public static ITargetScopeService AddNewScope(this EnvoyManager envoyManager, Envoy parent, BindingKeyword modelDefinitionType, BindingKeyword bindingKeyword, QualifiedName name)
        {
            // A name scoping envoy: its scoping keyword binds the target scope service (TargetScopeServiceFactory).
            var envoy = new NationalInstruments.Restricted.SourceModel.Envoys.NameScopingEnvoy { ModelDefinitionType = modelDefinitionType, Name = name ?? new QualifiedName(modelDefinitionType.LocalName) };
            if (DefinitionFactories.GetMetadata(envoyManager.Host, modelDefinitionType) != null)
            {
                envoy.SetEmbeddedDefinition(DefinitionFactories.Create(envoyManager.Host, modelDefinitionType, new ElementCreateInfo(envoyManager.Host, false, EnvoyCreateInfo.CreateForNew(modelDefinitionType))));
            }
            if (!string.IsNullOrEmpty(bindingKeyword.LocalName))
            {
                envoy.AddBindingKeyword(bindingKeyword);
            }
            // The project's change: in its own transaction unless one is open already.
            using (var transaction = (parent ?? (Element)envoyManager).TransactionManager?.BeginTransactionIfNecessary("Add Target Scope", TransactionPurpose.NonUser))
            {
                if (parent == null)
                {
                    envoyManager.AddEnvoy(envoy);
                }
                else
                {
                    parent.AddEnvoy(envoy);
                }
                transaction?.Commit();
            }
            return envoy.GetTargetScopeService();
        }

        /// <summary>
        /// Makes a target scope mirror another: its mirror name becomes the other scope's envoy's name from the project
        /// down, which <see cref="ITargetScopeService.MirroredScope"/> resolves.
        /// </summary>
        /// <param name="targetScope">The mirroring scope.</param>
        /// <param name="mirroredScope">The scope it mirrors, or null to mirror none.</param>
        public static void SetMirror(this ITargetScopeService targetScope, ITargetScopeService mirroredScope)
        {
            if (targetScope is TargetScopeService scope)
            {
                scope.MirrorName = mirroredScope?.Envoy?.MakeAbsoluteQualifiedName() ?? QualifiedName.Empty;
            }
        }
    }
}
