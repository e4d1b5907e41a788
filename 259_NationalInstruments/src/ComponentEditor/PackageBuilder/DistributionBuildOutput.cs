using System.Collections.Generic;
using NationalInstruments.Restricted;

namespace NationalInstruments.ComponentEditor.PackageBuilder
{
    /// <summary>
    /// Contains the result of a distribution build operation.
    /// </summary>
    public class DistributionBuildOutput
    {
        /// <summary>
        /// Create a DistributionBuildOutput.
        /// </summary>
        /// <param name="outputDirectory">Location where content was written.</param>
        /// <param name="errors"> List of errors that occurred.</param>
        /// <param name="memberErrors"> List of member errors that occurred.</param>
        /// <param name="canceled">If the build operation was canceled.</param>
        public DistributionBuildOutput(string outputDirectory, IReadOnlyList<string> errors, IReadOnlyList<string> memberErrors, bool canceled)
        {
            // A null or empty output directory makes Succeeded false even when no errors were
            // recorded.
            OutputDirectory = outputDirectory;
            // Errors must not be null, because Succeeded reads it.
            Errors = errors;
            // Member errors are not consulted by Succeeded, which checks only Errors,
            // OutputDirectory and Canceled.
            MemberErrors = memberErrors;
            Canceled = canceled;
        }

        /// <summary>
        /// Gets location where content was written.
        /// </summary>
        public string OutputDirectory { get; }

        /// <summary>
        /// Gets list of errors that occurred.
        /// </summary>
        public IReadOnlyList<string> Errors { get; }

        /// <summary>
        /// Gets list of member errors that occurred.
        /// </summary>
        public IReadOnlyList<string> MemberErrors { get; }

        /// <summary>
        /// Gets a value indicating whether the build operation was canceled.
        /// </summary>
        public bool Canceled { get; }

        /// <summary>
        /// Gets a value indicating whether the build has finished successfully.
        /// </summary>
        public bool Succeeded => Errors.IsEmpty() && !string.IsNullOrEmpty(OutputDirectory) && !Canceled;
    }
}
