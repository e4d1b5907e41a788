using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.UsageDataLogging
{
    /// <summary>
    /// Class for describing a logged command and the optional item or items that it applied to.
    /// </summary>
    [System.Obsolete("This is obsolete in favor of UserActionMetadata", true)]
    public class CommandActionLogParameters
    {
        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="command">name of command being logged ("ExpandAll", "Delete", etc.)</param>
        /// <param name="actionItem">fully qualified action logging item </param>
        /// <param name="value">value going to be written to the log</param>
        /// <param name="source">name of matching ActionSource</param>
        /// <param name="selectedItems">set of zero or more related fully qualified action logging items</param>
        /// <param name="additionalData">additional data provided about command by caller</param>
        /// <param name="sourceFileInfo">optionally supply the caller information instead of deducing it from the stack</param>
        public CommandActionLogParameters(string command, string actionItem, string value, string source, IEnumerable<string> selectedItems, string additionalData, ISourceFileUsageInfo sourceFileInfo)
        {
            // Each string argument is stored as given, with no null or empty check. The shorter
            // constructor passes empty strings for command, value and source rather than null.
            Command = command;
            ActionItem = actionItem;
            Value = value;
            Source = source;
            // ToList copies the sequence once, so later changes to the caller's collection are not
            // seen here, and the caller's order is kept. A null sequence throws
            // ArgumentNullException, so callers with no related items pass an empty sequence.
            // SelectedItems has no setter, so this list is the only one the object ever holds,
            // though its contents can still be changed through the property.
            SelectedItems = selectedItems.ToList();
            AdditionalData = additionalData;
            // A null sourceFileInfo is stored as is.
            SourceFileInfo = sourceFileInfo;
            // Count starts at zero on every new instance, whichever constructor is used, and is
            // only changed afterwards through its setter.
            Count = 0;
        }

        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="actionItem">fully qualified action logging item</param>
        /// <param name="selectedItems">set of zero or more related fully qualified action logging items</param>
        /// <param name="additionalData">additional data provided about command by caller</param>
        /// <param name="sourceFileInfo">optionally supply the caller information instead of deducing it from the stack</param>
        public CommandActionLogParameters(string actionItem, IEnumerable<string> selectedItems, string additionalData, ISourceFileUsageInfo sourceFileInfo) : this(string.Empty, actionItem, string.Empty, string.Empty, selectedItems, additionalData, sourceFileInfo)
        {
        }
        /// <summary>
        /// Command name (example: "ExpandAll")
        /// </summary>
        public string Command { get; set; }

        /// <summary>
        /// optional action item
        /// </summary>
        public string ActionItem { get; set; }

        /// <summary>
        /// Value to log.
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Source to log.
        /// </summary>
        public string Source { get; set; }

        /// <summary>
        /// optional ordered list of selected action items
        /// </summary>
        public List<string> SelectedItems { get; }

        /// <summary>
        /// optional additional data
        /// </summary>
        public string AdditionalData { get; set; }

        /// <summary>
        /// Optional source file info.
        /// </summary>
        public ISourceFileUsageInfo SourceFileInfo { get; set; }

        /// <summary>
        /// Number of times the command has been logged.
        /// </summary>
        public int Count { get; set; }
    }
}
