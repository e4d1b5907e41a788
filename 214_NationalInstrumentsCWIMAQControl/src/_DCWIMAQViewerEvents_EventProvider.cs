using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Reflection;
using System.Threading;
namespace NationalInstruments.CWIMAQControls
{
	/// <summary>
	/// Event provider class for the _DCWIMAQViewerEvents interface.
	/// </summary>
	internal sealed partial class _DCWIMAQViewerEvents_EventProvider: _DCWIMAQViewerEvents_Event, IDisposable
	{
		// Constructor.
		public _DCWIMAQViewerEvents_EventProvider(System.Object RCWFromUnknownThatImplementsIConnectionPointContainer)
		{
			// The cast throws InvalidCastException if the object does not expose the connection
			// point container interface. No connection is made here; the first add call makes it.
			m_ConnectionPointContainer = (UCOMIConnectionPointContainer)RCWFromUnknownThatImplementsIConnectionPointContainer;
			
		}// _DCWIMAQViewerEvents_EventProvider().
		
		// Retrieve the IConnectionPoint interface.
		private void Init()
		{
			// Runs only with the instance lock held and only while m_ConnectionPoint is null. It
			// also replaces the sink helper list, so every new connection starts with an empty
			// list.
			UCOMIConnectionPoint pCP;
			// This GUID identifies the one source interface this provider listens to. If the
			// container does not offer it, FindConnectionPoint surfaces the failure as a
			// COMException and nothing is stored.
			Guid eventsGuid = new Guid(new byte[] { 2, 173, 211, 15, 36, 8, 209, 17, 181, 130, 0, 160, 36, 214, 56, 40 });
			
			// We only support one source interface, so we start by retrieving that
			//  sources IConnectionPoint interface.
			m_ConnectionPointContainer.FindConnectionPoint(ref eventsGuid,out pCP);
			m_ConnectionPoint = (UCOMIConnectionPoint)pCP;

			// Create the list that will hold the sink helpers.
			m_aEventSinkHelpers = new ArrayList();

		}// Init().
		
		
		/// <summary>
		/// Adds an event handler.
		/// </summary>
        public void add_ImageZoomed(_DCWIMAQViewerEvents_ImageZoomedEventHandler A_1)
		{
			// Every add and remove method locks this instance, so Init, Advise and list changes on
			// different threads never interleave. The finally block releases the lock even when
			// Init or Advise throws.
			Monitor.Enter(this);
			try
			{				
				// The connection point is fetched lazily on the first add. It is fetched again
				// after the last handler's removal has set it back to null.
				if (m_ConnectionPoint == null)
					Init();

				// Create new sink helper.
				_DCWIMAQViewerEvents_SinkHelper EvSinkHelper = new _DCWIMAQViewerEvents_SinkHelper();
				// Advise connection point object.
				int Cookie;
				// Each handler gets its own sink helper and its own Advise call. Adding the same
				// delegate twice therefore makes two connections, and it must be removed twice. If
				// Advise throws, the steps below never run and the list is left unchanged.
				m_ConnectionPoint.Advise(EvSinkHelper, out Cookie);
				// The cookie is the only handle Unadvise accepts to cut this one connection.
				EvSinkHelper.m_dwCookie = Cookie;
				// Only this event's delegate field is set, and the helper's other delegate fields
				// stay null. The remove methods rely on that to tell which helper belongs to which
				// event.
				EvSinkHelper.m_ImageZoomedDelegate = A_1;

				// Keep the sink helper in the collection so it stays alive.
				m_aEventSinkHelpers.Add(EvSinkHelper);				
			}
			finally
			{
				Monitor.Exit(this);
			}
		}// add_ImageZoomed().
		/// <summary>
		/// Removes an event handler.
		/// </summary>
        public void remove_ImageZoomed(_DCWIMAQViewerEvents_ImageZoomedEventHandler A_1)
		{
			// This takes the same instance lock as the add methods, so a removal never races an
			// Advise or an Init.
			Monitor.Enter(this);
			try
			{
				// Loop through the elements in the collection, looking for the object that contains this delegate.
				int Count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				// Count is read once, before any removal. That is sound only because the loop
				// breaks right after RemoveAt. For example, with 3 helpers and a match at index 1,
				// the list drops to 2 and the loop stops before reading a stale index. If nothing
				// matches, the loop ends with no change and no error.
				for (int Index = 0; Index < Count; Index++)
				{
					// Delegate.Equals compares the target and the method. A new delegate built
					// from the same method on the same object therefore removes a helper added
					// with a different delegate instance. A null A_1 never matches.
					_DCWIMAQViewerEvents_SinkHelper EvSinkHelper = (_DCWIMAQViewerEvents_SinkHelper)m_aEventSinkHelpers[Index];
					// Check to see if the delegate member if the object references the same delegate that was passed into this function.
					if(EvSinkHelper.m_ImageZoomedDelegate != null && EvSinkHelper.m_ImageZoomedDelegate.Equals(A_1)==true)
					{						
						// Remove the object.
						m_aEventSinkHelpers.RemoveAt(Index);
						// Unadvise with the cookie stored at add time stops the component from
						// calling this helper.
						m_ConnectionPoint.Unadvise(EvSinkHelper.m_dwCookie);
						
						// If the collection is now empty, set the interface pointers to null.
						if (Count == 1)
						{
							// Count still holds the size before removal, so 1 means the list has
							// just become empty. ReleaseComObject drops the runtime callable
							// wrapper's reference to the connection point.
							Marshal.ReleaseComObject(m_ConnectionPoint);
							// A null connection point makes the next add call Init again.
							m_ConnectionPoint = null;
							// Init builds a new list, so nulling this one is undone on the next
							// add.
							m_aEventSinkHelpers = null;
						}
						// Only the first matching helper is removed per call. Further helpers with
						// an equal delegate stay connected.
						break;
					}
				} // for().
			}
			finally
			{
				Monitor.Exit(this);
			}
		}// remove_ImageZoomed().
		/// <summary>
		/// Adds an event handler.
		/// </summary>
        public void add_ImagePanned(_DCWIMAQViewerEvents_ImagePannedEventHandler A_1)
		{
			Monitor.Enter(this);
			try
			{				
				if (m_ConnectionPoint == null)
					Init();

				// Create new sink helper.
				_DCWIMAQViewerEvents_SinkHelper EvSinkHelper = new _DCWIMAQViewerEvents_SinkHelper();
				// Advise connection point object.
				int Cookie;
				// Same steps as add_ImageZoomed: one helper and one connection per call, with only
				// m_ImagePannedDelegate set. The helper is added to the list only after Advise
				// succeeds.
				m_ConnectionPoint.Advise(EvSinkHelper, out Cookie);
				EvSinkHelper.m_dwCookie = Cookie;
				EvSinkHelper.m_ImagePannedDelegate = A_1;

				// Keep the sink helper in the collection so it stays alive.
				m_aEventSinkHelpers.Add(EvSinkHelper);				
			}
			finally
			{
				Monitor.Exit(this);
			}
		}// add_ImagePanned().
		/// <summary>
		/// Removes an event handler.
		/// </summary>
        public void remove_ImagePanned(_DCWIMAQViewerEvents_ImagePannedEventHandler A_1)
		{
			Monitor.Enter(this);
			try
			{
				// Loop through the elements in the collection, looking for the object that contains this delegate.
				int Count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				// This matches only on m_ImagePannedDelegate and removes the first match. When
				// Count was 1, the connection point is released and both fields are nulled.
				for (int Index = 0; Index < Count; Index++)
				{
					_DCWIMAQViewerEvents_SinkHelper EvSinkHelper = (_DCWIMAQViewerEvents_SinkHelper)m_aEventSinkHelpers[Index];
					// Check to see if the delegate member if the object references the same delegate that was passed into this function.
					if(EvSinkHelper.m_ImagePannedDelegate != null && EvSinkHelper.m_ImagePannedDelegate.Equals(A_1)==true)
					{						
						// Remove the object.
						m_aEventSinkHelpers.RemoveAt(Index);
						m_ConnectionPoint.Unadvise(EvSinkHelper.m_dwCookie);
						
						// If the collection is now empty, set the interface pointers to null.
						if (Count == 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				} // for().
			}
			finally
			{
				Monitor.Exit(this);
			}
		}// remove_ImagePanned().
		/// <summary>
		/// Adds an event handler.
		/// </summary>
        public void add_PaletteChanged(_DCWIMAQViewerEvents_PaletteChangedEventHandler A_1)
		{
			Monitor.Enter(this);
			try
			{				
				if (m_ConnectionPoint == null)
					Init();

				// Create new sink helper.
				_DCWIMAQViewerEvents_SinkHelper EvSinkHelper = new _DCWIMAQViewerEvents_SinkHelper();
				// Advise connection point object.
				int Cookie;
				// Same steps as add_ImageZoomed, with only m_PaletteChangedDelegate set on the new
				// helper.
				m_ConnectionPoint.Advise(EvSinkHelper, out Cookie);
				EvSinkHelper.m_dwCookie = Cookie;
				EvSinkHelper.m_PaletteChangedDelegate = A_1;

				// Keep the sink helper in the collection so it stays alive.
				m_aEventSinkHelpers.Add(EvSinkHelper);				
			}
			finally
			{
				Monitor.Exit(this);
			}
		}// add_PaletteChanged().
		/// <summary>
		/// Removes an event handler.
		/// </summary>
        public void remove_PaletteChanged(_DCWIMAQViewerEvents_PaletteChangedEventHandler A_1)
		{
			Monitor.Enter(this);
			try
			{
				// Loop through the elements in the collection, looking for the object that contains this delegate.
				int Count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				// Same lookup as remove_ImageZoomed, keyed on m_PaletteChangedDelegate. Helpers
				// for other events are skipped because this field is null on them.
				for (int Index = 0; Index < Count; Index++)
				{
					_DCWIMAQViewerEvents_SinkHelper EvSinkHelper = (_DCWIMAQViewerEvents_SinkHelper)m_aEventSinkHelpers[Index];
					// Check to see if the delegate member if the object references the same delegate that was passed into this function.
					if(EvSinkHelper.m_PaletteChangedDelegate != null && EvSinkHelper.m_PaletteChangedDelegate.Equals(A_1)==true)
					{						
						// Remove the object.
						m_aEventSinkHelpers.RemoveAt(Index);
						m_ConnectionPoint.Unadvise(EvSinkHelper.m_dwCookie);
						
						// If the collection is now empty, set the interface pointers to null.
						if (Count == 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				} // for().
			}
			finally
			{
				Monitor.Exit(this);
			}
		}// remove_PaletteChanged().
		/// <summary>
		/// Adds an event handler.
		/// </summary>
        public void add_ToolChanged(_DCWIMAQViewerEvents_ToolChangedEventHandler A_1)
		{
			Monitor.Enter(this);
			try
			{				
				if (m_ConnectionPoint == null)
					Init();

				// Create new sink helper.
				_DCWIMAQViewerEvents_SinkHelper EvSinkHelper = new _DCWIMAQViewerEvents_SinkHelper();
				// Advise connection point object.
				int Cookie;
				// Same steps as add_ImageZoomed, with only m_ToolChangedDelegate set. A duplicate
				// add makes a second connection.
				m_ConnectionPoint.Advise(EvSinkHelper, out Cookie);
				EvSinkHelper.m_dwCookie = Cookie;
				EvSinkHelper.m_ToolChangedDelegate = A_1;

				// Keep the sink helper in the collection so it stays alive.
				m_aEventSinkHelpers.Add(EvSinkHelper);				
			}
			finally
			{
				Monitor.Exit(this);
			}
		}// add_ToolChanged().
		/// <summary>
		/// Removes an event handler.
		/// </summary>
        public void remove_ToolChanged(_DCWIMAQViewerEvents_ToolChangedEventHandler A_1)
		{
			Monitor.Enter(this);
			try
			{
				// Loop through the elements in the collection, looking for the object that contains this delegate.
				int Count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				// Same lookup as remove_ImageZoomed, keyed on m_ToolChangedDelegate. The last
				// removal of any event type releases the shared connection point.
				for (int Index = 0; Index < Count; Index++)
				{
					_DCWIMAQViewerEvents_SinkHelper EvSinkHelper = (_DCWIMAQViewerEvents_SinkHelper)m_aEventSinkHelpers[Index];
					// Check to see if the delegate member if the object references the same delegate that was passed into this function.
					if(EvSinkHelper.m_ToolChangedDelegate != null && EvSinkHelper.m_ToolChangedDelegate.Equals(A_1)==true)
					{						
						// Remove the object.
						m_aEventSinkHelpers.RemoveAt(Index);
						m_ConnectionPoint.Unadvise(EvSinkHelper.m_dwCookie);
						
						// If the collection is now empty, set the interface pointers to null.
						if (Count == 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				} // for().
			}
			finally
			{
				Monitor.Exit(this);
			}
		}// remove_ToolChanged().
		/// <summary>
		/// Adds an event handler.
		/// </summary>
        public void add_RegionsChanged(_DCWIMAQViewerEvents_RegionsChangedEventHandler A_1)
		{
			Monitor.Enter(this);
			try
			{				
				if (m_ConnectionPoint == null)
					Init();

				// Create new sink helper.
				_DCWIMAQViewerEvents_SinkHelper EvSinkHelper = new _DCWIMAQViewerEvents_SinkHelper();
				// Advise connection point object.
				int Cookie;
				// Same steps as add_ImageZoomed, with only m_RegionsChangedDelegate set on the new
				// helper.
				m_ConnectionPoint.Advise(EvSinkHelper, out Cookie);
				EvSinkHelper.m_dwCookie = Cookie;
				EvSinkHelper.m_RegionsChangedDelegate = A_1;

				// Keep the sink helper in the collection so it stays alive.
				m_aEventSinkHelpers.Add(EvSinkHelper);				
			}
			finally
			{
				Monitor.Exit(this);
			}
		}// add_RegionsChanged().
		/// <summary>
		/// Removes an event handler.
		/// </summary>
        public void remove_RegionsChanged(_DCWIMAQViewerEvents_RegionsChangedEventHandler A_1)
		{
			Monitor.Enter(this);
			try
			{
				// Loop through the elements in the collection, looking for the object that contains this delegate.
				int Count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				// Same lookup as remove_ImageZoomed, keyed on m_RegionsChangedDelegate, first
				// match only.
				for (int Index = 0; Index < Count; Index++)
				{
					_DCWIMAQViewerEvents_SinkHelper EvSinkHelper = (_DCWIMAQViewerEvents_SinkHelper)m_aEventSinkHelpers[Index];
					// Check to see if the delegate member if the object references the same delegate that was passed into this function.
					if(EvSinkHelper.m_RegionsChangedDelegate != null && EvSinkHelper.m_RegionsChangedDelegate.Equals(A_1)==true)
					{						
						// Remove the object.
						m_aEventSinkHelpers.RemoveAt(Index);
						m_ConnectionPoint.Unadvise(EvSinkHelper.m_dwCookie);
						
						// If the collection is now empty, set the interface pointers to null.
						if (Count == 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				} // for().
			}
			finally
			{
				Monitor.Exit(this);
			}
		}// remove_RegionsChanged().
		/// <summary>
		/// Adds an event handler.
		/// </summary>
        public void add_ImageMouseUp(_DCWIMAQViewerEvents_ImageMouseUpEventHandler A_1)
		{
			Monitor.Enter(this);
			try
			{				
				if (m_ConnectionPoint == null)
					Init();

				// Create new sink helper.
				_DCWIMAQViewerEvents_SinkHelper EvSinkHelper = new _DCWIMAQViewerEvents_SinkHelper();
				// Advise connection point object.
				int Cookie;
				// Same steps as add_ImageZoomed, with only m_ImageMouseUpDelegate set on the new
				// helper.
				m_ConnectionPoint.Advise(EvSinkHelper, out Cookie);
				EvSinkHelper.m_dwCookie = Cookie;
				EvSinkHelper.m_ImageMouseUpDelegate = A_1;

				// Keep the sink helper in the collection so it stays alive.
				m_aEventSinkHelpers.Add(EvSinkHelper);				
			}
			finally
			{
				Monitor.Exit(this);
			}
		}// add_ImageMouseUp().
		/// <summary>
		/// Removes an event handler.
		/// </summary>
        public void remove_ImageMouseUp(_DCWIMAQViewerEvents_ImageMouseUpEventHandler A_1)
		{
			Monitor.Enter(this);
			try
			{
				// Loop through the elements in the collection, looking for the object that contains this delegate.
				int Count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				// Same lookup as remove_ImageZoomed, keyed on m_ImageMouseUpDelegate, first match
				// only.
				for (int Index = 0; Index < Count; Index++)
				{
					_DCWIMAQViewerEvents_SinkHelper EvSinkHelper = (_DCWIMAQViewerEvents_SinkHelper)m_aEventSinkHelpers[Index];
					// Check to see if the delegate member if the object references the same delegate that was passed into this function.
					if(EvSinkHelper.m_ImageMouseUpDelegate != null && EvSinkHelper.m_ImageMouseUpDelegate.Equals(A_1)==true)
					{						
						// Remove the object.
						m_aEventSinkHelpers.RemoveAt(Index);
						m_ConnectionPoint.Unadvise(EvSinkHelper.m_dwCookie);
						
						// If the collection is now empty, set the interface pointers to null.
						if (Count == 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				} // for().
			}
			finally
			{
				Monitor.Exit(this);
			}
		}// remove_ImageMouseUp().
		/// <summary>
		/// Adds an event handler.
		/// </summary>
        public void add_ImageMouseDown(_DCWIMAQViewerEvents_ImageMouseDownEventHandler A_1)
		{
			Monitor.Enter(this);
			try
			{				
				if (m_ConnectionPoint == null)
					Init();

				// Create new sink helper.
				_DCWIMAQViewerEvents_SinkHelper EvSinkHelper = new _DCWIMAQViewerEvents_SinkHelper();
				// Advise connection point object.
				int Cookie;
				// Same steps as add_ImageZoomed, with only m_ImageMouseDownDelegate set on the new
				// helper.
				m_ConnectionPoint.Advise(EvSinkHelper, out Cookie);
				EvSinkHelper.m_dwCookie = Cookie;
				EvSinkHelper.m_ImageMouseDownDelegate = A_1;

				// Keep the sink helper in the collection so it stays alive.
				m_aEventSinkHelpers.Add(EvSinkHelper);				
			}
			finally
			{
				Monitor.Exit(this);
			}
		}// add_ImageMouseDown().
		/// <summary>
		/// Removes an event handler.
		/// </summary>
        public void remove_ImageMouseDown(_DCWIMAQViewerEvents_ImageMouseDownEventHandler A_1)
		{
			Monitor.Enter(this);
			try
			{
				// Loop through the elements in the collection, looking for the object that contains this delegate.
				int Count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				// Same lookup as remove_ImageZoomed, keyed on m_ImageMouseDownDelegate, first
				// match only.
				for (int Index = 0; Index < Count; Index++)
				{
					_DCWIMAQViewerEvents_SinkHelper EvSinkHelper = (_DCWIMAQViewerEvents_SinkHelper)m_aEventSinkHelpers[Index];
					// Check to see if the delegate member if the object references the same delegate that was passed into this function.
					if(EvSinkHelper.m_ImageMouseDownDelegate != null && EvSinkHelper.m_ImageMouseDownDelegate.Equals(A_1)==true)
					{						
						// Remove the object.
						m_aEventSinkHelpers.RemoveAt(Index);
						m_ConnectionPoint.Unadvise(EvSinkHelper.m_dwCookie);
						
						// If the collection is now empty, set the interface pointers to null.
						if (Count == 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				} // for().
			}
			finally
			{
				Monitor.Exit(this);
			}
		}// remove_ImageMouseDown().
		/// <summary>
		/// Adds an event handler.
		/// </summary>
        public void add_MouseUp(_DCWIMAQViewerEvents_MouseUpEventHandler A_1)
		{
			Monitor.Enter(this);
			try
			{				
				if (m_ConnectionPoint == null)
					Init();

				// Create new sink helper.
				_DCWIMAQViewerEvents_SinkHelper EvSinkHelper = new _DCWIMAQViewerEvents_SinkHelper();
				// Advise connection point object.
				int Cookie;
				// Same steps as add_ImageZoomed, with only m_MouseUpDelegate set. This field is
				// separate from m_ImageMouseUpDelegate, so the two events never match each other's
				// helpers.
				m_ConnectionPoint.Advise(EvSinkHelper, out Cookie);
				EvSinkHelper.m_dwCookie = Cookie;
				EvSinkHelper.m_MouseUpDelegate = A_1;

				// Keep the sink helper in the collection so it stays alive.
				m_aEventSinkHelpers.Add(EvSinkHelper);				
			}
			finally
			{
				Monitor.Exit(this);
			}
		}// add_MouseUp().
		/// <summary>
		/// Removes an event handler.
		/// </summary>
        public void remove_MouseUp(_DCWIMAQViewerEvents_MouseUpEventHandler A_1)
		{
			Monitor.Enter(this);
			try
			{
				// Loop through the elements in the collection, looking for the object that contains this delegate.
				int Count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				// Same lookup as remove_ImageZoomed, keyed on m_MouseUpDelegate, first match only.
				for (int Index = 0; Index < Count; Index++)
				{
					_DCWIMAQViewerEvents_SinkHelper EvSinkHelper = (_DCWIMAQViewerEvents_SinkHelper)m_aEventSinkHelpers[Index];
					// Check to see if the delegate member if the object references the same delegate that was passed into this function.
					if(EvSinkHelper.m_MouseUpDelegate != null && EvSinkHelper.m_MouseUpDelegate.Equals(A_1)==true)
					{						
						// Remove the object.
						m_aEventSinkHelpers.RemoveAt(Index);
						m_ConnectionPoint.Unadvise(EvSinkHelper.m_dwCookie);
						
						// If the collection is now empty, set the interface pointers to null.
						if (Count == 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				} // for().
			}
			finally
			{
				Monitor.Exit(this);
			}
		}// remove_MouseUp().
		/// <summary>
		/// Adds an event handler.
		/// </summary>
        public void add_MouseMove(_DCWIMAQViewerEvents_MouseMoveEventHandler A_1)
		{
			Monitor.Enter(this);
			try
			{				
				if (m_ConnectionPoint == null)
					Init();

				// Create new sink helper.
				_DCWIMAQViewerEvents_SinkHelper EvSinkHelper = new _DCWIMAQViewerEvents_SinkHelper();
				// Advise connection point object.
				int Cookie;
				// Same steps as add_ImageZoomed, with only m_MouseMoveDelegate set on the new
				// helper.
				m_ConnectionPoint.Advise(EvSinkHelper, out Cookie);
				EvSinkHelper.m_dwCookie = Cookie;
				EvSinkHelper.m_MouseMoveDelegate = A_1;

				// Keep the sink helper in the collection so it stays alive.
				m_aEventSinkHelpers.Add(EvSinkHelper);				
			}
			finally
			{
				Monitor.Exit(this);
			}
		}// add_MouseMove().
		/// <summary>
		/// Removes an event handler.
		/// </summary>
        public void remove_MouseMove(_DCWIMAQViewerEvents_MouseMoveEventHandler A_1)
		{
			Monitor.Enter(this);
			try
			{
				// Loop through the elements in the collection, looking for the object that contains this delegate.
				int Count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				// Same lookup as remove_ImageZoomed, keyed on m_MouseMoveDelegate, first match
				// only.
				for (int Index = 0; Index < Count; Index++)
				{
					_DCWIMAQViewerEvents_SinkHelper EvSinkHelper = (_DCWIMAQViewerEvents_SinkHelper)m_aEventSinkHelpers[Index];
					// Check to see if the delegate member if the object references the same delegate that was passed into this function.
					if(EvSinkHelper.m_MouseMoveDelegate != null && EvSinkHelper.m_MouseMoveDelegate.Equals(A_1)==true)
					{						
						// Remove the object.
						m_aEventSinkHelpers.RemoveAt(Index);
						m_ConnectionPoint.Unadvise(EvSinkHelper.m_dwCookie);
						
						// If the collection is now empty, set the interface pointers to null.
						if (Count == 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				} // for().
			}
			finally
			{
				Monitor.Exit(this);
			}
		}// remove_MouseMove().
		/// <summary>
		/// Adds an event handler.
		/// </summary>
        public void add_KeyUp(_DCWIMAQViewerEvents_KeyUpEventHandler A_1)
		{
			Monitor.Enter(this);
			try
			{				
				if (m_ConnectionPoint == null)
					Init();

				// Create new sink helper.
				_DCWIMAQViewerEvents_SinkHelper EvSinkHelper = new _DCWIMAQViewerEvents_SinkHelper();
				// Advise connection point object.
				int Cookie;
				// Same steps as add_ImageZoomed, with only m_KeyUpDelegate set on the new helper.
				m_ConnectionPoint.Advise(EvSinkHelper, out Cookie);
				EvSinkHelper.m_dwCookie = Cookie;
				EvSinkHelper.m_KeyUpDelegate = A_1;

				// Keep the sink helper in the collection so it stays alive.
				m_aEventSinkHelpers.Add(EvSinkHelper);				
			}
			finally
			{
				Monitor.Exit(this);
			}
		}// add_KeyUp().
		/// <summary>
		/// Removes an event handler.
		/// </summary>
        public void remove_KeyUp(_DCWIMAQViewerEvents_KeyUpEventHandler A_1)
		{
			Monitor.Enter(this);
			try
			{
				// Loop through the elements in the collection, looking for the object that contains this delegate.
				int Count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				// Same lookup as remove_ImageZoomed, keyed on m_KeyUpDelegate, first match only.
				for (int Index = 0; Index < Count; Index++)
				{
					_DCWIMAQViewerEvents_SinkHelper EvSinkHelper = (_DCWIMAQViewerEvents_SinkHelper)m_aEventSinkHelpers[Index];
					// Check to see if the delegate member if the object references the same delegate that was passed into this function.
					if(EvSinkHelper.m_KeyUpDelegate != null && EvSinkHelper.m_KeyUpDelegate.Equals(A_1)==true)
					{						
						// Remove the object.
						m_aEventSinkHelpers.RemoveAt(Index);
						m_ConnectionPoint.Unadvise(EvSinkHelper.m_dwCookie);
						
						// If the collection is now empty, set the interface pointers to null.
						if (Count == 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				} // for().
			}
			finally
			{
				Monitor.Exit(this);
			}
		}// remove_KeyUp().
		/// <summary>
		/// Adds an event handler.
		/// </summary>
        public void add_KeyPress(_DCWIMAQViewerEvents_KeyPressEventHandler A_1)
		{
			Monitor.Enter(this);
			try
			{				
				if (m_ConnectionPoint == null)
					Init();

				// Create new sink helper.
				_DCWIMAQViewerEvents_SinkHelper EvSinkHelper = new _DCWIMAQViewerEvents_SinkHelper();
				// Advise connection point object.
				int Cookie;
				// Same steps as add_ImageZoomed, with only m_KeyPressDelegate set on the new
				// helper.
				m_ConnectionPoint.Advise(EvSinkHelper, out Cookie);
				EvSinkHelper.m_dwCookie = Cookie;
				EvSinkHelper.m_KeyPressDelegate = A_1;

				// Keep the sink helper in the collection so it stays alive.
				m_aEventSinkHelpers.Add(EvSinkHelper);				
			}
			finally
			{
				Monitor.Exit(this);
			}
		}// add_KeyPress().
		/// <summary>
		/// Removes an event handler.
		/// </summary>
        public void remove_KeyPress(_DCWIMAQViewerEvents_KeyPressEventHandler A_1)
		{
			Monitor.Enter(this);
			try
			{
				// Loop through the elements in the collection, looking for the object that contains this delegate.
				int Count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				// Same lookup as remove_ImageZoomed, keyed on m_KeyPressDelegate, first match
				// only.
				for (int Index = 0; Index < Count; Index++)
				{
					_DCWIMAQViewerEvents_SinkHelper EvSinkHelper = (_DCWIMAQViewerEvents_SinkHelper)m_aEventSinkHelpers[Index];
					// Check to see if the delegate member if the object references the same delegate that was passed into this function.
					if(EvSinkHelper.m_KeyPressDelegate != null && EvSinkHelper.m_KeyPressDelegate.Equals(A_1)==true)
					{						
						// Remove the object.
						m_aEventSinkHelpers.RemoveAt(Index);
						m_ConnectionPoint.Unadvise(EvSinkHelper.m_dwCookie);
						
						// If the collection is now empty, set the interface pointers to null.
						if (Count == 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				} // for().
			}
			finally
			{
				Monitor.Exit(this);
			}
		}// remove_KeyPress().
		/// <summary>
		/// Adds an event handler.
		/// </summary>
        public void add_KeyDown(_DCWIMAQViewerEvents_KeyDownEventHandler A_1)
		{
			Monitor.Enter(this);
			try
			{				
				if (m_ConnectionPoint == null)
					Init();

				// Create new sink helper.
				_DCWIMAQViewerEvents_SinkHelper EvSinkHelper = new _DCWIMAQViewerEvents_SinkHelper();
				// Advise connection point object.
				int Cookie;
				// Same steps as add_ImageZoomed, with only m_KeyDownDelegate set on the new
				// helper.
				m_ConnectionPoint.Advise(EvSinkHelper, out Cookie);
				EvSinkHelper.m_dwCookie = Cookie;
				EvSinkHelper.m_KeyDownDelegate = A_1;

				// Keep the sink helper in the collection so it stays alive.
				m_aEventSinkHelpers.Add(EvSinkHelper);				
			}
			finally
			{
				Monitor.Exit(this);
			}
		}// add_KeyDown().
		/// <summary>
		/// Removes an event handler.
		/// </summary>
        public void remove_KeyDown(_DCWIMAQViewerEvents_KeyDownEventHandler A_1)
		{
			Monitor.Enter(this);
			try
			{
				// Loop through the elements in the collection, looking for the object that contains this delegate.
				int Count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				// Same lookup as remove_ImageZoomed, keyed on m_KeyDownDelegate, first match only.
				for (int Index = 0; Index < Count; Index++)
				{
					_DCWIMAQViewerEvents_SinkHelper EvSinkHelper = (_DCWIMAQViewerEvents_SinkHelper)m_aEventSinkHelpers[Index];
					// Check to see if the delegate member if the object references the same delegate that was passed into this function.
					if(EvSinkHelper.m_KeyDownDelegate != null && EvSinkHelper.m_KeyDownDelegate.Equals(A_1)==true)
					{						
						// Remove the object.
						m_aEventSinkHelpers.RemoveAt(Index);
						m_ConnectionPoint.Unadvise(EvSinkHelper.m_dwCookie);
						
						// If the collection is now empty, set the interface pointers to null.
						if (Count == 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				} // for().
			}
			finally
			{
				Monitor.Exit(this);
			}
		}// remove_KeyDown().
		/// <summary>
		/// Adds an event handler.
		/// </summary>
        public void add_Click(_DCWIMAQViewerEvents_ClickEventHandler A_1)
		{
			Monitor.Enter(this);
			try
			{				
				if (m_ConnectionPoint == null)
					Init();

				// Create new sink helper.
				_DCWIMAQViewerEvents_SinkHelper EvSinkHelper = new _DCWIMAQViewerEvents_SinkHelper();
				// Advise connection point object.
				int Cookie;
				// Same steps as add_ImageZoomed, with only m_ClickDelegate set on the new helper.
				m_ConnectionPoint.Advise(EvSinkHelper, out Cookie);
				EvSinkHelper.m_dwCookie = Cookie;
				EvSinkHelper.m_ClickDelegate = A_1;

				// Keep the sink helper in the collection so it stays alive.
				m_aEventSinkHelpers.Add(EvSinkHelper);				
			}
			finally
			{
				Monitor.Exit(this);
			}
		}// add_Click().
		/// <summary>
		/// Removes an event handler.
		/// </summary>
        public void remove_Click(_DCWIMAQViewerEvents_ClickEventHandler A_1)
		{
			Monitor.Enter(this);
			try
			{
				// Loop through the elements in the collection, looking for the object that contains this delegate.
				int Count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				// Same lookup as remove_ImageZoomed, keyed on m_ClickDelegate. It is separate from
				// m_DblClickDelegate, first match only.
				for (int Index = 0; Index < Count; Index++)
				{
					_DCWIMAQViewerEvents_SinkHelper EvSinkHelper = (_DCWIMAQViewerEvents_SinkHelper)m_aEventSinkHelpers[Index];
					// Check to see if the delegate member if the object references the same delegate that was passed into this function.
					if(EvSinkHelper.m_ClickDelegate != null && EvSinkHelper.m_ClickDelegate.Equals(A_1)==true)
					{						
						// Remove the object.
						m_aEventSinkHelpers.RemoveAt(Index);
						m_ConnectionPoint.Unadvise(EvSinkHelper.m_dwCookie);
						
						// If the collection is now empty, set the interface pointers to null.
						if (Count == 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				} // for().
			}
			finally
			{
				Monitor.Exit(this);
			}
		}// remove_Click().
		/// <summary>
		/// Adds an event handler.
		/// </summary>
        public void add_DblClick(_DCWIMAQViewerEvents_DblClickEventHandler A_1)
		{
			Monitor.Enter(this);
			try
			{				
				if (m_ConnectionPoint == null)
					Init();

				// Create new sink helper.
				_DCWIMAQViewerEvents_SinkHelper EvSinkHelper = new _DCWIMAQViewerEvents_SinkHelper();
				// Advise connection point object.
				int Cookie;
				// Same steps as add_ImageZoomed, with only m_DblClickDelegate set on the new
				// helper.
				m_ConnectionPoint.Advise(EvSinkHelper, out Cookie);
				EvSinkHelper.m_dwCookie = Cookie;
				EvSinkHelper.m_DblClickDelegate = A_1;

				// Keep the sink helper in the collection so it stays alive.
				m_aEventSinkHelpers.Add(EvSinkHelper);				
			}
			finally
			{
				Monitor.Exit(this);
			}
		}// add_DblClick().
		/// <summary>
		/// Removes an event handler.
		/// </summary>
        public void remove_DblClick(_DCWIMAQViewerEvents_DblClickEventHandler A_1)
		{
			Monitor.Enter(this);
			try
			{
				// Loop through the elements in the collection, looking for the object that contains this delegate.
				int Count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				// Same lookup as remove_ImageZoomed, keyed on m_DblClickDelegate, first match
				// only.
				for (int Index = 0; Index < Count; Index++)
				{
					_DCWIMAQViewerEvents_SinkHelper EvSinkHelper = (_DCWIMAQViewerEvents_SinkHelper)m_aEventSinkHelpers[Index];
					// Check to see if the delegate member if the object references the same delegate that was passed into this function.
					if(EvSinkHelper.m_DblClickDelegate != null && EvSinkHelper.m_DblClickDelegate.Equals(A_1)==true)
					{						
						// Remove the object.
						m_aEventSinkHelpers.RemoveAt(Index);
						m_ConnectionPoint.Unadvise(EvSinkHelper.m_dwCookie);
						
						// If the collection is now empty, set the interface pointers to null.
						if (Count == 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				} // for().
			}
			finally
			{
				Monitor.Exit(this);
			}
		}// remove_DblClick().
		/// <summary>
		/// Adds an event handler.
		/// </summary>
        public void add_ImageMouseMove(_DCWIMAQViewerEvents_ImageMouseMoveEventHandler A_1)
		{
			Monitor.Enter(this);
			try
			{				
				if (m_ConnectionPoint == null)
					Init();

				// Create new sink helper.
				_DCWIMAQViewerEvents_SinkHelper EvSinkHelper = new _DCWIMAQViewerEvents_SinkHelper();
				// Advise connection point object.
				int Cookie;
				// Same steps as add_ImageZoomed, with only m_ImageMouseMoveDelegate set on the new
				// helper.
				m_ConnectionPoint.Advise(EvSinkHelper, out Cookie);
				EvSinkHelper.m_dwCookie = Cookie;
				EvSinkHelper.m_ImageMouseMoveDelegate = A_1;

				// Keep the sink helper in the collection so it stays alive.
				m_aEventSinkHelpers.Add(EvSinkHelper);				
			}
			finally
			{
				Monitor.Exit(this);
			}
		}// add_ImageMouseMove().
		/// <summary>
		/// Removes an event handler.
		/// </summary>
        public void remove_ImageMouseMove(_DCWIMAQViewerEvents_ImageMouseMoveEventHandler A_1)
		{
			Monitor.Enter(this);
			try
			{
				// Loop through the elements in the collection, looking for the object that contains this delegate.
				int Count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				// Same lookup as remove_ImageZoomed, keyed on m_ImageMouseMoveDelegate, first
				// match only.
				for (int Index = 0; Index < Count; Index++)
				{
					_DCWIMAQViewerEvents_SinkHelper EvSinkHelper = (_DCWIMAQViewerEvents_SinkHelper)m_aEventSinkHelpers[Index];
					// Check to see if the delegate member if the object references the same delegate that was passed into this function.
					if(EvSinkHelper.m_ImageMouseMoveDelegate != null && EvSinkHelper.m_ImageMouseMoveDelegate.Equals(A_1)==true)
					{						
						// Remove the object.
						m_aEventSinkHelpers.RemoveAt(Index);
						m_ConnectionPoint.Unadvise(EvSinkHelper.m_dwCookie);
						
						// If the collection is now empty, set the interface pointers to null.
						if (Count == 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				} // for().
			}
			finally
			{
				Monitor.Exit(this);
			}
		}// remove_ImageMouseMove().
		/// <summary>
		/// Adds an event handler.
		/// </summary>
        public void add_MouseDown(_DCWIMAQViewerEvents_MouseDownEventHandler A_1)
		{
			Monitor.Enter(this);
			try
			{				
				if (m_ConnectionPoint == null)
					Init();

				// Create new sink helper.
				_DCWIMAQViewerEvents_SinkHelper EvSinkHelper = new _DCWIMAQViewerEvents_SinkHelper();
				// Advise connection point object.
				int Cookie;
				// Same steps as add_ImageZoomed, with only m_MouseDownDelegate set on the new
				// helper.
				m_ConnectionPoint.Advise(EvSinkHelper, out Cookie);
				EvSinkHelper.m_dwCookie = Cookie;
				EvSinkHelper.m_MouseDownDelegate = A_1;

				// Keep the sink helper in the collection so it stays alive.
				m_aEventSinkHelpers.Add(EvSinkHelper);				
			}
			finally
			{
				Monitor.Exit(this);
			}
		}// add_MouseDown().
		/// <summary>
		/// Removes an event handler.
		/// </summary>
        public void remove_MouseDown(_DCWIMAQViewerEvents_MouseDownEventHandler A_1)
		{
			Monitor.Enter(this);
			try
			{
				// Loop through the elements in the collection, looking for the object that contains this delegate.
				int Count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				// Same lookup as remove_ImageZoomed, keyed on m_MouseDownDelegate, first match
				// only.
				for (int Index = 0; Index < Count; Index++)
				{
					_DCWIMAQViewerEvents_SinkHelper EvSinkHelper = (_DCWIMAQViewerEvents_SinkHelper)m_aEventSinkHelpers[Index];
					// Check to see if the delegate member if the object references the same delegate that was passed into this function.
					if(EvSinkHelper.m_MouseDownDelegate != null && EvSinkHelper.m_MouseDownDelegate.Equals(A_1)==true)
					{						
						// Remove the object.
						m_aEventSinkHelpers.RemoveAt(Index);
						m_ConnectionPoint.Unadvise(EvSinkHelper.m_dwCookie);
						
						// If the collection is now empty, set the interface pointers to null.
						if (Count == 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				} // for().
			}
			finally
			{
				Monitor.Exit(this);
			}
		}// remove_MouseDown().
		
		/// <summary>
		/// Disposes object.
		/// </summary>
		public void Dispose()
		{
			// GetMethod finds Object.Finalize. Invoking it through reflection on this instance
			// dispatches to the most derived override, so the finalization code runs now, on the
			// caller's thread.
			typeof(object).GetMethod("Finalize", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, null);
			// Finalization has already run, so this keeps the garbage collector from running it a
			// second time.
			GC.SuppressFinalize(this);

		}// Dispose().
		
		#region Private Member Variables.
		/// <summary>
		/// Connection Point object.
		/// </summary>
		private UCOMIConnectionPoint m_ConnectionPoint;
		
		/// <summary>
		/// Container object.  Must also support IConnectionPointContainer.
		/// </summary>
		private UCOMIConnectionPointContainer m_ConnectionPointContainer;
		
		/// <summary>
		/// Collection of sink helper objects.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;

		#endregion Private Members.
	}// Class _DCWIMAQViewerEvents_EventProvider.
} //End Namespace NationalInstruments.CWIMAQControls.
