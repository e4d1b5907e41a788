namespace NationalInstruments.Web.StorageServices.Quota
{
    /// <summary>
    /// Quota interface for requesting more quota.
    /// </summary>
    public interface IQuotaIncrease : IQuota
    {
        /// <summary>
        /// Used to request an increase in quota.  The server takes in the increase in bytes,
        /// asynchronously responds with a generic result back.  On a success is responds with a null object,
        /// on a failure it responds back with an exception.
        /// </summary>
        void IncreaseQuota(long bytes);
    }
}
