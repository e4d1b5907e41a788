/*
 * Turns a raw debugger line into a typed message: the name is read from the framed text and looked
 * up in a table of constructors, and the matching subclass parses the whole line. Names missing
 * from the table fall back to a plain DebuggerMessage, so unknown messages still parse as long as
 * their framing is valid. Every name constant declared here has an entry in the table.
 */
using System;
using System.Collections.Generic;

namespace NationalInstruments.Restricted.CCode.Debugging
{
    /// <summary>
    /// Holds the protocol message names and the table that maps each name to its parser; it keeps
    /// no state beyond that read-only table.
    /// </summary>
    static class MessageBuilder
    {
        // Constants for debug string messages
        internal const string ProcessInfoMessageName = "process_info";
        internal const string AttachToProcessMessageName = "attach_to_process";
        internal const string DetachFromModuleMessageName = "detach_from_module";
        internal const string AttachToModuleMessageName = "attach_to_module";
        internal const string AttachToDebugModuleMessageName = "attach_to_debug_module";
        internal const string DetachFromThreadMessageName = "detach_from_thread";
        internal const string AttachToThreadMessageName = "attach_to_thread";
        internal const string SourceRangeWithModuleMessageName = "source_range_with_module";
        internal const string SourceLocationWithModuleMessageName = "source_location_with_module";
        internal const string SuspendExecutionMessageName = "suspend_execution";
        internal const string ResourceReleasedMessageName = "resource_released";
        internal const string BreakpointMessageName = "breakpoint";
        internal const string BreakpointInfoMessageName = "breakpoint_info";
        internal const string BreakpointLineChangeMessageName = "breakpoint_line_change";
        internal const string ExceptionAtAddressMessageName = "exception_at_address";
        internal const string RunTimeErrorMessageName = "run_time_error";
        internal const string MemoryMessageName = "memory";
        internal const string EndOfCommandName = "end_of_command";
        internal const string ValueMessageName = "value";
        internal const string ResourceFrameMessageName = "resource_frame";
        internal const string ResourceInfoMessageName = "resource_info";
        internal const string DebugMessageMessageName = "debug_message";
        internal const string DebugMessageLocationMessageName = "debug_message_location";
        internal const string DebugMessageRangeMessageName = "debug_message_range";
        internal const string DebugStdioMessageTextMessageName = "stdio_message_text";
        internal const string ThreadInfoMessageName = "thread_info";
        internal const string ViewRefreshListMessageName = "view_refresh_list";
        internal const string ViewDetailsMessageName = "view_details";

