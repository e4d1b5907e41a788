using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace NationalInstruments.SourceModel.Mutation.Legacy
{
    /// <summary>
    /// One step of the legacy mutations that <see cref="LegacyMutations"/> runs on a file of a release before the
    /// versioned mutations.
    /// </summary>
    public abstract class LegacyMutation
    {
        /// <summary>
        /// Modifies the root element.
        /// </summary>
        /// <param name="rootElement">The root element.</param>
        /// <param name="fileExtension">The extension of the file.</param>
        /// <param name="addedNamespaces">Collects the namespaces the step adds, with their versions.</param>
        /// <returns>Whether the element changed.</returns>
        public abstract bool Mutate(ref XElement rootElement, string fileExtension, IDictionary<string, Version> addedNamespaces);

        /// <summary>
        /// Gets whether a file extension is that of the files that hold system diagrams (project files).
        /// </summary>
        /// <param name="fileExtension">The file extension.</param>
        /// <returns>Whether it is.</returns>
        protected static bool IsSystemDiagramExtension(string fileExtension)
        {
            return string.Equals(fileExtension, ProjectFileExtension, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>The extension of project files.</summary>
        protected const string ProjectFileExtension = ".lvproject";
    }

    /// <summary>
    /// The legacy steps of release 3 files.
    /// </summary>
    internal static class R3LegacyMutations
    {
        /// <summary>
        /// Gets the steps, in the order they run.
        /// </summary>
        public static IEnumerable<LegacyMutation> All { get; } = new LegacyMutation[]
        {
            new DspDataportCallDirection(),
        };
    }

    /// <summary>
    /// The legacy steps of release 4 files.
    /// </summary>
    internal static class R4LegacyMutations
    {
        /// <summary>
        /// Gets the steps, in the order they run.
        /// </summary>
        public static IEnumerable<LegacyMutation> All { get; } = new LegacyMutation[]
        {
            new MutateUrspRioToDmaPort(),
        };
    }
}
