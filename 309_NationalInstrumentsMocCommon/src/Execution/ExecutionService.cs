using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

// Written new (declared in no part): the base of the execution services of the common model (309's
// FunctionExecutionService and TypeDefinitionExecutionService; 295's, 341's, 260's and 325's services derive from it).
namespace NationalInstruments.MocCommon.Execution
{
    /// <summary>
    /// The execution service of an envoy: it deploys the envoy's compiled code (the compiler service builds it, the
    /// target holds the executables made from it), keeps the envoy's executables (the master and its clones) and their
    /// debuggable functions, counts the reservations of the envoy (while it is reserved, as part of a running
    /// hierarchy, its document is locked) and tells of the executables' state changes.
    /// </summary>
    public abstract class ExecutionService : EnvoyService, IExecutionService
    {
        /// <summary>
        /// The category of the messages reported on an envoy about running or deploying it (259/390's component
        /// operations report their run and deploy errors under it and clear them by it).
        /// </summary>
        public const string ExecutionServiceMessageCategory = "NationalInstruments.MocCommon.Execution.ExecutionService";

        private readonly object _executablesLock = new object();
        private readonly ObservableCollection<ITopLevelExecutable> _executableFunctions = new ObservableCollection<ITopLevelExecutable>();
        private readonly ObservableCollection<IDebuggableFunction> _debuggableFunctions = new ObservableCollection<IDebuggableFunction>();
        private ITopLevelExecutable _masterExecutable;
        private int _reservedCount;
        private bool _isProjectOrDefinitionClosing;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExecutionService"/> class.
        /// </summary>
        protected ExecutionService()
        {
            _executableFunctions.CollectionChanged += (sender, e) => ExecutableFunctionsCollectionChanged?.Invoke(this, e);
            _debuggableFunctions.CollectionChanged += (sender, e) => DebuggableFunctionsCollectionChanged?.Invoke(this, e);
        }

        /// <inheritdoc />
        public event PropertyChangedEventHandler PropertyChanged;

        /// <inheritdoc />
        public event EventHandler<CurrentStateChangedEventArgs<ISimpleExecutionState>> ExecutableCurrentSimpleExecutionStateChanged;

        /// <inheritdoc />
        public event ExecutableReserveUnreserveHandler ExecutableReservationChanged;

        /// <inheritdoc />
        public event EventHandler<ReservedUnreservedEventArgs> ReservedUnreserved;

        /// <summary>Raised when the collection of executables of the service changed.</summary>
        public event NotifyCollectionChangedEventHandler ExecutableFunctionsCollectionChanged;

        /// <summary>Raised when the collection of debuggable functions of the service changed.</summary>
        public event NotifyCollectionChangedEventHandler DebuggableFunctionsCollectionChanged;

        /// <inheritdoc />
        public bool IsReserved => Volatile.Read(ref _reservedCount) > 0;

        /// <summary>Gets whether the envoy's document is locked: it is while the service is reserved.</summary>
        public virtual bool IsLocked => IsReserved;

        /// <summary>Gets whether the envoy may be deleted while its document is locked.</summary>
        public virtual bool CanDeleteLockedDocument => false;

        /// <summary>Gets whether the envoy may be renamed while its document is locked.</summary>
        public virtual bool CanRenameLockedDocument => false;

        /// <summary>Gets whether the envoy may be moved while its document is locked.</summary>
        public virtual bool CanMoveLockedDocument => false;

        /// <inheritdoc />
        public EnvoyPermissions Permissions
        {
            get
            {
                if (!IsLocked)
                {
                    return EnvoyPermissions.Standard;
                }
                var permissions = EnvoyPermissions.None;
                if (CanRenameLockedDocument)
                {
                    permissions |= EnvoyPermissions.Rename;
                }
                if (CanDeleteLockedDocument)
                {
                    permissions |= EnvoyPermissions.Delete;
                }
                if (CanMoveLockedDocument)
                {
                    permissions |= EnvoyPermissions.Move;
                }
                return permissions;
            }
        }

