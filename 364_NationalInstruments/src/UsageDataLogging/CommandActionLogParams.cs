using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.UsageDataLogging
{
    /// <summary>
    /// Standard domain specific implementation of params for user action logging
    /// </summary>
    [Obsolete("This is obsolete in favor of UserActionMetadata", true)]
    public class CommandActionLogParams
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CommandActionLogParams"/> class.
        /// </summary>
        /// <param name="command">The command that was executed. Example std.open, std.close </param>
        /// <param name="actionItem">The command context if not explicitly stated or if the command could have various contexts, (For example; file, etc.). </param>
        /// <param name="value">The value passed to the command</param>
        /// <param name="source">Where the command was invoked from. (menu, context menu etc). </param>
        /// <param name="selectedItems">Unique IDs of the items that were selected when the command was executed.</param>
        /// <param name="additionalData">Any additional information that should be logged for the event. This could be a full path.</param>
        /// <param name="sourceFileInfo"> The source file info. </param>
        public CommandActionLogParams(string command, string actionItem, string value, string source, IEnumerable<string> selectedItems, string additionalData, ISourceFileUsageInfo sourceFileInfo)
        {
            // Every value is stored as given, with no checks. A null or empty string is kept as it
            // is. The shorter constructor passes empty strings for the command, the value and the
            // source.
            Command = command;
            // The action item is the only text the shorter constructor passes through unchanged,
            // so it carries the context when no command name is given.
            ActionItem = actionItem;
            Value = value;
            Source = source;
            // The sequence is copied into a new list once, here, so later changes to the caller's
            // collection don't show up in the logged record. A null sequence throws
            // ArgumentNullException, and a lazy query runs at this point, inside the constructor.
            // The property has no setter, so this list is the only one the record ever holds.
            // Callers can still add to it or clear it.
            SelectedItems = selectedItems.ToList();
            AdditionalData = additionalData;
            SourceFileInfo = sourceFileInfo;
            // The count always starts at zero, whichever constructor is used. This class never
            // raises it, so anything that counts repeats of the same action has to set it here
            // itself.
            Count = 0;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CommandActionLogParams"/> class.
        /// </summary>
        /// <param name="actionItem">The command context if not explicitly stated or if the command could have various contexts, (For example; file, etc.). </param>
        /// <param name="selectedItems">Unique IDs of the items that were selected when the command was executed.</param>
        /// <param name="additionalData">Any additional information that should be logged for the event. This could be a full path.</param>
        /// <param name="sourceFileInfo"> The source file info. </param>
        public CommandActionLogParams(string actionItem, IEnumerable<string> selectedItems, string additionalData, ISourceFileUsageInfo sourceFileInfo)
            : this(string.Empty, actionItem, string.Empty, string.Empty, selectedItems, additionalData, sourceFileInfo)
        {
        }

        /// <summary>
        /// Gets or sets the command that is executed
        /// </summary>
        public string Command { get; set; }

        /// <summary>
        /// Gets or sets the command context
        /// </summary>
        public string ActionItem { get; set; }

        /// <summary>
        /// Gets or sets the value passed when executing the command with an input
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Gets or sets where the command is invoked from (Ex: menu, context menu, file watcher)
        /// </summary>
        public string Source { get; set; }

        /// <summary>
        /// Gets the selected items
        /// </summary>
        public List<string> SelectedItems { get; }

        /// <summary>
        /// Gets or sets additional addata if required (Item can also be additional data)
        /// </summary>
        public string AdditionalData { get; set; }

        /// <summary>
        /// Gets or sets the source file info.
        /// </summary>
        public ISourceFileUsageInfo SourceFileInfo { get; set; }

        /// <summary>
        /// Gets or sets the count.
        /// </summary>
        public int Count { get; set; }
    }
}
