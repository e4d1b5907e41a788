using System;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using System.Collections.Generic;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using Linking = NationalInstruments.Linking;

namespace NationalInstruments.PackageManagement.SourceModel
{
    /// <summary>
    /// Defines extensions for working with <see cref="PackageDependenciesDefinition"/> Project Files and manipulating and managing their persistent nature.
    /// </summary>
    public static class PackageDependenciesExtensions
    {
        /// <summary>
        /// <para>
        /// Create and return a new <see cref="ILockedSourceFile"/> for the specified project.
        /// </para>
        /// <para>
        /// This function will create a new <see cref="Envoy"/> configured for <see cref="PackageDependenciesDefinition"/> payload with the default
        /// file name in the package dependencies name scope of the project, creating that scope if necessary.
        /// </para>
        /// </summary>
        /// <param name="project">The project.</param>
        /// <returns>The newly created package dependencies file.</returns>
        internal static ILockedSourceFile CreatePackageDependenciesFile(this Project project)
        {
            var targetScope = project.GetOrCreatePackageDependenciesNameScope();
            // The default file name is given, and default NameUniqueness is passed.
            var createInfo = EnvoyCreateInfo.CreateForNew(PackageDependenciesDefinition.ModelDefinitionTypeKeyword, PackageDependenciesDefinition.DefaultFileName, default(NameUniqueness));
            return project.CreateNewFile(targetScope, createInfo);
        }

        /// <summary>
        /// Get all of the package dependency <see cref="Envoy"/>s in the project.
        /// </summary>
        public static IEnumerable<Envoy> GetPackageDependenciesEnvoys(this Project project)
        {
            var packageDependenciesNameScope = project.GetPackageDependenciesNameScope();
            // A project without the scope yields an empty sequence instead of null, so callers can
            // enumerate without a check.
            return packageDependenciesNameScope?.Envoys.Where(e => e.IsPackageDependenciesEnvoy()) ?? Enumerable.Empty<Envoy>();
        }

        /// <summary>
        /// Gets the default package dependencies <see cref="Envoy"/>.
        /// </summary>
        public static Envoy GetDefaultPackageDependenciesEnvoy(this Project project)
        {
            // If more than one envoy is marked default, the first one found in scope order wins.
            return project.GetPackageDependenciesEnvoys().FirstOrDefault(IsDefaultPackageDependenciesEnvoy);
        }

        /// <summary>
        /// Gets whether the envoy is a package dependencies envoy.
        /// </summary>
        public static bool IsPackageDependenciesEnvoy(this Envoy envoy)
        {
            // A null envoy gives false, because the null-conditional comparison sees null, not the
            // keyword.
            return envoy?.ModelDefinitionType == PackageDependenciesDefinition.ModelDefinitionTypeKeyword;
        }

        /// <summary>
        /// Gets whether the package dependencies envoy is the default.
        /// </summary>
        /// <returns></returns>
        public static bool IsDefaultPackageDependenciesEnvoy(this Envoy envoy)
        {
            // This is dependant on using the package dependencies source file Model type
            using (envoy.AcquireModelReadLock())
            {
                // The type check is made first, so the IsDefault property is read only from
                // package dependencies envoys; all other envoys, and those without the property,
                // give false.
                if (envoy.IsPackageDependenciesEnvoy() &&
                    envoy.TryGetValue(PackageDependenciesDefinition.IsDefaultPropertySymbol, out var rawData))
                {
                    // The property is registered as bool with a default of false, so the cast
                    // holds for any stored value.
                    return (bool)rawData;
                }
            }
            return false;
        }

        /// <summary>
        /// <b>For Internal Use Only</b>.
        /// Sets the specified feed wrapper as the default <see cref="PackageDependenciesDefinition"/> feed wrapper for the project.
        /// </summary>
        /// <param name="envoy">The envoy to be set.</param>
        /// <exception cref="ArgumentException">Thrown if the exception does not wrap a <see cref="PackageDependenciesDefinition"/>.</exception>
        /// <exception cref="InvalidOperationException">Thrown if the project already has a default feed wrapper for <see cref="PackageDependenciesDefinition"/>.</exception>
        internal static void SetAsDefaultPackageDependenciesFile(this Envoy envoy)
        {
            if (!envoy.IsPackageDependenciesEnvoy())
            {
                throw new ArgumentException("envoy should refer to PackageDependenciesDefinition.");
            }

            // Only one default per project is allowed; this check and the set below are not
            // atomic, so callers must keep them in one transaction.
            if (envoy.Project.GetDefaultPackageDependenciesEnvoy() != null)
            {
                throw new InvalidOperationException("Project already has a default Envoy for PackageDependenciesDefinition.");
            }

            envoy.SetPropertyValue(PackageDependenciesDefinition.IsDefaultPropertySymbol, true);
        }

        /// <summary>
        /// Get the envoy for the package dependencies name scope in a <see cref="Project"/>,
        /// or null if it is not present.
        /// </summary>
        /// <param name="project">The instance of <see cref="Project"/> for which to return the name scope.</param>
        /// <returns>
        /// An <see cref="Envoy"/> for the instance of <see cref="Linking.QualifiedNameScope"/>.
        /// Or null if it could not be found.
        /// </returns>
        public static Envoy GetPackageDependenciesNameScope(this Project project)
        {
            // Since qualified names allow different string-comparers to be used for the same scope, we must iterate over
            // the entire set of qualified names.  This is O(n) in the number of qualified names registered.
            return project.ChildScopes.OfType<Envoy>().FirstOrDefault(IsPackageDependenciesNameScopingEnvoy);
        }

        /// <summary>
        /// Get the envoy for the package dependencies name scope in a <see cref="Project"/>,
        /// or if no name scope exists, create a new one and return that.
        /// </summary>
        /// <param name="project">The instance of <see cref="Project"/> for which to return the name scope.</param>
        /// <returns>The instance of <see cref="Envoy"/> for the name scope.</returns>
        internal static Envoy GetOrCreatePackageDependenciesNameScope(this Project project)
        {
            // Since qualified names allow different string-comparers to be used for the same scope, we must iterate over
            // the entire set of qualified names.  This is O(n) in the number of qualified names registered.
            var envoy = project.GetPackageDependenciesNameScope();

            // The new scope uses ScopeIdentifier for both its name and its qualified name, which
            // is what IsPackageDependenciesNameScopingEnvoy matches on.
            return envoy ?? project.AddNewScope(PackageDependenciesDefinition.ScopeIdentifier, new QualifiedName(PackageDependenciesDefinition.ScopeIdentifier)).Envoy;
        }

        /// <summary>
        /// Determine if the specified name scoping <see cref="Envoy"/> is a package dependencies name scoping <see cref="Envoy"/>.
        /// </summary>
        /// <param name="envoy">The envoy to check.</param>
        /// <returns>True iff the specified <see cref="Envoy"/> is a package dependencies name scoping <see cref="Envoy"/>.</returns>
        public static bool IsPackageDependenciesNameScopingEnvoy(this Envoy envoy)
        {
            // The name match is ordinal and case-sensitive.
            return envoy is object ? envoy.IsTargetScopingEnvoy() && envoy.Name.Equals(new QualifiedName(PackageDependenciesDefinition.ScopeIdentifier)) : false;
        }
    }
}
