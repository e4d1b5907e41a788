using System.Collections.Generic;
using NationalInstruments.Composition;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// What a host knows of its projects' own files. Written new (declared in no part): 259's component members leave
    /// project files out of a component.
    /// </summary>
    public static class ProjectExtensions
    {
        /// <summary>
        /// Gets the file extensions of the host's project files (<see cref="Project.GetProjectFileExtension"/>).
        /// </summary>
        /// <param name="host">The host.</param>
        /// <returns>The extensions, with their dot.</returns>
        public static IEnumerable<string> GetProjectFileExtensions(this ICompositionHost host)
        {
            return new[] { Project.GetProjectFileExtension(host) };
        }
    }
}
