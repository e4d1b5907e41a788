using System.Collections.Generic;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// A target that can report the functions exported by an external code library.
    /// </summary>
    public interface IExternalCodeTarget
    {
        /// <summary>
        /// Gets the functions exported by the library at the given path.
        /// </summary>
        /// <param name="libraryPath">The path of the library.</param>
        IReadOnlyDictionary<string, string> GetExportedFunctions(string libraryPath);
    }
}
