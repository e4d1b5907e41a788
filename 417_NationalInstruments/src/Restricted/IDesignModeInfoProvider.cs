using System.ComponentModel;
using System.Drawing;
using System.Security.Permissions;

namespace NationalInstruments.Restricted
{
    /// <summary>
    /// The provider interface that user controls need to implement to support
    /// correct placements of design-time previews.
    /// </summary>
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public interface IDesignModeInfoProvider
    {
        /// <summary>
        /// Returns the new bounds of the image as it is intended to be
        /// laid out by this container control, for WinForms controls.
        /// </summary>
        /// <param name="bounds">The old bounds</param>
        /// <returns>The new bounds</returns>
        Rectangle GetDesignModePreviewBounds(Rectangle bounds);
    }
}
