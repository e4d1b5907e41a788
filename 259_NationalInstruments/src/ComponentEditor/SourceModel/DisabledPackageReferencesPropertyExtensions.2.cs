using System.Collections.Generic;
using System.Globalization;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Contains extension methods for <see cref="DisabledPackageReferencesProperty"/>
    /// </summary>
    public static class DisabledPackageReferencesPropertyExtensions
    {
        /// <summary>
        /// Returns the collection of disabled PackageReferences as strings.
        /// </summary>
        /// <param name="project">The Project, containing the disabled references.</param>
        /// <returns>Returns an enumerable of strings representing disabled dependencies.</returns>
        public static IEnumerable<string> GetDisabledPackageReferences(this Project project)
        {
            // The property is registered with an empty enumerable as its default, so a project
            // that has never disabled anything yields an empty sequence.
            return (IEnumerable<string>)project.GetPropertyValue(DisabledPackageReferencesProperty.DisabledPackageReferencesPropertySymbol);
        }

        /// <summary>
        /// Adds a package path to the set of disabled dependencies for this project.
        /// </summary>
        /// <param name="project">The Project, containing the disabled references.</param>
        /// <param name="packagePath">The path to the package that shouldn't be built or delivered in this project.</param>
        public static void AddDisabledPackageReference(this Project project, string packagePath)
        {
            // Null or empty paths are ignored rather than stored.
            if (string.IsNullOrEmpty(packagePath)) return;
            // Paths are stored lowercased with the current culture, so lookups are
            // case-insensitive as long as every caller goes through these methods.
            packagePath = packagePath.ToLower(CultureInfo.CurrentCulture);
            HashSet<string> packageSet = EnumerableHelper.ToHashSet(GetDisabledPackageReferences(project));
            // The property is only set when the set actually changes, so adding a duplicate raises
            // no change notification.
            if (!packageSet.Contains(packagePath))
            {
                packageSet.Add(packagePath);
                project.SetPropertyValue(DisabledPackageReferencesProperty.DisabledPackageReferencesPropertySymbol, packageSet);
            }
        }

        /// <summary>
        /// Removes a package path from the disabled dependencies set for this project.
        /// </summary>
        /// <param name="project">The Project, containing the disabled references.</param>
        /// <param name="packagePath">The path to the package that should be built and delivered again.</param>
        public static void RemoveDisabledPackageReference(this Project project, string packagePath)
        {
            // Paths are lowercased the same way as in the add method, so "Foo" removes an entry
            // added as "foo".
            if (string.IsNullOrEmpty(packagePath)) return;
            packagePath = packagePath.ToLower(CultureInfo.CurrentCulture);
            HashSet<string> packageSet = EnumerableHelper.ToHashSet(GetDisabledPackageReferences(project));
            // Remove returns false when the path was not present. In that case the property is
            // left untouched and no notification is raised.
            if (packageSet.Remove(packagePath))
            {
                project.SetPropertyValue(DisabledPackageReferencesProperty.DisabledPackageReferencesPropertySymbol, packageSet);
            }
        }
    }
}
