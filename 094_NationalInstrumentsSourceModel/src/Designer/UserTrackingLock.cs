/*
 * Finishes the designer's user tracking when disposed, so a using block ends tracking on every
 * exit path. FinishUserTracking runs at most once per instance, from Dispose or from the
 * finalizer.
 */
using System;
using System.Diagnostics.CodeAnalysis;


namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Auto-finish User Tracking using "using".
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal sealed class UserTrackingLock : IDisposable
    {
        private bool _disposed;
        private DesignerEditControl _editControl;

        /// <summary>
        /// Ctor.
        /// </summary>
        /// <param name="designer">The designer whose user tracking is finished on dispose.</param>
        internal UserTrackingLock(DesignerEditControl designer)
        {
            _editControl = designer;
        }

        /// <summary>
        /// Dtor.
        /// </summary>
        ~UserTrackingLock()
        {
            Dispose(false);
        }

        /// <summary>
        /// IDisposable.
        /// </summary>
        public void Dispose()
        {
            // Suppressing finalization first keeps the finalizer from running after an explicit
            // Dispose.
            GC.SuppressFinalize(this);
            Dispose(true);
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "disposing", Justification = "TODO")]
        private void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                // Set before the call, so a second Dispose does nothing even if FinishUserTracking
                // throws.
                _disposed = true;
                // The disposing flag is ignored, so the finalizer path also calls the edit
                // control.
                _editControl.FinishUserTracking();
            }
        }
    }
}
