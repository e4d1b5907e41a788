using System;
using NationalInstruments.Core.IO;
using NationalInstruments.MocCommon.Distributions.SourceModel;

namespace NationalInstruments.MocCommon.Distributions.DistributionBuild
{
    /// <summary>
    /// Represents a custom execute step to be included in a built addon file.
    /// </summary>
    public sealed class VelleviaCustomExecuteAction
    {
        /// <summary>
        /// Gets or sets the root location of the executable file.
        /// </summary>
        public VelleviaRootLocation RootLocation { get; set; }

        /// <summary>
        /// Gets or sets the path of the executable file.
        /// </summary>
        /// <remarks>
        /// This path is relative to <see cref="RootLocation"/>.
        /// </remarks>
        public string ExecutablePath { get; set; }

        /// <summary>
        /// Gets or sets the arguments passed to the executable.
        /// </summary>
        public string Arguments { get; set; }

        /// <summary>
        /// Gets or sets the step to execute the action.
        /// </summary>
        public VelleviaCustomExecuteStep Step { get; set; }

        /// <summary>
        /// Gets or sets the schedule to execute the action.
        /// </summary>
        public VelleviaCustomExecuteSchedule Schedule { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not this step is to wait for completion.
        /// </summary>
        public bool WaitForCompletion { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not to ignore errors on this step.
        /// </summary>
        public bool IgnoreErrors { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not to hide the console window for this step.
        /// </summary>
        public bool HideConsoleWindow { get; set; }

        /// <summary>
        /// Helper method to build an argument path relative to a given root location.
        /// </summary>
        /// <param name="rootLocation">The root location to make the path relative to.</param>
        /// <param name="relativePath">The relative path.</param>
        /// <returns>The full path.</returns>
        public static string BuildRelativeArgumentPath(
            string rootLocation,
            string relativePath)
        {
            // Only relative paths are accepted, since the result is anchored at the root location.
            if (LongPath.IsPathRooted(relativePath))
            {
                throw new ArgumentException("Input path must not be rooted", nameof(relativePath));
            }
            // The root is wrapped in percent signs as a placeholder, e.g. "%foo%\bin\a.exe" for
            // root foo and relative path bin\a.exe.
            return LongPath.Combine(FormattableString.Invariant($"%{rootLocation}%"), relativePath);
        }
    }
}
