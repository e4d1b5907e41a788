using System.Globalization;
using NationalInstruments.Composition;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Code;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.SourceModel;
using Newtonsoft.Json;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal.ErrorHandling
{
    /// <summary>
    /// Handles the engine's coercion warning: a value the engine coerced into the range it checked it against. The
    /// message is a <see cref="CoercionWarningContract"/> (JSON) and is reported as a warning on the channel it names.
    /// </summary>
    internal sealed class CoercionErrorHandler : ErrorHandler
    {
        /// <summary>
        /// The engine's code of a coercion warning (number not in the tree: the next free value after the buffer
        /// allocation warning's).
        /// </summary>
        internal const int CoercionWarningCode = BufferAllocationWarningData.BufferAllocationWarningCode - 1;

        public override bool TryHandleError(ICompositionHost host, Element element, ITaskController taskController, string errorCategory, int code, string errorMessage, IMessageContext context, MessageSeverity messageSeverity)
        {
            if (code != CoercionWarningCode)
            {
                return false;
            }

            var coercion = JsonConvert.DeserializeObject<CoercionWarningContract>(errorMessage);
            var errorMessageInfo = new ErrorMessageInfo
            {
                ErrorCode = code,
                ErrorMessage = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.CoercionWarningFormatString,
                    coercion.Desired, coercion.Minimum, coercion.Maximum)
            };
            errorMessageInfo.ChannelNames.Add(coercion.Channel);

            // A coerced value leaves the task running: a warning, whatever severity the engine gave.
            ReportDAQErrorPerChannel(host, element, taskController, errorCategory, errorMessageInfo, MessageSeverity.Warning, context);
            return true;
        }
    }
}
