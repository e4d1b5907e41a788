using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    ///<summary>
    ///Implementation of an ITag that identifies the EventSourceTerminal as static and will not update the data type on a source change.
    ///</summary>
    public class NoUpdateOnEventDataTypeChangeTag : ITag
    {
        ///<summary>
        /// The static terminal for which this tag applies
        ///</summary>
        public EventSourceTerminal EventTerminal { get; private set; }

        ///<summary>
        ///Creates an instance of this ITag
        ///</summary>
        ///<param name="terminal">The source terminal whos type shall no longer be auto updated</param>
        public NoUpdateOnEventDataTypeChangeTag(EventSourceTerminal terminal)
        {
            // No null check is made, so EventTerminal can be null if the caller passes null.
            this.EventTerminal = terminal;
        }

        ///<summary>
        ///Name of this tag in the SourceModel specification
        ///</summary>
        public static readonly string NoUpdateOnEventDataTypeChangeTagName = "NoUpdateOnEventDataTypeChange";

        ///<summary>
        ///<see cref="ITag.TagName" />
        ///</summary>
        public string TagName
        {
            // Returns the shared static name, so every instance reports the same tag name.
            get { return NoUpdateOnEventDataTypeChangeTagName; }
        }

        ///<summary>
        ///<see cref="ITag.ParticipatesInUndoRedo" />
        ///</summary>
        public bool ParticipatesInUndoRedo
        {
            // Always true, so adding or removing this tag is recorded for undo and redo.
            get { return true; }
        }
    }
}
