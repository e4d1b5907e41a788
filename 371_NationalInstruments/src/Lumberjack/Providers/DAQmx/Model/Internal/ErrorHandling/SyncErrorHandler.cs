/*
 * Swaps the driver text for SyncErrorCode with a localized channel-synchronization message that
 * names every active channel and is reported per channel; any other code returns false.
 */
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.CommonModel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal.ErrorHandling
{
    /// <summary>
    /// Provides handling for the specific error which includes sync opts and buffer not being right.
    /// </summary>
    internal sealed class SyncErrorHandler : ErrorHandler
    {
        private const int SyncErrorCode = -8002;

        public override bool TryHandleError(ICompositionHost host, Element element, ITaskController taskController, string errorCategory, int code, string errorMessage, IMessageContext context, MessageSeverity messageSeverity)
        {
            if (code != SyncErrorCode)
            {
                return false;
            }

            var errorMessageInfo = new ErrorMessageInfo();
            errorMessageInfo.ErrorMessage = LocalizedStrings.ChannelSynchronizationError;
            errorMessageInfo.ChannelNames.AddRange(taskController.ActiveChannels.Select(chan => chan.FullName));
            // Unlike the single ReportDAQError call in the other handlers, this reports the error
            // per channel.
            ReportDAQErrorPerChannel(host, element, taskController, errorCategory, errorMessageInfo, messageSeverity, context);
            return true;
        }
    }
}
