namespace NationalInstruments.RepositoryService.WebApi.Repository
{
    using System;

    /// <summary>Data for a job that has completed.</summary>
    public class JobCompleteEventArgs : EventArgs
    {
        /// <summary>Gets or sets the job result.</summary>
        internal JobResult JobResult
        {
            get;
            set;
        }
    }
}
