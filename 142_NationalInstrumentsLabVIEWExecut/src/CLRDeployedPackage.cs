using System.Reflection;
using NationalInstruments.LabVIEW.ExecutionFramework.Interfaces;

namespace NationalInstruments.LabVIEW.ExecutionFramework
{
    /// <summary>
    /// Wraps a CLRBuiltPackage; the assembly and VIInfo are always read through the wrapped
    /// package.
    /// </summary>
    public class CLRDeployedPackage : IDeployedPackage
    {
        CLRBuiltPackage _package;
        /// <summary>
        /// Needed for dumps and actually getting the calling type
        /// </summary>
        public Assembly GeneratedAssembly
        {
            get { return _package.GeneratedAssembly; }
        }

        /// <summary>
        /// All else flows from here
        /// </summary>
        public VIInfo VIInfo
        {
            get { return _package.VIInfo; }
        }

        public CLRDeployedPackage(CLRBuiltPackage package)
        {
            _package = package;
        }

        /// <summary>
        /// Construct a deployed package directly from an assembly, type name and VI name
        /// </summary>
        /// <param name="generatedAssembly"></param>
        /// <param name="typeName"></param>
        /// <param name="viName"></param>
        public CLRDeployedPackage(Assembly generatedAssembly, string typeName, string viName)
        {
            // Builds its own package, so two packages made from the same arguments are distinct
            // objects.
            _package = new CLRBuiltPackage(generatedAssembly, typeName, viName);
        }
    }
}
