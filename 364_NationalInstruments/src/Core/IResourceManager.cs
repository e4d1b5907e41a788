using System.Reflection;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Reads the localized strings of assemblies.
    /// </summary>
    public interface IResourceManager
    {
        /// <summary>
        /// Gets a string of an assembly's resources.
        /// </summary>
        /// <param name="assembly">The assembly, or null.</param>
        /// <param name="name">The string's name.</param>
        /// <returns>The string, or null when the assembly has none of the name.</returns>
        string LoadString(Assembly assembly, string name);
    }
}
