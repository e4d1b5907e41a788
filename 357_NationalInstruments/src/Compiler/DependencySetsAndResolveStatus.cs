/*
 * Carries a depender's dependencies split into resolved and unresolved lists, which the
 * pending-resolve manager builds and then walks to resolve and initialize their targets.
 */
using System.Collections.Generic;
using System.Linq;
namespace NationalInstruments.Compiler
{
    internal sealed class DependencySetsAndResolveStatus
    {
        public IEnumerable<CompilerQualifiedDependency> ResolvedDependencies { get; }
        public IEnumerable<CompilerQualifiedDependency> UnresolvedDependencies { get; }
        public DependencySetsAndResolveStatus(IEnumerable<CompilerQualifiedDependency> resolvedDependencies, IEnumerable<CompilerQualifiedDependency> unresolvedDependencies)
        {
            // ToList enumerates each input once, right away, so later changes to a lazy or shared
            // source sequence don't alter these sets.
            ResolvedDependencies = resolvedDependencies.ToList();
            UnresolvedDependencies = unresolvedDependencies.ToList();
        }
    }
}
