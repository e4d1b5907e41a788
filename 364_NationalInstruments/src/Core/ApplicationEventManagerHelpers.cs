using System;

namespace NationalInstruments.Core
{
    /// <summary>
    /// A set of helper methods for the application event manager.
    /// </summary>
    public static class ApplicationEventManagerHelpers
    {
        /// <summary>
        /// The application event manager for this process.
        /// </summary>
        private static IApplicationEventManager _eventManager;

        /// <summary>
        /// Gets the <see cref="IApplicationEventManager"/> this process. The value can only be set once.
        /// </summary>
        public static IApplicationEventManager EventManager
        {
            get
            {
                return _eventManager;
            }
            set
            {
                // The manager can be set only once, and only with a non-null value. Assigning null
                // while it is unset is still allowed.
                if (_eventManager != null)
                {
                    throw new InvalidOperationException("Can't change the application event manager");
                }

                _eventManager = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether event throttling is currently active.
        /// </summary>
        public static bool AreEventsBeingThrottled
        {
            // Both flags read false until an event manager has been set.
            get { return _eventManager != null && _eventManager.IsThrottlingEvents; }
        }

        /// <summary>
        /// Gets a value indicating whether any input events are pending in the application message loop.
        /// </summary>
        public static bool AreInputEventsPending
        {
            get { return _eventManager != null && _eventManager.AreInputEventsPending; }
        }
    }
}
