/*
 * Hands out one C code debugger per top-level executable, but only when IgnoreDebugger is off and
 * the executable's immediate runtime dependencies resolve to C code envoys. Debuggers are cached
 * in a map guarded by a lock. Each request first purges entries whose debugger has been disposed,
 * then returns the cached debugger or creates a new one over a native connection for that
 * executable. Closing the project or detaching the service disposes every live debugger and
 * empties the map. The non-shared creation policy makes each import get its own instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using NationalInstruments.NativeTarget.Compiler;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.CCode.Debugging
{
    /// <summary>
    /// Provides a C code debugger for each top-level executable that depends on C code
    /// on the in-process native desktop target.
    /// </summary>
    [Export(typeof(CCodeDebugTarget))]
    [TargetModel("InProcessNativeDesktopTarget", typeof(CCodeDebugTarget), 0, typeof(IDebugTarget))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public sealed class CCodeDebugTarget : EnvoyService, IDebugTarget
    {
        /// <summary>
        /// Resolved on first use from the first native compiler among the inherited compiler
        /// services, then cached. First throws if there is none.
        /// </summary>
        TargetCompiler Compiler => _compiler ?? (_compiler = AssociatedEnvoy.QueryInheritedService
            <ITargetCompilerServices>().OfType<NativeTargetCompilerServices>().First().Compiler);

        /// <summary>
        /// Guards _viToDebuggerMap. The nested lock taken by ClearStaleDebuggers succeeds because
        /// the same thread may reenter a Monitor lock.
        /// </summary>
        private object _mapLock = new object();

        private readonly Dictionary<ITopLevelExecutable, CCodeDebugger> _viToDebuggerMap = new Dictionary<ITopLevelExecutable, CCodeDebugger>();

        /// <summary>
        /// Indicates whether to skip providing a debugger
        /// </summary>
        internal bool IgnoreDebugger { private get; set; }

        public CCodeDebugTarget()
        {
        }

        [Import]
        public IDebuggerMessageResolver Resolver
        {
            get
            {
                return _messageResolver;
            }
            set
            {
                _messageResolver = value;
            }
        }

        #region IDebugTarget Members

        /// <summary>
        /// Called to determine whether a vi want debugging feature provided in this target.
        /// </summary>
        /// <param name="executableFunction">The vi </param>
        /// <returns>The debugger</returns>
        public IDebuggableFunction GetDebuggerForFunction(ITopLevelExecutable executableFunction)
        {
            if (IgnoreDebugger)
            {
                return null;
            }

            // Are there CDLL dependencies? If so, we may proceed.
            if (HasCDllDependencies(executableFunction))
            {
                lock (_mapLock)
                {
                    // Purging first keeps a disposed debugger from being returned; its executable
                    // then gets a fresh debugger below.
                    ClearStaleDebuggers();

                    if (this._viToDebuggerMap.TryGetValue(executableFunction, out CCodeDebugger debugger))
                    {
                        return debugger;
                    }

                    var nativeDebugger = new NativeDllDebugger(new DebuggerConnection(executableFunction));
                    // The debugger is stored in the map before Release hands it to the caller, so
                    // the map and the caller share one instance.
                    using (var releasable = new DisposableHolder<CCodeDebugger>(() => new CCodeDebugger(this.Host, this.Resolver, nativeDebugger, executableFunction)))
                    {
                        this._viToDebuggerMap[executableFunction] = releasable.Value;
                        return releasable.Release();
                    }
                }
            }
            return null;
        }

        public IDebuggableFunction GetTopLevelDebugFunction(IDeployedPackage deployedPackage)
        {
            // This target cannot provide a debugger for a deployed package; every call throws.
            throw new NotSupportedException();
        }
        #endregion

        /// <summary>
        /// Returns the cached debugger without creating one or purging, so it may return one that
        /// is already disposed. Returns null when the executable has no debugger.
        /// </summary>
        internal CCodeDebugger DebuggerOfFunction(ITopLevelExecutable vi)
        {
            lock (_mapLock)
            {
                return this._viToDebuggerMap.TryGetValue(vi, out var debugger) ? debugger : null;
            }
        }

        protected override System.Threading.Tasks.Task OnProjectCloseAsync(Envoy associatedEnvoy)
        {
            ClearAllDebuggers();
            return base.OnProjectCloseAsync(associatedEnvoy);
        }

        protected override void OnDetach(Envoy associatedEnvoy)
        {
            ClearAllDebuggers();
            base.OnDetach(associatedEnvoy);
        }

        internal int NumLiveDebuggers
        {
            get
            {
                lock (_mapLock)
                {
                    return _viToDebuggerMap.Values.Count(d => !d.IsDisposed);
                }
            }
        }

        void ClearStaleDebuggers()
        {
            lock (_mapLock)
            {
                // The values are copied to a list first because removing from the dictionary while
                // enumerating it would throw. Each entry is removed by its debugger's Executable.
                _viToDebuggerMap.Values.ToList().Where(d => d.IsDisposed).SafeForEach(d => _viToDebuggerMap.Remove(d.Executable));
            }
        }

        void ClearAllDebuggers()
        {
            lock (_mapLock)
            {
                // Only live debuggers are disposed; then every entry, disposed or not, is dropped.
                foreach (var debugger in _viToDebuggerMap.Values.Where(d => !d.IsDisposed))
                {
                    debugger.Dispose();
                }
                _viToDebuggerMap.Clear();
            }
        }

        TargetCompiler _compiler;
        IDebuggerMessageResolver _messageResolver;

        bool HasCDllDependencies(ITopLevelExecutable vi)
        {
            var targetScopingEnvoy = AssociatedEnvoy.GetSelfOwningTargetScope();
            var extendedName = vi.CompiledName;
            // The name is used only to find the envoy; First throws if it resolves to
            // nothing. The name passed to the compiler is rebuilt from the envoy itself.
            var viEnvoy = targetScopingEnvoy.TargetScope.Resolve(extendedName.SourceName).First();
            var symbolTable = viEnvoy.ComputeSymbolTable();
            extendedName = viEnvoy.GetCompilableDefinitionName();
            // Any dependency whose resolved envoy carries either C code binding keyword is enough,
            // and the search stops at the first match.
            return
                Compiler.ReciteImmediateRuntimeDependencies(extendedName, symbolTable)
                .SelectMany(eqn => targetScopingEnvoy.TargetScope.Resolve(eqn.SourceName))
                .Any(envoy => 
                {
                    // These are the only currently known types of dependencies that require our debugger support.
                    return envoy.BindingKeywords.Contains("CCodeMocForCCode") ||
                           envoy.BindingKeywords.Contains("CCodeMocForCLibraryComponent");
                });
        }
    }
}
