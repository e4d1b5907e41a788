using NationalInstruments.Core;
using NationalInstruments.PlatformFramework;

using System.Collections.Generic;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Base class for error detector type.
    /// </summary>
    [StableApi(StableApiTargets.CustomManagedExtension | StableApiTargets.ClientApplication | StableApiTargets.ControlDeveloper | StableApiTargets.VIDeveloper)]
    public abstract class ErrorDetector
    {
        /// <summary>
        /// Run a single error detector.
        /// </summary>
        /// <param name="process">Process to run checker for.</param>
        /// <param name="reporter">Error reporter.</param>
        protected abstract void CheckCore(IProcess process, IErrorReporter reporter);

        /// <summary>
        /// Runs all available error detectors on a process.
        /// </summary>
        /// <param name="process">Process to run checker for.</param>
        /// <param name="reporter">Error reporter.</param>
        public static void Check(IProcess process, IErrorReporter reporter)
        {
            // Detectors come from the process's service query and run in the order returned. A
            // detector that throws stops the remaining ones.
            var detectors = process.QueryService<ErrorDetector>();
            Check(process, reporter, detectors);
        }

        /// <summary>
        /// Runs the specified detectors on a process.
        /// </summary>
        /// <param name="process">Process to run detectors for.</param>
        /// <param name="reporter">Error reporter.</param>
        /// <param name="detectors">Detectors to run.</param>
        public static void Check(IProcess process, IErrorReporter reporter, IEnumerable<ErrorDetector> detectors)
        {
            foreach (var detector in detectors)
            {
                detector.CheckCore(process, reporter);
            }
        }
    }
}
