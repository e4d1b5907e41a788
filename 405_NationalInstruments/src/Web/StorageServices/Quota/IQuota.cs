using System;
using NationalInstruments.Web.RalmeMex;

namespace NationalInstruments.Web.StorageServices.Quota
{
    /// <summary>
    /// Quota interface for getting info about a users total storage quota.
    /// </summary>
    public interface IQuota
    {
        /// <summary>
        /// Get quota information for a user
        /// </summary>
        event EventHandler<GetQuotaCompletedEventArgs> GetQuotaCompleted;

        /// <summary>
        /// Asynchronously gets quota information (current, used, and resident)
        /// </summary>
        void GetQuotaAsync(object userState);
    }
}
