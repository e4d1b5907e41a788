using System;

namespace NationalInstruments.Core
{
	/// <summary>
	/// An item that has a priority.
	/// </summary>
	internal interface IPrioritized
	{
		/// <summary>
		/// Gets the priority of the item.
		/// </summary>
		AsyncTaskPriorityToken Priority { get; }

		/// <summary>
		/// Raised when the priority changes.
		/// </summary>
		event EventHandler<PriorityChangedEventArgs> PriorityChanged;
	}
}
