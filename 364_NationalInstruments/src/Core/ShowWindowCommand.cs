namespace NationalInstruments.Core
{
    /// <summary>
    /// Options for ShowWindow native calls
    /// </summary>
    public enum ShowWindowCommand : uint
    {
           /// <summary>
           /// Hides the window and activates another window.
           /// </summary>
           Hide = 0,

           /// <summary>
           /// Activates and displays a window. If the window is minimized or 
           /// maximized, the system restores it to its original size and position.
           /// </summary>
           ShowNormal = 1,

           /// <summary>
           /// Activates the window and displays it as a minimized window.
           /// </summary>
           ShowMinimized = 2,

           /// <summary>
           /// Activates the window and displays it as a maximized window.
           /// </summary>
           ShowMaximized = 3,

           /// <summary>
           /// Displays a window in its most recent size and position. This value 
           /// is similar to ShowNormal, except 
           /// the window is not activated.
           /// </summary>
           ShowNormalDoNotActivate = 4,

           /// <summary>
           /// Activates the window and displays it in its current size and position.
           /// </summary>
           Show = 5,

           /// <summary>
           /// Displays the window as a minimized window. This value 
           /// is similar to ShowMinimized, except the 
           /// window is not actived.
           /// </summary>
           ShowMinimizedDoNotActivate = 7,

           /// <summary>
           /// Displays the window in its current size and position without activating it.
           /// </summary>
           ShowDoNotActivate = 8,

           /// <summary>
           /// Same as ShowNormal.
           /// </summary>
           Normal = 1,

           /// <summary>
           /// Same as ShowMaximized.
           /// </summary>
           Maximize = 3,

           /// <summary>
           /// Minimizes the window and activates the next window.
           /// </summary>
           Minimize = 6,

           /// <summary>
           /// Activates and displays the window, restoring it to its original size and position.
           /// </summary>
           Restore = 9,
    }
}
