using System;
using System.Globalization;
using System.Linq;
using NationalInstruments.Linking;
using NationalInstruments.Core;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Helper functions for the default component.
    /// </summary>
    public static class DefaultComponentHelpers
    {
        /// <summary>
        /// The default component name.
        /// </summary>
        public static readonly QualifiedName DefaultComponentName = new QualifiedName("Default Component");

        /// <summary>
        /// The default build spec name.
        /// </summary>
        public static readonly QualifiedName DefaultBuildSpecName = new QualifiedName("Interactive");

        /// <summary>
        /// Creates the component under the null target, creating that target first if there is
        /// none.
        /// </summary>
        private static ComponentDefinition CreateDefaultComponent(Project project)
        {
            // the component is named DefaultComponentName
            return ComponentDefinition.CreateEmbeddedDefaultComponentDefinition(
                project.GetOrCreateNullTarget().Envoy);
        }

        /// <summary>
        /// Returns the default component if found. Returns null otherwise.
        /// </summary>
        /// <param name="project">The project to search under.</param>
        /// <returns>The default component envoy if there is one, null otherwise.</returns>
        public static Envoy GetDefaultComponentEnvoy(this Project project)
        {
            var nullTarget = project.GetNullTarget();
            if (nullTarget != null)
            {
                // AutoResolveModes.None means this lookup never creates anything.
                var resolvedEnvoys = nullTarget.TargetScope.Resolve(DefaultComponentName, new ResolveOptions(AutoResolveModes.None));
                Envoy resolvedEnvoy = null;
                foreach (var envoy in resolvedEnvoys)
                {
                    // More than one match is treated as a corrupt state rather than picking one.
                    if (resolvedEnvoy != null)
                    {
                        ExceptionGenerator.ThrowInvalidState("More than one default components found under the null target");
                    }
                    resolvedEnvoy = envoy;
                }

                return resolvedEnvoy;
            }

            return null;
        }

        /// <summary>
        /// Returns the default component if found. Returns null otherwise.
        /// </summary>
        /// <param name="project">The project to search under.</param>
        /// <returns>The default component if there is one, null otherwise.</returns>
        public static ComponentDefinition GetDefaultComponent(this Project project)
        {
            var envoy = GetDefaultComponentEnvoy(project);
            return (ComponentDefinition)envoy?.ReferenceDefinition;
        }

        /// <summary>
        /// Gets or creates the default component if it doesn't exist.
        /// </summary>
        /// <param name="project">The project to search under.</param>
        /// <returns>The default component.</returns>
        public static ComponentDefinition GetOrCreateDefaultComponent(this Project project)
        {
            var defaultComponent = project.GetDefaultComponent();
            if(defaultComponent == null)
            {
                // Reuses any transaction already open, in which case it may return null and the
                // outer caller commits.
                using (var transaction = project.TransactionManager.BeginTransactionIfNecessary("Create default component", TransactionPurpose.User))
                {
                    defaultComponent = CreateDefaultComponent(project);
                    // The library component keyword marks the new component as a library-type
                    // component.
                    defaultComponent.ReferencingEnvoy.AddBindingKeyword(ComponentDefinition.LibraryComponentTypeKeyword);
                    transaction?.Commit();
                }
            }

            return defaultComponent;
        }

        /// <summary>
        /// Creates a temporary build spec.
        /// </summary>
        /// <param name="project">The project to add the build spec to.</param>
        /// <returns>The build spec definition for the temporary build spec.</returns>
        public static BuildSpecificationDefinition CreateTemporaryBuildSpec(Project project)
        {
            // Throws when the project has no null target. The temporary spec is found by its
            // binding keyword and not by its name.
            var scopeService = project.GetNullTarget().AddNewBuildSpecification(BuildSpecificationDefinition.TemporaryBuildSpecIdentifier);
            scopeService.Envoy.AddBindingKeyword(BuildSpecificationDefinition.TemporaryBuildSpecIdentifier.Last);

            var buildSpecDef = (BuildSpecificationDefinition)scopeService.Envoy.ReferenceDefinition;
            // This can create the default component as a side effect.
            var reference = buildSpecDef.AddNewComponentConfigurationReference(project.GetOrCreateDefaultComponent().DefaultConfiguration);
            buildSpecDef.TopLevelComponentConfigurationReference = reference;
            return buildSpecDef;
        }

        /// <summary>
        /// Determines whether the given scope is the default build spec scope.
        /// </summary>
        /// <param name="scope">The scope to check.</param>
        /// <returns>true if the scope is the default build spec's scope.</returns>
        public static bool IsDefaultBuildSpecScope(this IQualifiedScopeService scope)
        {
            Verifier.VerifyArgumentIsNotNull(scope, "scope");
            // Matches by name only, so any build spec named "Interactive" counts.
            return scope.IsBuildSpecificationScope() && scope.Envoy.Name == DefaultBuildSpecName;
        }

        /// <summary>
        /// Determines whether the given scope is the temporary build spec scope.
        /// </summary>
        /// <param name="scope">The scope to check.</param>
        /// <returns>true if the scope is the temporary build spec's scope.</returns>
        public static bool IsTemporaryBuildSpecScope(this IQualifiedScopeService scope)
        {
            Verifier.VerifyArgumentIsNotNull(scope, "scope");
            return scope.IsBuildSpecificationScope() && scope.Envoy.FullBindingKeywords.Contains(BuildSpecificationDefinition.TemporaryBuildSpecIdentifier.Last);
        }

        private static BuildSpecificationDefinition CreateDefaultBuildSpec(ITargetScopeService targetScope)
        {
            var scopeService = targetScope.AddNewBuildSpecification(DefaultBuildSpecName);

            var buildSpecDef = (BuildSpecificationDefinition)scopeService.Envoy.ReferenceDefinition;

            var defaultComponent = scopeService.Envoy.Project.GetOrCreateDefaultComponent();
            var defaultComponentReference = buildSpecDef.AddNewComponentConfigurationReference(defaultComponent.DefaultConfiguration);
            buildSpecDef.TopLevelComponentConfigurationReference = defaultComponentReference;

            return buildSpecDef;
        }

        /// <summary>
        /// Returns the default build spec envoy if found. Returns null otherwise.
        /// </summary>
        /// <param name="targetScope">The target scope to lookup the default build spec under.</param>
        /// <returns>The default build spec if there is one, null otherwise.</returns>
        public static Envoy GetDefaultBuildSpecEnvoy(this ITargetScopeService targetScope)
        {
            // Unlike GetDefaultComponentEnvoy, this searches the given target scope, not the null
            // target, and it creates nothing.
            var resolvedEnvoys = targetScope.TargetScope.Resolve(DefaultBuildSpecName, new ResolveOptions(AutoResolveModes.None));

            Envoy resolvedEnvoy = null;
            foreach (var envoy in resolvedEnvoys)
            {
                if (resolvedEnvoy != null)
                {
                    ExceptionGenerator.ThrowInvalidState("More than one default build specifications found under the target");
                }
                resolvedEnvoy = envoy;
            }

            return resolvedEnvoy;
        }

        /// <summary>
        /// Returns the default build spec's target scope service if found. Returns null otherwise.
        /// </summary>
        /// <param name="targetScope">The target scope to lookup the default build spec's target scope service under.</param>
        /// <returns>The default build spec's target scope service if there is one, null otherwise.</returns>
        public static ITargetScopeService GetDefaultBuildSpecScope(this ITargetScopeService targetScope)
        {
            var defaultBuildSpecEnvoy = targetScope.GetDefaultBuildSpecEnvoy();
            return defaultBuildSpecEnvoy?.GetTargetScopeService();
        }

        /// <summary>
        /// Returns the default build spec if found. Returns null otherwise.
        /// </summary>
        /// <param name="targetScope">The target scope to lookup the default build spec under.</param>
        /// <returns>The default build spec if there is one, null otherwise.</returns>
        public static BuildSpecificationDefinition GetDefaultBuildSpec(this ITargetScopeService targetScope)
        {
            var envoy = targetScope.GetDefaultBuildSpecEnvoy();
            return (BuildSpecificationDefinition)envoy?.ReferenceDefinition;
        }

        /// <summary>
        /// Gets or creates the default build spec if it doesn't exist.
        /// </summary>
        /// <param name="targetScope">The target scope under which the default build spec's existence should be ensured.</param>
        /// <returns>The default build spec.</returns>
        public static BuildSpecificationDefinition GetOrCreateDefaultBuildSpec(this ITargetScopeService targetScope)
        {
            var defaultBuildSpec = targetScope.GetDefaultBuildSpec();
            if (defaultBuildSpec == null)
            {
                // The default component may be created inside this same transaction.
                using (var transaction = targetScope.Envoy.TransactionManager.BeginTransactionIfNecessary("Create default build specification", TransactionPurpose.User))
                {
                    defaultBuildSpec = CreateDefaultBuildSpec(targetScope);
                    transaction?.Commit();
                }
            }

            return defaultBuildSpec;
        }

        /// <summary>
        /// Determines whether the given element is under the default build spec.
        /// </summary>
        /// <param name="element">The element to examine.</param>
        /// <returns>true if the given element is under the default build spec, otherwise false.</returns>
        public static bool IsUnderDefaultBuildSpec(Element element)
        {
            var buildSpecScope = element?.GetOwningBuildSpecificationScope();
            return buildSpecScope != null && buildSpecScope.Envoy.Name == DefaultBuildSpecName;
        }

        /// <summary>
        /// Returns the build spec's display name.
        /// </summary>
        /// <param name="buildSpec">The build spec to return the name of.</param>
        /// <returns>
        /// The build spec name. If it's the default build spec, then this function
        /// returns an empty string because the default build spec should have a blank
        /// display name.
        /// </returns>
        public static string GetBuildSpecDisplayName(this BuildSpecificationDefinition buildSpec)
        {
            if (buildSpec.ReferencingEnvoy.GetScopeService().IsDefaultBuildSpecScope())
            {
                // The default spec shows a blank name in the UI.
                return string.Empty;
            }

            return buildSpec.Name.Last;
        }

        /// <summary>
        /// Returns the build spec reference's display name.
        /// </summary>
        /// <param name="buildSpecRef">The build spec reference to get the display name of.</param>
        /// <returns>The build spec reference name.</returns>
        public static string GetBuildSpecRefDisplayName(this BuildSpecificationReferenceDefinition buildSpecRef)
        {
            return buildSpecRef.Name.Last;
        }

        /// <summary>
        /// Reparents an envoy under the new sparse envoy manager and performs necessary checks.
        /// </summary>
        /// <param name="envoyToReparent">The envoy to reparent.</param>
        /// <param name="newSparseEnvoyManagerEnvoy">The new sparse envoy manager.</param>
        public static void ReparentEnvoyUnderDefaultComponentSparseEnvoyManager(this Envoy envoyToReparent, Envoy newSparseEnvoyManagerEnvoy)
        {
            // May be null when there is no default component, and then the asserts below fail.
            var defaultComponentEnvoy = GetDefaultComponentEnvoy(envoyToReparent.Project);

            var oldSparseEnvoyManager = envoyToReparent.GetSparseEnvoyManager();
            Log.AssertIsNotNull(3515588063u, oldSparseEnvoyManager, "envoyToReparent is not under an envoy referencing a SparseEnvoyManager.");
            // An unresolved manager throws even in release builds, while the checks that follow
            // are only asserted.
            if (oldSparseEnvoyManager.AssociatedRootEnvoy == null)
            {
                throw new SparseEnvoyManagerNotResolvedException(
                    string.Format(
                        CultureInfo.InvariantCulture,
                        "SparseEnvoyManager {0} is not resolved.",
                        oldSparseEnvoyManager.Name));
            }
            
            Log.Assert(877281350u, ReferenceEquals(oldSparseEnvoyManager.AssociatedRootEnvoy, defaultComponentEnvoy), "The SparseEnvoyManager for envoyToReparent does not refer to the default component.");

            var newSparseEnvoyManager = (SparseEnvoyManager)newSparseEnvoyManagerEnvoy.ReferenceDefinition;
            if (newSparseEnvoyManager.AssociatedRootEnvoy == null)
            {
                throw new SparseEnvoyManagerNotResolvedException(
                    string.Format(
                        CultureInfo.InvariantCulture,
                        "SparseEnvoyManager {0} is not resolved.",
                        newSparseEnvoyManager.Name));
            }
            Log.Assert(2456093762u, ReferenceEquals(newSparseEnvoyManager.AssociatedRootEnvoy, defaultComponentEnvoy), "The new SparseEnvoyManager does not refer to the default component.");

            var envoyName = envoyToReparent.MakeRelativeDependencyName();
            var beginningSegment = envoyName.BeginningSegment;
            // Only envoys at the top level can be moved, because a namespace prefix would not
            // survive the move.
            Log.Assert(7053431u, beginningSegment.IsEmpty, "envoyToReparent is under a namespace.");

            var nameAlreadyUsed = newSparseEnvoyManagerEnvoy.Envoys.Any(envoy => envoy.Name == envoyName);
            Log.Assert(2348165405u, !nameAlreadyUsed, "The new SparseEnvoyManager already has an envoy with the same name as the envoy to reparent.");

            envoyToReparent.ReparentUnder(newSparseEnvoyManagerEnvoy);
        }
    }
}
