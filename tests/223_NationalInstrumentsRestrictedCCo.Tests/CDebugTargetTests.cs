/*
 * Composes a host from the parts needed for a project, target scopes, the compiled code cache, the
 * native target compiler and the C code debug target. It then adds a ScheduledActivityManager and
 * a SourceModelLoader by batch. In one transaction a project gets an in-process native desktop
 * target holding Top.gvi, Caller.gvi and node.dll, with the library marked as a C library
 * component. The test writes completed-build entries straight into the project's persistent
 * dependencies cache: top depends on caller, and caller on the library. The C debug target is then
 * asked for a debugger for fake executables named after top and after caller, and the activities
 * sent to the recording scheduler are checked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Linking;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.NativeTarget.Compiler;
using NationalInstruments.Restricted.CCode.Build;
using NationalInstruments.Restricted.CCode.Debugging;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using Xunit;

namespace NationalInstruments.Restricted.CCode.Tests
{
    /// <summary>
    /// The in-process native target's C debug target: it starts the C debugger for an executable whose completed build
    /// calls a C node's library directly, as the target compiler's cache records that build.
    /// </summary>
    public class CDebugTargetTests
    {
        /// <summary>The host's scheduler (the program's needs the dispatcher hooks Mono lacks): it records what is run.</summary>
        [Export(typeof(IScheduledActivityManager))]
        [PartCreationPolicy(CreationPolicy.Shared)]
        public sealed class RecordingActivityManager : IScheduledActivityManager
        {
            /// <summary>
            /// Descriptions of the activities passed to RunActivityAsync, in call order.
            /// </summary>
            public List<string> Run { get; } = new List<string>();
            /// <summary>
            /// The state members report an idle manager with no activities, not deferring, not
            /// shutting down and not on the UI thread.
            /// </summary>
            public IEnumerable<ScheduledActivity> Activities => Enumerable.Empty<ScheduledActivity>();
            public bool Deferring => false;
            public bool IsShuttingDown => false;
            public bool IsUIThread => false;
#pragma warning disable 67
            public event EventHandler<DeferringChangedEventArgs> DeferringChanged;
#pragma warning restore 67
            /// <summary>
            /// Apart from the untyped RunActivityAsync, every method throws NotSupportedException.
            /// </summary>
            public bool Enqueue(ScheduledActivity activity) => throw new NotSupportedException();
            /// <summary>
            /// Records the description and returns a completed task without running the activity,
            /// so its work never happens here.
            /// </summary>
            public Task RunActivityAsync(ScheduledActivity activity) { Run.Add(activity.Description); return Task.CompletedTask; }
            public Task<TResult> RunActivityAsync<TResult>(ScheduledActivity<TResult> activity) => throw new NotSupportedException();
            public Task ForkActivityAsync(ScheduledActivity activity) => throw new NotSupportedException();
            public Task YieldWithPriorityAsync(AsyncTaskPriority priority, bool alwaysYield) => throw new NotSupportedException();
            public Task YieldToUserInputAsync(AsyncTaskPriority priority) => throw new NotSupportedException();
            public bool IncreaseActivityPriority(ScheduledActivity activity, AsyncTaskPriority priority) => throw new NotSupportedException();
            public void FlushActivities() => throw new NotSupportedException();
            public void FlushActivities(CancellationToken token) => throw new NotSupportedException();
            public void Shutdown() => throw new NotSupportedException();
        }

        /// <summary>
        /// A runtime target that carries the host and finds no executables for any name or
        /// predicate.
        /// </summary>
        private sealed class RuntimeTarget : IRuntimeExecutionTarget
        {
            public ICompositionHost Host { get; set; }
            public IEnumerable<ITopLevelExecutable> GetCloneExecutables(string executableName, string compiledComponentName) => Enumerable.Empty<ITopLevelExecutable>();
            public IEnumerable<ITopLevelExecutable> FindExecutable(Func<ITopLevelExecutable, bool> predicate) => Enumerable.Empty<ITopLevelExecutable>();
        }

        /// <summary>
        /// A stand-alone executable: the test sets its compiled name and runtime target, its
        /// runtime name is that name's text, and it has no execution target, is initialized and
        /// matches unmodified source.
        /// </summary>
        private sealed class Executable : ITopLevelExecutable
        {
            public bool IsRunInProgressAsTopLevel => false;
            public CompilableDefinitionName CompiledName { get; set; }
            public string RuntimeName => CompiledName.ToString();
            public IExecutionTarget ExecutionTarget => null;
            public IRuntimeExecutionTarget RuntimeExecutionTarget { get; set; }
            public DateTime CreatedDate => DateTime.MinValue;
            public bool MatchesUnmodifiedSource => true;
            public bool IsInitialized => true;
            public ISimpleExecutionState CurrentSimpleExecutionState => null;
            public Task BeginRunAsync() => Task.CompletedTask;
#pragma warning disable 67
            public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
            public event EventHandler<CurrentStateChangedEventArgs<ISimpleExecutionState>> CurrentSimpleExecutionStateChanged;
            public event EventHandler<CurrentStateChangedEventArgs<ISimpleExecutionState>> CurrentSimpleExecutionStateChanging;
            public event EventHandler<NationalInstruments.ExecutionFramework.ErrorReportedEventArgs> ErrorReported;
#pragma warning restore 67
        }

        [Fact]
        public void TheCDebuggerStartsOnlyForAnExecutableThatCallsACNodesLibraryDirectly()
        {
            // Two parts are looked up by full name with Assembly.GetType; the second passes true,
            // so a missing type throws instead of giving null.
            var host = CLexingTests.Compose(
                typeof(FileTypeManager), typeof(Project).Assembly.GetType("NationalInstruments.SourceModel.TargetScopeServiceFactory"),
                typeof(CompiledCodeCacheServiceInitialization), typeof(TargetCompilerLookupServiceFactory), typeof(AnyMocCompiler),
                typeof(NativeTargetCompilerServicesInitialization), typeof(NativeTargetCompilerServices).Assembly.GetType("NationalInstruments.NativeTarget.Serialization.NativeJsonTypeSerialization", true), typeof(StockDiagramUIResources),
                typeof(CCodeDebugTargetFactory), typeof(CCodeDebugTarget), typeof(MessageResolver), typeof(RecordingActivityManager));
            // The compilers' own scheduler, not started here (its start hooks the WPF dispatcher).
            var batch = new CompositionBatch();
            // The manager gets the host and a new TaskSchedulerManager, and is exported alongside
            // the recording one, which is the shared IScheduledActivityManager read back at the
            // end.
            batch.AddExportedValue(new ScheduledActivityManager { Host = host, TaskSchedulerManager = new TaskSchedulerManager() });
            batch.AddExportedValue<ISourceModelLoader>(new SourceModelLoader());
            host.Compose(batch);
            var project = new Project(host, null, null);
            Envoy target = null;
            var top = new SourceFileReference { ModelDefinitionType = "VirtualInstrument", Name = new QualifiedName("Top.gvi") };
            var caller = new SourceFileReference { ModelDefinitionType = "VirtualInstrument", Name = new QualifiedName("Caller.gvi") };
            var library = new SourceFileReference { ModelDefinitionType = "CCodeNodeDll", Name = new QualifiedName("node.dll") };
            // Scope, envoys and binding keyword are all made in one top-level user transaction.
            project.TransactionManager.TransactTopLevel("New target", TransactionPurpose.User, () =>
            {
                // A scoping envoy of kind InProcessNativeDesktopTarget named Desktop; its envoy is
                // the target the three references are added to.
                var scope = project.AddNewScope(null, "ScopingEnvoy", "InProcessNativeDesktopTarget", new QualifiedName("Desktop"));
                target = scope.Envoy;
                target.AddEnvoy(top);
                target.AddEnvoy(caller);
                target.AddEnvoy(library);
                // Only the library envoy carries the C library component binding keyword.
                library.AddBindingKeyword(CCodeMocPlugin.MocBindingKeywordForCLibraryComponent);
            });

            // The builds the native target's compiler completed, as its cache records them: the top-level VI calls a VI
            // that calls the C node's library.
            var compiler = target.QueryService<ITargetCompilerServices>().OfType<NativeTargetCompilerServices>().Single().Compiler;
            // Builds the cache key for an envoy from its compilable definition name and the
            // compiler's default build spec over the envoy's symbol table; a new specification is
            // built on every call.
            CompileSpecification Specification(Envoy envoy)
            {
                var name = envoy.GetCompilableDefinitionName();
                return new CompileSpecification(name, compiler.CreateDefaultBuildSpec(name, envoy.ComputeSymbolTable()));
            }
            // Stores under the envoy's specification a Complete entry with one code dependency on
            // the callee, named from the callee's specification and flagged true, with default
            // revision ids and build token.
            void Built(Envoy envoy, Envoy callee) => project.GetPersistentCache().DependenciesCache[Specification(envoy)] = new CompileCacheEntry(
                CompileState.Complete,
                new[] { new DfirDependencyEntry(new CodeDependency(DfirDependencyName.CreateFromCompileSpecification(Specification(callee)), true, default(SemanticRevisionId), Specification(callee))) },
                default(BuiltPackageToken),
                default(SemanticRevisionId));
            // Together these form the chain top → caller → library, so top reaches the library
            // only through caller.
            Built(top, caller);
            Built(caller, library);

            // Exactly one of the target's debug targets must be a CCodeDebugTarget.
            var debugTarget = target.QueryService<IDebugTarget>().OfType<CCodeDebugTarget>().Single();
            var runtime = new RuntimeTarget { Host = host };
            // Top depends on the library only indirectly, so no debugger is returned.
            Assert.Null(debugTarget.GetDebuggerForFunction(new Executable { CompiledName = top.GetCompilableDefinitionName(), RuntimeExecutionTarget = runtime }));
            // Asking for top sends nothing to the recording scheduler.
            Assert.Empty(((RecordingActivityManager)host.GetSharedExportedValue<IScheduledActivityManager>()).Run);

            // The caller of the library gets the C debugger: its connection runs its message loop and starts the native
            // debugger, which is not here.
            Assert.Throws<DllNotFoundException>(() => debugTarget.GetDebuggerForFunction(new Executable { CompiledName = caller.GetCompilableDefinitionName(), RuntimeExecutionTarget = runtime }));
            // Asking for caller ran exactly one activity, with this description, before the
            // exception.
            Assert.Equal(new[] { "Process CCode debugger messages" }, ((RecordingActivityManager)host.GetSharedExportedValue<IScheduledActivityManager>()).Run);
        }
    }
}