        /// <summary>
        /// Gets whether running the envoy as a top level is not possible now: it has no target to run on, or its master
        /// executable runs (or is reserved) as a callee of another top level.
        /// </summary>
        public virtual bool ShouldDisableRunTopLevel
        {
            get
            {
                if (ExecutionTarget == null)
                {
                    return true;
                }
                var state = MasterExecutable?.CurrentSimpleExecutionState;
                return state != null && state.BriefState != BriefExecutionState.Idle && !state.IsTopLevel;
            }
        }

        /// <inheritdoc />
        public ITopLevelExecutable MasterExecutable
        {
            get
            {
                lock (_executablesLock)
                {
                    return _masterExecutable;
                }
            }
        }

        /// <summary>Gets the executable of the master function (the same as <see cref="MasterExecutable"/>).</summary>
        public ITopLevelExecutable MasterExecutableFunction => MasterExecutable;

        /// <summary>Gets the debuggable function of the master executable, or null.</summary>
        public IDebuggableFunction MasterDebuggableFunction
        {
            get
            {
                var master = MasterExecutable;
                return master == null ? null : GetDebuggableFromExecutable(master);
            }
        }

        /// <summary>Gets the data of the master executable, or null when it has none (or there is no master).</summary>
        public IDataspace FunctionDataspace => (MasterExecutable as IPanelExecutable)?.Dataspace;

        /// <summary>Gets the panel the master executable shows now (a runtime panel that is a visual), or null.</summary>
        public PlatformVisual? CurrentPanel =>
            (MasterExecutable as IPanelExecutable)?.ActivePanel is System.Windows.DependencyObject panel ? new PlatformVisual(panel) : (PlatformVisual?)null;

        /// <summary>Gets the target the envoy's executables run on (that of the envoy's target compiler services), or null.</summary>
        public IExecutionTarget ExecutionTarget => TargetCompilerServices?.ExecutionTarget;

        /// <summary>Gets the name the envoy's code is compiled and registered on the target under.</summary>
        public QualifiedName RegisteredName => RegisteredCompilableName.SourceName;

        /// <summary>Gets the runtime name of the component that owns the envoy's compiled code.</summary>
        public string RegisteredComponentName => RegisteredCompilableName.OwningComponentRuntimeName;

        /// <summary>Gets whether the envoy's project or definition is closing (work posted for later is then skipped).</summary>
        public bool IsProjectOrDefinitionClosing => _isProjectOrDefinitionClosing || AssociatedEnvoy == null;

        private ITargetCompilerServices TargetCompilerServices =>
            AssociatedEnvoy?.QueryInheritedService<ITargetCompilerServices>().FirstOrDefault();

        private CompilableDefinitionName RegisteredCompilableName
        {
            get
            {
                var compilerService = AssociatedEnvoy?.GetCompilerService();
                return compilerService?.DefaultCompileSpecification?.Name ?? CompilableDefinitionName.Empty;
            }
        }

        /// <summary>
        /// Makes sure the document of the envoy listens to the debug events of a debuggable function (the function
        /// stopped at a breakpoint or was paused, so its document shows where).
        /// </summary>
        /// <param name="debuggable">The debuggable function.</param>
        protected abstract void AssureDocumentListeningToDebugEvents(IDebuggableFunction debuggable);

        /// <inheritdoc />
        public void IncrementReservedCount()
        {
            if (Interlocked.Increment(ref _reservedCount) == 1)
            {
                OnReservedChanged(true);
            }
        }

        /// <inheritdoc />
        public void DecrementReservedCount()
        {
            if (Interlocked.Decrement(ref _reservedCount) == 0)
            {
                OnReservedChanged(false);
            }
        }

        /// <inheritdoc />
        public bool HasMessages(MessageSeverity minimumSeverity, CompileSpecification compileSpecification)
        {
            var compilerService = AssociatedEnvoy?.GetCompilerService();
            return compilerService != null && compilerService.HasMessages(minimumSeverity, compileSpecification);
        }

