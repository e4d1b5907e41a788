using System;

namespace NationalInstruments.SystemsManagement
{
    /// <summary>
    /// Contains information about the job completed event. This is raised when the function has finished execution and an agent has broadcasted
    /// that the job is complete.
    /// </summary>
    public class JobCompletedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the JobCompletedEventArgs class.
        /// </summary>
        /// <param name="minionId">The minion id for this event.</param>
        /// <param name="jobId">The job id for this event.</param>
        /// <param name="state">The state of the job when the event happened.</param>
        public JobCompletedEventArgs(string minionId, string jobId, JobState state)
        {
            MinionId = minionId;
            JobId = jobId;
            State = state;
        }

        internal JobCompletedEventArgs(SystemsManagementMessages.SystemsManagementJobCompletedBroadcast broadcast)
        {
            // The broadcast's Id is the minion id and its Jid is the job id.
            MinionId = broadcast.Id;
            JobId = broadcast.Jid;
            // The numeric state is cast directly and is not checked against the defined JobState
            // values.
            State = (JobState)broadcast.State;
        }

        /// <summary>
        /// The minion id for this event.
        /// </summary>
        public string MinionId { get; private set; }

        /// <summary>
        /// The job id for this event.
        /// </summary>
        public string JobId { get; private set; }

        /// <summary>
        /// The state of the job when the event happened.
        /// </summary>
        public JobState State { get; private set; }
    }
}
