using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// Provides a tag for indicating that a library instance's slot content should be created.
    /// This tag is a signal that a content handler should not attempt to recreate the slot's content
    /// if it is missing The tag name is <see cref="TagName"/>.
    /// </summary>
    public class CreateSlotContentTag : ITag
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CreateSlotContentTag"/> class.
        /// </summary>
        public CreateSlotContentTag()
        {
        }

        /// <inheritdoc/>
        public string TagName => "CreateSlotContentTag";

        /// <inheritdoc/>
        public bool ParticipatesInUndoRedo => false;
    }
}
