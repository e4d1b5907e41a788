using System;

namespace NationalInstruments.SourceModel.Modeling {

    /// <summary>
    /// Container for event information
    /// </summary>
    public class TransactedEventInfo {
        /// <summary>
        /// Create an EventInfo struct 
        /// </summary>
        /// <param name="item">The managing transaction item</param>
        /// <param name="args">The even args to call the delegate with</param>
        /// <param name="action">An action to call on an EventManager whose reference
        /// has been bound to before the EventInfo object is created via closure.</param>
        public TransactedEventInfo(TransactionItem item, EventArgs args, Action<EventArgs> action) {
            // Ignore starts false so a newly recorded event fires unless a filter or caller later
            // marks it; Skip keeps its default of false.
            this.TransactionItem = item;
            Arguments = args;
            Action = action;
            Ignore = false;
        }

        /// <summary>
        /// Create an EventInfo struct 
        /// </summary>
        /// <param name="item">The managing transaction item</param>
        /// <param name="args">The even args to call the delegate with</param>
        /// <param name="action">An action to call on an EventManager whose reference
        /// has been bound to before the EventInfo object is created via closure.</param>
        /// <param name="filter">An event filter to call before the event is fired</param>
        public TransactedEventInfo(TransactionItem item, EventArgs args, Action<EventArgs> action, ITransactedCollectionEventFilter filter){
            this.TransactionItem = item;
            Arguments = args;
            Action = action;
            Ignore = false;
            Filter = filter;
        }

        /// <summary>
        /// Whether or not to not fire the event (e.g. if a reference has been removed)
        /// </summary>
        public bool Ignore { get; set;}

        /// <summary>
        /// Whether or not to not fire the event (e.g. if a reference has been removed)
        /// </summary>
        public bool Skip { get; set; }

        /// <summary>
        /// The arguments to send to the delegate
        /// </summary>
        public EventArgs Arguments { get; set; }

        /// <summary>
        /// The action to call on the event manager
        /// </summary>
        private Action<EventArgs> Action { get; set; }

        /// <summary>
        /// An optional filter for canceling events before firing them
        /// </summary>
        public ITransactedCollectionEventFilter Filter { get; private set;}


        /// <summary>
        /// The transaction item this event belongs to, fixed at construction.
        /// </summary>
        public TransactionItem TransactionItem { get; private set; }
        
        /// <summary>
        /// Fire the bound event
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Weneedtobothcatchanyexceptionthrownbynotificationhandlershereandaccesstheexceptionobjecttogetitsmessage")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate", Justification="TODO")]
        public Message Fire()
        {
            // Filter is optional and stays null when the three-argument constructor is used, so it
            // is only consulted when supplied.
            if(Filter != null){
                Filter.FilterEvent(this);
            }
            // Filter runs first so it can set Ignore or Skip on this object; either flag set means
            // the bound action is never invoked for this event.
            if (!(Ignore || Skip))
            {
                try
                {
                    Action.Invoke(this.Arguments);
                }
                catch (Exception e)
                {
                    return new Message(TransactionItem != null ? TransactionItem.TargetElement : null, MessageSeverity.Error, "InternalException", 0, e.Message);
                }
            }
            // Returns null unless a handler threw; its exception is then returned as an error
            // message, so the caller of Fire goes on with the other events.
            return null;
        }
    }
}
