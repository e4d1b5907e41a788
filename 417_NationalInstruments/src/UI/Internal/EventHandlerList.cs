using System;
using System.ComponentModel;
using System.Collections;


namespace NationalInstruments.UI.Internal
{
	/// <summary>
	/// This class wraps the EventHandlerList and exposes methods to disable it,
	/// Also the class can be used to check if the EventHandlerList is disabled.
	/// 
	/// WARNING: The EventHandlerList disabled and the event list
	/// for an event will be cleared when a component is reset.
	/// </summary>
	internal class EventHandlerList : IDisposable
	{
        private System.ComponentModel.EventHandlerList events;
		// Hash table of disabled events
		private Hashtable disabledEvents;
		/// <summary>
		/// While this count is above zero the indexer returns null for every key, so no event is
		/// raised. Locks nest and each Begin needs one End.
		/// </summary>
		private int eventLocksCount;

		// Constructor
		public EventHandlerList()
		{
			// Allocate the Event handler list
			this.events = new System.ComponentModel.EventHandlerList();

			// Construct the disabled events hashtable
			this.disabledEvents = new Hashtable();

			// Initialize the event lock count
			this.eventLocksCount = 0;
		}

		~EventHandlerList()
		{
			Dispose(false);
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose( bool disposing )
		{
			if( disposing )
			{
				lock( this )
				{
					if ( this.events != null )
						this.events.Dispose();
				}
			}
		}

		// Operator functions
        public Delegate this[object key]
		{
			// A null, locked or disabled key reads as having no handler; the setter below still
			// writes through.
			get
			{
				if (this.IsLockedOrDisabled(key))
					return null;
				else
					return this.events[key];
			}
			set{this.events[key] = value;}
		}
		
		// Public methods
		public void BeginEventLock()
		{
			// Increment the event lock count
			this.eventLocksCount++;
		}

		/// <summary>
		/// Returns false when there was no lock to release, so extra End calls cannot drive the
		/// count below zero.
		/// </summary>
		public bool EndEventLock()
		{
			// Update the event lock count
			bool fChanged = false;
			if (this.eventLocksCount > 0)
			{
				this.eventLocksCount--;
				fChanged = true;
			}
			return fChanged;
		}
		
		public bool IsLocked()
		{
			return (this.eventLocksCount != 0);
		}

        public void AddHandler(object key, Delegate value)
		{
			this.events.AddHandler(key, value);
		}
		
		public void RemoveHandler(object key, Delegate value)
		{
			this.events.RemoveHandler(key, value);
		}

		/// <summary>
		/// Each Disable call needs one Enable call. A key is removed once its count reaches zero,
		/// and enabling a key that is not disabled does nothing.
		/// </summary>
		public void Enable(params object[] keys)
		{
			// Go over the list of keys
			foreach (object key in keys)
			{
				if(key != null)
				{
					// Lookup the disabled event counter
					object counter = this.disabledEvents[key];

					// Check if the disabled count is not zero
					if (counter != null)
					{
						// Modify the disabled count
						int count = (int)counter;
						if (count > 0)
						{
							count--;
							this.disabledEvents[key] = count;
						}

						// Remove keys with a zero disabled count.
						if (count == 0)
							this.disabledEvents.Remove(key);
					}
				}
			}
		}
		
		public void Disable(params object[] keys)
		{
			// Go over the list of keys
			foreach (object key in keys)
			{
				if(key != null)
				{
					// Lookup the current disabled event counter
					object counter = this.disabledEvents[key];

					// Check if currently the event is not disabled
					if (counter == null)
					{
						// Add the event with a 1 value (non-disabled)
						this.disabledEvents[key] = 1;
					}
					else
					{
						// Update the count by incrementing 1 
						int count = (int)counter;
						count++;
						this.disabledEvents[key] = count;
					}
				}
			}
		}

		/// <summary>
		/// Drops all disable counts at once, whatever their nesting depth. Event locks are not
		/// affected.
		/// </summary>
		public void ResetDisabled()
		{
			// Clear the hashtable 
			this.disabledEvents.Clear();
		}
		
		// Check if the given key is disabled
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1716", Justification="Design.")]
		public bool IsDisabled(object key)
		{
			return this.disabledEvents.ContainsKey(key);
		}

		public bool IsLockedOrDisabled(object key)
		{
			return (key == null || this.IsLocked() || this.IsDisabled(key));
		}
	}
}
