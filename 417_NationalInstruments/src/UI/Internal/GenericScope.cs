using System;
using NationalInstruments.Restricted;
using NationalInstruments.UI.Internal;


namespace NationalInstruments.UI.Internal
{
	//************************************************************************
	//	GenericScope:
	//		This class implements a mechanism to encapsulate commands into a
	//	managed scope.  The command at the beginning of the enclosing section 
	//	will be executed immediately, while the "undo" command will be executed
	//  at the end of the code section, as defined by the IDisposable mechanism.
	//
	//************************************************************************
	internal class GenericScope : IDisposable
	{
		protected GenericScope ()
		{
		}
		#region IDisposable Support

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing,
        /// or resetting unmanaged resources
        /// </summary>
		public void Dispose ()
		{
			Dispose (true);
			GC.SuppressFinalize (this);
		}

        /// <summary>
        /// Releases unmanaged resources and performs application-defined tasks
        /// associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        /// <param name="disposing">
        /// Indicates if you are manually calling Dispose.
        /// </param>
        protected virtual void Dispose (bool disposing)
		{}
        #endregion

        /// <overloads>
        /// Destruct this instance.
        /// </overloads>
        /// <summary>
        /// Destruct this instance.
        /// </summary>
		~GenericScope ()
		{
			// The finalizer passes false, so a lock scope that is never disposed never calls
			// EndEventLock.
			Dispose (false);
		}

		/// <summary>
		/// Intended for a using block: the event lock starts when the scope is created and ends
		/// when it is disposed.
		/// </summary>
		public static GenericScope CreateEventLockScope (EventHandlerList eventList)
		{
			return new EventLock (eventList);
		}

        //************************************************************************
        //	EventLock:
        //		See notes at start of file
        //
        //************************************************************************
		private class EventLock : GenericScope
		{
            private EventHandlerList m_eventList;
            public EventLock (EventHandlerList eventList) 
			{
				m_eventList = eventList;
				// The lock begins in the constructor, so each scope must be disposed exactly once
				// to end it.
				m_eventList.BeginEventLock ();
				}
				
				protected override void Dispose(bool disposing)
				{
                    // EndEventLock is called only on explicit disposal, because the event list may
                    // already be finalized when the finalizer runs.
                    if (disposing)
                    {
                        m_eventList.EndEventLock();
                    }
					base.Dispose (disposing);
				}			
			}
	}
}
