using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// This tag is used to indicate that the user is being asked to confirm or cancel editing a program. This is used
    /// to ensure that the user is only prompted to save or discard changes once if save modifications results
    /// in reverify (or flag another reason for rebuild) creating more modifications.
    /// </summary>
    internal sealed class PromptedUserToDiscardEditsTag : ITag
    {
        /// <summary>
        /// The tag handle.
        /// </summary>
        public static readonly string Tag = "PromptedUserToDiscardEdits";

        /// <summary>
        /// Initializes a new instance of the <see cref="PromptedUserToDiscardEditsTag"/> class.
        /// </summary>
        public PromptedUserToDiscardEditsTag()
        {
        }

        /// <inheritdoc />
        public string TagName => Tag;

        /// <inheritdoc />
        public bool ParticipatesInUndoRedo => false;
    }
}
