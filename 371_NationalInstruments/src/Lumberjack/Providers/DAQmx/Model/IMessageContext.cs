using System.Collections.Generic;
using System.Runtime.CompilerServices;
using NationalInstruments.CommonModel;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.SourceModel;
using IMessage = NationalInstruments.SourceModel.IMessage;
using MessageSeverity = NationalInstruments.SourceModel.MessageSeverity;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    /// <summary>
    /// This interface represents the DAQmx specific message context, to report and clear message.
    /// </summary>
    public interface IMessageContext
    {
        /// <summary>
        /// Report a message associated with a task.
        /// </summary>
        /// <param name="element">The owner element of these messages.</param>
        /// <param name="category">Message category.</param>
        /// <param name="originatingSource">Message originatingSource.</param>
        /// <param name="code">The message code.</param>
        /// <param name="errorMessage">The message text.</param>
        /// <param name="severity">The message severity.</param>
        /// <param name="callerMemberName">Name of the caller member. Call string must be optional.</param>
        void ReportMessage(Element element, string category, object originatingSource, int code, string errorMessage, MessageSeverity severity, [CallerMemberName]string callerMemberName = "");

        /// <summary>
        /// Report a message associated with a task.
        /// </summary>
        /// <param name="element">The owner element of these messages.</param>
        /// <param name="category">Message category.</param>
        /// <param name="originatingSource">Message originatingSource.</param>
        /// <param name="code">The message code.</param>
        /// <param name="errorMessage">The message text.</param>
        /// <param name="severity">The message severity.</param>
        /// <param name="commandId">The ui command id.</param>
        /// <param name="animateError">animate the error if set to true.</param>
        /// <param name="callerMemberName">Name of the caller member. Call string must be optional.</param>
        void ReportMessage(Element element, string category, object originatingSource, int code, string errorMessage, MessageSeverity severity, string commandId, bool? animateError = true, [CallerMemberName]string callerMemberName = "");

        /// <summary>
        /// Reports the group message.
        /// </summary>
        /// <param name="element">The DAQmx element.</param>
        /// <param name="category">The category.</param>
        /// <param name="originatingSource">The originating source.</param>
        /// <param name="code">The code.</param>
        /// <param name="errorMessage">The error message.</param>
        /// <param name="severity">The severity.</param>
        /// <param name="groupPaths">The group paths.</param>
        /// <param name="commandId">The command id.</param>
        /// <param name="callerMemberName">Name of the caller member.</param>
        void ReportGroupMessage(Element element, string category, object originatingSource, int code, string errorMessage, MessageSeverity severity, IList<GroupPathData> groupPaths, string commandId, [CallerMemberName]string callerMemberName = "");

        /// <summary>
        /// Clears the messages for an entire category.
        /// </summary>
        /// <param name="element">The owner element.</param>
        /// <param name="category">The message category.</param>
        /// <param name="callerMemberName">Name of the caller member. Call string must be optional.</param>
        void ClearMessagesByCategory(Element element, string category, [CallerMemberName]string callerMemberName = "");

        /// <summary>
        /// Gets the messages for category.
        /// </summary>
        /// <param name="element">The DAQmx element.</param>
        /// <param name="category">The Category.</param>
        /// <returns></returns>
        IEnumerable<IMessage> GetMessagesForCategory(Element element, string category);

        /// <summary>
        /// Clears the messages based on the defined predicate.
        /// </summary>
        void ClearMessagesWhere(Element element, System.Func<LumberjackMessage, bool> predicate, [CallerMemberName]string callerMemberName = "");

        /// <summary>
        /// Reports the error message.
        /// </summary>
        /// <param name="controller">The controller.</param>
        /// <param name="errorCode">The error code.</param>
        /// <param name="callerMemberName">Name of the caller member.</param>
        void HandleError(ITaskController controller, int errorCode, [CallerMemberName]string callerMemberName = "");
    }
}
