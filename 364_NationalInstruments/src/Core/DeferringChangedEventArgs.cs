using System;

namespace NationalInstruments.Core
{
	/// <summary>
	/// This is a derivation of EventArgs that was added solely for IHierarchyScheduler.DeferringChanged related handlers.
	/// </summary>
	public class DeferringChangedEventArgs : EventArgs
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DeferringChangedEventArgs"/> class.
		/// </summary>
		/// <param name="deferring">if set to <c>true</c> [deferring].</param>
		public DeferringChangedEventArgs(bool deferring)
		{
			// The value is fixed at construction; the property has no setter.
			Deferring = deferring;
		}

		/// <summary>
		/// Determines if the value is deferring.
		/// </summary>
		public bool Deferring { get; }
	}
}