        /// <summary>
        /// Whether the envoy's default compile holds an error that no deploy reported (a deploy's errors carry
        /// <see cref="ExecutionServiceMessageCategory"/>).
        /// </summary>
        /// <returns>True if such an error is there.</returns>
        public bool HasNonDeployErrors()
        {
            var compilerService = AssociatedEnvoy?.GetCompilerService();
            return compilerService != null && compilerService.GetMessages(MessageSeverity.Error, compilerService.DefaultCompileSpecification)
                .Any(info => info.Message.Category != ExecutionServiceMessageCategory);
        }

        /// <inheritdoc />
        public async Task DeployAsync(CompileCancellationToken cancellationToken, AsyncTaskPriorityToken priority, ProgressToken progressToken)
        {
            var compilerService = AssociatedEnvoy?.GetCompilerService();
            if (compilerService == null)
            {
                throw new DeployFailedException("There is no compiler for " + AssociatedEnvoy?.Name + ".");
            }
            await compilerService.CompileAsync(compilerService.DefaultBuildSpec, null, cancellationToken, progressToken, priority);
            CompleteDeploy(compilerService.DefaultCompileSpecification);
        }

        /// <summary>
        /// Deploys the compiled code of a compile specification of the envoy (a built component's): it is compiled,
        /// and the executables the target holds for it become the service's.
        /// </summary>
        /// <param name="cancellationToken">Cancels the compile.</param>
        /// <param name="compileSpecification">The compile specification.</param>
        /// <returns>The deployment.</returns>
        protected async Task DeployBuiltComponentAsync(CompileCancellationToken cancellationToken, CompileSpecification compileSpecification)
        {
            var compilerService = AssociatedEnvoy?.GetCompilerService();
            if (compilerService == null)
            {
                throw new DeployFailedException("There is no compiler for " + AssociatedEnvoy?.Name + ".");
            }
            await compilerService.CompileAsync(compileSpecification.BuildSpec, null, cancellationToken, new ProgressToken(nameof(DeployBuiltComponentAsync)));
            CompleteDeploy(compileSpecification);
        }

        /// <summary>
        /// Starts a run: the envoy's code is deployed, so that the target holds its master executable ready to run (294's
        /// execution target has no start call of its own; a target's executables run as the target runs them). Throws when
        /// the master runs already (a second start before the first ended) or when the target holds no executable.
        /// </summary>
        /// <returns>The start.</returns>
        public virtual async Task BeginRunAsync()
        {
            if (MasterExecutable?.CurrentSimpleExecutionState?.BriefState == BriefExecutionState.Running)
            {
                throw new InvalidOperationException("The executable of " + AssociatedEnvoy?.Name + " is running already.");
            }
            await this.DeployAsync(new CompileCancellationToken());
            if (MasterExecutable == null)
            {
                throw new ExecutionException("The target holds no executable of " + AssociatedEnvoy?.Name + ".");
            }
        }

        /// <summary>
        /// Runs an action on the executables of the service under the service's lock.
        /// </summary>
        /// <param name="action">The action.</param>
        public void ExecutableFunctionsLockedAccessor(ExecutableFunctionAction action)
        {
            lock (_executablesLock)
            {
                action(_executableFunctions);
            }
        }

        /// <summary>
        /// Runs an action on the debuggable functions of the service under the service's lock.
        /// </summary>
        /// <param name="action">The action.</param>
        public void DebuggableFunctionsLockedAccessor(DebuggableFunctionAction action)
        {
            lock (_executablesLock)
            {
                action(_debuggableFunctions);
            }
        }

