using System.Windows;
using NationalInstruments.Composition;

namespace NationalInstruments.X3.Model
{
    /// <summary>
    /// Controls whether the activity window content can be edited.
    /// </summary>
    public enum ActivityWindowMode
    {
        /// <summary>
        /// The activity window is in View mode only, the content is not editable.
        /// </summary>
        ActivityWindowMode_View,
        /// <summary>
        /// The activity window is in Edit mode, the content is editable.
        /// </summary>
        ActivityWindowMode_Edit,
    }

    /// <summary>
    /// The preset size the activity window opens at. Each member's comment gives its width and
    /// height in terms of the desktop.
    /// </summary>
    public enum ActivityWindowSize
    {
        /// <summary>
        /// The activity window should be display in default small size(wxh: 400x300).
        /// </summary>
        ActivityWindowSize_Small,
        /// <summary>
        /// The activity window should be display in default skinny size( wxh: (1/3 * desktop width) x (desktop height - docked Plugin desired height) ) ie. the window doesn't overlap the docked plugins.
        /// </summary>
        ActivityWindowSize_Skinny,
        /// <summary>
        /// The activity window should be display in default large size (wxh: (3/4 * desktop width) x (3/4 * desktop height) )
        /// </summary>
        ActivityWindowSize_Large,
        /// <summary>
        /// The activity window should be display in full size of the desktop (wxh: desktop width x desktop height).
        /// </summary>
        ActivityWindowSize_Full,
    }

}
