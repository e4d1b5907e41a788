using System.Collections.Generic;
using System.Linq;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.AutoLayout;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Extensions for working with the build specification types.
    /// </summary>
    public static class BuildSpecificationExtensions
    {
        /// <summary>
        /// Indicates whether an IQualifiedScopeService is a build specification scope.
        /// </summary>
        /// <param name="scope">The IQualifiedScopeService to determine whether it is a build specification scope.</param>
        /// <returns>True if the IQualifiedScopeService is a build specification scope.  False otherwise.</returns>
        public static bool IsBuildSpecificationScope(this IQualifiedScopeService scope)
        {
            return scope.Envoy.IsBuildSpecificationEnvoy();
        }

        /// <summary>
        /// Adds a new build specification scope with the specified name.
        /// </summary>
        /// <param name="parent">The parent to use when adding the scope.</param>
        /// <param name="name">The new name of the build specification.</param>
        /// <returns>The newly added scope.</returns>
        public static ITargetScopeService AddNewBuildSpecification(this ITargetScopeService parent, QualifiedName name)
        {
            return parent.Envoy.AddNewScope(BuildSpecificationDefinition.ModelDefinitionTypeKeyword, name);
        }

        /// <summary>
        /// Gets the child build specification scopes of an ITargetScopeService.
        /// </summary>
        /// <param name="parent">The parent to use when determining the child build specification scopes.</param>
        /// <returns>The list of build specification scopes.</returns>
        public static IEnumerable<ITargetScopeService> GetChildBuildSpecificationScopes(
            this ITargetScopeService parent)
        {
            return parent.Envoy.GetChildTargetScopes().Where(scope => scope.IsBuildSpecificationScope());
        }

        /// <summary>
        /// Gets the top level configuration reference for a build specification scope.
        /// </summary>
        /// <param name="buildSpecificationScope">The build specification scope to use when determining the top level configuration.</param>
        /// <returns>The top level configuration reference or null if the scope is not a
        /// build specification scope.</returns>
        public static ComponentConfigurationReference GetTopLevelConfigurationReference(
            this ITargetScopeService buildSpecificationScope)
        {
            // Scopes that are not build specifications give null rather than an invalid cast; a
            // null definition gives null as well through the null-conditional access.
            return !buildSpecificationScope.IsBuildSpecificationScope()
                ? null
                : ((BuildSpecificationDefinition)buildSpecificationScope.Envoy.ReferenceDefinition)?
                .TopLevelComponentConfigurationReference;
        }

        /// <summary>
        /// Uses an Element to find its containing BuildSpecificationDefinition.
        /// If it is not contained in a BuildSpecification the method will return null.
        /// </summary>
        /// <param name="element">The element to use to find the BuildSpecificationDefinition.</param>
        /// <returns>The scope for the BuildSpecificationDefinition containing this scope.</returns>
        public static ITargetScopeService GetOwningBuildSpecificationScope(this Element element)
        {
            ITargetScopeService owningScope;
            // Only the first lookup runs under the read lock; each recursive step takes its own
            // lock on the next element.
            using (element.AcquireModelReadLock())
            {
                owningScope = element.GetSelfOwningTargetScope();
            }
            if (owningScope == null)
            {
                return null;
            }
            if (owningScope.IsBuildSpecificationScope())
            {
                return owningScope;
            }
            // A real target or the null target ends the upward search, so a build specification is
            // never looked for beyond the target that holds the element.
            if (owningScope.Envoy.IsTrueTargetScopingEnvoy() || owningScope.Envoy.IsNullTarget())
            {
                return null;
            }
            // When the element is its own owning scope, the search moves on from the scope that
            // owns it; otherwise the same scope would be found again and the recursion would never
            // end.
            return owningScope.Envoy != element
                ? GetOwningBuildSpecificationScope(owningScope.Envoy)
                : GetOwningBuildSpecificationScope(element.GetOwningTargetScope().Envoy);
        }

        /// <summary>
        /// Determines if an element is a build specification envoy.
        /// </summary>
        /// <param name="element">The element to use when determining the build specification envoy.</param>
        /// <returns>True if the element is an envoy and the deepest overriding key is for build specifications.  False
        /// if the element is not an envoy or the deepest overriding key is not for build specifications.</returns>
        public static bool IsBuildSpecificationEnvoy(this Element element)
        {
            // Any element that is not an envoy gives false.
            return element is Envoy envoy && IsBuildSpecificationEnvoy(envoy);
        }

        /// <summary>
        /// The ComponentDefinition referenced by the given ComponentConfigurationReference or null
        /// if the component configuration is not set, or there is no component definition.
        /// </summary>
        /// <param name="componentConfigurationReference">The component configuration reference to use when getting the component definition.</param>
        /// <returns>The resultant definition.</returns>
        public static ComponentDefinition GetComponentDefinition(
            this ComponentConfigurationReference componentConfigurationReference)
        {
            // Gives null when the reference has no configuration set.
            return componentConfigurationReference.Configuration?.ComponentDefinition;
        }

        /// <summary>
        /// Determines if an envoy is a build specification envoy.
        /// </summary>
        /// <param name="envoy">The envoy to use when determining the build specification envoy.</param>
        /// <returns>True if the deepest overriding key is for build specifications.  False if the envoy is not 
        /// the deepest overriding key is not for build specifications.</returns>
        public static bool IsBuildSpecificationEnvoy(this Envoy envoy)
        {
            // Only the envoy's ModelDefinitionType is compared against the build specification
            // keyword.
            return envoy.ModelDefinitionType == BuildSpecificationDefinition.ModelDefinitionTypeKeyword;
        }
    }
}
