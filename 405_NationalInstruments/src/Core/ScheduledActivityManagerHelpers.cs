using System;
using System.Collections;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Generic;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Core
{
	/// <summary>
	/// A Set of helper methods that extend and simplify the funcionality provided
	/// by the ScheduledActivityManager class.
	/// </summary>
	public static class ScheduledActivityManagerHelpers
	{
		/// <summary>
		/// Enqueues an activity that performs an operation on the project given 
		/// in the form of an async task (Func&lt;Task&gt;) on the UI thread, and 
		/// completes when that activity has run.
		/// </summary>
		/// <param name="project">The project to operate on.</param>
		/// <param name="asyncOperation">The operation to perform.</param>
		/// <return> The scheduled operation task.</return>
		public static async Task RunOperationAsync(Project project, Func<Task> asyncOperation)
		{
			// CheckAccess is true on the UI thread. Calling from the UI thread throws unless the
			// project allows any thread.
			if(project.Host.CheckAccess() && (!project.AllowAnyThread()))
				throw new InvalidOperationException("Must be called from a non-UI thread");
			// The shared manager export is resolved from the project's host on each call.
			var activityManager = project.Host.GetSharedExportedValue<ScheduledActivityManager>();
			// The activity is bound to the UI thread at RequestScheduling priority. Its
			// can-execute check always returns true, so only scheduling delays the operation.
			var projectChangeActivity = new BasicAsyncFuncActivity(ActivityResourceAffinities.UIThread, AsyncTaskPriority.RequestScheduling, "RunOperationAsync", ()=>true,  async () =>
			   {
				   // The operation is awaited inside the activity, so the activity completes only
				   // when the async work does.
				   await asyncOperation();
			   } );
			// The returned task completes once the scheduled activity has run.
			await activityManager.RunActivityAsync(projectChangeActivity);
		}
		
		/// <summary>
		/// This code starts each activity in the activities list and then invokes
		/// the completion action once all activities have completed.
		/// </summary>
		/// <param name="manager"> The ScheduledActivityManager that will be monitored.</param>
		/// <param name="activities"> The activities that must complete.</param>
		/// <param name="complete"> The action to perform when all activities have finished.</param>
		public static void WaitForAll(ScheduledActivityManager manager, IEnumerable<ScheduledActivity> activities, Action complete)
		{
			// See if any of our passed in activities are already running, and don't listen for their completion.
			var activitiesNotComplete = activities.Where(t => !t.IsComplete);
			// Activities already known to the manager are left out here, so they are not started a
			// second time.
			var activitiesToRun = activitiesNotComplete.Except(manager.Activities);
			// This is materialized once, so later IsComplete changes do not alter the set being
			// counted down. It holds every incomplete activity, including ones that are not
			// started here.
			var allActivities = new List<ScheduledActivity>(activitiesNotComplete);

			// If activities is empty or all complete, the loop does not run and complete is never
			// invoked.
			foreach (var activity in activitiesToRun)
			{
				// The copy binds each handler to its own activity.
				var localActivity = activity;
				Action<Task> handler = t =>
				{
					// Removal goes by equality, so each finished activity takes out one matching
					// entry.
					allActivities.Remove(localActivity);
					// complete fires when the last tracked entry has been removed.
					if (allActivities.Count == 0)
					{
						complete();
					}
				};
				// The handler runs on the dispatcher when this is called from the UI thread, and
				// on the ambient scheduler otherwise.
				manager.RunActivityAsync(activity).NIContinueWith(manager.Host, t => handler(t));
			}
		}
	}
}
