using System;

namespace NationalInstruments.Web.StorageServices.Quota
{
    /// <summary>
    /// Interface for retrieving quota information from a server
    /// </summary>
    public interface IQuota
    {
        /// <summary>
        /// Occurs when the quota retrieval is completed
        /// </summary>
        event EventHandler<GetQuotaCompletedEventArgs> GetQuotaCompleted;

        /// <summary>
        /// Requests the quota asynchronously
        /// </summary>
        void GetQuotaAsync(Object userState);
    }

    /// <summary>
    /// Interface for increasing the quota of a key
    /// </summary>
    public interface IQuotaIncrease : IQuota
    {
        /// <summary>
        /// Increases the quota by the number of bytes specified.
        /// </summary>
        void IncreaseQuota(long bytes);
    }
}
