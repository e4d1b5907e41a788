/*
 * Drives CoercionErrorHandler.TryHandleError with a recording message context and a minimal task
 * controller, checking which element receives a report and at what severity. An unrelated error
 * code must be declined with no report. The coercion warning code, with a JSON contract naming an
 * active channel, must produce a warning on that channel whose text is built from the localized
 * coercion format, and the task's validity must stay unset. The same contract naming a channel
 * outside the active set must be reported on the processing element, with the channel's name in
 * the text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal.ErrorHandling;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Teds;
using NationalInstruments.PefSupervisor;
using NationalInstruments.PefSupervisor.IOPEFEngineMessages;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.SourceModel;
using Xunit;
using IMessage = NationalInstruments.SourceModel.IMessage;
using MessageSeverity = NationalInstruments.SourceModel.MessageSeverity;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Tests
{
    /// <summary>
    /// The input channel's coercion error path: the engine's coercion warning (its contract names the channel, the value asked
    /// for and the range the driver allows) is reported as a warning on the active channel it names, leaving the task valid; a
    /// channel the task doesn't run is named in a message on the processing element; other codes are left to the next rule.
    /// </summary>
    public class CoercionErrorTests
    {
        /// <summary>
        /// One recorded report: the element it was filed against, its text and its severity;
        /// category, source and code are dropped.
        /// </summary>
        internal sealed class Report
        {
            public Element Element;
            public string Message;
            public MessageSeverity Severity;
        }

        /// <summary>
        /// A message context that only records reports; every other member throws
        /// NotSupportedException, so any unexpected use by the handler fails the test.
        /// </summary>
        internal sealed class Context : IMessageContext
        {
            public readonly List<Report> Reports = new List<Report>();

            /// <summary>
            /// CallerMemberName is filled in at each call site but is not recorded.
            /// </summary>
            public void ReportMessage(Element element, string category, object originatingSource, int code, string errorMessage, MessageSeverity severity, [CallerMemberName] string callerMemberName = "") =>
                Reports.Add(new Report { Element = element, Message = errorMessage, Severity = severity });

            /// <summary>
            /// This overload, with a command id and an animation flag, funnels into the first one,
            /// so a report is recorded whichever overload the handler uses; the extra arguments are
            /// dropped.
            /// </summary>
            public void ReportMessage(Element element, string category, object originatingSource, int code, string errorMessage, MessageSeverity severity, string commandId, bool? animateError = true, [CallerMemberName] string callerMemberName = "") =>
                ReportMessage(element, category, originatingSource, code, errorMessage, severity, callerMemberName);

            public void ReportGroupMessage(Element element, string category, object originatingSource, int code, string errorMessage, MessageSeverity severity, IList<GroupPathData> groupPaths, string commandId, [CallerMemberName] string callerMemberName = "") => throw new NotSupportedException();
            public void ClearMessagesByCategory(Element element, string category, [CallerMemberName] string callerMemberName = "") => throw new NotSupportedException();
            public IEnumerable<IMessage> GetMessagesForCategory(Element element, string category) => throw new NotSupportedException();
            public void ClearMessagesWhere(Element element, Func<LumberjackMessage, bool> predicate, [CallerMemberName] string callerMemberName = "") => throw new NotSupportedException();
            public void HandleError(ITaskController controller, int errorCode, [CallerMemberName] string callerMemberName = "") => throw new NotSupportedException();
        }

        /// <summary>The engine's task: only its running channels and its validity are read on this path.</summary>
        private sealed class Task : ITaskController
        {
            public IReadOnlyCollection<IChannelModel> ActiveChannels { get; set; }
            /// <summary>
            /// Nullable so the test can tell never set (null) apart from set to true or false; on
            /// the coercion path the handler must leave it null.
            /// </summary>
            public bool? Valid;
            public void SetValid(bool valid) => Valid = valid;
            /// <summary>
            /// The test passes this category back into TryHandleError as the error category.
            /// </summary>
            public string ErrorCategory => "DAQmxFlexLoggerError/T";
            public string ErrorCategoryIdentifier => "T";
            public IReadOnlyCollection<IProcessingElementCommonController> Controllers => throw new NotSupportedException();
            public DAQmxProcessingElementModel Model => throw new NotSupportedException();
            public IReadOnlyCollection<string> ProcessingElementAliases => throw new NotSupportedException();
            public bool TryAddControllers(List<IChannelModel> channels, GetControllersForChannel getControllers) => throw new NotSupportedException();
            public bool TryGetController(string aliasName, out IProcessingElementCommonController controller) => throw new NotSupportedException();
            public bool TryDirtyController(IProcessingElementCommonController controller, bool force) => throw new NotSupportedException();
            public bool TryRemoveController(IProcessingElementCommonController controller) => throw new NotSupportedException();
            public Task<bool> TryInitializeAsync(CancellationToken cancellationToken, bool waitForReconfigure = false) => throw new NotSupportedException();
            public bool TryCollectConfiguration(IMessageContext context, CancellationToken cancellationToken) => throw new NotSupportedException();
            public System.Threading.Tasks.Task SetAutoStartAsync(bool autoStart, CancellationToken cancellationToken) => throw new NotSupportedException();
            public void UpdateLinkNodeInfo() => throw new NotSupportedException();
            public void ClearErrors(IMessageContext context) => throw new NotSupportedException();
            public System.Threading.Tasks.Task SimulateDAQPeExceptionForTestAsync(CancellationToken cancellationToken, string errorLocation, int errorCode, string errorText, bool? isWarning = null) => throw new NotSupportedException();
            public Task<ICalibrationResult> CalibrateChannelsAsync(IEnumerable<ICalibrationRequester> channelsToCalibrate, IMessageContext context, CancellationToken cancellationToken) => throw new NotSupportedException();
            public void ApplyCalibrationResult(ICalibrationResult calibrationResult) => throw new NotSupportedException();
            public Task<IDictionary<ITedsScanRequester, TedsInformation>> RequestTedsScanAsync(IEnumerable<ITedsScanRequester> tedsScanRequesters, IMessageContext context, CancellationToken cancellationToken) => throw new NotSupportedException();
            public void ApplyTedsScanResult(IDictionary<ITedsScanRequester, TedsInformation> tedsInformationMap) => throw new NotSupportedException();
            public void HandleError(int errorCode) => throw new NotSupportedException();
            public System.Threading.Tasks.Task RemoveProcessingElementsAsync(CancellationToken cancellationToken) => throw new NotSupportedException();
            public bool OwnsProcessingElement(IProcessingElement processingElement) => throw new NotSupportedException();
            public IReadOnlyList<ProcessingElementConfiguration> GetProcessingElementConfigurations(string nodeAlias) => throw new NotSupportedException();
            public void UpdateProcessingElementConfigurations(IReadOnlyList<IProcessingElement> processingElements) => throw new NotSupportedException();
            public System.Threading.Tasks.Task SetupLinksAsync(CancellationToken cancellationToken) => throw new NotSupportedException();
        }

        [Fact]
        public void CoercedValueIsAWarningOnTheChannelItNames()
        {
            var channel = AnalogInputChannelModel.Create(ElementCreateInfo.ForNew, "Voltage_0", "Dev1/ai0");
            // A second channel model is passed as the processing element; its physical channel
            // Dev1/ai9 is not in the active set.
            var processingElement = AnalogInputChannelModel.Create(ElementCreateInfo.ForNew, "PE", "Dev1/ai9");
            // Only Dev1/ai0 runs in the task, so a contract naming Dev1/ai0 finds its channel and
            // a contract naming anything else does not.
            var task = new Task { ActiveChannels = new IChannelModel[] { channel } };
            var context = new Context();
            var handler = new CoercionErrorHandler();
            // A new composition host whose catalog holds the composition host type and a logging
            // test session; the handler receives it as its first argument.
            var host = NationalInstruments.Composition.CompositionHost.InitializeNew(new System.ComponentModel.Composition.Hosting.TypeCatalog(
                typeof(NationalInstruments.Composition.CompositionHost), typeof(NationalInstruments.Lumberjack.Core.Logging.TestSession)));
            // The contract asks for 12.5 on Dev1/ai0 against a range of -10 to 10, so the
            // requested value lies above the maximum.
            const string Coerced = "{\"Channel\":\"Dev1/ai0\",\"Desired\":12.5,\"Minimum\":-10,\"Maximum\":10}";

            // One past the coercion code is not this handler's code: it returns false and reports
            // nothing, leaving the error to the next rule.
            Assert.False(handler.TryHandleError(host, processingElement, task, task.ErrorCategory, CoercionErrorHandler.CoercionWarningCode + 1, Coerced, context, MessageSeverity.MajorError));
            Assert.Empty(context.Reports);

            // The incoming severity is MajorError, but the report comes out as Warning, as
            // asserted below.
            Assert.True(handler.TryHandleError(host, processingElement, task, task.ErrorCategory, CoercionErrorHandler.CoercionWarningCode, Coerced, context, MessageSeverity.MajorError));
            var report = Assert.Single(context.Reports);
            Assert.Same(channel, report.Element);
            Assert.Equal(MessageSeverity.Warning, report.Severity);
            // The expected text is the format filled with 12.5, -10.0 and 10.0 in the current
            // culture, with the bounds given as doubles; Contains lets the handler add text around
            // it.
            Assert.Contains(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.CoercionWarningFormatString, 12.5, -10.0, 10.0), report.Message);
            // A warning does not invalidate the task: SetValid was never called.
            Assert.Null(task.Valid);

            // Clearing the reports lets the next call's report be checked on its own.
            context.Reports.Clear();
            // The same contract with the channel renamed to Dev1/ai7, which no active channel has;
            // the incoming severity is Error this time.
            Assert.True(handler.TryHandleError(host, processingElement, task, task.ErrorCategory, CoercionErrorHandler.CoercionWarningCode,
                Coerced.Replace("Dev1/ai0", "Dev1/ai7"), context, MessageSeverity.Error));
            report = Assert.Single(context.Reports);
            // With no matching active channel, the report goes to the processing element instead,
            // and its text names the unmatched channel.
            Assert.Same(processingElement, report.Element);
            Assert.Contains("Dev1/ai7", report.Message);
        }
    }
}
