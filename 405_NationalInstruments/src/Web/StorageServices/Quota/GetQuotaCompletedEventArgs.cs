using System;
using System.ComponentModel;

namespace NationalInstruments.Web.StorageServices.Quota
{
    /// <summary>
    /// The AsyncCompletedEventArgs passed when a quota request has completed.
    /// </summary>
    public class GetQuotaCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// The three amounts are kept separately as given, and nothing here checks that available
        /// plus used equals total.
        /// </summary>
        private long _availableQuotaBytes;
        private long _usedQuotaBytes;
        private long _totalQuotaBytes;


        /// <summary>
        /// Constructor of the GetQuotaCompletedEventArgs class.
        /// </summary>
        /// <param name="availableQuotaBytes">Quota available for the user to use, in bytes.</param>
        /// <param name="usedQuotaBytes">Quota used by the user, in bytes.</param>
        /// <param name="totalQuotaBytes">Maximum quota allotted to the user, in bytes.</param>
        /// <param name="e">Any error that occurred while waiting for the asynchronous call to complete. Null if no error occurred</param>
        /// <param name="cancelled">Boolean value indicating if the call had been canceled.</param>
        /// <param name="userstate">User state object passed to the async call.</param>
        public GetQuotaCompletedEventArgs(long availableQuotaBytes, long usedQuotaBytes, long totalQuotaBytes, Exception e, bool cancelled, object userstate)
            : base(e, cancelled, userstate)
        {
            // The values are stored even when an error is present; only the getters enforce the
            // error check.
            _availableQuotaBytes = availableQuotaBytes;
            _usedQuotaBytes = usedQuotaBytes;
            _totalQuotaBytes = totalQuotaBytes;
        }

        /// <summary>
        /// Property that gets Quota available for the user to use, in bytes.
        /// If an error occurred or the call was cancelled, this returns an exception.
        /// </summary>
        public long AvailableQuotaBytes
        {
            get
            {
                // Every getter checks first, so a failed or canceled request throws instead of
                // reporting zero bytes.
                RaiseExceptionIfNecessary();
                return _availableQuotaBytes;
            }
        }

        /// <summary>
        /// Property that gets Quota used by the user, in bytes.
        /// If an error occurred or the call was cancelled, this returns an exception.
        /// </summary>
        public long UsedQuotaBytes
        {
            get
            {
                // This is the same check as AvailableQuotaBytes, so no partial quota can be read
                // after a failure.
                RaiseExceptionIfNecessary();
                return _usedQuotaBytes;
            }
        }

        /// <summary>
        /// Property that gets Maximum quota allotted to the user, in bytes.
        /// If an error occurred or the call was cancelled, this returns an exception.
        /// </summary>
        public long TotalQuotaBytes
        {
            get
            {
                // The total can only be read after a successful request, the same as the other two
                // amounts.
                RaiseExceptionIfNecessary();
                return _totalQuotaBytes;
            }
        }
    }
}
