namespace NationalInstruments.Core
{
	/// <summary>
	/// A periodic update listener that is notified when a batch of updates begins and ends.
	/// </summary>
	public interface IBatchPeriodicUpdateListener : IPeriodicUpdateListener
	{
		/// <summary>
		/// Called before a batch of updates for the specified condition.
		/// </summary>
		/// <param name="condition">The update condition.</param>
		void BeginUpdates(PeriodicUpdateCondition condition);

		/// <summary>
		/// Called after a batch of updates for the specified condition.
		/// </summary>
		/// <param name="condition">The update condition.</param>
		void EndUpdates(PeriodicUpdateCondition condition);
	}
}
