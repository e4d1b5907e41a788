using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace NationalInstruments.ExternalCode.SourceModel
{
    #region Assembly loading API

    /// <summary>
    /// An aggregate class that includes all the parameters needed to find and load an Assembly.
    /// </summary>
    [Serializable]
    internal struct AssemblySearchOptions
    {
        /// <summary>
        /// Full name of the assembly to be found.
        /// </summary>
        internal string FullName { get; }

        /// <summary>
        /// Resolve option to use for the search. See <see cref="AssemblyResolveOption"/>.
        /// </summary>
        internal AssemblyResolveOption ResolveOptionForMainAssembly { get; }

        /// <summary>
        /// Gets collection of paths to search for main assembly. Returns null if <see cref="ResolveOptionForMainAssembly"/> is not <see cref="AssemblyResolveOption.UseCodeBasedApi"/>.
        /// </summary>
        internal IEnumerable<string> SearchPathsForMainAssembly { get; }

        /// <summary>
        /// Specifies if the search for dependent assemblies should be recursive or non-recursive. If true, the search is recursive (default search mode in several versions of .NET Framework is recursive)
        /// and all the assemblies referenced, directly and indirectly, are searched for. If false the search is non-recursive and only the assemblies directly referenced are searched for. 
        /// </summary>
        internal bool RecursivelySearchAllDependencies { get; }

        /// <summary>
        /// Resolve option to use for the search. See <see cref="AssemblyResolveOption"/>.
        /// </summary>
        internal AssemblyResolveOption ResolveOptionForDependencyAssemblies { get; }

        /// <summary>
        /// Collection of paths to search for dependency assemblies. Returns null if <see cref="ResolveOptionForDependencyAssemblies"/> is not <see cref="AssemblyResolveOption.UseCodeBasedApi"/>.
        /// </summary>
        internal IEnumerable<string> SearchPathsForDependencyAssemblies { get; }

        /// <summary>Initializing a new instance of the struct.</summary>
        /// <param name="assemblyName">Name of the assembly passed in.</param>
        public AssemblySearchOptions(AssemblyName assemblyName)
        {
            // The defaults are no resolve options, no paths and a non-recursive search, matching
            // the documented rule that path collections are null unless the code-based API is
            // chosen.
            FullName = assemblyName.FullName;
            ResolveOptionForMainAssembly = AssemblyResolveOption.None;
            SearchPathsForMainAssembly = null;
            // Only the direct references of the main assembly are searched unless the full
            // constructor asks for a recursive search.
            RecursivelySearchAllDependencies = false;
            ResolveOptionForDependencyAssemblies = AssemblyResolveOption.None;
            SearchPathsForDependencyAssemblies = null;
        }

        /// <summary>Initializing a new instance of the struct.</summary>
        /// <param name="assemblyName">Name of the assembly passed in.</param>
        /// <param name="resolveOptionForMainAssembly">Resolve option to use for the search. See NationalInstruments.ExternalCode.SourceModel.AssemblyResolveOption.</param>
        /// <param name="searchPathsForMainAssembly">Paths to search for main assembly.</param>
        public AssemblySearchOptions(AssemblyName assemblyName, AssemblyResolveOption resolveOptionForMainAssembly, IEnumerable<string> searchPathsForMainAssembly)
        {
            // The main assembly gets the given option and paths while dependencies keep their
            // defaults, so this overload never searches dependency paths.
            FullName = assemblyName.FullName;
            ResolveOptionForMainAssembly = resolveOptionForMainAssembly;
            // The collection is stored as passed, not copied, so later changes to the caller's
            // sequence show through this struct.
            SearchPathsForMainAssembly = searchPathsForMainAssembly;
            RecursivelySearchAllDependencies = false;
            ResolveOptionForDependencyAssemblies = AssemblyResolveOption.None;
            SearchPathsForDependencyAssemblies = null;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NationalInstruments.ExternalCode.SourceModel.AssemblySearchOptions"/> struct.
        /// </summary>
        /// <param name="assemblyName">Assembly name.</param>
        /// <param name="resolveOptionForMainAssembly">Resolve option to use for the search of main assembly. See <see cref="NationalInstruments.ExternalCode.SourceModel.AssemblyResolveOption"/>.</param>
        /// <param name="searchPathsForMainAssembly">Collection of paths to search for main assembly.</param>
        /// <param name="recursivelySearchAllDependencies">If true, the search for dependency assemblies is recursive.</param>
        /// <param name="resolveOptionForDependencyAssemblies">Resolve option to use for the search of dependency assemblies. See <see cref="NationalInstruments.ExternalCode.SourceModel.AssemblyResolveOption"/>.</param>
        /// <param name="searchPathsForDependencyAssemblies">Collection of paths to search for dependency assemblies.</param>
        public AssemblySearchOptions(AssemblyName assemblyName, AssemblyResolveOption resolveOptionForMainAssembly, IEnumerable<string> searchPathsForMainAssembly, bool recursivelySearchAllDependencies, AssemblyResolveOption resolveOptionForDependencyAssemblies, IEnumerable<string> searchPathsForDependencyAssemblies)
        {
            // Every field is taken from the arguments; no check links the resolve options to
            // whether the path collections are null.
            FullName = assemblyName.FullName;
            ResolveOptionForMainAssembly = resolveOptionForMainAssembly;
            SearchPathsForMainAssembly = searchPathsForMainAssembly;
            RecursivelySearchAllDependencies = recursivelySearchAllDependencies;
            ResolveOptionForDependencyAssemblies = resolveOptionForDependencyAssemblies;
            SearchPathsForDependencyAssemblies = searchPathsForDependencyAssemblies;
        }
    }

    /// <summary>
    /// Result of assembly load operation by the AssemblyLoader.
    /// </summary>
    [Serializable]
    internal struct AssemblyLoadResult
    {
        /// <summary>
        /// This is the HResult that a FileLoadException carries when the framework blocks loading
        /// an assembly.
        /// </summary>
        private const int HResultForBlockedAssemblyError = unchecked((int)0x80131515); 

        /// <summary>
        /// Set only by the constructors, so it never changes after construction.
        /// </summary>
        internal bool WasAssemblyLoaded { get; }
        internal bool IsAssemblyPresentInGac { get; }
        internal IEnumerable<AssemblyName> ReferencedAssemblies { get; }
        /// <summary>
        /// These four properties have setters so the loader can fill in dependency results after
        /// the main assembly result exists; because this is a struct, each copy changes on its own.
        /// </summary>
        internal bool AreAllNonGacDependencyAssembliesFound { get; set; }
        internal IEnumerable<AssemblyName> NonGacDependencyAssemblies { get; set; }
        internal IReadOnlyList<AssemblyName> MissingOrInvalidNonGacDependencyAssemblies { get; set; }
        internal IReadOnlyList<AssemblyName> AssembliesFromRemoteSource { get; set; }

        /// <summary>
        /// A FileLoadException with any other HResult is not treated as blocked.
        /// </summary>
        internal static bool IsBlockedAssembly(Exception exception)
        {
            // This special check is used here since if a file is loaded from remote source, the framework blocks it.
            return 
                exception is FileLoadException
#pragma warning disable CA1508, CPR062 // Avoid dead conditional code
                && exception.HResult == HResultForBlockedAssemblyError; // See http://msdn.microsoft.com/en-us/library/system.io.fileloadexception.hresult.aspx
#pragma warning restore CA1508, CPR062 // Avoid dead conditional code
        }

        /// <summary>
        /// Only a file-not-found error counts as missing; a load failure for any other reason is
        /// not reported through this check.
        /// </summary>
        internal static bool IsMissingOrInvalidAssembly(Exception exception)
        {
            return exception is FileNotFoundException;
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="NationalInstruments.ExternalCode.SourceModel.AssemblyLoadResult"/> struct.
        /// </summary>
        /// <param name="wasAssemblyLoaded">If true, the main assembly was loaded.</param>
        public AssemblyLoadResult(bool wasAssemblyLoaded)
        {
            // Every collection starts empty rather than null, so readers can enumerate without
            // null checks.
            WasAssemblyLoaded = wasAssemblyLoaded;
            IsAssemblyPresentInGac = false;
            ReferencedAssemblies = Enumerable.Empty<AssemblyName>();
            AreAllNonGacDependencyAssembliesFound = false;
            NonGacDependencyAssemblies = Enumerable.Empty<AssemblyName>();
            MissingOrInvalidNonGacDependencyAssemblies = new List<AssemblyName>();
            AssembliesFromRemoteSource = new List<AssemblyName>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NationalInstruments.ExternalCode.SourceModel.AssemblyLoadResult"/> struct.
        /// </summary>
        /// <param name="missingOrInvalidNonGacDependencyAssemblies">List of missing or invalid dependencies.</param>
        /// <param name="assembliesFromRemoteSource">List of assemblies loaded from a remote source.</param>
        public AssemblyLoadResult(IEnumerable<AssemblyName> missingOrInvalidNonGacDependencyAssemblies, IEnumerable<AssemblyName> assembliesFromRemoteSource)
            : this(false)
        {
            // ToList snapshots the inputs, so later changes to the caller's sequences do not
            // affect this result; a null argument throws.
            MissingOrInvalidNonGacDependencyAssemblies = missingOrInvalidNonGacDependencyAssemblies.ToList();
            AssembliesFromRemoteSource = assembliesFromRemoteSource.ToList();
        }

        /// <summary>
        /// Intializes a new instance of the <see cref="NationalInstruments.ExternalCode.SourceModel.AssemblyLoadResult"/> struct.
        /// </summary>
        /// <param name="wasAssemblyLoaded">If true, the main assembly was loaded successfully.</param>
        /// <param name="isAssemblyPresentInGac">True if the assembly is present in the GAC.</param>
        /// <param name="referencedAssemblies">Other assemblies that are referenced by main assembly.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "ICS@1016:Prefix field access with object instance or class name.", Justification = "Can use 'this' to assign IsAssemblyPresentInGac (current code)")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "ICS@1016:Prefix field access with object instance or class name.", Justification = "Can use 'this' to assign ReferencedAssemblies (current code)")]
        public AssemblyLoadResult(bool wasAssemblyLoaded, bool isAssemblyPresentInGac, IEnumerable<AssemblyName> referencedAssemblies)
        {
            // Fields are assigned before the check so that every field of the struct is set by the
            // time the throw can run.
            WasAssemblyLoaded = wasAssemblyLoaded;
            IsAssemblyPresentInGac = isAssemblyPresentInGac;
            // A null referencedAssemblies is stored as is, unlike the other constructors, which
            // use an empty sequence.
            ReferencedAssemblies = referencedAssemblies;
            // A GAC assembly is always loaded, so claiming presence in the GAC without a load is
            // rejected.
            if (IsAssemblyPresentInGac && !wasAssemblyLoaded)
            {
                throw new ArgumentException("If assembly is present in GAC, wasAssemblyLoaded parameter should be true.");
            }
            AreAllNonGacDependencyAssembliesFound = false;
            NonGacDependencyAssemblies = Enumerable.Empty<AssemblyName>();
            MissingOrInvalidNonGacDependencyAssemblies = new List<AssemblyName>();
            AssembliesFromRemoteSource = new List<AssemblyName>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NationalInstruments.ExternalCode.SourceModel.AssemblyLoadResult"/> structure.
        /// </summary>
        /// <param name="assemblyInfoResult">Information for the assembly to load.</param>
        public AssemblyLoadResult(AssemblyLoadResult assemblyInfoResult)
        {
            // This is a shallow copy; the collections are shared with the source result.
            WasAssemblyLoaded = assemblyInfoResult.WasAssemblyLoaded;
            IsAssemblyPresentInGac = assemblyInfoResult.IsAssemblyPresentInGac;
            ReferencedAssemblies = assemblyInfoResult.ReferencedAssemblies;
            AreAllNonGacDependencyAssembliesFound = assemblyInfoResult.AreAllNonGacDependencyAssembliesFound;
            NonGacDependencyAssemblies = assemblyInfoResult.NonGacDependencyAssemblies;
            MissingOrInvalidNonGacDependencyAssemblies = assemblyInfoResult.MissingOrInvalidNonGacDependencyAssemblies;
            AssembliesFromRemoteSource = assemblyInfoResult.AssembliesFromRemoteSource;
        }
    }

    #endregion
} 
