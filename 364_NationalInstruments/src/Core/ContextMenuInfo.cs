namespace NationalInstruments.Core
{
    /// <summary>
    /// Singleton class for holding shell-wide context-menu state.
    /// </summary>
    public class ContextMenuInfo
    {
        static ContextMenuInfo _current;

        /// <summary>
        /// Singleton access property
        /// </summary>
        public static ContextMenuInfo Current
        {
            // Lazy and unsynchronized; intended for the UI thread.
            get { return _current ?? (_current=new ContextMenuInfo()); }
        }

        /// <summary>
        /// Gets the mouse-position for this context menu request
        /// </summary>
        public UIPosition ClickPosition
        {
            // Reads a position shared by all menus, which is set on each context-menu request.
            get { return PlatformMouse.MouseRightButtonDownPosition; }
        }
    }
}
