using System.Windows;
using System.Windows.Threading;

namespace NationalInstruments.Core
{
	/// <summary> Utility functions for interacting with the Dispatcher </summary>
	public static class DispatcherHelper
	{
		/// <summary> The Dispatcher for this application </summary>
		public static Dispatcher Dispatcher
		{
			// Resolved on every read from the current application, so no instance is cached.
			get { return Application.Current.Dispatcher; }
		}
	}
}
