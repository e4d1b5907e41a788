using System;
using System.Collections.Generic;

namespace NationalInstruments.MocCommon
{
    /// <summary>
    /// The sets created by both constructors ignore case.
    /// </summary>
    public sealed class ProjectOptimizerOptions
    {
        public ProjectOptimizerOptions()
        {
            TargetsToSkip = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Construct the options.
        /// </summary>
        /// <param name="targetsToSkip">A case-insensitive list of targets in the project to skip.</param>
        public ProjectOptimizerOptions(IEnumerable<string> targetsToSkip)
        {
            Verifier.VerifyArgumentIsNotNull(targetsToSkip, "targetsToSkip");

            TargetsToSkip = new HashSet<string>(targetsToSkip, StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Gets a case-insensitive hashset of the targets to skip when optimizing.
        /// </summary>
        public HashSet<string> TargetsToSkip { get; }
    }
}
