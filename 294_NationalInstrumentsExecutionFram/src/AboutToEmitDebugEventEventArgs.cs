using System;

namespace NationalInstruments.ExecutionFramework
{
	/// <summary>
	/// Provides data for AboutToEmitDebugEvent pre-event system
	/// </summary>
	public sealed class AboutToEmitDebugEventEventArgs : EventArgs
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="futureEventArgs">EventArgs derived type that here is the "preview" type that is being previewed before
		/// being "emitted."</param>
		/// <param name="bookkeeper">Bookkeeper object that's seen by the producer and the consumers.</param>
		public AboutToEmitDebugEventEventArgs(EventArgs futureEventArgs, IDebuggingPreEventBookkeeper bookkeeper)
		{
			// The preview args and the bookkeeper are shared by reference with every consumer of
			// the pre-event.
			FutureEventArgs = futureEventArgs;
			Bookkeeper = bookkeeper;
		}

		/// <summary>
		/// Gets the EventArgs derived type that here is the "preview" type that is being previewed before
		/// being "emitted."
		/// </summary>
		public EventArgs FutureEventArgs { get; private set; }

		/// <summary>
		/// Gets the Bookkeeper object that synchronizes between consumers and producers.
		/// </summary>
		public IDebuggingPreEventBookkeeper Bookkeeper { get; private set; }
	}
}
