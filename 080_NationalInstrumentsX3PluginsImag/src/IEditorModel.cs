using System.Collections.Generic;

namespace NationalInstruments.X3.Plugins.ImageEditor
{
    /// <summary>
    /// This interface defines read-write properties of the editor.
    /// </summary>
    public interface IEditorModel
    {
        /// <summary>
        /// Grid holding the committed image that edits change.
        /// </summary>
        PixelGrid MainGrid { get; set; }
        
        /// <summary>
        /// Overlay grid that tools clear and redraw for previews and selection highlight.
        /// </summary>
        PixelGrid PreviewGrid { get; set; }

        ITool CurrentTool { get; set; }

        /// <summary>
        /// Points lifted off the main grid by the selection tool; may be null.
        /// </summary>
        IEnumerable<PointInt> Selection { get; set; }

        IEnumerable<PointInt> Clipboard { get; set; }
    }
}
