using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.PropertyEditing
{
    /// <summary>
    /// Handles setting of properties on the cursor model
    /// </summary>
    internal class CursorOptionsInteractor
    {
        /// <summary>
        /// The editor whose CursorModel decides whether any write happens.
        /// </summary>
        private CursorOptions _editor;

        /// <summary>
        /// Initializes a new instance of the <see cref="CursorOptionsInteractor" /> class
        /// </summary>
        /// <param name="editor">The CursorOptions editor UI.</param>
        public CursorOptionsInteractor(CursorOptions editor)
        {
            _editor = editor;
        }

        /// <summary>
        /// Sets the specified property with the specified value on the cursor
        /// </summary>
        /// <param name="cursorModel">The cursor model.</param>
        /// <param name="identifier">The Property Identifier.</param>
        /// <param name="value">The value to set.</param>
        public void SetProperty(XamlElement cursorModel, PropertyIdentifier identifier, object value)
        {
            // Writes are silently dropped while the editor has no cursor model; nothing is
            // reported to the caller.
            if (_editor.CursorModel == null)
            {
                return;
            }

            cursorModel.SetValueProperty(identifier, value);
        }
    }
}
