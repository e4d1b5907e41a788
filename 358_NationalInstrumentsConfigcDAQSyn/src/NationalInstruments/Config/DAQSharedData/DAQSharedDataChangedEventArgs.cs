using System;


namespace NationalInstruments.Config.DAQSharedData
{
	/// <summary>
	/// Event arguments passed when DAQSharedData is changed
	/// </summary>
	public class DAQSharedDataChangedEventArgs : EventArgs
	{
		/// <summary>
		/// Gets the key that has changed
		/// </summary>
		public string ChangedKey { get; private set; }

		/// <summary>
		/// Creates a new instance of DAQSharedDataChangedEventArgs
		/// </summary>
		/// <param name="changedKey">The key that has changed</param>
		public DAQSharedDataChangedEventArgs(string changedKey)
		{
			// Set only by the constructor, so the key is fixed once the event is raised.
			ChangedKey = changedKey;
		}
	}

	/// <summary>
	/// Event arguments passed when the MXS have all been updated
	/// </summary>
	public class DAQMXSUpdateEventArgs : EventArgs
	{
		/// <summary>
		/// Carries no data; the event itself is the signal that the MXS update happened.
		/// </summary>
		public DAQMXSUpdateEventArgs() { }
	}
}