        /// <summary>
        /// Gets the debuggable function of an executable: the one the service holds, else the one a debug target of the
        /// envoy's target gives (the service keeps it from then on); null when there is none.
        /// </summary>
        /// <param name="executable">The executable.</param>
        /// <returns>The debuggable function, or null.</returns>
        public IDebuggableFunction GetDebuggableFromExecutable(ITopLevelExecutable executable)
        {
            if (executable == null)
            {
                return null;
            }
            lock (_executablesLock)
            {
                var debuggable = _debuggableFunctions.FirstOrDefault(candidate => candidate.Executable == executable);
                if (debuggable != null)
                {
                    return debuggable;
                }
            }
            var debugTargets = TargetCompilerServices?.DebugTargets ?? Enumerable.Empty<IDebugTarget>();
            var created = debugTargets.Select(debugTarget => debugTarget.GetDebuggerForFunction(executable)).FirstOrDefault(candidate => candidate != null);
            if (created != null)
            {
                lock (_executablesLock)
                {
                    var existing = _debuggableFunctions.FirstOrDefault(candidate => candidate.Executable == executable);
                    if (existing != null)
                    {
                        return existing;
                    }
                    _debuggableFunctions.Add(created);
                }
            }
            return created;
        }

        /// <summary>
        /// Adds an executable of the envoy to the service (the first becomes the master): the service follows its state.
        /// </summary>
        /// <param name="executable">The executable.</param>
        protected void AddExecutable(ITopLevelExecutable executable)
        {
            lock (_executablesLock)
            {
                if (executable == null || _executableFunctions.Contains(executable))
                {
                    return;
                }
                _executableFunctions.Add(executable);
                if (_masterExecutable == null)
                {
                    _masterExecutable = executable;
                }
            }
            executable.CurrentSimpleExecutionStateChanged += HandleExecutableStateChanged;
            if (executable.CurrentSimpleExecutionState != null && executable.CurrentSimpleExecutionState.BriefState != BriefExecutionState.Idle)
            {
                // An executable that is reserved already counts as a reservation now.
                HandleReserveUnreserve(true, new CurrentStateChangedEventArgs<ISimpleExecutionState>(
                    executable.ExecutionTarget, executable, DefaultExecutionState.Idle, executable.CurrentSimpleExecutionState));
            }
        }

        /// <summary>
        /// Removes an executable from the service, with its debuggable function.
        /// </summary>
        /// <param name="executable">The executable.</param>
        protected void RemoveExecutable(ITopLevelExecutable executable)
        {
            lock (_executablesLock)
            {
                if (executable == null || !_executableFunctions.Remove(executable))
                {
                    return;
                }
                foreach (var debuggable in _debuggableFunctions.Where(candidate => candidate.Executable == executable).ToList())
                {
                    _debuggableFunctions.Remove(debuggable);
                }
                if (_masterExecutable == executable)
                {
                    _masterExecutable = _executableFunctions.FirstOrDefault();
                }
            }
            executable.CurrentSimpleExecutionStateChanged -= HandleExecutableStateChanged;
            if (executable.CurrentSimpleExecutionState != null && executable.CurrentSimpleExecutionState.BriefState != BriefExecutionState.Idle)
            {
                HandleReserveUnreserve(false, new CurrentStateChangedEventArgs<ISimpleExecutionState>(
                    executable.ExecutionTarget, executable, executable.CurrentSimpleExecutionState, DefaultExecutionState.Idle));
            }
        }

        /// <summary>
        /// An executable of the service became reserved (it left the idle state) or unreserved (it went back to idle):
        /// the service's reservation count follows, and <see cref="ExecutableReservationChanged"/> is raised.
        /// </summary>
        /// <param name="becomeReserved">Whether the executable became reserved.</param>
        /// <param name="e">The state change.</param>
        protected virtual void HandleReserveUnreserve(bool becomeReserved, CurrentStateChangedEventArgs<ISimpleExecutionState> e)
        {
            if (becomeReserved)
            {
                IncrementReservedCount();
            }
            else
            {
                DecrementReservedCount();
            }
            ExecutableReservationChanged?.Invoke(becomeReserved, e.Executable);
        }

