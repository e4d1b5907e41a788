using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// This tag is used to temporarily prevent DataType and EventName from 
    /// updating during undo or redo transactions. 
    /// Add this tag to a transaction so that the element referenced by this tag does not update the EventName. Set the EventName to the desired value so the transaction sets the value to the expected state. 
    /// </summary>
    public class NoUpdateOnEventDataTypeChangeTag : ITag
    {
        /// <summary>
        /// This is the tag for the event terminal
        /// </summary>
        public static readonly string NoUpdateOnEventDataTypeChangeTagName = LocalizationHelpers.NotLocalized("NoUpdateOnEventDataTypeChange");        
        
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="terminal">The event source terminal this tag refers to.</param>
        public NoUpdateOnEventDataTypeChangeTag(EventSourceTerminal terminal)
        {
            // The tag keeps a reference to the terminal so undo or redo can tell which event
            // source terminal must not have its event name recomputed.
            EventTerminal = terminal;
        }

        /// <summary>
        /// Accessor for the Terminal
        /// </summary>
        public EventSourceTerminal EventTerminal { get; private set; }

        /// <inheritdoc />
        public string TagName
        {
            get
            {
                // This fixed, non-localized name is how the tag is matched inside a transaction,
                // so it must not change or be translated.
                return NoUpdateOnEventDataTypeChangeTagName;
            }
        }

        /// <inheritdoc />
        public bool ParticipatesInUndoRedo
        {
            get
            {
                // Returning true keeps the tag with the transaction, so undo and redo also see it
                // and skip the event name update.
                return true;
            }
        }
    }
}
