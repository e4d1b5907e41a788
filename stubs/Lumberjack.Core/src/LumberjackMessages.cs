// Stand-in for the data-logging program's core: reporting and clearing the logging system's messages on a model
// element, and the resampler's drift report, written from the calculated-channel provider's (372) calls only.
using System;
using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Core
{
    /// <summary>
    /// Places and removes <see cref="LumberjackMessage"/>s on an element in its file's message collection.
    /// </summary>
    public static class LumberjackMessageExtensions
    {
        /// <summary>Reports an error from <paramref name="message"/> (the source it came from; the element where none).</summary>
        public static void ReportLumberjackMessage(this Element element, string category, object message, int code, string errorMessage, MessageSeverity severity = MessageSeverity.Error)
        {
            element.MessageScope?.AllMessages.Add(element, new LumberjackMessage(element, message ?? element, code, errorMessage, severity, category));
        }

        /// <summary>Removes the element's logging messages that <paramref name="match"/> selects.</summary>
        public static int ClearLumberjackMessagesWhere(this Element element, Func<LumberjackMessage, bool> match) =>
            element.MessageScope?.AllMessages.RemoveAll((e, m) => e == element && m is LumberjackMessage message && match(message)) ?? 0;

        /// <summary>Removes all the element's logging messages.</summary>
        public static int ClearLumberjackMessages(this Element element) => element.ClearLumberjackMessagesWhere(m => true);

        /// <summary>Removes the element's logging messages of one category.</summary>
        public static int ClearLumberjackMessagesByCategory(this Element element, string category) =>
            element.ClearLumberjackMessagesWhere(m => m.Category == category);
    }
}

namespace NationalInstruments.Lumberjack.Core.Resampler
{
    /// <summary>
    /// The resampler's report that a channel's clock drifted from the others (read from the JSON of its error message),
    /// with the solution the provider shows.
    /// </summary>
    public class ResamplerDriftError
    {
        public string ChannelName { get; set; }

        public string Message { get; set; }

        public string SolutionMessage { get; set; }

        public override string ToString() =>
            string.Join(" ", new[] { ChannelName + ":", Message, SolutionMessage }.Where(s => !string.IsNullOrEmpty(s)));
    }
}
