using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// This tag provides a hint to the build that the component's files may be placed
    /// on the target as individual (loose) files.
    /// </summary>
    public class AllowLooseFilesOnTargetTag : ITag
    {
        // Backing fields
        private static readonly string Tag = LocalizationHelpers.NotLocalized("AllowLooseFilesOnTarget");

        /// <summary>
        /// Constructor
        /// </summary>
        public AllowLooseFilesOnTargetTag()
        {
        }

        /// <summary>
        /// Gets the name of this tag.
        /// </summary>
        public string TagName
        {
            // The tag name is a fixed, non-localized string, so every instance of this tag carries
            // the same name.
            get { return Tag; }
        }

        /// <summary>
        /// Indicates whether the current tag participates in the Undo/Redo pipeline.
        /// </summary>
        public bool ParticipatesInUndoRedo
        {
            // Returns true, so adding or removing this tag is recorded and can be undone.
            get { return true; }
        }
    }
}
