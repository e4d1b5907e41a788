using System;
using System.Collections.Generic;
using System.Globalization;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Class used to hold references to disabled package
    /// </summary>
    public static class DisabledPackageReferencesPropertyExtensions
    {
        /// <summary>
        /// Gets the disabled package references.
        /// </summary>
        /// <param name="project">The <see cref="Project"/>.</param>
        public static IEnumerable<string> GetDisabledPackageReferences(this Project project)
        {
            return project.GetPropertyValue<IEnumerable<string>>(DisabledPackageReferencesProperty.DisabledPackageReferencesPropertySymbol);
        }

        /// <summary>
        /// Adds a disabled package to .gcomponent project
        /// </summary>
        /// <param name="project">The <see cref="Project"/>.</param>
        /// <param name="packagePath">The package path of the source file.</param>
        public static void AddDisabledPackageReference(this Project project, string packagePath)
        {
            if (!string.IsNullOrEmpty(packagePath))
            {
                // Paths are lowercased before storage and lookup, so the set holds one entry per
                // path regardless of case; add and remove must lowercase the same way or a stored
                // entry would never match.
                packagePath = packagePath.ToLower(CultureInfo.CurrentCulture); // should not be localized or used in the UI
                // The stored value is copied into a new set, so the property is only changed
                // through the SetPropertyValue call below.
                var disabledReferences = GetDisabledPackageReferences(project).ToHashSet();
                // A path already present leaves the property untouched, so no redundant property
                // change is raised.
                if (!disabledReferences.Contains(packagePath))
                {
                    disabledReferences.Add(packagePath);
                    project.SetPropertyValue(DisabledPackageReferencesProperty.DisabledPackageReferencesPropertySymbol, disabledReferences);
                }
            }
        }

        /// <summary>
        /// Remove a reference from a .gcomponent project
        /// </summary>
        /// <param name="project">The <see cref="Project"/>.</param>
        /// <param name="packagePath">The package path of the source file.</param>
        public static void RemoveDisabledPackageReference(this Project project, string packagePath)
        {
            // Null or empty paths are ignored, matching the add method.
            if (!string.IsNullOrEmpty(packagePath))
            {
                packagePath = packagePath.ToLower(CultureInfo.CurrentCulture); // should not be localized or used in the UI
                var disabledReferences = GetDisabledPackageReferences(project).ToHashSet();
                // Remove returns false when the path was not stored, and then nothing is written
                // back.
                if (disabledReferences.Remove(packagePath))
                {
                    project.SetPropertyValue(DisabledPackageReferencesProperty.DisabledPackageReferencesPropertySymbol, disabledReferences);
                }
            }
        }
    }
}
