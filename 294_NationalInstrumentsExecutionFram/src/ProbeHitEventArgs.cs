using System;

namespace NationalInstruments.ExecutionFramework
{
	/// <summary>
	/// Base for probe hit data. Derived types supply the signal value and its update time; the
	/// signal id and clone number are fixed at construction.
	/// </summary>
	public abstract class ProbeHitEventArgs : EventArgs
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ProbeHitEventArgs"/> class.
		///
		/// Event args for probe hits.
		/// </summary>
		/// <param name="signalId">String GUID of the signal that caused the callback.</param>
		/// <param name="cloneNumber">The clone number of the function that the probe hit is for.</param>
		protected ProbeHitEventArgs(string signalId, int cloneNumber)
		{
			SignalId = signalId;
			CloneNumber = cloneNumber;
		}

		/// <summary>
		/// Gets the id of the signal that triggered the callback.
		/// </summary>
		public string SignalId { get; private set; }

		/// <summary>
		/// Gets the clone number of the function that the probe hit is for.
		/// </summary>
		public int CloneNumber { get; private set; }

		/// <summary>
		/// Gets the current value of the signal.
		/// </summary>
		public abstract object SignalData { get; }

		/// <summary>
		/// Gets the time that the signal itself was sent across.
		/// </summary>
		public abstract DateTime LastUpdateTime { get; }
	}
}
