/*
 * Exposes driver-level debug operations to callers: attribute validity and user-set checks,
 * privilege requests, saving and restoring attributes, the cached read status, the last retrieved
 * measurement, and a multipoint fetch with a cache flag. Every method takes the session's driver
 * lock, forwards to Session.Impl and unlocks in a finally block. The attributes hide the class and
 * its members from designers and IntelliSense, but they remain public.
 */
using System.ComponentModel;

using NationalInstruments;
using NationalInstruments.ModularInstruments.SelbeDor;
using NationalInstruments.ModularInstruments.SelbeDor.Internal;

namespace NationalInstruments.ModularInstruments.SelbeDor.Restricted
{
    /// <summary>
    /// Debug access to the driver that is hidden from the designer and IntelliSense.
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class DmmDriverDebug : DmmSubObject
    {
        /// <summary>
        /// Bound to the session with an empty channel name; the methods that need a repeated
        /// capability take it as an argument instead.
        /// </summary>
        internal DmmDriverDebug(SelbeDor session)
            : base(session, string.Empty)
        {
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool CheckWhetherAttributeWasSetByUser(string repeatedCapabilityName, int attributeId)
        {
            // Stays null until Lock() succeeds, so the finally block unlocks only a lock that was
            // actually taken. Every method in this class uses this pattern.
            DmmDriverLock driverLock = null;
            try
            {
                driverLock = Session.DriverUtility.Lock();
                // The raw int is cast to DmmPropertyId without checking that it names a defined
                // member; IsAttributeValid below does the same.
                return Session.Impl.CheckWhetherAttributeWasSetByUser(repeatedCapabilityName, (DmmPropertyId)attributeId);
            }
            finally
            {
                if (driverLock != null)
                {
                    driverLock.Unlock();
                }
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool IsAttributeValid(string repeatedCapabilityName, int attributeId)
        {
            DmmDriverLock driverLock = null;
            try
            {
                driverLock = Session.DriverUtility.Lock();
                return Session.Impl.IsAttributeValid(repeatedCapabilityName, (DmmPropertyId)attributeId);
            }
            finally
            {
                if (driverLock != null)
                {
                    driverLock.Unlock();
                }
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void RequestPrivilege(PrivilegeLevel privilegeLevel)
        {
            DmmDriverLock driverLock = null;
            try
            {
                driverLock = Session.DriverUtility.Lock();
                Session.Impl.RequestPrivilege(privilegeLevel);
            }
            finally
            {
                if (driverLock != null)
                {
                    driverLock.Unlock();
                }
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SaveAttributes()
        {
            DmmDriverLock driverLock = null;
            try
            {
                driverLock = Session.DriverUtility.Lock();
                Session.Impl.SaveAttributes();
            }
            finally
            {
                if (driverLock != null)
                {
                    driverLock.Unlock();
                }
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void RestoreAttributes()
        {
            DmmDriverLock driverLock = null;
            try
            {
                driverLock = Session.DriverUtility.Lock();
                Session.Impl.RestoreAttributes();
            }
            finally
            {
                if (driverLock != null)
                {
                    driverLock.Unlock();
                }
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public DmmAcquisitionStatus CachedReadStatus(out int acquisitionBacklog)
        {
            DmmDriverLock driverLock = null;
            try
            {
                driverLock = Session.DriverUtility.Lock();
                // Returns the driver's status cast to DmmAcquisitionStatus, with the backlog
                // passed through the out parameter.
                return (DmmAcquisitionStatus)Session.Impl.CachedReadStatus(out acquisitionBacklog);
            }
            finally
            {
                if (driverLock != null)
                {
                    driverLock.Unlock();
                }
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void GetLastRetrievedMeasurement(out int acquisitionBacklog, out ulong changeCounter, out double reading, out DmmMeasurementFunction measurementFunction)
        {
            DmmDriverLock driverLock = null;
            try
            {
                driverLock = Session.DriverUtility.Lock();
                // All four outputs come from a single driver call made under one lock, so no other
                // locked call can run between them.
                Session.Impl.GetLastRetrievedMeasurement(out acquisitionBacklog, out changeCounter, out reading, out measurementFunction);
            }
            finally
            {
                if (driverLock != null)
                {
                    driverLock.Unlock();
                }
            }
        }

        /// <summary>
        /// The returned array always has exactly pointsToFetch elements, and retrieveFromCache is
        /// forwarded unchanged.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public double[] FetchMultiPointWithCaching(PrecisionTimeSpan maximumTime, int pointsToFetch, bool retrieveFromCache)
        {
            DmmDriverLock driverLock = null;
            try
            {
                driverLock = Session.DriverUtility.Lock();
                DmmParameterCheck.ValidateIsPositive(pointsToFetch, "pointsToFetch");
                double[] readings = new double[pointsToFetch];
                if (maximumTime == PrecisionTimeSpan.MaxValue)
                {
                    // -1 is passed as the timeout when maximumTime is PrecisionTimeSpan.MaxValue,
                    // as in the waveform fetches. Other spans are truncated to whole milliseconds.
                    Session.Impl.FetchMultiPointWithCaching(-1, pointsToFetch, readings, retrieveFromCache);
                }
                else
                {
                    Session.Impl.FetchMultiPointWithCaching((int)maximumTime.TotalMilliseconds, pointsToFetch, readings, retrieveFromCache);
                }
                return readings;
            }
            finally
            {
                if (driverLock != null)
                {
                    driverLock.Unlock();
                }
            }
        }
    }
}
