using System;

namespace NationalInstruments.MeasurementStudio.Threading
{
	/// <summary>
	/// Represents the callback invoked in response to a wrapped <see cref="EventArgs"/>.
	/// </summary>
	public delegate void EventSynchronizationCallback<TEventArgs>(TEventArgs e) where TEventArgs : EventArgs;
}
