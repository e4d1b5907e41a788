using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// A tag used to store the value of a <see cref="BufferedDataItemProperty"/> when its model is being deleted on the block diagram,
    /// allowing it to be restored when the delete is undone.
    /// </summary>
    public class ReparentingDataItemPropertyStorageTag : ITag
    {
        /// <summary>
        /// This is the tag's identity. Lookups compare it by reference with ==.
        /// </summary>
        private readonly UIModel _model;

        /// <summary>
        /// Creates a new instance of the tag.
        /// </summary>
        /// <param name="model">The model whose property is to be stored. On undo, this model will be reinserted
        /// into the tree and its property will be updated.</param>
        /// <param name="dataType">The <see cref="ValriTor"/> of the property value.</param>
        /// <param name="shouldBeLatched">The <see cref="BufferedDataItemProperty.ShouldBeLatchedSymbol"/> value.</param>
        /// <param name="bufferSize">The <see cref="BufferedDataItemProperty.BufferSizeSymbol"/> value.</param>
        /// <param name="adaptToType">The <see cref="BufferedDataItemProperty.AdaptsToTypeSymbol"/> value.</param>
        public ReparentingDataItemPropertyStorageTag(UIModel model, ValriTor dataType, bool shouldBeLatched, int bufferSize, bool adaptToType)
        {
            // The values are copied into settable properties, so a later save for the same model
            // can overwrite them in place.
            _model = model;
            DataType = dataType;
            ShouldBeLatched = shouldBeLatched;
            BufferSize = bufferSize;
            AdaptToType = adaptToType;
        }

        /// <summary>
        /// The model whose property is to be stored. On undo, this model will be reinserted
        /// into the tree and its property will be updated.
        /// </summary>
        public UIModel Model => _model;

        /// <summary>
        /// The <see cref="ValriTor"/> of the property value.
        /// </summary>
        public ValriTor DataType { get; set; }

        /// <summary>
        /// The <see cref="BufferedDataItemProperty.ShouldBeLatchedSymbol"/> value.
        /// </summary>
        public bool ShouldBeLatched { get; set; }

        /// <summary>
        /// The <see cref="BufferedDataItemProperty.BufferSizeSymbol"/> value.
        /// </summary>
        public int BufferSize { get; set; }

        /// <summary>
        /// The <see cref="BufferedDataItemProperty.AdaptsToTypeSymbol"/> value.
        /// </summary>
        public bool AdaptToType { get; set; }

        /// <inheritdoc />
        public string TagName => "ReparentingDataItemPropertyStorageTag";

        /// <inheritdoc />
        public bool ParticipatesInUndoRedo => true;

    }

    /// <summary>
    /// Provides convenience methods for manipulating a tag collection for a <see cref="ReparentingDataItemPropertyStorageTag"/> tag.
    /// </summary>
    public static class ReparentingDataItemPropertyStorageTagHelpers
    {
        /// <summary>
        /// Gets the current <see cref="ReparentingDataItemPropertyStorageTag"/> for a model, or null
        /// if it does not exist.
        /// </summary>
        /// <param name="owner">The tag collection owner.</param>
        /// <param name="control">The control model to obtain the tag for.</param>
        public static ReparentingDataItemPropertyStorageTag GetReparentingDataItemPropertyStorageTag(
            this ITagCollectionOwner owner, UIModel control)
        {
            // If several tags exist for the same control, the most recently added one wins. The
            // result is null when none match.
            return owner.GetTag<ReparentingDataItemPropertyStorageTag>().LastOrDefault(t => t.Model == control);
        }

        /// <summary>
        /// Adds a new <see cref="ReparentingDataItemPropertyStorageTag"/> for a model, or updates an existing one
        /// if it already exists.
        /// </summary>
        /// <param name="owner">The tag collection owner.</param>
        /// <param name="control">The model whose data item property is to be stored.</param>
        /// <param name="dataType">The <see cref="ValriTor"/> of the property value.</param>
        /// <param name="shouldBeLatched">The <see cref="BufferedDataItemProperty.ShouldBeLatchedSymbol"/> value.</param>
        /// <param name="bufferSize">The <see cref="BufferedDataItemProperty.BufferSizeSymbol"/> value.</param>
        /// <param name="adaptToType">The <see cref="BufferedDataItemProperty.AdaptsToTypeSymbol"/> value.</param>
        public static void AddToReparentingDataItemPropertyStorageTag(
            this ITagCollectionOwner owner, UIModel control, ValriTor dataType, bool shouldBeLatched, int bufferSize, bool adaptToType)
        {
            // Reusing an existing tag keeps at most one tag per control when it is always added
            // through this helper.
            var existingTag = owner.GetReparentingDataItemPropertyStorageTag(control);
            if (existingTag != null)
            {
                // All four fields are replaced. Nothing from the earlier snapshot is kept.
                existingTag.DataType = dataType;
                existingTag.ShouldBeLatched = shouldBeLatched;
                existingTag.BufferSize = bufferSize;
                existingTag.AdaptToType = adaptToType;
                return;
            }

            var tag = new ReparentingDataItemPropertyStorageTag(control, dataType, shouldBeLatched, bufferSize, adaptToType);
            // A new tag is added only when none exists for this control.
            owner.AddTag(tag);
        }
    }
}
