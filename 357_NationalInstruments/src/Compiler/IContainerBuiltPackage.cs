using System.Collections.Generic;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Represents a container (lib) BuiltPackage (reentrant or packed library)
    /// that knows its members of type CompileSpecification
    /// </summary>
    public interface IContainerBuiltPackage : IBuiltPackage
    {
        /// <summary>
        /// Gets members (CompileSpecification) of the container.
        /// </summary>
        IEnumerable<CompileSpecification> Members { get; }
    }
}
