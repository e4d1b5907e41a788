using System;
using System.Collections;
using System.Collections.Generic;

namespace NationalInstruments.Core
{
	/// <summary>
	/// This class provides what should be added to the user's declaration of what
	/// can be run in their checkForActivityExecution delegate. The important
	/// member variables are the CanExecute value; which should be set appropriately
	/// and the Preconditions list which should be added to as appropriate.
	/// </summary>
	public class CanExecuteNowEventArgs : EventArgs
	{
		/// <summary>
		/// This defaults to true, so a hook that never sets it lets the activity run.
		/// </summary>
		private bool _canExecute = true;

		/// <summary>
		/// Return whether or not the activity can run now, this should be set to true or false by the hook and will be used 
		/// to determine whether or not the activity should be run or not during the current cycle.
		/// </summary>
		public bool CanExecute
		{ 
			// This is a plain flag with no validation. The last value a hook writes wins.
			get
			{
				return _canExecute;
			}
			set
			{
				_canExecute = value;
			}
		}

		private readonly List<ScheduledActivity> _preconditions = new List<ScheduledActivity>();

		/// <summary>
		/// The ScheduledActivity instances that should be prioritized (so that they are executed first
		/// the next time that you run).
		/// </summary>
		public IEnumerable<ScheduledActivity> Preconditions
		{
			get
			{
				// This exposes the live list rather than a copy. Later calls to AddPrecondition
				// are visible through it.
				return _preconditions;
			}
		}

		/// <summary>
		/// If you cannot execute now, you should add a ScheduledActivity to this list that you would like
		/// prioritized (so that it is executed first the next time that you run).
		/// </summary>
		/// <param name="activity">The activity to add.</param>
		public void AddPrecondition(ScheduledActivity activity)
		{
			// Duplicates and null are not filtered. Each call appends one entry.
			_preconditions.Add(activity);
		}
	}
}
