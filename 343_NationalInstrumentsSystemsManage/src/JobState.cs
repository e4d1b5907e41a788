namespace NationalInstruments.SystemsManagement
{
    /// <summary>
    /// The state of a job, as Systems Management Server numbers it in the job JSON and reads it back
    /// from the state filter of a jobs request.
    /// </summary>
    public enum JobState
    {
        Canceled = -2,
        Failed = -1,
        Succeeded = 0,
        OutOfQueue = 1,
        InQueue = 2,
        InProgress = 3,
    }
}
