/*
 * Defines the shell's status bar as a lookless control whose default style key is its own type and
 * whose style comes from the current theme at construction.
 */
using System.Windows.Controls;
using NationalInstruments.ShellControls;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// Status bar for Shell
    /// </summary>
    public class StudioWindowStatusBar : Control
    {
        #region StudioWindowStatusBar Constructor :

        /// <summary>
        /// Constructor
        /// </summary>
        public StudioWindowStatusBar()
        {
            DefaultStyleKey = typeof(StudioWindowStatusBar);
            Style = ThemeHelpers.GetThemeStyle(typeof(StudioWindowStatusBar));
        }
        #endregion
    }
}
