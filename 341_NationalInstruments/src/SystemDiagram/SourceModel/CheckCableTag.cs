using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Tag associated with invoking Check Cable on a cable wire
    /// </summary>
    internal sealed class CheckCableTag : ITag
    {
        /// <summary>
        /// Creates a new CheckCableTag
        /// </summary>
        /// <param name="cable">Cable that is checked</param>
        public CheckCableTag(CableWire cable)
        {
            // The cable may be null; TagName handles that and shows an empty value.
            Cable = cable;
        }

        /// <summary>
        /// Localized description of the tag
        /// </summary>
        public string TagName
        {
            get
            {
                return "CheckCableTag (" + Cable?.ToString() + ")";
            }
        }

        /// <summary>
        /// Indicates whether or not the tag participates in undo/redo.
        /// It should always participate in undo/redo
        /// </summary>
        public bool ParticipatesInUndoRedo
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Returns the associated wire of this tag
        /// </summary>
        public CableWire Cable { get; private set; }
    }
}
