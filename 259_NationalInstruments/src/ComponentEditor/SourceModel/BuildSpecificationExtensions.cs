/*
 * Extension methods that recognise build specification envoys and scopes, create and list them
 * under a target scope, and move envoys between component configuration references. Every scope
 * check ends in the Envoy overload of IsBuildSpecificationEnvoy, which compares the model
 * definition type with the build specification keyword. GetOwningBuildSpecificationScope climbs
 * owning target scopes recursively until it meets a build specification, a true target scoping
 * envoy or the null target. MoveToComponentConfigurationReference builds on these helpers: it
 * validates both references, finds the destination build specification, recreates the old parent
 * there, then reparents.
 */
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "These are all legitimately separate types, so this class really is coupled to a lot of things")]
    public static class BuildSpecificationExtensions
    {
        public static bool IsBuildSpecificationScope(this IQualifiedScopeService scope) => scope.Envoy.IsBuildSpecificationEnvoy();

        /// <summary>
        /// The new scope gets the build specification keyword as its model definition type, so
        /// IsBuildSpecificationScope is true for the result.
        /// </summary>
        public static ITargetScopeService AddNewBuildSpecification(this ITargetScopeService parent, QualifiedName name) =>
            parent.Envoy.AddNewScope(BuildSpecificationDefinition.ModelDefinitionTypeKeyword, name);

        /// <summary>
        /// Only direct child target scopes are searched; build specifications nested deeper are not
        /// returned.
        /// </summary>
        public static IEnumerable<ITargetScopeService> GetChildBuildSpecificationScopes(this ITargetScopeService parent) =>
            parent.Envoy.GetChildTargetScopes().Where(scope => scope.IsBuildSpecificationScope());

        public static ComponentConfigurationReference GetTopLevelConfigurationReference(this ITargetScopeService buildSpecificationScope)
        {
            // Other scopes give null instead of throwing, so callers must handle a null result.
            if (!buildSpecificationScope.IsBuildSpecificationScope())
            {
                return null;
            }

            // The cast relies on a build specification scope's reference definition being a
            // BuildSpecificationDefinition; a missing definition yields null through the
            // null-conditional.
            return ((BuildSpecificationDefinition)buildSpecificationScope.Envoy.ReferenceDefinition)?.TopLevelComponentConfigurationReference;
        }

        public static ITargetScopeService GetOwningBuildSpecificationScope(this Element element)
        {
            ITargetScopeService owningScope;
            // Only this single lookup holds the read lock; each recursive call takes its own lock
            // for its own level.
            using (element.AcquireModelReadLock())
            {
                owningScope = element.GetOwningTargetScope();
            }

            if (owningScope != null)
            {
                if (owningScope.IsBuildSpecificationScope())
                {
                    return owningScope;
                }
                else if (owningScope.Envoy.IsTrueTargetScopingEnvoy() || owningScope.Envoy.IsNullTarget())
                {
                    return null;
                }
                else
                {
                    // Any other owning scope is an intermediate level, so the climb continues from
                    // that scope's envoy.
                    return GetOwningBuildSpecificationScope(owningScope.Envoy);
                }
            }

            return null;
        }

        /// <summary>
        /// Non-envoy elements are never build specifications.
        /// </summary>
        public static bool IsBuildSpecificationEnvoy(this Element element) =>
            element is Envoy envoy && envoy.IsBuildSpecificationEnvoy();

        /// <summary>
        /// Get the <see cref="ComponentDefinition"/> of the target component associated with <paramref name="componentConfigurationReference"/>.
        /// </summary>
        public static ComponentDefinition GetComponentDefinition(this ComponentConfigurationReference componentConfigurationReference) =>
            componentConfigurationReference.Configuration.ComponentDefinition;

        public static Envoy PullComponentItem(this ComponentConfigurationReference componentConfigurationReference, Envoy itemEnvoy)
        {
            var buildSpecificationScope = componentConfigurationReference.GetOwningBuildSpecificationScope();
            // The item is found in the reference's owning build specification by its relative
            // dependency name, not by object identity.
            var targetRelativeName = itemEnvoy.MakeRelativeDependencyName();
            return buildSpecificationScope.PullEnvoyUsingSparseEnvoyManagerUnsafe(targetRelativeName);
        }

        public static void MoveToComponentConfigurationReference(this Envoy envoy, ComponentConfigurationReference newReference)
        {
            var currentReference = envoy.GetOwningComponentConfigurationReference();
            // Moving is allowed only between configurations of the same component definition, and
            // the envoy must already belong to some reference.
            if (currentReference is null
                || currentReference.Configuration.ComponentDefinition != newReference.Configuration.ComponentDefinition)
            {
                ExceptionGenerator.ThrowArgument(nameof(newReference), "Either envoy is not associated with a component configuration reference or the associated reference and the given reference don't refer to configurations of the same component.");
            }

            var newBuildSpecificationScope = newReference.GetOwningBuildSpecificationScope();
            // Auto-resolve is off; a same-named envoy blocks the move only when it already sits
            // under newReference, not under another reference in that build specification.
            var copySameNameEnvoy = newBuildSpecificationScope.Scope.Resolve(envoy.MakeRelativeDependencyName(), new ResolveOptions(AutoResolveModes.None)).FirstOrDefault();
            if (copySameNameEnvoy != null && copySameNameEnvoy.GetOwningComponentConfigurationReference() == newReference)
            {
                throw ExceptionGenerator.InvalidOperation("An envoy with the same qualified name as the given envoy already exists under the given component configuration reference.");
            }

            var oldBuildSpecificationScope = envoy.GetOwningBuildSpecificationScope();
            var oldScope = envoy.GetOwningScope();
            Envoy newParent;
            // For an envoy nested in a scope below the build specification, the parent with the
            // same relative name is pulled into the destination, and First throws if none is
            // produced.
            if (oldScope != oldBuildSpecificationScope)
            {
                var oldParentRelativeName = oldScope.Envoy.MakeRelativeDependencyName();
                newParent = newBuildSpecificationScope.PullScopingEnvoyUsingSparseEnvoyManagerUnsafe(oldParentRelativeName).First();
            }
            else
            {
                newParent = newReference.ComponentEnvoy;
            }

            // All checks run before this step, so a failed check leaves the envoy where it was.
            envoy.ReparentUnder(newParent);
        }

        public static bool IsBuildSpecificationEnvoy(this Envoy envoy) =>
            envoy.ModelDefinitionType == BuildSpecificationDefinition.ModelDefinitionTypeKeyword;
    }
}
