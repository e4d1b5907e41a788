/*
 * Names the DataContext property for a changed shared data key, which may be null.
 */
using System;


namespace NationalInstruments.Config.cDAQSync
{
	public class cDAQSyncSharedDataChangedEventArgs : EventArgs
	{
		public string AssociatedProperty { get; set; }
	}
}
