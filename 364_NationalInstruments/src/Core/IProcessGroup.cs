using System;

namespace NationalInstruments.Core
{
	/// <summary>
	/// Represents a group of processes that are terminated together.
	/// </summary>
	public interface IProcessGroup : IDisposable
	{
		/// <summary>
		/// Keeps the processes of the group running when the group is disposed.
		/// </summary>
		void DoNotTerminateProcessesOnDispose();

		/// <summary>
		/// Adds a process to the group.
		/// </summary>
		/// <param name="processHandle">Handle of the process to add.</param>
		/// <returns>True if the process was added; false otherwise.</returns>
		bool AddProcess(IntPtr processHandle);
	}
}
