using System;
using System.Collections.Generic;

namespace NationalInstruments.Core
{
	/// <summary>
	/// Event arguments for the PrioritizedItemHolder.CanExecuteNow event.
	/// </summary>
	public class CanExecuteNowEventArgs : EventArgs
	{
		/// <summary>
		/// This is true by default; a handler must explicitly clear it to block execution.
		/// </summary>
		private bool _canExecute = true;
		private readonly List<ScheduledActivity> _preconditions = new List<ScheduledActivity>();

		/// <summary>
		/// Marking evaluation as false prevents this work from being started even if its execution resources are available.
		/// </summary>
		public bool CanExecute
		{
			get { return _canExecute; }
			set { _canExecute = value; }
		}

		/// <summary>
		/// An enumerable of <see cref="ScheduledActivity"/> which must complete prior to this operation being started.
		/// </summary>
		public IEnumerable<ScheduledActivity> Preconditions => _preconditions;

		/// <summary>
		/// Marks another item as a precondition.  This item will not be started until all of its preconditions have completed.
		/// </summary>
		/// <param name="activity">A <see cref="ScheduledActivity"/> that will be used as a precondition for this activity</param>
		public void AddPrecondition(ScheduledActivity activity)
		{
			// Duplicates and nulls are not filtered; each added activity is recorded as given.
			_preconditions.Add(activity);
		}
	}
}
