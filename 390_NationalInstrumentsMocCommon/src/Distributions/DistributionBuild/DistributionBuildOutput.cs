/*
 * Immutable result of a distribution build: the output directory, the error and member-error
 * lists, and whether the build was canceled.
 */
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.MocCommon.Distributions.DistributionBuild
{
    public sealed class DistributionBuildOutput
    {
        public DistributionBuildOutput(string outputDirectory, IReadOnlyList<string> errors, IReadOnlyList<string> memberErrors, bool canceled)
        {
            OutputDirectory = outputDirectory;
            Errors = errors;
            MemberErrors = memberErrors;
            Canceled = canceled;
        }

        public string OutputDirectory { get; }

        public IReadOnlyList<string> Errors { get; }

        public IReadOnlyList<string> MemberErrors { get; }

        public bool Canceled { get; }

        public bool Succeeded
        {
            get
            {
                // Member errors do not affect the result; success needs no errors, a non-empty
                // output directory and no cancellation.
                return !Errors.Any() && !string.IsNullOrEmpty(OutputDirectory) && !Canceled;
            }
        }
    }
}
