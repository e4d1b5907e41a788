using System.Linq;
using System.Windows;

namespace NationalInstruments.SourceModel.PropertyEditing
{
    /// <summary>
    /// Specifies that an editor deriving from this class may inline edit a property.
    /// </summary>
    public class PropertyValueEditor
    {
        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="inlineEditorTemplate">The <see cref="DataTemplate"/> used to specify the appearance of the inline editor.</param>
        public PropertyValueEditor(DataTemplate inlineEditorTemplate)
        {
            // A null template is accepted. The parameterless constructor passes null, and the
            // template can be assigned later.
            InlineEditorTemplate = inlineEditorTemplate;
        }

        /// <summary>
        /// Empty Constructor.
        /// </summary>
        public PropertyValueEditor()
            : this(null)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets or sets the <see cref="DataTemplate"/> used to specify the appearance of the inline editor.
        /// </summary>
        public DataTemplate InlineEditorTemplate { get; set; }

        #endregion
    }

    /// <summary>
    /// Specifies that an editor deriving from this class may edit a property both inline and in a popup.
    /// </summary>
    public class ExtendedPropertyValueEditor : PropertyValueEditor
    {
        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="inlineEditorTemplate">The <see cref="DataTemplate"/> used to specify the appearance of the inline editor.</param>
        /// <param name="extendedEditorTemplate">The <see cref="DataTemplate"/> used to specify the appearance of a popup editor.</param>
        public ExtendedPropertyValueEditor(DataTemplate inlineEditorTemplate, DataTemplate extendedEditorTemplate)
            : base(inlineEditorTemplate)
        {
            // Either template may be null, and the parameterless constructor passes null for both.
            // The inline template is kept by the base class, so this editor can also serve as a
            // plain PropertyValueEditor.
            ExtendedEditorTemplate = extendedEditorTemplate;
        }

        /// <summary>
        /// Empty Constructor.
        /// </summary>
        public ExtendedPropertyValueEditor()
            : this(null, null)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets or sets the <see cref="DataTemplate"/> used to specify the appearance of a popup editor.
        /// </summary>
        public DataTemplate ExtendedEditorTemplate { get; set; }

        #endregion
    }
}
