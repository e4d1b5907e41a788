using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Tag used to generate logs when a SelectorInfo moves.
    /// </summary>
    public class SelectorInfoReorderTag : ITag
    {
        /// <summary>
        /// Gets the name of this tag.
        /// </summary>
        public string TagName { get; } = "SelectorInfoReorderTag";

        /// <summary>
        /// Gets a value indicating whether this tag participates in undo-redo processing.
        /// </summary>
        public bool ParticipatesInUndoRedo { get; }
    }
}
