using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.UsageDataLogging;

// Written new (declared in no part): the usage event of a node dropped into an editor, which 341's shared resource
// collection logs for a card added by a transaction, as the palette's usage events are logged.
namespace NationalInstruments.Design
{
    /// <summary>
    /// The usage event of a node dropped into an editor: how it was dropped, the node's kind, the editor's root kind,
    /// what moved it and the document it went into.
    /// </summary>
    public static class NodeDropUsageEvent
    {
        private const string Key = "NG_NODE_DROP";

        /// <summary>Logs a dropped node.</summary>
        /// <param name="operation">How it was dropped ("CopyPaste" for a paste), or empty.</param>
        /// <param name="source">Where it came from, or empty.</param>
        /// <param name="nodeKind">The kind of the node.</param>
        /// <param name="targetKind">The specific kind of the editor's root model, or null.</param>
        /// <param name="movementSource">What moved it (a <see cref="MovementSource"/> name).</param>
        /// <param name="isReplace">Whether the drop replaced a node.</param>
        /// <param name="documentInfo">The document it went into, or null.</param>
        public static void Log(string operation, string source, string nodeKind, string targetKind, string movementSource, bool isReplace, ISourceFileUsageInfo documentInfo)
        {
            var values = new Dictionary<string, string>
            {
                { "Operation", operation ?? string.Empty },
                { "Source", source ?? string.Empty },
                { "NodeKind", nodeKind ?? string.Empty },
                { "TargetKind", targetKind ?? string.Empty },
                { "MovementSource", movementSource ?? string.Empty },
                { "Replace", isReplace ? "1" : "0" },
                { "FileType", documentInfo?.FileType ?? string.Empty }
            };
            var meta = UsageLogMetadata.CreateMetadata(LogMessageFrequency.TwicePerDay, LogMessageSize.Small);
            CoreEventSource.Log.LogUsage(Key, values, meta);
        }
    }
}
