namespace NationalInstruments.Shell.Launcher.Model
{
    /// <summary>
    /// An immutable object that encapsulates information regarding a disabled leaf column item.
    /// </summary>
    public class LauncherLeafDisabledStateInfo
    {
        #region Properties

        /// <summary>
        /// Gets a tool tip to explain to users why this is item is disabled.
        /// </summary>
        public string ToolTipText { get; private set; }

        /// <summary>
        /// Gets a value indicating whether to show a wait cursor for this item.
        /// </summary>
        public bool ShowWaitCursor { get; private set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Creates an instance of this class.
        /// </summary>
        /// <param name="toolTipText">A tool tip to explain to users why this is item is disabled.</param>
        /// <param name="showWaitCursor">A value indicating whether to show a wait cursor for this item.</param>
        public LauncherLeafDisabledStateInfo(string toolTipText, bool showWaitCursor)
        {
            // Both values are set only here, so an instance never changes after construction.
            ToolTipText = toolTipText;
            ShowWaitCursor = showWaitCursor;
        }

        #endregion
    }
}