        /// <summary>Raises <see cref="PropertyChanged"/>.</summary>
        /// <param name="propertyName">The name of the property that changed.</param>
        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <inheritdoc />
        protected override void OnAttached(Envoy associatedEnvoy)
        {
            base.OnAttached(associatedEnvoy);
            _isProjectOrDefinitionClosing = false;
        }

        /// <inheritdoc />
        protected override void OnModelClosing(Envoy associatedEnvoy)
        {
            _isProjectOrDefinitionClosing = true;
            base.OnModelClosing(associatedEnvoy);
        }

        /// <inheritdoc />
        protected override void OnModelLoaded(Envoy associatedEnvoy)
        {
            _isProjectOrDefinitionClosing = false;
            base.OnModelLoaded(associatedEnvoy);
        }

        /// <inheritdoc />
        protected override Task OnProjectCloseAsync(Envoy associatedEnvoy)
        {
            _isProjectOrDefinitionClosing = true;
            return base.OnProjectCloseAsync(associatedEnvoy);
        }

        /// <inheritdoc />
        protected override void OnDetach(Envoy associatedEnvoy)
        {
            foreach (var executable in _executableFunctions.ToList())
            {
                RemoveExecutable(executable);
            }
            base.OnDetach(associatedEnvoy);
        }

        // After a compile: errors stop the deployment; else the executables the target holds for the compiled name
        // (the master and its clones) become the service's and those it no longer holds are let go.
        private void CompleteDeploy(CompileSpecification compileSpecification)
        {
            if (HasMessages(MessageSeverity.Error, compileSpecification))
            {
                throw new DeployFailedException(AssociatedEnvoy?.Name + " has errors and can't be deployed.");
            }
            var target = ExecutionTarget;
            if (target == null)
            {
                return;
            }
            var name = compileSpecification.Name;
            var master = target.FindExecutable(executable => executable.CompiledName == name).FirstOrDefault();
            var current = master == null
                ? Enumerable.Empty<ITopLevelExecutable>().ToList()
                : new[] { master }.Concat(target.GetCloneExecutables(master.RuntimeName, name.OwningComponentRuntimeName) ?? Enumerable.Empty<ITopLevelExecutable>()).Distinct().ToList();
            foreach (var stale in _executableFunctions.ToList().Where(executable => !current.Contains(executable)))
            {
                RemoveExecutable(stale);
            }
            if (master != null && MasterExecutable != master)
            {
                // The master of this deployment replaces an older one.
                RemoveExecutable(MasterExecutable);
            }
            foreach (var executable in current)
            {
                AddExecutable(executable);
            }
            OnPropertyChanged(nameof(MasterExecutable));
        }

        private void HandleExecutableStateChanged(object sender, CurrentStateChangedEventArgs<ISimpleExecutionState> e)
        {
            ExecutableCurrentSimpleExecutionStateChanged?.Invoke(this, e);
            var wasReserved = e.OldExecutionState != null && e.OldExecutionState.BriefState != BriefExecutionState.Idle;
            var isReserved = e.NewExecutionState != null && e.NewExecutionState.BriefState != BriefExecutionState.Idle;
            if (wasReserved != isReserved)
            {
                HandleReserveUnreserve(isReserved, e);
            }
            if (e.NewExecutionState != null
                && (e.NewExecutionState.BriefState == BriefExecutionState.Broken || e.NewExecutionState.BriefState == BriefExecutionState.Paused))
            {
                var debuggable = GetDebuggableFromExecutable(e.Executable as ITopLevelExecutable);
                if (debuggable != null)
                {
                    AssureDocumentListeningToDebugEvents(debuggable);
                }
            }
        }

        private void OnReservedChanged(bool hasBecomeReserved)
        {
            OnPropertyChanged(nameof(IsReserved));
            OnPropertyChanged(nameof(IsLocked));
            ReservedUnreserved?.Invoke(this, new ReservedUnreservedEventArgs(hasBecomeReserved));
        }
    }
}
