using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Tag to allow placing file dependencies directly on target without subaddons.
    /// </summary>
    public class AllowLooseFilesOnTargetTag : ITag
    {
        /// <summary>
        /// The tag name is fixed, so every instance reports the same name and changes to it take
        /// part in undo and redo.
        /// </summary>
        private static readonly string Tag = "AllowLooseFilesOnTarget";

        /// <inheritdoc />
        public string TagName => Tag;

        /// <inheritdoc />
        public bool ParticipatesInUndoRedo => true;
    }
}
