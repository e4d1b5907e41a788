using System.ComponentModel;

namespace NationalInstruments.Common
{
	/// <summary>
	/// An object that marshals its callbacks to the thread of a synchronizing object, such as a form.
	/// </summary>
	public interface ISynchronizeCallbacks
	{
		ISynchronizeInvoke SynchronizingObject { get; set; }
	}
}
