using NationalInstruments.Core;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.Search;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Restricted.Search.Plugins.IndexPlugin.Content
{
    /// <summary>
    /// Static class for helper methods related to file search and envoys
    /// </summary>
    public static class SearchProjectHelper
    {
        /// <summary>
        /// helper function to determine if the envoy is anywhere in the files pane.
        /// </summary>
        /// <param name="envoy">The envoy to look up.</param>
        /// <returns>True or false depending on if the envoy is in the files pane or not.</returns>
        private static bool EnvoyIsInFilesPane(Envoy envoy)
        {
            // An envoy counts as in the files pane only when it has project item info, is not the
            // project data manager definition and is not hidden. Envoys without project item info
            // are always excluded.
            var projectItemInfo = envoy.GetProjectItemInfo();
            return projectItemInfo != null && envoy.ModelDefinitionType != (BindingKeyword)"NationalInstruments.ProjectExplorer.Modeling.ProjectDataManager" && !projectItemInfo.Hidden;
        }

        /// <summary>
        /// This helper determines whether to include the file in results
        /// </summary>
        /// <param name="envoy">The envoy to look at.</param>
        /// <returns>Bool to indicate whether to include envoy</returns>
        internal static bool IsValidEnvoyForSearch(Envoy envoy)
        {
            // Only envoys that already pass the files pane test are checked further.
            if (!EnvoyIsInFilesPane(envoy))
            {
                return false;
            }

            // No target scope service is not a reason to exclude. Only a scope that is present can
            // exclude the envoy.
            var targetScopeService = envoy.GetTargetScopeService();
            if (targetScopeService != null)
            {
                // A target scope with a non-empty mirror name, or a null target, excludes the
                // envoy.
                if (!targetScopeService.MirrorName.IsEmpty || targetScopeService.IsNullTarget())
                {
                    return false;
                }
            }

            // Envoys tied to a by-reference root are excluded even when they are visible in the
            // files pane.
            if (envoy.IsAssociatedWithByReferenceRoot())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Visits components present in the source model. It visits the EnvoyManagers with 
        /// EnvoySearchFlags value to IncludeSimpleAssemblies and IncludeAnyLevelReferences. 
        /// It does not visit the children of elements whose target scope has a mirror name.
        /// </summary>
        /// <param name="element">Element to check.</param>
        /// <returns>True to visit the element's children; otherwise, false.</returns>
        private static bool VisitComponentsPredicate(Element element)
        {
            // Returning false stops the walk from entering this element's children. Envoy managers
            // outside the two flags are never descended into.
            if (!element.RecurseIntoEnvoyManagers(EnvoySearchFlags.IncludeSimpleAssemblies | EnvoySearchFlags.IncludeAnyLevelReferences))
            {
                return false;
            }

            var targetScopeService = element.GetTargetScopeService();
            if (targetScopeService != null)
            {
                // Children under a scope with a mirror name are skipped, which matches the mirror
                // name exclusion in IsValidEnvoyForSearch.
                if (!targetScopeService.MirrorName.IsEmpty)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// gets the absolute path for an envoy
        /// e.g. made to replace envoys that have been references using "../../" which is confusing
        /// </summary>
        /// <param name="envoy">envoy file to change</param>
        /// <returns>encoded absolute name as a string</returns>
        public static string GetEncodedAbsoluteName(this Envoy envoy)
        {
            return envoy.MakeAbsoluteQualifiedName().ToSerializedString();
        }

        /// <summary>
        /// Gets a reference to all the files within a project. 
        /// </summary>
        /// <param name="project">The project object to lookup.</param>
        /// <returns>List of all files in a project.</returns>
        public static IEnumerable<Envoy> GetAllFilesInProject(this Project project)
        {
            List<Envoy> allFilesInProject;
            // ToList runs inside the using block, so the whole traversal finishes while the
            // hierarchy lock is held. A lazy query here would be enumerated only after the lock is
            // released.
            using (var lockingManager = new SourceModelHierarchyLockingManager())
            {
                allFilesInProject = project.GetDescendantsBreadthFirst(lockingManager, VisitComponentsPredicate).OfType<Envoy>().ToList();
            }

            // This filtering runs after the lock is released and works only on the materialized
            // list.
            var symbolicLinkedFilesInProject =
                allFilesInProject.Where(EnvoyIsInFilesPane).ToList();

            // Linked references that resolve to the same file are collapsed, so each file is
            // searched once.
            var distinctSymbolicLinkedFilesInProject =
                symbolicLinkedFilesInProject.DistinctLinkedReferences();

            return distinctSymbolicLinkedFilesInProject;
        }

        /// <summary>
        /// Gets a typed value from a dictionary, or a fallback value if the key is missing or the value has another type.
        /// </summary>
        /// <typeparam name="T">The type of the value.</typeparam>
        /// <param name="dictionary">The dictionary to look in.</param>
        /// <param name="key">The key to look up.</param>
        /// <param name="fallbackValue">The value returned when no value of the type is found.</param>
        /// <returns>The value for the key, or the fallback value.</returns>
        public static T GetValueFromDictionary<T>(IDictionary<string, object> dictionary, string key, T fallbackValue)
        {
            // A key that maps to null also returns the fallback, because a null value never
            // matches the type test.
            if (dictionary.TryGetValue(key, out var value))
            {
                // A value of another type gives the fallback instead of throwing. For example, an
                // int stored under a key read as string returns the fallback.
                if (!(value is T typedValue))
                {
                    return fallbackValue;
                }
                return typedValue;
            }
            return fallbackValue;
        }

        /// <summary>
        /// Gets the category id of a hit.
        /// </summary>
        /// <param name="hit">The hit.</param>
        /// <returns>The category id, or an empty string.</returns>
        public static string GetCategoryId(this IHit hit)
        {
            return GetValueFromDictionary(hit.Properties, "groupId", string.Empty);
        }

        /// <summary>
        /// Gets the category name of a hit.
        /// </summary>
        /// <param name="hit">The hit.</param>
        /// <returns>The category name, or an empty string.</returns>
        public static string GetCategoryName(this IHit hit)
        {
            return GetValueFromDictionary(hit.Properties, "categoryTitle", string.Empty);
        }

        /// <summary>
        /// Gets the full display name of the category of a hit.
        /// </summary>
        /// <param name="hit">The hit.</param>
        /// <returns>The full display name of the category, or an empty string.</returns>
        public static string GetCategoryFullDisplayName(this IHit hit)
        {
            return GetValueFromDictionary(hit.Properties, "categoryFullDisplayName", string.Empty);
        }

        /// <summary>
        /// Determines whether a hit is on the files pane.
        /// </summary>
        /// <param name="hit">The hit.</param>
        /// <returns>True if the hit has an empty group id; otherwise, false.</returns>
        public static bool IsOnFilePane(this IHit hit)
        {
            // A missing or non-string group id makes both IsOnFilePane and IsInDocument return
            // false. Such a hit is neither on the files pane nor in a document.
            if (!hit.Properties.TryGetValue("groupId", out var groupIdValue))
            {
                return false;
            }

            var groupId = groupIdValue as string;
            if (groupId == null)
            {
                return false;
            }

            return groupId.IsEmpty();
        }

        /// <summary>
        /// Determines whether a hit is in a document.
        /// </summary>
        /// <param name="hit">The hit.</param>
        /// <returns>True if the hit has a non-empty group id; otherwise, false.</returns>
        public static bool IsInDocument(this IHit hit)
        {
            if (!hit.Properties.TryGetValue("groupId", out var groupIdValue))
            {
                return false;
            }

            var groupId = groupIdValue as string;
            if (groupId == null)
            {
                return false;
            }

            return !groupId.IsEmpty();
        }
    }
}
