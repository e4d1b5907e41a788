using System;
using System.Collections.Generic;
using System.Linq;

#pragma warning disable SA1649  // File name should match first type name.

namespace NationalInstruments.SystemsManagement
{
    /// <summary>
    /// Tracks registrations in flight.
    /// </summary>
    internal class RegistrationsTracker : IDisposable
    {
        /// <summary>
        /// Lock to guard all operations on the registration states.
        /// </summary>
        private static object _lock = new object();

        /// <summary>
        /// List of all trackers.
        /// </summary>
        private static List<RegistrationsTracker> _allTrackers = new List<RegistrationsTracker>();

        /// <summary>
        /// Mapping of registrationIds to registration states.
        /// </summary>
        private Dictionary<string, RegistrationState> _inProgressRegistrations = new Dictionary<string, RegistrationState>();

        /// <summary>
        /// Prevents a default instance of the <see cref="RegistrationsTracker"/> class from being created.
        /// </summary>
        private RegistrationsTracker()
        {
        }

        /// <summary>
        /// Gets the registration state for a given registration ID.
        /// </summary>
        /// <param name="registrationId">The registration ID.</param>
        /// <returns>The registration state.</returns>
        public RegistrationState GetRegistrationState(string registrationId)
        {
            // All tracker data, across every instance, is guarded by the one static lock.
            lock (_lock)
            {
                RegistrationState state;
                if (_inProgressRegistrations.TryGetValue(registrationId, out state))
                {
                    return state;
                }

                // An unknown ID gets a new default state that is not stored, so it reads as
                // neither in progress nor succeeded, and it does not throw.
                return new RegistrationState();
            }
        }

        /// <summary>
        /// Starts tracking registrations.
        /// </summary>
        /// <returns>The tracker to be disposed once tracking is done.</returns>
        public static RegistrationsTracker StartTracking()
        {
            // The tracker is created outside the lock; only the shared list needs to be guarded.
            var tracker = new RegistrationsTracker();
            lock (_lock)
            {
                _allTrackers.Add(tracker);
            }

            return tracker;
        }

        /// <summary>
        /// Marks that a registration has failed.
        /// </summary>
        /// <param name="registrationId">The dummy ID of the registration (the minion ID is yet unknown).</param>
        /// <param name="statusCode">The error code for the registration.</param>
        public static void MarkRegistrationFailed(string registrationId, ErrorCode statusCode)
        {
            lock (_lock)
            {
                foreach (var tracker in _allTrackers)
                {
                    // Overwrites any earlier state for this ID, including an in-progress one, in
                    // every active tracker.
                    tracker._inProgressRegistrations[registrationId] = new RegistrationState(statusCode);
                }
            }
        }

        /// <summary>
        /// Marks that a registration is in progress.
        /// </summary>
        /// <param name="registrationId">The dummy ID for the registration (the minion ID is yet unknown).</param>
        /// <param name="minionId">The minion ID being registered.</param>
        /// <returns>Whether anyone is tracking the registrations.</returns>
        public static bool MarkRegistrationInProgress(string registrationId, string minionId)
        {
            lock (_lock)
            {
                foreach (var tracker in _allTrackers)
                {
                    // Every tracker gets its own state object, so a later change in one tracker
                    // does not affect the others.
                    tracker._inProgressRegistrations[registrationId] = new RegistrationState
                    {
                        IsInProgress = true,
                        MinionId = minionId,
                    };
                }

                // False means no tracker was active at the moment of the call, so the state was
                // recorded nowhere.
                return _allTrackers.Any();
            }
        }

        /// <summary>
        /// Marks the registrations of a given minion new minion ID as succeeded.
        /// </summary>
        /// <param name="minionId">The minion ID.</param>
        public static void MarkRegistrationSucceeded(string minionId)
        {
            lock (_lock)
            {
                foreach (var tracker in _allTrackers)
                {
                    // Every registration whose minion ID matches is marked, and the states are
                    // changed in place. The dictionary itself is not modified, so the enumeration
                    // stays valid.
                    foreach (var state in tracker
                                          ._inProgressRegistrations
                                          .Where(x => x.Value.MinionId == minionId))
                    {
                        state.Value.IsInProgress = false;
                        state.Value.IsSucceeded = true;
                    }
                }
            }
        }

        /// <summary>
        /// Stops tracking registrations associated with this instance.
        /// </summary>
        public void Dispose()
        {
            lock (_lock)
            {
                // After removal the tracker gets no more updates. Its own dictionary keeps
                // whatever it held and can still be read.
                _allTrackers.Remove(this);
            }
        }
    }
}
