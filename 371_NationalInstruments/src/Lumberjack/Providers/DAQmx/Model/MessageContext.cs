using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel;
using IMessage = NationalInstruments.SourceModel.IMessage;
using MessageSeverity = NationalInstruments.SourceModel.MessageSeverity;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    // Written new (the models and controllers create it over their processing-element model; declared in no file):
    // the IMessageContext they report through. Messages are placed on (and cleared from) the elements at once, as
    // LumberjackMessages with their code and originating source; an element not yet in a file reports in its
    // processing-element model's file. A message reported for a command holds the command's id (the commands' error
    // behaviors show it); the error animation, group paths and caller name have no reader in the tree and are not held.
    /// <summary>
    /// Reports and clears the DAQmx messages of one processing-element model and the elements under it.
    /// </summary>
    internal sealed class MessageContext : IMessageContext, IDisposable
    {
        private readonly Element _model;

        public MessageContext(Element model)
        {
            _model = model;
        }

        /// <inheritdoc />
        public void ReportMessage(Element element, string category, object originatingSource, int code, string errorMessage, MessageSeverity severity, [CallerMemberName] string callerMemberName = "")
        {
            MessagesOf(element)?.Add(element, new LumberjackMessage(element, originatingSource, code, errorMessage, severity, category));
        }

        /// <inheritdoc />
        public void ReportMessage(Element element, string category, object originatingSource, int code, string errorMessage, MessageSeverity severity, string commandId, bool? animateError = true, [CallerMemberName] string callerMemberName = "")
        {
            MessagesOf(element)?.Add(element, new LumberjackMessage(element, originatingSource, code, errorMessage, severity, category) { CommandId = commandId });
        }

        /// <inheritdoc />
        public void ReportGroupMessage(Element element, string category, object originatingSource, int code, string errorMessage, MessageSeverity severity, IList<GroupPathData> groupPaths, string commandId, [CallerMemberName] string callerMemberName = "")
        {
            ReportMessage(element, category, originatingSource, code, errorMessage, severity, commandId, null, callerMemberName);
        }

        /// <inheritdoc />
        public void ClearMessagesByCategory(Element element, string category, [CallerMemberName] string callerMemberName = "")
        {
            MessagesOf(element)?.ClearByCategory(category, element);
        }

        /// <inheritdoc />
        public IEnumerable<IMessage> GetMessagesForCategory(Element element, string category)
        {
            return MessagesOf(element)?.GetMessages(element).Where(message => message.Category == category).ToList()
                ?? Enumerable.Empty<IMessage>();
        }

        /// <inheritdoc />
        public void ClearMessagesWhere(Element element, Func<LumberjackMessage, bool> predicate, [CallerMemberName] string callerMemberName = "")
        {
            MessagesOf(element)?.RemoveAll((placedOn, message) => placedOn == element && message is LumberjackMessage lumberjackMessage && predicate(lumberjackMessage));
        }

        /// <inheritdoc />
        public void HandleError(ITaskController controller, int errorCode, [CallerMemberName] string callerMemberName = "")
        {
            // The task controller cleans up the channel subsystems of its active channels.
            (controller as TaskController)?.HandleError(errorCode);
        }

        /// <summary>Ends the context; its messages are already in place.</summary>
        public void Dispose()
        {
        }

        private IMessageCollection MessagesOf(Element element) => (element?.MessageScope ?? _model?.MessageScope)?.AllMessages;
    }
}
