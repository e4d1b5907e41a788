using System;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal
{
	/// <summary>
	/// Event arguments for when a plot's data has changed.
	/// </summary>
	internal class PlotDataChangedEventArgs : EventArgs
	{
		private readonly PlotDataChangeCause m_cause;
		/// <summary>
		/// Both fields are readonly, so one instance can be shared by every handler. No range check
		/// is made on newDataLength.
		/// </summary>
		private readonly int m_newDataLength;

		/// <param name="cause">The cause of the data change.</param>
		/// <param name="newDataLength">The new data length.</param>
		public PlotDataChangedEventArgs(PlotDataChangeCause cause, int newDataLength)
		{
			m_cause = cause;
			m_newDataLength = newDataLength;
		}

		/// <summary>
		/// Gets the cause of the data change.
		/// </summary>
		public PlotDataChangeCause Cause
		{
			get { return m_cause; }
		}

		/// <summary>
		/// Gets the new data length of the plot.
		/// </summary>
		public int NewDataLength
		{
			get { return m_newDataLength; }
		}
	}
}
