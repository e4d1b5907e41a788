using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// <see cref="ITag"/> of a transaction in which the user resized an element: the cluster rule does not re-arrange
    /// a cluster the user sized by hand.
    /// </summary>
    public class UserResizeTransactionTag : ITag
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UserResizeTransactionTag"/> class.
        /// </summary>
        /// <param name="resizedItem">The element the user resized.</param>
        public UserResizeTransactionTag(Element resizedItem)
        {
            ResizedItem = resizedItem;
        }

        /// <summary>Gets the element the user resized.</summary>
        public Element ResizedItem { get; }

        /// <inheritdoc />
        public string TagName => "UserResize";

        /// <inheritdoc />
        public bool ParticipatesInUndoRedo => false;
    }
}
