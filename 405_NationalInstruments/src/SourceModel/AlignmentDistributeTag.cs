using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Marks a transaction as an align or distribute command's change, so that batch rules can tell it from an ordinary
    /// move.
    /// </summary>
    public class AlignmentDistributeTag : ITag
    {
        /// <summary>The name of the tag.</summary>
        public static readonly string AlignmentDistributeTagName = LocalizationHelpers.NotLocalized("AlignmentDistributeTag");

        /// <inheritdoc />
        public string TagName => AlignmentDistributeTagName;

        /// <inheritdoc />
        public bool ParticipatesInUndoRedo => false;
    }
}
