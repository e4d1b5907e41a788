using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Marks, in a transaction, that a model's name was made unique: it keeps the name asked for, so that a later
    /// renaming in the same transaction starts again from that name instead of stacking suffixes.
    /// </summary>
    public class UniqueNameTag : BasicTag
    {
        /// <summary>
        /// Initializes a new tag.
        /// </summary>
        /// <param name="uniquifiedContent">The model whose name was made unique.</param>
        /// <param name="originalName">The name asked for.</param>
        public UniqueNameTag(Element uniquifiedContent, string originalName)
            : base(nameof(UniqueNameTag))
        {
            UniquifiedContent = uniquifiedContent;
            OriginalName = originalName;
        }

        /// <summary>Gets the model whose name was made unique.</summary>
        public Element UniquifiedContent { get; }

        /// <summary>Gets the name asked for.</summary>
        public string OriginalName { get; }
    }
}
