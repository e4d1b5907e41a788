using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.Restricted.SourceModel.Envoys;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Adds and recognizes the envoys that open a scope of names (<see cref="NameScopingEnvoy"/>): namespaces of a
    /// component or an interface, the scope a class keeps its control definition in, the scope a file's items are named in.
    /// </summary>
    /// <remarks>Written new (declared in no part): 259/390, 295, 351/381 and 212 call it.</remarks>
    public static class NameScopeExtensions
    {
        /// <summary>
        /// Adds under an envoy a new scope of names whose names not found in it are looked for in the enclosing scopes
        /// (a namespace).
        /// </summary>
        /// <param name="parent">The envoy the scope is added under.</param>
        /// <param name="name">The scope's name.</param>
        /// <param name="scopeRequirement">How unique the name must be: a name already used gets a number.</param>
        /// <returns>The scope's service (its <see cref="IQualifiedScopeService.Envoy"/> is the new envoy).</returns>
        public static IQualifiedScopeService AddNewAutoResolveUpScope(this Envoy parent, QualifiedName name, NameUniqueness scopeRequirement = NameUniqueness.LocalToScope)
        {
            var envoy = new NameScopingEnvoy { Name = scopeRequirement == NameUniqueness.None ? name : EnvoyExtensions.MakeUniqueName(parent, name, scopeRequirement) };
            envoy.AutomaticallyResolveUp = true;
            parent.AddEnvoy(envoy);
            return GetScope(envoy);
        }

        /// <summary>
        /// Adds under an envoy a new unnamed scope that tracks the names of the items added to it (its own names add no
        /// segment to theirs); names not found in it stay unresolved until <see cref="IQualifiedScope.AutomaticallyResolveUp"/>
        /// is set.
        /// </summary>
        /// <param name="parent">The envoy the scope is added under.</param>
        /// <returns>The scope's service.</returns>
        public static IQualifiedScopeService AddNewNameTrackingScope(this Envoy parent)
        {
            var envoy = new NameScopingEnvoy();
            parent.AddEnvoy(envoy);
            return GetScope(envoy);
        }

        /// <summary>
        /// Adds to an envoy manager a new name tracking scope holding a new definition of the given type (the root the
        /// file's items are named under, as a component's content references).
        /// </summary>
        /// <param name="envoyManager">The envoy manager.</param>
        /// <param name="modelDefinitionType">The model definition type of the definition the scope holds.</param>
        /// <returns>The scope's service.</returns>
        public static IQualifiedScopeService AddNewNameTrackingScope(this EnvoyManager envoyManager, BindingKeyword modelDefinitionType)
        {
            var envoy = new NameScopingEnvoy { ModelDefinitionType = modelDefinitionType };
            envoy.SetEmbeddedDefinition(DefinitionFactories.Create(envoyManager.Host, modelDefinitionType, new ElementCreateInfo(envoyManager.Host, false, EnvoyCreateInfo.CreateForNew(modelDefinitionType))));
            envoyManager.AddEnvoy(envoy);
            return GetScope(envoy);
        }

        /// <summary>
        /// Gets whether an envoy opens a scope of names (a name scoping envoy).
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>Whether it does.</returns>
        public static bool IsNameTrackingNameScope(this Envoy envoy)
        {
            return envoy is NameScopingEnvoy || (envoy?.FullBindingKeywords.Any(keyword => keyword.ToString() == NameScopingEnvoy.NameScopingEnvoyKeyword) ?? false);
        }

        private static IQualifiedScopeService GetScope(NameScopingEnvoy envoy)
        {
            // An envoy binds its services once it is in a rooted tree with a host; before that the scope is made for it
            // directly (its resolve-up setting is kept on the envoy, so both forms agree).
            var scope = envoy.GetScopeService();
            if (scope == null)
            {
                var service = new TargetScopeService();
                service.Attach(envoy);
                scope = service;
            }
            return scope;
        }
    }
}
