using System;
using NationalInstruments.Compiler;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Delegate for an exported factory method use to create a dependency.
    /// </summary>
    /// <param name="args">Arguments that describe this dependency to create.</param>
    /// <returns>A new dependency.</returns>
    public delegate DfirDependency DfirDependencyFactoryMethod(DfirDependencyCreationArguments args);
}
