using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SystemsManagement
{
    /// <summary>
    /// Represents the Job options. These options correspond to different behavior for how an API call is invoked
    /// on an agent. <seealso cref="SystemsManagementApi"/> and <seealso cref="MinionApi"/> all accept a JobOptions parameter.
    /// </summary>
    public class JobOptions
    {
        /// <summary>
        /// The default timeout value for the timeout property.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible")]
        public static int DefaultTimeout = -1;

        /// <summary>
        /// The value to use for the timeout property to indicate that you want an infinite job timeout.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible")]
        public static int InfiniteTimeout = 0;

        /// <summary>
        /// The maximum amount of time in milliseconds before the client will stop waiting on the job to respond.
        /// In addition, it controls how long the job's return data will persist in the server's cache.
        /// The server will remove the job's data from cache after the specified time.
        /// A timeout of <see cref="JobOptions.InfiniteTimeout"/> will cause the client to never timeout
        /// the job, and the client will wait indefinitly for the job to complete.
        /// The <see cref="JobOptions.DefaultTimeout"/> value of this option will specify the timeout to be the systems management
        /// default timeout value.
        /// </summary>
        public int Timeout { get; set; }

        /// <summary>
        /// Use this flag to enable serialization of jobs for a given minion id.
        /// </summary>
        public bool UseQueue { get; set; }

        /// <summary>
        /// Will send a request to refresh the minion's cache for the specified types synchronously on the minion before starting the job.
        /// </summary>
        public RefreshableMinionProperties RefreshProperties { get; set; }
    }
}
