using System.Reflection;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LicenseManagement.UI.Common
{
    /// <summary>
    /// Loads an assembly from a file path.
    /// </summary>
    public class AssemblyLoader : IAssemblyLoader
    {
        /// <summary>
        /// Loads assembly from file path
        /// </summary>
        /// <param name="assemblyFilePath">full file path to the assembly</param>
        /// <returns>the loaded assembly</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Reliability", 
            "CA2001:AvoidCallingProblematicMethods", 
            MessageId = "System.Reflection.Assembly.LoadFile", 
            Justification = "Needed to load assembly from a custom location.")]
        public Assembly LoadAssembly(string assemblyFilePath)
        {
            // LoadFile needs an absolute path and loads into its own context; dependencies are not
            // resolved from the assembly's folder automatically.
            return Assembly.LoadFile(assemblyFilePath);
        }
    }
}
