using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;

namespace NationalInstruments.NativeTarget.Compiler.Dfir
{
    /// <summary>
    /// Base class for a dependency on an external non-NativeTarget assembly.
    /// </summary>
    public abstract class ExternalAssemblyDfirDependencyBase : LinkingMessageDfirDependency
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="assemblyName">Full name of the assembly</param>
        /// <param name="dependeeName">Name of the dependee that this dependency also applies to.</param>
        /// <param name="mustBeDeployed">True if assembly must be deployed when complie/link or false otherwise.</param>
        protected ExternalAssemblyDfirDependencyBase(string assemblyName, DfirDependencyName dependeeName, bool mustBeDeployed)
            : base(dependeeName, mustBeDeployed)
        {
            // The assembly name is not checked for null.
            this.AssemblyName = assemblyName;
        }

        /// <summary>
        /// Name of the assembly.
        /// </summary>
        public string AssemblyName
        {
            get;
        }
    }
}
