using System;
using System.Threading;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon
{
    /// <summary>
    /// A Logger for <see cref="ProjectOptimizer"/> that can be optionally overridden to customize
    /// where and when events are reported.
    /// </summary>
    public class ProjectOptimizerLogger
    {
        /// <summary>
        /// Progress tracking uses a plain int so Interlocked can update it; loads run at the same
        /// time and may log from several threads.
        /// </summary>
        private int _numberOfEnvoysToCompile;
        private int _numberOfErrors;
        /// <summary>
        /// False until InitializeCompileProgressTracking runs; before then, decrementing does
        /// nothing and returns false.
        /// </summary>
        private bool _progressTrackingInitialized;

        /// <summary>
        /// The number of errors logged as a result of the optimization.
        /// </summary>
        protected internal int NumberOfErrors
        {
            get { return _numberOfErrors; }
        }

        /// <summary>
        /// True if any errors occurred during the optimization.
        /// </summary>
        public bool HasErrors
        {
            get { return _numberOfErrors > 0; }
        }

        /// <summary>
        /// Logs information that something is being loaded.
        /// </summary>
        /// <param name="envoy"></param>
        public void LogLoading(Envoy envoy)
        {
            ReportLoading(envoy);
        }

        /// <summary>
        /// Overridden to receive notifications that something is being loaded.
        /// </summary>
        /// <param name="envoy"></param>
        protected virtual void ReportLoading(Envoy envoy)
        {
        }

        /// <summary>
        /// Logs information that something is being compiled.
        /// </summary>
        /// <param name="envoy"></param>
        public void LogCompiling(Envoy envoy)
        {
            ReportCompiling(envoy);
        }

        /// <summary>
        /// Overridden to receive notifications about compiling that something is being compiled.
        /// </summary>
        /// <param name="envoy"></param>
        protected virtual void ReportCompiling(Envoy envoy)
        {
        }

        /// <summary>
        /// Logs that the contents of the designated file is being saved.
        /// </summary>
        /// <param name="envoy"></param>
        public void LogSaving(Envoy envoy)
        {
            ReportSaving(envoy);
        }

        /// <summary>
        /// Overridden to receive notifications about saving that the contents of the designated file is being saved.
        /// </summary>
        /// <param name="envoy"></param>
        protected virtual void ReportSaving(Envoy envoy)
        {
        }

        /// <summary>
        /// Log informaton about a load error.
        /// </summary>
        /// <param name="envoy"></param>
        /// <param name="exception">The error that occurred while loading the file</param>
        public void LogLoadError(Envoy envoy, Exception exception)
        {
            Verifier.VerifyArgumentIsNotNull(exception, "exception");
            // Error counters use Interlocked because errors can be logged from concurrent load
            // tasks.
            Interlocked.Increment(ref _numberOfErrors);

            ReportLoadError(envoy, exception);
        }

        /// <summary>
        /// Overridden to receive notification about a load error.
        /// </summary>
        /// <param name="envoy"></param>
        /// <param name="exception">The error that occurred while loading the file</param>
        protected virtual void ReportLoadError(Envoy envoy, Exception exception)
        {
        }

        /// <summary>
        /// Log informaton about a save error.
        /// </summary>
        /// <param name="envoy"></param>
        /// <param name="exception">The error that occurred while saving the file</param>
        public void LogSaveError(Envoy envoy, Exception exception)
        {
            Verifier.VerifyArgumentIsNotNull(exception, "exception");
            Interlocked.Increment(ref _numberOfErrors);

            ReportSaveError(envoy, exception);
        }

        /// <summary>
        /// Overridden to receive notification about a save error.
        /// </summary>
        /// <param name="envoy"></param>
        /// <param name="exception">The error that occurred while saving the file</param>
        protected virtual void ReportSaveError(Envoy envoy, Exception exception)
        {
        }

        /// <summary>
        /// Log information about a compile error being found in a file.
        /// </summary>
        /// <param name="envoy"></param>
        public void LogCompileError(Envoy envoy)
        {
            Interlocked.Increment(ref _numberOfErrors);

            ReportCompileError(envoy);
        }

        /// <summary>
        /// Overridden to receive notification about a compile error being found in a file.
        /// </summary>
        /// <param name="envoy"></param>
        protected virtual void ReportCompileError(Envoy envoy)
        {
        }
        
        /// <summary>
        /// Log information about a target that was not found.
        /// </summary>
        /// <param name="targetName">The name of the target that was not found.</param>
        public void LogTargetNotFoundError(string targetName)
        {
            Interlocked.Increment(ref _numberOfErrors);

            ReportTargetNotFoundError(targetName);
        }

        /// <summary>
        /// Overridden to receive notification about a target that was not found.
        /// </summary>
        protected virtual void ReportTargetNotFoundError(string targetName)
        {
        }

        /// <summary>
        /// Not counted as an error; it only reports that an envoy has no compiler service.
        /// </summary>
        public void LogNotCompilable(Envoy envoy)
        {
            ReportNotCompilable(envoy);
        }

        protected virtual void ReportNotCompilable(Envoy envoy)
        {
        }

        /// <summary>
        /// Calling this again resets the count and leaves tracking on.
        /// </summary>
        public void InitializeCompileProgressTracking(int numberOfEnvoysToCompile)
        {
            _progressTrackingInitialized = true;
            _numberOfEnvoysToCompile = numberOfEnvoysToCompile;
        }

        /// <summary>
        /// Returns true if the progress tracking was initialized and the count decremented to 0.
        /// </summary>
        protected bool DecrementEnvoysToCompileCount()
        {
            if (!_progressTrackingInitialized)
                return false;

            int originalValue;
            do
            {
                originalValue = _numberOfEnvoysToCompile;
            }
            while (originalValue != Interlocked.CompareExchange(ref _numberOfEnvoysToCompile, originalValue - 1, originalValue));

            return originalValue == 1;
        }
    }
}
