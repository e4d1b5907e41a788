using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Tag that can be used to indicate which control definition owns a transaction
    /// </summary>
    public class ControlDefinitionUpdateTag : ITag
    {
        /// <summary>
        /// Returned as the tag name; code that looks tags up by name must use this exact string.
        /// </summary>
        const string ControlDefinitionUpdateTagName = "ControlDefinitionUpdateTag";

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="controlIdentifier">Content Identifier for the Control Associated with this Tag</param>
        public ControlDefinitionUpdateTag(ContentId controlIdentifier)
        {
            // Identifies the control whose definition update owns the transaction.
            ControlIdentifier = controlIdentifier;
        }

        /// <summary>
        /// Gets the ContentID for the Control
        /// </summary>
        public ContentId ControlIdentifier { get; private set; }

        #region ITag
        /// <inheritdoc />
        bool ITag.ParticipatesInUndoRedo => false;
        /// <inheritdoc />
        string ITag.TagName => ControlDefinitionUpdateTagName;
        #endregion Itag
    }
}
