/*
 * Recognizes a fixed set of buffer-allocation driver codes and reports each with a tailored
 * message. TryHandleError returns false for any code outside BufferAllocationCodes; for the
 * warning code it forces Warning severity and parses the raw error message as JSON into
 * BufferAllocationWarningData, whose ToString turns Time into a localized warning. For the error
 * codes it uses a localized string instead, adding a simulated-hardware note when the first active
 * channel's module is simulated. Either way, the full names of all active channels are attached
 * and one report is sent through ReportDAQError.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.CommonModel;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.SourceModel;
using Newtonsoft.Json;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal.ErrorHandling
{
    internal sealed class BufferAllocationErrorHandler : ErrorHandler
    {
        private const int ReadOffsetValueOutOfRangeCode = -50352;

        private const int OutOfMemoryErrorCode = -52000;

        private static readonly List<int> _bufferAllocationWarnings = new List<int> { BufferAllocationWarningData.BufferAllocationWarningCode };
        private static readonly List<int> _bufferAllocationErrors = new List<int> { ReadOffsetValueOutOfRangeCode, OutOfMemoryErrorCode };

        /// <summary>
        /// Union of the error and warning lists that gates TryHandleError; membership in
        /// _bufferAllocationWarnings then chooses the branch.
        /// </summary>
        internal static List<int> BufferAllocationCodes = _bufferAllocationErrors.Concat(_bufferAllocationWarnings).ToList();

        public override bool TryHandleError(ICompositionHost host, Element element, ITaskController taskController, string errorCategory, int code, string errorMessage, IMessageContext context, MessageSeverity messageSeverity)
        {
            if (!BufferAllocationCodes.Contains(code))
            {
                return false;
            }

            var errorMessageInfo = new ErrorMessageInfo { ErrorCode = code };

            if (_bufferAllocationWarnings.Contains(code))
            {
                // The severity parameter is a local copy, so this override changes only the report
                // sent below.
                messageSeverity = MessageSeverity.Warning;
                // The raw message must be JSON carrying "Samples" and "Time" properties; text that
                // is not JSON makes DeserializeObject throw, so the caller gets an exception
                // rather than a false result.
                var data = JsonConvert.DeserializeObject<BufferAllocationWarningData>(errorMessage);
                errorMessageInfo.ErrorMessage = data.ToString();
            }
            else
            {
                errorMessageInfo.ErrorMessage = LocalizedStrings.BufferAllocationErrorString;
                if (IsSimulatedHardware(taskController))
                {
                    errorMessageInfo.ErrorMessage += " " + LocalizedStrings.BufferAllocationSimulatedMessage;
                }
            }

            // The warning branch and the error branch both end here, so each report lists every
            // active channel.
            errorMessageInfo.ChannelNames.AddRange(taskController.ActiveChannels.Select(channel => channel.FullName));
            ReportDAQError(host, element, taskController, errorCategory, errorMessageInfo, messageSeverity, context);
            return true;
        }

        /// <summary>
        /// Only the first active channel's module is checked; a task with no active channels counts
        /// as not simulated.
        /// </summary>
        private static bool IsSimulatedHardware(ITaskController taskController)
        {
            var channel = taskController.ActiveChannels.FirstOrDefault();
            return channel != null && channel.ModuleModel.IsSimulated;
        }
    }

    [JsonObject]
    internal class BufferAllocationWarningData
    {
        /// <summary>
        /// Declared here so the handler's warning list and this data type share one code value.
        /// </summary>
        public const int BufferAllocationWarningCode = -143000;

        [JsonProperty(PropertyName = "Samples")]
        public int Samples { get; set; }

        [JsonProperty(PropertyName = "Time")]
        public double Time { get; set; }

        public override string ToString()
        {
            var timeString = new CBSCommon.MeasurementValueFormatter.DoubleValueFormatter(
                CBSCommon.MeasurementValueFormatter.DoubleFormattingMode.CompactNotation,
                4,
                false,
                new CBSCommon.MeasurementValueFormatter.MetricUnits(CBSCommon.MeasurementValueFormatter.Unit.Seconds),
                true).Format(Time, new ValuePresenterArgs(this, CultureInfo.CurrentCulture));
            // The formatted time, in metric seconds, is the only argument given to the localized
            // format string.
            return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.BufferAllocationWarningString, timeString);
        }
    }
}