        /// <summary>
        /// Lookups use the default ordinal, case-sensitive comparison, so "Value" would not select
        /// the value parser. Each constructor receives the full framed line, not just the
        /// arguments.
        /// </summary>
        static readonly Dictionary<string, Func<string, DebuggerMessage>> _builders = new Dictionary<string, Func<string, DebuggerMessage>>
        {
            { ProcessInfoMessageName,           (msg) => new DebuggerProcessInfoMessage(msg) },
            { AttachToProcessMessageName,       (msg) => new DebuggerAttachToProcessMessage(msg) },
            { DetachFromModuleMessageName,      (msg) => new DebuggerDetachFromModuleMessage(msg) },
            { AttachToModuleMessageName,        (msg) => new DebuggerAttachToModuleMessage(msg) },
            { AttachToDebugModuleMessageName,   (msg) => new DebuggerAttachToDebugModuleMessage(msg) },
            { DetachFromThreadMessageName,      (msg) => new DebuggerDetachFromThreadMessage(msg) },
            { AttachToThreadMessageName,        (msg) => new DebuggerAttachToThreadMessage(msg) },
            { SourceRangeWithModuleMessageName, (msg) => new DebuggerSourceRangeWithModuleMessage(msg) },
            { SourceLocationWithModuleMessageName, (msg) => new DebuggerSourceLocationWithModuleMessage(msg) },
            { SuspendExecutionMessageName,      (msg) => new DebuggerSuspendExecutionMessage(msg) },
            { ResourceReleasedMessageName,      (msg) => new DebuggerResourceReleasedMessage(msg) },
            { BreakpointMessageName,            (msg) => new DebuggerBreakpointMessage(msg) },
            { BreakpointInfoMessageName,        (msg) => new DebuggerBreakpointInfoMessage(msg) },
            { BreakpointLineChangeMessageName,  (msg) => new DebuggerBreakpointLineChange(msg) },
            { ExceptionAtAddressMessageName,    (msg) => new DebuggerExceptionAtAddressMessage(msg) },
            { ValueMessageName,                 (msg) => new DebuggerValueMessage(msg) },
            { ResourceFrameMessageName,         (msg) => new DebuggerResourceFrameMessage(msg) },
            { ResourceInfoMessageName,          (msg) => new DebuggerResourceInfoMessage(msg) },
            { ThreadInfoMessageName,            (msg) => new DebuggerThreadInfoMessage(msg) },
            { DebugMessageMessageName,          (msg) => new DebuggerOutputMessage(msg) },
            { DebugMessageLocationMessageName,  (msg) => new DebuggerOutputLocationMessage(msg) },
            { DebugMessageRangeMessageName,     (msg) => new DebuggerOutputRangeMessage(msg) },
            { DebugStdioMessageTextMessageName, (msg) => new DebuggerStdioMessageTextMessage(msg) },
            { RunTimeErrorMessageName,          (msg) => new DebuggerRunTimeErrorMessage(msg) },
            { MemoryMessageName,                (msg) => new DebuggerMemoryMessage(msg) },
            { EndOfCommandName,                 (msg) => new DebuggerEndOfCommandMessage(msg) },
            { ViewRefreshListMessageName,       (msg) => new DebuggerViewRefreshListMessage(msg) },
            { ViewDetailsMessageName,           (msg) => new DebuggerViewDetailsMessage(msg) },
        };

        /// <summary>
        /// The line is read twice, once for the name and once by the chosen constructor. Exceptions
        /// from either, such as a "value" message without eight arguments, reach the caller.
        /// </summary>
        public static DebuggerMessage CreateMessage(string message)
        {
            var name = GetMessageName(message);
            if (_builders.TryGetValue(name, out var creator))
            {
                return creator(message);
            }

            // A name not in the table, such as "custom_event", still yields a DebuggerMessage with
            // its name, category and arguments parsed.
            return new DebuggerMessage(message);
        }

        /// <summary>
        /// Reads only the name and does not check the argument positions that DebuggerMessage
        /// relies on.
        /// </summary>
        public static string GetMessageName(string message)
        {
            message.VerifyArgumentIsNotNull(nameof(message));
            // Trailing whitespace is trimmed as DebuggerMessage does, so a line ending in a
            // newline still passes the framing check.
            message = message.TrimEnd();

            if (!message.StartsWith("@{", StringComparison.OrdinalIgnoreCase) 
             || !message.EndsWith("}@", StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("message argument is not valid");
            }

            // Index 2 is the first character after "@{". A non-letter there is taken as the
            // one-character prefix and skipped, so "@{+value:...}@" starts the name at 3.
            var nameStart = 2;
            if (!char.IsLetter(message[nameStart]))
            {
                nameStart++;
            }

            // The name ends at the first '|' or ':', whichever comes earlier.
            int idxOfColon = message.IndexOfAny(new[] { '|', ':' });
            if (idxOfColon < 0)
            {
                idxOfColon = message.IndexOf(':');
            }

            // A line with neither ':' nor '|' has no end for the name and is rejected.
            if (idxOfColon < 0)
            {
                throw new ArgumentException("message argument is not valid");
            }

            // For "@{+value:...}@" the first separator is at 8 and the name starts at 3, giving
            // Substring(3, 5), which is "value".
            return message.Substring(nameStart, idxOfColon - nameStart);
        }
    }
}
