using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// A interface to resolve names in the compiler when any names in the semantic layer don't locally exist
    /// or locally exist and are not in the profile of the one you're describing.
    /// </summary>
    public interface ICompileResolver
    {
        /// <summary>
        /// Optionally provide TargetScopeService for other target related functionality.
        /// </summary>
        ITargetScopeService TargetScopeService { get; }

        /// <summary>
        /// Resolves the name to a collection EnvoyInfo's with given file path
        /// </summary>
        /// <param name="dependencyName">The absolute, relative, or simple name</param>
        /// <returns>The found collection of EnvoyInfo's if found</returns>
        Task<IEnumerable<EnvoyInfo>> ResolveDependencyAsync(QualifiedName dependencyName);

        /// <summary>
        /// Resolves the CompilableEnvoyName to an EnvoyInfo.
        /// This is optimized so that a Envoy with a path that starts with same locations
        /// will be much faster then the general case. A general case can still optimize, but
        /// an operating system cache will likely handle loading the file off of disk, and then
        /// EnvoyFactory will likely cache the EnvoyInfo.
        /// </summary>
        /// <param name="envoyName">The light weight name to looking for.</param>
        /// <returns>A task representing the async operation with a resulting EnvoyInfo, or null if not found.</returns>
        Task<EnvoyInfo> FindEnvoyInfoAsync(CompilableEnvoyName envoyName);

        /// <summary>
        /// Resolves the name to a collection of fully resolved, absolute, CompilableEnvoyNames.
        /// </summary>
        /// <param name="dependencyName">The absolute, relative, or simple name</param>
        /// <returns>The fully qualified name for the feature set</returns>   
        IEnumerable<CompilableEnvoyName> ResolveAbsoluteDependencyName(QualifiedName dependencyName);

        /// <summary>
        /// Resolves the name to a collection of fully resolved, absolute, CompilableEnvoyNames.
        /// </summary>
        /// <param name="dependencyName">The absolute, relative, or simple name</param>
        /// <returns>The fully qualified name for the feature set</returns>   
        Task<IEnumerable<CompilableEnvoyName>> ResolveAbsoluteDependencyNameAsync(QualifiedName dependencyName);
    }
}
