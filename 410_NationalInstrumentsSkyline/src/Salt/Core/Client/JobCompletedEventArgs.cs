namespace NationalInstruments.Skyline.Salt.Core.Client
{
    using System;
    using NationalInstruments.Skyline.Salt.Repository.Model.v1.Jobs;

    /// <summary>
    /// Provides info for the job completed static event.
    /// </summary>
    public class JobCompletedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the job result data.
        /// </summary>
        public JobResultData JobResult { get; set; }
    }
}
