using System.Collections.Generic;
using System.Reflection;

namespace NationalInstruments.ExternalCode.SourceModel
{
    /// <summary>
    /// Provides the names of loaded .NET Assemblies.
    /// </summary>
    public interface IDotNetAssemblyListProvider
    {
        /// <summary>
        /// Get a list of names of all the assemblies loaded by this process.
        /// </summary>
        IEnumerable<AssemblyName> AssemblyNames { get; }
    }

    internal enum AssemblyResolveOption
    {
        /// <summary>
        /// Declared first, so this is value 0 and what default(AssemblyResolveOption) gives, not
        /// None.
        /// </summary>
        ResolveByComparingWithSearchPaths,

        None,
    }
}
