namespace NationalInstruments.BRAROLIN.Internal
{
    using System;
    using NationalInstruments.BRAROLIN;

    /// <summary>
    /// Sent as a state in the call to BeginWaitForEvent.
    /// </summary>
    /// <remarks>
    /// <para>When the event associated with this object is raised, an instance
    /// of this class is sent back as the IAsyncResult state.</para>
    /// </remarks>
    internal class EventRaisingData
    {
        /*******************************************************************
        *                             Fields
        *******************************************************************/
        private GpibAsyncResult _asyncResult;
        /// <summary>
        /// May hold null. This class never checks or invokes it.
        /// </summary>
        private AsyncCallback _callback;
        /// <summary>
        /// Tells which direction, send or receive, the completed wait belongs to.
        /// </summary>
        private CurrentIOOperation _eventIoType;

        /*******************************************************************
        *                             Constructors
        *******************************************************************/
        /// <summary>
        /// Constructor for the EventRaisingData class.
        /// </summary>
        /// <param name="asyncResult">
        /// The value from the AsyncResult property.
        /// </param>
        /// <param name="callback">
        /// The value from the Callback property.
        /// </param>
        /// <param name="eventIoType">
        /// Indicates if this operation is a Send or a Receive
        /// </param>
        public EventRaisingData(
            GpibAsyncResult asyncResult,
            System.AsyncCallback callback,
            CurrentIOOperation eventIoType
            )
        {
            // All three values are set only here and have no setters, so the object does not
            // change once it is built. The same instance can be handed back as the async state
            // without changing.
            _asyncResult = asyncResult;
            _callback = callback;
            _eventIoType = eventIoType;
        }

        /*******************************************************************
        *                             Public Properties
        *******************************************************************/
        /// <summary>
        /// Returns the GpibAsyncResult created when BeginWaitForEvent is called.
        /// </summary>
        public GpibAsyncResult AsyncResult
        {
            // Returns the same reference that was passed in. No copy is made.
            get { return _asyncResult; }
        }

        /// <summary>
        /// Returns the delegate that should be called when the event happens.
        /// </summary>
        public AsyncCallback AsyncCallback
        {
            // Returns the callback passed to the constructor, which may be null.
            get { return _callback; }
        }

        /// <summary>
        /// Returns whether this is a Send or Receive IO operation
        /// </summary>
        public CurrentIOOperation EventIoType
        {
            // Lets the completion handler tell a send from a receive without inspecting the result
            // object.
            get { return _eventIoType; }
        }
    }
}
