using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Web.StorageServices.Quota
{
    /// <summary>
    /// Class that provides information about the GetQuota method's completion.
    /// </summary>
    public class GetQuotaCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// All three values are in bytes. None of them is checked against the others.
        /// </summary>
        long _availableQuotaBytes;
        long _usedQuotaBytes;
        long _totalQuotaBytes;

        /// <summary>
        /// Initializes a new instance of the <see cref="GetQuotaCompletedEventArgs"/> class.
        /// </summary>
        /// <param name="availableQuotaBytes">Amount of quota available (in bytes).</param>
        /// <param name="usedQuotaBytes">Amount of quota used (in bytes).</param>
        /// <param name="totalQuotaBytes">Total amount of quota (in bytes).</param>
        /// <param name="e">error signaled during the operation, or null if none occurred.</param>
        /// <param name="cancelled">true if the operation was canceled.</param>
        /// <param name="userstate">User-supplied token which identifies which operation completed.</param>
        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "cancelled", Justification="TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "userstate", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "e", Justification = "TODO")]
        public GetQuotaCompletedEventArgs(long availableQuotaBytes,long usedQuotaBytes,long totalQuotaBytes, Exception e, bool cancelled, object userstate):base(e,cancelled,userstate)
        {
            _availableQuotaBytes = availableQuotaBytes;
            _usedQuotaBytes = usedQuotaBytes;
            _totalQuotaBytes = totalQuotaBytes;
        }

        /// <summary>
        /// Gets the amount of quota available (in bytes) for the current user.
        /// </summary>
        public long AvailableQuotaBytes
        {
            get
            {
                // Throws the stored error when the operation failed, or when it was canceled,
                // instead of returning a value that is meaningless in that case.
                RaiseExceptionIfNecessary();
                return _availableQuotaBytes;
            }
        }

        /// <summary>
        /// Gets the amount of quota used (in bytes) by the current user.
        /// </summary>
        public long UsedQuotaBytes
        {
            get
            {
                // Same guard as AvailableQuotaBytes.
                RaiseExceptionIfNecessary();
                return _usedQuotaBytes;
            }
        }

        /// <summary>
        /// Gets the total amount of quota for the current user.
        /// </summary>
        public long TotalQuotaBytes
        {
            get
            {
                // Same guard as AvailableQuotaBytes.
                RaiseExceptionIfNecessary();
                return _totalQuotaBytes;
            }
        }
    }
}
