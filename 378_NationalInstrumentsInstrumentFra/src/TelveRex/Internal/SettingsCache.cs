using System;
using NationalInstruments.ModularInstruments.TelveRex;
using Ivi.Driver;

namespace NationalInstruments.InstrumentFramework.TelveRex.Internal
{
    /// <summary>
    /// Provides methods to cache and restore the instrument driver state.
    /// Instrument driver settings not being initialized for commit, such as property getter methods or write-only items, will be assigned default values in
    /// the driver when the instrument driver session is initialized.  SettingsCache provides a method to cache the values
    /// of these specific settings so that they can be restored when necessary. 
    /// </summary>
    internal sealed class SettingsCache
    {
        // A member variable for any instrument driver state that is not set by a committed property operation.  This includes
        // property get only, property set only, and any method that changes instrument driver state.
        ScopeFetchRelativeTo fetchRelativeTo;
        /// <summary>
        /// These fields start at the enum and numeric defaults. Restoring before any successful
        /// cache writes those defaults to the session.
        /// </summary>
        long fetchOffset;
        ScopeAcquisitionStatus acquisitionStatus;

        /// <summary>
        /// Caches the specified NI-Scope session state. 
        /// Caching swallows "Object Is Not Initialized" exception. This is useful, for instance when
        /// a fetch operation is aborted and we attempt to fetch the settings.
        /// Cache is unverified: a null session is ignored.
        /// </summary>
        /// <param name="session">The session to cache.</param>
        public void TryCache(ModularInstruments.TelveRex.TelveRex session)
        {
            if (session == null)
            {
                return;
            }
            try
            {
                // If Cache throws part way through, earlier fields are already overwritten, so the
                // cache can hold a mix of old and new values.
                Cache(session);
            }
            catch(IviCDriverException)
            {
                // This is caused by session being not yet initialized.
            }
        }

        /// <summary>
        /// Restore the settings with cached values.
        /// This is unverified (we swallow the <see cref="IviCDriverException"/> if the <paramref name="session"/> is not initialized.
        /// </summary>
        /// <param name="session">The NI-Scope session.</param>
        public void TryRestore(ModularInstruments.TelveRex.TelveRex session)
        {
            if (session == null)
            {
                return;
            }
            try
            {
                // The fetch settings are written before the acquisition is aborted or initiated.
                Restore(session);
            }
            catch (IviCDriverException)
            {
                // Swallow IviCDriverException
                // This is caused by session being not yet initialized.
            }
        }

        /// <summary>
        /// Caches the specified NI-Scope session state. 
        /// </summary>
        /// <param name="session">The NI-Scope session to cache.</param>
        private void Cache(ModularInstruments.TelveRex.TelveRex session)
        {
            fetchRelativeTo = session.Measurement.FetchRelativeTo;
            fetchOffset = session.Measurement.FetchOffset;
            // Status is cached last, after the fetch settings.
            acquisitionStatus = session.Measurement.Status();
        }

        #region Restore
        /// <summary>
        /// Restores the NI-Scope session state without checking for closed sessions.
        /// </summary>
        /// <param name="session">The NI-Scope session to restore.</param>
        private void Restore(ModularInstruments.TelveRex.TelveRex session)
        {
            session.Measurement.FetchRelativeTo = fetchRelativeTo;
            session.Measurement.FetchOffset = fetchOffset;
            RestoreAcquisitionStatus(session);
        }

        private void RestoreAcquisitionStatus(ModularInstruments.TelveRex.TelveRex session)
        {
            // Nothing is done when both statuses agree, or when neither one is InProgress.
            var currentAcquisitionStatus = session.Measurement.Status();
            var originalAcquisitionStatus = acquisitionStatus;
            if (currentAcquisitionStatus == ScopeAcquisitionStatus.InProgress && originalAcquisitionStatus != ScopeAcquisitionStatus.InProgress)
            {
                // The acquisition is running but was not when the state was cached,
                // so abort it to return to the cached state.
                session.Measurement.Abort();
                return;
            }
            if (currentAcquisitionStatus != ScopeAcquisitionStatus.InProgress && originalAcquisitionStatus == ScopeAcquisitionStatus.InProgress)
            {
                // The acquisition was running when the state was cached but is not now,
                // so initiate it again.
                session.Measurement.Initiate();
            }
        }
        #endregion
    }
}
