using System;
using System.IO;

namespace NationalInstruments.SourceModel.Envoys
{
    // Written new (309's type definitions and drag handlers, 259/390's component tables and 279's merge scripts tell a
    // file of the project's folder from a loose file by it).
    public partial class Project
    {
        /// <summary>
        /// Gets whether a path lies in the project's folder (the folder of the project file) or below it; a file
        /// elsewhere is a loose file of the project. An unsaved project (no storage path) holds no path.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns>Whether the path is under the project's folder.</returns>
        public bool DoesPathExistUnderProject(string path)
        {
            if (string.IsNullOrEmpty(path) || string.IsNullOrEmpty(StoragePath))
            {
                return false;
            }
            var projectDirectory = Path.GetDirectoryName(Path.GetFullPath(StoragePath));
            if (string.IsNullOrEmpty(projectDirectory))
            {
                return false;
            }
            var fullPath = Path.GetFullPath(path);
            var prefix = projectDirectory.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal)
                ? projectDirectory
                : projectDirectory + Path.DirectorySeparatorChar;
            return fullPath.StartsWith(prefix, StringComparison.OrdinalIgnoreCase);
        }
    }
}
