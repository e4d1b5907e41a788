using System.Windows.Input;

namespace NationalInstruments.SourceModel.SilverlightSupport
{
    /// <summary>
    /// Provides a list of common application routed commands.
    /// </summary>
    public static class ApplicationCommands
    {
        /// <summary>
        /// Gets an "Open" routed command.
        /// </summary>
        /// <returns>A routed command for an "Open" command.</returns>
        public static readonly RoutedCommand Open = new RoutedCommand("Open", typeof(ApplicationCommands));

        /// <summary>
        /// Gets a "Save" routed command.
        /// </summary>
        /// <returns>A routed command for a "Save" command.</returns>
        public static readonly RoutedCommand Save = new RoutedCommand("Save", typeof(ApplicationCommands));

        /// <summary>
        /// Gets a "Save As" routed command.
        /// </summary>
        /// <returns>A routed command for a "Save As" command.</returns>
        public static readonly RoutedCommand SaveAs = new RoutedCommand("Save As", typeof(ApplicationCommands));

        /// <summary>
        /// Gets a "Delete" routed command.
        /// </summary>
        /// <returns>A routed command for a "Delete" command.</returns>
        public static readonly RoutedCommand Delete = new RoutedCommand("Delete", typeof(ApplicationCommands));
    }
}
