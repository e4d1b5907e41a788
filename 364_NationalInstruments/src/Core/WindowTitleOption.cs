namespace NationalInstruments.Core
{
    /// <summary>
    /// Window Title setting. Supports not drawing any name in the title area, drawing the window name
    /// in the text area,or to the filename that will be saved when saving the window.
    /// </summary>
    public enum WindowTitleOption
    {
        /// <summary>
        /// Do not show any title.
        /// </summary>
        None,
        /// <summary>
        /// Shows the window title.
        /// </summary>
        Title,
        /// <summary>
        /// Shows the filename that will be used when saving this window.
        /// </summary>
        Filename,
    } ;
}
