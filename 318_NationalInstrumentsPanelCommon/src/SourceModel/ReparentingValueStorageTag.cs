using System.Linq;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// A tag used to store the default and current value of a <see cref="ValueProperty"/>, so that when its model is being deleted,
    /// it can be restored when the delete is undone.
    /// </summary>
    public class ReparentingValueStorageTag : ITag
    {
        /// <summary>
        /// Tags are matched to their model by reference with ==.
        /// </summary>
        private readonly Element _model;

        /// <summary>
        /// Creates a new instance of the tag.
        /// </summary>
        /// <param name="model">The model being deleted</param>
        /// <param name="defaultValue">The <see cref="ValueProperty.DefaultValue"/> property.</param>
        /// <param name="currentValue">The <see cref="ValueProperty.Value"/> property.</param>
        public ReparentingValueStorageTag(Element model, object defaultValue, object currentValue)
        {
            // The values are stored as given objects, so later changes to a mutable value would
            // show through.
            _model = model;
            DefaultValue = defaultValue;
            CurrentValue = currentValue;
        }

        /// <summary>
        /// The model being deleted
        /// </summary>
        public Element Model => _model;

        /// <summary>
        /// The <see cref="ValueProperty.DefaultValue"/> property.
        /// </summary>
        public object DefaultValue { get; set; }

        /// <summary>
        /// The <see cref="ValueProperty.Value"/> property.
        /// </summary>
        public object CurrentValue { get; set; }

        /// <inheritdoc />
        public string TagName => "ReparentingValueStorage";

        /// <inheritdoc />
        public bool ParticipatesInUndoRedo => true;
    }

    /// <summary>
    /// Provides convenience methods to manipulating a tag collection for a <see cref="ReparentingValueStorageTag"/> tag.
    /// </summary>
    public static class ReparentingValueStorageHelpers
    {
        /// <summary>
        /// Gets the current <see cref="ReparentingValueStorageTag"/> for a model, or null
        /// if it does not exist.
        /// </summary>
        /// <param name="owner">The tag collection owner.</param>
        /// <param name="model">The tag deleting model to obtain the tag for.</param>
        public static ReparentingValueStorageTag GetReparentingValueStorage(
            this ITagCollectionOwner owner, Element model)
        {
            // If several tags exist for the same model, the last one added wins. The result is
            // null when none exists.
            return owner.GetTag<ReparentingValueStorageTag>().LastOrDefault(t => t.Model == model);
        }

        /// <summary>
        /// Adds a new <see cref="ReparentingValueStorageTag"/> for a model, or updates an existing one
        /// if it already exists.
        /// </summary>
        /// <param name="owner">The tag collection owner.</param>
        /// <param name="model">The model being deleted.</param>
        /// <param name="defaultValue">The <see cref="ValueProperty.DefaultValue"/> property.</param>
        /// <param name="currentValue">The <see cref="ValueProperty.Value"/> property.</param>
        public static void AddToReparentingValueStorage(
            this ITagCollectionOwner owner, Element model, object defaultValue, object currentValue)
        {
            // Updating in place keeps one tag per model, so repeated deletes do not pile up tags.
            var existingTag = owner.GetReparentingValueStorage(model);
            if (existingTag != null)
            {
                // Both values are overwritten, so the tag always reflects the latest delete.
                existingTag.CurrentValue = currentValue;
                existingTag.DefaultValue = defaultValue;
                return;
            }

            var tag = new ReparentingValueStorageTag(model, defaultValue, currentValue);
            owner.AddTag(tag);
        }
    }
}
