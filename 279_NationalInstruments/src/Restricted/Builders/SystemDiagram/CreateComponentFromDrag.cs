using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Builders.SystemDiagram
{
    /// <summary>
    /// Tag that represents the creation of a component from a drag operation.
    /// </summary>
    internal class CreateComponentFromDrag : ITag
    {
        /// <inheritdoc />
        public bool ParticipatesInUndoRedo => true;

        /// <inheritdoc />
        public string TagName => nameof(CreateComponentFromDrag);
    }
}
