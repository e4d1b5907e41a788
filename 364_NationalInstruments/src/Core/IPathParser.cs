using NationalInstruments.DataValues;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Reads and writes the paths of one operating system: splits a path string into its parts (used to trim long
    /// paths for display) and converts between path strings and <see cref="NIPath"/>.
    /// </summary>
    public interface IPathParser
    {
        /// <summary>
        /// Gets the character that separates the directories of a path.
        /// </summary>
        char DirectorySeparatorChar { get; }

        /// <summary>
        /// Gets the part of <paramref name="path"/> after its last separator.
        /// </summary>
        string GetFileName(string path);

        /// <summary>
        /// Gets the root of <paramref name="path"/> (empty when it is relative).
        /// </summary>
        string GetPathRoot(string path);

        /// <summary>
        /// Gets <paramref name="path"/> without its last part: empty when it has no directory, null when it is a root.
        /// </summary>
        string GetDirectoryName(string path);

        /// <summary>
        /// Converts a path string to an <see cref="NIPath"/>.
        /// </summary>
        NIPath ParsePath(string path);

        /// <summary>
        /// Converts <paramref name="path"/> to a path string.
        /// </summary>
        string ToString(NIPath path);
    }
}
