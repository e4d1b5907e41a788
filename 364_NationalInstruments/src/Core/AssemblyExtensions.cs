using System.Reflection;
using IO = NationalInstruments.Core.IO;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Extensions that help with reflecting over assemblies.
    /// </summary>
    public static class AssemblyExtensions
    {
        /// <summary>
        /// Gets the application directory.
        /// </summary>
        /// <value>
        /// The application directory.
        /// </value>
        public static string ApplicationDirectory
        {
            get
            {
                // This is the directory of the assembly that holds this class, not of the entry
                // executable.
                return GetAssemblyDirectory(typeof(AssemblyExtensions).Assembly);
            }
        }

        /// <summary>
        /// Gets the assembly location.
        /// </summary>
        /// <param name="assembly">The assembly.</param>
        public static string GetAssemblyLocation(this Assembly assembly)
        {
            // CodeBase gives the original location as a URI even when shadow-copied, so this
            // yields the source path rather than the shadow copy.
            return IO.LongPath.GetFullPath(new System.Uri(assembly.CodeBase).LocalPath);
        }

        /// <summary>
        /// Gets the directory an assembly is in.
        /// </summary>
        /// <param name="assembly">The assembly to get the directory of.</param>
        public static string GetAssemblyDirectory(Assembly assembly)
        {
            return IO.LongPath.GetDirectoryName(GetAssemblyLocation(assembly));
        }

        /// <summary>
        /// Loads the specified assembly from the specified path into memory.
        /// </summary>
        /// <param name="fullPath">The path to the assembly to load.</param>
        /// <returns>An Assembly instance representing the loaded assembly.</returns>
        public static Assembly Load(string fullPath)
        {
            // The load call follows the domain's shadow-copy setting, so each mode gets its
            // intended file-locking behavior.
            if (System.AppDomain.CurrentDomain.ShadowCopyFiles)
            {
                // LoadFrom honors shadow copying, so the assembly is loaded from the shadow copy
                // location and the original file isn't locked
                return System.Reflection.Assembly.LoadFrom(fullPath);
            }

            // If shadow copying is disabled then we want the file to be loaded and locked while it is in use.
            return System.Reflection.Assembly.LoadFile(fullPath);
        }
    }
}
