using System.Windows;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The editor of a property value in the property panel: the template of its inline editor.
    /// </summary>
    public class PropertyValueEditor
    {
        /// <summary>
        /// Creates the editor with its inline template.
        /// </summary>
        /// <param name="inlineEditorTemplate">The inline editor template, or null.</param>
        public PropertyValueEditor(DataTemplate inlineEditorTemplate)
        {
            InlineEditorTemplate = inlineEditorTemplate;
        }

        /// <summary>
        /// Creates the editor without a template.
        /// </summary>
        public PropertyValueEditor()
            : this(null)
        {
        }

        /// <summary>
        /// Gets or sets the inline editor template.
        /// </summary>
        public DataTemplate InlineEditorTemplate { get; set; }
    }
}
