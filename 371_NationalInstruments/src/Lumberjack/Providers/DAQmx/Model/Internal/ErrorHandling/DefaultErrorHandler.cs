/*
 * Handles any error code without filtering: the message comes from ExtendDAQErrorMessage applied
 * to the raw driver text, and it is reported channel by channel through ReportDAQErrorPerChannel.
 */
using NationalInstruments.Composition;
using NationalInstruments.CommonModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal.ErrorHandling
{
    /// <summary>
    /// Provides default error handling.
    /// </summary>
    internal sealed class DefaultErrorHandler : ErrorHandler
    {
        public override bool TryHandleError(ICompositionHost host, Element element, ITaskController taskController, string errorCategory, int code, string errorMessage, IMessageContext context, MessageSeverity messageSeverity)
        {
            var errorMessageInfo = ExtendDAQErrorMessage(host: host, taskController: taskController, errorMessage: errorMessage, errorCode: code);
            ReportDAQErrorPerChannel(host, element, taskController, errorCategory, errorMessageInfo, messageSeverity, context);
            // Returning true for every input means no code passes through this handler unhandled.
            return true;
        }
    }
}
