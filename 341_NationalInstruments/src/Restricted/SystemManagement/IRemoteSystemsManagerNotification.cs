using System;
using System.Threading.Tasks;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.Restricted.SystemManagement
{
	/// <summary>
	/// Allows callbacks to be registered that run before a remote system is unregistered.
	/// </summary>
	public interface IRemoteSystemsManagerNotification
	{
		/// <summary>
		/// Registers a callback awaited before a remote system is unregistered.
		/// </summary>
		void AddPreUnregistrationCallback(
			Func<IRemoteSystem, Task> callback);

		/// <summary>
		/// Removes a callback registered earlier.
		/// </summary>
		void RemovePreUnregistrationCallback(
			Func<IRemoteSystem, Task> callback);
	}
}
