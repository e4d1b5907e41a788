using System;
using System.Reflection;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;


namespace NationalInstruments.Composition
{
    /// <summary>
    /// Object representing settings for a single <see cref="IComponentCatalog"/>.
    /// </summary>
    [Serializable]
    public class ComponentLocationSettings
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentLocationSettings"/> class.
        /// </summary>
        /// <param name="path">The path of the directory to search.</param>
        public ComponentLocationSettings(string path) : this(path, false, false)
        {
            // Nothing to do here
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentLocationSettings"/> class.
        /// </summary>
        /// <param name="path">The path of the directory to search.</param>
        /// <param name="recursive">Indicates whether the component location is recursively enumerated.</param>
        public ComponentLocationSettings(string path, bool recursive) : this(path, recursive, false)
        {
            // Nothing to do here
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentLocationSettings"/> class.
        /// </summary>
        /// <param name="path">The path of the directory to search.</param>
        /// <param name="recursive">Indicates whether the component location is recursively enumerated.</param>
        /// <param name="watchChanges">Indicates whether changes to the component location should be watched.</param>
        public ComponentLocationSettings(string path, bool recursive, bool watchChanges) : this(path, recursive, watchChanges, null)
        {
            // Nothing to do here
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentLocationSettings"/> class.
        /// </summary>
        /// <param name="path">The path of the directory to search.</param>
        /// <param name="recursive">Indicates whether the component location is recursively enumerated.</param>
        /// <param name="watchChanges">Indicates whether changes to the component location should be watched.</param>
        /// <param name="directoryFilter">The filter used to determine whether recursive directory enumeration should stop at the specified directory.</param>
        public ComponentLocationSettings(string path, bool recursive, bool watchChanges, FilterComponentDirectory directoryFilter)
        {
            // Every public constructor funnels here, so a null, empty or relative path is rejected
            // before any field is set; rooted is checked on the raw input, before normalization.
            Verifier.VerifyArgumentIsNotNullOrEmpty(path, nameof(path));
            Verifier.VerifyArgument(path, LongPath.IsPathRooted(path), nameof(path), "ComponentLocation path must be an absolute path.");

            // The normalized form is stored, so two settings built from differently spelled paths
            // to the same directory end up with equal RootPath values.
            RootPath = LongPath.NormalizePath(path);
            Recursive = recursive;
            WatchChanges = watchChanges;
            // A null filter is allowed and is the value all shorter constructors pass.
            DirectoryFilter = directoryFilter;
        }

        /// <summary>
        /// Path of a directory to include in the search.
        /// </summary>
        public string RootPath { get; }

        /// <summary>
        /// If true, search directories recursively.
        /// </summary>
        public bool Recursive { get; set; }

        /// <summary>
        /// If true, attempt to watch for changes to the contents of the directory and to
        /// respond appropriately by updating the container,
        /// </summary>
        /// <remarks>
        /// <para>
        /// If <see cref="WatchChanges">WatchChanges</see> is false, the files in the directory
        /// are snapshot when the container is created and no changes are watched.
        /// </para>
        /// <para>
        /// File system changes are not guaranteed to be detected promptly, so if you absolutely need a
        /// lock-down composition, use <see cref="WatchChanges">WatchChanges</see> = false.
        /// </para>
        /// </remarks>
        public bool WatchChanges { get; set; }

        /// <summary>
        /// Optional component directory filter delegate.
        /// </summary>
        public FilterComponentDirectory DirectoryFilter { get; set; }

        /// <summary>
        /// Builds component location settings for an installed assembly. The catalog path is evaluated relative to the <paramref name="location"/>.
        /// </summary>
        /// <param name="location">The binary assembly.</param>
        /// <param name="relativePath">The relative path is relative to the <paramref name="location"/>.</param>
        /// <param name="recursive">Indicates whether the component location is recursively enumerated.</param>
        /// <param name="watchChanges">Indicates whether changes to the component location should be watched.</param>
        /// <returns>The <see cref="ComponentLocationSettings"/>.</returns>
        public static ComponentLocationSettings BuildLocationSettings(Assembly location, string relativePath, bool recursive, bool watchChanges)
        {
            return BuildLocationSettings(location, relativePath, recursive, watchChanges, null);
        }

        /// <summary>
        /// Builds component location settings for an installed assembly. The catalog path is evaluated relative to the <paramref name="location"/>.
        /// </summary>
        /// <param name="location">The binary assembly.</param>
        /// <param name="relativePath">The relative path is relative to the <paramref name="location"/>.</param>
        /// <param name="recursive">Indicates whether the component location is recursively enumerated.</param>
        /// <param name="watchChanges">Indicates whether changes to the component location should be watched.</param>
        /// <param name="directoryFilter">The filter used to determine whether recursive directory enumeration should stop at the specified directory.</param>
        /// <returns>The <see cref="ComponentLocationSettings"/>.</returns>
        public static ComponentLocationSettings BuildLocationSettings(Assembly location, string relativePath, bool recursive, bool watchChanges, FilterComponentDirectory directoryFilter)
        {
            // The assembly's own directory is the base, so a relativePath of "Plugins" for an
            // assembly in C:\App yields C:\App\Plugins; the result must still be rooted or the
            // constructor throws.
            return new ComponentLocationSettings(LongPath.Combine(LongPath.GetDirectoryName(location.GetAssemblyLocation()), relativePath),
                recursive, watchChanges, directoryFilter);
        }
    }
}
