using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// The dependencies of a compiled member that a component build follows.
    /// </summary>
    /// <remarks>Written new (declared in no part): MemberBuilder calls it on each member's compile information to
    /// record the member's dependencies and schedule them for compiling.</remarks>
    internal static class CompileInformationExtensions
    {
        /// <summary>
        /// Gets the enabled dependencies recorded in the member's compile cache entry (a disabled dependency is not
        /// built with the component); none when the member has no cache entry.
        /// </summary>
        /// <param name="compileInformation">The member's compile information.</param>
        /// <returns>The dependency entries, each with the compile specification of its dependee.</returns>
        public static IEnumerable<DfirDependencyEntry> GetMemberDependenciesForComponentBuild(this CompileInformation compileInformation)
        {
            return compileInformation.CompileCacheEntry?.DependencyEntries.Where(entry => entry.DependencyStatus == DependencyStatus.Enabled).ToList()
                ?? Enumerable.Empty<DfirDependencyEntry>();
        }
    }
}
