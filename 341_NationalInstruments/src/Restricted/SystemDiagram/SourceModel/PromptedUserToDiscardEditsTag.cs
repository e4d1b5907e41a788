using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// Tag used to indicate that the user was already prompted to discard local edits.
    /// </summary>
    internal class PromptedUserToDiscardEditsTag : ITag
    {
        /// <summary>
        /// Fixed, non-localized name that identifies the tag.
        /// </summary>
        public static readonly string Tag = LocalizationHelpers.NotLocalized("PromptedUserToDiscardEdits");

        public string TagName
        {
            get
            {
                return Tag;
            }
        }

        /// <summary>
        /// Not part of undo or redo, so undoing an edit does not clear the record that the user was
        /// already prompted.
        /// </summary>
        public bool ParticipatesInUndoRedo
        {
            get
            {
                return false;
            }
        }
    }
}
