namespace NationalInstruments.Core
{
    /// <summary>
    /// Is updated periodically by the dispatcher periodic update manager.
    /// </summary>
    public interface IPeriodicUpdateListener
    {
        /// <summary>
        /// Updates the listener for a periodic update of the given condition.
        /// </summary>
        void Update(PeriodicUpdateCondition condition);
    }
}
