namespace NationalInstruments.Core
{
    /// <summary>
    /// Reorders queued activities (used to shake out ordering assumptions).
    /// </summary>
    public interface IScheduledActivityShuffler
    {
    }
}
