using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.ExecutionFramework
{
    /// <summary>
    /// The base of a target that the editor deploys to and runs executables on (each target's execution target derives
    /// from it). It stands over the runtime target that holds the executables, and tells the handlers registered for a
    /// compiled name when an executable of that name is created or invalidated.
    /// </summary>
    public abstract class ExecutionTarget : IExecutionTarget, IProvideApplicationReference, IProvideTargetTypeSerializer
    {
        private readonly object _lock = new object();
        private readonly Dictionary<CompilableDefinitionName, List<Action<IExecutable, bool>>> _createdHandlers = new Dictionary<CompilableDefinitionName, List<Action<IExecutable, bool>>>();
        private readonly Dictionary<CompilableDefinitionName, List<Action<IExecutable>>> _invalidatedHandlers = new Dictionary<CompilableDefinitionName, List<Action<IExecutable>>>();
        private readonly Dictionary<CompilableDefinitionName, int> _allClonesRequests = new Dictionary<CompilableDefinitionName, int>();

        /// <summary>
        /// Creates the target over its runtime target.
        /// </summary>
        /// <param name="runtimeExecutionTarget">The runtime target that holds the executables.</param>
        protected ExecutionTarget(IRuntimeExecutionTarget runtimeExecutionTarget)
        {
            RuntimeExecutionTarget = runtimeExecutionTarget;
        }

        /// <summary>
        /// Gets the runtime target that holds the executables.
        /// </summary>
        public IRuntimeExecutionTarget RuntimeExecutionTarget { get; }

        /// <inheritdoc />
        public abstract ICompositionHost Host { get; }

        /// <summary>
        /// Gets whether the target only simulates running.
        /// </summary>
        public virtual bool IsSimulationTarget => false;

        /// <inheritdoc />
        public virtual IApplicationReferenceProvider ApplicationReferenceProvider => null;

        /// <inheritdoc />
        public virtual ITargetTypeSerializer TargetTypeSerializer => null;

        /// <inheritdoc />
        public virtual IEnumerable<ITopLevelExecutable> GetCloneExecutables(string executableName, string compiledComponentName)
        {
            return RuntimeExecutionTarget.GetCloneExecutables(executableName, compiledComponentName);
        }

        /// <inheritdoc />
        public virtual IEnumerable<ITopLevelExecutable> FindExecutable(Func<ITopLevelExecutable, bool> predicate)
        {
            return RuntimeExecutionTarget.FindExecutable(predicate);
        }

        /// <inheritdoc />
        public abstract ITopLevelExecutable GetStatefulFunctionClone(ITopLevelExecutable caller, ITopLevelExecutable callee, string callIdentifier, out int? cloneNumberOut);

        /// <inheritdoc />
        public abstract ITopLevelExecutable GetStatelessFunctionClone(ITopLevelExecutable executable, int cloneNumber);

        /// <inheritdoc />
        public abstract IEnumerable<CallStackEntry> GetClonePath(ITopLevelExecutable executable);

        /// <summary>
        /// Gets the clone of a function that a caller runs at the call site of a model element.
        /// </summary>
        public abstract ITopLevelExecutable GetRunningFunctionCloneFromCaller(ITopLevelExecutable caller, ITopLevelExecutable callee, ContentId modelIdentifier, out int? cloneNumberOut);

        /// <summary>
        /// Gets all clones of a master executable.
        /// </summary>
        public abstract IEnumerable<ITopLevelExecutable> GetAllClones(ITopLevelExecutable masterExecutable);

        /// <summary>
        /// Gets all clones of a master executable, creating their executables.
        /// </summary>
        public abstract Task<IEnumerable<ITopLevelExecutable>> GetAllClonesAsync(ITopLevelExecutable masterExecutable);

        /// <summary>
        /// Unloads a function and its clones from the target.
        /// </summary>
        public abstract void UnloadFunction(CompilableDefinitionName functionName);

        /// <summary>
        /// Gets the executable of a compiled name and clone number (0 for the master) if the target holds it, else null.
        /// </summary>
        protected abstract IExecutable TryGetExecutable(CompilableDefinitionName executableName, int cloneNumber);

        /// <summary>
        /// Stops using the target: the registered handlers and clone requests are dropped.
        /// </summary>
        public virtual void Uninitialize()
        {
            lock (_lock)
            {
                _createdHandlers.Clear();
                _invalidatedHandlers.Clear();
                _allClonesRequests.Clear();
            }
        }

        /// <inheritdoc />
        public async Task RegisterRequestForAllCloneExecutablesToBeCreatedAsync(CompilableDefinitionName name)
        {
            lock (_lock)
            {
                _allClonesRequests.TryGetValue(name, out int count);
                _allClonesRequests[name] = count + 1;
            }
            // The clones that exist now get their executables; later clones are created as the runtime makes them.
            if (TryGetExecutable(name, 0) is ITopLevelExecutable master)
            {
                await GetAllClonesAsync(master);
            }
        }

        /// <summary>
        /// Gets whether anyone asked for the executables of all clones of a compiled name (the native target then makes a new
        /// clone's executable as the runtime creates it).
        /// </summary>
        protected bool HasRequestsForAllCloneExecutablesToBeCreated(CompilableDefinitionName name)
        {
            lock (_lock)
            {
                return _allClonesRequests.ContainsKey(name);
            }
        }

        /// <inheritdoc />
        public void UnregisterRequestForAllCloneExecutablesToBeCreated(CompilableDefinitionName name)
        {
            lock (_lock)
            {
                if (_allClonesRequests.TryGetValue(name, out int count))
                {
                    if (count > 1)
                    {
                        _allClonesRequests[name] = count - 1;
                    }
                    else
                    {
                        _allClonesRequests.Remove(name);
                    }
                }
            }
        }

        /// <inheritdoc />
        public void RegisterExecutableLifetimeManagementHandlers(CompilableDefinitionName compiledName, Action<IExecutable, bool> executableCreated, Action<IExecutable> executableInvalidated)
        {
            RegisterHandlers(compiledName, executableCreated, executableInvalidated);
        }

        /// <summary>
        /// Adds the handlers of a compiled name (a target that opens channels per name first overrides it).
        /// </summary>
        protected virtual void RegisterHandlers(CompilableDefinitionName compiledName, Action<IExecutable, bool> executableCreated, Action<IExecutable> executableInvalidated)
        {
            lock (_lock)
            {
                AddHandler(_createdHandlers, compiledName, executableCreated);
                AddHandler(_invalidatedHandlers, compiledName, executableInvalidated);
            }
        }

        /// <inheritdoc />
        public void UnregisterExecutableLifetimeManagementHandlers(CompilableDefinitionName compiledName, Action<IExecutable, bool> executableCreated, Action<IExecutable> executableInvalidated)
        {
            UnregisterHandlers(compiledName, executableCreated, executableInvalidated);
        }

        /// <summary>
        /// Removes the handlers of a compiled name.
        /// </summary>
        protected virtual void UnregisterHandlers(CompilableDefinitionName compiledName, Action<IExecutable, bool> executableCreated, Action<IExecutable> executableInvalidated)
        {
            lock (_lock)
            {
                RemoveHandler(_createdHandlers, compiledName, executableCreated);
                RemoveHandler(_invalidatedHandlers, compiledName, executableInvalidated);
            }
        }

        /// <summary>
        /// Gets whether any handler is still registered for a compiled name.
        /// </summary>
        protected bool HasLifetimeManagementEventHandlerSubscribers(CompilableDefinitionName compiledName)
        {
            lock (_lock)
            {
                return _createdHandlers.ContainsKey(compiledName) || _invalidatedHandlers.ContainsKey(compiledName);
            }
        }

        /// <summary>
        /// Tells the handlers registered for each of the names that an executable was created.
        /// </summary>
        /// <param name="executable">The executable created.</param>
        /// <param name="names">The compiled names it stands for.</param>
        /// <param name="isClone">Whether it is a clone of a master executable.</param>
        protected void OnExecutableCreated(IExecutable executable, IEnumerable<CompilableDefinitionName> names, bool isClone = false)
        {
            foreach (var handler in GetHandlers(_createdHandlers, names))
            {
                handler(executable, isClone);
            }
        }

        /// <summary>
        /// Tells the handlers registered for each of the names that an executable was invalidated.
        /// </summary>
        /// <param name="executable">The executable invalidated.</param>
        /// <param name="names">The compiled names it stands for.</param>
        protected void OnExecutableInvalidated(IExecutable executable, IEnumerable<CompilableDefinitionName> names)
        {
            foreach (var handler in GetHandlers(_invalidatedHandlers, names))
            {
                handler(executable);
            }
        }

        private static void AddHandler<T>(Dictionary<CompilableDefinitionName, List<T>> handlers, CompilableDefinitionName name, T handler)
        {
            if (!handlers.TryGetValue(name, out var list))
            {
                list = new List<T>();
                handlers[name] = list;
            }
            list.Add(handler);
        }

        private static void RemoveHandler<T>(Dictionary<CompilableDefinitionName, List<T>> handlers, CompilableDefinitionName name, T handler)
        {
            if (handlers.TryGetValue(name, out var list) && list.Remove(handler) && list.Count == 0)
            {
                handlers.Remove(name);
            }
        }

        private List<T> GetHandlers<T>(Dictionary<CompilableDefinitionName, List<T>> handlers, IEnumerable<CompilableDefinitionName> names)
        {
            // Copied under the lock and called outside it: a handler may register or unregister handlers.
            lock (_lock)
            {
                return names.SelectMany(name => handlers.TryGetValue(name, out var list) ? list : Enumerable.Empty<T>()).ToList();
            }
        }
    }
}
