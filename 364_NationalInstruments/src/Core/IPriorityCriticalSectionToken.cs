using System;

namespace NationalInstruments.Core
{
	/// <summary>
	/// A token held while inside a priority critical section.
	/// </summary>
	public interface IPriorityCriticalSectionToken : IDisposable
	{
		/// <summary>
		/// Gets the critical section.
		/// </summary>
		PriorityCriticalSection CriticalSection { get; }

		/// <summary>
		/// Gets the priority of the holder.
		/// </summary>
		AsyncTaskPriorityToken Priority { get; }
	}
}
