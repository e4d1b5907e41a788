using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.UsageDataLogging
{
    // Written new (declared in no part; the system designer, the web library editor, the launcher's market segment
    // logger and the configuration pane make their user actions' metadata and log them through these).

    /// <summary>
    /// Makes the metadata of a user action.
    /// </summary>
    public static class UserActionMetadataHelper
    {
        /// <summary>
        /// Makes the metadata of the action <paramref name="command"/>, invoked from <paramref name="actionType"/> at
        /// <paramref name="location"/>.
        /// </summary>
        /// <param name="command">The action (a command's id, or a name).</param>
        /// <param name="actionType">Where it was invoked from.</param>
        /// <param name="location">Where in the program it happened.</param>
        /// <returns>The metadata.</returns>
        public static UserActionMetadata Create(string command, CommandSourceType actionType, string location)
        {
            return new UserActionMetadata(command, actionType, location);
        }

        /// <summary>
        /// Makes the metadata of the action <paramref name="command"/> with its value <paramref name="commandValue"/>.
        /// </summary>
        /// <param name="command">The action.</param>
        /// <param name="commandValue">Its value.</param>
        /// <param name="actionType">Where it was invoked from.</param>
        /// <param name="location">Where in the program it happened.</param>
        /// <returns>The metadata.</returns>
        public static UserActionMetadata Create(string command, object commandValue, CommandSourceType actionType, string location)
        {
            return new UserActionMetadata(command, commandValue, actionType, location);
        }

        /// <summary>
        /// Makes the metadata of the action <paramref name="command"/> invoked in the visual <paramref name="location"/>
        /// (logged as its type's name), with the active document and the kinds of the selected elements (390's component
        /// source table).
        /// </summary>
        /// <param name="command">The action.</param>
        /// <param name="commandValue">Its value.</param>
        /// <param name="actionType">Where it was invoked from.</param>
        /// <param name="location">The visual it was invoked in.</param>
        /// <param name="activeDocument">The usage information of the active document.</param>
        /// <param name="activeSelection">The selected view models.</param>
        /// <returns>The metadata.</returns>
        public static UserActionMetadata Create(string command, object commandValue, CommandSourceType actionType, object location, ISourceFileUsageInfo activeDocument, IEnumerable<IViewModel> activeSelection)
        {
            return new UserActionMetadata(command, commandValue, actionType, location?.GetType().Name, activeDocument,
                activeSelection?.Where(viewModel => viewModel?.Model != null).Select(viewModel => viewModel.Model.GetType().Name));
        }
    }

    /// <summary>
    /// Logs user actions through the usage data logger.
    /// </summary>
    public static class UserActionUsageEvent
    {
        /// <summary>
        /// Logs a user action under <see cref="LogMessageKeys.UserActionEvent"/> (the logger records it only while usage
        /// logging is on).
        /// </summary>
        /// <param name="metadata">The action's metadata.</param>
        public static void LogUserAction(UserActionMetadata metadata)
        {
            metadata?.LogEvent(LogMessageKeys.UserActionEvent, string.Empty);
        }
    }
}
