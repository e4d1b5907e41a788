using System.Collections.Generic;

namespace NationalInstruments.ProjectExplorer
{
    /// <summary>
    /// The file side of a project item: where it is stored, which other files go with it, and which of them move when
    /// its path changes (written new from its implementers in 267, 259 and 341, whose envoy service factories provide it).
    /// </summary>
    public interface IProjectItemFileSupport
    {
        /// <summary>Gets the full path of the item's file, or an empty string when it has none.</summary>
        string FullPath { get; }

        /// <summary>Gets the full paths of the other files that belong to the item.</summary>
        IEnumerable<string> AdditionalFullPaths { get; }

        /// <summary>
        /// Tells the item its path changed from <paramref name="oldPath"/> to <paramref name="newPath"/>; it answers the
        /// other paths that must change with it (old path, new path).
        /// </summary>
        void OnPathChanged(string newPath, string oldPath, out IEnumerable<KeyValuePair<string, string>> additionalPathsToChange);
    }
}
