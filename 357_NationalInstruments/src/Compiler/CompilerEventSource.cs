using System;
using System.Collections.Generic;
using System.Diagnostics.Tracing;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler.Database;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using Sqlite = System.Data.SQLite;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// EventSource providing tracing tailored to the needs of troubleshooting issues related to the Compiler.
    /// This covers code paths related to invalidation, compiling, reflecting and serialization.
    /// </summary>
    [EventSource(Name = "NI-Compiler")]
    public sealed class CompilerEventSource : EventSourceBase
    {
        /// <summary>
        /// Name to use in <see cref="EventListener.EnableEvents(EventSource, EventLevel, EventKeywords)"/> calls.
        /// </summary>
        public const string EventSourceName = "NI-Compiler";
        /// <summary>
        /// Lazy creates the single instance on first use of Log; EventSource names must be unique
        /// per process, so only this instance should exist.
        /// </summary>
        private static readonly Lazy<CompilerEventSource> _log =
            new Lazy<CompilerEventSource>(() => new CompilerEventSource());

        ///<summary>Trace-friendly identifier for each trace event.</summary>
        public enum TraceEvent
        {
            /// <summary>
            /// This exists to represent a None/Default state of the enum.
            /// New events should be assigned new unique integers.
            /// Please do not reuse an integer in an event if an older event was removed,
            /// as EventSources are identified by integer and thus would be lumped together.
            /// </summary>
            None,
            /// <summary>This event is recorded when a database entry's code dependency signature doesn't match the expected value.</summary>
            DatabaseLoadRevisionTokenOutOfDate,
            /// <summary>This event is recorded when the dependee of a database entry negatively impacts the database entry.</summary>
            CacheEntryCodeDependencyInvalid,
            /// <summary>This event is recorded when the Compiler's tracing process sends a message.</summary>
            CompilerTracing,
            /// <summary>This event is recorded when a cache entry fails to load properly.</summary>
            CacheEntryFailedToLoadFromDatabase,
            /// <summary>This event is recorded when a cache entry is set to stale.</summary>
            CacheEntrySetToStale,
            /// <summary>This event is recorded when transactions are propagated through the Compiler.</summary>
            SemanticTransactions,
            /// <summary>This event is recorded when the revision identifier is incremented due to staleness.</summary>
            SemanticRevisionIdIncremented,
            /// <summary>This event is recorded when a compile occurs using the specified backend.</summary>
            BackEndCompile,
            /// <summary>This event is recorded when a compile is enqueued.</summary>
            CompileEnqueue,
            /// <summary>This event is recorded when compile-specific semantic analysis is enqueued.</summary>
            SemanticAnalysisEnqueue,
            /// <summary>This event is recorded when compilation produces un-combined target DFIR.</summary>
            CompileToTargetDfir,
            /// <summary>This event is recorded when the GenerateSource DFIR analysis has completed within a target.</summary>
            TargetCompilerCompiling,
            /// <summary>This event is recorded when the GenerateSource DFIR analysis has started within a target.</summary>
            GenerateSourceDfir,
            /// <summary>This event is recorded when a target begins compilation.</summary>
            TargetCompilerStartCompiling,
            /// <summary>This event keeps track of how many dependencies we are compiling when we need to compile a definition.</summary>
            CompilingDependencies,
            /// <summary>This event keeps track of how many dependencies we are recompiling when we need to recompile a
            /// definition because one of its dependencies has been updated using a predicted signature algorithm.
            /// These recompiles can happen even after a definition has finished compiling.</summary>
            NeedsRecompileUsingPredictedDependency,
            /// <summary>This event is recorded when compiling from emitted artifacts restarts at the backend
            /// because one of its code dependencies has been updated and not all of its emitted artifacts exist in the database.</summary>
            CompileRestartFromBackend,
            /// <summary>This event is used when the signature we produce for a component is not up-to-date. This should
            /// only happen if a signature changes after we have done compiling for a definition in one pass and before
            /// we start predicting signatures in another compilation pass.</summary>
            ObsoleteCompileSignature,
            /// <summary>This is when we need to compile a definition because we couldn't find it in the database using the
            /// specified signature.</summary>
            NeedsCompileNotInCache,
            /// <summary>This is when we need to compile a definition because one of its per-target, per instance,
            /// per TopLevelContext caches is stale. The point of these caches is to avoid recomputing these properties
            /// when we make an unrelated edit.</summary>
            NeedsCompileIsStale,
            /// <summary>This is when we need to recompile because a dependency changed its signature.
            /// We then recompile rather than re-use the cached result.
            /// This means its was impossible to predict the signature of a dependency when reading/predicting the signature of this definition. </summary>
            NeedsCompileDependencySignatureMismatch,
            /// <summary>This is used in cases where compile restarts before proceeding.</summary>
            CancelingCompile,
            /// <summary>This is when we are canceling a compile; we are killing the work that was being done and now want
            /// semantic analysis to throw out the results and do its work.</summary>
            CancelingReflection,
            /// <summary> The Compiler recreates the database if it is empty and a version change is detected. This event captures notification of this scenario.</summary>
            DatabaseRecreated,
            /// <summary> Exceptions which may occur on a background thread during a modifying transaction are caught and
            /// this event is triggered for notification of this scenario.</summary>
            ExceptionWhileModifyingDatabase,
            /// <summary>
            /// When an envoy is modified or exports are changed it may cause semantic analysis to be invalidates for
            /// one or more targets. In some cases editor clients (and editor clients alone) wish to know that semantic
            /// analysis has been invalidated in the source model targets, and must reflect that code analysis has been
            /// invalidated. This event traces the cases when the CompilableDefinitions of an Envoy are invalidated.
            /// </summary>
            SemanticAnalysisInvalidated,
            /// <summary> First time editorReflectsModel analysed the envoy. This event captures notification of this scenario</summary>
            FirstTimeEditorReflectsModelHasBeenAnalyzed,
            /// <summary> First time editorReflectsModel was trusted. This event captures notification of this scenario.</summary>
            FirstTimeEditorReflectsModelIsTrusted,
            /// <summary>This takes place when the compiler tries to figure out the dependencies for a component.</summary>
            ReflectingDependencies,
            /// <summary>This event is triggered when reflection begins on an envoy.</summary>
            TypeReflectionStart,
            /// <summary>This event is triggered when reflection ends on an envoy.</summary>
            TypeReflectionStop,
            /// <summary> This event captures the case where the cache is trusted but a code dependency is missing, this should never happen.</summary>
            SemanticCacheTrustedButMissing,
            /// <summary>This event is triggered when the compiled code cache trusted state changes.</summary>
            SemanticCacheTrustedStateChanged,
            /// <summary>This event is triggered when this particular critical section is started.</summary>
            CriticalSectionStart,
            /// <summary>This event is triggered when this particular critical section is completed.</summary>
            CriticalSectionStop,
            /// <summary>This event provides details about a particular semantic cache, and its overall staleness status and its dependencies.</summary>
            SemanticCacheStalenessUpdated,
            /// <summary> Exceptions which may occur while reading the table. This event captures notification of this scenario.</summary>
            ExceptionWhileReadingDatabase,
            /// <summary> Exceptions which may occur while opening the database and where we fail to recreate it. This event captures such scenarios.</summary>
            FailedToOpenDatabase,
            /// <summary>This event is written when compiler is serializing a blob (across the managed to native boundary).</summary>
            SerializeBlob,
            /// <summary>This event is written when compiler is deserializing a blob (across the native to managed boundary).</summary>
            DeserializeBlob,
            /// <summary>This event is written when a linking validity check is performed.</summary>
            CheckLinkingValidity,
            /// <summary>This event is written when we are attempting to invoke the back-end.</summary>
            VerifyAllDependenciesFinished,
            /// <summary>This event is written when we as part of a tracing user scenario and we want to ensure a scenario is accounted for.
            /// This allows for more complex statistics about the frequency of the scenario to be collected.</summary>
            EventWithLinks,
            /// <summary>This event is written when the if a back end compile must be caused because of a partial update from the front end.</summary>
            HandleInvalidatedBackEndCompileEnqueue,
            /// <summary>This event is written when we are going to predict the signature of two definitions that are part of a cyclic dependency.</summary>
            ShouldPredictSignatureForTwoMemberCycle,
            /// <summary>This event is written when a SQLite command is being run.</summary>
            SqliteCommand,
        }

        /// <summary>
        /// The static log singleton used by the Compiler to record events.
        /// </summary>
        public static CompilerEventSource Log => _log.Value;

        /// <summary>
        /// A place to hold keyword values used when tracing events.
        /// </summary>
        public static class Keywords
        {
            /// <summary>Trace on activity in the cache systems such as performing an eviction or adding an item.  This event
            /// is useful to be aware of when troubleshooting database related issues such as sharing violations.</summary>
            public const EventKeywords CacheInvalidation          = (EventKeywords)0x1;
            /// <summary>General compiler traces.</summary>
            public const EventKeywords General                    = (EventKeywords)0x2;
            /// <summary>Used to trace on target-specific compilation: DFIR compilation, generate source, target compilation</summary>
            public const EventKeywords TargetCompile              = (EventKeywords)0x4;
            /// <summary>Semantic analysis traces.</summary>
            public const EventKeywords SemanticAnalysis           = (EventKeywords)0x10;
            /// <summary>Tracing related to the compiled code cache.</summary>
            public const EventKeywords CompiledCodeCache          = (EventKeywords)0x20;
            /// <summary>Tracing related to the way we check if code is in our codecache in memory.</summary>
            public const EventKeywords CheckLinkingValidity       = (EventKeywords)0x40;

            ///<summary>Keywords related to the user experience. This event is traced when our editor occurs.</summary>
            public const EventKeywords ApplicationMilestone       = (EventKeywords)0x100000000;
            ///<summary>Keywords related to the CompiledCodeCache's checks for if code is valid.
            /// This category exists because we need to check hundreds of thousands of information during editting and
            /// this log can get a bit noisy compared with other event keywords.</summary>
            public const EventKeywords CacheValidityCheck         = (EventKeywords)0x200000000;
            ///<summary>Keywords for events that log a benchmark, highest level of detail.</summary>
            public const EventKeywords BenchmarkCheckpoint        = (EventKeywords)0x400000000;

        }

        // WARNING: The method names on CompilerEventSource define the event names and these event names are persistent in
        // telemetry data. Changing the method names or adding overloads of methods will result in a change to the telemetry data structure!

        #region Generated code - DO NOT MODIFY

        [Event(9, Level = EventLevel.Informational,
            Message = "{1}:{0} Compile Enqueue, priority: {2}", Keywords = Keywords.TargetCompile)]
        private void CompileEnqueue(string name, string buildSpecAndComponent, string priority)
        {
            // The id passed to WriteEvent must equal the Event attribute id, otherwise EventSource
            // reports a mismatch and the event is not written as declared.
            WriteEvent(9, name, buildSpecAndComponent, priority);
        }

        /// <summary>Records event</summary>
        [NonEvent]
        internal void CompileEnqueue(CompileSpecification compileSpecification, AsyncTaskPriorityToken compilePriority)
        {
            // The level and keywords checked here must match the Event attribute of the private
            // overload; checking first avoids building the name strings when no listener wants the
            // event.
            if (IsEnabled(EventLevel.Informational, Keywords.TargetCompile))
            {
                CompileEnqueue(
                    TraceFriendlyName(compileSpecification),
                    GetBuildSpecAndComponentName(compileSpecification),
                    compilePriority.Priority.ToString());
            }
        }

        [Event(10, Level = EventLevel.Informational,
            Message = "{1}:{0} Semantic Analysis Enqueue, priority: {2}", Keywords = Keywords.SemanticAnalysis)]
        private void SemanticAnalysisEnqueue(string name, string buildSpecAndComponent, string priority)
        {
            WriteEvent(10, name, buildSpecAndComponent, priority);
        }

        /// <summary>Records event</summary>
        [NonEvent]
        internal void SemanticAnalysisEnqueue(CompileSpecification compileSpecification, AsyncTaskPriorityToken compilePriority)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.SemanticAnalysis))
            {
                SemanticAnalysisEnqueue(
                    TraceFriendlyName(compileSpecification),
                    GetBuildSpecAndComponentName(compileSpecification),
                    compilePriority.Priority.ToString());
            }
        }

        [Event(41, Level = EventLevel.Informational,
            Message = "{1}:{0} Checking Linking Validity for phase: {2}", Keywords = Keywords.CheckLinkingValidity)]
        private void CheckLinkingValidity(string name, string buildSpecAndComponent, string phase)
        {
            WriteEvent(41, name, buildSpecAndComponent, phase);
        }

        /// <summary>Records event</summary>
        [NonEvent]
        internal void CheckLinkingValidity(CompileSpecification compileSpecification, CompilePhase compilePhase)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.CheckLinkingValidity))
            {
                CheckLinkingValidity(
                    TraceFriendlyName(compileSpecification),
                    GetBuildSpecAndComponentName(compileSpecification),
                    compilePhase.ToString());
            }
        }

        [Event(42, Level = EventLevel.Informational,
            Message = "Calling VerifyAllDependenciesFinished: {0}", Keywords = Keywords.TargetCompile)]
        private void VerifyAllDependenciesFinished(string name)
        {
            WriteEvent(42, name);
        }

        /// <summary>Records event</summary>
        [NonEvent]
        internal void VerifyAllDependenciesFinished(CompileSpecification compileSpecification)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.TargetCompile))
            {
                VerifyAllDependenciesFinished(TraceFriendlyName(compileSpecification));
            }
        }

        [Event(11, Level = EventLevel.Informational,
            Message = "{1}:{0}", Keywords = Keywords.TargetCompile)]
        private void CompileToTargetDfir(string name, string buildSpecAndComponent)
        {
            WriteEvent(11, name, buildSpecAndComponent);
        }

        /// <summary>Records event</summary>
        [NonEvent]
        internal void CompileToTargetDfir(CompileSpecification compileSpecification)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.TargetCompile))
            {
                CompileToTargetDfir(
                    TraceFriendlyName(compileSpecification),
                    GetBuildSpecAndComponentName(compileSpecification));
            }
        }

        [Event(12, Level = EventLevel.Informational,
            Message = "{1}:{0}", Keywords = Keywords.TargetCompile)]
        private void TargetCompilerCompiling(string name, string buildSpecAndComponent)
        {
            WriteEvent(12, name, buildSpecAndComponent);
        }

        /// <summary>Records event</summary>
        [NonEvent]
        internal void TargetCompilerCompiling(CompileSpecification compileSpecification)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.TargetCompile))
            {
                TargetCompilerCompiling(
                    TraceFriendlyName(compileSpecification),
                    GetBuildSpecAndComponentName(compileSpecification));
            }
        }

        [Event(14, Level = EventLevel.Informational,
            Message = "{1}:{0}", Keywords = Keywords.TargetCompile)]
        private void TargetCompilerStartCompiling(string name, string buildSpecAndComponent)
        {
            WriteEvent(14, name, buildSpecAndComponent);
        }

        /// <summary>Records event</summary>
        [NonEvent]
        internal void TargetCompilerStartCompiling(CompileSpecification compileSpecification)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.TargetCompile))
            {
                TargetCompilerStartCompiling(
                    TraceFriendlyName(compileSpecification),
                    GetBuildSpecAndComponentName(compileSpecification));
            }
        }

        [Event(18, Level = EventLevel.Informational,
            Message = "{1}:{0}", Keywords = Keywords.TargetCompile)]
        private void ObsoleteCompileSignature(string name, string buildSpecAndComponent)
        {
            WriteEvent(18, name, buildSpecAndComponent);
        }

        /// <summary>Records event</summary>
        [NonEvent]
        internal void ObsoleteCompileSignature(CompileSpecification compileSpecification)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.TargetCompile))
            {
                ObsoleteCompileSignature(
                    TraceFriendlyName(compileSpecification),
                    GetBuildSpecAndComponentName(compileSpecification));
            }
        }

        [Event(13, Level = EventLevel.Informational,
            Message = "{1}:{0}", Keywords = Keywords.SemanticAnalysis)]
        private void GenerateSourceDfir(string name, string buildSpecAndComponent)
        {
            WriteEvent(13, name, buildSpecAndComponent);
        }

        /// <summary>Records event</summary>
        [NonEvent]
        internal void GenerateSourceDfir(CompileSpecification compileSpecification)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.SemanticAnalysis))
            {
                GenerateSourceDfir(
                    TraceFriendlyName(compileSpecification),
                    GetBuildSpecAndComponentName(compileSpecification));
            }
        }

       /// <summary>
       /// Event ids are persistent and must match the TraceEvent value and the WriteEvent id below;
       /// they are not in declaration order, so a new event needs the next unused id, never a
       /// reused one.
       /// </summary>
       [Event(15, Level = EventLevel.Informational, Keywords = Keywords.TargetCompile,
            Message = "{1}:{0} Compiling dependencies, count: {2}")]
        private void CompilingDependencies(string name, string buildSpecAndComponent, int numberOfDependencies)
        {
            // The int argument does not match any string-only WriteEvent overload, so the object
            // array overload is used; it boxes each argument and is slower, which is acceptable
            // because it only runs when the event is enabled.
            WriteEvent(15, new object[] { name, buildSpecAndComponent, numberOfDependencies});
        }

        [NonEvent]
        internal void CompilingDependencies(CompileSpecification compileSpecification, int numberOfDependencies)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.TargetCompile))
                {
                    CompilingDependencies(
                        TraceFriendlyName(compileSpecification),
                        GetBuildSpecAndComponentName(compileSpecification),
                        numberOfDependencies);
                }
        }

        [Event(29, Level = EventLevel.Verbose,
            Message = "{1}:{0} Reflecting dependencies: {2}", Keywords = Keywords.General)]
        private void ReflectingDependencies(string name, string buildSpecAndComponent, string dependencies, string dependencyType)
        {
            WriteEvent(29, name, buildSpecAndComponent, dependencies, dependencyType);
        }

        [NonEvent]
        internal void ReflectingDependencies(
            CompileSpecification compileSpecification,
            IEnumerable<CompileSpecification> dependencies,
            string dependencyType
        )
        {
            if (IsEnabled(EventLevel.Verbose, Keywords.General))
            {
                // The dependency names are only joined when a Verbose listener is attached, since
                // the list can be long and the join is the costly part.
                IEnumerable<string> dependenciesNames = dependencies.Select(TraceFriendlyName);
                string dependenciesCsv = string.Join(",", dependenciesNames);
                ReflectingDependencies(
                    TraceFriendlyName(compileSpecification),
                    GetBuildSpecAndComponentName(compileSpecification),
                    dependenciesCsv,
                    dependencyType);
            }
        }

        [Event(30, Level = EventLevel.Informational, Keywords = Keywords.SemanticAnalysis,
            Message = "{0}, ShouldModifySourceModel: {1}", Opcode = EventOpcode.Info)]
        private void TypeReflectionStart(string name, string shouldModify)
        {
            WriteEvent(30, name, shouldModify);
        }

        /// <summary>Records event</summary>
        [NonEvent]
        internal void TypeReflectionStart(CompileSpecification compileSpecification, bool shouldModifySourceModel)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.SemanticAnalysis))
            {
                TypeReflectionStart(
                    TraceFriendlyName(compileSpecification),
                    shouldModifySourceModel.ToString(CultureInfo.InvariantCulture));
            }
        }

        [Event(31, Level = EventLevel.Informational, Keywords = Keywords.SemanticAnalysis,
            Message = "{1}:{0}", Opcode = EventOpcode.Info)]
        private void TypeReflectionStop(string name, string buildSpecAndComponent)
        {
            WriteEvent(31, name, buildSpecAndComponent);
        }

        /// <summary>Records event</summary>
        [NonEvent]
        internal void TypeReflectionStop(CompileSpecification compileSpecification)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.SemanticAnalysis))
            {
                TypeReflectionStop(
                    TraceFriendlyName(compileSpecification),
                    GetBuildSpecAndComponentName(compileSpecification));
            }
        }

        [Event(16, Level = EventLevel.Informational, Keywords = Keywords.TargetCompile,
            Message = "{1}:{0} Need To recompile because of {2}")]
        private void NeedsRecompileUsingPredictedDependency(string name, string buildSpecAndComponent, string dependenciesSpecAndQNames)
        {
            WriteEvent(16, name, buildSpecAndComponent, dependenciesSpecAndQNames);
        }

        [NonEvent]
        internal void NeedsRecompileUsingPredictedDependency(
            CompileSpecification compileSpecification,
            IEnumerable<CompileSpecification> predictedDependencies
        )
        {
            if (IsEnabled(EventLevel.Informational, Keywords.TargetCompile))
            {
                // Joins the specifications with their own ToString, not TraceFriendlyName, so the
                // text format depends on CompileSpecification.ToString.
                string predictedDependenciesString = string.Join(", ", predictedDependencies);
                NeedsRecompileUsingPredictedDependency(
                    TraceFriendlyName(compileSpecification),
                    GetBuildSpecAndComponentName(compileSpecification),
                    predictedDependenciesString);
            }
        }

        [Event(17, Level = EventLevel.Informational, Keywords = Keywords.TargetCompile,
            Message = "{1}:{0}")]
        private void CompileRestartFromBackend(string name, string buildSpecAndComponent)
        {
            WriteEvent(17, name, buildSpecAndComponent);
        }

        [NonEvent]
        internal void CompileRestartFromBackend(
            CompileSpecification compileSpecification)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.TargetCompile))
            {
                CompileRestartFromBackend(
                    TraceFriendlyName(compileSpecification),
                    GetBuildSpecAndComponentName(compileSpecification));
            }
        }

        [Event(19, Level = EventLevel.Informational, Keywords = Keywords.TargetCompile,
            Message = "{1}:{0}")]
        private void NeedsCompileNotInCache(string name, string buildSpecAndComponent)
        {
            WriteEvent(19, name, buildSpecAndComponent);
        }

        /// <summary>Records event</summary>
        [NonEvent]
        internal void NeedsCompileNotInCache(CompileSpecification compileSpecification)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.TargetCompile))
            {
                NeedsCompileNotInCache(
                    TraceFriendlyName(compileSpecification),
                    GetBuildSpecAndComponentName(compileSpecification));
            }
        }

        [Event(20, Level = EventLevel.Informational, Keywords = Keywords.TargetCompile,
            Message = "{1}:{0}")]
        private void NeedsCompileIsStale(string name, string buildSpecAndComponent)
        {
            WriteEvent(20, name, buildSpecAndComponent);
        }

        /// <summary>Records event</summary>
        [NonEvent]
        internal void NeedsCompileIsStale(CompileSpecification compileSpecification)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.TargetCompile))
            {
                NeedsCompileIsStale(
                    TraceFriendlyName(compileSpecification),
                    GetBuildSpecAndComponentName(compileSpecification));
            }
        }

        [Event(21, Level = EventLevel.Informational, Keywords = Keywords.TargetCompile,
            Message = "{1}:{0} dependency signature mismatch on {2}")]
        private void NeedsCompileDependencySignatureMismatch(string name, string buildSpecAndComponent, string dependencyName)
        {
            WriteEvent(21, name, buildSpecAndComponent, dependencyName);
        }

        /// <summary>Records event</summary>
        [NonEvent]
        internal void NeedsCompileDependencySignatureMismatch(CompileSpecification compileSpecification, DfirDependencyName dependencyName)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.TargetCompile))
            {
                NeedsCompileDependencySignatureMismatch(
                    TraceFriendlyName(compileSpecification),
                    GetBuildSpecAndComponentName(compileSpecification),
                    dependencyName.ToString());
            }
        }

        [NonEvent]
        internal void SemanticCacheTrustedButMissing(CompileSpecification compileSpecification)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.SemanticAnalysis))
            {
                SemanticCacheTrustedButMissing(TraceFriendlyName(compileSpecification));
            }
        }

        [Event(32, Level = EventLevel.Informational, Keywords = Keywords.SemanticAnalysis)]
        private void SemanticCacheTrustedButMissing(string name)
        {
            WriteEvent(32, name);
        }

        [NonEvent]
        internal void SemanticCacheTrustedStateChanged(CompileSpecification compileSpecification, bool newIsTrustedState)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.SemanticAnalysis))
            {
                // Invariant culture keeps the boolean text independent of locale.
                SemanticCacheTrustedStateChanged(TraceFriendlyName(compileSpecification), newIsTrustedState.ToString(CultureInfo.InvariantCulture));
            }
        }

        [Event(33, Level = EventLevel.Informational, Keywords = Keywords.SemanticAnalysis,
            Message = "{0}, IsTrusted: {1}")]
        private void SemanticCacheTrustedStateChanged(string name, string newIsTrustedState)
        {
            WriteEvent(33, name, newIsTrustedState);
        }

        [NonEvent]
        public void FirstTimeEditorReflectsModelHasBeenAnalyzed(Envoy associatedEnvoy, string runImageState)
        {
           if (IsEnabled(EventLevel.Informational, Keywords.ApplicationMilestone))
            {
                // The envoy is turned into its debug qualified name only when the milestone
                // keyword is enabled.
                FirstTimeEditorReflectsModelHasBeenAnalyzed(EnvoyNameDebugHelper.MakeDebugAbsoluteQualifiedName(associatedEnvoy), runImageState);
            }
        }

        [Event(27, Level = EventLevel.Informational, Keywords = Keywords.ApplicationMilestone,
            Message = "{0} : {1}")]
        private void FirstTimeEditorReflectsModelHasBeenAnalyzed(string envoyName, string state)
        {
            WriteEvent(27, envoyName, state);
        }

        [NonEvent]
        public void FirstTimeEditorReflectsModelIsTrusted(Envoy associatedEnvoy)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.ApplicationMilestone))
            {
                FirstTimeEditorReflectsModelIsTrusted(EnvoyNameDebugHelper.MakeDebugAbsoluteQualifiedName(associatedEnvoy));
            }
        }

        [Event(28, Level = EventLevel.Informational, Keywords = Keywords.ApplicationMilestone, Message = "{0}")]
        private void FirstTimeEditorReflectsModelIsTrusted(string envoyName)
        {
            WriteEvent(28, envoyName);
        }

        [Event(34, Level = EventLevel.Informational, Keywords = Keywords.General, Opcode = EventOpcode.Info)]
        private void CriticalSectionStart(int criticalSectionId, string callerName, string name)
        {
            WriteEvent(34, criticalSectionId, callerName, name);
        }

        /// <summary>Records event</summary>
        [NonEvent]
        public void CriticalSectionStart(
            int criticalSectionId,
            CompileSpecification compileSpecification,
            [CallerMemberName] string callerName = "unknown caller")
        {
            if (IsEnabled(EventLevel.Informational, Keywords.General))
            {
                // The critical section id is passed through unchanged so that the Start and Stop
                // events can be paired by it.
                CriticalSectionStart(criticalSectionId, callerName, TraceFriendlyToString(compileSpecification));
            }
        }

        [Event(35, Level = EventLevel.Informational, Keywords = Keywords.General, Opcode = EventOpcode.Info)]
        private void CriticalSectionStop(int criticalSectionId, string name)
        {
            WriteEvent(35, criticalSectionId, name);
        }

        /// <summary>Records event</summary>
        [NonEvent]
        public void CriticalSectionStop(int criticalSectionId, CompileSpecification compileSpecification)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.General))
            {
                // Stop must be given the same id as the matching Start for the two events to be
                // paired.
                CriticalSectionStop(criticalSectionId, TraceFriendlyToString(compileSpecification));
            }
        }

        /// <summary>
        /// Message places {4} directly after HPDU because the callee text already carries its own
        /// leading ", Calls:" separator.
        /// </summary>
        [Event(36, Level = EventLevel.Informational, Keywords = Keywords.SemanticAnalysis,
            Message = "{0}, IsStale: {1}, HasStale: {2}, HPDU: {3}{4}")]
        private void SemanticCacheStalenessUpdated(string name, string isStale, string hasStale, string hasPendingDependencyUpdates, string callees)
        {
            WriteEvent(36, name, isStale, hasStale, hasPendingDependencyUpdates, callees);
        }

        /// <summary>Records the staleness status of a semantic cache and the definitions it calls.</summary>
        [NonEvent]
        internal void SemanticCacheStalenessUpdated(
            CompileSpecification compileSpecification,
            bool isStale,
            bool hasStale,
            bool hasPendingDependencyUpdates,
            IEnumerable<CompileSpecification> callees)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.SemanticAnalysis))
            {
                // Any() followed by Select enumerates callees twice, so the sequence should be
                // repeatable; an empty sequence adds nothing to the message, otherwise each callee
                // is on its own line after ", Calls:".
                string calleesString = callees.Any()
                    ? ", Calls:\n" + string.Join("\n", callees.Select(cs => TraceFriendlyName(cs)))
                    : string.Empty;
                SemanticCacheStalenessUpdated(
                    TraceFriendlyToString(compileSpecification),
                    isStale.ToString(CultureInfo.InvariantCulture),
                    hasStale.ToString(CultureInfo.InvariantCulture),
                    hasPendingDependencyUpdates.ToString(CultureInfo.InvariantCulture),
                    calleesString);
            }
        }

        /// <summary>Captures a CompilerTracing error. </summary>
        [Event(3, Level = EventLevel.Verbose, Keywords = Keywords.General, Message = "{1}, {0}")]
        private void CompilerTracing(string absoluteOrExtendedQualifiedName, string message)
        {
            WriteEvent(3, absoluteOrExtendedQualifiedName, message);
        }

        /// <summary>Records event</summary>
        [NonEvent]
        internal void CompilerTracing(
            QualifiedName absoluteOrExtendedQualifiedName,
            string message)
        {
            if (IsEnabled(EventLevel.Verbose, Keywords.General))
            {
                CompilerTracing(
                    DetailedTraceFriendlyName(absoluteOrExtendedQualifiedName),
                    message);
            }
        }

        /// <summary>Records event</summary>
        [NonEvent]
        internal void CompilerTracing(CompileSpecification compileSpecification, string message)
        {
            if (IsEnabled(EventLevel.Verbose, Keywords.General))
            {
                CompilerTracing(
                    DetailedTraceFriendlyName(compileSpecification),
                    message);
            }
        }

        [Event(26, Level = EventLevel.Informational, Keywords = Keywords.SemanticAnalysis,
            Message = "{1}:{0} Reason: {2}")]
        private void SemanticAnalysisInvalidated(string name, string buildSpecAndComponent, string reason)
        {
            WriteEvent(26, name, buildSpecAndComponent, reason);
        }

        /// <summary>Records event</summary>
        [NonEvent]
        internal void SemanticAnalysisInvalidated(CompileSpecification compileSpecification, params string[] reasons)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.SemanticAnalysis))
            {
                SemanticAnalysisInvalidated(
                    TraceFriendlyName(compileSpecification),
                    GetBuildSpecAndComponentName(compileSpecification),
                    string.Join(" ", reasons));
            }
        }

        /// <summary>
        /// This flow occurs when we manually invalidate semantic analysis for the sake of evaluate and resolve. ex:
        /// sp.DependencyUpdated
        /// </summary>
        [NonEvent]
        internal void SemanticAnalysisInvalidatedForEvaluateResolve(
            CompileSpecification compileSpecification,
            string reason,
            CompilePhase phase)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.SemanticAnalysis))
            {
                SemanticAnalysisInvalidated(
                    TraceFriendlyName(compileSpecification),
                    GetBuildSpecAndComponentName(compileSpecification),
                    FormattableString.Invariant($"{reason} {phase}"));
            }
        }

        /// <summary>
        /// This flow occurs when exports are changed and the Compiler must be informed of the change. This new trace captures cases where
        /// invalidating code analysis is the proper course of action. Prior to updating the semantic analysis, the events
        /// were too high up the call stack of the Compiler to consider.
        /// </summary>
        [NonEvent]
        internal void SemanticAnalysisInvalidatedForExportsChanged(
            CompileSpecification compileSpecification,
            Envoy envoy,
            Func<string> getChangedProperties
        )
        {
            if (IsEnabled(EventLevel.Informational, Keywords.SemanticAnalysis))
            {
                SemanticAnalysisInvalidated(
                    TraceFriendlyName(compileSpecification),
                    GetBuildSpecAndComponentName(compileSpecification),
                    FormattableString.Invariant($"OnExportsChanged {envoy.MakeAbsoluteQualifiedName()} {getChangedProperties?.Invoke() ?? string.Empty}"));
            }
        }

        [Event(1, Level = EventLevel.Warning, Keywords = Keywords.CacheInvalidation | Keywords.CacheValidityCheck,
            Message = "{1}:{0} Database load for table {2} is out of date, Uri: {3}, cache token: {4}, actual token {5}")]
        private void CacheEntryRevisionTokenOutOfDate(string name, string buildSpecAndComponent, string databaseTableName, string uri, string cacheToken, string actualToken)
        {
            WriteEvent(1, name, buildSpecAndComponent, databaseTableName, uri, cacheToken, actualToken);
        }

        /// <summary>
        /// Compiler will attempt to verify that a database entry from the final stage of compilation is valid by verifying
        /// the existence of output values in the database. If anything pertaining to that entry changes in the DB, or
        /// its input signatures change, Compiler will be sent down a recompile path, and this event will capture that.
        /// </summary>
        [NonEvent]
        internal void DatabaseLoadRevisionTokenOutOfDate(
            string tableName,
            CompilableEnvoyName name,
            Uri cacheUri,
            RevisionToken cacheToken,
            RevisionToken actualToken)
        {
            if (IsEnabled(EventLevel.Warning, Keywords.CacheInvalidation | Keywords.CacheValidityCheck))
            {
                // A null Uri is printed as "<null>" instead of passing null into the event
                // payload.
                string uriString = cacheUri == null ? "<null>" : cacheUri.ToString();
                CacheEntryRevisionTokenOutOfDate(
                    TraceFriendlyName(name),
                    name.OwningComponentRuntimeName,
                    tableName,
                    uriString,
                    TraceFriendlyTokenValue(cacheToken),
                    TraceFriendlyTokenValue(actualToken));
            }
        }

        private string TraceFriendlyName(CompilableDefinitionName name)
        {
            return name.ToNameDisplayString();
        }

        private string TraceFriendlyName(CompilableEnvoyName name)
        {
            return name.QualifiedName.ToUserVisibleString();
        }

        private string TraceFriendlyName(CompileSpecification compileSpecification)
        {
            // A null specification or null name falls back to CompilableDefinitionName.Empty, so
            // tracing never dereferences a missing spec.
            return TraceFriendlyName(compileSpecification?.Name ?? CompilableDefinitionName.Empty);
        }

        private string TraceFriendlyToString(CompileSpecification compileSpecification)
        {
            // Prefixes the name with the build spec's hash code in hexadecimal so that two specs
            // with the same definition name but different build specs can be told apart; a null
            // spec or null build spec prints "0", e.g. hash 255 gives "FF MyName".
            return $"{(compileSpecification?.BuildSpec?.GetHashCode() ?? 0):X} {TraceFriendlyName(compileSpecification)}";
        }

        private string TraceFriendlyTokenValue(RevisionToken token)
        {
            // An invalid token is printed as a fixed text rather than its ToString output.
            return token.IsInvalid ? "Invalid token" : token.ToString();
        }

        [Event(2, Level = EventLevel.Warning, Keywords = Keywords.CacheInvalidation | Keywords.CacheValidityCheck, Message = "{0}")]
        private void CacheEntryCodeDependencyInvalid(string dependeeName)
        {
            WriteEvent(2, dependeeName);
        }

        /// <summary>
        /// Compiler will attempt to verify that a database entry from the final stage of compilation is valid by verifying
        /// the existence of output values in the database. If anything pertaining to that entry changes in the DB, or
        /// its input signatures change, Compiler will be sent down a recompile path, and this event will capture that.
        /// </summary>
        [NonEvent]
        internal void CacheEntryCodeDependencyInvalid(QualifiedName dependeeName)
        {
            if (IsEnabled(EventLevel.Warning, Keywords.CacheInvalidation | Keywords.CacheValidityCheck))
            {
                // Converted to the user-visible string only when a listener is enabled.
                CacheEntryCodeDependencyInvalid(dependeeName.ToUserVisibleString());
            }
        }

        [Event(4, Level = EventLevel.Warning, Keywords = Keywords.CacheInvalidation | Keywords.CacheValidityCheck,
            Message = "{1}:{0} Reason: {2}")]
        private void CacheEntryFailedToLoadFromDatabase(string name, string buildSpecAndComponent, string reason)
        {
            WriteEvent(4, name, buildSpecAndComponent, reason);
        }

        /// <summary>
        /// This function writes out an identifier and reason for a cache load failure.  The only reason for load failure
        /// should be for staleness.
        /// </summary>
        [NonEvent]
        internal void CacheEntryFailedToLoadFromDatabase(CompileSpecification compileSpecification, Database.CacheEntryLoadResult loadResult)
        {
            if (IsEnabled(EventLevel.Warning, Keywords.CacheInvalidation | Keywords.CacheValidityCheck))
            {
                CacheEntryFailedToLoadFromDatabase(
                    TraceFriendlyName(compileSpecification),
                    GetBuildSpecAndComponentName(compileSpecification),
                    loadResult.ToString());
            }
        }

        [NonEvent]
        internal void CacheEntrySetToStale(
            CompileSpecification compileSpecification,
            [CallerMemberName] string memberName = ""
            )
        {
            if (IsEnabled(EventLevel.Informational, Keywords.CacheInvalidation | Keywords.CacheValidityCheck))
            {
                CacheEntrySetToStale(
                    TraceFriendlyName(compileSpecification),
                    GetBuildSpecAndComponentName(compileSpecification),
                    memberName,
                    string.Empty);
            }
        }

        [NonEvent]
        internal void CacheEntrySetToStale(
            CompileSpecification compileSpecification,
            string additionalInfo,
            [CallerMemberName] string memberName = ""
        )
        {
            if (IsEnabled(EventLevel.Informational, Keywords.CacheInvalidation | Keywords.CacheValidityCheck))
            {
                CacheEntrySetToStale(
                    TraceFriendlyName(compileSpecification),
                    GetBuildSpecAndComponentName(compileSpecification),
                    memberName,
                    additionalInfo);
            }
        }

        [Event(5, Level = EventLevel.Informational, Keywords = Keywords.CacheInvalidation | Keywords.CacheValidityCheck,
            Message = "{1}:{0} CallerMember: {2}, AdditionalInfo: {3}")]
        private void CacheEntrySetToStale(string name, string buildSpecAndComponent, string callerMember, string additionalInfo)
        {
            WriteEvent(5, name, buildSpecAndComponent, callerMember, additionalInfo);
        }

        [Event(6, Level = EventLevel.Informational, Keywords = Keywords.CacheInvalidation | Keywords.CacheValidityCheck,
            Message = "{1}:{0} Description: {2} isDirty:{3} isDependencyUpdateTransaction:{4} CompileInvalidateMode: {5}")]
        private void SemanticTransactions(string name, string buildSpecAndComponent, string transactionDescription,
            bool isDirty, bool isDependencyUpdateTransaction, CompileInvalidationMode invalidationMode)
        {
            WriteEvent(6, name, buildSpecAndComponent, transactionDescription, isDirty, isDependencyUpdateTransaction,
                invalidationMode);
        }

        /// <summary>
        /// This function writes out information about transactions through the compiler.
        /// </summary>
        [NonEvent]
        internal void SemanticTransactions(Envoy envoy, TransactionEventArgs e, bool isDirty, bool isDependencyUpdateTransaction, CompileInvalidationMode invalidationMode)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.CacheInvalidation | Keywords.CacheValidityCheck))
            {
                // Definition name and component come from the envoy, not a specification, so no
                // build spec hash appears in this event.
                CompilableDefinitionName definitionName = envoy.GetCompilableDefinitionName();
                SemanticTransactions(
                    TraceFriendlyName(definitionName),
                    definitionName.OwningComponentRuntimeName,
                    e.TransactionInfo.Description,
                    isDirty,
                    isDependencyUpdateTransaction,
                    invalidationMode);
            }
        }

        [Event(7, Level = EventLevel.Informational, Keywords = Keywords.CacheInvalidation | Keywords.CacheValidityCheck,
           Message = "{1}:{0} memberName: {2}")]
        private void SemanticRevisionIdIncremented(string name, string buildSpecAndComponent, string memberName)
        {
            WriteEvent(7, name, buildSpecAndComponent, memberName);
        }

        /// <summary>
        /// This function writes out information about when the semantic revision identifier is incremented.
        /// </summary>
        [NonEvent]
        internal void SemanticRevisionIdIncremented(
            CompileSpecification key,
            [CallerMemberName] string memberName = ""
            )
        {
            if (IsEnabled(EventLevel.Informational, Keywords.CacheInvalidation | Keywords.CacheValidityCheck))
            {
                SemanticRevisionIdIncremented(TraceFriendlyName(key), GetBuildSpecAndComponentName(key), memberName);
            }
        }

        [Event(8, Level = EventLevel.Informational, Keywords = Keywords.TargetCompile | Keywords.CacheValidityCheck,
            Message = "{1}:{0} DfirRootRuntimeType:{2}")]
        private void BackEndCompile(string name, string buildSpecAndComponent, string dfirRootRuntimeType)
        {
            WriteEvent(8, name, buildSpecAndComponent, dfirRootRuntimeType);
        }

        /// <summary>
        /// This function writes out information about when the back end has to run.
        /// </summary>
        [NonEvent]
        internal void BackEndCompile(CompileSpecification compileSpecification, string dfirRootRuntimeType)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.TargetCompile | Keywords.CacheValidityCheck))
            {
                BackEndCompile(
                    TraceFriendlyName(compileSpecification),
                    GetBuildSpecAndComponentName(compileSpecification),
                    dfirRootRuntimeType);
            }
        }

        [Event(22, Level = EventLevel.Informational, Keywords = Keywords.General, Message = "{1}:{0}")]
        private void CancelingCompile(string name, string buildSpecAndComponent)
        {
            WriteEvent(22, name, buildSpecAndComponent);
        }

        /// <summary>Records event</summary>
        [NonEvent]
        internal void CancelingCompile(CompileSpecification compileSpecification)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.General))
            {
                CancelingCompile(
                    TraceFriendlyName(compileSpecification),
                    GetBuildSpecAndComponentName(compileSpecification));
            }
        }

        [Event(23, Level = EventLevel.Informational, Keywords = Keywords.General, Message = "{1}:{0}")]
        private void CancelingReflection(string name, string buildSpecAndComponent)
        {
            WriteEvent(23, name, buildSpecAndComponent);
        }

        /// <summary>Records event</summary>
        [NonEvent]
        internal void CancelingReflection(CompileSpecification compileSpecification)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.General))
            {
                CancelingReflection(
                    TraceFriendlyName(compileSpecification),
                    GetBuildSpecAndComponentName(compileSpecification));
            }
        }

        /// <summary>
        /// The private event method is named DatabaseRecreatedEvent so it does not share a name
        /// with the public wrapper that takes an Exception; the method name becomes the persisted
        /// event name.
        /// </summary>
        [Event(24, Level = EventLevel.Error, Keywords = Keywords.CacheInvalidation | Keywords.CacheValidityCheck, Message = "ExceptionMessage:{0}")]
        private void DatabaseRecreatedEvent(string exceptionMessage)
        {
            WriteEvent(24, exceptionMessage);
        }

        /// <summary>
        ///  The Compiler database is recreated if it is empty and a version change is detected. This function captures notification of the database being recreated.
        /// </summary>
        [NonEvent]
        internal void DatabaseRecreated(Exception exception)
        {
            if (IsEnabled(EventLevel.Error, Keywords.CacheInvalidation | Keywords.CacheValidityCheck))
            {
                // A null exception is allowed here and replaced with a fixed message, so callers
                // may report a failure without an exception object.
                DatabaseRecreatedEvent(exception?.Message ?? "Non-exception error occurred.");
            }
        }

        [Event(25, Level = EventLevel.Error, Keywords = Keywords.CacheInvalidation | Keywords.CacheValidityCheck, Message = "ExceptionMessage:{0}")]
        private void ExceptionWhileModifyingDatabase(string exceptionMessage)
        {
            WriteEvent(25, exceptionMessage);
        }

        /// <summary>
        /// Exceptions which may occur on a background thread during a modifying transaction. This function captures the exception.
        /// </summary>
        [NonEvent]
        internal void ExceptionWhileModifyingDatabase(Exception exception)
        {
            if (IsEnabled(EventLevel.Error, Keywords.CacheInvalidation | Keywords.CacheValidityCheck))
            {
                // Unlike DatabaseRecreated and FailedToOpenDatabase, this reads Message directly,
                // so the exception passed in must not be null.
                ExceptionWhileModifyingDatabase(exception.Message);
            }
        }

        [Event(37, Level = EventLevel.Error, Keywords = Keywords.CacheInvalidation | Keywords.CacheValidityCheck, Message = "ExceptionMessage:{0}")]
        private void ExceptionWhileReadingDatabase(string exceptionMessage)
        {
            WriteEvent(37, exceptionMessage);
        }

        /// <summary>
        /// Exceptions which may occur while reading from DB are caught and this traces the exception.
        /// </summary>
        [NonEvent]
        internal void ExceptionWhileReadingDatabase(Exception exception)
        {
            if (IsEnabled(EventLevel.Error, Keywords.CacheInvalidation | Keywords.CacheValidityCheck))
            {
                // The exception must not be null; its Message is read without a null check.
                ExceptionWhileReadingDatabase(exception.Message);
            }
        }

        /// <summary>
        /// Named FailedToOpenDatabaseEvent for the same reason as DatabaseRecreatedEvent: the
        /// string overload cannot share the wrapper's name without changing the event name.
        /// </summary>
        [Event(38, Level = EventLevel.Error, Keywords = Keywords.CacheInvalidation | Keywords.CacheValidityCheck, Message = "ExceptionMessage:{0}")]
        private void FailedToOpenDatabaseEvent(string exceptionMessage)
        {
            WriteEvent(38, exceptionMessage);
        }

        /// <summary>
        /// Exceptions which may occur while opening the database and we fail to recreate it. This function captures that scenario.
        /// </summary>
        [NonEvent]
        internal void FailedToOpenDatabase(Exception exception)
        {
            if (IsEnabled(EventLevel.Error, Keywords.CacheInvalidation | Keywords.CacheValidityCheck))
            {
                // A null exception is replaced with a fixed message, as in DatabaseRecreated.
                FailedToOpenDatabaseEvent(exception?.Message ?? "Non-exception error occurred.");
            }
        }

        [Event(39, Level = EventLevel.Informational, Keywords = Keywords.CompiledCodeCache,
            Message = "{0}, UncompressedSizeInBytes: {1}, CompressedSizeInBytes: {2}, ValriTor: {3}")]
        private void SerializeBlob(string description, string uncompressedSizeInBytes, string compressedSizeInBytes, string isValriTorData)
        {
            WriteEvent(39, description, uncompressedSizeInBytes, compressedSizeInBytes, isValriTorData);
        }

        /// <summary>
        /// Log when we serialize an object. Useful for troubleshooting cases where objects are very large by knowing
        /// that they serialize successfully.
        /// </summary>
        [NonEvent]
        internal void SerializeBlobForDatabase(string description, long uncompressedBytes, long compressedBytes, bool isValriTorData)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.CompiledCodeCache))
            {
                SerializeBlob(
                    description,
                    uncompressedBytes.ToString(CultureInfo.InvariantCulture),
                    compressedBytes.ToString(CultureInfo.InvariantCulture),
                    isValriTorData.ToString(CultureInfo.InvariantCulture));
            }
        }

        [Event(40, Level = EventLevel.Informational, Keywords = Keywords.CompiledCodeCache,
            Message = "{0}, UncompressedSizeInBytes: {1}, CompressedSizeInBytes: {2}, ValriTor: {3}")]
        private void DeserializeBlob(string description, string uncompressedSizeInBytes, string compressedSizeInBytes, string isValriTorData)
        {
            WriteEvent(40, description, uncompressedSizeInBytes, compressedSizeInBytes, isValriTorData);
        }

        /// <summary>
        /// Log when we deserialize an object read from the database.
        /// </summary>
        [NonEvent]
        internal void DeserializeBlobFromDatabase(string description, long uncompressedBytes, long compressedBytes, bool isValriTorData)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.CompiledCodeCache))
            {
                DeserializeBlob(
                    description,
                    uncompressedBytes.ToString(CultureInfo.InvariantCulture),
                    compressedBytes.ToString(CultureInfo.InvariantCulture),
                    isValriTorData.ToString(CultureInfo.InvariantCulture));
            }
        }

        [NonEvent]
        internal void EventWithLinks(CompileSpecification compileSpecification, LinkedEvent occurredEvent, LinkedEvent subsequentEvent)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.General))
            {
                EventWithLinks(
                    TraceFriendlyToString(compileSpecification),
                    occurredEvent.ToString(),
                    LinkedEventMode.One.ToString(),
                    subsequentEvent.ToString(),
                    string.Empty);
            }
        }

        [NonEvent]
        internal void EventWithLinks(CompileSpecification compileSpecification, LinkedEvent occurredEvent, LinkedEventMode mode, LinkedEvent subsequentEvent1)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.General))
            {
                EventWithLinks(
                    TraceFriendlyToString(compileSpecification),
                    occurredEvent.ToString(),
                    mode.ToString(),
                    subsequentEvent1.ToString(),
                    string.Empty);
            }
        }

        [NonEvent]
        internal void EventWithLinks(CompileSpecification compileSpecification, LinkedEvent occurredEvent, LinkedEventMode mode, LinkedEvent subsequentEvent1, LinkedEvent subsequentEvent2)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.General))
            {
                EventWithLinks(
                    TraceFriendlyToString(compileSpecification),
                    occurredEvent.ToString(),
                    mode.ToString(),
                    subsequentEvent1.ToString() + "," + subsequentEvent2.ToString(),
                    string.Empty);
            }
        }

        [NonEvent]
        internal void EventWithLinks(CompileSpecification compileSpecification, LinkedEvent occurredEvent, LinkedEventMode mode, LinkedEvent subsequentEvent1, LinkedEvent subsequentEvent2, LinkedEvent subsequentEvent3)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.General))
            {
                EventWithLinks(
                    TraceFriendlyToString(compileSpecification),
                    occurredEvent.ToString(),
                    mode.ToString(),
                    $"{subsequentEvent1.ToString()},{subsequentEvent2.ToString()},{subsequentEvent3.ToString()}",
                    string.Empty);
            }
        }

        [NonEvent]
        internal void EventWithLinks(CompileSpecification compileSpecification, LinkedEvent occurredEvent, LinkedEvent subsequentEvent, IEnumerable<string> subsequentEventAdditionalInformation)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.General))
            {
                // An empty sequence becomes an empty string; the sequence is enumerated twice,
                // once by Any and once by Join.
                string additionalInformation = subsequentEventAdditionalInformation.Any() ? string.Join(",", subsequentEventAdditionalInformation) : string.Empty;
                EventWithLinks(
                    TraceFriendlyToString(compileSpecification),
                    occurredEvent.ToString(),
                    LinkedEventMode.One.ToString(),
                    subsequentEvent.ToString(),
                    additionalInformation);
            }
        }

        [NonEvent]
        internal void EventWithLinks(Envoy envoy, LinkedEvent occurredEvent)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.General))
            {
                EventWithLinks(
                    TraceFriendlyName(envoy.GetCompilableDefinitionName()),
                    occurredEvent.ToString(),
                    LinkedEventMode.None.ToString(),
                    string.Empty,
                    string.Empty);
            }
        }

        [NonEvent]
        internal void EventWithLinks(CompileSpecification compileSpecification, LinkedEvent occurredEvent)
        {
            // Delegates with an empty string so both overloads write an identical payload shape.
            EventWithLinks(compileSpecification, occurredEvent, string.Empty);
        }

        [NonEvent]
        internal void EventWithLinks(CompileSpecification compileSpecification, LinkedEvent occurredEvent, string additionalInformation)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.General))
            {
                EventWithLinks(
                    TraceFriendlyToString(compileSpecification),
                    occurredEvent.ToString(),
                    LinkedEventMode.None.ToString(),
                    string.Empty,
                    additionalInformation);
            }
        }

        /// <summary>
        /// This event has no Keywords, so it is written for any listener enabled at Informational
        /// or more detailed, whatever keywords it asked for; the wrappers still gate on General.
        /// </summary>
        [Event(43, Level = EventLevel.Informational,
            Message = "{0}, {1}, {2}, {3}, {4}")]
        private void EventWithLinks(
            string identifier,
            string eventName,
            string mode,
            string subsequentEvents,
            string additionalInformation)
        {
            WriteEvent(43, identifier, eventName, mode, subsequentEvents, additionalInformation);
        }

        [NonEvent]
        internal void HandleInvalidatedBackEndCompileEnqueue(CompileSpecification compileSpecification)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.TargetCompile))
            {
                HandleInvalidatedBackEndCompileEnqueue(
                    TraceFriendlyToString(compileSpecification));
            }
        }

        [Event(44, Level = EventLevel.Informational, Keywords = Keywords.TargetCompile, Message = "{0}")]
        private void HandleInvalidatedBackEndCompileEnqueue(string name)
        {
            WriteEvent(44, name);
        }

        [NonEvent]
        internal void ShouldPredictSignatureForTwoMemberCycle(CompileSpecification compileSpecificationOne, CompileSpecification compileSpecificationTwo)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.TargetCompile))
            {
                ShouldPredictSignatureForTwoMemberCycle(
                    TraceFriendlyToString(compileSpecificationOne),
                    TraceFriendlyToString(compileSpecificationTwo));
            }
        }

        [Event(45, Level = EventLevel.Informational, Keywords = Keywords.TargetCompile, Message = "{0} {1}")]
        private void ShouldPredictSignatureForTwoMemberCycle(string nameOne, string nameTwo)
        {
            WriteEvent(45, nameOne, nameTwo);
        }

        [NonEvent]
        internal void SqliteCommand(Sqlite.SQLiteCommand command)
        {
            if (IsEnabled(EventLevel.Verbose, Keywords.CompiledCodeCache))
            {
                // Each parameter is written as its own event before the command text, so a reader
                // sees the "SQLParam" events first and then the "SQLCmd" event they belong to.
                foreach (Sqlite.SQLiteParameter parameter in command.Parameters)
                {
                    SqliteCommand(
                        "SQLParam",
                        parameter.ParameterName,
                        parameter.Value?.ToString());
                }

                SqliteCommand(
                    "SQLCmd",
                    command.CommandText,
                    string.Empty);
            }
        }

        [Event(46, Level = EventLevel.Verbose, Keywords = Keywords.CompiledCodeCache)]
        private void SqliteCommand(string header, string name, string value)
        {
            WriteEvent(46, header, name, value);
        }

        #endregion Generated code


        #region Coding conveniences to simplify the trace strings

        // Detailed format is "X:EnvoyName::(Owning Scope:)OwningComponent".

        private string DetailedTraceFriendlyName(CompileSpecification compileSpecification)
        {
            // Detailed form is "<buildspec hash hex> <envoy name>::<subscope>:<component>";
            // subscope and component are each left out when null or empty, so a spec with no name
            // or build spec yields "0 " followed by the empty envoy name and "::".
            string pretty = $"{(compileSpecification?.BuildSpec?.GetHashCode() ?? 0):X} ";

            var envoyName = compileSpecification?.EnvoyName ?? CompilableEnvoyName.Empty;
            pretty += envoyName.QualifiedName.ToUserVisibleString() + "::";
            var compilableName = compileSpecification?.Name ?? CompilableDefinitionName.Empty;
            // Subscope is optional; when null or empty the separator is left out too.
            string scope = compilableName.Subscope;
            if (!string.IsNullOrEmpty(scope))
                pretty += scope + ":";

            string component = compilableName.OwningComponentRuntimeName;
            if (!string.IsNullOrEmpty(component))
                pretty += component;

            return pretty;
        }
        private string DetailedTraceFriendlyName(QualifiedName qualifiedName)
        {
            // Qualified names have no build spec, so only the user-visible name is written.
            return qualifiedName.ToUserVisibleString();
        }

        private string GetBuildSpecAndComponentName(CompileSpecification compileSpecification)
        {
            CompilableDefinitionName name = compileSpecification?.Name ?? CompilableDefinitionName.Empty;
            // Same hex hash prefix as TraceFriendlyToString followed by the owning component name;
            // a null spec yields "0 " plus the component of CompilableDefinitionName.Empty.
            return $"{(compileSpecification?.BuildSpec?.GetHashCode() ?? 0):X} {name.OwningComponentRuntimeName}";
        }

        #endregion Coding conveniences to simplify the trace strings
    }
}
