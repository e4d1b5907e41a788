/*
 * Negative values are CANCELED and FAILED, zero SUCCEEDED, positive OUTOFQUEUE through INPROGRESS.
 */
namespace NationalInstruments.Skyline.Salt.Repository.Model.v1.Jobs
{
    public enum JobState
    {
        CANCELED = -2,
        FAILED = -1,
        SUCCEEDED = 0,
        OUTOFQUEUE = 1,
        INQUEUE = 2,
        INPROGRESS = 3,
    }
}
