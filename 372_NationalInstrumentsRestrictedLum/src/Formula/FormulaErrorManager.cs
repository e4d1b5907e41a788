/*
 * Keeps a lock-guarded list of formula diagnostics and reports the list to the formula's producer
 * as logged error messages. The list is filled from semantic analysis and from per-consumer error
 * codes, and UI-thread work is scheduled through the host's activity manager. Processing element
 * errors pass through to a callback, except resampler errors: these are given a category, and
 * drift reports become a single warning until the drift status is reset. Every method that changes
 * the list and then calls ErrorsChanged re-pushes a snapshot to the producer and raises
 * PropertyChanged for Errors. For consumer errors to carry formula positions,
 * SetUsedPublicNamesToIndices must be called before UpdateFormulaConsumerErrors.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.ConfigurationUI.FormulaAnalyzer;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.Logging;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Core.Resampler;
using NationalInstruments.PefSupervisor;
using NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Resources;
using NationalInstruments.SourceModel;
using Newtonsoft.Json;

namespace NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Formula
{
    /// <summary>
    /// Manages the errors of a formula.
    /// </summary>
    #pragma warning disable CA1716 // Identifiers should not match keywords
    public class FormulaErrorManager : IFormulaErrorManager, INotifyPropertyChanged
    #pragma warning restore CA1716 
    {
        /// <summary>
        /// Category under which RefreshProducerErrorMessages reports each formula diagnostic on the
        /// producer.
        /// </summary>
        internal const string FormulaMessageCategory = "Formula";
        internal const string ResamplerGenericMessageCategory = nameof(ResamplerGenericMessageCategory);
        internal const string ResamplerSignalDriftMessageCategory = nameof(ResamplerSignalDriftMessageCategory);

        private const string DefaultMessageCategory = "PEError";
        private const string ResamplerElementTypeId = "NI_RESAMPLER";
        /// <summary>
        /// Base code for resampler drift; OnResamplerPeError subtracts it, so -143197 gives index 0
        /// and -143196 gives index 1.
        /// </summary>
        private const int ResamplerDriftErrorCode = -143197;
        /// <summary>
        /// Consumer errors with this code survive ClearErrorsForKnownFormulaConsumers and are only
        /// removed by a full replace or clear.
        /// </summary>
        private const int UnsupportedConsumerAssociatedSamplingModeErrorCode = 204;
        private const int NoError = 0;

        /// <summary>
        /// Tracks whether a drift warning was already shown since the last reset, and when drift
        /// was last reported.
        /// </summary>
        private readonly DriftMessageStatus _driftMessageStatus;
        /// <summary>
        /// Shared by every reader and writer; any access goes through _errorsLock, and AddErrors
        /// and RemoveErrors verify that the lock is held.
        /// </summary>
        private readonly IList<ISyntaxDiagnosticMessage> _errors = new List<ISyntaxDiagnosticMessage>();
        private readonly PrivateMemberLock _errorsLock = new PrivateMemberLock("ErrorsLock");
        private readonly IFormulaModel _formulaModel;
        private readonly OnPeErrorCallBack _peErrorReportCallback;
        /// <summary>
        /// Maps a variable's public name to its positions in the formula text;
        /// BuildConsumerErrorMessage uses the first entry.
        /// </summary>
        private IDictionary<string, IList<int>> _usedPublicNamesToIndices = new Dictionary<string, IList<int>>();

        public FormulaErrorManager(IFormulaModel model, OnPeErrorCallBack peErrorReportCallback)
        {
            _driftMessageStatus = new DriftMessageStatus();
            _formulaModel = model;
            _peErrorReportCallback = peErrorReportCallback;
        }

        internal TimeSpan MessagesConsideredOld
        {
            get => _driftMessageStatus.ConsideredOld;
            set => _driftMessageStatus.ConsideredOld = value;
        }

        public IList<ISyntaxDiagnosticMessage> Errors
        {
            get
            {
                IList<ISyntaxDiagnosticMessage> safeErrorList;
                // Returns a copy taken under the lock, so callers can enumerate it while other
                // threads change the list.
                using (_errorsLock.Acquire())
                {
                    safeErrorList = _errors.ToList();
                }

                return safeErrorList;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public Task ClearAllMessagesAsync()
        {
            // Resets first so that the next drift report after this clear is shown again.
            _driftMessageStatus.Reset();
            return Task.WhenAll(
                ClearDefaultCategoryAsync(),
                ClearCategoryAsync(ResamplerSignalDriftMessageCategory));
        }

        private async Task ClearCategoryAsync(string category)
        {
            // The model must also be an Element, because messages are cleared through its Host and
            // its message API.
            var messageOwner = (Element)_formulaModel;
            await messageOwner.Host.GetSharedExportedValue<ScheduledActivityManager>().
                RunUIActivityIfNecessaryAsync(
                                              AsyncTaskPriorityToken.WorkerNormal,
                                              "clear formula pe messages for " + category,
                                              () => { messageOwner.ClearLumberjackMessagesByCategory(category); });
        }

        public Task ClearDefaultCategoryAsync()
        {
           return ClearCategoryAsync(DefaultMessageCategory);
        }

        public async Task ClearDriftMessagesAsync()
        {
            // Any missing link in the chain gives null, which is treated like no session, so drift
            // state and messages are left untouched.
            var testSessionStatus = _formulaModel?.Host?.GetTestSessionConfigurationMediator()?.GetTestSessionStatus();
            if (testSessionStatus == null || testSessionStatus == TestSessionStatus.NoSession)
            {
                return;
            }

            _driftMessageStatus.Reset();
            await ClearCategoryAsync(ResamplerSignalDriftMessageCategory);
        }

        public void ClearErrorsForKnownFormulaConsumers(string consumerAlias)
        {
            using (_errorsLock.Acquire())
            {
                // Only semantic PE errors whose Name attribute matches the alias's public name are
                // removed; this method raises no notification.
                _errors.RemoveWhere(
                                    m =>
                                        IsErrorMessageForConsumerAlias(m, consumerAlias) &&
                                        m.ErrorCode != UnsupportedConsumerAssociatedSamplingModeErrorCode);
            }
            
        }

        public void ClearErrorsForKnownFormulaConsumersAndNotify(string consumerAlias)
        {
            ClearErrorsForKnownFormulaConsumers(consumerAlias);
            ErrorsChanged();
        }

        public void ClearMessages()
        {
            using (_errorsLock.Acquire())
            {
                _errors.Clear();
            }
        }

        public Task ClearMessagesIfOldAsync()
        {
            // True once more than ConsideredOld has passed since the last drift report; before any
            // report the default timestamp makes it true.
            if (_driftMessageStatus.IsMessageOld)
            {
                // The clear is started before the reset, and its task is returned so that callers
                // can await it.
                var task = ClearCategoryAsync(ResamplerSignalDriftMessageCategory);
                _driftMessageStatus.Reset();
                return task;
            }

            return AsyncHelpers.CompletedTask;
        }

        public void ClearReportedMessages()
        {
            if (_formulaModel.Producer != null)
            {
                // Fire-and-forget: the clear of all producer messages is scheduled and not
                // awaited.
                _formulaModel.Host.GetSharedExportedValue<ScheduledActivityManager>().
                    RunUIActivityIfNecessaryAsync(
                                                  "Clear reported formula errors",
                                                  () => _formulaModel.Producer.ClearLumberjackMessages()).
                    IgnoreAwait("ClearReportedMessages");
            }
        }

        public bool HasErrors()
        {
            using (_errorsLock.Acquire())
            {
                return _errors.Any();
            }
        }

        public void OnPeError(int code, string errorMessage, IProcessingElement processingElement, string errorCategory, MessageSeverity messageSeverity)
        {
            string resamplerTranslationMessage;
            // Only resampler elements are translated; every other element's error goes to the
            // callback unchanged, with its own category.
            if (processingElement.ProcessingElementTypeId == ResamplerElementTypeId)
            {
                resamplerTranslationMessage = OnResamplerPeError(code, errorMessage, ref messageSeverity, out errorCategory);
            }
            else
            {
                _peErrorReportCallback(code, errorMessage, processingElement, errorCategory, messageSeverity);
                return;
            }

            // An empty translation means a repeat drift report, which is suppressed so that only
            // one drift warning shows.
            if (!string.IsNullOrEmpty(resamplerTranslationMessage))
            {
                _peErrorReportCallback(code, resamplerTranslationMessage, processingElement, errorCategory, messageSeverity);
            }
        }

        public void RefreshProducerErrorMessages()
        {
            if (_formulaModel.Producer != null)
            {
                // Text and snapshot are captured before scheduling, so the UI activity reports the
                // state at call time, not at run time.
                var formulaText = _formulaModel.FormulaText;
                var errors = Errors;
                // Set synchronously: a disabled producer counts as valid whatever errors exist.
                _formulaModel.IsValidConfiguration = _formulaModel.Producer.Disabled || errors.IsEmpty();
                _formulaModel.Host.GetSharedExportedValue<ScheduledActivityManager>().RunUIActivityAsync(
                    AsyncTaskPriorityToken.WorkerNormal,
                    "Refresh errors",
                    () =>
                    {
                        // Only Error-severity messages are cleared, so drift warnings and other
                        // non-error messages stay on the producer.
                        _formulaModel.Producer.ClearLumberjackMessagesWhere(m => m.Severity == MessageSeverity.Error);

                        if (!_formulaModel.Producer.Disabled)
                        {
                            foreach (var error in errors)
                            {
                                _formulaModel.Producer.ReportLumberjackMessage(FormulaMessageCategory,
                                                                               message: null,
                                                                               error.ErrorCode,
                                                                               error
                                                                                   .BuildDescriptionWithPositionInfo(
                                                                                        formulaText));
                            }
                        }
                    }).IgnoreAwait("RefreshProducerErrorMessages");
            }
        }

        public delegate void OnPeErrorCallBack(int code, string errorMessage, IProcessingElement processingElement, string errorCategory,
                                               MessageSeverity messageSeverity);

        /// <summary>
        /// Sets the map that maps the variable names to their indices in the formula.
        /// </summary>
        public void SetUsedPublicNamesToIndices(IDictionary<string, IList<int>> usedPublicNamesToIndices)
        {
            _usedPublicNamesToIndices = usedPublicNamesToIndices;
        }

        public bool UpdateFormulaConsumerErrors(Dictionary<IConsumerSubsystemChannel, int> consumersToUpdate)
        {
            // Becomes true for any entry, so an empty dictionary returns false; ErrorsChanged
            // still runs in that case.
            var needsUpdate = false;
            
            using (_errorsLock.Acquire())
            {
                var messagesToAdd = new List<ISyntaxDiagnosticMessage>();
                var messagesToRemove = new List<ISyntaxDiagnosticMessage>();

                foreach (var consumersToUpdatePair in consumersToUpdate)
                {
                    var consumer = consumersToUpdatePair.Key;
                    var errorCode = consumersToUpdatePair.Value;

                    var consumerCurrentMessages = _errors.Where(
                                                         m =>
                                                             IsErrorMessageForConsumerAlias(
                                                                  m, consumer.MappingFullName))
                                                             .ToList();

                    var newMessage = BuildConsumerErrorMessage(consumer, errorCode);

                    // Every earlier message for this consumer is removed; a non-zero code then
                    // adds one new message, so zero only clears.
                    messagesToRemove.AddRange(consumerCurrentMessages);
                    if (errorCode != NoError)
                    {
                        messagesToAdd.Add(newMessage);
                    }

                    needsUpdate = true;
                }

                if (needsUpdate)
                {
                    // Removals run before additions, so a consumer's replacement message is not
                    // removed by its own removal list.
                    RemoveErrors(messagesToRemove);
                    AddErrors(messagesToAdd);
                }
            }

            ErrorsChanged();
            return needsUpdate;
        }

        /// <summary>
        /// Replaces the internal list of custom-type errors with semanticErrorMessages.
        /// </summary>
        public void UpdateFormulaSemanticErrors(IEnumerable<ISyntaxDiagnosticMessage> semanticErrorMessages)
        {
            using (_errorsLock.Acquire())
            {
                // Replaces the whole list, including any consumer errors added by
                // UpdateFormulaConsumerErrors.
                _errors.Clear();
                AddErrors(semanticErrorMessages);
            }

            ErrorsChanged();
        }

        private void AddErrors(IEnumerable<ISyntaxDiagnosticMessage> messages)
        {
            Verifier.Verify(() => _errorsLock.IsHeld, ExceptionGenerator.InvalidState,"_errorsLock must be held");
            foreach (var message in messages)
            { 
                _errors.Add(message);
            }
        }

        private SyntaxDiagnosticMessage BuildConsumerErrorMessage(IConsumerSubsystemChannel consumer, int errorCode)
        {
            // Without a known position, all four values stay -1.
            var charPositionInLine = -1;
            var endCharPositionInLine = -1;
            var error = -1;
            var line = -1;

            var publicName = consumer.MappingFullName.GetPublicName();

            // With ranges [7, 20] and public name "Speed", the message spans 7 to 12, error is 1
            // and line is 7.
            if (_usedPublicNamesToIndices.TryGetValue(publicName, out var ranges) && ranges != null &&
                !ranges.IsEmpty())
            {
                charPositionInLine = ranges[0];
                endCharPositionInLine = charPositionInLine + publicName.Length;
                error = 1;
                line = charPositionInLine;
            }

            // The Name attribute holds the public name, which IsErrorMessageForConsumerAlias later
            // matches to find and remove this message.
            var attributes = new Dictionary<ErrorMessageAttributes, object> { { ErrorMessageAttributes.Name, publicName } };
            return new SyntaxDiagnosticMessage(errorCode, charPositionInLine, endCharPositionInLine, error, line, attributes);
        }

        private void ErrorsChanged()
        {
            // Producer messages are refreshed before listeners are told that Errors changed.
            RefreshProducerErrorMessages();
            NotifyPropertyChanged(nameof(Errors));
        }

        private string HandleResamplerDriftMessage(int code, string errorMessage, out string errorCategory)
        {
            errorCategory = ResamplerSignalDriftMessageCategory;
            // Only the first drift report since the last reset builds a message; later ones just
            // refresh the timestamp and return empty.
            if (_driftMessageStatus.TrackAndCheckIfNewReport())
            {
                // Clears any earlier drift messages without waiting, before the new one is
                // reported.
                ClearCategoryAsync(errorCategory).IgnoreAwait("HandleResamplerDriftMessage");
                var resamplerDriftError = JsonConvert.DeserializeObject<ResamplerDriftError>(errorMessage);

                //Name resampler to make the formula channel name visible
                var idxFirstSlash = resamplerDriftError.ChannelName.IndexOf("/", 0, StringComparison.Ordinal);
                // Keeps the text after the second slash: "a/b/c" gives indices 1 and 3 and the
                // result "c"; with no slash both indices are -1 and the whole name is kept.
                var idxSecondSlash = resamplerDriftError.ChannelName.IndexOf("/", idxFirstSlash + 1, StringComparison.Ordinal);
                resamplerDriftError.ChannelName = resamplerDriftError.ChannelName.Substring(idxSecondSlash + 1);
                resamplerDriftError.SolutionMessage = LocalizedStrings.Resampler_DriftSolution;
                return resamplerDriftError.ToString();
            }

            return string.Empty;
        }

        private static bool IsErrorMessageForConsumerAlias(ISyntaxDiagnosticMessage message, string consumerAlias)
        {
            object messageConsumer;
            // A message matches only if its code is of the PESemantic kind and its Name attribute
            // equals the alias's public name.
            return message.ErrorCode.GetErrorKind() == ErrorKind.PESemantic &&
                   message.TryGetAttribute(ErrorMessageAttributes.Name, out messageConsumer) &&
                   string.Equals(messageConsumer as string, consumerAlias.GetPublicName());
        }

        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private string OnResamplerPeError(int code, string errorMessage, ref MessageSeverity messageSeverity, out string errorCategory)
        {
            // Drift codes map to 0 or 1; any other resampler code keeps its text and severity
            // under the generic resampler category.
            var resamplerCodeIndex = code - ResamplerDriftErrorCode;
            switch (resamplerCodeIndex)
            {
                case 0: // ResamplerDrift
                case 1: //ResamplerDriftWithStop
                    // Drift is lowered to a warning before the callback reports it.
                    messageSeverity = MessageSeverity.Warning;
                    return HandleResamplerDriftMessage(code, errorMessage, out errorCategory);
                default:
                    errorCategory = ResamplerGenericMessageCategory;
                    return errorMessage;
            }
        }

        private void RemoveErrors(IEnumerable<ISyntaxDiagnosticMessage> messages)
        {
            Verifier.Verify(() => _errorsLock.IsHeld, ExceptionGenerator.InvalidState, "_errorsLock must be held");
            foreach (var message in messages)
            {
                // Removes the first equal entry only, so duplicates need one listed instance per
                // copy.
                _errors.Remove(message);
            }
        }

        /// <summary>
        /// This class should be used to track Resampler Drift messages and provide sugar around the status management stuff.
        /// Currently this is done to show only one Drift message in a logging run even if the Resampler reports multiple.
        /// </summary>
        private class DriftMessageStatus
        {
            /// <summary>
            /// Compares against the last report time, which TrackAndCheckIfNewReport refreshes on
            /// each report; repeated drift therefore keeps the message from becoming old.
            /// </summary>
            public bool IsMessageOld => DateTime.Now - _lastTimeReported > ConsideredOld;

            /// <summary>
            /// Defaults to one second and is set through FormulaErrorManager.MessagesConsideredOld.
            /// </summary>
            public TimeSpan ConsideredOld { get; internal set; } = TimeSpan.FromSeconds(1.0);

            private DateTime _lastTimeReported;
            private bool _messageReported;

            public bool TrackAndCheckIfNewReport()
            {
                // Stamped before the check, so suppressed repeats also count as recent activity.
                _lastTimeReported = DateTime.Now;
                if (!_messageReported)
                {
                    return _messageReported = true;
                }

                return false;
            }

            public void Reset()
            {
                // Only the reported flag is cleared; the last report time stays, so IsMessageOld
                // is unchanged by a reset.
                _messageReported = false;
            }
        }
    }
}
