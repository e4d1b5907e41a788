using NationalInstruments.Restricted;
using System.Collections.Generic;

namespace NationalInstruments.ComponentEditor.PackageBuilder
{
    /// <summary>
    /// During distribution asynchronous builds, built files are placed in this output. It is kept around after the build to
    /// be used by the UI and other parts. Readonly - use the constructor to set the values.
    /// </summary>
    public class DistributionBuildOutput
    {
        /// <summary>
        /// A DistributionBuildOutput is the result of doing a distribution build
        /// </summary>
        /// <param name="outputDirectory">Where the newly built package should live</param>
        /// <param name="errors">Errors representing failures while constructing or assembling the full package</param>
        /// <param name="memberErrors">Errors representing failures while performing distribution member builds. Currently we take
        /// failed builds but we don't abort the whole distribution build, to allow to partially succeed.</param>
        /// <param name="canceled">Has the build been canceled while it was in process.</param>
        public DistributionBuildOutput(string outputDirectory, IReadOnlyList<string> errors, IReadOnlyList<string> memberErrors, bool canceled)
        {
            // Values are set only here, since every property is get-only.
            OutputDirectory = outputDirectory;
            Errors = errors;
            MemberErrors = memberErrors;
            Canceled = canceled;
        }

        /// <summary>
        /// The directory where all outputs are located.
        /// </summary>
        public string OutputDirectory { get; }

        /// <summary>
        /// Errors from constructing or assembling the package; any entry makes Succeeded false.
        /// </summary>
        public IReadOnlyList<string> Errors { get; }

        /// <summary>
        /// Errors from member builds; they do not affect Succeeded, so a build with failed members
        /// can still succeed.
        /// </summary>
        public IReadOnlyList<string> MemberErrors { get; }

        /// <summary>
        /// Has the distribution build been canceled
        /// </summary>
        public bool Canceled { get; }

        /// <summary>
        /// Indicates whether the Distribution build was successful. 
        /// </summary>
        public bool Succeeded => Errors.IsEmpty() && !string.IsNullOrEmpty(OutputDirectory) && !Canceled;
    }
}
