using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.UsageDataLogging;

namespace NationalInstruments.Restricted.Design
{
    /// <summary>
    /// The usage event of a move of the selection with the selection tool: how many items moved, and whether the
    /// move copies them (the Ctrl key is down).
    /// </summary>
    internal static class LogSelectionToolMoveUsageEvent
    {
        private const string Key = "NG_SELECTION_TOOL_MOVE";

        private enum Property
        {
            ItemCount,
            Copy
        }

        /// <summary>Logs that the user starts to move the selection of a tool.</summary>
        /// <param name="position">Where the move starts.</param>
        /// <param name="tool">The selection tool.</param>
        public static void LogMoveUserAction(UIPosition position, SelectionToolViewModel tool)
        {
            var values = new Dictionary<Property, int>
            {
                { Property.ItemCount, tool.SelectedItems.Count() },
                { Property.Copy, KeyboardHelpers.IsCtrlKeyDown() ? 1 : 0 }
            };
            var meta = UsageLogMetadata.CreateMetadata(LogMessageFrequency.TwicePerDay, LogMessageSize.Small);
            CoreEventSource.Log.LogUsage(Key, values, meta);
        }
    }
}
