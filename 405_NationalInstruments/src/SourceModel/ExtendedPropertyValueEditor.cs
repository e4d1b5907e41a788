using System.Windows;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// PropertyValueEditor that allows for a pop up (or extended) EditorTemplate.
    /// </summary>
    public class ExtendedPropertyValueEditor : PropertyValueEditor
    {
        /// <summary>
        /// Constructs a new ExtendedPropertyValueEditor.
        /// </summary>
        /// <param name="inlineEditorTemplate">Template to use inline.</param>
        /// <param name="extendedEditorTemplate">Template to use for the extended editor.</param>
        public ExtendedPropertyValueEditor(DataTemplate inlineEditorTemplate, DataTemplate extendedEditorTemplate)
            : base(inlineEditorTemplate)
        {
            ExtendedEditorTemplate = extendedEditorTemplate;
        }

        /// <summary>
        /// Constructs a new ExtendedPropertyValueEditor with no templates defined.
        /// </summary>
        public ExtendedPropertyValueEditor()
            : this(null, null)
        {
        }

        /// <summary>
        /// Template to use in the popup editor.
        /// </summary>
        public DataTemplate ExtendedEditorTemplate { get; set; }
    }
}
