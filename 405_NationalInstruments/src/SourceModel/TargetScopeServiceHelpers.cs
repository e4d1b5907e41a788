using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Finds the target scopes of envoys and elements.
    /// </summary>
    public static class TargetScopeServiceHelpers
    {
        /// <summary>Gets whether a target scope is a target's (its envoy's target information says so), as against a build
        /// specification's scope (279's scope display names).</summary>
        /// <param name="scopeService">The target scope.</param>
        /// <returns>Whether it is a target.</returns>
        public static bool IsTarget(this ITargetScopeService scopeService)
        {
            return scopeService?.Envoy?.QueryService<Envoys.ITargetInfoService>().FirstOrDefault()?.IsTarget == true;
        }

        /// <summary>
        /// Gets the scope in which the dependencies of a definition are resolved: the scope its envoy stands in.
        /// </summary>
        /// <param name="definition">The definition.</param>
        /// <returns>The scope, or null when the definition is not in one.</returns>
        public static IQualifiedScope GetDependencyResolutionScope(this Definition definition)
        {
            return definition?.ParentScope;
        }

        /// <summary>
        /// Gets the scope in which the dependencies of an envoy's definition are resolved: the scope the envoy stands in.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The scope, or null when the envoy is not in one.</returns>
        public static IQualifiedScope GetDependencyResolutionScope(this Envoy envoy)
        {
            return envoy?.ParentScope;
        }

        /// <summary>
        /// Gets the scope in which the dependencies of the items of a scope are resolved: the scope itself.
        /// </summary>
        /// <param name="scope">The scope.</param>
        /// <returns>The scope.</returns>
        /// <summary>Gets the scope an element's dependencies are resolved in: the one of the definition that holds it.</summary>
        /// <param name="element">The element.</param>
        /// <returns>The scope, or null when the element stands in no definition.</returns>
        public static IQualifiedScope GetDependencyResolutionScope(this Element element)
        {
            return element?.GetFirstSelfAndAncestorOfType<Definition>().GetDependencyResolutionScope();
        }

        /// <summary>Gets whether an element is one of the unplaced items of a diagram or a panel (it or an owner stands in
        /// an <see cref="IUnplacedItems"/>).</summary>
        /// <param name="element">The element.</param>
        /// <returns>Whether it is.</returns>
        public static bool IsUnplacedItem(this Element element)
        {
            return element != null && element.GetAncestors().Any(ancestor => ancestor is IUnplacedItems);
        }

        /// <summary>Gets whether a terminal is not part of a tree with services (taken out of it, or never yet in one).</summary>
        /// <param name="terminal">The terminal.</param>
        /// <returns>Whether it is.</returns>
        public static bool IsDetached(this WireableTerminal terminal)
        {
            return terminal.State == ElementState.Detached || terminal.State == ElementState.New;
        }

        public static IQualifiedScope GetDependencyResolutionScope(this IQualifiedScope scope)
        {
            return scope;
        }

        /// <summary>
        /// Gets whether a dependency's target and the element that depends on it stand in the same scope of names (so a
        /// relative name of the one names the other).
        /// </summary>
        /// <param name="target">The target.</param>
        /// <param name="element">The element.</param>
        /// <returns>Whether they do.</returns>
        public static bool DoTargetAndElementAgreeOnNameScopingEnvoy(this Envoy target, Element element)
        {
            return target != null && element != null && target.OwningNameScopingEnvoy() == element.OwningNameScopingEnvoy();
        }

        /// <summary>
        /// Gets the name a target scope is shown by: the last part of its envoy's name (null without an envoy).
        /// </summary>
        /// <param name="targetScope">The target scope.</param>
        /// <returns>Its display name.</returns>
        public static string GetScopeDisplayName(this ITargetScopeService targetScope)
        {
            return targetScope?.Envoy?.Name?.Last;
        }

        /// <summary>
        /// Gets the full name a target scope is shown by: its envoy's absolute name as users read it (null without an envoy).
        /// </summary>
        /// <param name="targetScope">The target scope.</param>
        /// <returns>Its full display name.</returns>
        public static string GetFullScopeDisplayName(this ITargetScopeService targetScope)
        {
            return targetScope?.Envoy?.MakeAbsoluteQualifiedName().ToUserVisibleString();
        }

        /// <summary>
        /// Gets the full name a scope is shown by: its envoy's absolute name as users read it (null without an envoy).
        /// </summary>
        /// <param name="scope">The scope.</param>
        /// <returns>Its full display name.</returns>
        public static string GetFullScopeDisplayName(this IQualifiedScopeService scope)
        {
            return scope?.Envoy?.MakeAbsoluteQualifiedName().ToUserVisibleString();
        }

        /// <summary>
        /// Gets the target scope service of an envoy itself, or null.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The service.</returns>
        public static ITargetScopeService GetTargetScopeService(this Envoy envoy)
        {
            return envoy?.QueryService<ITargetScopeService>().FirstOrDefault();
        }

        /// <summary>
        /// Gets whether the envoy itself scopes a target (has its own target scope service), as the envoy services kept
        /// once a target (such as its type notification service) bind only to it.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>True when the envoy scopes a target.</returns>
        public static bool IsTrueTargetScopingEnvoy(this Envoy envoy)
        {
            return envoy.GetTargetScopeService() != null;
        }

        /// <summary>
        /// Gets the target scope service of an element that is an envoy, or null.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The service.</returns>
        public static ITargetScopeService GetTargetScopeService(this Element element)
        {
            return (element as Envoy).GetTargetScopeService();
        }

        /// <summary>
        /// Gets whether an element is an envoy that is a target scope itself.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>Whether it is.</returns>
        public static bool IsTargetScopingEnvoy(this Element element)
        {
            return (element as Envoy).GetTargetScopeService() != null;
        }

        /// <summary>
        /// Gets the target scope of an envoy: its own when it is a target, else that of its nearest owning envoy.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The service, or null.</returns>
        public static ITargetScopeService GetSelfOwningTargetScope(this Envoy envoy)
        {
            return envoy?.GetSelfAndAncestors().OfType<Envoy>().Select(GetTargetScopeService).FirstOrDefault(scope => scope != null);
        }

        /// <summary>
        /// Gets the target scope of an element: an envoy's own or its nearest owning one (as for an envoy), else the target
        /// scope the element stands in.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The service, or null.</returns>
        public static ITargetScopeService GetSelfOwningTargetScope(this Element element)
        {
            var envoy = element as Envoy;
            return envoy != null ? envoy.GetSelfOwningTargetScope() : element.GetOwningTargetScope();
        }

        /// <summary>
        /// Gets the target scope an element stands in: that of its nearest owning envoy that is a target (for an element
        /// of a definition, that of the definition's envoy).
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="visitOwner">Whether the owners of the element's envoy are searched too, not only the envoys the
        /// element is in.</param>
        /// <returns>The service, or null.</returns>
        public static ITargetScopeService GetOwningTargetScope(this Element element, bool visitOwner = false)
        {
            if (element == null)
            {
                return null;
            }
            var start = element is Envoy ? element.Owner : element;
            var found = start?.GetSelfAndAncestors().OfType<Envoy>().Select(GetTargetScopeService).FirstOrDefault(scope => scope != null);
            if (found == null && (visitOwner || !(element is Envoy)))
            {
                var referencingEnvoy = element.ElementServices?.ReferencingEnvoy;
                if (referencingEnvoy != null && referencingEnvoy != element)
                {
                    found = referencingEnvoy.GetSelfOwningTargetScope();
                }
            }
            return found;
        }

        /// <summary>
        /// Gets the scope of names an element stands in: its owning target scope (see <see cref="GetOwningTargetScope"/>).
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The service, or null.</returns>
        public static ITargetScopeService OwningNameScopingEnvoy(this Element element)
        {
            return element.GetOwningTargetScope();
        }

        /// <summary>
        /// Gets the target scope that truly owns a model element: that of the envoy its definition stands under (see
        /// <see cref="GetOwningTargetScope"/>).
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The service, or null.</returns>
        public static ITargetScopeService GetOwningTrueTargetScope(this Element element)
        {
            return element.GetOwningTargetScope();
        }

        /// <summary>
        /// Gets the target scope that truly owns an envoy (see <see cref="GetOwningTargetScope"/>); a target that no other
        /// target owns is its own (341's software filter asks a top-level target for it).
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The service, or null.</returns>
        public static ITargetScopeService GetOwningTrueTargetScope(this Envoy envoy)
        {
            return envoy.GetOwningTargetScope() ?? GetTargetScopeService(envoy);
        }

        /// <summary>
        /// Gets the target scopes directly below an envoy: those of its child envoys that are targets.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The scopes.</returns>
        public static IEnumerable<ITargetScopeService> GetChildTargetScopes(this Envoy envoy)
        {
            return envoy.Envoys.Select(GetTargetScopeService).Where(scope => scope != null);
        }

        /// <summary>
        /// Gets the scope service of the nearest owning envoy of an envoy that holds a scope.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The service, or null.</returns>
        public static IQualifiedScopeService GetOwningScope(this Envoy envoy)
        {
            return envoy?.GetAncestors().OfType<Envoy>().Select(owner => owner.QueryService<IQualifiedScopeService>().FirstOrDefault()).FirstOrDefault(scope => scope != null);
        }

        /// <summary>
        /// Adds a new scope under an envoy (a component's build specifications and default component): an envoy of the model
        /// definition type, whose target scope service the host's envoy service factories bind to that type (as
        /// <see cref="Project.AddNewScope"/> does under a project).
        /// </summary>
        /// <param name="parent">The envoy the scope is added under.</param>
        /// <param name="modelDefinitionType">The scope's model definition type.</param>
        /// <param name="name">The scope's name; by default the type's local name.</param>
        /// <returns>The scope's target scope service, or null when no factory makes one for the type.</returns>
        public static ITargetScopeService AddNewScope(this Envoy parent, BindingKeyword modelDefinitionType, QualifiedName name = null)
        {
            var envoy = CreateScopeEnvoy(parent.Host, modelDefinitionType, name);
            parent.AddEnvoy(envoy);
            return envoy.GetTargetScopeService();
        }

        /// <summary>
        /// Makes the envoy of a new scope of a model definition type, holding a new definition of that type when a
        /// definition factory makes it (a build specification's definition).
        /// </summary>
        /// <param name="host">The host whose definition factories are asked.</param>
        /// <param name="modelDefinitionType">The scope's model definition type.</param>
        /// <param name="name">The scope's name; by default the type's local name.</param>
        /// <returns>The envoy, not yet added.</returns>
        internal static Envoy CreateScopeEnvoy(NationalInstruments.Composition.ICompositionHost host, BindingKeyword modelDefinitionType, QualifiedName name)
        {
            var envoy = new NationalInstruments.Restricted.SourceModel.Envoys.EmbeddedDefinitionReference { ModelDefinitionType = modelDefinitionType, Name = name ?? new QualifiedName(modelDefinitionType.LocalName) };
            if (DefinitionFactories.GetMetadata(host, modelDefinitionType) != null)
            {
                envoy.SetEmbeddedDefinition(DefinitionFactories.Create(host, modelDefinitionType, new ElementCreateInfo(host, false, EnvoyCreateInfo.CreateForNew(modelDefinitionType))));
            }
            return envoy;
        }

        /// <summary>
        /// Gets the scope an element stands in: an envoy's owning scope; for an element of a file, the scope of the envoy
        /// that references the file, or the nearest one above it (259/390's build specification rules ask it of a definition).
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The service, or null.</returns>
        public static IQualifiedScopeService GetOwningScope(this Element element)
        {
            return element is Envoy envoy ? envoy.GetOwningScope() : (element as Definition ?? element?.Definition)?.ReferencingEnvoy?.GetSelfOwningScope();
        }

        /// <summary>
        /// Gets the target scopes above an envoy, nearest first.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The scopes.</returns>
        public static IEnumerable<ITargetScopeService> GetAncestorScopes(this Envoy envoy)
        {
            return envoy.GetAncestors().OfType<Envoy>().Select(GetTargetScopeService).Where(scope => scope != null).ToList();
        }

        /// <summary>
        /// Gets whether a target scope is the null target (or no target at all).
        /// </summary>
        /// <param name="target">The target scope.</param>
        /// <returns>Whether it is.</returns>
        public static bool IsNullTarget(this ITargetScopeService target)
        {
            return target == null || target.Envoy.FullBindingKeywords.Any(keyword => keyword.ToString() == TargetScopeService.NullTargetKeyword);
        }

        /// <summary>
        /// Gets whether an envoy is the envoy of the null target.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>Whether it is.</returns>
        public static bool IsNullTarget(this Envoy envoy)
        {
            return envoy != null && envoy.FullBindingKeywords.Any(keyword => keyword.ToString() == TargetScopeService.NullTargetKeyword);
        }

        /// <summary>
        /// Gets whether an envoy stands under the null target (or under no target).
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>Whether it does.</returns>
        public static bool IsUnderNullTarget(this Envoy envoy)
        {
            return envoy.Target.IsNullTarget();
        }

        /// <summary>
        /// Gets whether an envoy is the null target itself or stands inside it (an envoy in no target is neither).
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>Whether it is or does.</returns>
        public static bool IsNullTargetOrUnderNullTarget(this Envoy envoy)
        {
            return envoy.GetSelfAndAncestors().OfType<Envoy>().Select(GetTargetScopeService).Any(scope => scope != null && scope.IsNullTarget());
        }

        /// <summary>
        /// Gets whether a target scope is that of an item referencing a build specification
        /// (<see cref="BindingKeywords.BuildSpecificationReference"/>).
        /// </summary>
        /// <param name="scope">The scope.</param>
        /// <returns>Whether it is.</returns>
        public static bool IsBuildSpecificationReferenceScope(this ITargetScopeService scope)
        {
            return scope?.Envoy != null && scope.Envoy.FullBindingKeywords.Any(keyword => keyword.ToString() == BindingKeywords.BuildSpecificationReference);
        }

        /// <summary>
        /// Gets the build specification reference scope an envoy stands in: its nearest owning target scope, past the
        /// scopes of names (namespaces) between them, when that is a build specification reference; else null.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The scope, or null.</returns>
        public static ITargetScopeService GetOwningBuildSpecificationReferenceScope(this Envoy envoy)
        {
            var owningScope = envoy?.GetAncestorScopes().FirstOrDefault(scope => !scope.Envoy.IsNameTrackingNameScope());
            return owningScope != null && owningScope.IsBuildSpecificationReferenceScope() ? owningScope : null;
        }
    }
}
