using System.Collections.Generic;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// An interface graph view-models that contain cursors.
    /// </summary>
    public interface IGraphViewModelWithCursors
    {
        /// <summary>
        /// Gets the cursor view-models within this instance.
        /// </summary>
        /// <value>The cursor view-models.</value>
        IEnumerable<CursorViewModel> Cursors
        {
            // Getter only: callers can enumerate the cursor view-models but cannot add or remove
            // them here.
            get;
        }
    }
}
