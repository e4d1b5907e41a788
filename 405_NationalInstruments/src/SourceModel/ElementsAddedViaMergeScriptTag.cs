namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Marks a transaction in which a merge script added elements (a paste, a drop of copied content): rules that must
    /// treat merged elements apart from elements made one by one (341's system model rules) look for it. The merge
    /// script resolver adds it to the target's open transaction. Written new: declared in no part.
    /// </summary>
    public sealed class ElementsAddedViaMergeScriptTag : ITag
    {
        /// <summary>The name of the tag.</summary>
        public const string Name = "NI.PF.ElementsAddedViaMergeScript";

        /// <inheritdoc />
        public string TagName => Name;

        /// <inheritdoc />
        public bool ParticipatesInUndoRedo => false;
    }
}
