/*
 * Publishes conversion diagnostics as ETW events under the provider name NI-Conversion through a
 * single lazily created instance reached via Log. Each event has two layers. A method marked Event
 * takes only strings and calls WriteEvent with the matching ConversionEventTraceId. For most
 * events, an internal NonEvent overload with the same name takes conversion objects such as paths,
 * behaviors, exceptions and types, checks IsEnabled, turns them into strings and calls the string
 * method. A few string-based events are internal and are called directly. Event IDs come from the
 * enum, so the enum values, the attribute IDs and the WriteEvent IDs must stay in step.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Tracing;
using System.Linq;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic.VI;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Conversion.SourceMapping;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Conversion.Classic.Reporting
{
    /// <summary>
    /// This event source class should be used for all nationalinstruments.conversion.dll and cvi.conversion.dll
    /// to report conversion events through ETW based Diagnostics.
    /// </summary>
    [EventSource(Name = "NI-Conversion")]
    public sealed class ConversionEventSource : EventSourceBase
    {
        /// <summary>
        /// Supplies the numeric ID of every event, and each Event attribute and its WriteEvent call
        /// cast the same member; EventSource expects those two IDs to agree. Values follow
        /// declaration order, so inserting a member mid-list renumbers every later event as
        /// listeners see it, while appending at the end keeps existing IDs.
        /// </summary>
        public enum ConversionEventTraceId
        {
            /// <summary>
            /// Holds value 0 so the first real event, ConversionEntryNotFound, gets ID 1;
            /// EventSource reserves event ID 0.
            /// </summary>
            None,
            ConversionEntryNotFound,
            ConversionEntryNotFoundOnTarget,
            FileFound,
            AddingToProject,
            ConversionEntryAborted,
            ErrorOccurredDuringConversion,
            FailedToLoadMappingFile,
            MappingFileError,
            ConversionPackageAborted,
            MappingFileLoaded,
            LoadPhaseStarted,
            ConvertPhaseStarted,
            ConversionPackageStateUpdate,
            ConversionUpdate,
            BasicObjectTransformerSkipped,
            ErrorOccurredInTypeConverter,
            NoMappingsWereFoundForType,
            AmbiguousQualifiedNameRegistered,
            ConversionEntryPhaseUpdated,
            InconsistentValueForIsStaticBetweenTypeMappings,
            TypeNotSupportedForNode,
            TerminalMappingCouldNotFindSpecifiedTerminal,
            ExceptionLoadingFile,
            FailureInParsingPasswordFile,
            OutputDirectoryCouldNotBeCreated,
            PasswordFileCouldNotBeFound,
            ErrorValidatingCompatibilityVI,
            FailedToLoadOrValidateCompatibilityVI,
            ErrorWritingToDisk,
        }
        /// <summary>
        /// Matches the Name in the EventSource attribute on the class;
        /// ConversionEventSourceProvider hands this constant out, so both must change together.
        /// </summary>
        public const string EventSourceName = "NI-Conversion";
        /// <summary>
        /// Lazy in its default thread-safety mode runs the factory once even if several threads
        /// read Log at the same moment, so only one instance of the source is created.
        /// </summary>
        private static readonly Lazy<ConversionEventSource> _log = new Lazy<ConversionEventSource>(() => new ConversionEventSource());

        /// <summary>
        /// Entry point for all logging, e.g. ConversionEventSource.Log.FileFound(path); the first
        /// read constructs the source.
        /// </summary>
        public static ConversionEventSource Log => _log.Value;
        
        #region ETW Events
        /// <summary>
        /// The Message placeholders bind to the parameters by position: {0} dependent path, {1} its
        /// behavior, {2} dependency path, {3} its behavior. It is private, so it is reached only
        /// through the NonEvent overload that takes LVPath and behavior objects.
        /// </summary>
        [Event((int) ConversionEventTraceId.ConversionEntryNotFound, Level = EventLevel.Warning,
            Message = "({0}, behavior: {1}) depends on ({2}, behavior: {3}), which was not created.")]
        private void ConversionEntryNotFound(string dependentClassicFilePath, string dependentConversionBehavior,
            string dependencyClassicFilePath, string dependencyConversionBehavior)
        {
            // Four strings exceed the typed WriteEvent overloads, so this call goes through the
            // params object[] overload, which allocates an array for each event.
            WriteEvent((int)ConversionEventTraceId.ConversionEntryNotFound, dependentClassicFilePath,
                dependentConversionBehavior, dependencyClassicFilePath, dependencyConversionBehavior);
        }

        [Event((int)ConversionEventTraceId.ConversionEntryNotFoundOnTarget, Level = EventLevel.Warning,
            Message = "({0}, behavior: {1}) depends on ({2}, behavior: {3}), which does not exist on target \"{4}\".")]
        private void ConversionEntryNotFoundOnTarget(string dependentClassicFilePath, string dependentConversionBehavior,
            string dependencyClassicFilePath, string dependencyConversionBehavior, string target)
        {
            // Same layout as ConversionEntryNotFound plus {4}, the target name, which the caller
            // passes in as a string unchanged.
            WriteEvent((int)ConversionEventTraceId.ConversionEntryNotFoundOnTarget, dependentClassicFilePath,
                dependentConversionBehavior, dependencyClassicFilePath, dependencyConversionBehavior, target);
        }

        /// <summary>
        /// Has no Message template, so the event carries just the path as its payload.
        /// </summary>
        [Event((int)ConversionEventTraceId.FileFound, Level = EventLevel.Informational)]
        private void FileFound(string classicFilePath)
        {
            WriteEvent((int)ConversionEventTraceId.FileFound, classicFilePath);
        }

        [Event((int)ConversionEventTraceId.AddingToProject, Level = EventLevel.Informational)]
        private void AddingToProject(string classicFilePath)
        {
            WriteEvent((int)ConversionEventTraceId.AddingToProject, classicFilePath);
        }

        /// <summary>
        /// {2} holds every conversion message text, already joined with ", " by the NonEvent
        /// overload.
        /// </summary>
        [Event((int)ConversionEventTraceId.ConversionEntryAborted, Level = EventLevel.Error,
            Message = "{0}, Reason: {1}, Conversion Messages: {2}")]
        private void ConversionEntryAborted(string classicFilePath, string reason, string conversionMessages)
        {
            WriteEvent((int)ConversionEventTraceId.ConversionEntryAborted, classicFilePath, reason, conversionMessages);
        }

        /// <summary>
        /// Internal and string-based, so callers invoke it directly with the message text; there is
        /// no object overload and no IsEnabled check for it in this class.
        /// </summary>
        [Event((int)ConversionEventTraceId.ErrorOccurredDuringConversion, Level = EventLevel.Error)]
        internal void ErrorOccurredDuringConversion(string conversionErrorMessage)
        {
            WriteEvent((int)ConversionEventTraceId.ErrorOccurredDuringConversion, conversionErrorMessage);
        }

        [Event((int)ConversionEventTraceId.FailedToLoadMappingFile, Level = EventLevel.Error)]
        private void FailedToLoadMappingFile(string mappingFilePath)
        {
            WriteEvent((int)ConversionEventTraceId.FailedToLoadMappingFile, mappingFilePath);
        }

        [Event((int)ConversionEventTraceId.MappingFileError, Level = EventLevel.Error)]
        private void MappingFileError(string mappingDefinitionError)
        {
            WriteEvent((int)ConversionEventTraceId.MappingFileError, mappingDefinitionError);
        }

        /// <summary>
        /// The only Critical-level event; the aborted package is identified just by its project
        /// name string.
        /// </summary>
        [Event((int)ConversionEventTraceId.ConversionPackageAborted, Level = EventLevel.Critical)]
        internal void ConversionPackageAborted(string projectName)
        {
            WriteEvent((int)ConversionEventTraceId.ConversionPackageAborted, projectName);
        }

        [Event((int)ConversionEventTraceId.MappingFileLoaded, Level = EventLevel.Informational)]
        private void MappingFileLoaded(string mappingFilePath)
        {
            WriteEvent((int)ConversionEventTraceId.MappingFileLoaded, mappingFilePath);
        }

        /// <summary>
        /// Verbose and payload-free, so only listeners enabled at Verbose level see these phase
        /// markers.
        /// </summary>
        [Event((int)ConversionEventTraceId.LoadPhaseStarted, Level = EventLevel.Verbose)]
        internal void LoadPhaseStarted()
        {
            WriteEvent((int)ConversionEventTraceId.LoadPhaseStarted);
        }

        [Event((int)ConversionEventTraceId.ConvertPhaseStarted, Level = EventLevel.Verbose)]
        internal void ConvertPhaseStarted()
        {
            WriteEvent((int)ConversionEventTraceId.ConvertPhaseStarted);
        }

        /// <summary>
        /// {1} is the enum member name of the new state, produced by the NonEvent overload.
        /// </summary>
        [Event((int)ConversionEventTraceId.ConversionPackageStateUpdate, Level = EventLevel.Verbose,
            Message = "{0}, The state of the conversion package was updated to '{1}'")]
        private void ConversionPackageStateUpdate(string classicFilePath, string conversionPackageState)
        {
            WriteEvent((int)ConversionEventTraceId.ConversionPackageStateUpdate, classicFilePath, conversionPackageState);
        }

        /// <summary>
        /// Shared by all five ConversionUpdate overloads below; the slots a given overload does not
        /// fill arrive as empty strings.
        /// </summary>
        [Event((int)ConversionEventTraceId.ConversionUpdate, Level = EventLevel.Verbose,
            Message = "{0}, There was a conversion update. Update Category: {1}, Sub Category: {2}, Additional Details: {3}")]
        private void ConversionUpdate(string classicFilePath, string updateCategory, string subCategory, string additionalDetails)
        {
            WriteEvent((int) ConversionEventTraceId.ConversionUpdate, classicFilePath, updateCategory, subCategory, additionalDetails);
        }

        /// <summary>
        /// {1} is the runtime class name of the skipped transformer, without its namespace.
        /// </summary>
        [Event((int)ConversionEventTraceId.BasicObjectTransformerSkipped, Level = EventLevel.Error,
            Message = "{0}, Basic object transformer '{1}' was skipped because it was preempted by another transformation.")]
        private void BasicObjectTransformerSkipped(string classicFilePath, string skippedTransformer)
        {
            WriteEvent((int) ConversionEventTraceId.BasicObjectTransformerSkipped, classicFilePath, skippedTransformer);
        }

        [Event((int)ConversionEventTraceId.ErrorOccurredInTypeConverter, Level = EventLevel.Error,
            Message = "{0}, Error(s) occurred in type converter: {1}")]
        private void ErrorOccurredInTypeConverter(string classicFilePath, string errorMessage)
        {
            WriteEvent((int) ConversionEventTraceId.ErrorOccurredInTypeConverter, classicFilePath, errorMessage);
        }

        /// <summary>
        /// {1} is not the raw type but the expected-type message built by MappingManager in the
        /// NonEvent overload.
        /// </summary>
        [Event((int)ConversionEventTraceId.NoMappingsWereFoundForType, Level = EventLevel.Error,
            Message = "{0}, Base Type: {1}")]
        private void NoMappingsWereFoundForType(string classicFilePath, string type)
        {
            WriteEvent((int) ConversionEventTraceId.NoMappingsWereFoundForType, classicFilePath, type);
        }

        [Event((int)ConversionEventTraceId.AmbiguousQualifiedNameRegistered, Level = EventLevel.Error)]
        private void AmbiguousQualifiedNameRegistered(string ambiguousQualifiedName)
        {
            WriteEvent((int)ConversionEventTraceId.AmbiguousQualifiedNameRegistered, ambiguousQualifiedName);
        }

        [Event((int)ConversionEventTraceId.ConversionEntryPhaseUpdated, Level = EventLevel.Verbose,
            Message = "{0}, Conversion entry phase updated to {1}")]
        private void ConversionEntryPhaseUpdated(string classicFilePath, string conversionPhase)
        {
            WriteEvent((int) ConversionEventTraceId.ConversionEntryPhaseUpdated, classicFilePath, conversionPhase);
        }

        [Event((int)ConversionEventTraceId.InconsistentValueForIsStaticBetweenTypeMappings, Level = EventLevel.Error,
            Message = "{0}, Not all type mappings for type \'{1}\' specify the same value for IsStatic.")]
        private void InconsistentValueForIsStaticBetweenTypeMappings(string classicFilePath, string typeName)
        {
            WriteEvent((int) ConversionEventTraceId.InconsistentValueForIsStaticBetweenTypeMappings, classicFilePath,
                typeName);
        }

        [Event((int)ConversionEventTraceId.TypeNotSupportedForNode, Level = EventLevel.Error,
            Message = "{0}, Data type \'{1}\' is not supported for \'{2}\'.")]
        private void TypeNotSupportedForNode(string classicFilePath, string type, string nodeTypeName)
        {
            WriteEvent((int) ConversionEventTraceId.TypeNotSupportedForNode, classicFilePath, type, nodeTypeName);
        }

        /// <summary>
        /// The whole user-facing text lives in the attribute; {1} is a MethodCall file name or the
        /// fixed text NonMethodCall.
        /// </summary>
        [Event((int)ConversionEventTraceId.TerminalMappingCouldNotFindSpecifiedTerminal, Level = EventLevel.Error, Message = "Conversion could not find terminal position \'{0}\' in \'{1}\'. Manually wire this terminal if it exists to ensure the converted VI runs as expected.")]
        private void TerminalMappingCouldNotFindSpecifiedTerminal(string terminalPosition, string methodName)
        {
            WriteEvent((int) ConversionEventTraceId.TerminalMappingCouldNotFindSpecifiedTerminal, terminalPosition,
                methodName);
        }

        /// <summary>
        /// {1} carries the full exception text from Exception.ToString, including the stack trace.
        /// </summary>
        [Event((int)ConversionEventTraceId.ExceptionLoadingFile, Level = EventLevel.Error,
            Message = "{0}, An exception was thrown loading this file: {1}")]
        private void ExceptionLoadingFile(string path, string exception)
        {
            WriteEvent((int) ConversionEventTraceId.ExceptionLoadingFile, path, exception);
        }

        [Event((int)ConversionEventTraceId.FailureInParsingPasswordFile, Level = EventLevel.Error,
            Message = "{0}, An exception was thrown parsing this password file: {1}")]
        private void FailureInParsingPasswordFile(string passwordFilePath, string exception)
        {
            WriteEvent((int) ConversionEventTraceId.FailureInParsingPasswordFile, passwordFilePath, exception);
        }

        [Event((int)ConversionEventTraceId.PasswordFileCouldNotBeFound, Level = EventLevel.Error,
            Message = "Could not find password file \"{0}\". Exception: {1}")]
        private void PasswordFileCouldNotBeFound(string passwordFilePath, string exception)
        {
            WriteEvent((int) ConversionEventTraceId.PasswordFileCouldNotBeFound, passwordFilePath, exception);
        }

        /// <summary>
        /// {1} is a message string, not an exception, because the NonEvent overload receives only
        /// the message.
        /// </summary>
        [Event((int)ConversionEventTraceId.OutputDirectoryCouldNotBeCreated, Level = EventLevel.Error,
            Message =
                "Could not create output directory \"{0}\". Exception message: {1}. We moved your converted files to default output directory.")]
        private void OutputDirectoryCouldNotBeCreated(string outputDirectory, string exceptionMessage)
        {
            WriteEvent((int) ConversionEventTraceId.OutputDirectoryCouldNotBeCreated, outputDirectory, exceptionMessage);
        }

        /// <summary>
        /// {0} is the compatibility VI path when known, otherwise its qualified name, as chosen by
        /// the NonEvent overload.
        /// </summary>
        [Event((int)ConversionEventTraceId.ErrorValidatingCompatibilityVI, Level = EventLevel.Error, Message = "Error validating compatibility VI \"{0}\": {1}")]
        private void ErrorValidatingCompatibilityVI(string compatibilityVIPathOrName, string errorDescription)
        {
            WriteEvent((int) ConversionEventTraceId.ErrorValidatingCompatibilityVI, compatibilityVIPathOrName, errorDescription);
        }

        [Event((int)ConversionEventTraceId.FailedToLoadOrValidateCompatibilityVI, Level = EventLevel.Error, Message = "Failed to load or validate compatibility VI \"{0}\".")]
        private void FailedToLoadOrValidateCompatibilityVI(string compatibilityVIPathOrName)
        {
            WriteEvent((int) ConversionEventTraceId.FailedToLoadOrValidateCompatibilityVI, compatibilityVIPathOrName);
        }

        /// <summary>
        /// {1} is the full IOException text, not just its message.
        /// </summary>
        [Event((int)ConversionEventTraceId.ErrorWritingToDisk, Level = EventLevel.Error, Message = "{0}, Error occurred while writing to disk: {1}")]
        private void ErrorWritingToDisk(string classicFilePath, string ioException)
        {
            WriteEvent((int) ConversionEventTraceId.ErrorWritingToDisk, classicFilePath, ioException);
        }

        #endregion

        #region "Logging emitters (provide detailed information for logging)"

        [NonEvent]
        internal void ConversionEntryNotFound(LVPath dependentClassicFilePath, IVIConversionBehavior dependentConversionBehavior, LVPath dependencyClassicFilePath, IVIConversionBehavior dependencyConversionBehavior)
        {
            // The string conversions and joins below run only while some listener has enabled this
            // source, so a disabled source costs little more than this check.
            if (IsEnabled())
            {
                var dependentClassicFilePathString = dependentClassicFilePath.ToString();
                // A null behavior is logged as the text "null" rather than failing. The paths are
                // dereferenced without a check, so a null path throws NullReferenceException, but
                // only while the source is enabled.
                var dependentConversionBehaviorString = dependentConversionBehavior?.ToString() ?? "null";
                var dependencyClassicFilePathString = dependencyClassicFilePath.ToString();
                var dependencyConversionBehaviorString = dependencyConversionBehavior?.ToString() ?? "null";
                // Resolves to the private string overload because every argument is now a string.
                ConversionEntryNotFound(dependentClassicFilePathString, dependentConversionBehaviorString, dependencyClassicFilePathString, dependencyConversionBehaviorString);
            }
        }

        [NonEvent]
        internal void ConversionEntryNotFoundOnTarget(LVPath dependentClassicFilePath, IVIConversionBehavior dependentConversionBehavior, LVPath dependencyClassicFilePath, IVIConversionBehavior dependencyConversionBehavior, string target)
        {
            if (IsEnabled())
            {
                var dependentClassicFilePathString = dependentClassicFilePath.ToString();
                var dependentConversionBehaviorString = dependentConversionBehavior?.ToString() ?? "null";
                var dependencyClassicFilePathString = dependencyClassicFilePath.ToString();
                var dependencyConversionBehaviorString = dependencyConversionBehavior?.ToString() ?? "null";
                // target passes through unchanged; only the paths and behaviors are converted.
                ConversionEntryNotFoundOnTarget(dependentClassicFilePathString, dependentConversionBehaviorString, dependencyClassicFilePathString, dependencyConversionBehaviorString, target);
            }
        }

        [NonEvent]
        internal void FileFound(LVPath classicFilePath)
        {
            if (IsEnabled())
            {
                FileFound(classicFilePath.ToString());
            }
        }

        [NonEvent]
        internal void AddingToProject(LVPath classicFilePath)
        {
            if (IsEnabled())
            {
                AddingToProject(classicFilePath.ToString());
            }
        }

        [NonEvent]
        internal void ConversionEntryAborted(LVPath classicFilePath, ConversionError reason, IEnumerable<ConversionMessage> conversionMessages)
        {
            if (IsEnabled())
            {
                // The reason becomes its enum name and the messages are joined by their Text. For
                // example, messages "A" and "B" give "A, B", and no messages give an empty string.
                ConversionEntryAborted(classicFilePath.ToString(), reason.ToString(),
                        string.Join(", ", conversionMessages.Select(conversionMessage => conversionMessage.Text)));
            }
        }

        [NonEvent]
        internal void FailedToLoadMappingFile(LVPath mappingFilePath)
        {
            if (IsEnabled())
            {
                FailedToLoadMappingFile(mappingFilePath.ToString());
            }
        }

        [NonEvent]
        internal void MappingFileError(MappingDefinitionError mappingDefinitionError)
        {
            if (IsEnabled())
            {
                // The error object's own ToString supplies the whole payload.
                MappingFileError(mappingDefinitionError.ToString());
            }
        }

        [NonEvent]
        internal void MappingFileLoaded(LVPath mappingFilePath)
        {
            if (IsEnabled())
            {
                MappingFileLoaded(mappingFilePath.ToString());
            }
        }

        [NonEvent]
        internal void ConversionPackageStateUpdate(LVPath classicFilePath, ConversionPackageState conversionPackageState)
        {
            if (IsEnabled())
            {
                ConversionPackageStateUpdate(classicFilePath.ToString(), conversionPackageState.ToString());
            }
        }

        [NonEvent]
        internal void ConversionUpdate(LVPath classicFilePath, string updateCategory)
        {
            if (IsEnabled())
            {
                // Blank subCategory and additionalDetails keep the four-slot event shape shared by
                // every ConversionUpdate overload.
                ConversionUpdate(classicFilePath.ToString(), updateCategory, string.Empty, string.Empty);
            }
        }

        [NonEvent]
        internal void ConversionUpdate(LVPath classicFilePath, string updateCategory,
            string subCategory)
        {
            if (IsEnabled())
            {
                ConversionUpdate(classicFilePath.ToString(), updateCategory, subCategory, string.Empty);
            }
        }

        [NonEvent]
        internal void ConversionUpdate(LVPath classicFilePath, string updateCategory,
            LVPath filePath)
        {
            if (IsEnabled())
            {
                // The second path goes into the subCategory slot, not additionalDetails.
                ConversionUpdate(classicFilePath.ToString(), updateCategory, filePath.ToString(), string.Empty);
            }
        }

        [NonEvent]
        internal void ConversionUpdate(LVPath classicFilePath, string updateCategory, string subCategory,
            string additionalDetails)
        {
            if (IsEnabled())
            {
                // Despite the same name and arity, this binds to the private string overload
                // because the first argument is now a string rather than an LVPath, so it does not
                // recurse.
                ConversionUpdate(classicFilePath.ToString(), updateCategory, subCategory, additionalDetails);
            }
        }

        [NonEvent]
        internal void ConversionUpdate(LVPath classicFilePath, string updateCategory, string subCategory, QualifiedName qualifiedName)
        {
            if (IsEnabled())
            {
                // The qualified name fills the additionalDetails slot.
                ConversionUpdate(classicFilePath.ToString(), updateCategory, subCategory,
                    qualifiedName.ToString());
            }
        }

        [NonEvent]
        internal void BasicObjectTransformerSkipped(LVPath classicFilePath, IBasicObjectConversionTransformer skippedTransformer)
        {
            if (IsEnabled())
            {
                // GetType().Name gives the runtime class name without its namespace, so
                // transformers with the same class name in different namespaces log identically.
                BasicObjectTransformerSkipped(classicFilePath.ToString(), skippedTransformer.GetType().Name);
            }
        }

        [NonEvent]
        internal void ErrorOccurredInTypeConverter(LVPath classicFilePath, IEnumerable<TypeConversionError> errors)
        {
            if (IsEnabled())
            {
                // Each error's ToString is joined with ", "; an empty error sequence yields an
                // empty string.
                ErrorOccurredInTypeConverter(classicFilePath.ToString(), string.Join(", ", errors.Select(error=>error.ToString())));
            }
        }

        [NonEvent]
        internal void NoMappingsWereFoundForType(LVPath classicFilePath, BaseType type)
        {
            if (IsEnabled())
            {
                // The payload is the text that
                // MappingManager.GetExpectedTypeInformationErrorMessage returns for the type, not
                // the type itself.
                NoMappingsWereFoundForType(classicFilePath.ToString(), MappingManager.GetExpectedTypeInformationErrorMessage(type));
            }
        }

        [NonEvent]
        internal void AmbiguousQualifiedNameRegistered(QualifiedName ambiguousQualifiedName)
        {
            if (IsEnabled())
            {
                AmbiguousQualifiedNameRegistered(ambiguousQualifiedName.ToString());
            }
        }

        [NonEvent]
        internal void ConversionEntryPhaseUpdated(LVPath classicFilePath, ConversionPhase conversionPhase)
        {
            if (IsEnabled())
            {
                ConversionEntryPhaseUpdated(classicFilePath.ToString(), conversionPhase.ToString());
            }
        }

        [NonEvent]
        internal void InconsistentValueForIsStaticBetweenTypeMappings(LVPath classicFilePath, BaseType type)
        {
            if (IsEnabled())
            {
                // Only the type's Name is logged.
                InconsistentValueForIsStaticBetweenTypeMappings(classicFilePath.ToString(), type.Name);
            }
        }

        [NonEvent]
        internal void TypeNotSupportedForNode(LVPath classicFilePath, ValriTor type, string nodeTypeName)
        {
            if (IsEnabled())
            {
                // Uses the single-line formatted text of type so the payload stays on one line.
                TypeNotSupportedForNode(classicFilePath.ToString(), type.AsFormattedStringSingleLine, nodeTypeName);
            }
        }

        [NonEvent]
        internal void TerminalMappingCouldNotFindSpecifiedTerminal(string terminalPosition, Node nextGenNode)
        {
            if (IsEnabled())
            {
                // Only a MethodCall has a file name to report; any other node kind logs the fixed
                // text NonMethodCall in the method-name slot.
                TerminalMappingCouldNotFindSpecifiedTerminal(terminalPosition, nextGenNode is MethodCall ? (nextGenNode as MethodCall).FileName : "NonMethodCall");
            }
        }

        [NonEvent]
        internal void ExceptionLoadingFile(LVPath path, Exception exception)
        {
            if (IsEnabled())
            {
                // Exception.ToString includes the type, message, stack trace and inner exceptions,
                // so this payload can be long.
                ExceptionLoadingFile(path.ToString(), exception.ToString());
            }
        }

        [NonEvent]
        internal void FailureInParsingPasswordFile(string passwordFilePath, System.IO.InvalidDataException exception)
        {
            if (IsEnabled())
            {
                // The password file path is already a string, so only the exception is converted.
                FailureInParsingPasswordFile(passwordFilePath, exception.ToString());
            }
        }

        [NonEvent]
        internal void PasswordFileCouldNotBeFound(string passwordFilePath,
            System.IO.FileNotFoundException exception)
        {
            if (IsEnabled())
            {
                PasswordFileCouldNotBeFound(passwordFilePath, exception.ToString());
            }
        }

        [NonEvent]
        internal void OutputDirectoryCouldNotBeCreated(LVPath outputDirectory, string exceptionMessage)
        {
            if (IsEnabled())
            {
                // The caller supplies just the exception message, which passes through unchanged.
                OutputDirectoryCouldNotBeCreated(outputDirectory.ToString(), exceptionMessage);
            }
        }

        [NonEvent]
        internal void ErrorValidatingCompatibilityVI(AbsolutePath compatibilityVIPath, QualifiedName compatibilityVIName, string errorDescription)
        {
            if (IsEnabled())
            {
                // Prefers the path and falls back to the qualified name only when the path is
                // null, so a compatibility VI known only by name logs that name. If both are null,
                // this line throws.
                ErrorValidatingCompatibilityVI(compatibilityVIPath != null ? compatibilityVIPath.ToString() : compatibilityVIName.ToString(), errorDescription);
            }
        }

        [NonEvent]
        internal void FailedToLoadOrValidateCompatibilityVI(AbsolutePath compatibilityVIPath, QualifiedName compatibilityVIName)
        {
            if (IsEnabled())
            {
                // Same path-or-name choice as ErrorValidatingCompatibilityVI.
                FailedToLoadOrValidateCompatibilityVI(compatibilityVIPath != null ? compatibilityVIPath.ToString() : compatibilityVIName.ToString());
            }
        }

        [NonEvent]
        internal void ErrorWritingToDisk(LVPath classicFilePath, System.IO.IOException ioException)
        {
            if (IsEnabled())
            {
                // The IOException is logged in full, stack trace included.
                ErrorWritingToDisk(classicFilePath.ToString(), ioException.ToString());
            }
        }
        #endregion
    }
}
