using NationalInstruments.Core;

namespace NationalInstruments.Restricted.MetaDiagram.Design
{
	/// <summary>
	/// Provides a way for a user control to notify a view model that an edit is going to occur
	/// </summary>
	public interface IEditTrackingState
	{
		/// <summary>
		/// Sets the edit tracked command so that the BlockingEditState can be determined.
		/// </summary>
		ICommandEx EditTrackedCommand { get; set; }

		/// <summary>
		/// The blockingEditState value that mightBlock indicates whether the subscrtiber of this command mightBlock the pending edit or not.
		/// </summary>
		BlockingEditStates BlockingEditState { get; set; }
	}
}
