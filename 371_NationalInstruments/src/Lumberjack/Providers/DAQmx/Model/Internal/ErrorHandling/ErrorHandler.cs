/*
 * Turns DAQmx error codes and raw error text into messages attached to model elements and
 * channels. A concrete handler builds an ErrorMessageInfo with ExtendDAQErrorMessage, which parses
 * channel and property names out of markup in the raw text, and then passes it to ReportDAQError
 * or ReportDAQErrorPerChannel. Both reporting paths first invalidate the task controller on a
 * major error. While a test session runs they divert to a log-time warning path that reports each
 * code once per category; otherwise they report through the IMessageContext, split per channel and
 * per property where names can be matched. Reporting changes the ErrorMessageInfo it is given,
 * through its flags and its channel list, so the instance differs afterwards.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using NationalInstruments.CommonModel;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.DAQmx;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal.ErrorHandling
{
    internal abstract class ErrorHandler
    {
        /// <summary>
        /// Holds the message text, the code and the parsed channel and property names; ToString
        /// renders them, and two flags let callers leave either name list out.
        /// </summary>
        protected class ErrorMessageInfo
        {
            #region Nice Names

            /// <summary>
            /// Maps raw DAQmx property names, as they appear after the Property tag in error text,
            /// to display text and the id of the command that edits that property. The CI and AI
            /// Max/Min entries all show the signal range label but carry the set-maximum or
            /// set-minimum id. ToString uses this map for display text, and ReportDAQErrorOnChannel
            /// uses it to route messages to commands.
            /// </summary>
            public static readonly IReadOnlyDictionary<string, PropertyInfo> NiceNameForProperty =
                new Dictionary<string, PropertyInfo>
                {
                    {"CI.Max", new PropertyInfo(LocalizedStrings.SignalRange, SetMaximumCommand.Instance.UniqueId)},
                    {"CI.Min", new PropertyInfo(LocalizedStrings.SignalRange, SetMinimumCommand.Instance.UniqueId)},
                    {"AI.Max", new PropertyInfo(LocalizedStrings.SignalRange, SetMaximumCommand.Instance.UniqueId)},
                    {"AI.Min", new PropertyInfo(LocalizedStrings.SignalRange, SetMinimumCommand.Instance.UniqueId)},
                    {
                        "CI.CountEdges.CountReset.Term",
                        new PropertyInfo(SetResetTerminalCommand.Instance)
                    },
                    {"CI.CountEdges.ActiveEdge", new PropertyInfo(SetActiveEdgeCommand.Instance)},
                    {"CI.CountEdges.Term", new PropertyInfo(SetInputTerminalCommand.Instance)},
                    {"CI.Freq.Term", new PropertyInfo(SetInputTerminalCommand.Instance)},
                    {"CI.Pulse.Freq.Term", new PropertyInfo(SetInputTerminalCommand.Instance)},
                    {"CI.Encoder.AInputTerm", new PropertyInfo(SetInputTerminalACommand.Instance)},
                    {"CI.Encoder.BInputTerm", new PropertyInfo(SetInputTerminalBCommand.Instance)},
                    {"CI.Encoder.ZInputTerm", new PropertyInfo(SetInputTerminalZCommand.Instance)},
                    {"CI.Velocity.AInput.Term", new PropertyInfo(SetInputTerminalACommand.Instance)},
                    {"CI.Velocity.BInput.Term", new PropertyInfo(SetInputTerminalBCommand.Instance)}
                };

            /// <summary>
            /// Holds the same CI keys as NiceNameForProperty without the AI entries; terminal
            /// properties point at the mapped input terminal commands, and the map is picked for
            /// LegacyCounterInputChannelModel channels.
            /// </summary>
            public static readonly IReadOnlyDictionary<string, PropertyInfo> NiceNameForLegacyCounterProperty =
                new Dictionary<string, PropertyInfo>
                {
                    {"CI.Max", new PropertyInfo(LocalizedStrings.SignalRange, SetMaximumCommand.Instance.UniqueId)},
                    {"CI.Min", new PropertyInfo(LocalizedStrings.SignalRange, SetMinimumCommand.Instance.UniqueId)},
                    {
                        "CI.CountEdges.CountReset.Term",
                        new PropertyInfo(MappedInputTerminalCommands.SetResetTerminalCommand)
                    },
                    {"CI.CountEdges.ActiveEdge", new PropertyInfo(SetActiveEdgeCommand.Instance)},
                    {"CI.CountEdges.Term", new PropertyInfo(MappedInputTerminalCommands.SetInputTerminalCommand)},
                    {"CI.Freq.Term", new PropertyInfo(MappedInputTerminalCommands.SetInputTerminalCommand)},
                    {"CI.Pulse.Freq.Term", new PropertyInfo(MappedInputTerminalCommands.SetInputTerminalCommand)},
                    {"CI.Encoder.AInputTerm", new PropertyInfo(MappedInputTerminalCommands.SetInputTerminalACommand)},
                    {"CI.Encoder.BInputTerm", new PropertyInfo(MappedInputTerminalCommands.SetInputTerminalBCommand)},
                    {"CI.Encoder.ZInputTerm", new PropertyInfo(MappedInputTerminalCommands.SetInputTerminalZCommand)},
                    {"CI.Velocity.AInput.Term", new PropertyInfo(MappedInputTerminalCommands.SetInputTerminalACommand)},
                    {"CI.Velocity.BInput.Term", new PropertyInfo(MappedInputTerminalCommands.SetInputTerminalBCommand)}
                };

            #endregion

            public string ErrorMessage { get; set; }
            public List<string> ChannelNames { get; } = new List<string>();
            public List<string> PropertyNames { get; } = new List<string>();
            public int ErrorCode { get; set; }
            /// <summary>
            /// Both flags start true; ReportDAQErrorOnChannel and ReportDAQErrorPerChannel switch
            /// them off while the names are carried by the message target instead of the text.
            /// </summary>
            public bool IncludeChannelNames { get; set; } = true;
            public bool IncludePropertyNames { get; set; } = true;

            /// <summary>
            /// Starts from ErrorMessage and appends a channels line, then a properties line, each
            /// on a new line through a localized format string, and only when its flag is set and
            /// its list is non-empty. Example: message "Timeout", channels ["a", "b"], no
            /// properties gives "Timeout", a line break, and the channels format applied to "a, b".
            /// </summary>
            public override string ToString()
            {
                // A null ErrorMessage gives an empty builder, so the result is then only the
                // appended lines.
                var errorMessageToReport = new StringBuilder(ErrorMessage);
                if (IncludeChannelNames && ChannelNames.Any())
                {
                    string channelNamesString = string.Join(", ", ChannelNames);
                    errorMessageToReport.AppendLine();
                    errorMessageToReport.AppendFormat(CultureInfo.CurrentCulture,
                        LocalizedStrings.ChannelsFormatString, channelNamesString);
                }

                if (IncludePropertyNames && PropertyNames.Any())
                {
                    // Names found in NiceNameForProperty are shown with their localized text; any
                    // other name is shown as it stands.
                    string propertyNamesString =
                        string.Join(", ", PropertyNames.Select(ConvertToNiceNameIfPossible));
                    errorMessageToReport.AppendLine();
                    errorMessageToReport.AppendFormat(CultureInfo.CurrentCulture,
                        LocalizedStrings.PropertiesFormatString, propertyNamesString);
                }

                return errorMessageToReport.ToString();
            }

            /// <summary>
            /// An unknown property name falls back to the raw string, so no property text is
            /// dropped from the message.
            /// </summary>
            private static string ConvertToNiceNameIfPossible(string property)
            {
                PropertyInfo nameAndGuid;
                if (!NiceNameForProperty.TryGetValue(property, out nameAndGuid))
                {
                    return property;
                }

                return nameAndGuid.LocalizedName;
            }

            /// <summary>
            /// Pairs the display text with a command id; the command-based constructor takes both
            /// from the command's LabelTitle and UniqueId.
            /// </summary>
            public struct PropertyInfo
            {
                public PropertyInfo(ICommandEx command)
                {
                    LocalizedName = command.LabelTitle;
                    CommandId = command.UniqueId;
                }

                public PropertyInfo(string localizedName, string commandId)
                {
                    LocalizedName = localizedName;
                    CommandId = commandId;
                }

                public string LocalizedName { get; }
                public string CommandId { get; }
            }
        }

    #region Fields

    /// <summary>
    /// Category used for log-time messages when no task controller supplies an identifier.
    /// </summary>
    internal const string DefaultLogTimeErrorCategory = "DAQmxLogtimeError";
    /// <summary>
    /// Adds the task controller's ErrorCategoryIdentifier, so each controller's log-time messages
    /// are grouped and deduplicated apart from the others.
    /// </summary>
    private const string LogTimeErrorCategoryFormatString = "DAQmxLogtimeError/{0}";


    /// <summary>
    /// Codes listed here still trigger the first logging-interrupted warning but never get their
    /// own detail warning.
    /// </summary>
    private static readonly List<int> _unreportedLogTimeErrors = new List<int>{-200019, -200220};


    #endregion

    #region Public Methods

    public abstract bool TryHandleError(ICompositionHost host, Element element, ITaskController taskController,
        string errorCategory, int code, string errorMessage, IMessageContext context,
        MessageSeverity messageSeverity);

    #endregion

    #region Private Methods

    /// <summary>
    /// Reports the whole message on one element. Invalidation comes first, so a major error marks
    /// the controller invalid even when the test-session path then takes over and the normal report
    /// is skipped.
    /// </summary>
    protected static void ReportDAQError(ICompositionHost host, Element element, ITaskController taskController,
        string errorCategory, ErrorMessageInfo info, MessageSeverity severity, IMessageContext context)
    {
        InvalidateTaskController(taskController, severity);

        if (TryReportLoggingError(host, element, taskController, info, context))
        {
            return;
        }

        context.ReportMessage(
            element,
            errorCategory,
            taskController,
            info.ErrorCode,
            info.ToString(),
            severity, "ReportDAQError");
    }

    /// <summary>
    /// Returns true whenever a test session is running, even if ReportLoggingError ends up
    /// reporting nothing; callers then skip their normal report.
    /// </summary>
    private static bool TryReportLoggingError(ICompositionHost host, Element element, ITaskController taskController,
        ErrorMessageInfo info, IMessageContext context)
    {
        if (host.IsTestSessionRunning())
        {
            ReportLoggingError(host, element, taskController, info.ErrorCode, info.ToString(),
                context);

            return true;
        }

        return false;
    }

    /// <summary>
    /// Reports on one resolved channel. When the property names pass AllAndNotEmpty against the
    /// map's keys, one message per property is attached to the channel with that property's command
    /// id. Otherwise it falls back to ReportDAQError on the channel, which puts the property list
    /// into the text.
    /// </summary>
    private static void ReportDAQErrorOnChannel(ICompositionHost host, SubsystemChannel channel,
        ITaskController taskController,
        string errorCategory, ErrorMessageInfo info, MessageSeverity severity, IMessageContext context)
    {
        // Legacy counter channels get the mapped terminal command ids, so their messages point at
        // the commands those channels use.
        var niceNameToNameAndGuid = channel is LegacyCounterInputChannelModel
            ? ErrorMessageInfo.NiceNameForLegacyCounterProperty
            : ErrorMessageInfo.NiceNameForProperty;

        if (info.PropertyNames.AllAndNotEmpty(name => niceNameToNameAndGuid.Keys.Contains(name)))
        {
            // The text leaves property names out because each message is prefixed with its own
            // property; the flag is restored afterwards, so the caller's setting survives.
            bool originalValue = info.IncludePropertyNames;
            info.IncludePropertyNames = false;
            string messageWithoutProperties = info.ToString();
            foreach (string property in info.PropertyNames)
            {
                ErrorMessageInfo.PropertyInfo nameAndGuid = niceNameToNameAndGuid[property];
                
                // Example: "AI.Max" with text "Value too large" gives the localized signal range
                // label, then ": Value too large". An empty localized name gives the bare text,
                // and a null text becomes "".
                string message = nameAndGuid.LocalizedName.IsEmpty()
                    ? (messageWithoutProperties ?? "")
                    : nameAndGuid.LocalizedName + ": " + messageWithoutProperties;

                context.ReportMessage(
                    channel,
                    errorCategory,
                    taskController,
                    info.ErrorCode,
                    message,
                    severity,
                    nameAndGuid.CommandId,
                    true, "ReportDAQErrorOnChannel");
            }

            info.IncludePropertyNames = originalValue;
        }
        else
        {
            ReportDAQError(host, channel, taskController, errorCategory, info, severity, context);
        }
    }

    /// <summary>
    /// Splits the message across channels after the same invalidation and test-session steps as
    /// ReportDAQError. With no controller or no channel names, one message goes on the element.
    /// Otherwise each name is matched against the active SubsystemChannels, matched names are
    /// reported on their channel, and unmatched names are reported together on the element.
    /// </summary>
    protected static void ReportDAQErrorPerChannel(ICompositionHost host, Element element,
        ITaskController taskController,
        string errorCategory, ErrorMessageInfo info, MessageSeverity severity, IMessageContext context)
    {
        InvalidateTaskController(taskController, severity);

        if (TryReportLoggingError(host, element, taskController, info, context))
        {
            return;
        }

        if (taskController == null || !info.ChannelNames.Any())
        {
            context.ReportMessage(
                element,
                errorCategory,
                taskController,
                info.ErrorCode,
                info.ToString(),
                severity, "ReportDAQErrorPerChannel");
        }
        else
        {
            // Channel-level messages omit the channel list because the message is already attached
            // to that channel.
            info.IncludeChannelNames = false;
            // Iterates over a copy because the loop removes matched names from info.ChannelNames,
            // and changing a List while enumerating it throws InvalidOperationException.
            foreach (string channelName in info.ChannelNames.ToList())
            {
                // A channel matches by full name, by source, or by the channel name derived from
                // its source; the first match wins, and active channels that are not
                // SubsystemChannel are ignored.
                var channel =
                    taskController.ActiveChannels.OfType<SubsystemChannel>()
                        .FirstOrDefault(
                            c =>
                                c.FullName.Equals(channelName) || c.Source.Equals(channelName) ||
                                c.Source.GetChannelNameFromSource().Equals(channelName));
                if (channel != null)
                {
                    // Removing the name leaves info.ChannelNames holding exactly the names that
                    // found no channel, which the block below reports.
                    info.ChannelNames.Remove(channelName);
                    ReportDAQErrorOnChannel(host, channel, taskController, errorCategory, info, severity,
                        context);
                }
            }

            if (info.ChannelNames.Any())
            {
                // Example: names ["Dev1/ai0", "Dev1/ai9"] with only ai0 active report ai0 on its
                // channel, then one element message listing "Dev1/ai9". If every name matches,
                // IncludeChannelNames stays false on info.
                info.IncludeChannelNames = true;
                context.ReportMessage(
                    element,
                    errorCategory,
                    taskController,
                    info.ErrorCode,
                    info.ToString(),
                    severity, "ReportDAQErrorPerChannel");
            }
        }
    }

    /// <summary>
    /// Only MajorError invalidates, and a null controller is accepted and left alone.
    /// </summary>
    private static void InvalidateTaskController(ITaskController controller, MessageSeverity severity)
    {
        if (controller == null || severity != MessageSeverity.MajorError)
        {
            return;
        }

        controller.SetValid(false);
    }

    /// <summary>
    /// Uses DAQmxException.ThrowOnError to get an exception for the code, which carries the
    /// extended description, and parses it when one is thrown. If no exception is thrown, or the
    /// DLL is missing in test code, the result carries only the given code and text and no names.
    /// </summary>
    protected static ErrorMessageInfo ExtendDAQErrorMessage(ICompositionHost host, ITaskController taskController,
        string errorMessage, int errorCode)
    {
        try
        {
            DAQmxException.ThrowOnError(errorCode, host);
        }
        catch (DAQmxException daqException)
        {
            return ExtendDAQErrorMessageCore(daqException, taskController, errorMessage);
        }
        catch (DllNotFoundException) when (GlobalTestingState.IsInTestCode)
        {
        }

            // With no names in this fallback, ReportDAQErrorPerChannel reports it as a single
            // element message.
            return new ErrorMessageInfo
            {
                ErrorCode = errorCode,
                ErrorMessage = errorMessage
            };
        }

        /// <summary>
        /// Does nothing without active channels. The first log-time message in a category is a
        /// generic logging-interrupted warning that lists every active channel. After that, each
        /// new code gets one detail warning unless the code is in _unreportedLogTimeErrors.
        /// </summary>
        private static void ReportLoggingError(ICompositionHost host, Element element, ITaskController taskController,
            int code, string errorMessage, IMessageContext context)
        {
            var activeChannels = taskController?.ActiveChannels;
            if (activeChannels == null || activeChannels.IsEmpty())
            {
                return;
            }

            string errorCategory;
            if (taskController == null)
            {
                errorCategory = DefaultLogTimeErrorCategory;
            }
            else
            {
                errorCategory = string.Format(CultureInfo.CurrentCulture, LogTimeErrorCategoryFormatString,
                    taskController.ErrorCategoryIdentifier);
            }

            // The query is deferred, so each check below enumerates the element's messages again
            // rather than reusing one snapshot.
            var logTimeErrors = element.GetMessages().Where(msg => msg.Category == errorCategory)
                .Select(m => m as LumberjackMessage);

            if (logTimeErrors.IsEmpty())
            {
                string channelNames = string.Join(",", activeChannels.Select(ch => ch.FullName));

                string reportedErrorMessage = string.Format(CultureInfo.CurrentCulture,
                    LocalizedStrings.LoggingInterruptedErrorFormatString, channelNames);
                // The generic warning is reported with code 0 and no task controller.
                context.ReportMessage(element, errorCategory, null, 0, reportedErrorMessage,
                    MessageSeverity.Warning, "ReportLoggingError");
            }

            // Deduplication is by code within this category, so repeated failures with the same
            // code add no further messages.
            if (logTimeErrors.Any(msg => msg.Code == code))
            {
                //Only report errors once...otherwise operators gets spammed with millions of error messages..
                return;
            }

            if (!_unreportedLogTimeErrors.Contains(code))
            {
                string daqmxErrorMessage = string.Format(CultureInfo.CurrentCulture,
                    LocalizedStrings.DaqmxLoggingErrorFormatString, errorMessage);
                context.ReportMessage(element, errorCategory, null, code, daqmxErrorMessage,
                    MessageSeverity.Warning, "ReportLoggingError");
            }
        }

        /// <summary>
        /// Prefers the exception's extended description as the text but parses names from the raw
        /// errorMessage. Without any Channel Name tag, it falls back to the full names of all
        /// active channels, so per-channel reporting then targets every channel. The code is taken
        /// from the exception, not from the caller.
        /// </summary>
        private static ErrorMessageInfo ExtendDAQErrorMessageCore(DAQmxException daqException,
            ITaskController taskController, string errorMessage)
        {
            var info = new ErrorMessageInfo();
            info.ErrorMessage = string.IsNullOrEmpty(daqException.ExtendedErrorDescription)
                ? errorMessage
                : daqException.ExtendedErrorDescription;

            // for example, this portion of an errorMessage...
            // <B>Channel Name: </B>YoMama
            var rxChannel = new Regex("<B>Channel Name: </B>\\s*(.*?)\\s*$", RegexOptions.Multiline);
            // Multiline makes $ match at each line end, so every tagged line yields one name; the
            // lazy group with \s* on both sides trims surrounding whitespace, including a trailing
            // \r before \n.
            var m = rxChannel.Matches(errorMessage);
            if (m.Count > 0)
            {
                foreach (Match mi in m)
                {
                    info.ChannelNames.Add(mi.Groups[1].Value);
                }
            }
            else if (taskController != null)
            {
                info.ChannelNames.AddRange(taskController.ActiveChannels.Select(chan => chan.FullName));
            }

            // Property names are parsed the same way, one per line after the Property tag, with no
            // fallback when none are found.
            rxChannel = new Regex("<B>Property: </B>\\s*(.*?)\\s*$", RegexOptions.Multiline);
            m = rxChannel.Matches(errorMessage);
            foreach (Match mi in m)
            {
                info.PropertyNames.Add(mi.Groups[1].Value);
            }

            info.ErrorCode = daqException.Code;

            return info;
        }
    #endregion
}
}
